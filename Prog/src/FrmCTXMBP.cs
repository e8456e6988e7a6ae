/*
 * Shows market-by-price depth for one token in a six-row table. Rows 0–4 are read from MBP.Value,
 * and row 5 shows total bid and ask quantities with their percentage shares. SymbolChanged is the
 * single path for switching tokens. It releases the MBP reference on the old token, adds one on
 * the new token and repaints. The constructors differ in column layout, toolbar, context menu and
 * the workspace event they listen to. OnHandleDestroyed releases the current reference and removes
 * every subscription.
 */
using Core;
using Core.Table;
using Data;
using SDlg;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using Controls;

namespace Prog
{
    public class FrmCTXMBP : WndFrame
    {
        /// <summary>
        /// When true, InitializeTable skips the symbol-picker toolbar.
        /// </summary>
        private readonly bool ISSYMBOLVIEW;
        private const bool DisableItems = false;

        private readonly SymCMenu _cMenuSym = new SymCMenu();
        /// <summary>
        /// Name of the workspace event that triggers SymbolChanged. It stays empty unless the
        /// string constructor sets it.
        /// </summary>
        private readonly string _workSpace = "";
        private readonly TableColumn[] _cols = new[]
		{
			new TableColumn("MBORD", 95, 0),
            new TableColumn("MBIDQTY", 95, 1),
            new TableColumn("MBIDPRICE", 75, 2),
            new TableColumn("", 20, 3),
            new TableColumn("MASKPRICE", 75, 4, true, false),
            new TableColumn("MASKQTY", 80, 5, true, false),
            new TableColumn("MAORD", 55, 6, true, false)
        };
        /// <summary>
        /// Used instead of _cols when the form is a search panel. In both layouts the unnamed
        /// column at index 3 always paints blank.
        /// </summary>
        private readonly TableColumn[] _cols1 = new[]
		{
            new TableColumn("MBORD", 45, 0),
            new TableColumn("MBIDQTY", 75, 1),
            new TableColumn("MBIDPRICE", 100, 2),
            new TableColumn("", 20, 3),
            new TableColumn("MASKPRICE", 100, 4, true, false),
            new TableColumn("MASKQTY", 75, 5, true, false),
            new TableColumn("MAORD", 45, 6, true, false)
        };

        private readonly bool _isSearchPnl;
        private Table _tbl;
        private TableManager _tm;
        public int Token;
        /// <summary>
        /// Set only by the search-panel constructor; SymbolChanged writes "market.symbol" into its
        /// Text.
        /// </summary>
        private readonly FrmCTXSnapQuote _frmCtXsnapMbp;

        public FrmCTXMBP()
        {
            Init();
        }

        /// <summary>
        /// Init runs before the workspace name is stored, and only this constructor subscribes to
        /// the workspace event.
        /// </summary>
        public FrmCTXMBP(string wSpace)
        {
            Init();
            _workSpace = wSpace;
            EventManager.Add(_workSpace, SymbolChanged);
        }
        public FrmCTXMBP(int token)
        {
            _isSearchPnl = false;
            InitMethod(token);
        }
        public FrmCTXMBP(int token, bool issearch, FrmCTXSnapQuote form)
        {
            // This must be set before InitMethod, because InitializeTable reads it to choose
            // between _cols and _cols1. The form is stored after InitMethod, so the first
            // SymbolChanged call sees no form and leaves its text untouched.
            _isSearchPnl = issearch;
            InitMethod(token);
            _frmCtXsnapMbp = form;
        }

        public FrmCTXMBP(bool isSymView)
        {
            // Set before Init so that InitializeTable can see it when deciding on the toolbar.
            ISSYMBOLVIEW = isSymView;
            Init();
        }

        private void InitMethod(int tok)
        {
            Init();
            _tbl.Grid.MouseClick += Grid_MouseClick;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            SymbolChanged(tok);
        }
        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            // On a right click the context menu gets the current token, so its commands act on the
            // symbol being shown.
            if (e.Button.ToString() == "Right")
            {
                _cMenuSym.selectedToken = Token;
            }
        }
        private void Init()
        {
            InitializeTable();
            EventManager.Add("UpdateMBP", UpdateMBP);
            EventManager.Add("UpdateMBPDQ", SymbolChanged);
            AppLogs.Logs.WriteFeatureCount("MBP");
        }

        private void InitializeTable()
        {
            _tm = TableManagers.Get();
            _tbl = _isSearchPnl == false ? new Table(_tm, _cols) : new Table(_tm, _cols1);
            _tbl.ItemsFont = new Font(TableDefaults.ItemsFont.Name, 9f, TableDefaults.ItemsFont.Style);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            // Rows 0–4 come from MBP.Value by row index, and row 5 is the totals row that
            // tbl_PaintCell fills in.
            _tbl.RowCount = (6);
            CaptionText = (Strings.Strings.Get("MBP"));
            AddTableControl(_tbl.Grid);
            _tbl.selectedToken = Token;
            if (ISSYMBOLVIEW == false)
            {
                AddToolBarItems(MkToolBar());
            }
            EventManager.Add("GlobalFontChanged", CustFontChanged);
        }
        void tbl_RowSelectionChanged(int rowindex)
        {
            // Any selection is cleared at once, so rows never stay highlighted.
            if (rowindex >= 0) _tbl.ClearSelection(_tbl);
        }
        void CustFontChanged(object obj)
        {
            _tbl.Customize(_tm);
        }

