/*
 * Computes a whole-share purchase for a chosen symbol. Picking a symbol stores its token and fills
 * the buy price with its last traded price. Calculate then floors amount over price to whole
 * shares and values them at a fresh read of the last price, so pressing it again later reflects
 * price moves. The layout is a three-column table that AddRow grows one fixed-height row at a
 * time.
 */
using System;
using System.Windows.Forms;
using Core;
using SDlg;

namespace Controls
{
    /// <summary>
    /// The portfolio manager's investment calculator: the whole shares an amount buys at a price,
    /// and what they are worth at the symbol's last traded price. One is open at a time.
    /// </summary>
    public class FrmStkinvest : WSForm
    {
        /// <summary>
        /// Zero until a symbol is picked; Calculate refuses to run while it is not positive.
        /// </summary>
        private int _token;
        private TableLayoutPanel tblMain;
        private TextBox txtSymbol;
        private Button btnSymbol;
        private InputPrice txtAmount;
        private InputPrice txtPrice;
        private Button btnCalculate;
        private CLabel lblQty;
        private CLabel lblInvested;
        private CLabel lblValue;
        private CLabel lblGainLoss;

        public FrmStkinvest()
        {
            InitializeComponent();
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        /// <summary>
        /// An empty or unparsable price field gives 0, which makes the value 0 and the loss the
        /// whole amount invested.
        /// </summary>
        private static double LastPrice(int token)
        {
            double ltp;
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
            return ltp;
        }

        private void btnSymbol_Click(object sender, EventArgs e)
        {
            var dlg = SymbolsSelectionDialog.Instance(true);
            // Cancelling the dialog, or choosing no token, keeps the previous symbol and price.
            if (dlg.ShowDialog() != DialogResult.OK || dlg.Token <= 0) return;
            _token = dlg.Token;
            txtSymbol.Text = PortfolioManagement.FrameScripToken(_token);
            // Only pre-fills the buy price; the user may overwrite it before calculating.
            txtPrice.Text = LastPrice(_token).ToString("0.00");
        }

        /// <summary>
        /// E.g. 10000 at 430 buys 23 shares for 9890; at a last price of 450 they are worth 10350,
        /// a gain of 460 (4.65%).
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            double amount = txtAmount.Price, price = txtPrice.Price;
            if (_token <= 0 || amount <= 0 || price <= 0)
            {
                ConfirmBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"));
                return;
            }
            // Floors to whole shares, so an amount below the price gives 0 shares and 0 invested.
            double qty = Math.Floor(amount / price);
            double invested = qty * price;
            double value = qty * LastPrice(_token);
            double gl = value - invested;
            lblQty.Text = qty.ToString("N0");
            lblInvested.Text = invested.ToString("N2");
            lblValue.Text = value.ToString("N2");
            // The percent part is dropped when nothing is invested, avoiding a division by zero;
            // e.g. 300 at 430 shows "0.00" alone.
            lblGainLoss.Text = gl.ToString("N2") + (invested > 0 ? " (" + (gl / invested * 100).ToString("N2") + "%)" : "");
        }

        private void AddRow(string caption, Control input, Control extra = null)
        {
            // The post-increment yields the old count as this row's index, so rows fill 0, 1, 2 in
            // call order.
            int row = tblMain.RowCount++;
            tblMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
            tblMain.Controls.Add(new CLabel { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            input.Anchor = AnchorStyles.Left;
            tblMain.Controls.Add(input, 1, row);
            if (extra != null) tblMain.Controls.Add(extra, 2, row);
        }

        private void InitializeComponent()
        {
            this.tblMain = new System.Windows.Forms.TableLayoutPanel();
            this.txtSymbol = new System.Windows.Forms.TextBox { ReadOnly = true, Width = 200 };
            this.btnSymbol = new System.Windows.Forms.Button { Text = "...", Width = 30 };
            this.txtAmount = new Core.InputPrice { Width = 120 };
            this.txtPrice = new Core.InputPrice { Width = 120 };
            this.btnCalculate = new System.Windows.Forms.Button { Text = "Calculate", Width = 90 };
            this.lblQty = new Core.CLabel { AutoSize = true };
            this.lblInvested = new Core.CLabel { AutoSize = true };
            this.lblValue = new Core.CLabel { AutoSize = true };
            this.lblGainLoss = new Core.CLabel { AutoSize = true };
            this.tblMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 3;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 210F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Name = "tblMain";
            this.tblMain.Padding = new System.Windows.Forms.Padding(8);
            this.tblMain.RowCount = 0;
            AddRow(Strings.Strings.Get("SYMBOL"), this.txtSymbol, this.btnSymbol);
            AddRow("Amount to invest", this.txtAmount);
            AddRow("Buy price", this.txtPrice, this.btnCalculate);
            AddRow("Shares", this.lblQty);
            AddRow("Invested", this.lblInvested);
            AddRow("Value at last price", this.lblValue);
            AddRow("Gain / Loss", this.lblGainLoss);
            this.btnSymbol.Click += new System.EventHandler(this.btnSymbol_Click);
            this.btnCalculate.Click += new System.EventHandler(this.btnCalculate_Click);
            // 
            // FrmStkinvest
            // 
            this.AcceptButton = this.btnCalculate;
            this.ClientSize = new System.Drawing.Size(420, 220);
            this.Controls.Add(this.tblMain);
            this.Name = "FrmStkinvest";
            this.Text = "Investment Calculator";
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
