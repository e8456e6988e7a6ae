/*
 * Shows the current double click setting and, on OK, writes it to the user's DClick.dat and to
 * SymCMenu so it takes effect at once; Cancel closes without saving.
 */
using System;
using System.Windows.Forms;
using Core;
using X.Pack;

namespace Controls
{
    /// <summary>
    /// The settings menu's double click window: whether a double click on a symbol opens its chart
    /// or its detailed quote. The choice is kept in DClick.dat ("quote,chart"), which the program
    /// reads at start.
    /// </summary>
    public class FrmDoubleClickEvent : WSForm
    {
        private CRadioButton rbChart;
        private CRadioButton rbQuote;
        private Button btnOK;
        private Button btnCancel;

        public FrmDoubleClickEvent()
        {
            InitializeComponent();
            // Exactly one button starts checked, from the setting in memory.
            rbChart.Checked = SymCMenu.IsDoubleClickChart;
            rbQuote.Checked = !SymCMenu.IsDoubleClickChart;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Written quote first, so choosing Chart stores "False,True".
            Compression.Compress(rbQuote.Checked + "," + rbChart.Checked, LoginManager.UserPath + "\\DClick.dat");
            SymCMenu.IsDoubleClickChart = rbChart.Checked;
            Close();
        }

        private void InitializeComponent()
        {
            this.rbChart = new Core.CRadioButton();
            this.rbQuote = new Core.CRadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbChart
            // 
            this.rbChart.AutoSize = true;
            this.rbChart.Location = new System.Drawing.Point(15, 15);
            this.rbChart.Name = "rbChart";
            this.rbChart.TabIndex = 0;
            this.rbChart.Text = "Chart";
            // 
            // rbQuote
            // 
            this.rbQuote.AutoSize = true;
            this.rbQuote.Location = new System.Drawing.Point(15, 40);
            this.rbQuote.Name = "rbQuote";
            this.rbQuote.TabIndex = 1;
            this.rbQuote.Text = Strings.Strings.Get("DETAILEDQUOTE");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(98, 72);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(179, 72);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            this.btnCancel.Click += (s, e) => this.Close();
            // 
            // FrmDoubleClickEvent
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(266, 107);
            this.Controls.Add(this.rbChart);
            this.Controls.Add(this.rbQuote);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmDoubleClickEvent";
            this.Text = Strings.Strings.Get("SETDOUBLECLICKEVENT");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
