/*
 * Starts a password change, choosing the route from the initialized OMS vendor and whether
 * LoginManager.IsOMSValid is true.
 */
using Core;

namespace Commands.Menus
{
    sealed class FileChangePassword: Command
    {
        public override string ID { get { return "CHANGEPASSWORD"; } }
        public override void Action(object obj)
        {
            // The first vendor checked takes the five-argument ChangePassword with empty strings
            // and false. The other two checked vendors take the four-argument form.
            if (TradeFactory.OmsVendorInitialized == OmsVendor.Omne && LoginManager.IsOMSValid)
            {
                TradeFactory.ChangePassword("", "", "", "", false);
            }
            else if (TradeFactory.OmsVendorInitialized == OmsVendor.IWell && LoginManager.IsOMSValid)
            {
                TradeFactory.ChangePassword("", "", "", "");
            }
            else if (TradeFactory.OmsVendorInitialized == OmsVendor.Opt3 && LoginManager.IsOMSValid)
            {
                TradeFactory.ChangePassword("", "", "", "");
            }
            else
                WorkSpace.Manager.Create("Login", "Frmchangepassword", obj as IEventSource, WindowsBound.Get("Frmchangepassword"));
        }
    }
}
