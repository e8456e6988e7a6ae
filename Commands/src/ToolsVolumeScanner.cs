/*
 * Opens FrmVolumeScanner through the four-argument Create overload with "Prog" first, no argument
 * and its stored bounds.
 */
using Core;


namespace Commands.Menus
{
    sealed class ToolsVolumeScanner: Command
    {
        public override string ID { get { return "VOLUMESCANNER"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("Prog", "FrmVolumeScanner",null,WindowsBound.Get("FrmVolumeScanner"));
        }
    }
}
