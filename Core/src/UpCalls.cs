/*
 * Turns numeric notifications into named EventManager events on the thread that first used
 * UpCalls. The static constructor creates a borderless, zero-size UTForm on that thread. Post
 * queues a call through the form's BeginInvoke; the call adds 0x8000 to the code and hands it to
 * Deliver. Deliver wraps it in a Message for WndProc, which maps codes 1 to 17 above that base to
 * event names. Some events carry the integer argument and others carry null.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace Core
{
    public class UpCalls
    {
        static UTForm uf;
        static IntPtr handle;

        static UpCalls()
        {
            uf = new UTForm();
            uf.CreateControl();
            // Reading Handle creates the window handle if it doesn't exist yet, and the
            // BeginInvoke in Post needs one.
            handle=uf.Handle;
        }

        // The message is queued on the form's thread with BeginInvoke, as user32's PostMessage
        // would queue it; user32 isn't there under Mono.
        public static void Post(int msg, int args)
        {
            // For example, Post(4, 25) becomes Deliver(0x8004, 25), which raises UpdateSTS with 25
            // as its argument.
            uf.BeginInvoke(new Action(() => uf.Deliver(0x8000 + msg, args)));
        }
    }

    public class UTForm : Form
    {
        private const int USER = 0x8000;

        public UTForm()
        {
            this.Width = 0;
            this.Height = 0;
            this.FormBorderStyle = FormBorderStyle.None;
            this.CreateControl();
        }
        internal void Deliver(int msg, int args)
        {
            // The Message is passed to WndProc directly rather than through the message queue, so
            // the switch below runs synchronously inside the queued callback.
            Message m = Message.Create(Handle, msg, (IntPtr)args, IntPtr.Zero);
            WndProc(ref m);
        }

        protected override void WndProc(ref Message m)
        {
            int args = (int)m.WParam;
            // Codes outside the listed cases raise no event, and every message, matched or not, is
            // then passed on to base.WndProc.
            switch (m.Msg)
            {
                case USER + 1:
                    EventManager.Invoke("UpdateSymbol", null);
                    break;
                case USER + 2:
                    EventManager.Invoke("UpdateIndex", null);
                    break;
                case USER + 3:
                    EventManager.Invoke("UpdateTS", null);
                    break;
                case USER + 4:
                    EventManager.Invoke("UpdateSTS", args);
                    break;
                case USER + 5:
                    EventManager.Invoke("UpdateSym", args);
                    break;
                case USER + 6:
                    EventManager.Invoke("UpdateLow", args);
                    break;
                case USER + 7:
                    EventManager.Invoke("UpdateHigh", args);
                    break;
                case USER + 8:
                    EventManager.Invoke("UpdateOpen", args);
                    break;
                case USER + 9:
                    EventManager.Invoke("UpdateMBP", args);
                    break;
                case USER + 10:
                    EventManager.Invoke("UpdateLTDateTime", args);
                    break;
                case USER + 11:
                    EventManager.Invoke("UpdateTopStocks", null);
                    break;
                case USER + 12:
                    EventManager.Invoke("UpdateMB", null);
                    break;
                case USER + 13:
                    EventManager.Invoke("UpdateIdxHigh", args);
                    break;
                case USER + 14:
                    EventManager.Invoke("UpdateIdxLow", args);
                    break;
                case USER + 15:
                    EventManager.Invoke("UpdateOI", args);
                    break;
                case USER + 16:
                    EventManager.Invoke("UpdateAllTimeHigh", args);
                    break;
                case USER + 17:
                    EventManager.Invoke("UpdateAllTimeLow", args);
                    break;
            }

            base.WndProc(ref m);

        }

    }
}
