/*
 * Shows a per-market table of listings built from two compressed, tab-separated text files under
 * the all-users Data folder. Choosing a market in the combo box runs Loaddata, which builds one
 * IPOData record per symbol token from "<mid>.IPOURL.txt". Replace then fills price-variation
 * fields from "<mid>.IPO.txt" and rebuilds Token, the row order, from tokens found in both files.
 * Paint, selection and double-click handlers turn a row index into a token through Token and read
 * its record from IPOdata. Column sorting reorders Token in place. The chosen market is saved to
 * Store when the handle is destroyed and restored by Setcontrols on load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using ExData;
using Symbols;
using WL;
using X.Pack;


namespace Controls
{
    public class Ipo : Core.WndFrame
    {
        private IContainer components = null;
        /// <summary>
        /// Built once, when the class is first used; for example, market 1 reads
        /// "...\Data\1.IPOURL.txt" and "...\Data\1.IPO.txt".
        /// </summary>
        private static string path = LoginManager.AllUsersPath + @"\Data\";
        /// <summary>
        /// Row n of the grid shows Token[n]; only tokens accepted by Replace appear here.
        /// </summary>
        private List<int> Token;
        /// <summary>
        /// Keyed by symbol token; it can hold records that Replace did not add to Token.
        /// </summary>
        private Dictionary<int, IPOData> IPOdata;
        /// <summary>
        /// Market ID of the selected combo entry, set before Loaddata and Replace run, which both
        /// build file names from it.
        /// </summary>
        private int mid = 0;
        /// <summary>
        /// Sort column ID and sort order, copied from the table in Tbl_SortColumn because
        /// Compareall reads these fields rather than parameters; so below zero gives ascending
        /// order.
        /// </summary>
        string sc = "";
        private int so;
        private Core.Table.TableManager tm;
        /// <summary>
        /// These IDs are matched as literal strings in Tbl_PaintCell and Compareall, so renaming
        /// one means changing it there too.
        /// </summary>
        private TableColumn[] col = {
                                        new TableColumn("COMPANYNAME", 120,0,true,false),
                                        new TableColumn("LISTINGDATE", 85,1,true,true),
                                        new TableColumn("TIMESOVERSUB",40,2,true,true),
                                        new TableColumn("OFFERPRICE", 65,3, true,true),
                                        new TableColumn("LISTINGOPEN", 65,4,true,true),
                                        new TableColumn("LTCLOSINGPRICE", 65,5,true,true),
                                        new TableColumn("VARPEROFFER", 65,6,true,true),
                                        new TableColumn("VARPERLIST", 65,7,true,true),
                                        new TableColumn("HIGHFROMLLISTDATE",65,8, true,true),
                                        new TableColumn("LOWFROMLIST",65,9, true,true)
                                    };

        private Core.Table.Table Tbl;
        private Sorter st;
        private SymCMenu cMenuSym = new SymCMenu();
        /// <summary>
        /// -1 means no row has been chosen yet, and tbl_gotfocus then falls back to row 0.
        /// </summary>
        private int RowIndex = -1;
        private int marketcount = 0;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CPanel panel1;
        private System.Windows.Forms.ComboBox cboxch;
        private Core.CLabel label1;

        public Ipo()
        {
            // The combo is filled before the table is created, but no item is selected yet, so the
            // first data load waits for Setcontrols in OnLoad.
            InitializeComponent();
            Token = new List<int>();
            IPOdata = new Dictionary<int, IPOData>();
            st = new Sorter();
            LoadCombox();
            TableCreation();
            ToolBarContainer.Visible = false;
        }

        private void LoadCombox()
        {
            cboxch.Items.Clear();
            marketcount = UC.GetBrokerMktCount();
            // A broker count of 3 lists only the first two markets, at broker indices 0 and 1.
            if (marketcount == 3)
                marketcount = UC.GetBrokerMktCount() - 1;
            for (int i = 0; i < marketcount; i++)
            {
                // Combo index i stands for broker market index i, which
                // cboxch_SelectedIndexChanged relies on when it calls GetBrokerMktID.
                cboxch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)).ToString());
            }
        }

        private void TableCreation()
        {
            // The table manager is looked up by the type name "Ipo".
            tm = Core.Table.TableManagers.Get(GetType().Name);
            Tbl = new Core.Table.Table(tm, col);
            Tbl.PaintCell += new Core.Table.Table.OnPaintCell(Tbl_PaintCell);
            Tbl.DoubleClick += new Core.Table.Table.OnCellDoubleClick(Tbl_DoubleClick);
            Tbl.SortColumn += new Core.Table.Table.OnSortColumn(Tbl_SortColumn);
            Tbl.RowSelectionChanged += new Core.Table.Table.OnRowSelectionChanged(Tbl_RowSelectionChanged);
            Tbl.Grid.GotFocus += new EventHandler(tbl_gotfocus);
            Tbl.AllowRowSelect = true;
            Tbl.ContextMenuStripRow = cMenuSym.MkMenu(true);

            // panel1 spans both layout columns below the combo row, so the grid takes the rest of
            // the control.
            panel1.Controls.Add(Tbl.Grid);
        }

        /// <summary>
        /// Clears the selection and reselects the remembered row, or row 0. With no rows it resets
        /// the selected token to 0 on the table and in LoginManager. It is also called directly,
        /// with null arguments, after a market change.
        /// </summary>
        private void tbl_gotfocus(object sender, EventArgs e)
        {
            Tbl.ClearSelection(Tbl);
            if (Tbl.Grid.Rows.Count > 0)
            {
                if (RowIndex >= 0)
                    Tbl.Grid.Rows[RowIndex].Selected = true;
                else
                    Tbl.Grid.Rows[0].Selected = true;
            }
            else
            {
                Tbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }
        }

        private void Tbl_RowSelectionChanged(int rowIndex)
        {
            // Returns when no row is given or the list is empty.
            if (rowIndex < 0 || Token.Count < 1) return;
            int token = Token[rowIndex];
            RowIndex = rowIndex;
            cMenuSym.selectedToken = token;

            Tbl.selectedToken = token;
            //To clear other selected rows
            if (rowIndex > 0)
            { Tbl.ClearSelection(Tbl); }
            //As per mutiple window code, if one window is selected the symbol is updating in all the wondows

            EventManager.Invoke("SymbolChanged", cMenuSym.selectedToken);
            LoginManager.LastTokenSelected = token;
        }

        private void Tbl_DoubleClick(int rowIndex)
        {
            // A double-click opens the detailed view for that row's token, but only when the
            // "DETAILEDQUOTE" feature is accepted; the window uses its stored bounds.
            if (rowIndex < 0) return;
            int token = Token[rowIndex];

            if (!FeatureMaster.Accepted("DETAILEDQUOTE"))
                return;

            Core.WorkSpace.Manager.Create("FrmCTXDetailedView", token, WindowsBound.Get("FrmCTXDetailedView"));
        }

        private void Tbl_SortColumn()
        {
            Sorter sorter = new Sorter();
            // A null sort column leaves Token as it is.
            this.sc = Tbl.SortColumnId;
            if (this.sc == null)
            {
                return;
            }

            this.so = Tbl.SortOrderColumn;
            // Only Token is reordered; IPOdata is untouched, so later row indices map to the new
            // order.
            sorter.InsertionSort(Token, Compareall);
        }

        public override bool Accept(IEventSource eventSrc) { return true; }
        public override bool Accept(object args) { return true; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Setcontrols();
            // Runs after Setcontrols, so the first data load happens before the feature count is
            // logged.
            Logs.WriteFeatureCount("IPOPERF");
        }

        private void Setcontrols()
        {
            // Store "IPO" holds a comma-separated string whose first entry is the market name
            // saved in OnHandleDestroyed.
            string wl = Store.Get("IPO");
            // The default exchange index is used only if the combo has that many items. For
            // example, 2 items and a default of 2 give index 0. Setting the index fires
            // cboxch_SelectedIndexChanged, which loads the data.
            if (cboxch.Items.Count > LoginManager.SetDefaultExchangeID)
            {
                cboxch.SelectedIndex = LoginManager.SetDefaultExchangeID;
            }
            else
            {
                cboxch.SelectedIndex = 0;
            }
            if (string.IsNullOrEmpty(wl)) return;
            string[] sp = wl.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
            if (sp.Length < 1) return;
            // The names are compared without regard to case. The item is reassigned only when the
            // saved market differs, which starts a second load for that market.
            if (cboxch.SelectedItem.ToString().ToUpper() != sp[0].ToUpper())
                cboxch.SelectedItem = sp[0];
        }

        private void cboxch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 when the selection has been cleared.
            if (cboxch.SelectedIndex < 0) return;
            int index = cboxch.SelectedIndex;
            mid = UC.GetBrokerMktID(cboxch.SelectedIndex);


            string market = UC.GetMarketName(mid);
            // For a market that is not active, it shows a message, empties both collections,
            // blanks the date and sets the row count to 0.
            if (!UC.IsActiveMarket(mid))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + market + " " + Strings.Strings.Get("XCH"));
                IPOdata.Clear();
                Token.Clear();
                label1.Text = "Date : --/--/--";
                Tbl.RowCount = Token.Count;
                Tbl.InvalidateTable();
                return;
            }
            // Loaddata must run before Replace, since Replace keeps only tokens already present in
            // IPOdata. Loaddata reads the file named by the field mid, set above.
            Loaddata(index);
            Replace(mid);
            // The label shows the date returned by LoginManager.GetLTDateFromServer for this
            // market.
            label1.Text = "Date : " + LoginManager.GetLTDateFromServer(mid).ToString("dd/MM/yyyy");
            Tbl.RowCount = Token.Count;
            Tbl.InvalidateTable();
            // Selecting row 0 publishes the first token, and the focus handler then highlights the
            // row.
            Tbl_RowSelectionChanged(0);
            tbl_gotfocus(null, null);
        }

        private void Loaddata(int t)
        {
            try
            {
                // Both collections are cleared first, so a missing or unreadable file leaves an
                // empty table; the exception is logged and not rethrown.
                IPOdata.Clear();
                Token.Clear();
                
                string text = Compression.Decompress(File.ReadAllBytes(path + mid + ".IPOURL.txt"));
                if (text.Trim() == "")
                {
                    return;
                }

                string s = "";
                using (StringReader sr = new StringReader(text))
                {
                    while ((s = sr.ReadLine()) != null)
                    {
                        // Each line is split on tabs, and lines with fewer than 14 fields are
                        // skipped. Field 0 is the symbol name turned into a token. For a duplicate
                        // token the first line wins, and every unresolved name falls on the one
                        // key its token value gives.
                        string[] header = s.Split(new string[] { "\t" }, StringSplitOptions.None);
                        if (header.Length >= 14)
                        {
                            int token = GetToken(mid, header[0]);
                            if (!IPOdata.ContainsKey(token))
                            {
                                IPOdata.Add(token, new IPOData(header[0], header[1], header[2], header[3], header[4], header[5], header[6], header[7], header[8], header[9], header[10], header[11], header[12], header[13]));
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Default row order from Replace. Listing dates are read as integers, for example
        /// 20210315, and unparsable dates count as 0. It returns q.CompareTo(p), the reverse of the
        /// natural date order: x = 20210315 and y = 20200101 give -1.
        /// </summary>
        int Compare(int x, int y)
        {
            int.TryParse(IPOdata[x].Listingdate, out int p);
            int.TryParse(IPOdata[y].Listingdate, out int q);
            int.TryParse(q.CompareTo(p).ToString(), out int i);
            return i;
        }

        /// <summary>
        /// LISTINGDATE uses float.Parse, which throws on a date that is not a number. The VARPER
        /// columns fall back to 0 when parsing fails, and COMPANYNAME compares symbol names. Any
        /// other column leaves p and q at 0, so all rows compare equal. With so below zero the
        /// order is natural, otherwise reversed; for example, p = 1.5 and q = -2 with so = -1
        /// return 1.
        /// </summary>
        private int Compareall(int x, int y)
        {
            float p = 0; float q = 0;
            string name = "";
            string name1 = "";
            if (this.sc == "LISTINGDATE")
            {
                p = float.Parse(IPOdata[x].Listingdate);
                q = float.Parse(IPOdata[y].Listingdate);
            }
            else if (this.sc == "VARPEROFFER")
            {
                float.TryParse(IPOdata[x].varperofferprice, out p);
                float.TryParse(IPOdata[y].varperofferprice, out q);
            }
            else if (sc == "VARPERLIST")
            {
                float.TryParse(IPOdata[x].varperlistprice, out p);
                float.TryParse(IPOdata[y].varperlistprice, out q);

            }
            else if (this.sc == "COMPANYNAME")
            {
                name = Symbols.Symbols.Name(x);
                name1 = Symbols.Symbols.Name(y);
                if (so < 0)
                {
                    return name.CompareTo(name1);
                }

                return name1.CompareTo(name);

            }
            if (so < 0)
            {
                return p.CompareTo(q);

            }
            return q.CompareTo(p);
        }

        private void Replace(int mid)
        {
            // A missing or blank file returns early and leaves Token empty, as Loaddata left it.
            string path1 = path + mid + ".IPO.txt";
            if (!File.Exists(path1)) return;
            string text = Compression.Decompress(File.ReadAllBytes(path1));
            if (text.Trim() == "")
            {
                return;
            }

            Token.Clear();
            using (StringReader sr = new StringReader(text))
            {
                string s = "";
                while ((s = sr.ReadLine()) != null)
                {
                    string[] dataArray = s.Split('\t');
                    // Fields are name, high, low, variation from offer and variation from listing,
                    // plus an optional sixth, the closing price. A row is kept only when its token
                    // is positive and has a record from Loaddata.
                    if (dataArray.Length >= 5)
                    {
                        int x = GetToken(mid, dataArray[0]);
                        if (x > 0)
                        {
                            if (IPOdata.ContainsKey(x))
                            {
                                IPOdata[x].highfromlistdate = dataArray[1];
                                IPOdata[x].lowfromlistdate = dataArray[2];
                                IPOdata[x].varperofferprice = dataArray[3];
                                IPOdata[x].varperlistprice = dataArray[4];
                                if (dataArray.Length > 5)
                                    IPOdata[x].LTClosingprice = dataArray[5];
                                Token.Add(x);
                            }
                        }
                    }
                }
                Sorter sorter = new Sorter();
                // Token is sorted by Compare once filling is done, so each market change starts in
                // listing-date order rather than by the last chosen column.
                sorter.InsertionSort(Token, Compare);
            }
        }

        /// <summary>
        /// The token is looked up in the "EQ" series first and then in "BE" if the result is not
        /// positive; a null or empty name gives 0.
        /// </summary>
        private int GetToken(int mid, string p)
        {
            if (p == null || p == "") return 0;
            int token = Symbols.Symbols.Token(mid, p, "EQ");
            if (token <= 0) token = Symbols.Symbols.Token(mid, p, "BE");
            return token;
        }

        private void Tbl_PaintCell(PaintCellArgs e)
        {
            // Returns without a value when the row lies past the end of Token or the token has no
            // record.
            if (Token == null || Token.Count <= 0 || e.Row >= Token.Count) return;
            string Value = "";
            int s = Token[e.Row];
            if (!IPOdata.ContainsKey(s)) return;
            float val = 0;
            if (e.ID == "COMPANYNAME")
                Value = Symbols.Symbols.Name(s);
            else if (e.ID == "LISTINGDATE")
            {
                Value = getdateformat(IPOdata[s].Listingdate);
            }
            else if (e.ID == "LISTINGOPEN")
            {
                // Every price column follows one pattern: a zero or unparsable value is shown as
                // "-", and any other value with two decimals, so "123.456" becomes "123.46".
                float.TryParse(IPOdata[s].open, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }
            else if (e.ID == "LISTINGCLOSE")
            {
                float.TryParse(IPOdata[s].close, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }
            else if (e.ID == "LISTINGHIGH")
            {
                float.TryParse(IPOdata[s].high, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }
            else if (e.ID == "LISTINGLOW")
            {
                float.TryParse(IPOdata[s].low, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }
            else if (e.ID == "CLOSEDATE")
            {
                Value = getdateformat(IPOdata[s].closedate);

            }
            else if (e.ID == "TIMESOVERSUB")
            {
                // The oversubscription figure is shown as the raw text from the file.
                Value = IPOdata[s].timeoversub;
            }
            else if (e.ID == "OFFERPRICE")
            {
                float.TryParse(IPOdata[s].offerprice, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }
            else if (e.ID == "LTCLOSINGPRICE")
            {
                float.TryParse(IPOdata[s].LTClosingprice, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }

            else if (e.ID == "HIGHFROMLLISTDATE")
            {
                float.TryParse(IPOdata[s].highfromlistdate, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }
            else if (e.ID == "LOWFROMLIST")
            {
                float.TryParse(IPOdata[s].lowfromlistdate, out val);
                if (val == 0)
                    Value = "-";
                else
                    Value = val.ToString("F2");
            }

            else if (e.ID == "VARPEROFFER")
                Value = IPOdata[s].varperofferprice + "%";
            else if (e.ID == "VARPERLIST")
                Value = IPOdata[s].varperlistprice + "%";

            // A value starting with "-" gets the down color. Any value not starting with "0.00" or
            // "NA" gets the up color, and those two keep the default color. So "-3.2%" is down,
            // "12.5%" up and "0.00%" unchanged.
            if (e.ID.StartsWith("VARPER"))
            {
                if (Value.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!Value.StartsWith("0.00") && !Value.StartsWith("NA"))
                    e.TextColor = TableDefaults.ChangeUpColor;
            }
            e.CellValue = Value;
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The table is unregistered before the base handler runs. The selected market name is
            // then saved under "IPO", which Setcontrols reads back.
            if (Tbl != null) Tbl.RemoveTableList(Tbl);
            base.OnHandleDestroyed(e);
            if (cboxch.SelectedItem != null)
                Store.Insert("IPO", cboxch.SelectedItem.ToString());
        }

        private string getdateformat(string p)
        {
            DateTime date = new DateTime();
            if (!p.Equals(""))
            {
                // Only the first eight characters are parsed, as yyyyMMdd in the invariant
                // culture: "20210315" gives "15-03-2021". Shorter or invalid text gives "".
                if (p.Length >= 8 && DateTime.TryParseExact(p.Substring(0, 8), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    return date.ToString("dd-MM-yyyy");
            }
            return "";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The layout has two columns: the combo takes the stretching left cell of a 23-pixel top
        /// row, and the date label sits in a fixed 115-pixel right column. The grid panel spans
        /// both columns in the row below.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.panel1 = new Core.CPanel();
            this.cboxch = new System.Windows.Forms.ComboBox();
            this.label1 = new Core.CLabel();
            this.TableContainer.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ToolBarContainer
            // 
            this.ToolBarContainer.Size = new System.Drawing.Size(598, 30);
            // 
            // TableContainer
            // 
            this.TableContainer.Controls.Add(this.tableLayoutPanel1);
            this.TableContainer.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TableContainer.Location = new System.Drawing.Point(0, 30);
            this.TableContainer.Margin = new System.Windows.Forms.Padding(0);
            this.TableContainer.Size = new System.Drawing.Size(598, 314);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboxch, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(594, 310);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.panel1, 2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(594, 287);
            this.panel1.TabIndex = 0;
            // 
            // cboxch
            // 
            this.cboxch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboxch.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboxch.FormattingEnabled = true;
            this.cboxch.Location = new System.Drawing.Point(0, 1);
            this.cboxch.Margin = new System.Windows.Forms.Padding(0);
            this.cboxch.Name = "cboxch";
            this.cboxch.Size = new System.Drawing.Size(70, 22);
            this.cboxch.TabIndex = 1;
            this.cboxch.SelectedIndexChanged += new System.EventHandler(this.cboxch_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(479, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "label1";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Ipo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "Ipo";
            this.Size = new System.Drawing.Size(598, 344);
            this.TableContainer.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
