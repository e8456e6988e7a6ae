/*
 * Opens a saved custom workspace by passing its name to WorkSpaceManager.LoadCustomWS, then
 * constructs a WorkSpaceCreator; a private helper builds that same class from its full name
 * through reflection on the running assembly.
 */
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    public class WorkSpaceEditor : WorkSpaceCreator
    {        
        public static void EditCustomWorkSpace(string WSname)
        {
            WorkSpaceManager.LoadCustomWS(WSname);
            new WorkSpaceCreator();
        }

        private static void LoadWSCreatorContol()
        {
            var ownAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            string assemblyName = ownAssembly.GetName().Name;
            ownAssembly.CreateInstance(assemblyName + ".WorkSpaces.WorkSpaceCreator");
        }

    }    
}
