/*
 * Draws a heat map of sectors or of the symbols inside one sector, for one exchange or for a
 * watchlist, as a squarified treemap where each rectangle's area follows market capitalisation or
 * traded value and its colour follows percentage change. A background thread calls RefershData
 * every 30 seconds, which marshals to the UI thread, fetches sector figures from an HTTP endpoint
 * and lays them out in CalcMap. Clicking a sector sets _secName and _isClicked, after which each
 * Paint runs ProcessData, which rebuilds HMList from live symbol values, applies the cap filter
 * and lays it out again. Mouse handlers hit-test the rectangles that the last paint stored in
 * _rect and index HMList with the result.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using Core;
using AppLogs;
using WL;
using Data;
using Symbols;
using System.Net.Http;
using Newtonsoft.Json;
using Prog;

namespace Controls
{
    public partial class HeatMap : UserControl
    {
        /// <summary>
        /// Current blocks, shared by the loaders, CalcMap, painting and the mouse handlers; every
        /// loader clears and refills it in place rather than replacing it.
        /// </summary>
        readonly List<TreeMap> HMList;
        /// <summary>
        /// _mid is the selected market id; _pos is the HMList index under the mouse, or -1, set by
        /// MouseMove and read by the click and menu handlers.
        /// </summary>
        int _mid, _pos;
        /// <summary>
        /// _status holds "SecView" or "SymView" and picks between sector tooltips and clicks and
        /// symbol ones.
        /// </summary>
        string _secName = "", _status = "SecView", _wlname = "";
        /// <summary>
        /// _tmpWidth and _tmpHeight are the space still free during CalcMap, and _offsetX and
        /// _offsetY are the top-left of that space; the offsets must be zeroed before each layout
        /// because CalcMap only adds to them.
        /// </summary>
        private double _width, _height, _tmpWidth, _tmpHeight, _offsetX, _offsetY;
        const float ChangeLimit = 10;

        readonly Sorter _sr;
        /// <summary>
        /// 'Y' once a sector has been drilled into or a filter chosen, which makes each paint
        /// reload symbol data; 'N' in sector view.
        /// </summary>
        char _isClicked = 'N';
        Thread _thm;
        readonly ToolTip _ttp = new ToolTip();
        CCMenu _secMenu;
        readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Watchlist tokens; used instead of sector tokens when _isWl is set.
        /// </summary>
        List<int> _tokens;
        readonly bool _isWl;
        private Panel _pnlSnap;
        private CToolStrip _tsSnap;
        private ToolStripLabel _tslblSnapTitle;
        private SnapQuoteDQ _snapQuate;
        /// <summary>
        /// Tokens subscribed on demand for the last sector shown, so they can be released when the
        /// sector changes or the control is destroyed.
        /// </summary>
        List<int> _oldTokens;
        /// <summary>
        /// _proceed keeps the refresh loop running; _isInitialLoad stays true until Run starts, and
        /// while it is true the selection handlers skip fetching.
        /// </summary>
        bool _proceed = true, _isInitialLoad;
        /// <summary>
        /// Last mouse position that hit a block, used to skip repeated work when MouseMove reports
        /// the same point.
        /// </summary>
        int _mX, _mY;
        /// <summary>
        /// {0} is replaced with the upper-cased exchange name in cboXch_SelectedIndexChanged to
        /// give heatMapUrl.
        /// </summary>
        private readonly string HeatmapStaticUrl = LoginManager.HttpProtocal + LoginManager.AnalyticsIP + "//api/HeatMap/{0}";
        private string heatMapUrl = "";
        /// <summary>
        /// One rectangle per HMList entry, same index, rebuilt on every paint; null when nothing
        /// was drawn, which disables hit-testing.
        /// </summary>
        private Rectangle[] _rect = null;
        /// <summary>
        /// Selected indexes of comboBox1 (0 market cap, 1 turnover) and comboBox2 (0 all, 1 small,
        /// 2 mid, 3 large cap).
        /// </summary>
        private int _com1, _com2;

        private bool _issectView = true;

        /// <summary>
        /// Exchange mode: the filter combos and the sector check box stay visible, and the exchange
        /// list is filled before the paint and mouse handlers are attached.
        /// </summary>
        public HeatMap()
        {
            InitializeComponent();

            HMList = new List<TreeMap>();

            _oldTokens = new List<int>();
            _sr = new Sorter();
            cboWL.Visible = false;
            _isInitialLoad = true;

            InitData();
            pnlHeatMap.Paint += PnlHeatMap_Paint;
            pnlHeatMap.MouseClick += PnlHeatMap_MouseClick;
            pnlHeatMap.MouseMove += PnlHeatMap_MouseMove;
            pnlHeatMap.MouseEnter += PnlHeatMap_MouseEnter;
            pnlHeatMap.MouseLeave += PnlHeatMap_MouseLeave;
            InitSnapQuate();

            this.Load += HeatMap_Load;
        }

        /// <summary>
        /// Watchlist mode for tokens t under the name wl: every selector is hidden and the header
        /// row is shrunk to 1 pixel so the map fills the control.
        /// </summary>
        public HeatMap(List<int> t, string wl)
        {
            InitializeComponent();

            HMList = new List<TreeMap>();
            _sr = new Sorter();

            _isWl = cboWL.Visible = true;
            chkSectorView.Visible = cboXch.Visible = comboBox1.Visible = comboBox2.Visible = false;
            cboWL.Visible = false;
            _isInitialLoad = true;

            _wlname = wl;
            _tokens = t;

            // Row 0 holds the check box and the combo strip; collapsing it hides the header area
            // in watchlist mode.
            tableLayoutPanel1.RowStyles[0].Height = 1.0f;
            // Runs before the handlers are attached; InitData still selects an exchange, but _isWl
            // keeps it from adding the filter items.
            InitData();

            pnlHeatMap.Paint += PnlHeatMap_Paint;
            pnlHeatMap.MouseClick += PnlHeatMap_MouseClick;
            pnlHeatMap.MouseMove += PnlHeatMap_MouseMove;
            pnlHeatMap.MouseEnter += PnlHeatMap_MouseEnter;
            pnlHeatMap.MouseLeave += PnlHeatMap_MouseLeave;
            pnlHeatMap.MouseHover += PnlHeatMap_MouseHover;
            this.Load += HeatMap_Load;

            InitSnapQuate();
        }

        private void HeatMap_Load(object sender, EventArgs e)
        {
        }

        private void PnlHeatMap_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the sector-view context menu with a scrip-list entry and a sector-map entry and
        /// keeps it in _secMenu.
        /// </summary>
        private ContextMenuStrip SectorMenuItem()
        {
            _secMenu = new CCMenu();
            ToolStripMenuItem t = new ToolStripMenuItem(Strings.Strings.Get("SCRIPLIST")) { Name = "Scrip list" };
            t.Click += OnScripList;
            _secMenu.Items.Add(t);
            t = new ToolStripMenuItem(Strings.Strings.Get("SECTORMAP")) { Name = "Sector Map" };
            t.Click += OnSectorMap;
            _secMenu.Items.Add(t);
            return _secMenu;
        }

        void OnScripList(object sender, EventArgs e)
        {
            // _pos comes from the last MouseMove, so the scrip list opens for the block last
            // hovered; stale or -1 values are ignored.
            if (_pos < 0 || _pos >= HMList.Count) return;
            WorkSpace.Manager.Create("Controls", "FrmHMScripList", HMList[_pos], WindowsBound.Get("FrmScripList"));
        }

        void OnSectorMap(object sender, EventArgs e)
        {
            // The sector map window opens only when the feature is accepted for this login.
            if (FeatureMaster.Accepted("SECTORMAP"))
                WorkSpace.Manager.Create("Controls", "FrmSectorMap", null, WindowsBound.Get("FrmSectorMap"));
        }

        /// <summary>
        /// A right click re-applies the current sector-view state, while a left click opens a
        /// symbol action in symbol view or drills into the hovered sector in sector view.
        /// </summary>
        private void PnlHeatMap_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Passing the current Checked value again resets the drill-down and refetches when
                // in sector view; in symbol view it only calls EnableFiltering.
                chkSectorView_CheckedChanged(null, null);
                return;
            }
            if (_pos < 0 || _pos >= HMList.Count) return;

            if (_status == "SymView")
            {
                _cMenuSym.DoubleClickEvent(HMList[_pos].token);
            }
            else
            {
                // Unchecking raises CheckedChanged while _isClicked is still 'N', so its
                // EnableFiltering call returns at once; the filters are enabled by the call below
                // instead.
                if (_issectView) chkSectorView.Checked = false;
                _secName = HMList[_pos].Name;
                Parent.Text = Strings.Strings.Get("HEATMAP") + " - " + _secName;
                // From here on each paint takes the ProcessData path and loads this sector's
                // symbols.
                _isClicked = 'Y';
                // Selecting the default filter items raises the combo handlers, so the drill-down
                // opens on turnover sizing (_com1 = 1) and Large Cap (_com2 = 3).
                EnableFiltering();
                pnlHeatMap.Invalidate();
            }
        }

        private void PnlHeatMap_MouseEnter(object sender, EventArgs e)
        {
            pnlHeatMap.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void PnlHeatMap_MouseMove(object sender, MouseEventArgs e)
        {
            if (_rect == null) return;
            if (_mX == e.X && _mY == e.Y) return;
            var location = e.Location;
            // Each move starts from no hit; if several rectangles contain the point the last one
            // wins, and the cached position changes only on a hit.
            _pos = -1;
            for (int i = 0; i < _rect.Length; i++)
                if (_rect[i].Contains(location))
                {
                    _pos = i;
                    _mX = e.X;
                    _mY = e.Y;
                }
            if (_pos <= -1) return;
            if (_pos >= HMList.Count) return;

            string tipText, breadthText;
            breadthText = tipText = "";

            // With turnover sizing, symbol view shows live quote fields for the hovered token, and
            // the token is handed to the symbol menu so its commands act on it.
            if (_com1 == 1)
            {
                if (_status == "SymView")
                {
                    int token = _cMenuSym.selectedToken = HMList[_pos].token;
                    tipText += "Time : " + Data.Symbol.Value(token, "SYMBOL_TIME") + "\r\n";
                    tipText += "LTP @ Qty : " + Data.Symbol.Value(token, "SYMBOL_TPRICE") + " @ " + Data.Symbol.Value(token, "SYMBOL_VOLUME") + "\r\n";
                    tipText += "Chg : " + Data.Symbol.Value(token, "SYMBOL_CHANGE") + " ( " + Data.Symbol.Value(token, "SYMBOL_CHANGEPC") + "% )\r\n";
                    tipText += "T.Volume @ Avg Price : " + Data.Symbol.Value(token, "SYMBOL_TOTVOL") + " @ " + Data.Symbol.Value(token, "SYMBOL_AVG") + "\r\n";
                    double val;
                    // A value that does not parse leaves val at 0, so the tooltip shows 0.
                    double.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVAL"), out val);
                    tipText += "T.Value : " + val.ToString("N0") + "\r\n";

                    _ttp.ToolTipTitle = "Name : " + Symbols.Symbols.Name(token);
                    _ttp.SetToolTip(pnlHeatMap, tipText);
                    _ttp.Active = true;
                    _ttp.AutoPopDelay = 10000; //10 sec
                }
                else
                {
                    // Breadth counts of the hovered sector; example: 12 advancing, 5 declining and
                    // 3 unchanged gives Scrips: 20.
                    breadthText += "\r\n";
                    var total = HMList[_pos].adv + HMList[_pos].dec + HMList[_pos].unchg;
                    breadthText += "Scrips: " + total + "\r\n";
                    breadthText += "Adv: " + HMList[_pos].adv + "\r\n";
                    breadthText += "Dec: " + HMList[_pos].dec + "\r\n";
                    breadthText += "UnChg: " + HMList[_pos].unchg;

                }
            }
            // With market-cap sizing the tooltip shows the block's size and change, followed by
            // any breadth text built above.
            if (_com1 == 0)
            {
                tipText += "M.Cap(in Cr): ";
                tipText += HMList[_pos].Size.ToString("N0") + "\r\n";
                tipText += "%Chg: " + HMList[_pos].change.ToString("N2") + "%";
                tipText += breadthText;

                _ttp.ToolTipTitle = HMList[_pos].Name;
                _ttp.SetToolTip(pnlHeatMap, tipText);
                _ttp.Active = true;
                _ttp.AutoPopDelay = 10000; //10 sec
            }

        }

        private void PnlHeatMap_MouseLeave(object sender, EventArgs e)
        {
            pnlHeatMap.Cursor = System.Windows.Forms.Cursors.Default;
            // The snap quote panel lives over this control, so leaving the map hides it.
            _pnlSnap.Visible = false;
        }

        /// <summary>
        /// Builds a hidden panel holding a title bar and a SnapQuoteDQ whose width sets the panel's
        /// width, and puts a help button into pnlhelp.
        /// </summary>
        private void InitSnapQuate()
        {
            _pnlSnap = new Panel
            {
                BorderStyle = BorderStyle.FixedSingle,
                Size = new Size(413, 293)
            };

            _tsSnap = new CToolStrip
            {
                GripStyle = ToolStripGripStyle.Hidden,
                Dock = DockStyle.Top
            };

            _tslblSnapTitle = new ToolStripLabel();
            _tsSnap.Items.Add(_tslblSnapTitle);

            _snapQuate = new SnapQuoteDQ { Dock = DockStyle.Fill };

            _pnlSnap.Controls.Add(_snapQuate);
            _pnlSnap.Controls.Add(_tsSnap);
            _pnlSnap.Width = _snapQuate.Width;
            _pnlSnap.Visible = false;
            Controls.Add(_pnlSnap);

            CToolStrip ts2 = new CToolStrip();
            ToolStripButton tb = new ToolStripButton(Images.Images.Get("HELP"));
            tb.ToolTipText = Strings.Strings.Get("HELP");
            tb.Click += tb_Click;
            ts2.Items.Add(tb);
            ts2.BackColor = Color.Transparent;
            ts2.GripStyle = ToolStripGripStyle.Hidden;
            ts2.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(ts2);
        }

        void tb_Click(object sender, EventArgs e)
        {
            // Opens the help link only when one is configured under "HMP" and it is not empty.
            if (FeatureMaster.MenuLinks.ContainsKey("HMP"))
            {
                string h = FeatureMaster.MenuLinks["HMP"];
                if (h == "")
                {
                    return;
                }
                System.Diagnostics.Process.Start(h);
            }
        }

        /// <summary>
        /// Fills the exchange list from the broker's markets, then selects the first entry.
        /// </summary>
        private void InitData()
        {
            cboXch.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++) cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            // The entry named here is removed in either case, so list positions no longer line up
            // with broker market indexes; cboXch_SelectedIndexChanged resolves the market by name
            // for that reason.
            if (cboXch.Items.Contains("MCX") || cboXch.Items.Contains("mcx"))
            {
                cboXch.Items.Remove("MCX");
                cboXch.Items.Remove("mcx");
            }
            cboXch.SelectedIndex = 0;        // to force idx changed event
            if (!_isWl) AddFilter();
        }

        /// <summary>
        /// Adds the sizing and cap-filter choices; their order matches the _com1 and _com2 values
        /// tested in the tooltip code, LoadToSymData and LoadMCapSymData.
        /// </summary>
        private void AddFilter()
        {
            if (comboBox1 != null)
            {
                comboBox1.Items.Clear();
                comboBox1.Items.Add("M.Cap in Cr");
                comboBox1.Items.Add("Turnover in Cr");
            }
            if (comboBox2 != null)
            {
                comboBox2.Items.Clear();
                comboBox2.Items.Add("All Cap");
                comboBox2.Items.Add("Small Cap");
                comboBox2.Items.Add("Mid Cap");
                comboBox2.Items.Add("Large Cap");
            }
        }

        /// <summary>
        /// Background loop: the short wait lets OnLoad finish its selections before _isInitialLoad
        /// is cleared, then data is refreshed every 30 seconds until OnHandleDestroyed clears
        /// _proceed.
        /// </summary>
        private void Run()
        {
            Thread.Sleep(100);
            _isInitialLoad = false;
            while (_proceed)
            {
                RefershData();
                Thread.Sleep(30000); 
            }
        }

        /// <summary>
        /// The fetch and the invalidation touch controls and HMList, which Paint reads, so from the
        /// worker thread they are run on the UI thread through Invoke.
        /// </summary>
        void RefershData()
        {
            if (InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    getDataFromAPI();
                    pnlHeatMap.Invalidate();
                }));
            }
            else
            {
                getDataFromAPI();
                pnlHeatMap.Invalidate();
            }
        }

        private void PnlHeatMap_Paint(object sender, PaintEventArgs e)
        {
            MakeMap(e.Graphics);
        }

        /// <summary>
        /// Runs on every paint; in drill-down mode ProcessData reloads and lays out the symbols
        /// first, so a repaint also picks up new prices.
        /// </summary>
        private void MakeMap(Graphics g)
        {
            try
            {
                if (g == null) return;
                _width = pnlHeatMap.Width;
                _height = pnlHeatMap.Height;
                ProcessData();
                if (HMList == null || HMList.Count <= 0)
                {
                    // With nothing to show, clearing _rect stops hit-testing and the tooltip is
                    // emptied.
                    _rect = null;
                    _ttp.SetToolTip(pnlHeatMap, "");
                    return;
                }

                Font f = new Font("Arial", 7, FontStyle.Bold);
                StringFormat sFormat = new StringFormat { LineAlignment = StringAlignment.Center, Alignment = StringAlignment.Center };
                try
                {
                    _rect = new Rectangle[HMList.Count];
                    for (int i = 0; i < HMList.Count; i++)
                    {
                        // Position is truncated and size rounded to whole pixels; example: X 10.7
                        // and Width 40.5 give a rectangle from 10 that is 41 wide (midpoint
                        // rounding to even would give 40).
                        Rectangle rect = new Rectangle(
                            (int)HMList[i].X,
                            (int)HMList[i].Y,
                            (int)Math.Round(HMList[i].Width),
                            (int)Math.Round(HMList[i].Height));

                        // Kept so MouseMove can map a point back to this HMList index.
                        _rect[i] = rect;
                        Brush backColor = new SolidBrush(Color.FromArgb(HMList[i].r, HMList[i].g, HMList[i].b));
                        Pen pen = new Pen(new SolidBrush(Color.White));
                        g.FillRectangle(backColor, rect);
                        // A white outline on each block separates neighbours that share a colour.
                        g.DrawRectangle(pen, (int)(HMList[i].X - 0.1), (int)(HMList[i].Y - 0.1), (int)Math.Round(HMList[i].Width - 0.1), (int)Math.Round(HMList[i].Height - 0.1));
                        g.DrawString(HMList[i].Name, f, Brushes.White, rect, sFormat);

                        backColor.Dispose();
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex, "HeatMap Paint");
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "HeatMap Paint");
            }
        }

        /// <summary>
        /// Exchange mode selects the saved default exchange when it is in range and turns sector
        /// view on, which raises chkSectorView_CheckedChanged; the fetch waits for the refresh loop
        /// because _isInitialLoad is still true.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            comboBox1.Enabled = comboBox2.Enabled = false;
            if (!_isWl)
            {
                if (cboXch.Items.Count > LoginManager.SetDefaultExchangeID)
                    cboXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
                chkSectorView.Checked = true;
            }
            else
            {
                // Watchlist mode starts directly in symbol view with turnover sizing.
                _com1 = 1;
                _isClicked = 'Y';
                _status = "SymView";
                if (cboWL.Items.Count > 0)
                {
                    if (cboWL.Items.Contains(_wlname))
                        cboWL.SelectedItem = _wlname;
                    else cboWL.SelectedIndex = 0;
                }
            }

            // The background thread performs the first fetch; as a background thread it does not
            // keep the process alive.
            _thm = new Thread(Run) { IsBackground = true, Name = "Heat Map Thread" };
            _thm.Start();
            // Runs after the thread starts; whether selecting the saved exchange also fetches
            // depends on whether Run has cleared _isInitialLoad yet, and the loop's first refresh
            // uses whatever URL is current.
            SetControls();

            Logs.WriteFeatureCount("HEATMAP");
        }

        /// <summary>
        /// Reads the "exchange,checked" pair written by SaveControls and restores only the
        /// exchange; a value with fewer than two parts is ignored.
        /// </summary>
        void SetControls()
        {
            string stored = Store.Get("HEATMAP");

            if (string.IsNullOrEmpty(stored))
                return;
            string[] sets = stored.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            if (sets.Length < 2) return;
            cboXch.SelectedItem = sets[0];
        }

        private void cboWL_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing or resetting the list gives index -1, which is skipped.
            if (cboWL.SelectedIndex < 0) return;
            _wlname = cboWL.SelectedItem.ToString().Trim();
            GetToken();
            if (!_isInitialLoad) pnlHeatMap.Invalidate();
        }

        void GetToken()
        {
            _tokens = WList.GetWLItems(_wlname);
        }

        /// <summary>
        /// Ends the refresh loop, releases on-demand tokens, saves the selection, then stops the
        /// thread.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            _proceed = false;
            if (_oldTokens != null && _oldTokens.Count > 0) BList.RemoveTradeFnOToken(_oldTokens);
            SaveControls();
            _thm.Abort();
            base.OnHandleDestroyed(e);
        }

        void SaveControls()
        {
            // Stored as the exchange text and the check state joined by a comma, e.g.
            // "<exchange>,True", in the form SetControls parses.
            if (null != cboXch && null != chkSectorView)
                Store.Insert("HEATMAP", cboXch.SelectedItem + "," + chkSectorView.Checked);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
        }

        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is a first guess only; the loop replaces it with the broker market whose
            // name matches the selected text, because removed entries shift the list.
            _mid = UC.GetBrokerMktID(cboXch.SelectedIndex);
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                if (cboXch.SelectedItem != null && UC.GetMarketName(UC.GetBrokerMktID(i)) == cboXch.SelectedItem.ToString()) { _mid = UC.GetBrokerMktID(i); break; }
            string exch = UC.GetMarketName(_mid);
            
            // The old blocks are dropped so a later paint does not show another exchange's data.
            if (HMList != null)
            {
                pnlHeatMap.Invalidate();
                HMList.Clear();
            }
            // Inactive markets only raise a notice; the URL is still built and data still
            // requested.
            if (!UC.IsActiveMarket(_mid)) ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + exch + " " + Strings.Strings.Get("XCH"));
            heatMapUrl = string.Format(HeatmapStaticUrl, exch.ToUpper());
            // During initial load the refresh loop does the first fetch instead.
            if (!_isInitialLoad) getDataFromAPI();
        }

        /// <summary>
        /// Zeroes the layout offsets, starts the fetch and marks sector view. The fetch is async
        /// void and returns at its first await, so _status changes before the data arrives; in
        /// drill-down mode the next paint's ProcessData sets it back to "SymView".
        /// </summary>
        private void getDataFromAPI()
        {
            _offsetX = _offsetY = 0;
            GetHeatMapDatafromServer();
            _status = "SecView";
        }

        /// <summary>
        /// Only in drill-down or filter mode: reloads symbols with market-cap sizes, switches them
        /// to traded value if turnover sizing is chosen, lays them out and installs the symbol
        /// context menu. Sector data is laid out when it arrives instead.
        /// </summary>
        private void ProcessData()
        {
            _offsetX = _offsetY = 0;

            if (_isClicked == 'Y')
            {
                LoadMCapSymData();
                if (_com1 == 1) LoadToSymData();
                CalcMap();
                _status = "SymView";
                pnlHeatMap.ContextMenuStrip = _cMenuSym.MkMenu(true);
            }
        }

        /// <summary>
        /// Rebuilds HMList from the tokens LoadMCapSymData just kept, so the cap filter still
        /// applies, but sizes each block by traded value.
        /// </summary>
        private void LoadToSymData()
        {
            if (HMList == null) return;
            if (HMList.Count <= 0) return;
            List<TreeMap> tmpList = HMList.ToList();
            if (tmpList.Count <= 0) return;
            HMList.Clear();
            foreach (var m in tmpList.Select(t2 => t2.token))
            {
                int totVol; int.TryParse(Symbol.Value(m, "SYMBOL_TOTVOL"), out totVol);
                if (totVol <= 0) continue;
                // Series "XX" symbols are labelled by name and others by ticker; a symbol with no
                // label is skipped.
                string name = Symbols.Symbols.Series(m) == "XX" ? Symbols.Symbols.Name(m) : Symbols.Symbols.Ticker(m);
                if (name == "")
                    continue;
                double chg; double.TryParse(Symbol.Value(m, "SYMBOL_CHANGEPC"), out chg);
                string isOptionIn = Symbols.Symbols.OPType(m);
                double val;
                // For these option types the value is (average price + strike) × volume; example:
                // avg 12, strike 500, volume 20,000 gives 10,240,000, and dividing by 1e7 makes
                // the size 1.024.
                if (isOptionIn == "CA" || isOptionIn == "CE" || isOptionIn == "PA" || isOptionIn == "PE")
                {
                    double avg; double.TryParse(Symbol.Value(m, "SYMBOL_AVG"), out avg);
                    double strike; double.TryParse(Symbols.Symbols.StrikePrice(m), out strike);
                    val = (avg + strike) * totVol;
                }
                else double.TryParse(Symbol.Value(m, "SYMBOL_TOTVAL"), out val);
                // The 1e7 divisor gives the crore unit that the combo item names.
                double mCap = val / 1e7;
                HMList.Add(new TreeMap(_mid, m, name, mCap, chg, new List<int>(), 0, 0, 0));
            }
            if (HMList == null) return;
            _sr.InsertionSort(HMList, Compare);
        }

        /// <summary>
        /// Loads one block per traded symbol, sized by market cap from shares × last price;
        /// zero-volume, unnamed and zero-cap symbols are dropped and, outside watchlist mode, the
        /// cap filter is applied.
        /// </summary>
        private void LoadMCapSymData()
        {
            try
            {
                if (HMList == null) return;
                HMList.Clear();
                int[] allTokens = null;
                if (!_isWl)
                {
                    if (!UC.IsActiveMarket(_mid))
                        return;
                    if (_secName == "")
                        return;
                    var allToken = SIMap.MappedTokensList(_mid, _secName);
                    if (allToken != null) allTokens = allToken.ToArray();
                    // Subscribes the new sector's tokens and releases only old tokens absent from
                    // the new set; example: old {1,2,3} and new {2,3,4} release {1}.
                    if (LoginManager.IsOnDemandSubscribe)
                    {
                        DataParseSnap.AddOnDemandFnOTokens(allToken);
                        if (_oldTokens.Count > 0) BList.RemoveTradeFnOToken(allToken == null ? _oldTokens : _oldTokens.Except(allToken).ToList());
                        _oldTokens = allToken;
                    }
                }
                else if (_tokens != null) allTokens = _tokens.ToArray();

                if (allTokens == null || allTokens.Length == 0) return;

                foreach (int sym in allTokens)
                {
                    int totVol; int.TryParse(Symbol.Value(sym, "SYMBOL_TOTVOL"), out totVol);
                    if (totVol <= 0) continue;
                    string tic = Symbols.Symbols.Ticker(sym);
                    if (tic == "") continue;
                    // Watchlist tokens can come from different markets, so _mid follows each token
                    // and decides the share-count rule below.
                    if (_isWl) _mid = Symbols.Symbols.MarketID(sym);
                    double lt; double.TryParse(Symbol.Value(sym, "SYMBOL_TPRICE"), out lt);
                    double chg; double.TryParse(Symbol.Value(sym, "SYMBOL_CHANGEPC"), out chg);
                    var mCap = 0.0d;
                    // For market id 3 the total volume is used as the share count; other markets
                    // take total shares from Groups.
                    long shares = (_mid == 3) ? totVol : Groups.GetTotalShares(_mid, tic);
                    if (shares == 0) mCap += (0);
                    else
                    {
                        // Example: 5,000,000 shares at 240 give 1.2e9, which becomes a cap of 120
                        // after the division.
                        var val = (shares * lt);
                        mCap += (val / 1e7);
                    }
                    if (mCap <= 0) continue;
                    if (!_isWl)
                    {
                        // Bands are in the same units as mCap: Small below 5000, Mid from 5000 to
                        // below 20000, Large from 20000; index 0 keeps everything. A cap of 120 is
                        // kept only under All or Small.
                        switch (_com2)
                        {
                            case 1:
                                if (mCap >= 5000) continue;
                                break;
                            case 2:
                                if (mCap < 5000) continue;
                                if (mCap >= 20000) continue;
                                break;
                            case 3:
                                if (mCap < 20000) continue;
                                break;
                        }
                    }
                    HMList.Add(new TreeMap(_mid, sym, tic, mCap, chg, new List<int>(), 0, 0, 0));
                }
                if (HMList == null) return;
                _sr.InsertionSort(HMList, Compare);
            }
            catch (Exception ex)
            {
                Logs.Write("Load sector symbol data loading issue:\t" + ex);
            }
        }

        /// <summary>
        /// Turns the server's sector rows into blocks that carry each sector's mapped tokens and
        /// breadth counts, sorts them largest first, lays them out and repaints at once.
        /// </summary>
        void LoadSectorData(List<HeatMapData> data)
        {
            try
            {
                HMList.Clear();
                List<int> token = new List<int>();
                double mCap = 0; double avgChg = 0;
                int ad = 0, dc = 0, unc = 0;
                String[] tmp = Symbols.SIMap.Indices(_mid, "SR");
                // Nothing is loaded when the market has no sector indices listed under "SR";
                // HMList stays empty.
                if (tmp == null || tmp.Length == 0) return;
                foreach (var i in data)
                {
                    string sName = i.SectorName;
                    token = SIMap.MappedTokensList(_mid, sName);
                    // The server's capital figure is scaled down before use as the block size;
                    // only its ratio to the other sectors matters for the layout.
                    mCap = i.MarketCapital / 1000000000L;
                    avgChg = i.AvgChange;
                    ad = i.Advances;
                    dc = i.Declines;
                    unc = i.Unchanged;

                    HMList.Add(new TreeMap(_mid, 0, sName, mCap, avgChg, token, ad, dc, unc));
                }
                if (HMList == null) return;
                _sr.InsertionSort(HMList, Compare);
                CalcMap();
                pnlHeatMap.Refresh();
            }
            catch (Exception ex)
            {
                Logs.Write("HeapMap Loading Data:\t" + ex);
            }
        }

        /// <summary>
        /// After the await the rest runs back on the UI thread, so LoadSectorData may touch
        /// controls; a null response empties the map.
        /// </summary>
        private async void GetHeatMapDatafromServer()
        {
            try
            {
                var result = await EndPointService.GetApiDataAsync<HeatMapResponse>(heatMapUrl);

                if (result != null)
                {
                    LoadSectorData(result.data);
                }
                else
                {
                    pnlHeatMap.Invalidate();
                    HMList.Clear();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
           
        }

        /// <summary>
        /// Orders larger sizes first, as CalcMap's strips expect; equal sizes give 1 rather than 0.
        /// </summary>
        private static int Compare(TreeMap t1, TreeMap t2)
        {
            return (t1.Size > t2.Size) ? -1 : 1;
        }

        /// <summary>
        /// Squarified treemap layout: blocks are added one by one to a strip along the free area's
        /// shorter side until another block would make the strip's worst aspect ratio worse, then
        /// the strip is fixed and the remaining area shrinks. It also sets each block's colour from
        /// its change.
        /// </summary>
        private void CalcMap()
        {
            try
            {
                _tmpWidth = _width; _tmpHeight = _height;
                double total = 0, Asp = 0.0;

                total += HMList.Sum(tr => tr.tmp_Size);

                // Scales sizes so they sum to a hundredth of the panel area, which Try multiplies
                // back; example: a 500×300 panel with total 1000 gives Asp 1.5, and a size of 200
                // becomes 300, i.e. 30,000 px², 20% of the area.
                if (total > 0) Asp = (_width * _height) / total / 100;

                foreach (TreeMap m in HMList)
                {
                    m.tmp_Size = Asp * m.tmp_Size;
                    // Each percent of change is worth 25.5 colour steps, clamped at ±255, so ±10%
                    // is the extreme: +2% gives green 204, 0% full green 255, −4% red 153.
                    m.tmp_change *= 25.5;
                    if (m.tmp_change > 255) m.tmp_change = 255;
                    else if (m.tmp_change < -255) m.tmp_change = -255;
                    if (m.tmp_change >= 0)
                    {
                        m.r = 0;
                        m.g = 255 - (int)(m.tmp_change);
                        m.b = 0;
                    }
                    else
                    {
                        m.r = 255 - (int)(Math.Abs(m.tmp_change));
                        m.g = 0;
                        m.b = 0;
                    }
                }

                int start = 0, end = 0;
                var bestratio = 10000000.0d;
                // True when the free area is wider than tall; the strip then becomes a full-height
                // column at the left of the free area and its blocks are stacked downward.
                var vert = DrawVert(_tmpWidth, _tmpHeight);
                while (end != HMList.Count)
                {
                    double Asp2 = Try(start, end, vert);
                    // Adding block end made the strip worse, or Try failed and returned 0, so
                    // blocks start to end−1 are fixed using sizes from the last accepted try, and
                    // end starts the next strip.
                    if (Asp2 > bestratio || Asp2 < 1)
                    {
                        // Draw Actual blocks
                        double wi = 0.0d, hei = 0.0d;
                        for (int i = start; i < end; i++)
                        {
                            HMList[i].X = (_offsetX + wi);
                            HMList[i].Y = (_offsetY + hei);
                            if (vert) hei += HMList[i].Height;
                            else wi += HMList[i].Width;
                        }
                        // Every block in a column shares one width (or, in a row, one height), so
                        // the first block's gives the strip's thickness.
                        if (vert) _offsetX += HMList[start].Width;
                        else _offsetY += HMList[start].Height;
                        _tmpWidth = _width - _offsetX;
                        _tmpHeight = _height - _offsetY;
                        vert = DrawVert(_tmpWidth, _tmpHeight);
                        start = end;
                        bestratio = 10000000.0d;
                    }
                    else
                    {
                        // The strip improved: its sizes are kept and the next block is tried.
                        for (int i = start; i <= end; i++)
                        {
                            HMList[i].Width = HMList[i].tmp_wi;
                            HMList[i].Height = HMList[i].tmp_hei;
                        }
                        bestratio = Asp2;
                        end++;
                    }
                }
                // Draw last blocks 

                double wid = 0.0d, hgt = 0.0d;
                // The loop ends when every block has joined a strip; the last strip still needs
                // its positions.
                for (int i = start; i < end; i++)
                {
                    HMList[i].X = (_offsetX + wid);
                    HMList[i].Y = (_offsetY + hgt);
                    if (vert) hgt += HMList[i].Height;
                    else wid += HMList[i].Width;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "heatMap CalcMap");
            }
        }

        /// <summary>
        /// Sizes blocks start to end as one strip filling the free height (vertical) or width: the
        /// strip's thickness is their summed area over that side, each block takes a share of the
        /// length by its size. Example: sizes 300 and 150 in a 300-high area give a 150-wide column
        /// split 200 and 100.
        /// </summary>
        private double Try(int start, int end, bool vert)
        {
            double cum_Sizes = 0.0, worstratio = 0.0;
            try
            {
                for (int i = start; i <= end; i++) cum_Sizes += HMList[i].tmp_Size;
                double w, h;
                if (vert)
                {
                    w = cum_Sizes / _tmpHeight * 100;
                    h = _tmpHeight;
                }
                else
                {
                    h = cum_Sizes / _tmpWidth * 100;
                    w = _tmpWidth;
                }

                for (int i = start; i <= end; i++)
                {
                    if (vert)
                    {
                        HMList[i].tmp_wi = w;
                        HMList[i].tmp_hei = h * (HMList[i].tmp_Size / cum_Sizes);
                    }
                    else
                    {
                        HMList[i].tmp_wi = w * (HMList[i].tmp_Size / cum_Sizes);
                        HMList[i].tmp_hei = h;
                    }
                    // Overwritten each pass, so the returned ratio is that of block end, the
                    // smallest in a largest-first list.
                    worstratio = Math.Max(HMList[i].tmp_hei / HMList[i].tmp_wi, HMList[i].tmp_wi / HMList[i].tmp_hei);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "HeatMap Aspect Ratio Calc");
                return 0;
            }
            return worstratio;
        }

        private bool DrawVert(double wi, double hei)
        {
            return wi > hei;
        }

        /// <summary>
        /// Checked returns to sector view: sector menu, no selected sector, filters cleared and
        /// disabled, fresh fetch after initial load. Unchecked enables the filters only if a sector
        /// has been drilled into.
        /// </summary>
        private void chkSectorView_CheckedChanged(object sender, EventArgs e)
        {
            if (chkSectorView == null) return;
            _issectView = chkSectorView.Checked;

            if (_issectView)
            {
                pnlHeatMap.ContextMenuStrip = SectorMenuItem();
                _secName = "";
                _isClicked = 'N';
                _com1 = 0;
                if (Parent != null) Parent.Text = Strings.Strings.Get("HEATMAP");
                if (comboBox1 != null)
                {
                    comboBox1.Items.Clear();
                    comboBox1.Enabled = false;
                }
                if (comboBox2 != null)
                {
                    comboBox2.Items.Clear();
                    comboBox2.Enabled = false;
                }
                if (!_isInitialLoad) getDataFromAPI();
            }
            else
            {
                EnableFiltering();
            }
        }

        /// <summary>
        /// Changing sizing or cap band forces symbol mode; the repaint's ProcessData reloads with
        /// the new choice.
        /// </summary>
        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _com1 = comboBox1.SelectedIndex;
            _isClicked = 'Y';
            pnlHeatMap.Invalidate();
        }

        private void comboBox2_SelectedIndexChanged(object sender, EventArgs e)
        {
            _com2 = comboBox2.SelectedIndex;
            _isClicked = 'Y';
            pnlHeatMap.Invalidate();
        }

        /// <summary>
        /// Does nothing before a drill-down; otherwise refills the combos and selects turnover and
        /// Large Cap, which raises their handlers and sets _com1 and _com2.
        /// </summary>
        private void EnableFiltering()
        {
            if (_isClicked == 'N') return;
            AddFilter();
            if (comboBox1 != null && comboBox1.Items.Count > 1)
            {
                comboBox1.Enabled = true;
                comboBox1.SelectedIndex = 1;
            }
            if (comboBox2 != null && comboBox2.Items.Count > 3)
            {
                comboBox2.Enabled = true;
                comboBox2.SelectedIndex = 3;
            }
        }
    }
}
