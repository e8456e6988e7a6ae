using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// The window of the PFAlert panel: a new alert, one prefilled with a held symbol and its
    /// portfolio, or an existing alert to edit (isEdit) or to copy.
    /// </summary>
    public class FrmPFAlert : Form
    {
        private readonly PFAlert _pfAlert;

        public FrmPFAlert() : this(new PFAlert())
        {
        }

        public FrmPFAlert(Alert alert, bool isEdit) : this(new PFAlert(alert) { IsEdit = isEdit })
        {
        }

        public FrmPFAlert(int token, string portfolioName) : this(new PFAlert(token))
        {
            // Save reads the panel's token and the shown portfolio, as the Alert constructor fills
            // them for an edit.
            _pfAlert.token = token;
            _pfAlert.cboPortfolio.SelectedItem = portfolioName;
            _pfAlert.txtSymbol.Text = PortfolioManagement.FrameScripToken(token);
        }

        private FrmPFAlert(PFAlert pfAlert)
        {
            _pfAlert = pfAlert;
            _pfAlert.Dock = DockStyle.Fill;
            ClientSize = _pfAlert.Size;
            Controls.Add(_pfAlert);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Strings.Strings.Get("NEWALERT");
        }

        /// <summary>
        /// The panel closes this window itself, after Save and on Cancel alike, so OK is told by
        /// the alert it saved: a new one in the alert list.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            Alert before = _pfAlert.localAlert;
            base.ShowDialog();
            bool saved = _pfAlert.localAlert != before && PFAlertManagement.Alerts.Contains(_pfAlert.localAlert);
            return saved ? DialogResult.OK : DialogResult.Cancel;
        }
    }
}
