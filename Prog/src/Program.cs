/*
 * Turns key releases into trading-screen shortcuts by filtering window messages before Windows
 * Forms dispatches them. For each message, PreFilterMessage first checks plus and minus keys
 * against a focused TextBox, using a GetFocus replacement that walks the open forms, and either
 * lets them pass or consumes them. Key-up messages that get past that step are decoded on a
 * thread-pool task. The task matches the key and its modifiers against a table of shortcuts and,
 * where the session state allows, posts the matching Core.TradeFactory call back through a hidden
 * control made in the constructor. Core.LoginManager, Core.WorkStation, Core.FeatureMaster and
 * Core.TradeFactory are read when the task and the posted delegates run, not when the key was
 * released.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Principal;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using Symbols;
using AppLogs;

namespace Prog
{
    /// <summary>
    /// Once added as a message filter, it sees each message posted to the thread's message loop
    /// before dispatch, and returning true from PreFilterMessage consumes that message.
    /// </summary>
    class KeyMessageFilter : IMessageFilter
    {
        #region Native Functions

        // The focused control as Windows Forms itself knows it (the open form that contains the
        // focus, followed down to the innermost control that contains it, the one that gets the
        // keys) stands in for user32's GetFocus, which isn't there under Mono.
        static IntPtr GetFocus()
        {
            // Only this application's open forms are searched, so c is null when none of them
            // holds the focus, and IntPtr.Zero is returned below.
            Control c = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
            // Each step moves to the first child that contains the focus and stops when no child
            // does, so for Form > Panel > TextBox the loop ends with c on the TextBox.
            for (Control k = c; k != null; k = k.Controls.Cast<Control>().FirstOrDefault(x => x.ContainsFocus))
                c = k;
            return c == null ? IntPtr.Zero : c.Handle;
        }

        #endregion
        /// <summary>
        /// Its handle belongs to the thread that ran the constructor, so pool-thread tasks use its
        /// InvokeRequired and BeginInvoke to run TradeFactory calls on that thread.
        /// </summary>
        private readonly Control threadSafe;
        /// <summary>
        /// Enum.IsDefined below compares m.Msg against all three of these numeric values, so a
        /// message whose Msg equals any of them goes on to the shortcut step.
        /// </summary>
        private enum KeyUpMsg
        {
            WM_KEYUP = 0X0101,
            WM_SYSKEYUP = 0X0105, /* Used for ALT key */
            VK_SUBTRACT = 189,
        }

        public KeyMessageFilter()
        {
            this.threadSafe = new Control();
            // Forces the handle to exist now, because without a handle InvokeRequired reports
            // false and every guarded BeginInvoke below would be skipped.
            this.threadSafe.CreateControl();
        }

        public bool PreFilterMessage(ref Message m)
        {
            // This check runs before the next one, so for Keys.Add with a TextBox focused it returns
            // false first. That means the true branch below is only ever reached for Keys.OemMinus.
            if ((int)m.WParam == (int)Keys.Subtract || (int)m.WParam == (int)Keys.Add)
            {
                // m.Msg is not checked here, so this runs for key-down, key-up and any other
                // message whose WParam matches, not only for key releases.
                Control ctrl = Control.FromHandle(GetFocus());
                if (null != ctrl && ctrl is TextBox)
                {
                    // Returning here also skips the shortcut step, so numpad plus or minus typed
                    // into a TextBox reaches the box and never triggers a buy or sell.
                    return false;
                }
            }
            if ((int)m.WParam == (int)Keys.OemMinus || (int)m.WParam == (int)Keys.Add)
            {
                Control ctrl = Control.FromHandle(GetFocus());
                if (null != ctrl && ctrl is TextBox)
                {
                    // Consumes any message whose WParam is OemMinus (189) while a TextBox has
                    // focus, whatever its Msg, so the box never receives that key and no shortcut
                    // runs.
                    return true;
                }
            }
            // Only plain and system key-ups get past this check; system key-ups are the ones sent
            // while Alt is held, which is how Alt+F6 and Alt+F9 arrive.
            if (Enum.IsDefined(typeof(KeyUpMsg), m.Msg))
            {
                // A ref parameter cannot be captured by the lambda below, so the message is copied
                // into a local first.
                Message msg = m;
                // A selected token from 1 to 999, or any negative value, skips every shortcut and
                // lets the message through; 0 and values from 1000 upward proceed, for example 500
                // stops here and 1500 goes on.
                if (Core.LoginManager.LastTokenSelected < 1000 && Core.LoginManager.LastTokenSelected != 0)
                {
                    return false;
                }

                // The task is not awaited, so PreFilterMessage returns false straight away and any
                // shortcut runs after the message has already continued to normal dispatch.
                Task.Factory.StartNew(() =>
                {
                    // WParam carries the virtual key, but ModifierKeys is read when the task runs,
                    // so a modifier released in between changes the match; releasing F1 with Shift
                    // still held gives Keys.F1 | Keys.Shift.
                    Keys keyData = ((Keys)msg.WParam.ToInt32()) | Control.ModifierKeys;
                    // While the workstation is locked every shortcut is dropped.
                    if (Core.WorkStation.IsWorkstationLocked)
                        return;
                    // Cases match the key and modifiers exactly, so a combination such as
                    // Ctrl+Shift+F2 matches nothing and does nothing.
                    switch (keyData)
                    {
                        // Numpad plus and F1 both buy, but numpad plus never gets this far while a
                        // TextBox has focus.
                        case Keys.Add:
                        case Keys.F1:
                            // Pattern used by most cases: both checks must hold or the key is
                            // dropped silently. The delegate reads LastTokenSelected when it runs
                            // on the control's thread, not when the key was released.
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.BuyOrder(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                        // Shift+F1 is a cover buy. With COVERORDER accepted, the only gates are
                        // the active form and InvokeRequired, and IsOMSValid is not checked.
                        case Keys.F1 | Keys.Shift:
                            {
                                string form = Core.LoginManager.ActiveForm;
                                if (Core.FeatureMaster.AcceptedSilent("COVERORDER"))
                                {
                                    // The upper-case comparison makes the block case-insensitive,
                                    // so an active form named "Order Book" also stops the cover
                                    // order.
                                    if (form.ToUpper() != "ORDER BOOK")
                                    {
                                        if (threadSafe.InvokeRequired)
                                        {
                                            threadSafe.BeginInvoke((MethodInvoker)delegate
                                            {
                                                Core.TradeFactory.CoverOrderBuy(Core.LoginManager.LastTokenSelected);
                                            });
                                        }
                                    }
                                    break;
                                }
                                else
                                {
                                    // Without the feature, a cover buy is allowed only when no OMS
                                    // vendor has been initialized and the OMS session is valid.
                                    if (Core.TradeFactory.OmsVendorInitialized == Core.OmsVendor.None && Core.LoginManager.IsOMSValid)
                                    {
                                        if (form.ToUpper() != "ORDER BOOK")
                                        {
                                            if (threadSafe.InvokeRequired)
                                            {
                                                threadSafe.BeginInvoke((MethodInvoker)delegate
                                                {
                                                    Core.TradeFactory.CoverOrderBuy(Core.LoginManager.LastTokenSelected);
                                                });
                                            }
                                        }
                                    }
                                    break;
                                }
                            }
                        // Numpad minus and F2 sell, mirroring the buy case with the same guard.
                        case Keys.Subtract:
                        case Keys.F2:
                            
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.SellOrder(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                        // Mirrors Shift+F1 with CoverOrderSell under the same gates, except that
                        // ActiveForm is read inside each branch instead of before the feature
                        // check.
                        case Keys.F2 | Keys.Shift:

                            if (Core.FeatureMaster.AcceptedSilent("COVERORDER"))
                            {
                                string form = Core.LoginManager.ActiveForm;
                                if (form.ToUpper() != "ORDER BOOK")
                                {
                                    if (threadSafe.InvokeRequired)
                                    {
                                        threadSafe.BeginInvoke((MethodInvoker)delegate
                                        {
                                            Core.TradeFactory.CoverOrderSell(Core.LoginManager.LastTokenSelected);
                                        });
                                    }
                                }
                            }
                            else
                            {
                                if (Core.TradeFactory.OmsVendorInitialized == Core.OmsVendor.None && Core.LoginManager.IsOMSValid)
                                {
                                    string form = Core.LoginManager.ActiveForm;
                                    if (form.ToUpper() != "ORDER BOOK")
                                    {
                                        if (threadSafe.InvokeRequired)
                                        {
                                            threadSafe.BeginInvoke((MethodInvoker)delegate
                                            {
                                                Core.TradeFactory.CoverOrderSell(Core.LoginManager.LastTokenSelected);
                                            });
                                        }
                                    }
                                }
                            }
                            break;
                        // F3 opens the order book for the selected token, under the usual guard.
                        case Keys.F3:
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.ShowOrderBook(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                        // Ctrl+F1 and Ctrl+F2 place offline buy and sell orders under the usual
                        // guard.
                        case Keys.F1 | Keys.Control:
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.OfflineBuyOrder(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;                                               
                        case Keys.F2 | Keys.Control:
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.OfflineSellOrder(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                        // Alt+F6 and F11 both open the net position view with the same guard.
                        case Keys.F6 | Keys.Alt:
                            if (Core.LoginManager.IsOMSValid && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.ShowNetPosition(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                       
                        case Keys.F8:
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.ShowTradeBook(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                        // Alt+F9 opens holdings; unlike most cases, no token is passed.
                        case Keys.F9 | Keys.Alt:
                            if (Core.LoginManager.IsOMSValid && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.ShowViewHolding();
                                });
                            }
                            break;                       
                        // Shift+F4 opens client mapping only for user types whose ID starts with
                        // "D", with no OMS check, and it passes an empty string.
                        case Keys.F4 | Keys.Shift:
                            if (Core.LoginManager.UserTypeID.StartsWith("D") && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.ClientMappingScreen("");
                                });
                            }
                            break;
                        // Basket buy and sell run when the OMS session is valid or when no vendor
                        // has been initialized, so with no vendor a valid session is not required.
                        case Keys.B | Keys.Control:
                            if ((Core.LoginManager.IsOMSValid || Core.TradeFactory.OmsVendorInitialized == Core.OmsVendor.None) && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.BasketOrderBuy(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                        case Keys.S | Keys.Control:
                            if ((Core.LoginManager.IsOMSValid || Core.TradeFactory.OmsVendorInitialized == Core.OmsVendor.None) && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.BasketOrderSell(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;

                        case Keys.F11:
                            if (Core.LoginManager.IsOMSValid && threadSafe.InvokeRequired)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.ShowNetPosition(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;

                        // Bracket orders reverse the cover-order gating. With BRACKETORDER
                        // accepted, a valid OMS session is required; without it, only an
                        // uninitialized vendor is needed and IsOMSValid is not checked.
                        case Keys.F8 | Keys.Shift:

                            if (Core.FeatureMaster.AcceptedSilent("BRACKETORDER"))
                            {
                                if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                                {
                                    threadSafe.BeginInvoke(
                                    (MethodInvoker)delegate
                                    {
                                        Core.TradeFactory.BracketOrderBuy(Core.LoginManager.LastTokenSelected);
                                    });
                                }
                            }
                            else
                            {
                                if (Core.TradeFactory.OmsVendorInitialized == Core.OmsVendor.None && threadSafe.InvokeRequired)
                                {
                                    threadSafe.BeginInvoke(
                                    (MethodInvoker)delegate
                                    {
                                        Core.TradeFactory.BracketOrderBuy(Core.LoginManager.LastTokenSelected);
                                    });
                                }
                            }
                            break;
                        case Keys.F9 | Keys.Shift:

                            if (Core.FeatureMaster.AcceptedSilent("BRACKETORDER"))
                            {
                                if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                                {
                                    threadSafe.BeginInvoke(
                                    (MethodInvoker)delegate
                                    {
                                        Core.TradeFactory.BracketOrderSell(Core.LoginManager.LastTokenSelected);
                                    });
                                }
                            }
                            else
                            {
                                if (Core.TradeFactory.OmsVendorInitialized == Core.OmsVendor.None && threadSafe.InvokeRequired)
                                {
                                    threadSafe.BeginInvoke(
                                    (MethodInvoker)delegate
                                    {
                                        Core.TradeFactory.BracketOrderSell(Core.LoginManager.LastTokenSelected);
                                    });
                                }
                            }
                            break;

                        // Ctrl+Shift+F1 places a spread order for the selected token.
                        case Keys.F1 | Keys.Control | Keys.Shift:
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.SpreadOrder(Core.LoginManager.LastTokenSelected);
                                });
                            }
                            break;
                        // Ctrl+Shift+V opens the limits view, again without a token.
                        case Keys.V | Keys.Control | Keys.Shift:
                            if (threadSafe.InvokeRequired && Core.LoginManager.IsOMSValid)
                            {
                                threadSafe.BeginInvoke(
                                (MethodInvoker)delegate
                                {
                                    Core.TradeFactory.ShowViewLimits();
                                });
                            }
                            break;                      
                    }
                });
            }
            // Messages not consumed above, including every key-up that triggered a shortcut,
            // continue to normal dispatch, so the focused control still receives those keys.
            return false;
        }
    }
}
