/*
 * Shows a seven-row grid of price levels for one symbol token, with rows for RL3, RL2, RL1, PP,
 * SL1, SL2 and SL3 in that order, and colours each row by comparing the current traded price with
 * its level. Every constructor calls InitTable, which builds the controls and the table and
 * subscribes to the "UpdateSymbol" and "GlobalFontChanged" events. On Load, CalculateRSLevels
 * fetches the level strings from EODDatas and parses them into float fields. After that,
 * "UpdateSymbol" events refresh the price and caption and repaint, while symbol changes from
 * events or the picker dialog switch Token and reload the levels. tbl_PaintCell turns the fields
 * into cell text and colours on each repaint, and OnHandleDestroyed removes every event
 * subscription.
 */
using Core;
using Core.Table;
using Data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Strings;
using AppLogs;
using Symbols;
using ExData;

namespace Prog
{
    /// <summary>
    /// Summary description for RSI.
    /// </summary>
    public class RSI : WndFrame
    {
        #region Members

        /// <summary>
        /// Context menu for the table rows; in the token constructor, a right click points its
        /// selectedToken at the current Token.
        /// </summary>
        private readonly Controls.SymCMenu _cMenuSym = new Controls.SymCMenu();
        /// <summary>
        /// Event name for the workspace channel; it stays empty unless the workspace constructor
        /// runs, and OnHandleDestroyed unsubscribes from whatever value it holds.
        /// </summary>
        private readonly string _workSpace = "";
        /// <summary>
        /// Latest price text for Token, read by tbl_PaintCell and the caption; an empty value is
        /// replaced with "0.0" at paint time.
        /// </summary>
        private string _price = "";
        /// <summary>
        /// Level values filled by CalculateRSLevels: zero shows "--", a negative value shows "NA",
        /// and a positive value is formatted and may colour its row.
        /// </summary>
        private float _pp;
        private float _rl1;
        private float _rl2;
        private float _rl3;
        private float _rl4;
        private float _sl1;
        private float _sl2;
        private float _sl3;
        private float _sl4;
        /// <summary>
        /// First parsed price seen for each token; the ContainsKey guard keeps that first value and
        /// stops Add from throwing on a repeated token.
        /// </summary>
        readonly Dictionary<int, float> _flashDataLtp = new Dictionary<int, float>();

        /// <summary>
        /// The column IDs "DESC" and "VALUE" are the strings tbl_PaintCell compares with e.ID to
        /// choose the label or the value.
        /// </summary>
        private readonly TableColumn[] col = new TableColumn[]{
                                                                   new TableColumn("DESC", 170,0,true,false),
                                                                   new TableColumn("VALUE",100,1,true,true),

                                                               };
        /// <summary>
        /// Created in InitTable with the fixed seven rows that tbl_PaintCell handles as cases 0 to
        /// 6.
        /// </summary>
        private Table _tbl;
        /// <summary>
        /// Looked up by the type name and reused by CustFontChanged to apply settings to the table
        /// again.
        /// </summary>
        private TableManager _tm;
        /// <summary>
        /// Stays 0 until a constructor or SymbolChanged sets it; SymbolChanged ignores values below
        /// 1.
        /// </summary>
        public int Token;
        private bool IsWorkspace;
        private CTableLayoutPanel tableLayoutPanel1;
        private CPanel pnlTable;
        private System.ComponentModel.IContainer components;

        #endregion

