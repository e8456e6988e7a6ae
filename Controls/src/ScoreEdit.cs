/*
 * A fixed dialog with one 0 to 20 spinner per signal name, built by InitializeComponent and then
 * filled by the constructor from the current MktGalaxyWeightage weights. Default refills the
 * spinners from the d-prefixed fields and stores nothing. OK copies the ten values back in Signals
 * order, calls MktGalaxyData.Save and closes. Cancel closes and changes nothing. Position i in
 * Signals, in _weights and in every array given to ShowWeights must name the same signal.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Controls
{
    /// <summary>
    /// Edits the Market Galaxy score weights. Each signal pair (high and low, gain and loss) scores
    /// with the one weight shown; OK stores them, Default brings back the starting ones.
    /// </summary>
    public class ScoreEdit : Form
    {
        private static readonly string[] Signals =
        {
            "52 Week High / Low", "Today's Gain / Loss", "Week's Gain / Loss", "Month's Gain / Loss",
            "Year's Gain / Loss", "Recently Listed / 2 Year Loser", "Announcements", "Unusual Volume",
            "High Volume", "High Turnover"
        };
        /// <summary>
        /// One spinner per signal, created in InitializeComponent; index i pairs with Signals[i]
        /// here and with v[i] in btnOK_Click.
        /// </summary>
        private readonly NumericUpDown[] _weights = new NumericUpDown[Signals.Length];
        private TableLayoutPanel tblWeights;
        private FlowLayoutPanel pnlButtons;
        private Button btnOK;
        private Button btnCancel;
        private Button btnDefault;

        public ScoreEdit()
        {
            // This must come first, because ShowWeights writes to the spinners that
            // InitializeComponent creates.
            InitializeComponent();
            ShowWeights(new[]
            {
                MktGalaxyWeightage.h52, MktGalaxyWeightage.tg, MktGalaxyWeightage.twg, MktGalaxyWeightage.tm1g,
                MktGalaxyWeightage.ty1g, MktGalaxyWeightage.rl2, MktGalaxyWeightage.ann, MktGalaxyWeightage.uVol,
                MktGalaxyWeightage.tVol, MktGalaxyWeightage.tTO
            });
        }

        private void ShowWeights(int[] values)
        {
            // Each value is clamped to its spinner's range, since NumericUpDown.Value throws when
            // given a value outside it; a stored 25 shows as 20 and a stored -3 shows as 0.
            for (int i = 0; i < values.Length; i++)
                _weights[i].Value = Math.Max(_weights[i].Minimum, Math.Min(_weights[i].Maximum, values[i]));
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            ShowWeights(new[]
            {
                MktGalaxyWeightage.dh52, MktGalaxyWeightage.dtg, MktGalaxyWeightage.dtwg, MktGalaxyWeightage.dtm1g,
                MktGalaxyWeightage.dty1g, MktGalaxyWeightage.drl2, MktGalaxyWeightage.dann, MktGalaxyWeightage.duVol,
                MktGalaxyWeightage.dtVol, MktGalaxyWeightage.dtTO
            });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // v follows the order of Signals: v[0] is the 52 week weight and v[9] the turnover
            // weight.
            int[] v = _weights.Select(n => (int)n.Value).ToArray();
            MktGalaxyWeightage.h52 = v[0];
            MktGalaxyWeightage.tg = v[1];
            MktGalaxyWeightage.twg = v[2];
            MktGalaxyWeightage.tm1g = v[3];
            MktGalaxyWeightage.ty1g = v[4];
            MktGalaxyWeightage.rl2 = v[5];
            MktGalaxyWeightage.ann = v[6];
            MktGalaxyWeightage.uVol = v[7];
            MktGalaxyWeightage.tVol = v[8];
            MktGalaxyWeightage.tTO = v[9];
            // All ten fields are set before Save runs; if Save throws, DialogResult is never set
            // and the dialog stays open.
            MktGalaxyData.Save();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Each row is a fixed 26 px high, and the rows are built from Signals, so adding a name
        /// also adds its label and spinner.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblWeights = new System.Windows.Forms.TableLayoutPanel();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDefault = new System.Windows.Forms.Button();
            this.tblWeights.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblWeights
            // 
            this.tblWeights.ColumnCount = 2;
            this.tblWeights.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblWeights.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblWeights.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblWeights.Name = "tblWeights";
            this.tblWeights.Padding = new System.Windows.Forms.Padding(6);
            this.tblWeights.RowCount = Signals.Length;
            for (int i = 0; i < Signals.Length; i++)
            {
                this.tblWeights.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
                this.tblWeights.Controls.Add(new Core.CLabel { Text = Signals[i], AutoSize = true, Anchor = System.Windows.Forms.AnchorStyles.Left }, 0, i);
                this._weights[i] = new System.Windows.Forms.NumericUpDown { Maximum = 20, Width = 50, TabIndex = i };
                this.tblWeights.Controls.Add(this._weights[i], 1, i);
            }
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Controls.Add(this.btnDefault);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(270, 30);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            // 
            // btnDefault
            // 
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(75, 23);
            this.btnDefault.Text = "Default";
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // ScoreEdit
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(270, 305);
            this.Controls.Add(this.tblWeights);
            this.Controls.Add(this.pnlButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScoreEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = Strings.Strings.Get("EDITSCORE");
            this.tblWeights.ResumeLayout(false);
            this.tblWeights.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
