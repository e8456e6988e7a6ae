/*
 * Builds a trading workspace control: a watchlist fills the left pane, and the right pane stacks
 * an RSI view, a chart and a titled side panel through nested splitters. InitializeComponent
 * creates the empty containers, LoadComponent fills them, and only then is the theme colour
 * applied and the theme handler subscribed. The side panel holds either a WorldMarket or a
 * FrmCTXTimeSales view, and _isWMkt records which one is showing so the toggle button can swap
 * them. When the handle is destroyed, the watchlist selection is stored under the Ws key and the
 * theme handler is removed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Charting.Graph;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Workspace with the watchlist on the left, the panel and chart stacked on the right, and a
    /// side panel that toggles between world markets and time and sales.
    /// </summary>
    public class LinkedChart : UserControl
    {
        private FrmAllMarket _al;
        private FrmCTXTimeSales _sts;
        /// <summary>
        /// Ws is used as the Store key, the event name, the name passed to every child view and the
        /// control's Name.
        /// </summary>
        private const string Ws = "LinkedChart";
        /// <summary>
        /// True while the WorldMarket view is in pnlTSWMkt; OnImageClick reads it to choose the
        /// other view.
        /// </summary>
        private bool _isWMkt;
        private ToolStripButton _tb;
        private FrmCTXChart _chart;
        private IContainer components;
        private CSplitContainer sptMain;
        private CSplitContainer sptMPB;
        private CSplitContainer sptMBPRS;
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel pnlTSWMkt;
        private CPanel pnlicon;
        private CLabel lblname;
        public LinkedChart()
        {
            InitializeComponent();
            LoadComponent();
            // Applies the current theme colour now, because the event only fires on later changes.
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
            AppLogs.Logs.WriteFeatureCount("STANDARDWITHCHART");
            LoginManager.LastTokenSelected = 0;
        }

        private void LoadComponent()
        {
            try
            {
                // An empty value or "Default 30" falls back to "My Watch1".
                string wsName = Store.Get(Ws);
                if (wsName == "" || wsName == "Default 30")
                {
                    wsName = "My Watch1";
                }
                // The watchlist table accepts drag and drop, while the hosting form itself does
                // not.
                _al = new FrmAllMarket(Ws, wsName) { Dock = DockStyle.Fill };
                _al.Tbl.IsDragDropEnable = true;
                _al.AllowDrop = false;
                _al.CreateControl();
                // Only RSI goes in the top right pane; the chart is added later to
                // sptMBPRS.Panel1, above the side panel.
                RSI bpRS = new RSI(Ws) { Dock = DockStyle.Fill };
                bpRS.CreateControl();
                sptMain.Panel1.Controls.Add(_al);
                sptMPB.Panel1.Controls.Add(bpRS);
                // Sets _isWMkt to true, so the first toggle click switches to time and sales.
                ViewWorldMkt();

                // Adds the toggle button to pnlicon, the 25-pixel column beside the title label.
                ViewChanges();
                try
                {
                    // A separate try lets the watchlist and side panel still load if the chart
                    // fails.
                    SuspendLayout();
                    _chart = new FrmCTXChart(Ws, 0, 1, ChartingStyle.ChartMini5) { Dock = DockStyle.Fill };
                    sptMBPRS.Panel1.Controls.Add(_chart);
                    // Passing false resumes layout without forcing an immediate layout pass.
                    ResumeLayout(false);
                }
                catch (Exception e) { AppLogs.Logs.Write(e, "Standart&Chart Workspace chart loading issue"); }
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e, "Linked Chart");
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        private void ViewChanges()
        {
            var md = new ToolStrip();
            _tb = new ToolStripButton(Images.Images.Get("ROTATE"))
            {
                ToolTipText = "Toggle - World Markets/T&S",
            };
            // OnImageClick is the only handler that swaps the side panel's view.
            _tb.Click += OnImageClick;
            _tb.Margin = new Padding(0);
            md.Items.Add(_tb);
            md.BackColor = Color.Transparent;
            md.GripStyle = ToolStripGripStyle.Hidden;
            md.Cursor = Cursors.Hand;
            md.CreateControl();
            pnlicon.Controls.Add(md);
        }

        private void OnImageClick(object sender, EventArgs e)
        {
            // Disposes whichever view is showing before the other one is added, so the panel holds
            // one view at a time.
            DashBoard.DisposePageControls(pnlTSWMkt);
            if (_isWMkt) { ViewTandS(); return; }
            ViewWorldMkt();
        }

        private void ViewTandS()
        {
            _sts = new FrmCTXTimeSales(Ws) { Dock = DockStyle.Fill };
            _sts.CreateControl();
            pnlTSWMkt.Controls.Add(_sts);
            lblname.Text = "Time && Sales";
            _isWMkt = false;
            // Raises the Ws event with the last selected token after the feed is added; the
            // constructor resets that token to 0.
            EventManager.Invoke(Ws, LoginManager.LastTokenSelected);
        }

        private void ViewWorldMkt()
        {
            WorldMarket wmkt = new WorldMarket(Ws) { Dock = DockStyle.Fill };
            wmkt.CreateControl();
            pnlTSWMkt.Controls.Add(wmkt);
            // The World Markets title is always shown with a "(Delayed)" suffix.
            lblname.Text = Strings.Strings.Get("WORLDMARKET") + "(Delayed)";
            _isWMkt = true;
        }

        private void ThemeChanged(object obj)
        {
            lblname.ForeColor = Core.Table.TableDefaults.WatchlistControlTextcolor;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // _al stays null if LoadComponent failed before creating the watchlist, so nothing is
            // saved then.
            if (_al != null)
            {
                // Saves the current watchlist under the Ws key; LoadComponent reads it back on the
                // next load.
                Store.Insert(Ws, _al.Typemid);
            }
            // Matches the Add in the constructor.
            EventManager.Remove("ThemeChanged", ThemeChanged);
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // components owns tableLayoutPanel1, which was created with it in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Nests sptMPB in sptMain.Panel2 and sptMBPRS in sptMPB.Panel2. With a width of 890, a
        /// splitter distance of 620 and a splitter width of 5, the right pane is 890 - 620 - 5 =
        /// 265 wide. The bottom table has a 21-pixel title row and a 25-pixel icon column, and
        /// pnlTSWMkt spans both columns of row 1.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            sptMain = new CSplitContainer();
            sptMPB = new CSplitContainer();
            sptMBPRS = new CSplitContainer();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            pnlTSWMkt = new CPanel();
            pnlicon = new CPanel();
            lblname = new CLabel();
            ((ISupportInitialize)sptMain).BeginInit();
            sptMain.Panel2.SuspendLayout();
            sptMain.SuspendLayout();
            ((ISupportInitialize)sptMPB).BeginInit();
            sptMPB.Panel2.SuspendLayout();
            sptMPB.SuspendLayout();
            ((ISupportInitialize)sptMBPRS).BeginInit();
            sptMBPRS.Panel2.SuspendLayout();
            sptMBPRS.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // sptMain
            // 
            sptMain.AllowDrop = true;
            sptMain.Dock = DockStyle.Fill;
            sptMain.Location = new Point(0, 0);
            sptMain.Margin = new Padding(0);
            sptMain.Name = "sptMain";
            sptMain.Panel2.Controls.Add(sptMPB);
            sptMain.Size = new Size(890, 524);
            sptMain.SplitterDistance = 620;
            sptMain.SplitterWidth = 5;
            sptMain.TabIndex = 0;
            // 
            // sptMPB
            // 
            sptMPB.AllowDrop = true;
            sptMPB.Dock = DockStyle.Fill;
            sptMPB.Location = new Point(0, 0);
            sptMPB.Margin = new Padding(0);
            sptMPB.Name = "sptMPB";
            sptMPB.Orientation = Orientation.Horizontal;
            sptMPB.Panel2.Controls.Add(sptMBPRS);
            sptMPB.Size = new Size(265, 524);
            sptMPB.SplitterDistance = 178;
            sptMPB.SplitterWidth = 5;
            sptMPB.TabIndex = 0;
            // 
            // sptMBPRS
            // 
            sptMBPRS.AllowDrop = true;
            sptMBPRS.Dock = DockStyle.Fill;
            sptMBPRS.Location = new Point(0, 0);
            sptMBPRS.Margin = new Padding(0);
            sptMBPRS.Name = "sptMBPRS";
            sptMBPRS.Orientation = Orientation.Horizontal;
            sptMBPRS.Panel2.Controls.Add(tableLayoutPanel1);
            sptMBPRS.Size = new Size(265, 341);
            sptMBPRS.SplitterDistance = 173;
            sptMBPRS.SplitterWidth = 5;
            sptMBPRS.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 25f));
            tableLayoutPanel1.Controls.Add(pnlTSWMkt, 0, 1);
            tableLayoutPanel1.Controls.Add(pnlicon, 1, 0);
            tableLayoutPanel1.Controls.Add(lblname, 0, 0);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Margin = new Padding(0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 21f));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            tableLayoutPanel1.Size = new Size(265, 163);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlTSWMkt
            // 
            pnlTSWMkt.BorderStyle = BorderStyle.FixedSingle;
            tableLayoutPanel1.SetColumnSpan(pnlTSWMkt, 2);
            pnlTSWMkt.Dock = DockStyle.Fill;
            pnlTSWMkt.Location = new Point(0, 21);
            pnlTSWMkt.Margin = new Padding(0);
            pnlTSWMkt.Name = "pnlTSWMkt";
            pnlTSWMkt.Size = new Size(265, 142);
            pnlTSWMkt.TabIndex = 0;
            // 
            // pnlicon
            // 
            pnlicon.Dock = DockStyle.Fill;
            pnlicon.Location = new Point(240, 0);
            pnlicon.Margin = new Padding(0);
            pnlicon.Name = "pnlicon";
            pnlicon.Size = new Size(25, 21);
            pnlicon.TabIndex = 1;
            // 
            // lblname
            // 
            lblname.AutoSize = true;
            lblname.Font = new Font("Arial", 8.25f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblname.ForeColor = Color.Black;
            lblname.Location = new Point(0, 0);
            lblname.Margin = new Padding(0);
            lblname.Name = "lblname";
            lblname.Size = new Size(39, 14);
            lblname.TabIndex = 2;
            lblname.Text = "label1";
            // 
            // LinkedChart
            // 
            AutoScaleDimensions = new SizeF(6f, 14f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(sptMain);
            Font = new Font("Arial", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            Name = Ws;
            Size = new Size(890, 524);
            Tag = "STANDARDWITHCHARTS";
            sptMain.Panel2.ResumeLayout(false);
            ((ISupportInitialize)sptMain).EndInit();
            sptMain.ResumeLayout(false);
            sptMPB.Panel2.ResumeLayout(false);
            ((ISupportInitialize)sptMPB).EndInit();
            sptMPB.ResumeLayout(false);
            sptMBPRS.Panel2.ResumeLayout(false);
            ((ISupportInitialize)sptMBPRS).EndInit();
            sptMBPRS.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
