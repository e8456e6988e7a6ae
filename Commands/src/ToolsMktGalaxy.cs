/*
 * When FeatureMaster accepts "MKTGALAXY", opens FrmMktGalaxy via the "Controls" overload with no
 * argument.
 */
using Core;

namespace Commands.Menus
{
    class ToolsMktGalaxy : Command
    {
        public override string ID { get { return "MKTGALAXY"; } }
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("MKTGALAXY"))
            {
                WorkSpace.Manager.Create("Controls", "FrmMktGalaxy", null, WindowsBound.Get("FrmMktGalaxy"));
            }
        }
    }
}