        #region Constructor
        /// <summary>
        /// Builds the window with no token, so the caption is only the localized "RSL" label and no
        /// symbol-change event is subscribed.
        /// </summary>
        public RSI()
        {
            ToolBarVisible = true;
            InitTable();
            AddToolBarItems(MkToolBar());
            CaptionText = Strings.Strings.Get("RSL");
        }
        /// <summary>
        /// SetCaption runs while Token is still 0; a real symbol arrives later through
        /// SymbolChanged on the workspace channel. _workSpace must be assigned before
        /// EventManager.Add, which uses it as the event name.
        /// </summary>
        public RSI(string wSpace)
        {
            ToolBarVisible = true;
            IsWorkspace = true;
            InitTable();
            AddToolBarItems(MkToolBar());
            SetCaption();
            _workSpace = wSpace;
            EventManager.Add(_workSpace, SymbolChanged);
        }
        /// <summary>
        /// Token is set before InitTable so the table's selectedToken receives it; the grid and
        /// menu wiring must come after InitTable, which creates _tbl.
        /// </summary>
        public RSI(int tok)
        {
            Token = tok;
            InitTable();
            AddToolBarItems(MkToolBar());
            _tbl.Grid.MouseClick += Grid_MouseClick;
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            _flashDataLtp.Clear();
            _price = Symbol.Value(Token, "SYMBOL_TPRICE");
            SetCaption();
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);
        }
        /// <summary>
        /// Routes both symbol-view events through SymbolChanged so they share its null and range
        /// checks.
        /// </summary>
        private void SymbolViewChanged(object obj)
        {
            SymbolChanged(obj);
        }

