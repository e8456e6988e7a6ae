/*
 * A user control that shows one index's snapshot as a headerless two-column table, with a label in
 * column 0 and a value in column 1 for each entry of Functions. The first seven rows read their
 * value straight from Data.Index by column name, and the rest are worked out from today's high and
 * low or fetched from LiveScannerData by the upper-cased index name. The constructor resolves that
 * name, calls Get52HighLowValue and then Init, which builds the table and subscribes to
 * "UpdateIndex". Each such event only repaints the table, so tbl_PaintCell works out every cell
 * again, and the subscription is dropped when the handle is destroyed.
 */
#region

using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using ExData;
using Strings;

#endregion

namespace Controls
{
    /// <summary>
    /// Holds per-sector counts, turnover, averages and scrip id lists; Mid and Sec are fixed at
    /// construction while the rest stay writable.
    /// </summary>
    public class SectorPerfData
    {
        public readonly string Sec;
        public readonly int Mid;
        public int Scrips;
        public int Adv;
        public int Dec;
        public int Unchg;
        public double To; //T.O in cr
        public double Achgpc;
        public double Advdecratio;
        public System.Collections.Generic.List<int> ScripList;
        public System.Collections.Generic.List<int> AdvancedList;
        public System.Collections.Generic.List<int> DeclinedList;
        public System.Collections.Generic.List<int> UnChangedList;

        /// <summary>
        /// Counters start at zero and the lists start empty rather than null, so callers can add to
        /// them at once.
        /// </summary>
        public SectorPerfData(int mid, string sec)
        {
            Mid = mid;
            Sec = sec;
            Scrips = Adv = Dec = Unchg = 0;
            To = Achgpc = Advdecratio = 0.0;

            ScripList = new System.Collections.Generic.List<int>();
            AdvancedList = new System.Collections.Generic.List<int>();
            DeclinedList = new System.Collections.Generic.List<int>();
            UnChangedList = new System.Collections.Generic.List<int>();
        }
    }

    public class SnapQuoteIDX : UserControl
    {
        public int mid;
        public int sid;
        private TableManager tm;
        public Table tbl;
        private string idx;

        /// <summary>
        /// Parallel to Functions by row: a non-empty entry names the Data.Index column shown for
        /// that row, and an empty entry sends the row to the computed branch of tbl_PaintCell. Row
        /// count comes from Functions.Length, so this array must be at least as long.
        /// </summary>
        private string[] Index =
        {
            "INDEX_CURRENTVALUE", "INDEX_CHANGE", "INDEX_CHANGE_PERCENT", "INDEX_INITIALVALUE",
            "INDEX_HIGH", "INDEX_LOW", "INDEX_LASTCLOSE", "", "", "", "", "", "", "", ""
        };

        /// <summary>
        /// Sets the row order; column 0 shows Strings.Get of each entry, and entries from the
        /// eighth on also pick which computed value column 1 shows.
        /// </summary>
        private string[] Functions =
        {
            "INDEX_CURRENTVALUE", "INDEX_CHANGE", "INDEX_CHANGE_PERCENT", "INDEX_INITIALVALUE",
            "INDEX_HIGH", "INDEX_LOW", "INDEX_LASTCLOSE", "52WKHIGH",
            "52WKLOW", "ALLTIMEHIGH", "ALLTIMELOW", "RANGE", "RANGEPER",
            "ONE_YER_RET", "YER_TODATE_RET"
        };

        /// <summary>
        /// Column ids are parsed with int.Parse in tbl_PaintCell, so any new column id must be
        /// numeric or "X".
        /// </summary>
        private TableColumn[] col =
        {
            new TableColumn("0", 160, 0, true, false),
            new TableColumn("1", 70, 1, true, false)
        };

        /// <summary>
        /// Row of this index in Data.Index, used for every Data.Index lookup, while LiveScannerData
        /// lookups use the name in idx.
        /// </summary>
        public int position;

