/*
 * Runs EventManager events on the thread that called Init: Init creates a control there, and
 * Invoke queues each event to that thread with BeginInvoke and returns without waiting.
 */
using System.Windows.Forms;

namespace Core
{
    public class UIThreadSync
    {
        private delegate void DelegateInvokeEvent(string EventId, object args);
        static Control uiControl;
        static DelegateInvokeEvent ie;
        public static void Init()
        {
            uiControl = new Control();
            uiControl.CreateControl();
            ie = InvokeEvent;
        }
        public static void Invoke(string eventId, object args)
        {
            uiControl.BeginInvoke(ie, (new object[] { eventId, args }));
        }
        private static void InvokeEvent(string EventId, object args)
        {
            EventManager.Invoke(EventId, args); 
        }              
    }
}
