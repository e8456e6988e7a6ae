/*
 * Draws a trade summary chart for one instrument from a DataTable of price, volume and time rows,
 * beside a panel showing open, high, low and close values. SetText takes the table and the
 * instrument token from Args. On load the chart is filled, the refresh timer is created and
 * started, and each tick redraws the chart from the same table. A shared FeatureMaster counter
 * goes up on each load and down when the handle is destroyed, and Accept checks it against a
 * limit. Releasing Escape closes the view, and the More label opens a detailed view for the token.
 */
using Core;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public class TSSummaryChart : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private DataTable TSData;
        private int m_nSymbol;
        private int mid;
        private int token;
        /// <summary>
        /// Keeps the table and stores x in mid. The token stays zero until SetText reads it from
        /// Args, so until then the labels and the More link do nothing.
        /// </summary>
        public TSSummaryChart(DataTable dt, int x)
        {
            this.TSData = dt;
            this.mid = x;

            this.InitializeComponent();
        }

        public TSSummaryChart(DataTable dt)
        {
            this.TSData = dt;
            this.InitializeComponent();
        }

        public TSSummaryChart()
        {
            this.InitializeComponent();
        }

        #region prporties

        /// <summary>
        /// Setting a symbol clears the chart but neither redraws it nor changes token, so the next
        /// timer tick fills the chart again from TSData.
        /// </summary>
        public int Symbol
        {
            get
            {
                return m_nSymbol;
            }
            set
            {
                m_nSymbol = value;
                this.chartTnSSummary.Clear();
            }
        }

        #endregion prporties

        /// <summary>
        /// When Args is an object array, TSData is replaced by its first element. A table given to
        /// a constructor is therefore overwritten, and a first element that is not a DataTable
        /// leaves TSData null. An array with fewer than two elements throws when the second element
        /// is read.
        /// </summary>
        protected override void SetText()
        {
            base.SetText();

            // Args is expected as an object array of a DataTable followed by the instrument token.
            var values = Args as Object[];
            if (values != null)
            {
                TSData = values[0] as DataTable;
                // int.Parse throws if the second value is not a whole number.
                token = int.Parse(values[1].ToString());
            }
        }

        public override bool Accept(object args)
        {
            // Once the count of open views reaches the limit, the message is shown and true is
            // returned whatever args holds.
            if (FeatureMaster.TSSummaryChart >= FeatureMaster.TotalBackLogTrades)
            {
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
                return true;
            }
            // Below the limit, the view accepts only args equal to its current Args. For an object
            // array this is reference equality, so a new array holding the same table and token
            // does not match.
            return Args.Equals(args);
        }

        /// <summary>
        /// The key is checked on release, and the message is still passed to the base handler after
        /// Close.
        /// </summary>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        private System.Windows.Forms.Timer updateTimertss;

        /// <summary>
        /// The chart is drawn once here; after that the timer redraws it.
        /// </summary>
        private void TSSummaryChart_Load(object sender, EventArgs e)
        {
            // The title uses the token, which SetText must already have set for the right name to
            // appear.
            Text = Strings.Strings.Get("TSSUMMARYCHART") +" For top 15 qty -" + Symbols.Symbols.Name(token);
            this.chartTnSSummary.tok(token);
            this.chartTnSSummary.DrawGrid = true;
            this.Tnsupdatechart();
            // Init must come before Start, because the timer field is only created in Init.
            this.Init();
            updateTimertss.Start();

            // One count per loaded view, matched by the decrement when the handle is destroyed.
            FeatureMaster.TSSummaryChart++;
        }

        private void Init()
        {
            updateTimertss = new System.Windows.Forms.Timer();
            // 15000 ms means a refresh every 15 seconds.
            updateTimertss.Interval = 15000;
            updateTimertss.Enabled = true;
            updateTimertss.Tick += new EventHandler(updateTimertss_Tick);
        }

        private void Tnsupdatechart()
        {
            // Clearing first keeps a refresh from adding to the previous points; with no table the
            // chart is left empty.
            this.chartTnSSummary.Clear();
            if (TSData == null)
            {
                return;
            }
            for (int i = 0; i < TSData.Rows.Count; i++)
            {
                // Only the last row passes true to Add.
                if (i < TSData.Rows.Count - 1)
                {
                   chartTnSSummary.Add(Convert.ToDouble(TSData.Rows[i]["SYMBOL_TPRICE"].ToString()), Convert.ToDouble(TSData.Rows[i]["SYMBOL_VOLUME"].ToString()), false, TSData.Rows[i]["SYMBOL_TIME"].ToString());
                }
                else
                {
                   chartTnSSummary.Add(Convert.ToDouble(TSData.Rows[i]["SYMBOL_TPRICE"].ToString()), Convert.ToDouble(TSData.Rows[i]["SYMBOL_VOLUME"].ToString()), true, TSData.Rows[i]["SYMBOL_TIME"].ToString());
                }
            }
            Labelpaint();
        }

        private void Tnsupdatechart(object sender, EventArgs e)
        {
            this.Tnsupdatechart();

            FeatureMaster.TSSummaryChart++;
        }

        private void Labelpaint()
        {
            // A token of zero or less means no instrument, so the labels keep their old text.
            if (token <= 0) return;
            string text = "";

            // Each value begins with a newline, so the label text starts with an empty line
            // followed by four lines, one each for O, H, L and C.
            text = "\nO:" + Data.Symbol.Value(token, "SYMBOL_OPEN") +
                 "\nH:" + Data.Symbol.Value(token, "SYMBOL_HIGH") +
                 "\nL:" + Data.Symbol.Value(token, "SYMBOL_LOW") +
                 "\nC:" + Data.Symbol.Value(token, "SYMBOL_CLOSE");
            label1.Text = text;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);

            // While the handle is being recreated the timer keeps running, yet the counter below
            // is still decremented.
            if (!RecreatingHandle && updateTimertss != null)
            {
                updateTimertss.Stop();
                updateTimertss.Dispose();
            }

            FeatureMaster.TSSummaryChart--;
        }

        private void lblmore_Click(object sender, EventArgs e)
        {
            if (token <= 0) return;
            // The detailed view opens for this token only when that feature is accepted, using the
            // window bounds stored for that form.
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;

           WorkSpace.Manager.Create("FrmCTXDetailedView", token, Core.WindowsBound.Get("FrmCTXDetailedView"));
        }

        private void lblmore_MouseHover(object sender, EventArgs e)
        {
        }

        private void lblmore_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void lblmore_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void updateTimertss_Tick(object sender, EventArgs e)
        {
            // A System.Windows.Forms.Timer raises Tick on the thread that created it, so the
            // Invoke branch matters only if this handler is called from another thread.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    TnsupdatechartFreq();
                }));
                return;
            }
            TnsupdatechartFreq();
        }
        private void TnsupdatechartFreq()
        {
            // A view opened without a table never fetches data on later ticks. The table is the
            // opening window's own, which that window refills in place.
            if (TSData == null)
            {
                return;
            }
            Tnsupdatechart();
        }

        #region Designer

        private System.ComponentModel.IContainer components;
        private CTableLayoutPanel tableLayoutPanel1;
        private TnSSummaryChart chartTnSSummary;
        private CPanel panel1;
        private CLabel label1;
        private CLabel lblmore;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column 0 takes all width left after the 73-pixel column 1, so the chart grows with the
        /// form and the OHLC panel keeps a fixed width.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.chartTnSSummary = new TnSSummaryChart();
            this.panel1 = new CPanel();
            this.lblmore = new CLabel();
            this.label1 = new CLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 73F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.chartTnSSummary, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 273F));
            this.tableLayoutPanel1.Size = new Size(492, 273);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // chartTnSSummary
            // 
            this.chartTnSSummary.Dock = DockStyle.Fill;
            this.chartTnSSummary.DrawGrid = false;
            this.chartTnSSummary.GridColor = Color.LightGray;
            this.chartTnSSummary.Location = new Point(3, 3);
            this.chartTnSSummary.MaxValuesCount = 0;
            this.chartTnSSummary.Name = "chartTnSSummary";
            this.chartTnSSummary.Size = new Size(413, 267);
            this.chartTnSSummary.SummaryType = TnSSummaryType.Trades;
            this.chartTnSSummary.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Left;
            this.panel1.Controls.Add(this.lblmore);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Location = new Point(422, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(67, 267);
            this.panel1.TabIndex = 7;
            // 
            // lblmore
            // 
            this.lblmore.Anchor = AnchorStyles.Bottom;
            this.lblmore.AutoSize = true;
            this.lblmore.Font = new Font("Arial", 7F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(0)));
            this.lblmore.ForeColor = Color.Black;
            this.lblmore.ImageAlign = ContentAlignment.MiddleRight;
            this.lblmore.Location = new Point(30, 248);
            this.lblmore.Name = "lblmore";
            this.lblmore.Size = new Size(35, 13);
            this.lblmore.TabIndex = 1;
            this.lblmore.Text = "More";
            this.lblmore.TextAlign = ContentAlignment.MiddleRight;
            this.lblmore.Click += new EventHandler(this.lblmore_Click);
            this.lblmore.MouseLeave += new EventHandler(this.lblmore_MouseLeave);
            this.lblmore.MouseHover += new EventHandler(this.lblmore_MouseHover);
            this.lblmore.MouseMove += new MouseEventHandler(this.lblmore_MouseMove);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 7.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0, 13);
            this.label1.TabIndex = 0;
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // TSSummaryChart
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(492, 273);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "TSSummaryChart";
            this.RightToLeft = RightToLeft.No;
            this.Load += new EventHandler(this.TSSummaryChart_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Designer
    }
}
