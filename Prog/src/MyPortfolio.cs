/*
 * Shows the logged-in user's holdings in a table with live prices and derived cost, market value
 * and gain figures. The constructor builds the panel, sets up the table and its paint callback,
 * and then loads rows from the user's tab-separated file into a static list. Cell text is not
 * stored: tbl_Paintcell computes each value from that list and from Data.Symbol on every paint. A
 * subscription to "UpdateLTDateTime" triggers periodic repaints and is removed when the handle is
 * destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Data;
using Strings;
using Symbols;

namespace Prog
{
    public class MyPortfolio : UserControl
    {
        /// <summary>
        /// Static, so every MyPortfolio instance shares it, and each Process run that finds the
        /// file replaces it. It is null until then, which tbl_Paintcell treats as having no rows.
        /// </summary>
        private static List<PortfolioData> pdata;
        /// <summary>
        /// Counts UpdateLTDateTime events between repaints.
        /// </summary>
        private int count;
        private PortfolioData rowData;
        private Table tbl;
        private TableManager tm;
        private IContainer components;
        private CPanel panel1;

        /// <summary>
        /// Each ID is a case in tbl_Paintcell, which supplies the cell value for that column.
        /// </summary>
        private readonly TableColumn[] col = new TableColumn[]
                {
                    new TableColumn("SYMBOLNAME", 170, 0, true, false),
                    new TableColumn("SYMBOL_TPRICE", 70, 1, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
                    new TableColumn("SYMBOL_CHANGE", 60, 2, true, true),
                    new TableColumn("SYMBOL_CHANGEPC", 60, 3, true, true),
                    new TableColumn("HOLDINGQTY", 80, 4, true, true),
                    new TableColumn("AVGCOSTPRICE", 70, 5, true, true),
                    new TableColumn("COSTVALUE", 100, 6, true, true),
                    new TableColumn("MARKETVAL", 100, 7, true, true),
                    new TableColumn("GAINLOSS", 100, 8, true, true),
                    new TableColumn("GAINLOSS%", 60, 9, true, true)
                };

        public MyPortfolio()
        {
            InitializeComponent();
            InitTable();
            Process();
        }

        private void Process()
        {
            try
            {
                // The file is AllUsersPath\Data\<UserName>.txt. If it does not exist, nothing is
                // loaded and pdata keeps its previous value.
                string fileName = LoginManager.AllUsersPath + "\\Data\\" + LoginManager.UserName + ".txt";

                if (!System.IO.File.Exists(fileName))
                    return;

                String AllData = "";
                using (StreamReader streamReader = new StreamReader(fileName))
                {
                    AllData = streamReader.ReadToEnd();
                }
                // Only CRLF separates lines, and blank lines are dropped.
                String[] splitAllData = AllData.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                pdata = new List<PortfolioData>();
                for (int i = 0; i < splitAllData.Length; i++)
                {
                    // Fields are: [0] an int, [1] symbol text resolved to a token, [2] holding
                    // quantity, and [3] average cost. RemoveEmptyEntries collapses consecutive
                    // tabs, so an empty field shifts later fields left. Lines with fewer than four
                    // fields are skipped.
                    String[] splitData = splitAllData[i].Split(new[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);
                    if(splitData.Length < 4) continue;
                    int token = GetToken(splitData[1]);
                    // A parse failure throws out of the loop. Earlier rows stay in pdata, but
                    // RowCount is not updated, and the exception is logged below.
                    pdata.Add(new PortfolioData(int.Parse(splitData[0]), token, int.Parse(splitData[2]), double.Parse((splitData[3]))));
                }
                tbl.RowCount = pdata.Count;
                tbl.InvalidateTable();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private int GetToken(string p)
        {
            if(p == null || p == "") return 0;
            // Looks the symbol up with market 1 and series "EQ". Blank or null input gives token 0
            // without a lookup.
            return Symbols.Symbols.Token(1, p, "EQ");
        }

        private void InitTable()
        {
            // The table manager is requested under this control's type name.
            tm = Core.Table.TableManagers.Get(GetType().Name);
            tbl = new Table(tm, col);
            tbl.PaintCell += tbl_Paintcell;
            panel1.Controls.Add(tbl.Grid);
            EventManager.Add("UpdateLTDateTime", UpdateLTDateTime);
        }

        private void UpdateLTDateTime(object obj)
        {
            // The first three events only increment count. The event that finds count at 3
            // invalidates the grid and resets count through Invoke, and it does so only when it
            // arrives off the UI thread.
            if (count == 3)
            {
                if (InvokeRequired)
                {
                    Invoke(new MethodInvoker(() =>
                    {
                        tbl.Grid.Invalidate();
                        count = 0;
                    }));
                }
            }
            else
            {
                count++;
            }
        }

        private void tbl_Paintcell(PaintCellArgs e)
        {
            // Negative rows and an empty or unloaded list paint nothing.
            if (e.Row < 0 || pdata == null || pdata.Count <= 0) return;
            // rowData is reused for each painted cell and holds only the current row.
            rowData = pdata[e.Row];

            if (rowData == null)
                return;

            // ltp stays 0 when the price text does not parse. Market value then shows 0.00, and
            // the gain equals minus the cost.
            double ltp = 0;
            double totalPrice = 0;
            switch (e.ID)
            {
                case "SYMBOLNAME": e.CellValue = Symbols.Symbols.Ticker(rowData.token); break;
                case "SYMBOL_TPRICE": e.CellValue = Data.Symbol.Value(rowData.token, e.ID); break;
                case "SYMBOL_CHANGE": 
                    var change = Data.Symbol.Value(rowData.token, e.ID);
                    PaintValue(e, change); e.CellValue = change; 
                    break;
                case "SYMBOL_CHANGEPC": 
                    var changepc = Data.Symbol.Value(rowData.token, e.ID);
                    PaintValue(e, changepc); e.CellValue = changepc; 
                    break;
                case "HOLDINGQTY": e.CellValue = rowData.holdingqty + ""; break;
                case "AVGCOSTPRICE": e.CellValue = rowData.Avgcostprice.ToString("N2"); break;
                // Worked example: 10 held at 150.50 gives a cost of 1,505.00. With a last price of
                // 160, market value is 1,600.00, gain is 95.00, and gain% is 95 / 1505 × 100 =
                // 6.31%. N2 uses the current culture's separators.
                case "COSTVALUE": e.CellValue = (rowData.holdingqty * rowData.Avgcostprice).ToString("N2"); break;
                case "MARKETVAL":
                    double.TryParse(Data.Symbol.Value(rowData.token, "SYMBOL_TPRICE"), out ltp);
                    e.CellValue = (rowData.holdingqty * ltp).ToString("N2");
                    break;
                case "GAINLOSS":
                    double.TryParse(Data.Symbol.Value(rowData.token, "SYMBOL_TPRICE"), out ltp);
                    totalPrice = rowData.holdingqty * rowData.Avgcostprice;
                    string gainloss = ((rowData.holdingqty * ltp) - totalPrice).ToString("N2");
                    PaintValue(e, gainloss); e.CellValue = gainloss; break;
                case "GAINLOSS%":
                    double.TryParse(Data.Symbol.Value(rowData.token, "SYMBOL_TPRICE"), out ltp);
                    totalPrice = rowData.holdingqty * rowData.Avgcostprice;
                    string gainlosspc = ((((rowData.holdingqty * ltp) - totalPrice) / totalPrice) * 100).ToString("N2") + "%";
                    PaintValue(e, gainlosspc);e.CellValue = gainlosspc;
                    break;
            }
        }

        private void PaintValue(PaintCellArgs e, string s)
        {
            // Colors only the change and gain columns. Text starting with "-" is painted down,
            // text starting with "0.00" or "NA" keeps its existing color, and anything else, such
            // as "3.40", is painted up.
            if (e.ID.StartsWith("SYMBOL_CHANGE") || e.ID.StartsWith("SYMBOL_CHANGEPC") || e.ID.StartsWith("GAINLOSS") || e.ID.StartsWith("GAINLOSS%"))
            {
                if (s.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!s.StartsWith("0.00") && !s.StartsWith("NA"))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Pairs with the EventManager.Add in InitTable.
            EventManager.Remove("UpdateLTDateTime", UpdateLTDateTime);
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            panel1 = new CPanel();
            SuspendLayout();
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 0);
            panel1.Name = "panel1";
            panel1.Size = new Size(462, 166);
            panel1.TabIndex = 0;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(panel1);
            Name = "Portfolio";
            Size = new Size(462, 166);
            ResumeLayout(false);
        }
    }
}
