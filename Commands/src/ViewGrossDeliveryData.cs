/*
 * When FeatureMaster accepts "GROSSDELDATA", opens FrmGrossDeliverydata, passing the invoker as an
 * IEventSource, or null when it is not one.
 */
using Core;

namespace Commands.Menus
{
    public class ViewGrossDeliveryData : Command
    {
        public override string ID { get { return "GROSSDELDATA"; } }
        public override void Action(object obj)
        {
            if (FeatureMaster.Accepted("GROSSDELDATA"))
            {
                WorkSpace.Manager.Create("FrmGrossDeliverydata", obj as IEventSource, WindowsBound.Get("FrmGrossDeliverydata"));
            }
        }
    }
}
