/*
 * Shows a detailed quote for one instrument token as a borderless grid whose cells are filled on
 * demand by tbl_PaintCell. Each value comes either straight from Symbol.Value or is computed from
 * several live fields and LiveScannerData. The shown token lives in token and changes only through
 * ChangeSymbol, which moves its WL.TList registration, sets the caption and repaints. temptok
 * holds a pending choice from the text box or picker until OK or Enter applies it.
 * FeatureMaster.DQCount is raised on load and lowered on closing so Accept can cap how many of
 * these forms are open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core.Table;
using Data;
using SDlg;
using ExData;
using AppLogs;
using Core;

namespace Prog
{
    public class FrmCTXDetailedView_Old : WSForm
    {
        /// <summary>
        /// Label keys in reading order, two per grid row: even positions feed the left label/value
        /// pair and odd positions the right pair, so 38 entries give the 19 rows set in the
        /// constructor. For value cells whose Index entry is empty, the key here also selects the
        /// computed value.
        /// </summary>
        readonly string[] Functions = 
		{ "SYMBOL_TIME", "SYMBOL_BID", "SYMBOL_TPRICE", "SYMBOL_BIDQTY",
		  "SYMBOL_VOLUME", "SYMBOL_ASK", "SYMBOL_CHANGE", "SYMBOL_ASKQTY", 
          "SYMBOL_CHANGEPC","SYMBOL_TOTBID", "SYMBOL_TOTVOL", "SYMBOL_TOTASK", "SYMBOL_AVG", 
		  "SYM_BIDOFFERRATIO", "SYMBOL_HIGH", "SYMBOL_OPEN", "SYMBOL_LOW", "SYMBOL_CLOSE", 
		  "UPPERCRT", "LOWERCRT", "SYMBOL_52HIGH","HDATE", "SYMBOL_52LOW", "LDATE", 
		  "ALLTIMEHIGH", "AHDATE", "ALLTIMELOW","ALDATE", "SYM_RANGE", "SYM_RANGEPERC", 
		  "SYM_SPREAD", "SYM_SPREADPERC", "ONE_YER_RET", "YER_TODATE_RET","SYM_PERATIO",
		  "EPSQTR", "SYM_MARKETCAPCr", ""};

        /// <summary>
        /// Parallel to Functions: a non-empty entry is the field name read directly through
        /// Symbol.Value, and an empty entry sends tbl_PaintCell to its computed branch. Positions 0
        /// to 17 are direct, except position 13 (the bid/offer ratio), which is computed.
        /// </summary>
        readonly string[] Index =
		{ "SYMBOL_TIME", "SYMBOL_BID", "SYMBOL_TPRICE", "SYMBOL_BIDQTY",
		  "SYMBOL_VOLUME", "SYMBOL_ASK", "SYMBOL_CHANGE", "SYMBOL_ASKQTY",
		  "SYMBOL_CHANGEPC","SYMBOL_TOTBID", "SYMBOL_TOTVOL", "SYMBOL_TOTASK", 
		  "SYMBOL_AVG", "", "SYMBOL_HIGH", "SYMBOL_OPEN", "SYMBOL_LOW", 
		  "SYMBOL_CLOSE", "","","", "", "", "", "", "", "", "", "","", "", "", "",
		  "", "", "","", "", "",""};

        /// <summary>
        /// Windows WM_KEYUP message id, matched in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x101;
        /// <summary>
        /// Ticker-to-token map shared by AutoFillSymbols, which loads it and feeds its keys to
        /// autocomplete, and txtSymbol_LostFocus, which resolves typed text through it.
        /// </summary>
        private Dictionary<string, int> AllSymList = new Dictionary<string, int>();
        readonly Table tbl;
        readonly TableManager tm;
				
        #region Constructor
        public FrmCTXDetailedView_Old()
        {
            InitializeComponent();
            tm = TableManagers.Get();
            // col is a field initializer, so it is already built when the constructor body runs
            // and can be handed to the Table here.
            tbl = new Table(tm, col);
            tbl.ShowGrid = false;
            tbl.HeaderVisible = false;
            tbl.ItemsFont = new Font("Arial", 11, FontStyle.Bold);
            tbl.PaintCell += tbl_PaintCell;
            // Each row shows two entries of Functions, so 38 / 2 = 19 rows.
            tbl.RowCount = Functions.Length/2;
            panel2.Controls.Add(tbl.Grid);
            // The subscription is removed again in OnClosing; the handler itself filters by token.
            EventManager.Add("UpdateSym", UpdateSym);

        }
        #endregion

        #region Overrides

        /// <summary>
        /// Escape closes the form on key release; the message is still passed on to the base
        /// handler in every case.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                int key = m.WParam.ToInt32();
                if (key == (int)System.Windows.Forms.Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        
        /// <summary>
        /// Raised with a boxed int token; only an update for this form's own token repaints the
        /// grid.
        /// </summary>
        private void UpdateSym(object obj)
        {
            if (obj == null) return;
            if ((int)obj != token) return;
                tbl.InvalidateTable();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Lowered again in OnClosing; Accept compares it with FeatureMaster.TotalDetailQuote.
            FeatureMaster.DQCount++;
            // ChangeSymbol ignores tokens of 0 or less; a positive token is registered, captioned
            // and painted.
            ChangeSymbol(token);
            AutoFillSymbols();
            string ticker = Symbols.Symbols.Name(token);
            string series = Symbols.Symbols.Series(token);
            string mkt=Symbols.Symbols.MarketName(token);
            txtSymbol.Text = ticker + "." + series +"-"+ mkt;
        }

        private void AutoFillSymbols()
        {
            try
            {
                // Keeps a reference to the shared map so later text lookups use the same keys
                // offered by autocomplete.
                AllSymList = Symbols.Symbols.ScripTokenList;

                if (AllSymList == null || AllSymList.Count == 0) return;

                string[] symList = new string[AllSymList.Count];
                int count = 0;

                foreach (string key in AllSymList.Keys)
                {
                    symList[count] = key;
                    count++;
                }
                this.txtSymbol.AutoCompleteCustomSource.AddRange(symList);
            }
            catch(Exception ex)
            {
                Logs.Write(ex, "AutoFillSymbols Method");
            }
        }

        /// <summary>
        /// Five columns: "0" and "2" are label cells, "1" and "3" value cells, and "X" a narrow
        /// spacer between the two pairs; tbl_PaintCell decodes the other IDs as numbers.
        /// </summary>
        readonly TableColumn[] col = {
                                         new TableColumn("0", 130, 0, true),
                                         new TableColumn("1", 90,  1, true, true),
                                         new TableColumn("X", 20, 2, true, true),
                                         new TableColumn("2", 120, 3, true, false),
                                         new TableColumn("3", 90,  4, true, true)
                                     };

        /// <summary>
        /// Column ID / 2 picks the left or right pair and ID % 2 picks label or value, so the array
        /// position is row*2 + ID/2. Example: row 3, column "3" gives 3/2 = 1 and position 7
        /// (SYMBOL_ASKQTY) as a value cell, while column "2" in the same row gives its label.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Selection highlighting is suppressed for every cell.
            e.Selected = false;
            // The spacer stays blank; int.Parse below would throw on "X".
            if (e.ID == "X") return;
            int id = int.Parse(e.ID);
            int row = e.Row;
            int cindex = id/2; 
            if((id%2) == 0)
            {
                e.CellValue = Strings.Strings.Get(Functions[row*2 + cindex]);
            }
            else
            {
                string ind = Index[row*2 + cindex];
                string value;
                float ltp;
                double tempValue;

                if(ind.Length > 0)
                {
                    // TryParse leaves ltp and tempValue at 0 when the text isn't numeric.
                    value = Symbol.Value(token, ind);
                    float.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
                    double.TryParse(value, out tempValue);
                    #region Price Cell Color Settings

                    // Colour follows the sign of the raw text: a leading '-' is down, anything
                    // else, zero included, is up.
                    if (ind == "SYMBOL_CHANGE" || ind == "SYMBOL_CHANGEPC")
                    {
                        if (value.StartsWith("-"))
                            e.TextColor = TableDefaults.ChangeDownColor;
                        else
                            e.TextColor = TableDefaults.ChangeUpColor;
                    }

                    // The percent sign is appended after tempValue was parsed, so the numeric
                    // check below still sees the plain number.
                    if (ind == "SYMBOL_CHANGEPC")
                        value = value + "%";

                    // Besides a non-positive price, a change of exactly -100 is also forced to
                    // "0"; a price that fails to parse counts as 0 here.
                    if ((ind == "SYMBOL_CHANGE" || ind == "SYMBOL_CHANGEPC") && (tempValue == -100.00 || ltp <= 0.0))//To suppress P.Change when ltp is Zero
                        e.CellValue = "0";
                    else
                        e.CellValue = value;

                    #endregion
                }
                else
                {
                    // Computed cells: the checks below are independent ifs keyed on the Functions
                    // entry, each key matches at most one, and a key matching none leaves
                    // CellValue unset.
                    string value_id = Functions[row * 2 + cindex];
                    float day_high;
                    float day_low; 
                    float float_ask;
                    float float_bid;

                    // Day high and low are read for every computed cell; a missing or non-numeric
                    // field parses to 0, which the range checks treat as unavailable.
                    float.TryParse(Symbol.Value(token, "SYMBOL_HIGH"), out day_high);
                    float.TryParse(Symbol.Value(token, "SYMBOL_LOW"), out day_low);
                    
                    #region Custom Values

                    if(value_id.Equals("SYM_RANGE"))
                    {
                        if(day_high != 0 && day_low != 0)
                        {
                            float range = day_high - day_low;
                            e.CellValue = range.ToString("N2");
                        }
                        else e.CellValue = "NA";
                    }
                    else if (value_id.Equals("SYM_RANGEPERC"))
                    {
                        if(day_high != 0 && day_low != 0)
                        {
                            // Range as a percentage of the low. Example: high 110, low 100 gives
                            // 10 / 100 * 100 = "10.00%".
                            float range = (day_high - day_low)/day_low*100;
                            e.CellValue = range.ToString("N2")+"%";
                        }
                        else e.CellValue = "NA";
                    }
                    
                    // Same zero-means-unavailable rule as the range cells.
                    float.TryParse(Symbol.Value(token, "SYMBOL_ASK"), out float_ask);
                    float.TryParse(Symbol.Value(token, "SYMBOL_BID"), out float_bid);
                    
                    if(value_id.Equals("SYM_SPREAD"))
                    {
                        if(float_ask != 0 && float_bid != 0)
                        {
                            float spread = float_ask - float_bid;
                            e.CellValue = spread.ToString("N2");
                        }
                        else e.CellValue = "NA";
                    }
                    else if(value_id.Equals("SYM_SPREADPERC"))
                    {
                        if(float_ask != 0 && float_bid != 0)
                        {
                            // Spread relative to the ask. Example: ask 101, bid 100 gives 1 / 101
                            // * 100, shown as "0.99%".
                            float spread = (float_ask - float_bid)/float_ask*100;
                            e.CellValue = spread.ToString("N2") + "%";
                        }
                        else e.CellValue = "NA";
                    }

                    #region Bid Offer Ratio
                    
                    if(value_id.Equals("SYM_BIDOFFERRATIO"))
                    {
                        double total_bid;
                        double.TryParse(Symbol.Value(token, "SYMBOL_TOTBID"), out total_bid);

                        double total_offer;
                        double.TryParse(Symbol.Value(token, "SYMBOL_TOTASK"), out total_offer);

                        // Stays 0.00 when total offer is zero or negative, so no infinite result
                        // is shown. Example: 3000 bid against 1500 offer gives "2.00".
                        double ratio = 0.0;

                        if (total_offer > 0)
                            ratio = total_bid/total_offer;
                        
                        e.CellValue = ratio.ToString("N2");
                    }
                    #endregion

                    #region 52 High/Low
                    
                    if(value_id.Equals("SYMBOL_52HIGH"))
                    {
                        string value52H = LiveScannerData.GetW52High(token);
                        // LiveScannerData marks a missing value with "-", shown here as "NA".
                        if(value52H == "-")
                            e.CellValue = "NA";
                        else 
                            e.CellValue = value52H;
                    }

                    if(value_id.Equals("SYMBOL_52LOW"))
                    {
                        string value52L = LiveScannerData.GetW52Low(token);
                        if(value52L == "-")
                            e.CellValue = "NA";
                        else 
                            e.CellValue = value52L;
                    }

                    #endregion

                    if(value_id.Equals("UPPERCRT") || value_id.Equals("LOWERCRT"))
                    {
                        // Both circuit limits share one helper, which receives the key to pick the
                        // direction.
                        UppLowCircuit(e, value_id);
                    }

                    if(value_id.Equals("SYM_MARKETCAPCr"))
                    {
                        string tkr = Symbol.Value(token, "Ticker");
                        int mktID = Symbols.Symbols.MarketID(token);

                        // A share count of 0 gives "NA"; otherwise market cap is shares times last
                        // price, scaled down. Example: 5,000,000 shares at 200 gives 1,000,000,000
                        // / 10,000,000 = "100.00".
                        long shares = Symbols.Groups.GetTotalShares(mktID, tkr);

                        if (shares == 0) e.CellValue = "NA";
                        else
                        {
                            string ltps = Symbol.Value(token, "SYMBOL_TPRICE");
                            float ltpValue;
                            float.TryParse(ltps, out ltpValue);
                            float price = shares * ltpValue;
                            e.CellValue = (price/10000000).ToString("F2");//10000000 is value for cr.
                        }
                    }

                    // Dates arrive as compact year-month-day text and are reordered by
                    // GetDateFormat.
                    if(value_id.Equals("HDATE"))
                        e.CellValue = GetDateFormat(LiveScannerData.GetW52HighDate(token));
                    if(value_id.Equals("LDATE"))
                        e.CellValue = GetDateFormat(LiveScannerData.GetW52LowDate(token));
                    
                    #region ALL TIME HIGH/LOW

                    if(value_id.Equals("ALLTIMEHIGH"))
                        e.CellValue = LiveScannerData.GetAllTimeHigh(token);
                    if (value_id.Equals("ALLTIMELOW"))
                        e.CellValue = LiveScannerData.GetAllTimeLow(token);
                    if(value_id.Equals("AHDATE"))
                        e.CellValue = GetDateFormat(LiveScannerData.GetAllTimeHighDate(token));
                    if(value_id.Equals("ALDATE"))
                        e.CellValue = GetDateFormat(LiveScannerData.GetAllTimeLowDate(token));

                    #endregion

                    if(value_id.Equals("ONE_YER_RET"))
                    {
                        string retOY = LiveScannerData.GetOYReturn(token);
                        // Same sign-of-text colour rule as the change cells; '%' is appended after
                        // the check.
                        if(retOY.StartsWith("-"))
                            e.TextColor = TableDefaults.ChangeDownColor;
                        else
                            e.TextColor = TableDefaults.ChangeUpColor;

                        e.CellValue = retOY + "%";
                    }

                    if(value_id.Equals("YER_TODATE_RET"))
                    {
                        string retTD = LiveScannerData.GetYTDReturn(token);
                        if(retTD.StartsWith("-"))
                            e.TextColor = TableDefaults.ChangeDownColor;
                        else
                            e.TextColor = TableDefaults.ChangeUpColor;

                        e.CellValue = retTD + "%";
                    }

                    if(value_id.Equals("SYM_PERATIO"))
                    {
                        string pRatio = LiveScannerData.GetPERatio(token);
                        // Missing value "-" is shown as "NA", as for the 52-week cells.
                        if(pRatio == "-") e.CellValue = "NA";
                        else
                            e.CellValue = pRatio;
                    }

                    if(value_id.Equals("EPSQTR"))
                    {
                        string eps = LiveScannerData.GetEPSValue(token);
                        if(eps == "-")
                            e.CellValue = "NA";
                        else
                            e.CellValue = eps;
                    }

                    #endregion

                }
            }
        }

        /// <summary>
        /// Derives a circuit limit from the previous close and an integer band percentage. A band
        /// that is missing, zero or not an integer (int.TryParse fails) gives "NA". Example: close
        /// 200, band 5 gives "210.00" upper and "190.00" lower; a close of 0 yields 0, also shown
        /// as "NA".
        /// </summary>
        private void UppLowCircuit(PaintCellArgs e, string s)
        {
            string strPriceBand = LiveScannerData.GetPriceBand(token);
            int priceBand;
            int.TryParse(strPriceBand, out priceBand);

            if(priceBand == 0)
            {
                e.CellValue = "NA";
                return;
            }

            float close;
            float.TryParse(Symbol.Value(token, "SYMBOL_CLOSE"), out close);
            float band = 0.0f;

            if(s.Equals("UPPERCRT"))
                band = close + (close *priceBand)/100;
            else if(s.Equals("LOWERCRT"))
                band = close - (close * priceBand)/100;

            if(band == 0) e.CellValue = "NA";
            else
                e.CellValue = band.ToString("F2");
        }

        protected override void SetText()
        {
            // Args carries a boxed int token; null leaves the current symbol.
            if (Args == null) return;
            int tk = (int)Args;
            ChangeSymbol(tk);

        }

        /// <summary>
        /// Once DQCount reaches FeatureMaster.TotalDetailQuote it shows a message and returns true
        /// whatever args is. Otherwise it returns true only when args equals the token this form
        /// already shows.
        /// </summary>
        public override bool Accept(object args)
        {
            if(FeatureMaster.DQCount >= FeatureMaster.TotalDetailQuote)
            {
                ConfirmBox.Show("You have exceeded maximum number of Detailed Quote's");
                return true;
            }
            if(args == null ) return false;
            return token == (int)args;
        }
        #endregion

        private void SetCaption()
        {
            string caption = Strings.Strings.Get("DETAILEDQUOTE") + " - ";
            caption = caption + Symbols.Symbols.MarketName(token) + ".";
            caption += Symbols.Symbols.Name(token);
            Text = caption;
        }

        /// <summary>
        /// Undoes the load and ChangeSymbol setup: lowers the open-form counter, removes the token
        /// from WL.TList and drops the UpdateSym subscription.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            FeatureMaster.DQCount--;
            WL.TList.RemoveToken(token);
            EventManager.Remove("UpdateSym", UpdateSym);
            base.OnClosing(e);
        }

        /// <summary>
        /// Top panel holds the symbol text box, picker and OK button; panel2 fills the rest and
        /// receives the grid in the constructor. btnOK is the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            panel1 = new Panel();
            txtSymbol = new TextBox();
            tbnSymSelection = new Button();
            btnOK = new Button();
            panel2 = new Panel();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Controls.Add(txtSymbol);
            panel1.Controls.Add(tbnSymSelection);
            panel1.Controls.Add(btnOK);
            panel1.Dock = DockStyle.Top;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(292, 26);
            panel1.TabIndex = 0;
            // 
            // txtSymbol
            // 
            txtSymbol.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            txtSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtSymbol.Location = new Point(3, 2);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.Size = new Size(189, 20);
            txtSymbol.TabIndex = 2;
            txtSymbol.KeyUp += txtSymbol_KeyUp;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            // 
            // tbnSymSelection
            // 
            tbnSymSelection.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            tbnSymSelection.Location = new Point(197, 1);
            tbnSymSelection.Name = "tbnSymSelection";
            tbnSymSelection.Size = new Size(26, 23);
            tbnSymSelection.TabIndex = 1;
            tbnSymSelection.Text = "...";
            tbnSymSelection.UseVisualStyleBackColor = true;
            tbnSymSelection.Click += tbnSymSelection_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnOK.Location = new Point(231, 1);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(53, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // panel2
            // 
            panel2.Dock = DockStyle.Fill;
            panel2.Location = new Point(0, 26);
            panel2.Name = "panel2";
            panel2.Size = new Size(292, 240);
            panel2.TabIndex = 1;
            // 
            // FrmCTXDetailedView
            // 
            AcceptButton = btnOK;
            ClientSize = new Size(292, 266);
            Controls.Add(panel2);
            Controls.Add(panel1);
            Name = "FrmCTXDetailedView";
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);

        }

        /// <summary>
        /// Expects at least eight characters laid out as four-digit year, two-digit month and
        /// two-digit day, and returns day-month-year joined by '-'; anything past the eighth
        /// character is ignored and shorter text gives "-".
        /// </summary>
        private string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8)
                return "-";

            string year = date.Substring(0, 4);
            string month = date.Substring(4, 2);
            string day = date.Substring(6, 2);

            return day + "-" + month + "-" + year;
        }

        /// <summary>
        /// Only stages the choice in temptok and the text box; the shown symbol changes when OK is
        /// pressed.
        /// </summary>
        private void tbnSymSelection_Click(object sender, EventArgs e)
        {
            var form = SymbolsSelectionDialog.Instance(true);
            if (form.ShowDialog() != DialogResult.OK) return;

            temptok = form.Token;

            string ser = Symbols.Symbols.Series(temptok);
            string mkt = Symbols.Symbols.MarketName(temptok);

            txtSymbol.Text = form.TickerName + "." + ser + "-" + mkt;
            btnOK.Focus();
        }

        /// <summary>
        /// A temptok of 0, from unknown text or no choice yet, is ignored by ChangeSymbol.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            ChangeSymbol(temptok);
        }

        /// <summary>
        /// Removes the old token before replacing it so each AddToken made by this form is paired
        /// with a RemoveToken, then updates caption and grid. Values of 0 or less change nothing;
        /// exceptions are logged.
        /// </summary>
        private void ChangeSymbol(int tk)
        {
            try
            {
                if (tk <= 0) return;
                WL.TList.RemoveToken(token);
                token = tk;
                WL.TList.AddToken(token);
                SetCaption();
                tbl.InvalidateTable();
            }
            catch (Exception ex)
            { Logs.Write(ex, "ChangeSymbol Method"); }
        }

        private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            // Resolves the typed text first, then applies it, so typing a ticker and pressing
            // Enter switches symbols directly.
            if (e.KeyCode == Keys.Return)
            {
                txtSymbol_LostFocus(sender, e);
                btnOK_Click(sender, e);
            }
        }

        private void txtSymbol_LostFocus(object sender, EventArgs e)
        {
            // Text is trimmed and upper-cased before the lookup, so it matches only upper-case
            // keys of AllSymList. Empty text returns early and keeps any earlier pick from the
            // picker; unknown text resets temptok to 0.
            string str = txtSymbol.Text.Trim().ToUpper();
            if (str == "") return;

            if (AllSymList != null && AllSymList.ContainsKey(str))
            {
                temptok = AllSymList[str];
                btnOK.Focus();
            }
            else
            { temptok = 0; }
        }

        Button btnOK;
        Panel panel1;
        Panel panel2;
        Button tbnSymSelection;
        /// <summary>
        /// Token staged by the text box or picker, applied by btnOK_Click.
        /// </summary>
        int temptok;
        /// <summary>
        /// Token currently shown; changed only through ChangeSymbol.
        /// </summary>
        int token;
        TextBox txtSymbol;
    }
}