        public SnapQuoteIDX(int t)
        {
            position = t;
            idx = Data.Index.Value(t, "INDEX_NAME");
            idx = idx.ToUpper();
            // The values fetched here are discarded; an empty name skips the calls.
            Get52HighLowValue(idx);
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
            tbl.PaintCell += tbl_PaintCell;
            tbl.RowCount = Functions.Length;
            Controls.Add(tbl.Grid);
            Dock = DockStyle.Fill;
            // Paired with the removal in OnHandleDestroyed so the event list does not keep calling
            // a disposed control.
            EventManager.Add("UpdateIndex", UpdateIndex);
        }


        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("UpdateIndex", UpdateIndex);
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// The event can arrive off the UI thread, so the repaint is marshalled with Invoke, and
        /// the early return keeps it from running a second time.
        /// </summary>
        private void UpdateIndex(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(delegate { tbl.InvalidateTable(); }));
                return;
            }
            tbl.InvalidateTable();
        }



        /// <summary>
        /// Turns a yyyyMMdd string into dd-MM-yyyy; empty text, "0.0" or anything shorter than
        /// eight characters gives "-", and characters past the eighth are ignored.
        /// </summary>
        private string GetDateFormat(string date)
        {
            if (date == "" || date.Length < 8 || date == "0.0")
            {
                return "-";
            }
            string yr = date.Substring(0, 4);
            string mn = date.Substring(4, 2);
            string dt = date.Substring(6, 2);
            return dt + "-" + mn + "-" + yr;
        }


        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Rows are never drawn as selected.
            e.Selected = false;

            if (e.ID == "X")
            {
                return;
            }

            // Column 0 holds the label only.
            if (int.Parse(e.ID) == 0)
            {
                e.CellValue = Strings.Strings.Get(Functions[e.Row]);
                return;
            }

            string requestedColName = Index[e.Row];
            if (requestedColName.Length > 0)
            {
                string rawVal = Data.Index.Value(position, requestedColName);
                double conVal;
                double.TryParse(rawVal, out conVal);

                if (requestedColName == "INDEX_CHANGE" || requestedColName == "INDEX_CHANGE_PERCENT")
                {
                    // Colour follows the raw text, so zero or any text without a leading minus
                    // counts as up.
                    if (rawVal.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }
                }

                if (requestedColName == "INDEX_CHANGE_PERCENT")
                {
                    // The percent sign is added after the colour check, which therefore still sees
                    // the bare number.
                    rawVal += "%";
                }

                e.CellValue = rawVal;
            }
            else
            {
                string reqFun = Functions[e.Row];
                float high;
                // Unparsable or missing values become 0, which sends both range rows to "NA".
                float.TryParse(Data.Index.Value(position, "INDEX_HIGH"), out high);
                float low;
                float.TryParse(Data.Index.Value(position, "INDEX_LOW"), out low);

                if (reqFun.Equals("RANGE"))
                {
                    if (high != 0 && low != 0)
                    {
                        float ran = high - low;
                        e.CellValue = ran.ToString("N2");
                    }
                    else
                    {
                        e.CellValue = "NA";
                    }
                }
                else if (reqFun.Equals("RANGEPER"))
                {
                    if (high != 0 && low != 0)
                    {
                        // Range as a percentage of the low, e.g. high 110 and low 100 give 10 /
                        // 100 * 100 = 10.00%.
                        float ran = (high - low) / low * 100;
                        e.CellValue = ran.ToString("N2") + "%";
                    }
                    else
                    {
                        e.CellValue = "NA";
                    }
                }
                else if (reqFun.Equals("52WKHIGH"))
                {
                    string high52 = LiveScannerData.GetW52High(idx);
                    // A "-" value shows "NA" and skips the date lookup.
                    if (high52 == "-")
                    {
                        e.CellValue = "NA";
                        return;
                    }
                    e.CellValue = high52 + " / " + GetDateFormat(LiveScannerData.GetW52HighDate(idx));
                }
                else if (reqFun.Equals("52WKLOW"))
                {
                    string low52 = LiveScannerData.GetW52Low(idx);
                    if (low52 == "-")
                    {
                        e.CellValue = "NA";
                        return;
                    }

                    e.CellValue = low52 + " / " + GetDateFormat(LiveScannerData.GetW52LowDate(idx));
                }
                else if (reqFun.Equals("ALLTIMEHIGH"))
                {
                    // Unlike the 52-week rows there is no "-" check, so whatever text is returned
                    // is shown with its date.
                    e.CellValue = LiveScannerData.GetAllTimeHigh(idx) + " / " +
                                  GetDateFormat(LiveScannerData.GetAllTimeHighDate(idx));
                }
                else if (reqFun.Equals("ALLTIMELOW"))
                {
                    e.CellValue = LiveScannerData.GetAllTimeLow(idx) + " / " +
                                  GetDateFormat(LiveScannerData.GetAllTimeLowDate(idx));
                }
                else if (reqFun.Equals("ONE_YER_RET"))
                {
                    string oyr = LiveScannerData.GetOYReturn(idx);
                    // Same sign rule as the change rows, with the percent sign added after the
                    // check.
                    if (oyr.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }

                    e.CellValue = oyr + "%";
                }
                else if (reqFun.Equals("YER_TODATE_RET"))
                {
                    string ytd = LiveScannerData.GetYTDReturn(idx);
                    if (ytd.StartsWith("-"))
                    {
                        e.TextColor = TableDefaults.ChangeDownColor;
                    }
                    else
                    {
                        e.TextColor = TableDefaults.ChangeUpColor;
                    }

                    e.CellValue = ytd + "%";
                }
            }
        }

        /// <summary>
        /// Calls both 52-week getters for the name and ignores their results; an empty name makes
        /// no call.
        /// </summary>
        private void Get52HighLowValue(string tok)
        {
            if (tok == "")
            {
                return;
            }

            LiveScannerData.GetW52High(tok);
            LiveScannerData.GetW52Low(tok);
        }
    }
}
