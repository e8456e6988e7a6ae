/*
 * Opens FrmConfigure through the two-argument Create overload, passing the invoker as an
 * IEventSource, or null when it is not one.
 */
using Core;

namespace Commands.Menus
{
    sealed class FileConfigure: Command
    {
        public override string ID { get { return "CONFIGURE"; } }
        public override void Action(object obj)
        {
            WorkSpace.Manager.Create("FrmConfigure", obj as IEventSource);
        }
    }
}