        private void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            // The button is matched by its enum name, so only right clicks set the menu's token.
            if (e.Button.ToString() == "Right")
                _cMenuSym.selectedToken = Token;
        }

        /// <summary>
        /// To Iniatiate the Table values...
        /// </summary>
        private void InitTable()
        {
            // InitializeComponent must run first because it creates pnlTable, which receives the
            // grid below.
            InitializeComponent();
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, col)
            {
                HeaderVisible = false,
                RowCount = 7
            };
            _tbl.PaintCell += tbl_PaintCell;
            // In the first two constructors this is 0; SymbolChanged updates it once a token
            // arrives.
            _tbl.selectedToken = Token;
            pnlTable.Controls.Add(_tbl.Grid);
            // Every instance subscribes, whatever its mode, so each symbol update refreshes this
            // window's price for its own Token.
            EventManager.Add("UpdateSymbol", UpdateSymbol);
            EventManager.Add("GlobalFontChanged", CustFontChanged);
            Logs.WriteFeatureCount("RSI");
        }

        /// <summary>
        /// To insantiate the custon font
        /// </summary>
        /// <param name="obj"></param>
        private void CustFontChanged(object obj)
        {
            // Reapplies the table manager's settings so the table picks up the new global font.
            _tbl.Customize(_tm);
        }

        /// <summary>
        /// <para>
        /// To assign the Changed Token and assigning the appropriate values to that token
        /// Clear all the data and refetch the new data for the new token
        /// </para>
        /// </summary>
        /// <param name="obj"></param>
        private void SymbolChanged(object obj)
        {
            // The empty check compares references with the literal; any other value is cast as a
            // boxed int.
            if (obj == null || obj == (object)"") return;
            int token = (int)obj;
            // Tokens below 1 are ignored, so for example 0 keeps the current symbol and levels.
            if (token < 1) return;
            // Token is assigned first because the price, caption and level lookup below all read
            // it.
            Token = token;
            _price = Symbol.Value(Token, "SYMBOL_TPRICE");
            SetCaption();
            // Reloads the levels for the new token before the repaint, so no row shows values from
            // the previous symbol.
            InitLoadEvent();
            _tbl.InvalidateTable();
            _tbl.selectedToken = Token;

        }

        /// <summary>
        /// <para>
        /// To Create the Table for the specified column heading
        /// RowCount denotes the number of the value that needs to be included in the TableGrid
        /// </para>
        /// </summary>
        /// <param name="e"></param>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Runs once per cell on every repaint, so the price is parsed again for each cell.
            string value = "";
            if (_price == "") _price = "0.0";
            // float.TryParse uses the current culture and reads text it cannot parse as zero,
            // which keeps the row colouring off.
            float result;
            float.TryParse(_price, out result);

            // Row map: 0 RL3, 1 RL2, 2 RL1, 3 PP, 4 SL1, 5 SL2, 6 SL3; only the VALUE column gets
            // colours.
            switch (e.Row)
            {
                #region RowCount
                case 0:
                    if (e.ID == "DESC")
                    {
                        value = Strings.Strings.Get("SRL3");
                    }
                    else
                    {
                        // The text is formatted first and then replaced for zero or negative
                        // levels. Example: with RL3 = 105.5 and a price of 106, 106 >= 105.5 turns
                        // the cell green; with a price of 0, the result > 0 check leaves it
                        // uncoloured.
                        value = _rl3.ToString(Symbols.Symbols.PriceFormatString(Token));
                        if (_rl3 > 0)
                        {
                            if (result > 0 && result >= _rl3)
                            {
                                e.FillColor = Color.Green;
                                e.TextColor = Color.White;
                            }

                        }
                        else if (_rl3 < 0)
                        {
                            value = "NA";
                        }
                        else
                        {
                            value = "--";
                        }
                    }
                    break;
                case 1:
                    if (e.ID == "DESC")
                    {
                        value = Strings.Strings.Get("SRL2");
                    }
                    else
                    {
                        // Same rule as RL3: green once the price reaches or passes RL2.
                        value = _rl2.ToString(Symbols.Symbols.PriceFormatString(Token));
                        if (_rl2 > 0)
                        {
                            if (result > 0 && result >= _rl2)
                            {
                                e.FillColor = Color.Green;
                                e.TextColor = Color.White;
                            }

                        }
                        else if (_rl2 < 0)
                        {
                            value = "NA";
                        }
                        else
                        {
                            value = "--";
                        }
                    }
                    break;
                case 2:
                    if (e.ID == "DESC")
                    {
                        value = Strings.Strings.Get("SRL1");
                    }
                    else
                    {
                        // Same rule with a brighter green once the price reaches or passes RL1.
                        value = _rl1.ToString(Symbols.Symbols.PriceFormatString(Token));
                        if (_rl1 > 0)
                        {
                            if (result > 0 && result >= _rl1)
                            {
                                e.FillColor = Color.FromArgb(0, 192, 0);
                                e.TextColor = Color.White;
                            }

                        }
                        else if (_rl1 < 0)
                        {
                            value = "NA";
                        }
                        else
                        {
                            value = "--";
                        }
                    }
                    break;
                case 3:
                    if (e.ID == "DESC")
                    {
                        value = Strings.Strings.Get("PP");
                    }
                    else
                    {

                        // Only PP formats its value inside the positive branch. Example: PP 100,
                        // RL1 102, SL1 98: a price of 101 gives light green, 99 gives light red,
                        // and exactly 100 matches neither strict test.
                        if (_pp > 0)
                        {
                            value = _pp.ToString(Symbols.Symbols.PriceFormatString(Token));
                            if (result > _pp && result < _rl1)
                            {
                                e.FillColor = Color.FromArgb(204, 255, 153);
                                e.TextColor = Color.Black;
                            }
                            if (result < _pp && result > _sl1)
                            {
                                e.FillColor =  Color.FromArgb(255, 204, 204);
                                e.TextColor = Color.Black;
                            }

                        }
                        else if (_pp < 0)
                        {
                            value = "NA";
                        }
                        else
                        {
                            value = "--";
                        }
                    }
                    break;
                case 4:
                    if (e.ID == "DESC")
                    {
                        value = Strings.Strings.Get("SSL1");
                    }
                    else
                    {
                        // Support rows colour when the price is at or below the level. Example:
                        // SL1 95 and a price of 94 give light red; the result > 0 check stops an
                        // unparsed price of 0 from colouring every support row.
                        value = _sl1.ToString(Symbols.Symbols.PriceFormatString(Token));
                        if (_sl1 > 0)
                        {
                            if (result > 0 && result <= _sl1)
                            {
                                e.FillColor =Color.FromArgb(255,128,128);
                                e.TextColor = Color.White;
                            }
                        }
                        else if (_sl1 < 0)
                        {
                            value = "NA";
                        }
                        else
                        {
                            value = "--";
                        }
                    }
                    break;
                case 5:
                    if (e.ID == "DESC")
                    {
                        value = Strings.Strings.Get("SSL2");
                    }
                    else
                    {
                        // SL2 and SL3 share the darker red once the price falls to or below them.
                        value = _sl2.ToString(Symbols.Symbols.PriceFormatString(Token));
                        if (_sl2 > 0)
                        {
                            if ( result > 0 && result <= _sl2)
                            {
                                e.FillColor = Color.FromArgb(192,0, 0);
                                e.TextColor = Color.White;
                            }
                        }
                        else if (_sl2 < 0)
                        {
                            value = "NA";
                        }
                        else
                        {
                            value = "--";
                        }
                    }
                    break;
                case 6:
                    if (e.ID == "DESC")
                    {
                        value = Strings.Strings.Get("SSL3");
                    }
                    else
                    {
                        value = _sl3.ToString(Symbols.Symbols.PriceFormatString(Token));
                        if (_sl3 > 0)
                        {
                            if ( result > 0 && result <= _sl3)
                            {
                                e.FillColor = Color.FromArgb(192, 0, 0);
                                e.TextColor = Color.White;
                            }                           
                        }
                        else if (_sl3 < 0)
                        {
                            value = "NA";
                        }
                        else
                        {
                            value = "--";
                        }

                    }
                    break;
                #endregion
            }
            // One assignment covers both columns; a row outside 0 to 6 gets an empty string.
            e.CellValue = value;
        }
        /// <summary>
        /// To Update the token with the value
        /// </summary>
        /// <param name="obj"></param>
        private void UpdateSymbol(object obj)
        {
            // The event argument is ignored, so any update refreshes this window's own Token.
            // Exceptions are logged and not rethrown, so one failed update does not stop later
            // ones.
            try
            {
                // Updates can arrive off the UI thread, so the work is marshalled with Invoke;
                // both branches do the same steps.
                if (InvokeRequired)
                {
                    Invoke((MethodInvoker)(() =>
                    {
                        _price = Symbol.Value(Token, "SYMBOL_TPRICE");
                        // Records the price only the first time the token is seen.
                        if (!_flashDataLtp.ContainsKey(Token))
                        {
                            float a;
                            float.TryParse(_price, out a);
                            _flashDataLtp.Add(Token, a);
                        }

                        // Same caption rule as SetCaption: Name when the series is "XX", Ticker
                        // otherwise.
                        if (Symbols.Symbols.Series(Token) == "XX")
                        {
                            CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Name(Token) + " @ " + _price;
                        }
                        else
                        {
                            CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Ticker(Token) + " @ " + _price;
                        }
                        
                        _tbl.InvalidateTable();
                    }));
                }
                else
                {
                    _price = Symbol.Value(Token, "SYMBOL_TPRICE");
                    if (!_flashDataLtp.ContainsKey(Token))
                    {
                        float a;
                        float.TryParse(_price, out a);
                        _flashDataLtp.Add(Token, a);
                    }

                    if (Symbols.Symbols.Series(Token) == "XX")
                    {
                        CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Name(Token) + " @ " + _price;
                    }
                    else
                    {
                        CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Ticker(Token) + " @ " + _price;
                    }

                    _tbl.InvalidateTable();
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        #endregion
        /// <summary>
        /// Calling the function after the Control is loaded
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RSI_Load(object sender, EventArgs e)
        {
            // Wired to Load in InitializeComponent, so the first level fetch happens once the
            // control loads.
            InitLoadEvent();
        }
        /// <summary>
        /// Shared by Load and SymbolChanged, so both paths reload levels the same way.
        /// </summary>
        private void InitLoadEvent()
        {
            CalculateRSLevels();
        }
        private void CalculateRSLevels()
        {
            string series = Symbols.Symbols.Series(Token);
            // The lookup key is the name or ticker with the series appended. Example: ticker "ABC"
            // and series "EQ" give "ABCEQ".
            string sym = (series == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token)) + series;
            
            MRSData data = EODDatas.GetMRSdata(Symbols.Symbols.MarketID(Token), sym);

            // If any of the seven strings is null, all seven fields reset to 0, so every value
            // cell shows "--" instead of a mix of old and new levels.
            if (data.pp == null || data.rl1 == null || data.rl2 == null || data.rl3 == null || data.sl1 == null || data.sl2 == null || data.sl3 == null)
            {
                _pp = 0;
                _rl1 = 0;
                _sl1 = 0;
                _rl2 = 0;
                _sl2 = 0;
                _rl3 = 0;
                _sl3 = 0;
                return;
            }

            // A string that does not parse writes 0 to its field, so that row shows "--"; a parsed
            // negative value shows "NA".
            float.TryParse(data.pp, out _pp);
            float.TryParse(data.rl1, out _rl1);
            float.TryParse(data.rl2, out _rl2);
            float.TryParse(data.rl3, out _rl3);
            float.TryParse(data.sl1, out _sl1);
            float.TryParse(data.sl2, out _sl2);
            float.TryParse(data.sl3, out _sl3);
        }

        #region Components

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Removes each subscription made in the constructors and InitTable so no handler runs
            // against this window after its handle is gone.
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            EventManager.Remove(_workSpace, SymbolChanged);
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("GlobalFontChanged", CustFontChanged);
            base.OnHandleDestroyed(e);
        }




        #region Windows Form Designer generated code

        private ToolStripItem[] MkToolBar()
        {
            // The toolbar holds a single picker button that opens the symbol selection dialog.
            CToolButton btnSelector = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            btnSelector.Click += SelectSymbol;
            return new ToolStripItem[] { btnSelector };
        }

        private void SelectSymbol(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog symbolsSelectionDialog = SDlg.SymbolsSelectionDialog.Instance(true);
            // SymbolChanged gets the dialog's token only when the dialog closes with OK;
            // cancelling keeps the current symbol.
            if (symbolsSelectionDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SymbolChanged(symbolsSelectionDialog.Token);
            }
        }
        private void SetCaption()
        {
            // Also refreshes _price, so the caption and the next repaint use the same price text.
            _price = Symbol.Value(Token, "SYMBOL_TPRICE");
            if (Symbols.Symbols.Series(Token) == "XX")
            {
                CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Name(Token) + " @ " + _price;
            }
            else
            {
                CaptionText = Strings.Strings.Get("RSL") + " - " + Symbols.Symbols.MarketName(Token) + "." + Symbols.Symbols.Ticker(Token) + " @ " + _price;
            }
        }

        /// <summary>
        /// Builds a three-column, two-row layout; pnlTable sits in row 1 and spans all three
        /// columns, and Load is wired to RSI_Load here, which starts the first level calculation.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new CTableLayoutPanel(components);
            pnlTable = new CPanel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // ToolBarContainer
            // 
            ToolBarContainer.Size = new Size(367, 28);
            // 
            // TableContainer
            // 
            TableContainer.Location = new Point(0, 28);
            TableContainer.Size = new Size(367, 250);
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(pnlTable, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 28);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Size = new Size(367, 250);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // pnlTable
            // 
            tableLayoutPanel1.SetColumnSpan(pnlTable, 3);
            pnlTable.Dock = DockStyle.Fill;
            pnlTable.Location = new Point(3, 3);
            pnlTable.Name = "pnlTable";
            pnlTable.Size = new Size(361, 244);
            pnlTable.TabIndex = 3;
            // 
            // RSI
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(224, 224, 224);
            Controls.Add(tableLayoutPanel1);
            Name = "RSI";
            Size = new Size(367, 278);
            ToolBarBackcolor = Color.FromArgb(224, 224, 224);
            Load += RSI_Load;
            Controls.SetChildIndex(ToolBarContainer, 0);
            Controls.SetChildIndex(TableContainer, 0);
            Controls.SetChildIndex(tableLayoutPanel1, 0);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        #endregion

    }
}
