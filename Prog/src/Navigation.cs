/*
 * Builds a one-row bar with two sides: on the left, a symbol box and buttons that open windows for
 * the chosen symbol; on the right, an exchange picker with turnover labels. The chosen symbol
 * lives in the field token, which is set by the picker dialog, by typing a name found in the
 * autocomplete list, or by the SymbolChanged event. Most symbol buttons read token and do nothing
 * while it is not positive. Handlers are registered with EventManager in InitEvents and removed in
 * OnHandleDestroyed. The combo's index is mapped to a market id through UC, and the turnover
 * labels refresh when the selection changes or when a MktTurnOverUpdate arrives from another
 * thread.
 */
using Core;
using Core.Table;
using static Core.WorkSpace;
using SDlg;
using Symbols;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System;
using Controls;
using Prog.WorkSpaces;
using Images;

namespace Prog
{
    public class Navigation : UserControl
    {
        private CFlowLayoutPanel flwLayPnlNavigation;

        /// <summary>
        /// Autocomplete name-to-token map built once by AutoFillSymbols and used by
        /// txtSymbol_LostFocus for exact, upper-case lookups.
        /// </summary>
        private Dictionary<string, int> _allSymList = new Dictionary<string, int>();

        private Button btnAlert;
        private Button btnChart;
        private Button btnDQ;
        private Button btnFutr;
        private Button btnGo;
        private Button btnMkthistory;
        private Button btnRS;
        private Button btnSymbolSelect;
        private Button btnSymbolView;
        private Button btnTS;
        private Button btnAddtoWL;
        private Button btnoptn;
        private ComboBox cmbXch;
        private IContainer components;
        /// <summary>
        /// Right-hand panel holding the market breadth button, the exchange combo and the turnover
        /// labels; it is shown only when MARKETTURNOVER is accepted.
        /// </summary>
        private CFlowLayoutPanel flwLayPnlTurnOver;
        private CLabel lblEQ;
        private CLabel lblFO;
        private CLabel lblSymbol;
        /// <summary>
        /// Market id for the exchange currently selected in cmbXch, resolved in
        /// cmbXch_SelectedIndexChanged and read by DisplayTurnOver.
        /// </summary>
        private int mid;
        private Splitter splitter1;
        private CTableLayoutPanel tbllaypnlMain;
        /// <summary>
        /// Token of the current symbol; zero means no symbol has been chosen or the typed text
        /// matched no key.
        /// </summary>
        private int token;
        private ToolTip ttNavigation;
        private TextBox txtSearch;
        private TextBox txtSymbol;
        private CPanel pnlview;
        private CPanel pnlviewflash;
        private CPanel pnlmarketbdh;
        /// <summary>
        /// Last market breadth window opened here, kept so that a second click focuses it instead
        /// of opening another.
        /// </summary>
        private FrmMktBreadth mktbdh;
        public Navigation()
        {
            // The controls must exist before the loop below and before the helpers that set their
            // text, tooltips and handlers.
            InitializeComponent();
            // Under Mono a button draws the bar's background where Windows draws the visual
            // style's face, black text on the dark theme's panel: the buttons take the face's
            // colour, and on Windows still the visual style's face.
            foreach (var button in tbllaypnlMain.Controls.Cast<Control>().SelectMany(panel => panel.Controls.OfType<Button>()))
            {
                // The loop reaches only buttons that sit directly inside the two panels of
                // tbllaypnlMain.
                button.BackColor = SystemColors.Control;
                button.UseVisualStyleBackColor = true;
            }
            // SetControlText fills cmbXch before OnLoad runs, so OnLoad can pick the default
            // exchange.
            SetControlText();
            SetToolTip();
            InitEvents();
            // The autocomplete source is filled once, here, so symbols added later are not
            // suggested.
            AutoFillSymbols();
            #region workspace button
            var toolStrip = new CToolStrip();
            // Create a new ToolStripButton
            var homebtn = new ToolStripButton(Images.Images.Get("HOME"));
            // Each of the three tool strips below holds one image button, with a transparent
            // background, no grip and a hand cursor.
            homebtn.ToolTipText = Strings.Strings.Get("HOMEPAGE");
            // Add the Click event handler for the Button
            homebtn.Click += tb_Click;
            // Add the Button to the ToolStrip
            toolStrip.Items.Add(homebtn);
            toolStrip.BackColor = Color.Transparent;
            toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;
            // Add the ToolStrip to the panel
            pnlview.Controls.Add(toolStrip);
            #endregion
            #region flash workspace button
            var toolflash = new CToolStrip();
            // Create a new ToolStripButton
            var flashbtn = new ToolStripButton(Images.Images.Get("NEWFLASH"));
            flashbtn.ToolTipText = Strings.Strings.Get("NEWFLASH");
            // Add the Click event handler for the Button
            flashbtn.Click += tbf_Click;
            // Add the Button to the ToolStrip
            toolflash.Items.Add(flashbtn);
            toolflash.BackColor = Color.Transparent;
            toolflash.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            toolflash.Cursor = Cursors.Hand;
            // Add the ToolStrip to the panel
            pnlviewflash.Controls.Add(toolflash);
            #endregion
            #region market Breadth new window
            var newwindow = new CToolStrip();
            var newdepthwindow = new ToolStripButton(Images.Images.Get("MARKETBREADTH"));
            newdepthwindow.ToolTipText = Strings.Strings.Get("MARKETBREADTH");
            // Add the Click event handler for the Button
            newdepthwindow.Click += tb1m_Click;
            // Add the Button to the ToolStrip
            newwindow.Items.Add(newdepthwindow);
            newwindow.BackColor = Color.Transparent;
            newwindow.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            newwindow.Cursor = Cursors.Hand;
            // Add the ToolStrip to the panel
            pnlmarketbdh.Controls.Add(newwindow);
            #endregion
        }

