/*
 * Shows a detailed quote for one instrument as a grid of label and value rows, with an optional
 * third column for the same ticker on the paired market. The constructors create the controls
 * through Init, register the token, size the control or its form, and build the table. OnLoad then
 * fills _currentTokens with Token and the paired-market token, registers them through ChangeSymbol
 * and loads the autocomplete list. A symbol picked in the dialog or typed in the text box is held
 * in _temptok, and only btnOK_Click moves it into Token and registers the new tokens. The grid
 * repaints on UpdateSym and UpdateMBP events, tbl_PaintCell builds each cell from its row label,
 * column id and token, and OnHandleDestroyed undoes the registrations and event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NLog;
using Core.Table;
using Core;
using Controls;
using Data;
using Symbols;
using SDlg;
using WL;
using ExData;
using System.Threading.Tasks;

namespace Prog
{
    public partial class CtxDetailedView : UserControl
    {
        /// <summary>
        /// Only its isunusual check is used here, to colour the T.Volume row blue in tbl_PaintCell.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Builds the grid's row context menu in TableCreation; Grid_MouseClick keeps its
        /// selectedToken in step with Token on right clicks.
        /// </summary>
        private readonly SymCMenu _cMenuSym = new SymCMenu();

        /// <summary>
        /// Row labels used when ExType(Token) is not "D". Each text is both the row caption and the
        /// case key in tbl_PaintCell's second switch, so renaming a label without renaming its case
        /// leaves that row's value cells empty. Row order on screen is the array order.
        /// </summary>
        private readonly string[] _colInfo = {
                                                 "Ticker",    "ISIN / Face Value", "Last Traded Time", "LTP @ Qty",
                                                 "Change", "T.Volume @ Avg Price", "Turnover (Cr)", "Open / P.Close",
                                                 "Bid @ Bid Qty", "Ask @ Ask Qty",
                                                 "T.Bid / T.Ask", "Bid / Ofr Ratio", "High / Low", "1Wk High / Low", "1Mon High / Low",
                                                 "52Wk high", "52Wk Low", "All time high", "All time low",
                                                 "MA 14 / 50 Days","MA 100 / 200 Days", "1Wk / 1Mon Avg Vol", "Upper / Lower Circuit", "Range","Spread",
                                                 "PE / EPS", "Mkt Cap (Cr)", "Return (1Yr / YTD)"

                                             };


        /// <summary>
        /// Row labels used when _isFo is true. The same rules as _colInfo apply, and _tbl.RowCount
        /// must be set to this array's length whenever _isFo turns true, because tbl_PaintCell
        /// indexes whichever array _isFo selects by e.Row.
        /// </summary>
        private readonly string[] _colinfo1 = { "Ticker", "Instrument", "Expiry Date", "Last Trading Date", "Mkt Lot / Tick Size", "Last Traded Time", 
            "LTP @ Qty", "Change", "T.Volume @ Avg Price", "Turnover (Cr)", "Open / P.Close", "Bid @ Bid Qty", "Ask @ Ask Qty", "T.Bid / T.Ask",
            "Bid / Ofr Ratio", "High / Low", "Range", "Spread", "Open Interest", "Change in OI","Delivery Unit",
            "Price Unit", "Quantity Unit" };

        /// <summary>
        /// Set only by the form constructor; the other constructors leave it false, which hides
        /// Expand in TableCreation.
        /// </summary>
        private readonly bool _isavailable;
        /// <summary>
        /// Set only by the (int, bool) constructor. When true, Expand is hidden and
        /// SymbolViewChanged forwards the chosen token as DetWspaceSymbolViewChanged.
        /// </summary>
        private readonly bool _isvalue;
        /// <summary>
        /// Tokens currently shown: index 0 is Token, drawn in column "1", and index 1 is the
        /// paired-market token, drawn in column "2". ChangeAllToken rebuilds it.
        /// </summary>
        private List<int> _currentTokens;
        /// <summary>
        /// Autocomplete key to token map filled by AutoFillSymbols; txtSymbol_LostFocus resolves
        /// typed text against it.
        /// </summary>
        private Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        /// <summary>
        /// Tokens last registered by ChangeSymbol, kept so they can be released before the next set
        /// is registered.
        /// </summary>
        private List<int> _previousTokens;
        private Table _tbl;

        /// <summary>
        /// Collapsed layout. Ids "0" and "1" are parsed in tbl_PaintCell: "0" draws the row label
        /// and "1" draws _currentTokens[0].
        /// </summary>
        private readonly TableColumn[] col1 =  
                                                  {
                                                      new TableColumn("0", 152, 0, true, false),
                                                      new TableColumn("1", 150, 1, true, true),

                                                  };


        /// <summary>
        /// Expanded layout chosen by OtherMar(true); id "2" draws _currentTokens[1].
        /// </summary>
        private readonly TableColumn[] col2 =  
                                                  {
                                                      new TableColumn("0", 152, 0, true, false),
                                                      new TableColumn("1", 150, 1, true, true),
                                                      new TableColumn("2", 150, 2, true, true),

                                                  };
        /// <summary>
        /// Token chosen by the dialog, the text box or SymbolViewChanged but not yet applied. 0
        /// means nothing pending; btnOK_Click ignores any value of 0 or less.
        /// </summary>
        private int _temptok;
        private TableManager _tm;
        /// <summary>
        /// Instrument drawn in column "1"; sizing, caption and the choice of row labels all follow
        /// its ExType and names.
        /// </summary>
        public int Token;
        /// <summary>
        /// True when ExType(Token) is "D"; selects _colinfo1 over _colInfo and the shorter window
        /// height.
        /// </summary>
        private bool _isFo;
        /// <summary>
        /// Initializes a new instance of the <see cref="CtxDetailedView"/> class.
        /// </summary>
        public CtxDetailedView()
        {
            // Token keeps its default of 0 through the whole of InitMethod.
            InitMethod();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtxDetailedView"/> class.
        /// </summary>
        /// <param name="tok">The tok.</param>
        public CtxDetailedView(int tok)
        {
            // Token has to be set before InitMethod, since ChangeSize and TableCreation read it.
            Token = tok;
            InitMethod();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtxDetailedView"/> class.
        /// </summary>
        /// <param name="tok">The tok.</param>
        /// <param name="form">The form.</param>
        public CtxDetailedView(int tok,FrmCTXDetailedView form)
        {
            Token = tok;
            // Registers the token before the controls exist, while InitMethod does it after Init.
            DataParseSnap.AddOnDemandFnOTokens(new List<int>() { Token });
            // Has to run before TableCreation, which hides Expand when no alternate ticker is
            // found.
            _isavailable = FnOAvailablility();
            Init();
            // Needs the controls from Init because it reads Expand.Text, and it sets _isFo, which
            // TableCreation uses for RowCount. It sizes the host form instead of this control, as
            // ChangeSize would.
            SeparateforDq(form);
            TableCreation();
            toolTip1.SetToolTip(Expand, "Click to expand");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CtxDetailedView"/> class.
        /// </summary>
        /// <param name="tok">The tok.</param>
        public CtxDetailedView(int tok,bool value)
        {
            Token = tok;
            // _isvalue has to be set before InitMethod, because TableCreation reads it to decide
            // whether Expand is shown.
            _isvalue = value;
            InitMethod();
        }

        /// <summary>
        /// Inits the method.
        /// </summary>
        private void InitMethod()
        {

            // Init creates the controls, which TableCreation needs for pnlResult, txtSymbol and
            // Expand.
            Init();
            DataParseSnap.AddOnDemandFnOTokens(new List<int>() { Token });
            // ChangeSize sets _isFo, which TableCreation then uses to pick the row count.
            ChangeSize();
            TableCreation();
        }

        /// <summary>
        /// Changes the size.
        /// </summary>
        private void ChangeSize()
        {
            // ExType "D" selects the shorter layout with the _colinfo1 rows; anything else gets
            // the taller _colInfo layout. Both use the collapsed width of 329.
            if (Symbols.Symbols.ExType(Token) == "D")
            {
                Height = 427;
                Width = 329;
                _isFo = true;
            }
            else
            {
                Height = 631;
                Width = 329;
                _isFo = false;
            }
        }
        /// <summary>
        /// Separates for dq.
        /// </summary>
        /// <param name="form">The form.</param>
        private void SeparateforDq(FrmCTXDetailedView form)
        {
            // Same split as ChangeSize but applied to the owning form. Width follows the Expand
            // state, 465 when it reads "<<" and 329 otherwise; on a freshly built control it reads
            // ">>", so 329 is used.
            if (Symbols.Symbols.ExType(Token) == "D")
            {
                form.Height = 533;
                form.Width = Expand.Text == "<<" ? 465 : 329 ;
                _isFo = true;
            }
            else
            {
                form.Height = 631;
                form.Width = Expand.Text == "<<" ? 465 : 329;
                _isFo = false;
            }
        }
        /// <summary>
        /// Inits this instance.
        /// </summary>
        private void Init()
        {
            // Both lists must exist before OnLoad, UpdateSym and tbl_PaintCell read them.
            _previousTokens = new List<int>();
            _currentTokens = new List<int>();
            new CalOpenInterest();
            InitializeComponent();
        }

        /// <summary>
        /// FnOs the availablility.
        /// </summary>
        /// <returns></returns>
        private bool FnOAvailablility()
        {
            // Returns true when Groups.GetALtticker yields a non-empty ticker for this token's
            // ticker and market; an empty or null result gives false.
            string tempticker = Symbol.Value(Token, "Ticker");
            tempticker = Groups.GetALtticker(Symbols.Symbols.MarketID(Token), tempticker);
            return !string.IsNullOrEmpty(tempticker);
        }

        /// <summary>
        /// Tables the creation.
        /// </summary>
        private void TableCreation()
        {
            

            // Every instance requests its manager under the same key, GetType().Name, and OtherMar
            // later rewrites that manager's ColumnsList.
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, col1);
                        int tempseg = Symbols.Symbols.Segment(Token);
            // Expand is hidden when Core.UC.GetActiveMktCount() returns 1, when _isvalue is set,
            // when no alternate ticker exists (which includes every constructor but the form one),
            // or when the segment number is above 1.
            if ((Core.UC.GetActiveMktCount() == 1)||(_isvalue)||(!_isavailable)||(tempseg>1) )
                Expand.Visible = false;

            _tbl.ShowGrid = false;
            _tbl.HeaderVisible = false;
            // Keeps the default item font family and style but fixes the size at 9.
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 9, TableDefaults.ItemsFont.Style);
            // Cell text is never stored; tbl_PaintCell computes it from live symbol data each time
            // a cell is drawn, so RefreshTable only has to invalidate.
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _tbl.selectedToken = Token;
            _tbl.Grid.MouseClick += Grid_MouseClick;

            // Click reuses the GotFocus handler, so clicking into the box also selects all of its
            // text for overtyping.
            txtSymbol.GotFocus += txtSymbol_GotFocus;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            txtSymbol.Click += txtSymbol_GotFocus;
            txtSymbol.KeyUp += txtSymbol_KeyUp;

            // Starts collapsed, with only columns "0" and "1".
            OtherMar(false);
            // RowCount has to match the label array tbl_PaintCell will index, otherwise a row
            // number could run past the end of the shorter array.
            _tbl.RowCount = !_isFo?_colInfo.Length:_colinfo1.Length;
            pnlResult.Controls.Add(_tbl.Grid);
            // Both subscriptions are removed in OnHandleDestroyed; any new subscription here needs
            // a matching Remove there.
            Core.EventManager.Add("UpdateSym", UpdateSym);
            Core.EventManager.Add("UpdateMBP", UpdateMbp);
        }

        /// <summary>
        /// Others the mar.
        /// </summary>
        /// <param name="isdis">if set to <c>true</c> [isdis].</param>
        private void OtherMar(bool isdis)
        {
            int tempcount=0;
            // The two-column layout is used when collapsing, and also when expanding if
            // Core.UC.GetBrokerMktCount() returns 1, so in that case expanding still shows two
            // columns.
            if ((!isdis) || (Core.UC.GetBrokerMktCount()==1))
            {
                tempcount = col1.Length;
                _tm.ColumnsList = col1;
                _tbl.ColumnCount = tempcount;
            }
            else
            {
                 tempcount = col2.Length;
                _tm.ColumnsList = col2;
                _tbl.ColumnCount = tempcount;
            }
            // Copies the chosen layout's entries into a new array and gives the same array to both
            // the manager and the table, so the two always agree on which columns exist.
            TableColumn[] tempcolumns = new TableColumn[tempcount];
            for (int i = 0; i < tempcount; i++)
            {
                tempcolumns[i] = _tm.ColumnsList[i];

            }
            _tm.ColumnsList = tempcolumns;
            _tbl.ColumnsList = tempcolumns;
        }

        /// <summary>
        /// Handles the MouseClick event of the Grid control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            // Only a right click copies Token into the symbol menu's selectedToken.
            if (e.Button.ToString() == "Right")
            {
                _cMenuSym.selectedToken = Token;
            }
        }

        /// <summary>
        /// Updates the sym.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void UpdateSym(Object obj)
        {
            // Payload is the changed token as a boxed int; null is ignored, and only tokens in
            // _currentTokens cause a repaint.
            if (obj == null)
                return;

            var i = (int)obj;
            if (!_currentTokens.Contains(i))
                return;
            RefreshTable();
        }

        /// <summary>
        /// Updates the MBP.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void UpdateMbp(Object obj)
        {
            // Repaints on every UpdateMBP event, whatever its payload.
            RefreshTable();
        }


        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.Load"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Balanced by the decrement in OnHandleDestroyed.
            FeatureMaster.DQCount++;
            // Rebuilds _currentTokens as Token plus the paired-market token and registers them
            // through ChangeSymbol, which also fills _previousTokens; the copy below repeats that
            // same step.
            ChangeAllToken();
            _previousTokens.Clear();
            foreach (int tok in _currentTokens)
            {
                _previousTokens.Add(tok);
            }
            // Runs once per load; each call appends its keys to the text box's suggestion source.
            AutoFillSymbols();
            string temp = Symbols.Symbols.Name(Token);
            string tempsym = Symbols.Symbols.Series(Token);
            string tempmkt = Symbols.Symbols.MarketName(Token);
            string tempins = Symbols.Symbols.GetInstrumentName(Token);
            // Futures and options are shown as name-market, other instruments as
            // name.series-market; tbnSymSelection_Click applies the same rule using the dialog's
            // ticker name.
            if((!string.IsNullOrEmpty(tempins))&&((tempins.ToString().ToUpper().StartsWith("FUT"))||(tempins.ToString().ToUpper().StartsWith("OPT"))))
            txtSymbol.Text = temp + "-" + tempmkt;
            else
                 txtSymbol.Text = temp + "." + tempsym + "-" + tempmkt;

            // Removed again in OnHandleDestroyed.
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            AppLogs.Logs.WriteFeatureCount("DETAILEDQUOTE");
        }

        /// <summary>
        /// Changes all token.
        /// </summary>
        private void ChangeAllToken()
        {
            // Always leaves exactly two entries, Token first and then the token GetOtherMkttoken
            // finds. That second value is not checked here; tbl_PaintCell draws nothing for a
            // token below 1.
            _currentTokens.Clear();
            _currentTokens.Add(Token);
            GetOtherMkttoken();
            // Has to follow the rebuild, since ChangeSymbol registers whatever _currentTokens
            // holds.
            ChangeSymbol();
        }

        /// <summary>
        /// Gets the other mkttoken.
        /// </summary>
        private void GetOtherMkttoken()
        {
            string ticker = Symbols.Symbols.Ticker(Token);
            int mktid = Symbols.Symbols.MarketID(Token);
            // The alternate ticker is looked up with the current market id, before the switch
            // below changes it.
            ticker = Groups.GetALtticker(mktid, ticker);
            // NSECM and BSECM swap; any other market keeps its own id, so the lookup stays in the
            // same market.
            switch (mktid)
            {
                case (int)MktIdType.NSECM:
                    mktid = (int)MktIdType.BSECM;
                    break;
                case (int)MktIdType.BSECM:
                    mktid = (int)MktIdType.NSECM;
                    break;
            }
            // Always asks for the "EQ" series, whatever series Token belongs to.
            int temptoken = Symbols.Symbols.Token(mktid, ticker, "EQ");
            _currentTokens.Add(temptoken);

        }

        /// <summary>
        /// Symbols the view changed.
        /// </summary>
        /// <param name="obj">The obj.</param>
        private void SymbolViewChanged(Object obj)
        {
            // A payload that doesn't parse as an int leaves _temptok at 0. The text box shows the
            // new name, but ChangeSymbol re-registers _currentTokens and never reads _temptok, so
            // the shown data still follows Token.
            int.TryParse(obj.ToString(), out _temptok);
            var temp = Symbols.Symbols.Name(_temptok);
            var tempsym = Symbols.Symbols.Series(_temptok);
            var tempmkt = Symbols.Symbols.MarketName(_temptok);
            txtSymbol.Text = temp + "." + tempsym + "-" + tempmkt;
            // Forwarded only when the control was built with the (int, bool) constructor and a
            // true value.
            if(_isvalue)
            EventManager.Invoke("DetWspaceSymbolViewChanged", _temptok);
            ChangeSymbol();
        }

        /// <summary>
        /// Changes the symbol.
        /// </summary>
        private void ChangeSymbol()
        {
            try
            {
                // Releases the old set only when it holds more than one token. After
                // ChangeAllToken it holds two; on the first call from OnLoad it is empty, so
                // nothing is released.
                if (_previousTokens.Count > 1)
                {
                    foreach (var tok in _previousTokens)
                    {
                        MBP.ReleaseRef(tok);
                        TList.RemoveToken(tok);
                    }
                    BList.RemoveViewToken(_previousTokens).ConfigureAwait(false);
                    BList.RemoveTradeFnOToken(_previousTokens);
                }
                // Each AddRef and AddToken here is undone either on the next change or in
                // OnHandleDestroyed, so _previousTokens has to mirror exactly what was added.
                _previousTokens.Clear();
                foreach (int tok in _currentTokens)
                {
                    _previousTokens.Add(tok);
                    MBP.AddRef(tok);
                    TList.AddToken(tok);
                }
                DataParseSnap.BestAddTokens(_currentTokens).ConfigureAwait(false);
                DataParseSnap.AddOnDemandFnOTokens(_currentTokens).ConfigureAwait(false);
                // After ChangeAllToken, index 0 already holds Token, so this re-reads the same
                // value.
                if (_currentTokens.Count > 1)
                    Token = _currentTokens[0];
                // The caption is written to Parent, so it has no effect until the control sits in
                // a container.
                SetCaption();

                RefreshTable();
                _tbl.selectedToken = Token;
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed; any steps after the failing call, such as
                // SetCaption and RefreshTable, are skipped.
                AppLogs.Logs.Write(ex, "ChangeSymbol Method");
            }
        }

        /// <summary>
        /// Refreshes the table.
        /// </summary>
        private void RefreshTable()
        {
            // _tbl is null until TableCreation has run.
            if (_tbl != null)
                _tbl.InvalidateTable();
        }

        /// <summary>
        /// Sets the caption.
        /// </summary>
        private void SetCaption()
        {
            var caption = "QUOTE - ";

            // Market name M and ticker T give the caption "QUOTE - M.T".
            caption = caption + Symbols.Symbols.MarketName(Token) + ".";
            caption += Symbols.Symbols.Ticker(Token);
            if (Parent != null) Parent.Text = caption;
        }

        /// <summary>
        /// Automatics the fill symbol.
        /// </summary>
        private void AutoFillSymbols()
        {
            try
            {
                Dictionary<string, int> tAllSymList = Symbols.Symbols.ScripTokenList;
                Dictionary<string, int> symbTickTokenList = Symbols.Symbols.TickerTokenList;
                // Merges the two lists. TickerTokenList pairs whose key is already in
                // ScripTokenList are filtered out first, so on a duplicate the ScripTokenList
                // token wins and ToDictionary never meets a repeated key.
                Dictionary<string, int> symbolList = tAllSymList.Concat(symbTickTokenList.Where(kvp => !tAllSymList.ContainsKey(kvp.Key)))
                    .ToDictionary(x => x.Key, x => x.Value);
                foreach (string scrip in symbolList.Keys)
                {
                    string series = Symbols.Symbols.Series(symbolList[scrip]);
                    // Keeps only keys containing neither "XX" nor "FUT" and whose series is EQ, BE
                    // or BZ.
                    if (!scrip.Contains("XX") && !scrip.Contains("FUT") && (series == "EQ" || series == "BE" || series=="BZ"))
                    {
                        // The ContainsKey check keeps the first token seen for each key.
                        if (!_allSymList.ContainsKey(scrip))
                            _allSymList.Add(scrip, symbolList[scrip]);
                    }
                }
                // Nothing passed the filter, so the suggestion list stays empty.
                if (_allSymList == null || _allSymList.Count == 0)
                {
                    return;
                }

                // The keys are copied into a string array because AddRange takes an array.
                var acsList = new string[_allSymList.Count];
                int m = 0;
                foreach (string li in _allSymList.Keys)
                {
                    acsList[m] = li;
                    m++;
                }
                txtSymbol.AutoCompleteCustomSource.AddRange(acsList);
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "AutoFillSymbols Method");
            }
        }

        /// <summary>
        /// Handles the Click event of the btnOK control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Nothing pending, either never set or cleared by a failed lookup in
            // txtSymbol_LostFocus, so the current instrument stays.
            if (_temptok <= 0)
            {
                return;
            }
            Token = _temptok;
            // Cleared so a pending choice is applied once, although SymbolViewChanged below sets
            // it back to Token.
            _temptok = 0;
            ChangeAllToken();
            // Has to follow ChangeAllToken so the row set and window size match the new Token's
            // ExType.
            EquityandDerivativewindowchange();
            // Rewrites the text box from Token and, when _isvalue is set, forwards the change; it
            // also runs ChangeSymbol a second time on the same tokens.
            SymbolViewChanged(Token);

        }

        /// <summary>
        /// Equities the andderi window change.
        /// </summary>
        private void EquityandDerivativewindowchange()
        {
            if (Symbols.Symbols.ExType(Token) == "D")
            {
                // Workspace panels keep their own size, so only a standalone host is resized. For
                // "D" tokens the height here is 410, where SeparateforDq uses 533.
                if (!(this.Parent is WorkSpaces.WorkspacePanel))
                {
                    Parent.Height = 410;
                    Parent.Width = Expand.Text == "<<" ? 465 : 329;
                }
                _isFo = true;
                // RowCount changes together with _isFo so tbl_PaintCell indexes the matching label
                // array.
                _tbl.RowCount = _colinfo1.Length;
            }
            else
            {
                if (!(this.Parent is WorkSpaces.WorkspacePanel))
                {
                    Parent.Height = 631;
                    Parent.Width = Expand.Text == "<<" ? 465 : 329;
                }
                _isFo = false;
                _tbl.RowCount = _colInfo.Length;
            }
        }

        /// <summary>
        /// Handles the Click event of the tbnSymSelection control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void tbnSymSelection_Click(object sender, EventArgs e)
        {
            // Cancelling leaves both _temptok and the text box unchanged.
            SymbolsSelectionDialog dlg = SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return;
            // The choice is only pending until OK is clicked.
            _temptok = dlg.Token;
            string tempsym = Symbols.Symbols.Series(_temptok);
            var tempmkt = Symbols.Symbols.MarketName(_temptok);
            var tempins = Symbols.Symbols.GetInstrumentName(_temptok);
            if ((!string.IsNullOrEmpty(tempins)) && ((tempins.ToString().ToUpper().StartsWith("FUT")) || (tempins.ToString().ToUpper().StartsWith("OPT"))))
                txtSymbol.Text = dlg.TickerName + "-" + tempmkt;
            else
                txtSymbol.Text = dlg.TickerName + "." + tempsym + "-" + tempmkt;
            // Focus moves to OK so pressing Enter confirms the choice.
            btnOK.Focus();


        }

        /// <summary>
        /// Handles the KeyUp event of the txtSymbol control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter first resolves the typed text into _temptok, then applies it as if OK had been
            // clicked.
            if (e.KeyCode != Keys.Return) return;
            txtSymbol_LostFocus(sender, e);
            btnOK_Click(sender, e);
        }

        /// <summary>
        /// Handles the GotFocus event of the txtSymbol control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            txtSymbol.SelectAll();
        }

        /// <summary>
        /// Looks up the trimmed, upper-cased text in _allSymList, so " abc " is looked up as "ABC".
        /// Empty text returns without touching _temptok, leaving an earlier dialog pick pending;
        /// unknown text sets _temptok to 0, which makes OK do nothing.
        /// </summary>
        private void txtSymbol_LostFocus(object sender, EventArgs e)
        {
            string symbol = txtSymbol.Text.Trim().ToUpper();
            if (String.IsNullOrEmpty(symbol)) return;
            if ((_allSymList != null) && _allSymList.ContainsKey(symbol))
            {
                _temptok = _allSymList[symbol];
                btnOK.Focus();
                return;
            }
            _temptok = 0;
        }

        /// <summary>
        /// Tbls the paint cell.
        /// </summary>
        /// <param name="e">The <see cref="Core.Table.PaintCellArgs"/> instance containing the event data.</param>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // The selection highlight is suppressed so every cell keeps its own colours.
            e.Selected = false;
            var id = int.Parse(e.ID);
            var row = e.Row;
            // The row label chooses the case below; _isFo has to agree with the last RowCount set,
            // or e.Row could exceed the shorter array.
            string tempcell = (!_isFo) ? _colInfo[row].Trim() : _colinfo1[row].Trim();

            var tempcolu = int.Parse(e.ID);
            int paintTok = 0;
            var value = "";
            switch (tempcolu)
            {
                // Column "0" shows only the label; the Return row is filled black there as well,
                // matching its value cell.
                case 0:
                    e.CellValue = tempcell;
                    if (tempcell == "Return (1Yr / YTD)")
                    {
                        e.FillColor = Color.Black;
                        e.TextColor = Color.White;
                    }
                    return;
                case 1:

                    // Column "1" draws _currentTokens[0] and column "2" draws _currentTokens[1];
                    // an empty list or a missing second entry leaves paintTok at 0.
                    if (_currentTokens.Count > 0) paintTok = _currentTokens[0];
                    break;
                case 2:
                    if (_currentTokens.Count > 1) paintTok = _currentTokens[1];
                    break;
            }
            // No usable token: return without setting CellValue.
            if (paintTok < 1) return;

            string ticker = Symbol.Value(paintTok, "Ticker");
            int mktID = Symbols.Symbols.MarketID(paintTok);

            // Holds SYMBOL_TPRICE, used below as the traded price for LTP and market cap. Each
            // TryParse failure leaves its variable at 0, so missing data is shown as zero rather
            // than throwing.
            float lastTradedTotalQty;
            float.TryParse(Symbol.Value(paintTok, "SYMBOL_TPRICE"), out lastTradedTotalQty);
            float high;
            float.TryParse(Symbol.Value(paintTok, "SYMBOL_HIGH"), out high);
            float low;
            float.TryParse(Symbol.Value(paintTok, "SYMBOL_LOW"), out low);
            float bidValue;
            float.TryParse(Symbol.Value(paintTok, "SYMBOL_BID"), out bidValue);
            float askValue;
            float.TryParse(Symbol.Value(paintTok, "SYMBOL_ASK"), out askValue);
            float totBidQty;
            float.TryParse(Symbol.Value(paintTok, "SYMBOL_TOTBID"), out totBidQty);
            float totAskQty;
            float.TryParse(Symbol.Value(paintTok, "SYMBOL_TOTASK"), out totAskQty);

            switch (tempcell)
            {

                case "Ticker":
                    value = ticker;
                    break;

                case "ISIN / Face Value":
                    string DetfaceValue = Groups.GetFaceValue(mktID, ticker);
                    // An empty face value is shown as "-".
                    if (DetfaceValue == "") DetfaceValue = "-";
                    value = Groups.GetIsinNumber(mktID, ticker) + " / " + DetfaceValue;
                    break;

                case "Last Traded Time":
                    value = MBP.LastUpdateDate(paintTok) + " " + Symbol.Value(paintTok, "SYMBOL_TIME");
                    break;

                case "LTP @ Qty":
                    // SYMBOL_TICK "+" adds an up arrow in green, "-" a down arrow in red, and any
                    // other value black text with no arrow.
                    switch (Symbol.Value(paintTok, "SYMBOL_TICK"))
                    {
                        case "+":
                            value = "▲ " + lastTradedTotalQty.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " @ " + Symbol.Value(paintTok, "SYMBOL_VOLUME");
                            e.TextColor = Color.Green;
                            break;
                        case "-":
                            value = "▼ " + lastTradedTotalQty.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " @ " + Symbol.Value(paintTok, "SYMBOL_VOLUME");
                            e.TextColor = Color.Red;
                            break;
                        default:
                            value = lastTradedTotalQty.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " @ " + Symbol.Value(paintTok, "SYMBOL_VOLUME");
                            e.TextColor = Color.Black;
                            break;
                    }
                    break;
                case "Change":
                    value = Symbol.Value(paintTok, "SYMBOL_CHANGE") + " (" + Symbol.Value(paintTok, "SYMBOL_CHANGEPC") + "%)";
                    break;
                case "Bid @ Bid Qty":
                    value = bidValue.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " @ " + Symbol.Value(paintTok, "SYMBOL_BIDQTY");
                    // SYMBOL_BPF and SYMBOL_APF choose the cell fill through SetTickColor.
                    var tempbidcondi = Symbol.Value(paintTok, "SYMBOL_BPF");
                    SetTickColor(e, tempbidcondi);
                    break;

                case "Ask @ Ask Qty":
                    value = askValue.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " @ " + Symbol.Value(paintTok, "SYMBOL_ASKQTY");
                    var tempaskcondi = Symbol.Value(paintTok, "SYMBOL_APF");
                    SetTickColor(e, tempaskcondi);
                    break;
                case "T.Bid / T.Ask":
                    int totalbidqty;
                    // Parsed as int, so a value with a decimal part fails to parse and shows 0; N0
                    // adds group separators.
                    int.TryParse(Symbol.Value(paintTok, "SYMBOL_TOTBID"), out totalbidqty);
                    int totalaskqty;
                    int.TryParse(Symbol.Value(paintTok, "SYMBOL_TOTASK"), out totalaskqty);
                    value = totalbidqty.ToString("N0") + " / " + totalaskqty.ToString("N0");
                    break;
                case "Bid / Ofr Ratio":

                    double bidofrratio = 0;
                    // A zero total ask leaves the ratio at 0 instead of dividing by zero. Total
                    // bid 3000 and total ask 1500 give 2, printed with the token's price format.
                    if (totAskQty > 0)
                        bidofrratio = (totBidQty / totAskQty);
                    value = bidofrratio.ToString(Symbols.Symbols.PriceFormatString(paintTok));

                    break;
                case "T.Volume @ Avg Price":
                    int totVol;
                    int.TryParse(Symbol.Value(paintTok, "SYMBOL_TOTVOL"), out totVol);
                    float avg;
                    float.TryParse(Symbol.Value(paintTok, "SYMBOL_AVG"), out avg);
                    value = totVol.ToString("N0") + " @ " + avg.ToString(Symbols.Symbols.PriceFormatString(paintTok));
                    // _cMenuInd.isunusual decides whether this row is drawn in blue.
                    if (_cMenuInd.isunusual(paintTok))
                        e.TextColor = Color.Blue;
                    break;
                case "Turnover (Cr)":
                    string Tempoptype = Symbols.Symbols.OPType(paintTok);
                    // Option types CA, CE, PA and PE compute turnover as (average price + strike)
                    // × volume ÷ 10,000,000, the crore unit in the label. Average 50, strike 1000
                    // and volume 200000 give 1050 × 200000 ÷ 10,000,000 = 21. The strike is parsed
                    // as int, so a fractional strike string gives 0.
                    if (Tempoptype == "CA" || Tempoptype == "CE" || Tempoptype == "PA" || Tempoptype == "PE")
                    {
                        double tempavg;
                        double.TryParse(Symbol.Value(paintTok, "SYMBOL_AVG"), out tempavg);
                        int tempvol;
                        int.TryParse(Symbol.Value(paintTok, "SYMBOL_TOTVOL"), out tempvol);
                        int tempstrk;
                        int.TryParse(Symbols.Symbols.StrikePrice(paintTok), out tempstrk);
                        var tempres = ((tempavg + tempstrk) * tempvol) / 10000000;
                        value = tempres.ToString(Symbols.Symbols.PriceFormatString(paintTok));
                    }
                    else
                    {
                        // Other instruments scale the reported total value the same way:
                        // 250,000,000 becomes 25.
                        var tempTurvalue = Symbol.Value(paintTok, "SYMBOL_TOTVAL");
                        double tempdat;
                        double.TryParse(tempTurvalue, out tempdat);
                        var turnres = tempdat / 10000000;
                        value = turnres.ToString(Symbols.Symbols.PriceFormatString(paintTok));
                    }
                    break;
                case "Open / P.Close":
                    float tempOpen;
                    float.TryParse(Symbol.Value(paintTok, "SYMBOL_OPEN"), out tempOpen);
                    float tempPrevOP;
                    float.TryParse(Symbol.Value(paintTok, "SYMBOL_CLOSE"), out tempPrevOP);
                    value = tempOpen.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " / " + tempPrevOP.ToString(Symbols.Symbols.PriceFormatString(paintTok));
                    break;
                case "Upper / Lower Circuit":
                    // Both bounds come from UppLowCircuit, which shows NA when no price band is
                    // known.
                    value = UppLowCircuit(paintTok, "UPPERCRT") + " / " + UppLowCircuit(paintTok, "LOWERCRT");
                    break;

                case "High / Low":

                    value = high.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " / " + low.ToString(Symbols.Symbols.PriceFormatString(paintTok));
                   
                    break;
                case "1Wk High / Low":
                    // Scanner values are shown as returned, without the price format.
                    value = LiveScannerData.Get5DaysHigh(paintTok) + " / " + LiveScannerData.Get5DaysLow(paintTok);
                    break;
                case "1Mon High / Low":
                    value = LiveScannerData.Get1MonthHigh(paintTok) + " / " + LiveScannerData.Get1MonthLow(paintTok);
                    break;

                case "52Wk high":
                    var TempDetScanHigh = LiveScannerData.GetW52High(paintTok);
                    // A "-" or empty 52-week value shows NA; anything else goes through
                    // float.Parse and the price format, followed by the date converted by
                    // GetDateFormat.
                    if ((TempDetScanHigh == "-") || (TempDetScanHigh == ""))
                        TempDetScanHigh = "NA";
                    else
                        TempDetScanHigh = float.Parse(TempDetScanHigh).ToString(Symbols.Symbols.PriceFormatString(paintTok));
                    value = TempDetScanHigh + " / " + GetDateFormat(LiveScannerData.GetW52HighDate(paintTok));
                    e.FillColor = Color.FromArgb(15, 255, 15);
                    break;
                case "52Wk Low":
                    var TempDetScanLow = LiveScannerData.GetW52Low(paintTok);
                    if ((TempDetScanLow == "-") || (TempDetScanLow == ""))
                        TempDetScanLow = "NA";
                    else
                        TempDetScanLow = float.Parse(TempDetScanLow).ToString(Symbols.Symbols.PriceFormatString(paintTok));
                    value = TempDetScanLow + " / " + GetDateFormat(LiveScannerData.GetW52LowDate(paintTok));
                    e.FillColor = Color.FromArgb(255, 147, 255);
                    break;
                case "All time high":
                    float tempAllTimeHigh;
                    float.TryParse(LiveScannerData.GetAllTimeHigh(paintTok), out tempAllTimeHigh);
                    value = tempAllTimeHigh.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " / " + GetDateFormat(LiveScannerData.GetAllTimeHighDate(paintTok));
                    e.FillColor = Color.FromArgb(0, 221, 0);
                    break;
                case "All time low":
                    float tempAllTimeLow;
                    float.TryParse(LiveScannerData.GetAllTimeLow(paintTok), out tempAllTimeLow);
                    value = tempAllTimeLow.ToString(Symbols.Symbols.PriceFormatString(paintTok)) + " / " + GetDateFormat(LiveScannerData.GetAllTimeLowDate(paintTok));
                    e.FillColor = Color.FromArgb(255, 62, 62);
                    break;
                case "MA 14 / 50 Days":
                    // Moving averages for 14, 50, 100 and 200 days are shown unformatted.
                    value = LiveScannerData.GetMovingAvg(paintTok, 14) + " / " + LiveScannerData.GetMovingAvg(paintTok, 50);
                    break;
                case "MA 100 / 200 Days":
                    value = LiveScannerData.GetMovingAvg(paintTok, 100) + " / " + LiveScannerData.GetMovingAvg(paintTok, 200);
                    break;
                case "1Wk / 1Mon Avg Vol":
                    value = LiveScannerData.GetAvgDailyVol5(paintTok).ToString("N0") + " / " + LiveScannerData.GetAvgDailyVol30(paintTok).ToString("N0");
                    break;
                case "Range":
                    string tempResult1;
                    string tempResult2;
                    // A zero high or low shows NA, which also avoids dividing by a zero low. High
                    // 110 and low 100 give a range of 10 and (10 ÷ 100) × 100 = 10.00%.
                    if (high != 0 && low != 0)
                    {
                        var range = high - low;
                        var result = ((high - low) / low * 100);
                        tempResult1 = range.ToString(Symbols.Symbols.PriceFormatString(paintTok));
                        tempResult2 = result.ToString("N2")+ "%";
                    }
                    else
                    {
                        tempResult1 = tempResult2 = "NA";
                    }
                    value = tempResult1 + " (" + tempResult2 + ")";
                    break;
                case "Spread":
                    string tempres1;
                    string tempres2;
                    // The spread percentage is taken against the ask. Ask 100.5 and bid 100 give
                    // 0.5 and 0.5 ÷ 100.5 × 100 ≈ 0.4975, shown as 0.50%; a zero on either side
                    // gives NA.
                    if (askValue != 0 && bidValue != 0)
                    {
                        var left = askValue - bidValue;
                        var right = (askValue - bidValue) / askValue * 100;
                        tempres1 = left.ToString(Symbols.Symbols.PriceFormatString(paintTok));
                        tempres2 = right.ToString("N2") + "%";
                    }
                    else
                    {
                        tempres1 = tempres2 = "NA";
                    }
                    value = tempres1 + " (" + tempres2 + ")";
                    break;
                case "PE / EPS":
                    var TempDetScanPERatio = LiveScannerData.GetPERatio(paintTok);
                    // A "-" from the scanner becomes NA; any other text is shown as it is.
                    string tempDetScanGetPERatio = TempDetScanPERatio == "-" ? "NA" : TempDetScanPERatio;
                    var TempDetScanGetEPSValue = LiveScannerData.GetEPSValue(paintTok);
                    string tempDetScanGetEPSValue = TempDetScanGetEPSValue == "-" ? "NA" : TempDetScanGetEPSValue;
                    value = tempDetScanGetPERatio + " / " + tempDetScanGetEPSValue;
                    break;

                case "Open Interest":
                    double tempcurrent;
                    double.TryParse(Symbol.Value(paintTok, "SYMBOL_OI"), out tempcurrent);
                    value = tempcurrent.ToString("N0");
                    break;

                case "Change in OI":
                    double tempchange;
                    double.TryParse(Symbol.Value(paintTok, "SYMBOL_CHANGEOI"), out tempchange);
                    value = tempchange.ToString("N0") + " (" + Symbol.Value(paintTok, "SYMBOL_CHANGEPCOI") + " %)";
                    // The colour follows the sign of the formatted change: red for a leading "-",
                    // green otherwise.
                    e.TextColor = (value.StartsWith("-") ? Color.Red : Color.Green);
                    break;
                case "Mkt Cap (Cr)":
                    var tempTotalShares = Groups.GetTotalShares(mktID, ticker);
                    // Zero shares show NA. Otherwise the value is shares × traded price ÷
                    // 10,000,000, so 5,000,000 shares at 200 give 100.00.
                    if (tempTotalShares == 0)
                    {
                        value = "NA";
                        break;
                    }
                    var res = (tempTotalShares * lastTradedTotalQty / 10000000);
                    value = res.ToString("N2");
                    break;

                case "Return (1Yr / YTD)":
                    var TempDetScanOYReturn = LiveScannerData.GetOYReturn(paintTok);
                    var tempDetailYTDReturn = LiveScannerData.GetYTDReturn(paintTok);
                    value = TempDetScanOYReturn + "% / " + tempDetailYTDReturn + "%";
                    e.FillColor = Color.Black;
                    e.TextColor = Color.White;
                    break;


                case "Instrument":
                    var tempinstrument = Symbols.Symbols.GetInstrumentName(paintTok);
                    var tempoptypedef = Symbols.Symbols.OPType(paintTok);
                    // The option type is appended unless it is "XX" or empty.
                    if ((tempoptypedef.ToUpper() !="XX")&&(!string.IsNullOrEmpty(tempoptypedef)))
                    {
                        value = tempinstrument + " - " + tempoptypedef;
                    }
                    else
                    {
                        value = tempinstrument;
                    }
                    break;
                case "Expiry Date":
                    var ttmpdate = Symbols.Symbols.ExpDate(paintTok);
                    // ExpDate is read as yyyyMMdd and shown as dd-MM-yyyy; a shorter string leaves
                    // the cell empty. Last Trading Date below shows the same ExpDate value.
                    if (ttmpdate.Length >= 8)
                    {
                        var tempyear = ttmpdate.Substring(0, 4);
                        var tempmonth = ttmpdate.Substring(4, 2);
                        var tempdate = ttmpdate.Substring(6, 2);
                        value = tempdate + "-" + tempmonth + "-" + tempyear;
                    }
                    break;
                case "Last Trading Date":
                    ttmpdate = Symbols.Symbols.ExpDate(paintTok);
                    if (ttmpdate.Length >= 8)
                    {
                        var tempyear = ttmpdate.Substring(0, 4);
                        var tempmonth = ttmpdate.Substring(4, 2);
                        var tempdate = ttmpdate.Substring(6, 2);
                        value = tempdate + "-" + tempmonth + "-" + tempyear;
                    }
                    break;
                case "Mkt Lot / Tick Size":
                    var tempmktlot = Symbols.Symbols.MktLot(paintTok);
                    var temptickSize = Symbols.Symbols.Ticksize(paintTok);
                    value = tempmktlot + " / " + temptickSize;
                    break;
                
                case "Delivery Unit":
                    // Only tokens whose integer division by 1,000,000 gives 5, that is 5,000,000
                    // to 5,999,999, show the three unit rows; all other tokens show NA.
                    if ((paintTok / 1000000) == 5)
                        value = Symbols.Symbols.CommodityDeliverUnit(paintTok);
                    else
                        value = "NA";
                    break;
                case "Price Unit":
                    if ((paintTok / 1000000) == 5)
                        value = Symbols.Symbols.CommodityPriceUnit(paintTok).ToString();
                    else
                        value = "NA";
                    break;
                case "Quantity Unit":
                    if ((paintTok / 1000000) == 5)
                        value = Symbols.Symbols.CommodityQuantityUnit(paintTok);
                    else
                        value = "NA";
                    break;
            }
            // The Change colour is set after the switch from the built text: a leading "-" uses
            // ChangeDownColor and anything else uses ChangeUpColor.
            if (tempcell == "Change")
            {
                e.TextColor = (value.StartsWith("-") ? TableDefaults.ChangeDownColor : TableDefaults.ChangeUpColor);
            }

            e.CellValue = value;
        }

        /// <summary>
        /// Sets the color of the tick.
        /// </summary>
        /// <param name="e">The CellArgs.</param>
        /// <param name="upordown">The upordown.</param>
        private static void SetTickColor(PaintCellArgs e, string upordown)
        {
            // Any value other than "+" or "-" leaves the cell's colours as they were.
            switch (upordown)
            {
                case "+":
                    e.FillColor = TableDefaults.TickUp;
                    e.TextColor = Color.White;
                    break;
                case "-":
                    e.FillColor = TableDefaults.TickDown;
                    e.TextColor = Color.White;
                    break;
            }
        }

        /// <summary>
        /// Upps the low circuit.
        /// </summary>
        /// <param name="painttok">The painttok.</param>
        /// <param name="s">The s.</param>
        /// <returns></returns>
        private static string UppLowCircuit(int painttok, string s)
        {
            // A band that is missing or not an integer parses to 0 and shows NA.
            int tempPB;
            int.TryParse(LiveScannerData.GetPriceBand(painttok), out tempPB);
            string value;
            if (tempPB == 0)
            {
                value = "NA";
            }
            else
            {
                float yesClosePrice;
                float.TryParse(Symbol.Value(painttok, "SYMBOL_CLOSE"), out yesClosePrice);
                double tempupp = 0;
                if (s.Equals("UPPERCRT"))
                {
                    // The upper bound is the close plus the band percentage, truncated to two
                    // decimals and then moved down to a multiple of 0.05 when the second decimal
                    // isn't 0 or 5. A close of 101.37 with a band of 5 gives 106.4385, truncated
                    // to 106.43, which ends in 3, so about 0.03 is removed to reach about 106.40.
                    tempupp = yesClosePrice + (yesClosePrice * tempPB / 100);
                    tempupp = Math.Truncate(100 * tempupp) / 100; //This is to avoid round off.
                    if (!((tempupp.ToString("###.00").EndsWith("5")) | (tempupp.ToString("###.00").EndsWith("0"))))
                        tempupp = tempupp - (tempupp % 0.05f);

                }
                else if (s.Equals("LOWERCRT"))
                {
                    // The lower bound is moved up to the next 0.05 step instead. A close of 100.33
                    // with a band of 10 gives 90.297, truncated to 90.29, which ends in 9, so 0.05
                    // − 0.04 + 90.29 ≈ 90.30. Float modulo makes these steps approximate, and F2
                    // below rounds the result.
                    tempupp = yesClosePrice - (yesClosePrice * tempPB / 100);
                    tempupp = Math.Truncate(100 * tempupp) / 100; //This is to avoid round off.
                    if (!((tempupp.ToString("###.00").EndsWith("5")) | (tempupp.ToString("###.00").EndsWith("0"))))
                        tempupp = 0.05f - (tempupp % 0.05f) + tempupp;
                }

                // A result of exactly 0, as with a zero close price, shows NA.
                value = tempupp == 0 ? "NA" : tempupp.ToString("F2");
            }
            return value;
        }

        /// <summary>
        /// Gets the new date format.
        /// </summary>
        /// <param name="date">The date.</param>
        /// <returns></returns>
        private static string GetDateFormat(string date)
        {
            // Strings shorter than 8 characters give "-"; longer ones use only their first 8
            // characters as yyyyMMdd and return dd-MM-yyyy.
            if ((date == "") || (date.Length < 8))
                return "-";
            var year = date.Substring(0, 4);
            var month = date.Substring(4, 2);
            var day = date.Substring(6, 2);
            return day + "-" + month + "-" + year;
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.UserControl.HandleDestroyed"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Undoes OnLoad's increment and ChangeSymbol's registrations. It releases
            // _currentTokens, which match _previousTokens after any ChangeSymbol that ran to
            // completion.
            FeatureMaster.DQCount--;
            foreach (int tok in _currentTokens)
            {
                MBP.ReleaseRef(tok);
                TList.RemoveToken(tok);
            }
            BList.RemoveViewToken(_currentTokens);
            BList.RemoveTradeFnOToken(_previousTokens);
            // Removes every handler added in TableCreation and OnLoad, so these events stop
            // reaching this control.
            Core.EventManager.Remove("UpdateSym", UpdateSym);
            Core.EventManager.Remove("UpdateMBP", UpdateMbp);
            Core.EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Handles the Click event of the Expand control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void Expand_Click(object sender, EventArgs e)
        {
            // Expand.Text is the only record of the expanded state; SeparateforDq and
            // EquityandDerivativewindowchange also read it to choose the width.
            switch (Expand.Text)
            {
                case ">>":
                    Expand.Text = "<<";
                    toolTip1.SetToolTip(Expand, "Click to Collapse");
                    // Expanding adds column "2" for the paired-market token, unless OtherMar falls
                    // back to two columns.
                    OtherMar(true);
                    if (!(this.Parent is WorkSpaces.WorkspacePanel))
                    {
                        // The height follows the current layout; the width is 465 when expanded
                        // and 329 when collapsed, the same pair the other resize methods use.
                        this.Parent.Height = _isFo?410:631;
                        this.Parent.Width = 465;
                    }
                    break;
                case "<<":
                    Expand.Text = ">>";
                    toolTip1.SetToolTip(Expand, "Click to expand");
                    OtherMar(false);
                    if (!(this.Parent is WorkSpaces.WorkspacePanel))
                    {
                        this.Parent.Height = _isFo ? 410 : 631;
                        this.Parent.Width = 329;
                    }
                    break;
            }
            // Repaints so the new column set is drawn at once.
            RefreshTable();
        }
    }
}
