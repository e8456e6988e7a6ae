/*
 * Shows, for each index of the chosen market, the last close and the change over a week, a month,
 * three months, six months and a year, using a compressed text file per market ID in the all-users
 * data folder. Choosing a market clears the lists (Intdata), reads and splits the file
 * (InitITEMS), fills parallel lists from its data lines (idxProcess), then resizes and repaints
 * the grid (RefreshTable). Cell text is never stored: TIdx_PaintCell works it out on each paint
 * from the current EOD close and the stored past close, and OnCopyExcel repeats that work to write
 * a tab-separated file. cbocri switches between percent and absolute change, and changing it only
 * triggers a repaint.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Core.Table;
using AppLogs;
using Strings;
using System.IO;
using X.Pack;
using Core;
using System.Text;
using System.Runtime.CompilerServices;
using Images;
using System.Linq;
namespace Controls
{
    public partial class IdxHis : WndFrame
    {
        /// <summary>
        /// Decompressed file split into lines; element 0 is the date header and later elements are
        /// comma-separated index rows.
        /// </summary>
        private string[] _desc;
        /// <summary>
        /// Header fields; the first six fill lbldate as the close date followed by the five
        /// reference dates.
        /// </summary>
        private string[] _date;
        /// <summary>
        /// Becomes true only after the file was read, decompressed and split; InitITEMS returns it.
        /// </summary>
        private bool _isfile;
        private Core.Table.TableManager _tmIdx;
        private Core.Table.Table _idx;
        /// <summary>
        /// These five lists hold past closes as strings and run parallel to _idxname, so entry i of
        /// each belongs to the index named _idxname[i].
        /// </summary>
        private List<string> _liDataW;
        private List<string> _liDataM;
        private List<string> _liData3M;
        private List<string> _liData6M;
        private List<string> _liData1Y;
        private List<string> _idxname;
        /// <summary>
        /// Same list object as _idxname once RefreshTable has run; it stays null until then, and
        /// TIdx_PaintCell uses it as its guard.
        /// </summary>
        private List<string> _idxcount;
        /// <summary>
        /// Market ID of the current cbomkt selection, used for the file name and every EODDatas
        /// lookup.
        /// </summary>
        private int _mid;

        private readonly string _path = LoginManager.AllUsersPath + @"\Data\";

        /// <summary>
        /// Column IDs here must match the cases in TIdx_PaintCell; IDs starting with "er" are the
        /// change columns that get coloured, and this order is also the order of the exported
        /// header.
        /// </summary>
        private readonly TableColumn[] _col = { new TableColumn("INDEX_NAME", 120, 0, true, false),
                                                   new TableColumn("INDEX_LASTCLOSE", 70, 1, true, true),
                                                   new TableColumn("er_1_week", 68, 2, true, true),
                                                   new TableColumn("er_1_month", 68, 3, true, true),
                                                   new TableColumn("er_3months", 68, 4, true, true),
                                                   new TableColumn("er_6months", 68, 5, true, true),
                                                   new TableColumn("er_1year", 65, 6, true, true),
                                               };
         

        public IdxHis()
        {
            InitializeComponent();
            TableCreation();
            ComboLoad();
        }


        public IdxHis(bool idxdt)
        {
            InitializeComponent();
            TableCreation();
            ComboLoad();
        }

        private void Intdata()
        {
            _liDataW = new List<string>();
            _liDataM = new List<string>();
            _liData3M = new List<string>();
            _liData6M = new List<string>();
            _liData1Y = new List<string>();
            _idxname = new List<string>();
        }

        /// <summary>
        /// Must run after InitializeComponent because it fills panel1 and pnlhelp; the table
        /// manager is keyed by the class name, the grid goes into panel1 and a help button goes
        /// into pnlhelp.
        /// </summary>
        private void TableCreation()
        {
            _tmIdx = TableManagers.Get(GetType().Name);
            _idx = new Core.Table.Table(_tmIdx, _col);
            _idx.IsDragDropEnable = true;
            ToolBarVisible = false;
            _idx.PaintCell += TIdx_PaintCell;




            panel1.Controls.Add(_idx.Grid);

            ToolStripButton tb;
           

            CToolStrip tstrip = new CToolStrip();
            tb = new ToolStripButton(Images.Images.Get("HELP"));
            tb.ToolTipText = Strings.Strings.Get("HELP");


            tb.ToolTipText = Strings.Strings.Get("HELP");
            tb.Click += new EventHandler(tb_Click);

            tstrip.Items.Add(tb);
            tstrip.BackColor = System.Drawing.Color.Transparent;
            tstrip.GripStyle = ToolStripGripStyle.Hidden;
            tstrip.Cursor = Cursors.Hand;
            pnlhelp.Controls.Add(tstrip);
            tstrip.Anchor = AnchorStyles.Right;

        }
        /// <summary>
        /// Opens the "IPF" menu link with Process.Start; a missing key or an empty link does
        /// nothing.
        /// </summary>
        void tb_Click(object sender, EventArgs e)
        {
            if (FeatureMaster.MenuLinks.ContainsKey("IPF"))
            {

                string link = FeatureMaster.MenuLinks["IPF"];
                if (link == "")
                    return;
                System.Diagnostics.Process.Start(link);
            }

        }


        /// <summary>
        /// Setting cbomkt.SelectedIndex raises cboperiod_SelectedIndexChanged, which loads the
        /// data; the default exchange index is used only when it is below the item count, and
        /// otherwise no market is loaded. Setting cbocri afterwards triggers a repaint, or nothing
        /// if no lists exist yet.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (cbomkt.Items.Count > LoginManager.SetDefaultExchangeID)
                cbomkt.SelectedIndex = LoginManager.SetDefaultExchangeID;
            cbocri.SelectedIndex = 0;
            if (FeatureMaster.AcceptedSilent("IDXCOPYTOEXCEL"))
                LoadXl();


            Logs.WriteFeatureCount("IDXPERF");
        }

        /// <summary>
        /// Adds the copy-to-Excel button to pnlImage; OnLoad calls it only when the IDXCOPYTOEXCEL
        /// feature is accepted.
        /// </summary>
        private void LoadXl()
        {
            CToolStrip tstrip = new CToolStrip();
            ToolStripButton tb = new ToolStripButton(Images.Images.Get("COPYTOEXCEL"));
            tb.ToolTipText = Strings.Strings.Get("COPYTOEXCEL");
            tb.Click += OnCopyExcel;
            tstrip.Items.Add(tb);
            tstrip.BackColor = Color.Transparent;
            tstrip.GripStyle = ToolStripGripStyle.Hidden;
            tstrip.Cursor = Cursors.Hand;
            pnlImage.Controls.Add(tstrip);

        }
        /// <summary>
        /// Writes the grid as tab-separated text: a header from each column's HeaderText, then one
        /// row per entry in _idxname, with every value computed as TIdx_PaintCell does.
        /// </summary>
        private void OnCopyExcel(object sender, EventArgs e)
        {
             if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.AddExtension = true;
            dialog.Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt";
            if (dialog.ShowDialog() != DialogResult.OK) return;
            string filename = dialog.FileName;
            if (filename.Trim() == "") return;

            string csv = "";
            StringBuilder sb = new StringBuilder();
            // Aggregate appends a tab after every header, including the last one.
            csv = _col.Aggregate(csv, (current, t) => current + t.HeaderText + "\t");

            for (int i = 0; i < _idxname.Count; i++)
            {
                // The close comes from the EOD store and is formatted with two decimals, or "0"
                // when the index has no data.
                var data = ExData.EODDatas.Get(_mid, _idxname[i]);
                string close = data != null ? data.close.ToString("F2") : "0";
                string col = _idxname[i] + "\t" + close + "\t";

                // A zero past close writes NA and avoids division by zero. Example: close 110.00
                // and week value 100 give ert1 "10.00" and "10.00 %" in percent mode. The percent
                // uses the difference already rounded to N2. A cbocri index other than 0 or 1 adds
                // nothing for the column.
                if (float.Parse(_liDataW[i]) != 0)
                {
                    string ert1 = (float.Parse(close) - float.Parse(_liDataW[i])).ToString("N2");
                    switch (cbocri.SelectedIndex)
                    {
                        case 0:
                            col = col + ((float.Parse(ert1) / float.Parse(_liDataW[i])) * 100).ToString("N2") + " %" + "\t";
                            break;
                        case 1:
                            col = col + ert1 + "\t";
                            break;
                    }
                }
                else col = col + "NA" + "\t";

                if (float.Parse(_liDataM[i]) != 0)
                {
                    string ert2 = (float.Parse(close) - float.Parse(_liDataM[i])).ToString("N2");
                    switch (cbocri.SelectedIndex)
                    {
                        case 0:
                            col = col + ((float.Parse(ert2) / float.Parse(_liDataM[i])) * 100).ToString("N2") + " %" + "\t";
                            break;
                        case 1:
                            col = col + ert2 + "\t";
                            break;
                    }
                }
                else col = col + "NA" + "\t";

                if (float.Parse(_liData3M[i]) != 0)
                {
                    string ert3 = (float.Parse(close) - float.Parse(_liData3M[i])).ToString("N2");
                    switch (cbocri.SelectedIndex)
                    {
                        case 0:
                            col = col + ((float.Parse(ert3) / float.Parse(_liData3M[i])) * 100).ToString("N2") + " %" + "\t";
                            break;
                        case 1:
                            col = col + ert3 + "\t";
                            break;
                    }
                }
                else col = col + "NA" + "\t";

                if (float.Parse(_liData6M[i]) != 0)
                {
                    string ert4 = (float.Parse(close) - float.Parse(_liData6M[i])).ToString("N2");
                    switch (cbocri.SelectedIndex)
                    {
                        case 0:
                            col = col + ((float.Parse(ert4) / float.Parse(_liData6M[i])) * 100).ToString("N2") + " %" + "\t";
                            break;
                        case 1:
                            col = col + ert4 + "\t";
                            break;
                    }
                }
                else col = col + "NA" + "\t";

                if (float.Parse(_liData1Y[i]) != 0)
                {
                    string ert5 = (float.Parse(close) - float.Parse(_liData1Y[i])).ToString("N2");
                    switch (cbocri.SelectedIndex)
                    {
                        case 0:
                            col = col + ((float.Parse(ert5) / float.Parse(_liData1Y[i])) * 100).ToString("N2") + " %" + "\t";
                            break;
                        case 1:
                            col = col + ert5 + "\t";
                            break;
                    }
                }
                else col = col + "NA" + "\t";

                sb.AppendLine(col);
            }


            // Header line, CRLF, then the rows, each already ending in a tab and a line break.
            string output = csv + "\r\n" + sb.ToString();
            try
            {
                // FileMode.Create overwrites an existing file; Encoding.Unicode writes UTF-16 with
                // a byte order mark.
                using (var stream = new StreamWriter(new FileStream(filename, FileMode.Create, FileAccess.ReadWrite), System.Text.Encoding.Unicode))
                {
                    stream.Write(output);
                }
            }
            catch (Exception x)
            {
                Logs.Write(x);
                ConfirmBox.Show(x.Message);
            }
        }

        /// <summary>
        /// Item i in cbomkt is the market of UC.GetBrokerMktID(i), and InitITEMS relies on that by
        /// mapping SelectedIndex back through the same call. cbocri index 0 means percent and 1
        /// means absolute change, matching the switch cases.
        /// </summary>
        private void ComboLoad()
        {
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                cbomkt.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));

            }
            cbocri.Items.Add("By Change %");
            cbocri.Items.Add("By Change");



        }


        /// <summary>
        /// Called for each cell as it is drawn; it returns early, leaving the cell unset, until
        /// lists exist and while the row is out of range for them.
        /// </summary>
        private void TIdx_PaintCell(PaintCellArgs e)
        {
            if (_idxcount == null) return;
            if (_idxcount.Count <= 0 || e.Row >= _idxcount.Count || e.Row >= _idxname.Count) return;


            string value = "";

            // Looked up on every paint, so the close and the changes follow the live EOD data
            // without reloading the file.
            var data = ExData.EODDatas.Get(_mid, _idxname[e.Row]);
            string close = data != null ? data.close.ToString("F2") : "0";

            switch (e.ID)
            {
                case "INDEX_NAME":
                    value = _idxname[e.Row];
                    break;
                case "INDEX_LASTCLOSE":
                     value = close;
                    break;
                case "er_1_week":
                    if (float.Parse(_liDataW[e.Row]) != 0)
                    {
                        string ert1 = (float.Parse(close) - float.Parse(_liDataW[e.Row])).ToString("N2");
                        switch (cbocri.SelectedIndex)
                        {
                            case 0:
                                value = ((float.Parse(ert1) / float.Parse(_liDataW[e.Row])) * 100).ToString("N2") + " %";
                                break;
                            case 1:
                                value = ert1;
                                break;
                        }
                    }
                    else
                        value = "NA";
                    break;
                case "er_1_month":
                    if (float.Parse(_liDataM[e.Row]) != 0)
                    {
                        string ert2 = (float.Parse(close) - float.Parse(_liDataM[e.Row])).ToString("N2");
                        switch (cbocri.SelectedIndex)
                        {
                            case 0:
                                value = ((float.Parse(ert2) / float.Parse(_liDataM[e.Row])) * 100).ToString("N2") + " %";
                                break;
                            case 1:
                                value = ert2;
                                break;
                        }
                    }
                    else
                        value = "NA";
                    break;
                case "er_3months":
                    if (float.Parse(_liData3M[e.Row]) != 0)
                    {
                        string ert3 = (float.Parse(close) - float.Parse(_liData3M[e.Row])).ToString("N2");
                        switch (cbocri.SelectedIndex)
                        {
                            case 0:
                                value = ((float.Parse(ert3) / float.Parse(_liData3M[e.Row])) * 100).ToString("N2") + " %";
                                break;
                            case 1:
                                value = ert3;
                                break;
                        }
                    }
                    else
                        value = "NA";
                    break;
                case "er_6months":
                    if (float.Parse(_liData6M[e.Row]) != 0)
                    {
                        string ert4 = (float.Parse(close) - float.Parse(_liData6M[e.Row])).ToString("N2");
                        switch (cbocri.SelectedIndex)
                        {
                            case 0:
                                value = ((float.Parse(ert4) / float.Parse(_liData6M[e.Row])) * 100).ToString("N2") + " %";
                                break;
                            case 1:
                                value = ert4;
                                break;
                        }
                    }
                    else
                        value = "NA";
                    break;
                case "er_1year":
                    if (float.Parse(_liData1Y[e.Row]) != 0)
                    {
                        string ert5 = (float.Parse(close) - float.Parse(_liData1Y[e.Row])).ToString("N2");
                        switch (cbocri.SelectedIndex)
                        {
                            case 0:
                                value = ((float.Parse(ert5) / float.Parse(_liData1Y[e.Row])) * 100).ToString("N2") + " %";
                                break;
                            case 1:
                                value = ert5;
                                break;
                        }

                    }
                    else
                        value = "NA";
                    break;
            }

            // Change cells starting with "-" get the down colour, and those not starting with
            // "0.00" get the up colour. "0.00 %" keeps the default. "NA" first matches the up
            // branch and is then reset to ItemsColor.
            if (e.ID.StartsWith("er"))
            {
                if (value.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!value.StartsWith("0.00"))
                    e.TextColor = TableDefaults.ChangeUpColor;

                if (value.StartsWith("NA"))
                    e.TextColor = TableDefaults.ItemsColor;
            }

            e.CellValue = value;

        }
        /// <summary>
        /// Runs on each market change in this order: clear the lists, load the file, parse the
        /// rows. RefreshTable runs even when loading fails, so the grid then shows zero rows.
        /// </summary>
        private void cboperiod_SelectedIndexChanged(object sender, EventArgs e)
        {
            Intdata();
            if (InitITEMS())
                idxProcess();

            RefreshTable();
        }



        /// <summary>
        /// Points _idxcount at the current name list, sets the row count from it and repaints,
        /// which recomputes every cell.
        /// </summary>
        private void RefreshTable()
        {
            _idxcount = _idxname;
            _idx.RowCount = _idxcount.Count;
            _idx.InvalidateTable();
        }
        private void idxProcess()
        {
            try
            {
                for (int i = 0; i < _desc.Length; i++)
                {
                    if (i != 0)
                    {
                        var fields = _desc[i].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                        if (fields.Length >= 6 && ExData.EODDatas.Get(_mid, fields[0]) != null)
                        {
                            _idxname.Add(fields[0]);
                            _liDataW.Add(fields[1]);
                            _liDataM.Add(fields[2]);
                            _liData3M.Add(fields[3]);
                            _liData6M.Add(fields[4]);
                            _liData1Y.Add(fields[5]);
                        }
                    }

                }
            }

            catch (Exception x)
            {
                Logs.Write(x);
            }
        }

       

        /// <summary>
        /// Maps the combo selection to a market ID and shows a message for an inactive market,
        /// clearing lbldate and returning false. A missing file also returns false but leaves
        /// lbldate as it was. The file holds compressed text split on CRLF, and its first line
        /// feeds the date label.
        /// </summary>
        private bool InitITEMS()
        {
            _isfile = false;

            _mid = UC.GetBrokerMktID(cbomkt.SelectedIndex);
            string stemp = UC.GetMarketName(_mid);
            if (!UC.IsActiveMarket(_mid))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + stemp + " " + Strings.Strings.Get("XCH"));
                lbldate.Text = "";
                return _isfile;
            }
            string pCombinedPath = _path + _mid + ".Idxpf.txt";

            if (!File.Exists(pCombinedPath)) return _isfile;
            try
            {
                string desc = Compression.Decompress(File.ReadAllBytes(pCombinedPath));

                // An empty or whitespace-only result counts as no file.
                if (desc == null || desc.Trim() == "") return _isfile;

                _desc = desc.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                _date = _desc[0].Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                _isfile = true;
                if (_date.Length >= 6)
                {
                    lbldate.Text = "Close: " + _date[0] + "   1Wk: " + _date[1] + "   1M: " + _date[2] + "   3M: " + _date[3] + "    6M: " + _date[4] + "    1Yr: " + _date[5];
                }
                else lbldate.Text = "";
            }
            catch (Exception x)
            {
                Logs.Write(x);
                return _isfile;
            }
            return _isfile;
        }

        /// <summary>
        /// Values are computed at paint time, so changing the mode only needs a repaint; before the
        /// first market load _idxname is null and nothing happens.
        /// </summary>
        private void cbocri_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_idxname == null) return;
            RefreshTable();
        }
    }
}
