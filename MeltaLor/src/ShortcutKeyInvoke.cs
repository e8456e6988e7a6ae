/*
 * Maps function keys pressed on a row to order-entry and quote actions.
 * LoginManager.LastTokenSelected carries state from one key press to the next, and
 * OrderEntryUC.Orderqty sets the starting order quantity.
 */
using Core;
using System.Windows.Forms;

namespace MeltaLor
{
    public class ShortcutKeyInvoke
    {
        public static void InvokeWindow(Keys key, int selectedToken)
        {
            switch (key)
            {
                case Keys.F1:
                case Keys.F2:
                    {
                        // F6 later checks against this token, so an F1 or F2 press on a row must
                        // come before F6 can open a quote for it.
                        LoginManager.LastTokenSelected = selectedToken;
                        OrderEntryUC.Orderqty = 0;
                        break;
                    }
                case Keys.F6:
                    {
                        // The snap quote opens only when this token was the last one picked with
                        // F1 or F2 and the "MBP" feature is accepted. Any other key does nothing.
                        if (LoginManager.LastTokenSelected == selectedToken && FeatureMaster.Accepted("MBP"))
                        {
                            WorkSpace.Manager.Create("FrmCTXSnapQuote", LoginManager.LastTokenSelected, WindowsBound.Get("FrmCTXSnapQuote"));
                        }
                        break;
                    }
            }
        }

        public static void InvokeWindowHolding(Keys key, int selectedToken, int remainqty)
        {
            switch (key)
            {
                case Keys.F2:
                    {
                        LoginManager.LastTokenSelected = selectedToken;
                        // Prefills the remaining holding quantity instead of zero. For example, F2
                        // on token 500 with remainqty 25 leaves Orderqty at 25.
                        OrderEntryUC.Orderqty = remainqty;
                        break;
                    }
            }
        }
    }
}
