using System;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The alert log that OmsApi.ShowAlertLog opens: the session's order and sign-in messages
    /// (LoginAPiBridge.MessageLogs), oldest first, and each new one as it comes. One window
    /// serves every request.
    /// </summary>
    public class FrmAlertLog : WSForm
    {
        private readonly ListBox _log = new ListBox { Dock = DockStyle.Fill, IntegralHeight = false };

        public FrmAlertLog()
        {
            Text = "Alert Log";
            Controls.Add(_log);
            _log.Items.AddRange(LoginAPiBridge.Instance.MessageLogs.ToArray());
            LoginAPiBridge.Instance.OnNewMessage += OnNewMessage;
        }

        public override bool Accept(object args)
        {
            return true;
        }

        private void OnNewMessage(string message)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(OnNewMessage), message);
                return;
            }
            _log.Items.Add(message);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            LoginAPiBridge.Instance.OnNewMessage -= OnNewMessage;
            base.OnFormClosed(e);
        }
    }
}