        /// <summary>
        /// Reuses the open window while it is still assigned and its Text is not empty. Otherwise
        /// it opens a new one only when the feature is accepted and the entitlement is above
        /// UserGold.
        /// </summary>
        private void tb1m_Click(object sender, EventArgs e)
        {
            if (mktbdh != null && !string.IsNullOrEmpty(mktbdh.Text))
            {
                mktbdh.Focus();
                return;
            }
            if (FeatureMaster.Accepted("MARKETBREADTH") && LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                mktbdh = new FrmMktBreadth("true");
                mktbdh.Show();
            }
        }

        private void tb_Click(object sender, EventArgs e)
        {
            // Does nothing while the home page title is already shown.
            if (AppFrame.TitleText != "HOMEPAGE")
            {
                // HomePage is loaded by name only when the feature is accepted silently and it is
                // also the default workspace; in every other case the default workspace is loaded.
                if (FeatureMaster.AcceptedSilent("HomePage") && LoginManager.DefaultWorkSpace == "HomePage")
                {
                    WorkSpaceManager.LoadSystemWS("HomePage");
                }
                else
                {
                    WorkSpaceManager.LoadSystemWS(LoginManager.DefaultWorkSpace);
                }
            }
        }
        private void tbf_Click(object sender, EventArgs e)
        {
            // Each click opens a new flash window. A failure to create or show it is logged, not
            // raised.
            try
            {
                var flash = new FrmNewFlash();
                flash.Show();
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Flash Data form dispose");
            }
        }

        private void SetControlText()
        {
            lblSymbol.Text = Strings.Strings.Get("SYMBOL");
            btnDQ.Text = Strings.Strings.Get("QUOTE");
            btnChart.Text = Strings.Strings.Get("CHART");
            btnAlert.Text = Strings.Strings.Get("ALERT");
            // The doubled ampersand shows a literal "&" rather than marking a mnemonic key; btnTS
            // gets the same effect through UseMnemonic = false.
            btnRS.Text = "R&&S";
            btnTS.Text = Strings.Strings.Get("SDSTS");
            if (FeatureMaster.AcceptedSilent("MARKETTURNOVER"))
            {
                VisibleTO(true);
                cmbXch.Controls.Clear();
                // Item i is the market from UC.GetBrokerMktID(i), and cmbXch_SelectedIndexChanged
                // relies on that same index order to map the selection back to an id.
                for (int i = 0; i < UC.GetBrokerMktCount(); i++)
                {
                    cmbXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
                }
            }
            else
            {
                VisibleTO(false);
            }
        }

        private void VisibleTO(bool isvisible)
        {
            flwLayPnlTurnOver.Visible = isvisible;
        }

