/*
 * Shows a snapshot quote for one instrument token as a headerless, gridless table of ten rows.
 * Each row holds two label/value pairs, split by a narrow blank column. Cells are not stored: the
 * PaintCell callback works out each label and value at draw time from Data.Symbol and the cached
 * 52-week high and low. The control listens for "UpdateSym" broadcasts, repaints only when the
 * broadcast id equals its token, and unsubscribes when its handle is destroyed. ChangeSymbol
 * switches the token, reloads the 52-week values and repaints.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Data;
using Core;
using Core.Table;
using ExData;

namespace Charting.Graph
{
    public class SnapQuoteDQ : UserControl
    {
        public int mid;


        public int sid;

        /// <summary>
        /// This is a table manger obbject.
        /// </summary>
        private TableManager tm;
        public Table tbl;

        /// <summary>
        /// This variable is used to store the token no.
        /// </summary>
        private int token;
        /// <summary>
        /// Cached 52-week high and low for the current token. They are reloaded only by the
        /// constructors and ChangeSymbol, while all other values are read at each paint.
        /// </summary>
        private string fthigh, ftlow;

        /// <summary>
        /// This readonly Object is used to all field name .
        /// </summary>
        private readonly string[] Index = new string[] {"SYMBOL_TIME", "SYMBOL_OI",
                                                        "SYMBOL_TPRICE", "SYMBOL_VOLUME",
                                                        "SYMBOL_CHANGE", "SYMBOL_CHANGEPC",                                                        
                                                        "SYMBOL_TOTVOL", "SYMBOL_AVG",
                                                        "SYMBOL_BID", "SYMBOL_BIDQTY",
                                                        "SYMBOL_ASK", "SYMBOL_ASKQTY",
                                                        "SYMBOL_TOTBID", "SYMBOL_TOTASK",
                                                        "SYMBOL_OPEN", "SYMBOL_CLOSE",
                                                        "SYMBOL_HIGH", "SYMBOL_LOW",
                                                        "SYMBOL_52HIGH", "SYMBOL_52LOW"
                                                    };




        /// <summary>
        /// This variable contain the table column information.
        /// </summary>
        private TableColumn[] col = new TableColumn[5] 
                                    {
                                        new TableColumn("0", 100, 0, true, false),
                                        new TableColumn("1", 100, 1, true, true),
                                        new TableColumn("X", 20, 2, true, true),
                                        new TableColumn("2", 100, 3, true, false),
                                        new TableColumn("3", 100, 4, true, true)
                                    };


        public SnapQuoteDQ(int t)
        {
            token = t;
            Get52HighLowValue(token);
            Init();
        }

        /// <summary>
        /// token is left at 0, so Get52HighLowValue returns at once and fthigh and ftlow stay null
        /// until ChangeSymbol gets a positive token.
        /// </summary>
        public SnapQuoteDQ()
        {
            Get52HighLowValue(token);
            Init();
        }

        private void Init()
        {
            tm = TableManagers.Get();
            tbl = new Table(tm, col);
            tbl.ShowGrid = false;
            tbl.HeaderVisible = false;
            tbl.AllowColumnResize = false;
            tbl.ItemsFont = new Font("Arial", 9.5f, FontStyle.Bold);
            tbl.PaintCell += new Table.OnPaintCell(tbl_PaintCell);
            // Twenty field names at two per row give 10 rows.
            tbl.RowCount = Index.Length / 2;
            Controls.Add(tbl.Grid);

            Dock = DockStyle.Fill;

            EventManager.Add("UpdateSym",
                                new EventManager.CommandEventHandler(UpdateSymbol));
        }

        public void ChangeSymbol(int t)
        {
            token = t;
            Get52HighLowValue(token);
            tbl.Grid.Invalidate();
        }

        private void UpdateSymbol(object obj)
        {
            if (obj == null) 
                return;

            // The payload must be a boxed int token; other tokens' updates are ignored.
            int id = (int)obj;
            if (id == token) tbl.Grid.Invalidate();
        }


        private void tbl_PaintCell(PaintCellArgs e)
        {
            e.Selected = false;

            // The narrow spacer column stays empty.
            if (e.ID == "X") return;

            // Column ids 0 to 3 carry both position and role: index/2 picks the left or right
            // pair, even ids show the label and odd ids the value. For example, row 3 with id "3"
            // gives col 1 and Index[7], SYMBOL_AVG, shown as its value; id "2" shows its label.
            int index = int.Parse(e.ID);

            int row = e.Row;
            int col = index / 2;
            var indexFlag = Index[(row * 2) + col];

            if ((index & 1) == 0)
            {
                e.CellValue = Strings.Strings.Get(indexFlag);
                return;
            }

            if (indexFlag.Length > 0)
            {
                switch (indexFlag)
                {
                    case "SYMBOL_52HIGH":                      
                            // A stored "-" is shown as NA.
                            e.CellValue = fthigh == "-" ? "NA" : fthigh;
                        break;
                    case "SYMBOL_52LOW":
                        e.CellValue = ftlow == "-" ? "NA" : ftlow;
                        break;
                    default:
                        e.CellValue = Data.Symbol.Value(token, indexFlag);
                        break;
                }

                return;            
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateSym",
                                new EventManager.CommandEventHandler(UpdateSymbol));
            base.OnHandleDestroyed(e);
        }

        private void Get52HighLowValue(int tok)
        {
            // Tokens of zero or below are ignored, leaving the previous 52-week values in place.
            if (tok <= 0) return;

            fthigh =ExData.LiveScannerData.GetW52High(tok);
            ftlow = ExData.LiveScannerData.GetW52Low(tok);
        }
    }
}
