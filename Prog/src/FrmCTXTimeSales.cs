/*
 * Lists the recorded trades of one token in a table whose row count follows Trades.Count, painting
 * each cell from Trades.Value when drawn. The shown token is Token, and SymbolChanged is the one
 * path that changes it. It is reached from the picker button, the public ChangeSymbol, and,
 * depending on the constructor, the symbol-view events or an event named after the workspace. The
 * "UpdateSTS" event resizes and repaints the table for the current token. OnHandleDestroyed
 * removes every subscription.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using SDlg;
using AppLogs;

namespace Prog
{
    public class FrmCTXTimeSales : WndFrame
    {
        /// <summary>
        /// Assigned before Init runs so Init can skip the picker toolbar in symbol-view mode; false
        /// for the other constructors.
        /// </summary>
        private readonly bool ISSYMBOLVIEW;

        private Table _tbl;
        private TableManager _tm;
        public int Token = 0;
        /// <summary>
        /// Non-empty only for the workspace constructor, where it is both the event name listened
        /// to and the switch that drops the caption prefix.
        /// </summary>
        private readonly string _workSpace = "";

        readonly List<float> _symPrice = new List<float>();

        public FrmCTXTimeSales()
        {
            Init();
        }

        public FrmCTXTimeSales( int tok)
        {
            Init();
            SymbolChanged(tok);
        }

        public FrmCTXTimeSales( bool isSymView)
        {
            ISSYMBOLVIEW = isSymView;
            Init();
        }

        /// <summary>
        /// Symbol-view constructor: also follows both symbol-view change events.
        /// </summary>
        public FrmCTXTimeSales( bool isSymView, int tok )
        {
            ISSYMBOLVIEW = isSymView;
            Init();
            SymbolChanged(tok);
            EventManager.Add("SymbolViewChanged", SymbolViewChanged);
            EventManager.Add("DetWspaceSymbolViewChanged", SymbolViewChanged);
        }

        /// <summary>
        /// The workspace string itself is the event name; no token is set, so the table stays empty
        /// until the first event.
        /// </summary>
        public FrmCTXTimeSales(string wSpace)
        {
            _workSpace = wSpace;
            Init();
            EventManager.Remove(_workSpace, SymbolChanged);
            EventManager.Add(_workSpace, SymbolChanged);
        }

        private void Init()
        {
            _tm = TableManagers.Get(GetType().Name);
            _tbl = new Table(_tm, _cols);
            _tbl.PaintCell += tbl_PaintCell;
            // Token is still 0 here; SymbolChanged updates selectedToken later.
            _tbl.selectedToken = Token;
            AddTableControl(_tbl.Grid);

            CaptionText = Strings.Strings.Get("TIMESALES");

            if (!ISSYMBOLVIEW)
                AddToolBarItems(MkToolBar());
            
            EventManager.Add("UpdateSTS", UpdateSts);
            Logs.WriteFeatureCount("TSSYMBOL");
        }

        public void ChangeSymbol(int t)
        {
            SymbolChanged(t);
        }

        private void SymbolViewChanged(object obj)
        {
            SymbolChanged(obj);
        }

        /// <summary>
        /// Ignores null and the token already shown, so repeated events don't reset the table. The
        /// cast expects a boxed int; anything else throws and is logged.
        /// </summary>
        private void SymbolChanged(object obj)
        {
            if (obj == null) return;
            try
            {
                if((int)obj == Token) return;
            
                Token = (int)obj;
                SetCaption();

                _tbl.RowCount = 0;
                _tbl.selectedToken = Token;
				var rows = Trades.Count(Token);
				_tbl.RowCount = rows;
                _tbl.InvalidateTable();
            }
            catch(Exception ex)
            {
                Logs.Write(ex, "T&S Symbol Change");
            }
        }

        private ToolStripItem[] MkToolBar()
        {
            var btnPicker = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            btnPicker.Click += SelectSymbol;
            return new ToolStripItem[] { btnPicker };
        }

        private void SelectSymbol( object sender, EventArgs e)
        {
            SymbolsSelectionDialog form = SymbolsSelectionDialog.Instance(true);
            // A cancelled dialog or token 0 leaves the current symbol.
            if (form.ShowDialog() == DialogResult.OK && form.Token > 0)
            {
                SymbolChanged(form.Token);
            }
        }

        /// <summary>
        /// Only the current token's updates count. Through Invoke the grid is touched only on its
        /// own thread when the event is raised elsewhere.
        /// </summary>
        private void UpdateSts(object obj)
        {
            if (obj == null) return;
            try 
            {
                if( (int)obj != Token)  return;

                if(InvokeRequired)
                {
                    Invoke(
                        (MethodInvoker) delegate()
                            {
                                int ticks = Trades.Count(Token);
                                this._tbl.RowCount = ticks; 
                                this._tbl.InvalidateTable();
                            });
                }
                else
                {
                    int ticks = Trades.Count(Token);
                    _tbl.RowCount = ticks;
                    _tbl.InvalidateTable();
                }
            }
            catch(Exception ex)
            { Logs.Write(ex, "Sym T&S Update"); }

        }
        #region Table Column Data
        readonly TableColumn[] _cols = {
                                         new TableColumn("SYMBOL_TIME", 95, 0, true),
                                         new TableColumn("SYMBOL_TPRICE", 85,  1, true, true,TableDefaults.PriceLight,TableDefaults.PriceDark), 
                                         new TableColumn("SYMBOL_TICK", 30,  2, true, true), 
                                         new TableColumn("SYMBOL_VOLUME", 65,  3, true, true) 
                                     };
        #endregion


        private void tbl_PaintCell(PaintCellArgs e)
        {
            string strVal = "";

            // Row r maps to trade index RowCount - r, so with 10 trades the top row reads index 10
            // and the bottom row index 1.
            var timeSync = _tbl.RowCount - e.Row;

            strVal = Trades.Value(Token, timeSync, e.ID);

            // The tick column shows the direction of the price move into this trade, compared with
            // the trade at the next lower index.
            if(e.ID == "SYMBOL_TICK")
            {
                float aPrice = 0;
                float bPrice = 0;

                if(timeSync > 0)
                {
                    float.TryParse(Trades.Value(Token, timeSync, "SYMBOL_TPRICE"), out aPrice);
                    float.TryParse(Trades.Value(Token, timeSync-1, "SYMBOL_TPRICE"), out bPrice);
                }

                float tick = aPrice - bPrice;

                if (tick > 0)
                    strVal = "+";//up tick
                else if (tick < 0)
                    strVal = "-";//down tick
                else // tick == 0
                {
                    /*
                     * zero tick, display the tick the left of this tick 
                     */
                    for (int i = 2; i < 15; i ++)
                    {
                        // On an unchanged price it compares the previous price with indices
                        // timeSync-2 down to timeSync-14 and takes the first difference. Example:
                        // prices 101, 101, 100 at indices 10, 9, 8 give a zero tick for index 10,
                        // then 101 - 100 > 0, so "+". If all match, strVal keeps the SYMBOL_TICK
                        // value read from Trades.
                        float.TryParse(Trades.Value(Token, timeSync - i, "SYMBOL_TPRICE"), out float cPrice);

                        tick = bPrice - cPrice;

                        if (tick != 0)
                        {
                            if (tick > 0)
                            {
                                strVal = "+";
                                break;
                            }
                            else if (tick < 0)
                            {
                                strVal = "-";
                                break;
                            }
                            else
                            {
                                strVal = "=";
                                break;
                            }
                        }
                    }
                }
                
            }

            e.CellValue = strVal;
        }

        private void SetCaption()
        {
            // Series "XX" uses the symbol's name instead of its ticker; workspace mode drops the
            // "Time & Sales - " prefix.
            string sym = Symbols.Symbols.Series(Token) == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
            CaptionText = _workSpace != ""
                              ? Symbols.Symbols.MarketName(Token)+"."+ sym
                              : "Time & Sales - " + Symbols.Symbols.MarketName(Token)+"."+ sym;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Removes all four subscriptions, whichever constructor made them.
            EventManager.Remove("UpdateSTS", UpdateSts);
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
            EventManager.Remove("DetWspaceSymbolViewChanged", SymbolViewChanged);
            EventManager.Remove(_workSpace, SymbolChanged);
            base.OnHandleDestroyed(e);
        }
    }
}