        private void SetToolTip()
        {
            try
            {
                // Any exception while setting the tips is logged, and the remaining tips after the
                // failing one are left unset.
                ttNavigation.SetToolTip(this.btnSymbolSelect, Strings.Strings.Get("PICKER"));
                ttNavigation.SetToolTip(this.btnDQ, Strings.Strings.Get("DETAILEDQUOTE"));
                ttNavigation.SetToolTip(this.btnFutr, "Futures");
                ttNavigation.SetToolTip(this.btnoptn, "Option Chain");
                ttNavigation.SetToolTip(this.btnMkthistory, "Market Turnover History");
                ttNavigation.SetToolTip(this.btnAlert, "Set Alert");
                ttNavigation.SetToolTip(this.btnChart, "Chart");
                ttNavigation.SetToolTip(this.btnRS, "R & S Levels");
                ttNavigation.SetToolTip(this.btnSymbolView, "Detailed Symbol Workspace");
                ttNavigation.SetToolTip(this.btnTS, " Time & Sales");
                ttNavigation.SetToolTip(this.btnAddtoWL, "Add to Watchlist");
                ttNavigation.SetToolTip(lblEQ, "Approx. Market Turnover for Equity");
                ttNavigation.SetToolTip(lblFO, "Approx. Market Turnover for FO");
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        private void InitEvents()
        {
            btnSymbolSelect.Click += btnSymbolSelect_Click;
            btnChart.Click += btnChart_Click;
            btnAlert.Click += btnAlert_Click;
            btnDQ.Click += btnQuote_Click;
            btnTS.Click += btnTS_Click;
            btnRS.Click += btnRS_Click;

            txtSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            txtSymbol.GotFocus += txtSymbol_GotFocus;
            txtSymbol.Click += txtSymbol_GotFocus;
            txtSymbol.KeyUp += txtSymbol_KeyUp;

            // Each subscription here must be matched by a Remove in OnHandleDestroyed.
            EventManager.Add("SymbolChanged", SymbolChanged);
            EventManager.Add("MktTurnOverUpdate", OnUpdateTurnOver);
            EventManager.Add("NavigationFocus", NavigationFocus);
            EventManager.Add("SelectedExchange", OnSelectedExchange);
            EventManager.Add("ThemeChanged", Themechanged);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            // Called once directly so the label colours are right before any theme change is
            // raised.
            Themechanged(null);
        }

        private void Themechanged(object obj)
        {
            lblEQ.ForeColor =
             lblSymbol.ForeColor = TableDefaults.ItemsColor;
            // lblFO is only placed in the panel when PEFO is 'A', so only then is it recoloured.
            if (FeatureMaster.PEFO == 'A')
            {
                lblFO.ForeColor = TableDefaults.ItemsColor;
            }
        }
        private void CustFontChanged(object obj)
        {
            // Uses the same size and style as InitializeComponent, changing only the font family
            // to the current items font.
            lblEQ.Font =
              lblFO.Font = new Font(TableDefaults.ItemsFont.Name, 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
        }

        private void btnAddtoWL_Click(object sender, EventArgs e)
        {
            // Zero means the text is empty or matched nothing.
            if (token == 0)
            {
                ConfirmBox.Show("There is no symbol for Add to WatchList");
                return;
            }
            EventManager.Invoke("AddScripToken", token);
        }

        /// <summary>
        /// Receives a single character, puts it in the symbol box as its whole text, and moves the
        /// caret past it so typing continues. Convert.ToChar throws if the value cannot be
        /// converted to a char.
        /// </summary>
        private void NavigationFocus(object obj)
        {
            txtSymbol.Focus();
            txtSymbol.Text = Convert.ToChar(obj).ToString();
            txtSymbol.SelectionStart = txtSymbol.Text.Length;
        }

        private void AutoFillSymbols()
        {
            // Step 1: Get the scrip and ticker token lists
            Dictionary<string, int> tAllSymList = Symbols.Symbols.ScripTokenList;
            // Entries from ScripTokenList take precedence: a ticker entry is added only when its
            // key is missing, which also keeps ToDictionary from meeting duplicate keys.
            Dictionary<string, int> tickerTokenList = Symbols.Symbols.TickerTokenList;
            // Step 2: Concatenate the original dictionary with the ticker entries whose keys it lacks.
            Dictionary<string, int> mergedDictionary = tAllSymList.Concat(
                tickerTokenList.Where(kvp => !tAllSymList.ContainsKey(kvp.Key))
            ).ToDictionary(x => x.Key, x => x.Value);
            // Now 'mergedDictionary' contains the entries of both lists, each key once.
            foreach (var i in mergedDictionary.Keys)
            {
                // For example, a key "ABC" with series EQ is kept, while "ABCFUT" and any name
                // containing "XX" are skipped whatever their series.
                string series = Symbols.Symbols.Series(mergedDictionary[i]);
                if (!i.Contains("XX") && !i.Contains("FUT"))
                {
                    if (series == "EQ" || series == "BE" || series == "BZ")
                    {
                        if (!_allSymList.ContainsKey(i))
                        {
                            _allSymList.Add(i, mergedDictionary[i]);
                        }

                    }
                }
            }

            // _allSymList is created with the control, so only the empty case can return here, and
            // then no suggestions are added.
            if (_allSymList == null || _allSymList.Count == 0)
                return;

            var symbols = new string[_allSymList.Count];
            int index = 0;
            foreach (var i in _allSymList.Keys)
            {
                symbols[index] = i;
                index++;
            }

            txtSymbol.AutoCompleteCustomSource.AddRange(symbols);
        }

        /// <summary>
        /// lblFO is hidden only when PEFO is 'R'; other values leave it as laid out.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (FeatureMaster.PEFO == 'R')
            {
                lblFO.Visible = false;
            }
            if (cmbXch.Items.Count > 0)
            {
                // The default exchange is selected only when its index is within the item count.
                // Setting it raises cmbXch_SelectedIndexChanged, which fills or clears the
                // turnover labels.
                if (cmbXch.Items.Count > LoginManager.SetDefaultExchangeID)
                {
                    cmbXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
                }
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("SymbolChanged", SymbolChanged);
            EventManager.Remove("NavigationFocus", NavigationFocus);
            EventManager.Remove("MktTurnOverUpdate", OnUpdateTurnOver);
            EventManager.Remove("SelectedExchange", OnSelectedExchange);
            EventManager.Remove("ThemeChanged", Themechanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }

        private void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            this.txtSymbol.SelectAll();
        }

        /// <summary>
        /// Enter runs the same lookup as leaving the box, so token is updated without a focus
        /// change.
        /// </summary>
        private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.txtSymbol_LostFocus(sender, e);
            }
        }

        /// <summary>
        /// The token is derived from the text alone. A token set by the picker or by SymbolChanged
        /// survives the next focus loss only if the text shown is itself a key of _allSymList;
        /// otherwise token becomes 0.
        /// </summary>
        private void txtSymbol_LostFocus(object sender, EventArgs e)
        {
            var sym = this.txtSymbol.Text.Trim().ToUpper();
            if (sym == "")
            {
                this.token = 0; 
                return;
            }
            if (this._allSymList.ContainsKey(sym))
            {
                this.token = this._allSymList[sym];
            }
            else
            {
                this.token = 0;
            }
        }

        /// <summary>
        /// Unlike the other symbol buttons, this one has no feature check.
        /// </summary>
        private void btnRS_Click(object sender, EventArgs e)
        {
            if (txtSymbol.Text == "" || token <= 0)
            {
                return;
            }
            Manager.Create("FrmSymRS", token, WindowsBound.Get("FrmSymRS"));
        }

        private void btnTS_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("TSSYMBOL"))
            {
                return;
            }
            if (txtSymbol.Text == "" || token <= 0)
            {
                return;
            }
            Manager.Create("FrmSymTS", token, WindowsBound.Get("FrmSymTS"));
        }

