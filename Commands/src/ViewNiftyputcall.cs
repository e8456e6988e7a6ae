/*
 * When FeatureMaster accepts "NIFTYPCANLY", opens FrmNiftyPutCall via the "Controls" overload,
 * passing the invoker as an IEventSource.
 */
using Core;

namespace Commands.Menus
{
    sealed class ViewNiftyputcall: Command
    {
        public override string ID { get { return "NIFTYPCANLY"; } }
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("NIFTYPCANLY"))
            {
                WorkSpace.Manager.Create("Controls", "FrmNiftyPutCall", obj as IEventSource, WindowsBound.Get("FrmNiftyPutCall"));
            }
        }
    }
}