        public void ChangeSymbol(int t)
        {
            SymbolChanged(t);
        }

        public void ReleaseReference(int tok)
        {
            MBP.ReleaseRef(tok);
        }

        /// <summary>
        /// Accepts a boxed int or an int array, using only its first element; any other type is
        /// ignored.
        /// </summary>
        private void SymbolChanged(object obj)
        {

            int tok;
            if (obj.GetType().Equals(typeof(int)))
            {
                if (obj == null) return;
                tok = (int)obj;
            }
            else
            {
                var val = obj as int[];
                if (val == null)
                    return;
                tok = val[0];
            }
            // Tokens below 1 are ignored. Re-sending the current token is also ignored, which
            // keeps AddRef from being called twice for it.
            if (tok < 1 || tok == Token)
                return;

            // Releases the old token first; AddRef on the new token follows once Token has been
            // updated.
            MBP.ReleaseRef(Token);
            Token = tok;
            SetCaption();
            if (_isSearchPnl == true && _frmCtXsnapMbp != null)
                _frmCtXsnapMbp.Text = Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Name(Token);
            MBP.AddRef(Token);
            _tbl.selectedToken = Token;
            _tbl.InvalidateTable();

        }
        ToolStripItem[] MkToolBar()
        {
            List<ToolStripItem> lst = new List<ToolStripItem>();
            CToolButton btnPicker = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            btnPicker.Click += SelectSymbol;
            lst.Add(btnPicker);
            return lst.ToArray();
        }

        void SelectSymbol(object sender, EventArgs e)
        {
            SymbolsSelectionDialog sel = SymbolsSelectionDialog.Instance(true);
            if (sel.ShowDialog() == DialogResult.OK)
            {
                SymbolChanged(sel.Token);
            }
        }
        void UpdateMBP(object obj)
        {
            _tbl.InvalidateTable();
        }
        void tbl_PaintCell(PaintCellArgs e)
        {
            string val = "";
            if (e.Row == 5)
            {
                e.TextColor = Color.FromArgb(70, 130, 180);
                string totOrd;
                float per = 0;
                // Sums SYMBOL_TOTBID and SYMBOL_TOTASK, and both must parse as integers.
                int totorder = int.Parse(Symbol.Value(Token, "SYMBOL_TOTBID")) + int.Parse(Symbol.Value(Token, "SYMBOL_TOTASK"));
                totOrd = totorder.ToString();
                switch (e.ID)
                {
                    case "MBIDPRICE":
                        string TB = Symbol.Value(Token, "SYMBOL_TOTBID");
                        if (float.Parse(totOrd) > 0 && float.Parse(TB) > 0)
                        {
                            // Gives the bid share of all orders; TB 300 and TA 100 make a total of
                            // 400, so this is 75 and the ask branch gives 25. If either total is
                            // zero, the share stays 0, so nothing is divided by zero.
                            per = (float.Parse(TB.ToString()) / (float.Parse(totOrd))) * 100;
                        }
                        
                        val = "TB   " + per.ToString(Symbols.Symbols.PriceFormatString(Token)) + "%";
                        break;
                    case "MBIDQTY":
                        val = Symbol.Value(Token, "SYMBOL_TOTBID");
                        break;
                    case "MASKPRICE":
                        string TA = Symbol.Value(Token, "SYMBOL_TOTASK");
                        if (float.Parse(totOrd) > 0 && float.Parse(TA) > 0)
                        {
                            per = (float.Parse(TA.ToString())/(float.Parse(totOrd)))*100;
                        }
                        val = per.ToString(Symbols.Symbols.PriceFormatString(Token)) + "%  TA";
                        break;
                    case "MASKQTY":
                        val = Symbol.Value(Token, "SYMBOL_TOTASK");
                        break;
                    default:
                        break;
                }
            }
            else
            {
                // Columns with an empty ID, such as the spacer, paint an empty string.
                val =string.IsNullOrEmpty(e.ID) == true ? string.Empty : MBP.Value(Token,e.Row, e.ID);
            }
            e.CellValue = val;
        }

        private void SetCaption()
        {
            string market = Symbols.Symbols.MarketName(Token);
            if (string.IsNullOrEmpty(market))
            {
                // Falls back to spread data when the token has no plain market name. The caption
                // then reads, for example, "MBP - market.symbol".
                market = Symbols.Symbols.SpreadSymbolData(Token).Exchange;
            }
            string symbol = Symbols.Symbols.Name(Token);
            if (string.IsNullOrEmpty(symbol))
            {
                symbol = Symbols.Symbols.SpreadName(Token);
            }
            CaptionText = (("MBP - " + market + "." + symbol));
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            Data.MBP.ReleaseRef(Token);
            EventManager.Remove(_workSpace, SymbolChanged);
            EventManager.Remove("UpdateMBP", UpdateMBP);
            EventManager.Remove("UpdateMBPDQ", SymbolChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }
    }
}