        private void btnQuote_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) { return; }
            if (txtSymbol.Text == "" || token <= 0){return;}
            Manager.Create("FrmCTXDetailedView", token, WindowsBound.Get("FrmCTXDetailedView"));
        }

        private void btnAlert_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("ALERTSMANAGER")) { return; }
            if (txtSymbol.Text == "" || token <= 0){return;}
            Manager.Create("FrmAlert", token, WindowsBound.Get("FrmAlert"));
        }

        private void btnChart_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("MAINCHART")){return;}
            if (txtSymbol.Text == "" || token <= 0){return;}
            EventManager.Invoke("MAINCHART", new ChartSelection(token));
        }

        /// <summary>
        /// On OK, token comes straight from the dialog. The text is built as ticker, series and
        /// market, for example ticker ABC, series EQ and market M give "ABC.EQ-M".
        /// </summary>
        private void btnSymbolSelect_Click(object sender, EventArgs e)
        {
            var symDlg = SymbolsSelectionDialog.Instance(true);

            if (symDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            token = symDlg.Token;
            string mktname = Symbols.Symbols.MarketName(token), series = Symbols.Symbols.Series(token);
            txtSymbol.Text = symDlg.TickerName + "." + series + "-" + mktname;
        }

        private void btnFutr_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("FU")){return;}
            if (this.txtSymbol.Text == "" || token <= 0){return;}

            string underlying = Symbols.Symbols.Ticker(this.token);
            // The second element is "0" here and "1" in btnoptn_Click; each also passes the
            // underlying ticker and uses its own stored window bounds.
            Manager.Create("FrmFuture", new string[] { token.ToString(), "0", underlying }, WindowsBound.Get("FrmAllMarketFUT"));
        }

        private void btnoptn_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("OP")) { return; }
            if (this.txtSymbol.Text == "" || token <= 0) { return; }

            var underlying = Symbols.Symbols.Ticker(this.token);
            Manager.Create("FrmOption", new string[] { token.ToString(), "1", underlying }, WindowsBound.Get("FrmAllMarket"));
        }

        /// <summary>
        /// Ignored while the bar cannot take focus, when the value is null, or when it equals the
        /// current token. The cast throws unless the value is a boxed int.
        /// </summary>
        private void SymbolChanged(object obj)
        {
            if (!CanFocus)
                return;
            if (obj == null)
            {
                return;
            }
            var newToken = (Int32)obj;

            if (newToken == token)
            {
                return;
            }

            token = newToken;
            var series = Symbols.Symbols.Series(newToken);
            // Series "XX" is displayed as EQ; any other series is shown as it is.
            if (series == "XX")
            {
                txtSymbol.Text = Symbols.Symbols.Name(newToken) + "." + "EQ" + "-" + Symbols.Symbols.MarketName(newToken);
            }
            else
            {
                txtSymbol.Text = Symbols.Symbols.Name(newToken) + "." + series + "-" + Symbols.Symbols.MarketName(newToken);
            }

        }

        /// <summary>
        /// Lays out the bar in a 1184 by 23 table with an 820-pixel left column. Which controls
        /// exist depends on login state: btnSymbolView, txtSearch and btnGo are added only at
        /// UserTitanium and above, btnMkthistory only above UserDiamond, and the splitter with
        /// lblFO only when PEFO is 'A', which also sets the right panel to 400 wide instead of 265.
        /// In safe mode, btnSymbolView and btnMkthistory are hidden and receive no click handler.
        /// txtSearch and btnGo start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ttNavigation = new System.Windows.Forms.ToolTip(this.components);
            this.lblSymbol = new Core.CLabel();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.btnSymbolSelect = new System.Windows.Forms.Button();
            this.btnDQ = new System.Windows.Forms.Button();
            this.btnChart = new System.Windows.Forms.Button();
            this.btnAlert = new System.Windows.Forms.Button();
            this.btnRS = new System.Windows.Forms.Button();
            this.btnTS = new System.Windows.Forms.Button();
            this.btnFutr = new System.Windows.Forms.Button();
            this.btnoptn = new System.Windows.Forms.Button();
            this.btnAddtoWL = new System.Windows.Forms.Button();
            this.btnSymbolView = new System.Windows.Forms.Button();
            this.tbllaypnlMain = new Core.CTableLayoutPanel();
            this.flwLayPnlNavigation = new Core.CFlowLayoutPanel();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btnGo = new System.Windows.Forms.Button();
            this.flwLayPnlTurnOver = new Core.CFlowLayoutPanel();
            this.cmbXch = new System.Windows.Forms.ComboBox();
            this.btnMkthistory = new System.Windows.Forms.Button();
            this.lblEQ = new Core.CLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.lblFO = new Core.CLabel();
            this.pnlview = new Core.CPanel();
            this.pnlviewflash = new Core.CPanel();
            this.pnlmarketbdh = new Core.CPanel();
            this.tbllaypnlMain.SuspendLayout();
            this.flwLayPnlNavigation.SuspendLayout();
            this.flwLayPnlTurnOver.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSymbol
            // 
            this.lblSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.Location = new System.Drawing.Point(0, 4);
            this.lblSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(42, 14);
            this.lblSymbol.TabIndex = 8;
            this.lblSymbol.Text = "Symbol";
            // 
            // pnlview
            // 
            this.pnlview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlview.Location = new System.Drawing.Point(0, 0);
            this.pnlview.Margin = new System.Windows.Forms.Padding(0);
            this.pnlview.Name = "pnlview";
            this.pnlview.Size = new System.Drawing.Size(25, 23);
            // 
            // pnlviewflash
            // 
            this.pnlviewflash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlviewflash.Location = new System.Drawing.Point(0, 0);
            this.pnlviewflash.Margin = new System.Windows.Forms.Padding(0);
            this.pnlviewflash.Name = "pnlviewflash";
            this.pnlviewflash.Size = new System.Drawing.Size(25, 23);
            // 
            // txtSymbol
            // 
            this.txtSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSymbol.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txtSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(42, 2);
            this.txtSymbol.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(174, 20);
            this.txtSymbol.TabIndex = 0;
            // 
            // btnSymbolSelect
            // 
            this.btnSymbolSelect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnSymbolSelect.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSymbolSelect.Location = new System.Drawing.Point(216, 0);
            this.btnSymbolSelect.Margin = new System.Windows.Forms.Padding(0);
            this.btnSymbolSelect.Name = "btnSymbolSelect";
            this.btnSymbolSelect.Size = new System.Drawing.Size(25, 23);
            this.btnSymbolSelect.TabIndex = 1;
            this.btnSymbolSelect.Text = "...";
            this.btnSymbolSelect.UseVisualStyleBackColor = true;
            // 
            // btnDQ
            // 
            this.btnDQ.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnDQ.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDQ.Location = new System.Drawing.Point(241, 0);
            this.btnDQ.Margin = new System.Windows.Forms.Padding(0);
            this.btnDQ.Name = "btnDQ";
            this.btnDQ.Size = new System.Drawing.Size(46, 23);
            this.btnDQ.TabIndex = 2;
            this.btnDQ.Text = "Quote";
            this.btnDQ.UseVisualStyleBackColor = true;
            // 
            // btnChart
            // 
            this.btnChart.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnChart.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChart.Location = new System.Drawing.Point(287, 0);
            this.btnChart.Margin = new System.Windows.Forms.Padding(0);
            this.btnChart.Name = "btnChart";
            this.btnChart.Size = new System.Drawing.Size(46, 23);
            this.btnChart.TabIndex = 4;
            this.btnChart.Text = "Chart";
            this.btnChart.UseVisualStyleBackColor = true;
            // 
            // btnAlert
            // 
            this.btnAlert.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAlert.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAlert.Location = new System.Drawing.Point(333, 0);
            this.btnAlert.Margin = new System.Windows.Forms.Padding(0);
            this.btnAlert.Name = "btnAlert";
            this.btnAlert.Size = new System.Drawing.Size(46, 23);
            this.btnAlert.TabIndex = 5;
            this.btnAlert.Text = "Alert";
            this.btnAlert.UseVisualStyleBackColor = true;
            // 
            // btnRS
            // 
            this.btnRS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnRS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRS.Location = new System.Drawing.Point(379, 0);
            this.btnRS.Margin = new System.Windows.Forms.Padding(0);
            this.btnRS.Name = "btnRS";
            this.btnRS.Size = new System.Drawing.Size(46, 23);
            this.btnRS.TabIndex = 7;
            this.btnRS.Text = "R&&S";
            this.btnRS.UseVisualStyleBackColor = true;
            // 
            // btnAddtoWL
            // 
            this.btnAddtoWL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnAddtoWL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddtoWL.Location = new System.Drawing.Point(615, 0);
            this.btnAddtoWL.Margin = new System.Windows.Forms.Padding(0);
            this.btnAddtoWL.Name = "btnAddtoWL";
            this.btnAddtoWL.Size = new System.Drawing.Size(76, 23);
            this.btnAddtoWL.TabIndex = 12;
            this.btnAddtoWL.Text = "Add to WL";
            this.btnAddtoWL.UseVisualStyleBackColor = true;
            this.btnAddtoWL.Click += new System.EventHandler(this.btnAddtoWL_Click);
            // 
            // btnTS
            // 
            this.btnTS.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnTS.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTS.Location = new System.Drawing.Point(425, 0);
            this.btnTS.Margin = new System.Windows.Forms.Padding(0);
            this.btnTS.Name = "btnTS";
            this.btnTS.Size = new System.Drawing.Size(46, 23);
            this.btnTS.TabIndex = 8;
            this.btnTS.Text = "T&S";
            this.btnTS.UseMnemonic = false;
            this.btnTS.UseVisualStyleBackColor = true;
            // 
            // btnFutr
            // 
            this.btnFutr.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnFutr.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFutr.Location = new System.Drawing.Point(471, 0);
            this.btnFutr.Margin = new System.Windows.Forms.Padding(0);
            this.btnFutr.Name = "btnFutr";
            this.btnFutr.Size = new System.Drawing.Size(46, 23);
            this.btnFutr.TabIndex = 9;
            this.btnFutr.Text = "FUTR";
            this.btnFutr.UseVisualStyleBackColor = true;
            this.btnFutr.Click += new System.EventHandler(this.btnFutr_Click);
            // 
            // btnoptn
            // 
            this.btnoptn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnoptn.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnoptn.Location = new System.Drawing.Point(517, 0);
            this.btnoptn.Margin = new System.Windows.Forms.Padding(0);
            this.btnoptn.Name = "btnoptn";
            this.btnoptn.Size = new System.Drawing.Size(46, 23);
            this.btnoptn.TabIndex = 10;
            this.btnoptn.Text = "OPTN";
            this.btnoptn.UseVisualStyleBackColor = true;
            this.btnoptn.Click += new System.EventHandler(this.btnoptn_Click);
            // 
            // btnSymbolView
            // 
            if (LoginManager.IsSafeMode)
            {
                this.btnSymbolView.Visible = false;
            }
            else
            {
                this.btnSymbolView.Anchor = System.Windows.Forms.AnchorStyles.Left;
                this.btnSymbolView.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btnSymbolView.Location = new System.Drawing.Point(563, 0);
                this.btnSymbolView.Margin = new System.Windows.Forms.Padding(0);
                this.btnSymbolView.Name = "btnSymbolView";
                this.btnSymbolView.Size = new System.Drawing.Size(52, 23);
                this.btnSymbolView.TabIndex = 11;
                this.btnSymbolView.Text = "S.View";
                this.btnSymbolView.UseVisualStyleBackColor = true;
                this.btnSymbolView.Click += new System.EventHandler(this.btnSymbolView_Click);
            }
            // 
            // tbllaypnlMain
            // 
            this.tbllaypnlMain.ColumnCount = 2;
            this.tbllaypnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 820F));
            this.tbllaypnlMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbllaypnlMain.Controls.Add(this.flwLayPnlNavigation, 0, 0);
            this.tbllaypnlMain.Controls.Add(this.flwLayPnlTurnOver, 1, 0);
            this.tbllaypnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbllaypnlMain.Location = new System.Drawing.Point(0, 0);
            this.tbllaypnlMain.Margin = new System.Windows.Forms.Padding(0);
            this.tbllaypnlMain.Name = "tbllaypnlMain";
            this.tbllaypnlMain.RowCount = 1;
            this.tbllaypnlMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tbllaypnlMain.Size = new System.Drawing.Size(1184, 23);
            this.tbllaypnlMain.TabIndex = 17;
            // 
            // flwLayPnlNavigation
            // 
            this.flwLayPnlNavigation.Controls.Add(this.pnlview);
            this.flwLayPnlNavigation.Controls.Add(this.pnlviewflash);
            this.flwLayPnlNavigation.Controls.Add(this.lblSymbol);
            this.flwLayPnlNavigation.Controls.Add(this.txtSymbol);
            this.flwLayPnlNavigation.Controls.Add(this.btnSymbolSelect);
            this.flwLayPnlNavigation.Controls.Add(this.btnDQ);
            this.flwLayPnlNavigation.Controls.Add(this.btnChart);
            this.flwLayPnlNavigation.Controls.Add(this.btnAlert);
            this.flwLayPnlNavigation.Controls.Add(this.btnRS);
            this.flwLayPnlNavigation.Controls.Add(this.btnTS);
            this.flwLayPnlNavigation.Controls.Add(this.btnFutr);
            this.flwLayPnlNavigation.Controls.Add(this.btnoptn);
            if (LoginManager.Entitlement >= FeatureMaster.UserTitanium)
            {
                this.flwLayPnlNavigation.Controls.Add(this.btnSymbolView);
            }
            if (LoginManager.Entitlement >= FeatureMaster.UserTitanium)
            {
                this.flwLayPnlNavigation.Controls.Add(this.txtSearch);
                this.flwLayPnlNavigation.Controls.Add(this.btnGo);
            }
            this.flwLayPnlNavigation.Controls.Add(this.btnAddtoWL);
            this.flwLayPnlNavigation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flwLayPnlNavigation.Location = new System.Drawing.Point(0, 0);
            this.flwLayPnlNavigation.Margin = new System.Windows.Forms.Padding(0);
            this.flwLayPnlNavigation.Name = "flwLayPnlNavigation";
            this.flwLayPnlNavigation.Size = new System.Drawing.Size(800, 23);
            this.flwLayPnlNavigation.TabIndex = 12;
            //
            //txtSearch
            //
            this.txtSearch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSearch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearch.Location = new System.Drawing.Point(623, 1);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(8, 0, 0, 0);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(184, 20);
            this.txtSearch.TabIndex = 15;
            this.txtSearch.Visible = false;
            //
            //btnGo
            //
            this.btnGo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnGo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnGo.Location = new System.Drawing.Point(807, 0);
            this.btnGo.Margin = new System.Windows.Forms.Padding(0);
            this.btnGo.Name = "btnGo";
            this.btnGo.Size = new System.Drawing.Size(29, 23);
            this.btnGo.TabIndex = 14;
            this.btnGo.Text = "Go";
            this.btnGo.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnGo.UseVisualStyleBackColor = true;
            this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
            this.btnGo.Visible = false;
            // 
            // flwLayPnlTurnOver
            // 
            this.flwLayPnlTurnOver.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.flwLayPnlTurnOver.Controls.Add(this.pnlmarketbdh);
            this.flwLayPnlTurnOver.Controls.Add(this.cmbXch);
            if (LoginManager.Entitlement > FeatureMaster.UserDiamond)
            {
                this.flwLayPnlTurnOver.Controls.Add(this.btnMkthistory);
            }
            this.flwLayPnlTurnOver.Controls.Add(this.lblEQ);
            if (FeatureMaster.PEFO == 'A')
            {
                this.flwLayPnlTurnOver.Controls.Add(this.splitter1);
                this.flwLayPnlTurnOver.Controls.Add(this.lblFO);
                this.flwLayPnlTurnOver.Size = new System.Drawing.Size(400, 23);
            }
            else
            {
                this.flwLayPnlTurnOver.Size = new System.Drawing.Size(265, 23);
            }
            this.flwLayPnlTurnOver.Location = new System.Drawing.Point(800, 0);
            this.flwLayPnlTurnOver.Margin = new System.Windows.Forms.Padding(0);
            this.flwLayPnlTurnOver.Name = "flwLayPnlTurnOver";
            this.flwLayPnlTurnOver.TabIndex = 13;
            // 
            // pnlmarketbdh
            // 
            this.pnlmarketbdh.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlmarketbdh.Location = new System.Drawing.Point(0, 0);
            this.pnlmarketbdh.Margin = new System.Windows.Forms.Padding(0);
            this.pnlmarketbdh.Name = "pnlmarketbdh";
            this.pnlmarketbdh.Size = new System.Drawing.Size(25, 23);
            // 
            // cmbXch
            // 
            this.cmbXch.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cmbXch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbXch.DropDownWidth = 70;
            this.cmbXch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbXch.FormattingEnabled = true;
            this.cmbXch.ItemHeight = 14;
            this.cmbXch.Location = new System.Drawing.Point(0, 0);
            this.cmbXch.Margin = new System.Windows.Forms.Padding(0);
            this.cmbXch.Name = "cmbXch";
            this.cmbXch.Size = new System.Drawing.Size(60, 22);
            this.cmbXch.TabIndex = 2;
            this.cmbXch.SelectedIndexChanged += new System.EventHandler(this.cmbXch_SelectedIndexChanged);
            // 
            // btnMkthistory
            // 
            if (LoginManager.IsSafeMode)
            {
                this.btnMkthistory.Visible = false;
            }
            else
            {
                this.btnMkthistory.Anchor = System.Windows.Forms.AnchorStyles.Right;
                this.btnMkthistory.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.btnMkthistory.Location = new System.Drawing.Point(55, 0);
                this.btnMkthistory.Margin = new System.Windows.Forms.Padding(0);
                this.btnMkthistory.Name = "btnMkthistory";
                this.btnMkthistory.Size = new System.Drawing.Size(24, 24);
                this.btnMkthistory.TabIndex = 15;
                this.btnMkthistory.Text = "H";
                this.btnMkthistory.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.btnMkthistory.UseVisualStyleBackColor = true;
                this.btnMkthistory.Click += new System.EventHandler(this.btnMkthistory_Click);
            }
            // 
            // lblEQ
            // 
            this.lblEQ.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEQ.AutoEllipsis = true;
            this.lblEQ.Font = new System.Drawing.Font(TableDefaults.ItemsFont.Name, 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEQ.Location = new System.Drawing.Point(70, 0);
            this.lblEQ.Margin = new System.Windows.Forms.Padding(0);
            this.lblEQ.Name = "lblEQ";
            this.lblEQ.Size = new System.Drawing.Size(130, 23);
            this.lblEQ.TabIndex = 0;
            this.lblEQ.Text = "EQ";
            this.lblEQ.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(200, 0);
            this.splitter1.Margin = new System.Windows.Forms.Padding(0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(1, 23);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // lblFO
            // 
            this.lblFO.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblFO.AutoEllipsis = true;
            this.lblFO.Font = new System.Drawing.Font(TableDefaults.ItemsFont.Name, 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFO.Location = new System.Drawing.Point(201, 0);
            this.lblFO.Margin = new System.Windows.Forms.Padding(0);
            this.lblFO.Name = "lblFO";
            this.lblFO.Size = new System.Drawing.Size(150, 23);
            this.lblFO.TabIndex = 0;
            this.lblFO.Text = "FO";
            this.lblFO.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Navigation
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tbllaypnlMain);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Navigation";
            this.Size = new System.Drawing.Size(1184, 23);
            this.tbllaypnlMain.ResumeLayout(false);
            this.flwLayPnlNavigation.ResumeLayout(false);
            this.flwLayPnlNavigation.PerformLayout();
            this.flwLayPnlTurnOver.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void btnSymbolView_Click(object sender, EventArgs e)
        {
            // The window is opened, and SymbolViewChanged is raised with the current token without
            // checking that it is positive.
            if (FeatureMaster.Accepted("SYMVW")){
                Manager.Create("Frmsymview", token, WindowsBound.Get("Frmsymview"));
                EventManager.Invoke("SymbolViewChanged", token);
            }
        }

        private void OnUpdateTurnOver(object obj)
        {
            // Only a call from a thread other than the control's refreshes the labels, and that
            // refresh runs on the UI thread through Invoke; a call made on the UI thread changes
            // nothing.
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    DisplayTurnOver();
                }));
            }
        }

        private void OnSelectedExchange(object obj)
        {
            if (FeatureMaster.AcceptedSilent("MARKETTURNOVER"))
            {
                // The index is set without a range check, and a change raises
                // cmbXch_SelectedIndexChanged.
                cmbXch.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
        }
        private void cmbXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is assumed to be a valid broker market position in the order
            // SetControlText used to add the items.
            mid = UC.GetBrokerMktID(cmbXch.SelectedIndex);
            var mktName = UC.GetMarketName(mid);
            if (!UC.IsActiveMarket(mid))
            {
                // For a market that is not active, the user is told, both labels are reset to
                // zero, and no turnover is read.
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + mktName + " " + Strings.Strings.Get("XCH"));
                ClearData();
                return;
            }
            DisplayTurnOver();
        }

        private void btnMkthistory_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.AcceptedSilent("MKTTOHISTORY"))
            {
                Manager.Create("FrmMktTurnoverHistory", null, WindowsBound.Get("FrmMktTurnoverHistory"));
            }
        }

        private void ClearData()
        {
            // lblFO is only written when PEFO is 'A', the same rule that decides whether it is in
            // the panel.
            lblEQ.Text = "EQ: 0.00 Cr";
            if (FeatureMaster.PEFO == 'A')
            {
                lblFO.Text = "FO: 0.00 Cr";
            }
        }

        private void DisplayTurnOver()
        {
            // Nothing is changed for an inactive market, so the labels keep their last text.
            if (UC.IsActiveMarket(mid))
            {
                // The raw turnover is divided by 1e9 and shown with no decimals, for example
                // 3,450,000,000,000 gives "EQ: 3,450 Cr"; the group separator comes from the
                // current culture.
                lblEQ.Text = "EQ: " + (MktTurnOverCalc.CashTurnOver(mid) / 1e9).ToString("N0") + " Cr";
                if (FeatureMaster.PEFO == 'A')
                {
                    lblFO.Text = "FO: " + (MktTurnOverCalc.FOTurnOver(mid) / 1e9).ToString("N0") + " Cr";
                }
            }
        }
        //----------------Stock Search
        private void btnGo_Click(object sender, EventArgs e)
        {
            // A keyword that is empty after trimming is ignored. Otherwise the stock search window
            // opens through the overload of Manager.Create that also names "Controls".
            var keyword = txtSearch.Text.Trim();
            if (keyword == "")
            {
                return;
            }
            Manager.Create("Controls", "FrmStockSearch", keyword, WindowsBound.Get("FrmStockSearch"));
        }
    }
}
