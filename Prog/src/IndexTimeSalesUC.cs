/*
 * Shows a time-and-sales grid for one index and classifies each trade as an up, down or equal tick
 * against the previous trade's price, with the counts and percentages shown beneath. The
 * name-taking constructor runs Init first, which builds the table and subscribes UpdateSts to
 * "TickQuery"; IndexTick then handles only trades not yet seen. Each event sets _isTickUpdate and
 * reruns IndexTick on the UI thread. A background loop clears that flag after each one-second
 * pass, and when it is set the loop rebuilds _tsVal from trades inside the _fromtimer.._totimer
 * window. tbl_PaintCell shows the newest trade first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Controls;
using Core;
using Core.Table;
using TQData;


namespace Prog
{
    public class IndexTimeSalesUC : WndFrame
    {
        private readonly SecCmenu _cMenuIdx = new SecCmenu();
        /// <summary>
        /// One tick character per trade, in the same order as the Trades rows; its Count is how
        /// many trades IndexTick has already classified.
        /// </summary>
        private readonly List<char> _indexTick = new List<char>();
        /// <summary>
        /// Together with _symhigh, filled in step with _indexTick, storing the _lowprice and
        /// _highprice values as they stood at each trade.
        /// </summary>
        private readonly List<float> _symlow = new List<float>();
        private readonly List<float> _symhigh = new List<float>();
        /// <summary>
        /// Column IDs double as Trades field names in tbl_PaintCell, except SYMBOL_TICK, which
        /// comes from _indexTick.
        /// </summary>
        private readonly TableColumn[] _cols =
        {
            new TableColumn("SYMBOL_TIME", 95, 0, true, false),

            new TableColumn("SYMBOL_TICK", 30, 1, true, true),

            new TableColumn("SYMBOL_TPRICE", 85, 2, true, true,
                TableDefaults.PriceLight, TableDefaults.PriceDark),

            new TableColumn("SYMBOL_VOLUME", 85, 3, true, true),
        };

        private int _downtick;
        private int _equaltick;
        private float _perdowntick;
        private float _perequaltick;
        private float _peruptick;
        private Table _tbl;
        private TableManager _tm;
        private bool _isTickUpdate = true;
        private string _indexName;
        /// <summary>
        /// Keyed by index name; keeps the last tick so a trade with no price change repeats it.
        /// </summary>
        private Dictionary<string, char> _prevTick = new Dictionary<string, char>();
        private int _totaltick;
        private int _uptick;
        private double _vwaPval;
        /// <summary>
        /// Each entry is (time of day, price, 0, 0), rebuilt by GetTsValues.
        /// </summary>
        private List<Tuple<TimeSpan, float, int, float>> _tsVal = new List<Tuple<TimeSpan, float, int, float>>();

        #region Constructor

        public IndexTimeSalesUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Init must come before IndexTick, which writes the labels and _tbl. While both bounds
        /// stay at 00:00, the window in GetTsValues admits only trades stamped exactly midnight.
        /// </summary>
        public IndexTimeSalesUC(string indexName)
        {

            _indexName = indexName;
            Init();
            IndexTick();
            _fromtimer = TimeSpan.Parse("00:00");
            _totimer = TimeSpan.Parse("00:00");
            Task.Factory.StartNew(() =>
            {
                GetTsValues();
            });
        }

        #endregion

        #region Private Methods

        private void Init()
        {
            InitializeComponent();
            // Table settings are looked up by this class's name.
            _tm = TableManagers.Get(GetType().Name);

            _tbl = new Table(_tm, _cols);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.Grid.MouseClick += Grid_MouseClick;
            _tbl.ContextMenuStripRow = _cMenuIdx.MkMenu();
            panel1.Controls.Add(_tbl.Grid);

            CaptionText = Strings.Strings.Get("TIMESALESINDEX");
            // Registers the index with Trades, paired with RemoveToken in OnHandleDestroyed.
            Trades.InitToken(_indexName);
            Trades.AddTqToken(_indexName);

            // UpdateSts receives the symbol name as its argument.
            EventManager.Add("TickQuery", UpdateSts);
            AppLogs.Logs.WriteFeatureCount("TRADEBACKLOG");
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() == "Right")
            {
                _cMenuIdx.idxname = _indexName;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Unsubscribes before the handle is gone, so later events cannot Invoke on a destroyed
            // control.
            EventManager.Remove("TickQuery", UpdateSts);
            Trades.RemoveToken(_indexName);

            base.OnHandleDestroyed(e);
        }

        private void UpdateSts(object obj)
        {
            var sym = (string) obj;
            try
            {
                // Events for other symbols are ignored.
                if (string.IsNullOrEmpty(_indexName) || _indexName != sym) return;
                _isTickUpdate = true;
                if (InvokeRequired)
                {
                    // Invoke blocks the raising thread until IndexTick finishes on the UI thread.
                    Invoke(new MethodInvoker(() =>
                    {
                        IndexTick();
                    }));
                }
                else
                {
                    IndexTick();
                }
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        private void IndexTick()
        {
            var count = Trades.Count(_indexName);
            // Starting at _indexTick.Count classifies each trade once; the first call processes
            // every trade already loaded.
            for (var i = _indexTick.Count; i < count; i++)
            {
                var price = 0f;
                var pPrice = 0f;
                // Trade 0 keeps both prices at 0, so its diff is 0 and its tick falls back to the
                // stored tick or '='.
                if (i > 0)
                {
                    float.TryParse(Trades.Value(_indexName, i, "SYMBOL_TPRICE"), out price);
                    float.TryParse(Trades.Value(_indexName, i - 1, "SYMBOL_TPRICE"), out pPrice);
                }
                var diff = price - pPrice;
                // _lowprice takes the price when it fell and _highprice takes it otherwise, equal
                // included, so each holds the latest such price rather than a minimum or maximum.
                if (price < pPrice)
                {
                    _lowprice = price;
                }
                else
                {
                    _highprice = price;
                }
                // Prices 100, 101, 101, 99 give '=', '+', '+', '-': up 2, down 1, equal 1.
                var tick = '=';
                if (diff > 0)
                    tick = '+';
                else if (diff < 0)
                    tick = '-';
                else // check secondary rule...
                    tick = _prevTick.ContainsKey(_indexName) ? _prevTick[_indexName] : '=';

                switch (tick)
                {
                    case '+':
                        _uptick++;
                        break;
                    case '-':
                        _downtick++;
                        break;
                    case '=':
                        _equaltick++;
                        break;
                }
                // Stored after counting so the next unchanged price inherits it.
                _prevTick[_indexName] = tick;
                _symhigh.Add(_highprice);
                _symlow.Add(_lowprice);
                _indexTick.Add(tick);
            }

            _totaltick = _uptick + _downtick + _equaltick;
            // With the example above, the total is 4 and up is 50.00 %; the zero checks keep the
            // labels at 0 before any trade.
            _peruptick = _totaltick == 0 ? 0f : (float)_uptick / (float)_totaltick * 100;
            _perdowntick = _totaltick == 0 ? 0f : (float)_downtick / (float)_totaltick * 100;
            _perequaltick = _totaltick == 0 ? 0f : (float)_equaltick / (float)_totaltick * 100;

            lblnumup.Text = _uptick.ToString();
            lblNumdown.Text = _downtick.ToString();
            lblQtyuptick.Text = _peruptick.ToString("N2") + " % ";
            lblQtydowntick.Text = _perdowntick.ToString("N2") + " % ";

            // _indexTick is filled before RowCount grows, so tbl_PaintCell always finds a tick for
            // each row.
            _tbl.RowCount = count;
            _tbl.InvalidateTable();
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            string value;
            // Row 0 shows the newest trade: with RowCount 5, row 0 maps to trade 4.
            var symRow = _tbl.RowCount - e.Row - 1;
            var colId = e.ID;

            if (colId == "SYMBOL_TICK")
            {
                value = _indexTick[symRow].ToString();
            }
            else
            {
                value = Trades.Value(_indexName, symRow, e.ID);
            }
            e.CellValue = value;
        }

        /// <summary>
        /// Runs on a worker thread until the control is disposed, polling once a second.
        /// </summary>
        private void GetTsValues()
        {
            while (!IsDisposed)
            {
                try
                {
                    // Replaced on every pass, so it stays empty on passes without an update.
                    _tsVal = new List<Tuple<TimeSpan, float, int, float>>();
                    var time = LoginManager.LastTradeDateTime;
                    if (_isTickUpdate)
                    {
                        // An empty table waits and retries without clearing _isTickUpdate.
                        if (_tbl.RowCount == 0)
                        {
                            Thread.Sleep(1000);
                            continue;
                        }
                        var cnt = _tbl.RowCount - 1;
                        // With RowCount 5, i runs 1 to 3.
                        for (var i = 1; i < cnt; i++)
                        {
                            // A parse failure throws into the empty catch, which ends that pass.
                            var radTime =
                                DateTime.ParseExact(Trades.Value(_indexName, i, "SYMBOL_TIME"), "HH:mm:ss",
                                    System.Globalization.CultureInfo.CurrentCulture);
                            var price = float.Parse(Trades.Value(_indexName, i, "SYMBOL_TPRICE"));
                            if (radTime.TimeOfDay >= _fromtimer && radTime.TimeOfDay <= _totimer)
                            {
                                _tsVal.Add(new Tuple<TimeSpan, float, int, float>(radTime.TimeOfDay, price, 0, 0));
                            }
                        }
                    }
                }
                catch
                {
                }
                // Cleared after every pass, failed ones too, so the next scan waits for another
                // TickQuery event.
                _isTickUpdate = false;
                Thread.Sleep(1000);
            }
        }

        #endregion

        #region Form Overrides

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// Builds a three-by-three label grid docked below panel1, which holds the trade table.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            this.tableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.lblQtyuptick = new CLabel();
            this.lblNumdown = new CLabel();
            this.lblnQty = new CLabel();
            this.lblQtydowntick = new CLabel();
            this.lblnumup = new CLabel();
            this.lblVolume = new CLabel();
            this.lblnuptick = new CLabel();
            this.lblndowntick = new CLabel();
            this.btnCalc = new System.Windows.Forms.Button();
            this.panel1 = new CPanel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // TableContainer
            // 
            this.TableContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TableContainer.Controls.Add(this.panel1);
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Location = new System.Drawing.Point(0, 24);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(363, 227);
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(363, 24);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Outset;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.04839F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.95161F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 107F));
            this.tableLayoutPanel1.Controls.Add(this.lblQtyuptick, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblNumdown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblnQty, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblQtydowntick, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblnumup, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblVolume, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblnuptick, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblndowntick, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 163);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(357, 60);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // lblQtyuptick
            // 
            this.lblQtyuptick.AutoSize = true;
            this.lblQtyuptick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtyuptick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblQtyuptick.Location = new System.Drawing.Point(250, 21);
            this.lblQtyuptick.Name = "lblQtyuptick";
            this.lblQtyuptick.Size = new System.Drawing.Size(102, 17);
            this.lblQtyuptick.TabIndex = 8;
            this.lblQtyuptick.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNumdown
            // 
            this.lblNumdown.AutoSize = true;
            this.lblNumdown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblNumdown.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblNumdown.Location = new System.Drawing.Point(142, 40);
            this.lblNumdown.Name = "lblNumdown";
            this.lblNumdown.Size = new System.Drawing.Size(100, 18);
            this.lblNumdown.TabIndex = 5;
            this.lblNumdown.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblnQty
            // 
            this.lblnQty.AutoSize = true;
            this.lblnQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblnQty.Location = new System.Drawing.Point(250, 2);
            this.lblnQty.Name = "lblnQty";
            this.lblnQty.Size = new System.Drawing.Size(61, 14);
            this.lblnQty.TabIndex = 7;
            this.lblnQty.Text = "% Volume";
            // 
            // lblQtydowntick
            // 
            this.lblQtydowntick.AutoSize = true;
            this.lblQtydowntick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblQtydowntick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblQtydowntick.Location = new System.Drawing.Point(250, 40);
            this.lblQtydowntick.Name = "lblQtydowntick";
            this.lblQtydowntick.Size = new System.Drawing.Size(102, 18);
            this.lblQtydowntick.TabIndex = 9;
            this.lblQtydowntick.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblnumup
            // 
            this.lblnumup.AutoSize = true;
            this.lblnumup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblnumup.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblnumup.Location = new System.Drawing.Point(142, 21);
            this.lblnumup.Name = "lblnumup";
            this.lblnumup.Size = new System.Drawing.Size(100, 17);
            this.lblnumup.TabIndex = 4;
            this.lblnumup.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblVolume
            // 
            this.lblVolume.AutoSize = true;
            this.lblVolume.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblVolume.Location = new System.Drawing.Point(142, 2);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(49, 14);
            this.lblVolume.TabIndex = 0;
            this.lblVolume.Text = "Volume";
            // 
            // lblnuptick
            // 
            this.lblnuptick.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblnuptick.AutoSize = true;
            this.lblnuptick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblnuptick.Location = new System.Drawing.Point(80, 21);
            this.lblnuptick.Name = "lblnuptick";
            this.lblnuptick.Size = new System.Drawing.Size(54, 14);
            this.lblnuptick.TabIndex = 1;
            this.lblnuptick.Text = "Up Ticks";
            // 
            // lblndowntick
            // 
            this.lblndowntick.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblndowntick.AutoSize = true;
            this.lblndowntick.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblndowntick.Location = new System.Drawing.Point(63, 40);
            this.lblndowntick.Name = "lblndowntick";
            this.lblndowntick.Size = new System.Drawing.Size(71, 14);
            this.lblndowntick.TabIndex = 2;
            this.lblndowntick.Text = "Down Ticks";
            // 
            // btnCalc
            // 
            this.btnCalc.Location = new System.Drawing.Point(0, 0);
            this.btnCalc.Name = "btnCalc";
            this.btnCalc.Size = new System.Drawing.Size(75, 23);
            this.btnCalc.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(357, 161);
            this.panel1.TabIndex = 10;
            // 
            // IndexTimeSalesUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "IndexTimeSalesUC";
            this.Size = new System.Drawing.Size(363, 251);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private CLabel lblnQty;
        private CLabel lblVolume;
        private CLabel lblnuptick;
        private CLabel lblndowntick;
        private CPanel panel1;
        private CLabel lblQtyuptick;
        private CLabel lblNumdown;
        private CLabel lblQtydowntick;
        private CLabel lblnumup;
        private Button btnCalc;
        /// <summary>
        /// Updated by IndexTick and copied into _symlow and _symhigh.
        /// </summary>
        private float _lowprice;
        private float _highprice;
        private CTableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Inclusive bounds compared with each trade's time of day in GetTsValues.
        /// </summary>
        private TimeSpan _fromtimer;
        private TimeSpan _totimer;

        #endregion
    }
}
