using System;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// The workstation lock's watch (armed by MainProg under the LOCKWS feature): every key press
    /// or mouse click restarts the wait, and after IdleMinutes without one the workstation locks
    /// and asks for the password (WorkStation.UnLock).
    /// </summary>
    public class AppIdle : IMessageFilter
    {
        public const int IdleMinutes = 10;
        private const int WM_KEYDOWN = 0x0100, WM_SYSKEYDOWN = 0x0104, WM_LBUTTONDOWN = 0x0201, WM_RBUTTONDOWN = 0x0204;
        private DateTime _lastInput = DateTime.Now;
        private readonly Timer _timer = new Timer { Interval = 30000 };

        public AppIdle()
        {
            _timer.Tick += (s, e) => CheckIdle(DateTime.Now);
            _timer.Start();
        }

        public bool PreFilterMessage(ref Message m)
        {
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN || m.Msg == WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN)
                _lastInput = DateTime.Now;
            return false;
        }

        private void CheckIdle(DateTime now)
        {
            if (!WorkStation.SetActive || WorkStation.IsWorkstationLocked || now - _lastInput < TimeSpan.FromMinutes(IdleMinutes))
                return;
            WorkStation.IsWorkstationLocked = true;
            WorkStation.UnLock();
            _lastInput = DateTime.Now;
        }
    }
}
