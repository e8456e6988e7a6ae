/*
 * Shows a headerless two-column table of figures for one index: column 0 holds a label for each
 * entry of Functions, and column 1 holds its value. The first five rows read fields straight from
 * Data.Index by the index's position. The other rows are built in PaintCell, either from the
 * index's high and low or from ExData.LiveScannerData looked up by the upper-cased index name.
 * Cells are computed only when painted, so the "UpdateIndex" event just invalidates the table. It
 * is subscribed in Init and removed when the handle is destroyed.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Drawing;
using Core;
using Core.Table;
using System.Collections.Generic;
using Data;

#endregion

namespace Controls
{
    public class ucIndexDQ : WndFrame
    {
        TableManager tm;
        Table tbl;
        private System.ComponentModel.IContainer components;

        public int position = 0;
        /// <summary>
        /// Entry i names the Data.Index field for row i; an empty entry sends that row to the
        /// computed cases in PaintCell. The row count comes from Functions.Length, so only that
        /// many entries are ever read.
        /// </summary>
        string[] Index = new string[] {
           "INDEX_CURRENTVALUE", "INDEX_CHANGE", "INDEX_CHANGE_PERCENT",
           "INDEX_INITIALVALUE", "INDEX_LASTCLOSE",
           "","" ,"" , "", "", "", "", "", "", "", "", "", "",
        };

        /// <summary>
        /// Each entry is both the row label, looked up through Strings with the raw text as
        /// fallback, and the key matched by PaintCell's computed cases, so renaming an entry
        /// changes both.
        /// </summary>
        string[] Functions = new string[] {
            "INDEX_CURRENTVALUE",
            "INDEX_CHANGE",
            "INDEX_CHANGE_PERCENT",
            "INDEX_INITIALVALUE",
            "INDEX_LASTCLOSE",
            "INDEX_HIGH / INDEX_LOW",
            "1WK INDEX HIGH / LOW",
            "1MON INDEX HIGH / LOW",
            "52WKHIGH",
            "52WKLOW",
            "ALLTIMEHIGH",
            "ALLTIMELOW",
            "MA14/50DAYS",
            "MA100/200DAYS",
            "RANGE",
            "ONE_YER_RET",
            "YER_TODATE_RET"
        };

        /// <summary>
        /// PaintCell parses these ids as integers to pick the column, so any id that is neither a
        /// number nor "X" would throw there.
        /// </summary>
        TableColumn[] col = new TableColumn[]{
        //                 id   width   pos      vis
        new TableColumn("0", 140,   0,      true, false),
        new TableColumn("1", 70,   1,       true, false),
        };

        SecCmenu cMenuInd = new SecCmenu();

        public string idxName = "";

        public ucIndexDQ()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Init runs before idxName and position are set. The parameterless constructor leaves the
        /// name empty and position at 0.
        /// </summary>
        public ucIndexDQ(string idx)
        {
            InitializeComponent();
            Init();
            idxName = idx;
            position = Data.Index.IndexPosition(idx);
        }

        private void Init()
        {
            tm = TableManagers.Get();
            tbl = new Table(tm, col);
            tbl.ShowGrid = false;
            tbl.HeaderVisible = false;
            tbl.ItemsFont = new Font("Arial", 10, FontStyle.Bold);
            tbl.PaintCell += tbl_PaintCell;
            tbl.Grid.MouseClick += new MouseEventHandler(Grid_MouseClick);
            tbl.ContextMenuStripRow = cMenuInd.MkMenu();
            tbl.RowCount = Functions.Length;
            AddTableControl(tbl.Grid);
            EventManager.Add("UpdateIndex", UpdateIndex);
            AppLogs.Logs.WriteFeatureCount("INDEXDETAILEDQUOTE");
        }

        /// <summary>
        /// On each right click the menu is given this control's position and upper-cased name, so
        /// its actions apply to the index shown here.
        /// </summary>
        void Grid_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.ToString() == "Right")
            {
                cMenuInd.selectedToken = position;
                cMenuInd.idxname = idxName.ToUpper();
            }
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateIndex", UpdateIndex);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The event may arrive off the UI thread; in that case Invoke runs the invalidation on the
        /// control's thread and waits for it to finish.
        /// </summary>
        void UpdateIndex(object obj)
        {
            if (InvokeRequired)
                this.Invoke((MethodInvoker)(() =>
                {
                    tbl.InvalidateTable();
                }));
            else
                tbl.InvalidateTable();
        }

        /// <summary>
        /// Expects at least eight characters laid out as year, month and day; for example,
        /// "ABCDEFGH" returns "GH-EF-ABCD". Shorter text, including an empty string, gives "-".
        /// </summary>
        string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8)
                return "-";
            string year = date.Substring(0, 4);
            string month = date.Substring(4, 2);
            string day = date.Substring(6, 2);
            return day + "-" + month + "-" + year;
        }

        void tbl_PaintCell(PaintCellArgs e)
        {
            // The selection flag is cleared for every cell, including those in the skipped "X"
            // column.
            e.Selected = false;
            if (e.ID == "X") return;
            string name = this.idxName.ToUpper();
            // Column 0 returns after setting the label; a key that Strings does not resolve is
            // shown as itself.
            if (int.Parse(e.ID) == 0)
            {
                e.CellValue = Strings.Strings.Get(Functions[e.Row]);
                if (string.IsNullOrEmpty(e.CellValue) && !string.IsNullOrEmpty(Functions[e.Row]))
                    e.CellValue = Functions[e.Row];
                return;
            }
            string IndxName = Index[e.Row];
            if (IndxName.Length > 0)
            {
                string val = Data.Index.Value(position, IndxName);
                double indexValue;
                double.TryParse(val, out indexValue);
                if (IndxName == "INDEX_CHANGE" || IndxName == "INDEX_CHANGE_PERCENT")
                {
                   
                    // Only a leading "-" gives the down colour, so zero is painted in the up
                    // colour.
                    if (val.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                }
                if (IndxName == "INDEX_CHANGE_PERCENT")
                {
                    val = val + "%";
                }
                e.CellValue = val;
                return;
            }

            string function = Functions[e.Row];

            // These parse on every computed row, not only RANGE. A stored value that is not
            // numeric is taken as 0.
            float indH, indL;
            float.TryParse(Data.Index.Value(position, "INDEX_HIGH"), out indH);
            float.TryParse(Data.Index.Value(position, "INDEX_LOW"), out indL);

			// This case shows the stored high and low text as it is, not the parsed floats.
			if (function.Equals("INDEX_HIGH / INDEX_LOW"))
			{
				e.CellValue = Data.Index.Value(position, "INDEX_HIGH") + " / " + Data.Index.Value(position, "INDEX_LOW");
				return;
			}
            else if (function.Equals("RANGE"))
            {
                // Both bounds must be non-zero, which also keeps the division by indL defined.
                // With a high of 110 and a low of 100, the cell reads "10.00 (10.00%)", which is
                // the range as a percentage of the low.
                if (indH != 0 && indL != 0)
                {
                    float rangeVal = (indH - indL);
                    float rPer = ((indH - indL) / indL) * 100;
                    e.CellValue = rangeVal.ToString("N2") + " (" + rPer.ToString("N2") + "%)";
                    return;
                }
                else
                {
                    e.CellValue = "NA";
                    return;
                }
            }
            else if (function.Equals("52WKHIGH"))
            {
                string hi = ExData.LiveScannerData.GetW52High(name);
                // A 52-week high of "-" is shown as "NA", whereas a 52-week low of "-" in the next
                // case is shown unchanged.
                if (hi == "-")
                {
                    e.CellValue = "NA";
                    return;
                }
                e.CellValue = hi + " / " + GetDateFormat(ExData.LiveScannerData.GetW52HighDate(name));
                return;

            }
            else if (function.Equals("52WKLOW"))
            {
                string lo = ExData.LiveScannerData.GetW52Low(name);
                if (lo == "-")
                {
                    e.CellValue = lo;
                    return;
                }
                e.CellValue = lo + " / " + GetDateFormat(ExData.LiveScannerData.GetW52LowDate(name));
                return;
            }
            else if (function.Equals("ALLTIMEHIGH"))
            {
                // All-time figures and moving averages are shown as returned, with no check for
                // missing values.
                e.CellValue = ExData.LiveScannerData.GetAllTimeHigh(name) + " / " +
                    this.GetDateFormat(ExData.LiveScannerData.GetAllTimeHighDate(name));
                return;
            }
            else if (function.Equals("ALLTIMELOW"))
            {
                e.CellValue = ExData.LiveScannerData.GetAllTimeLow(name) + " / " +
               this.GetDateFormat(ExData.LiveScannerData.GetAllTimeLowDate(name));
                return;
            }
            else if (function.Equals("MA14/50DAYS"))
            {
                e.CellValue = ExData.LiveScannerData.GetMovingAvg(name, 14) + " / " +
                    ExData.LiveScannerData.GetMovingAvg(name, 50);
                return;
            }
            else if (function.Equals("MA100/200DAYS"))
            {
                e.CellValue = ExData.LiveScannerData.GetMovingAvg(name, 100) + "  / " +
                    ExData.LiveScannerData.GetMovingAvg(name, 200);
                return;
            }
            else if (function.Equals("ONE_YER_RET"))
            {
                string ONE_YER_RET = ExData.LiveScannerData.GetOYReturn(name);
				// As with the change rows, only a leading "-" gets the down colour, and "%" is
				// appended whatever the text.
				if (ONE_YER_RET.StartsWith("-"))
				{
					e.TextColor = TableDefaults.ChangeDownColor;
				}
				else
				{
					e.TextColor = TableDefaults.ChangeUpColor;
				}
                e.CellValue = ONE_YER_RET + "%";
                return;
            }
            else if (function.Equals("YER_TODATE_RET"))
            {
                string YER_TODATE_RET = ExData.LiveScannerData.GetYTDReturn(name);
				if (YER_TODATE_RET.StartsWith("-"))
				{
					e.TextColor = TableDefaults.ChangeDownColor;
				}
				else
				{
					e.TextColor = TableDefaults.ChangeUpColor;
				}
                e.CellValue = YER_TODATE_RET + "%";
            }
            else if (function.Equals("1MON INDEX HIGH / LOW"))
            {
                e.CellValue = ExData.LiveScannerData.Getidx1MonthHigh(name) + " / " + ExData.LiveScannerData.Getidx1MonthLow(name);
            }
            else if (function.Equals("1WK INDEX HIGH / LOW"))
            {
                // The one-week row is filled from the five-day high and low.
                e.CellValue = ExData.LiveScannerData.Getidx5DaysHigh(name) + " / " + ExData.LiveScannerData.Getidx5DaysLow(name);
            }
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
