/*
 * Shows the futures of one underlying symbol in an embedded FrmAllMarket grid, with a bottom bar
 * for choosing another symbol, adding the listed tokens to a watchlist and opening help.
 * Construction runs Init, which builds the layout, wires the symbol box and calls InitialLoad.
 * LoadProcess then fills _futoken through UnderLeyingTokenFuture, subscribes the tokens for data
 * when there are more than two, and adds a new grid to panel1. A symbol confirmed with Enter or OK
 * goes through RemoveToken and Symchgprocess, which rebuild the grid. A "StandardwithFO" event
 * goes through SymbolChanged and ChangeProcess, which refill the existing grid; OnHandleDestroyed
 * releases the tokens and unhooks the event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Controls;
using AppLogs;
using Core;
using Data;
using WL;
using System.Linq;
using Strings;
using SDlg;


namespace Prog
{
    public class Future : UserControl
    {
        /// <summary>
        /// When true, LoadProcess puts the caption on the grid itself and hides the bottom bar
        /// panel2.
        /// </summary>
        private readonly bool _isWorkSpace;
        /// <summary>
        /// When true, UnderLeyingTokenFuture puts the underlying token first in _futoken, but only
        /// if its total volume is nonzero. Only the two-argument constructor sets it; the others
        /// keep true.
        /// </summary>
        private readonly bool _isAssertToken = true;
        /// <summary>
        /// Tokens shown in the grid: the optional underlying, then its futures. It is cleared and
        /// refilled in place, so the grid and the subscription calls share this one list instance.
        /// </summary>
        private readonly List<int> _futoken = new List<int>();
        /// <summary>
        /// Passed as the second argument to FrmAllMarket; every symbol change resets it to 0.
        /// </summary>
        private int _fut;
        private string _name;
        /// <summary>
        /// The grid currently in panel1; each LoadProcess replaces it with a new one.
        /// </summary>
        private FrmAllMarket _obj;
        private int _token;
        /// <summary>
        /// Token resolved from the box or the picker, held until Symchgprocess copies it into
        /// _token.
        /// </summary>
        private int _temptok;
        private string _txtsym = "";
        private string _title;

        private System.ComponentModel.IContainer components;
        private CPanel panel1;
        private CPanel panel2;
        private Button btnAddtoWL;
        private CTableLayoutPanel tableLayoutPanel1;
        private TextBox txtSymbol;
        private Button btnSymSelection;
        private Button btnOK;
        private CPanel pnlhelp;


        /// <summary>
        /// Only this constructor subscribes to "StandardwithFO"; OnHandleDestroyed removes the
        /// handler in every case.
        /// </summary>
        public Future(bool isworkspace, bool isassert)
        {
            _isWorkSpace = isworkspace;
            _isAssertToken = isassert;
            Init();
            EventManager.Add("StandardwithFO", SymbolChanged);
        }

        /// <summary>
        /// Token, _fut and name are set before Init so that InitialLoad shows this symbol at once.
        /// </summary>
        public Future(int t, int f, string n)
        {
            _token = t;
            _fut = f;
            _name = n;
            Init();
        }

        /// <summary>
        /// Leaves _token at 0; LoadProcess still runs, since it returns only on a negative token.
        /// </summary>
        public Future()
        {
            Init();
        }

        /// <summary>
        /// Commits the pending token and rebuilds from scratch: clearing panel1 drops the old grid
        /// before LoadProcess adds a new one. Callers run RemoveToken first, because LoadProcess
        /// rewrites _futoken and the old tokens could then no longer be released.
        /// </summary>
        private void Symchgprocess()
        {
            _token = _temptok;
            _fut = 0;
            _name = Symbols.Symbols.Ticker(_temptok);
            panel1.Controls.Clear();
            LoadProcess();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (panel1 != null)
                panel1.Controls.Add(_obj);

            if (Symbols.Symbols.Series(_temptok).StartsWith("XX"))
            {
                ConfirmBox.Show("You cannot add the F & O stocks", ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question);
                return;
            }

            RemoveToken();
            // Reads the box text into _temptok before the reload, so typed text counts even when
            // the box never lost focus.
            txtSymbol_LostFocus(sender, e);

            Symchgprocess();
        }

        private void btnSymSelection_Click(object sender, EventArgs e)
        {
            // A cancelled picker returns 0 and leaves _temptok as it was; otherwise focus moves to
            // OK, so the choice only takes effect when OK is clicked.
            int tok = PickSymbol(txtSymbol);
            if (tok == 0) return;
            _temptok = tok;
            btnOK.Focus();
        }

        /// <summary>
        /// The symbol picker, here and in the option chain: the token chosen, its text put in the
        /// box; 0 when cancelled.
        /// </summary>
        internal static int PickSymbol(TextBox txt)
        {
            var dlg = SymbolsSelectionDialog.Instance(true);
            if (dlg.ShowDialog() != DialogResult.OK) return 0;
            string ser = Symbols.Symbols.Series(dlg.Token);
            string mktname = Symbols.Symbols.MarketName(dlg.Token);
            // Built in the same name.series-market shape that LoadSetTxtValue and SymbolChanged
            // write.
            txt.Text = dlg.TickerName + "." + ser + "-" + mktname;
            return dlg.Token;
        }

        private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter commits the typed symbol the same way OK does, but without the series check.
            if (e.KeyCode != Keys.Return)
                return;
            RemoveToken();
            txtSymbol_LostFocus(sender, e);
            Symchgprocess();
        }

        private void txtSymbol_GotFocus(object sender, EventArgs e)
        {
            txtSymbol.SelectAll();
        }

        private void txtSymbol_LostFocus(object sender, EventArgs e)
        {
            // Trimmed and upper-cased; an empty box leaves _temptok unchanged.
            _txtsym = txtSymbol.Text.Trim().ToUpper();
            if (String.IsNullOrEmpty(_txtsym))
                return;
            _temptok = TokenOf(_txtsym);
            // Unknown text stores 0 in _temptok and leaves focus in the box.
            if (_temptok > 0)
                btnOK.Focus();
        }

        /// <summary>
        /// The token of a symbol box's text (NAME.SERIES-EXCH, as ScripTokenList keys it); 0 when
        /// it names no symbol.
        /// </summary>
        internal static int TokenOf(string text)
        {
            var all = Symbols.Symbols.ScripTokenList;
            // A null dictionary or an unknown key gives 0; trimming and upper-casing here lets
            // callers pass the raw box text.
            return all != null && all.TryGetValue(text.Trim().ToUpper(), out int tok) ? tok : 0;
        }

        /// <summary>
        /// Completes a symbol box, here and in the option chain, with every symbol's text.
        /// </summary>
        internal static void AutoFillSymbols(TextBox txtSymbol)
        {
            try
            {
                // The same dictionary backs the lookup in TokenOf. Any failure here only loses
                // autocomplete and is logged.
                var allSymList = Symbols.Symbols.ScripTokenList;
                if (allSymList == null || allSymList.Count == 0)
                    return;
                string[] arr = new string[allSymList.Count];

                int i = 0;
                foreach (string sym in allSymList.Keys)
                {
                    arr[i] = sym;
                    i++;
                }

                // AddRange appends, so filling the same box twice lists each symbol twice.
                txtSymbol.AutoCompleteCustomSource.AddRange(arr);
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "AutoFillSymbols Method");
            }
        }

        private void RemoveToken()
        {
            // With an empty list neither unsubscribe call is made.
            if (_futoken.Count <= 0) return;
            BList.RemoveViewToken(_futoken).ConfigureAwait(false);
            BList.RemoveTradeFnOToken(_futoken);
        }

        private void LoadSetTxtValue()
        {
            string ser = Symbols.Symbols.Series(_token);
            // For series "XX" the box shows the name with ".EQ" in place of the series; other
            // series appear as they are.
            if (ser == "XX")
                txtSymbol.Text = Symbols.Symbols.Name(_token) + ".EQ-" + Symbols.Symbols.MarketName(_token);
            else
                txtSymbol.Text = Symbols.Symbols.Name(_token) + "." + ser + "-" + Symbols.Symbols.MarketName(_token);
        }

        private void Init()
        {
            // Controls must exist before the handlers are attached and before InitialLoad uses
            // them; the help strip is added to pnlhelp after the first load.
            InitializeComponent();
            txtSymbol.GotFocus += txtSymbol_GotFocus;
            txtSymbol.LostFocus += txtSymbol_LostFocus;
            txtSymbol.KeyUp += txtSymbol_KeyUp;
            btnAddtoWL.Click += btnAddtoWL_Click; 
            InitialLoad();

                var tsbuttomloc = new CToolStrip();

                ToolStripButton tb = new ToolStripButton();
                tb.Image = Images.Images.Get("HELP");
                tb.ToolTipText = Strings.Strings.Get("HELP");

                tb.Click += tb_Click;

                tsbuttomloc.Items.Add(tb);

                tsbuttomloc.BackColor = System.Drawing.Color.Transparent;
                tsbuttomloc.GripStyle = ToolStripGripStyle.Hidden;
                tsbuttomloc.Renderer = new ToolStripOverride();
                tsbuttomloc.Cursor = Cursors.Hand;
                pnlhelp.Controls.Add(tsbuttomloc);
            
        }
        void tb_Click(object sender , EventArgs e)
        {
            // A missing "FUT" link or an empty one does nothing; otherwise the link is opened
            // through the shell.
            if (FeatureMaster.MenuLinks.ContainsKey("FUT"))
            {
                string hlink = FeatureMaster.MenuLinks["FUT"];

                if (hlink == "")
                    return;
                System.Diagnostics.Process.Start(hlink);
            }
        }

        

        public void SymbolChanged(object objt)
        {
            if (objt == null) return;
            try
            {
                // Unparsable text gives 0 and returns. A derivative is mapped to its underlying;
                // for example, a future whose underlying is 101 sets _token to 101, and a later
                // event for 101 or another of its contracts stops at the equality check. The name
                // and box text still come from the received token, not the underlying.
                int ntoken; int.TryParse(objt.ToString(), out ntoken);
                if (ntoken < 1) return;
                int undtoken; int.TryParse(Symbols.Symbols.UnderLyingToken(ntoken), out undtoken);
                if (undtoken <= 0) undtoken = ntoken;

                if (undtoken == _token) return;

                _token = undtoken;

                RemoveToken();

                _fut = 0;
                _name = Symbols.Symbols.Ticker(ntoken);
                string ser = Symbols.Symbols.Series(ntoken);
                string mktname = Symbols.Symbols.MarketName(ntoken);
                txtSymbol.Text = _name + "." + ser + "-" + mktname;

                ChangeProcess();
            }
            catch (Exception ex)
            {
                Logs.Write(ex, "Future Symbol Change");
            }
        }

        /// <summary>
        /// Refreshes the existing grid in place rather than rebuilding it, and does nothing before
        /// LoadProcess has created a grid. UnderLeyingTokenFuture(false) refills _futoken and
        /// pushes it to the grid through AddWLItems.
        /// </summary>
        private async void ChangeProcess()
        {
            if (_token < 1 || _obj == null)
                return;
            string title = " Futures for  - " + _name;
            Text = title;
            _obj.SetCaption(title, "FO");
            if (_obj != null)
                UnderLeyingTokenFuture(false);

            // Snapshot and trade subscriptions happen only when more than two tokens are listed.
            if (_futoken != null && _futoken.Count > 2)
            {
                await Data.DataParseSnap.BestAddTokens(_futoken);
                await Data.DataParseSnap.AddOnDemandFnOTokens(_futoken);
            }
        }

        private void InitialLoad()
        {
            AutoFillSymbols(txtSymbol);
            LoadSetTxtValue();
            LoadProcess();

            // Text under three characters is cleared, so the box starts empty instead of showing a
            // fragment.
            if (txtSymbol.Text.Length < 3)
                txtSymbol.Clear();
            txtSymbol.Focus();
        }

        /// <summary>
        /// Being async void, it runs synchronously up to the first await: with more than two tokens
        /// the grid is created and added only after both subscription calls finish, while with two
        /// or fewer it is added at once.
        /// </summary>
        private async void LoadProcess()
        {
            if (_token < 0) return;
            _title = " Futures for  - " + _name;

            Text = _title;
            if (Parent != null) Parent.Text = _title;
            UnderLeyingTokenFuture(true);

            if (_futoken != null && _futoken.Count > 2)
            {
                await Data.DataParseSnap.BestAddTokens(_futoken);
                await Data.DataParseSnap.AddOnDemandFnOTokens(_futoken);
            }

            _obj = new FrmAllMarket(_futoken, _fut, "FO");
            _obj.Dock = DockStyle.Fill;
            _obj.Tbl.IsDragDropEnable = true;
            // In a workspace the bottom bar is hidden, so the symbol can no longer be changed or
            // added to a watchlist from this control.
            if (_isWorkSpace)
            {
                _obj.SetCaption(_title, "FO");
                panel2.Visible = false;
            }
            panel1.Controls.Add(_obj);
            Logs.WriteFeatureCount("FU");
        }

        private void UnderLeyingTokenFuture(bool isfirst)
        {

            // A series "XX" token is swapped for its underlying first; if parsing fails, TryParse
            // leaves _token at 0.
            if (Symbols.Symbols.Series(_token) == "XX")
                int.TryParse(Symbols.Symbols.UnderLyingToken(_token), out _token);

            var expmon = Symbols.Symbols.UnderlyingFutures(_token);
            // Example: with the asset token kept and a total volume of 5000, an underlying with
            // three futures gives four entries, the underlying first; with volume 0 it gives
            // three. No futures leaves the list empty.
            if (expmon != null && expmon.Count > 0)
            {
                _futoken.Clear();
                if (_isAssertToken)
                {                   
                    long vtot;
                long.TryParse(Data.Symbol.Value(_token, "SYMBOL_TOTVOL"), out vtot);
                if (vtot != 0)
                    _futoken.Add(_token);
                }
                foreach (var exp in expmon)
                    _futoken.Add(exp);
            }
            else
                _futoken.Clear();

            // On the first load no grid exists yet, and LoadProcess builds one from the list;
            // later calls push the new list into the existing grid.
            if (!isfirst && _obj != null)
                _obj.AddWLItems(_futoken);
        }

        private void btnAddtoWL_Click(object sender, EventArgs e)
        {
            // Needs at least one token. The user picks a watchlist name, and SymbolsSelection is
            // then shown for the whole list.
            if (_futoken == null || _futoken.Count < 1)
            {
                ConfirmBox.Show("There is no symbol for Add to WatchList");
                return;
            }
            var cc = new SelectWatchListDialog(true);
            if (cc.ShowDialog() != DialogResult.OK)
                return;
            var name = cc.SelectedWLName;
            if (string.IsNullOrEmpty(name)) return;
            new SymbolsSelection(_futoken, name).ShowDialog();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Releases the subscriptions and the event handler when the window handle goes, before
            // base processing.
            RemoveToken();
            EventManager.Remove("StandardwithFO", SymbolChanged);
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; subscriptions are released in
            // OnHandleDestroyed.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// panel1 holds the grid and fills the control above the 32-pixel bar panel2. panel2 holds
        /// the symbol box, picker and OK in a three-column table, plus the watchlist button and the
        /// help panel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            panel1 = new CPanel();
            panel2 = new CPanel();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            txtSymbol = new TextBox();
            btnSymSelection = new Button();
            btnOK = new Button();
            btnAddtoWL = new Button();
            pnlhelp = new CPanel();
            panel2.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(631, 284);
            panel1.TabIndex = 0;
            // 
            // panel2
            // 
            panel2.BorderStyle = BorderStyle.FixedSingle;
            panel2.Controls.Add(tableLayoutPanel1);
            panel2.Controls.Add(btnAddtoWL);
            panel2.Controls.Add(pnlhelp);
            panel2.Dock = DockStyle.Bottom;
            panel2.Location = new System.Drawing.Point(0, 284);
            panel2.Name = "panel2";
            panel2.Size = new System.Drawing.Size(631, 32);
            panel2.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45F));
            tableLayoutPanel1.Controls.Add(txtSymbol, 0, 0);
            tableLayoutPanel1.Controls.Add(btnSymSelection, 1, 0);
            tableLayoutPanel1.Controls.Add(btnOK, 2, 0);
            tableLayoutPanel1.Location = new System.Drawing.Point(184, 2);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 1;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new System.Drawing.Size(290, 29);
            tableLayoutPanel1.TabIndex = 2;
            // 
            // txtSymbol
            // 
            txtSymbol.Anchor = AnchorStyles.Right;
            txtSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            txtSymbol.CharacterCasing = CharacterCasing.Upper;
            txtSymbol.Location = new System.Drawing.Point(15, 4);
            txtSymbol.Name = "txtSymbol";
            txtSymbol.Size = new System.Drawing.Size(197, 20);
            txtSymbol.TabIndex = 2;
            // 
            // btnSymSelection
            // 
            btnSymSelection.Anchor = AnchorStyles.Right;
            btnSymSelection.Location = new System.Drawing.Point(218, 3);
            btnSymSelection.Name = "btnSymSelection";
            btnSymSelection.Size = new System.Drawing.Size(24, 23);
            btnSymSelection.TabIndex = 1;
            btnSymSelection.Text = "...";
            btnSymSelection.UseVisualStyleBackColor = true;
            btnSymSelection.Click += btnSymSelection_Click;
            // 
            // btnOK
            // 
            btnOK.Anchor = AnchorStyles.Left;
            btnOK.Location = new System.Drawing.Point(248, 3);
            btnOK.Name = "btnOK";
            btnOK.Size = new System.Drawing.Size(39, 23);
            btnOK.TabIndex = 0;
            btnOK.Text = "OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // btnAddtoWL
            // 
            btnAddtoWL.Anchor = AnchorStyles.Right;
            btnAddtoWL.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            btnAddtoWL.Location = new System.Drawing.Point(480, 4);
            btnAddtoWL.Name = "btnAddtoWL";
            btnAddtoWL.Size = new System.Drawing.Size(106, 25);
            btnAddtoWL.TabIndex = 0;
            btnAddtoWL.Text = "Add to Watchlist";
            btnAddtoWL.UseVisualStyleBackColor = true;
            // 
            // pnlhelp
            // 
            pnlhelp.Anchor = AnchorStyles.Right;
            pnlhelp.Location = new System.Drawing.Point(592, 5);
            pnlhelp.Name = "pnlhelp";
            pnlhelp.Size = new System.Drawing.Size(34, 22);
            pnlhelp.TabIndex = 3;
            // 
            // Future
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Controls.Add(panel2);
            Name = "Future";
            Size = new System.Drawing.Size(631, 316);
            panel2.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }
    }
}
