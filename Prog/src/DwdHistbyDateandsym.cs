/*
 * A Windows Forms panel for requesting history downloads either by date or by a symbol or index on
 * one exchange. The constructor takes the latest date from the server into the date picker and two
 * shared date strings, then Init fills the exchange and compare combos and AutoFillSymbols loads
 * the symbol box's suggestions. What the user picks ends up in shared fields: symtoken from the
 * symbol dialog or from leaving the text box, and indName and mid from the indices dialog. The
 * download click reads the market back from the exchange combo's position, checks that the market
 * is active, then hands off to DwdHistbyDate or DwdHistbySymbol.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using Core;
using TQData;
using AppLogs;
using Symbols;
using SDlg;
using ExData;
using Controls;

namespace Prog

{
    public class DwdHistbyDateandsym : System.Windows.Forms.UserControl
    {
        #region vars
        /// <summary>
        /// Maps each suggested symbol name to its token; AutoFillSymbols fills it and
        /// txtsymbol_Leave looks typed text up in it.
        /// </summary>
        Dictionary<string, int> _allSymList = new Dictionary<string, int>();
        static string burl = LoginManager.HttpProtocal + LoginManager.DADIPs[0];

        /// <summary>
        /// Holds the compare combo's index; at download, 0 sends symtoken and any other value sends
        /// indName.
        /// </summary>
        int compare;
        string indName = "";
        /// <summary>
        /// Static, so the chosen date is shared by every instance of this panel, not kept per
        /// control.
        /// </summary>
        static string Ddate;
        static string displaydate;
        /// <summary>
        /// Market id; SelectIndices sets it, but btndownload_Click recomputes it from the exchange
        /// combo's position before use.
        /// </summary>
        int mid;
        bool isFirst = true;
        /// <summary>
        /// Token of the chosen symbol, with 0 meaning none; btnSymbolSelect_Click and
        /// txtsymbol_Leave set it.
        /// </summary>
        int symtoken;
        static Dictionary<string, int> AllSymList = new Dictionary<string, int>();
        #endregion

        private System.ComponentModel.IContainer components;
        public Core.CRadioButton rbtnbysymbol;
        public System.Windows.Forms.Button btndownload;
        private Core.CTableLayoutPanel tableLayoutPanel1;
        private Core.CLabel lblExchange;
        public Core.CRadioButton rbtnbydate;
        private Core.CFlowLayoutPanel flowLayoutPanel1;
        public System.Windows.Forms.ComboBox cboCompare;
        public System.Windows.Forms.TextBox txtsymbol;
        private Core.CFlowLayoutPanel cFlowLayoutPanel1;
        public System.Windows.Forms.DateTimePicker dtpcalender;
        public System.Windows.Forms.ComboBox cboExchange;
        private Core.CTableLayoutPanel cTableLayoutPanel1;
        private Core.CLabel lblinfo;

        public DwdHistbyDateandsym()
        {
            InitializeComponent();
            try
            {

                // The server decides the latest selectable date; if that call throws, both date
                // strings fall back to the local current date.
                dtpcalender.MaxDate = LoginManager.GetLTDateFromServer(1);

                // yyyyMMdd is the form passed to the download; dd/MM/yyyy is only for display.
                Ddate = dtpcalender.MaxDate.ToString("yyyyMMdd");
                displaydate = dtpcalender.MaxDate.ToString("dd/MM/yyyy");

            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                Ddate = DateTime.Now.ToString("yyyyMMdd");
                displaydate = DateTime.Now.ToString("dd/MM/yyyy");

            }
            // Init must run first: InitCombo sets SelectedIndex to 0, which raises
            // SelectedIndexChanged and uses up isFirst before the user touches the combo.
            Init();
            AutoFillSymbols();
        }

        /// <summary>
        /// Merges the scrip and ticker token maps, filters out indices and non-equity names, and
        /// appends the remaining names to the text box's suggestion source. Any exception is
        /// logged, leaving whatever was added before it.
        /// </summary>
        private void AutoFillSymbols()
        {
            try
            {
                int i = 0;
                AllSymList = Symbols.Symbols.ScripTokenList;
                var TickerList = Symbols.Symbols.TickerTokenList;
                // Appends only the ticker entries whose key is not already a scrip key, so
                // ToDictionary never meets a duplicate key and the scrip token wins for a shared
                // name.
                Dictionary<string, int> exceptDictionary = AllSymList.Concat(TickerList.Where(kvp => !(AllSymList.ContainsKey(kvp.Key)))).ToDictionary(x => x.Key, x => x.Value);


                // Each merged name is checked against the index list, then against its series and
                // name text.
                foreach (string sym in exceptDictionary.Keys)
                {
                    // Index tokens are kept out of the suggestions; indices are chosen through the
                    // Indices option instead.
                    if (!(IndexTokenList.IsIndexAvailable(exceptDictionary[sym])))
                    {
                        string series = Symbols.Symbols.Series(exceptDictionary[sym]);
                        // Only equity-type series are suggested, and any name containing "XX" or
                        // "FUT" is dropped.
                        if (!sym.Contains("XX") && !sym.Contains("FUT") && (series == "EQ" || series == "BE" || series == "BZ"))
                        {

                            // Dictionary.Add throws on an existing key, so the check keeps one
                            // repeat from sending the whole loop into the catch.
                            if (!_allSymList.ContainsKey(sym))
                            { _allSymList.Add(sym, exceptDictionary[sym]); }
                        }
                    }

                }
                // With nothing left after filtering, the text box gets no suggestions.
                if ((_allSymList == null) || (_allSymList.Count == 0)) { return; }

                // The array is sized to the count and i advances once per key, so every slot is
                // filled before AddRange takes it.
                string[] itemArray = new string[_allSymList.Count];

                foreach (string key in _allSymList.Keys)
                {
                    itemArray[i] = key;
                    i++;
                }

                txtsymbol.AutoCompleteCustomSource.AddRange(itemArray);
            }

            catch (Exception ex)
            {
                Logs.Write(ex);
            }

        }
        /// <summary>
        /// Fills the exchange combo in broker market order, so combo position n stands for
        /// GetBrokerMktID(n); btndownload_Click depends on that mapping.
        /// </summary>
        private void Init()
        {
            try
            {
                lblExchange.Text = Strings.Strings.Get("Exchange");

                for (int index = 0; index < UC.GetBrokerMktCount(); index++)
                {
                    cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(index)));
                }

                // The default exchange is applied only when that position exists in the list.
                if (cboExchange.Items.Count > LoginManager.SetDefaultExchangeID)
                {
                    cboExchange.SelectedIndex = LoginManager.SetDefaultExchangeID;
                }

                // Suggestions come only from the custom source, which stays empty until
                // AutoFillSymbols runs after Init.
                txtsymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
                txtsymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
                InitCombo();
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }


        }

        /// <summary>
        /// Clearing first keeps the two items at positions 0 and 1, which compare relies on.
        /// </summary>
        void InitCombo()
        {
            cboCompare.Items.Clear();
            cboCompare.Items.Add("Symbol");
            cboCompare.Items.Add("Indices");
            cboCompare.SelectedIndex = 0;
        }

        private void cboCompare_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 0 is Symbol and 1 is Indices, in the order InitCombo adds them.
            compare = cboCompare.SelectedIndex;
            // Skips the first change event so that building the combo does not pop up the indices
            // dialog.
            if (isFirst)
            {
                isFirst = false;
                return;
            }
            if (compare == 1)
            {
                SelectIndices();
            }
            if (compare == 0)
            {
                // Switching back to Symbol re-enables the box and clears any index name that was
                // shown in it.
                txtsymbol.Enabled = true;
                txtsymbol.Text = "";
            }
        }

        /// <summary>
        /// Asks for an index name, then scans each broker market's index list in order and takes
        /// the first market listing it. For example, a name found only in the second market sets
        /// mid to GetBrokerMktID(1).
        /// </summary>
        private void SelectIndices()
        {
            indName = SDlg.SelectIndicesDialog.Show();
            // A cancelled or empty choice leaves the text box and mid as they were.
            if ((indName == null) || (indName == "")) { return; }
            bool foundIt = false;
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                string[] ind = SIMap.Indices(UC.GetBrokerMktID(i), "M");
                if (ind != null)
                {

                    foreach (string s in ind)
                    {
                        if (s == indName)
                        {
                            foundIt = true;
                            mid = UC.GetBrokerMktID(i);
                            break;
                        }
                    }
                    // If no market lists the name, mid keeps its previous value.
                    if (foundIt) { break; }
                }
            }

            // Disabled so the index name cannot be edited into something else.
            txtsymbol.Enabled = false;
            string exName = UC.GetMarketName(mid);
            // Moves the exchange combo to the index's market, so the download reads the same
            // market back from its position.
            cboExchange.SelectedItem = exName;
            txtsymbol.Text = indName;

        }
        
        /// <summary>
        /// Takes a token from the symbol dialog, then looks up its series and market to select the
        /// exchange and fill the text box.
        /// </summary>
        private void btnSymbolSelect_Click(object sender, EventArgs e)
        {
            SDlg.SymbolsSelectionDialog sym = SDlg.SymbolsSelectionDialog.Instance(true);

            if (sym.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            symtoken = sym.Token;
            // A token of zero or below counts as no selection.
            if (symtoken <= 0)
            {
                return;
            }
            txtsymbol.Enabled = true;

            string series = Symbols.Symbols.Series(symtoken);
            string exchange = Symbols.Symbols.MarketName(symtoken);
            cboExchange.SelectedItem = exchange;
            // Shown as ticker, series and exchange joined by "." and "-", which is not a key of
            // _allSymList.
            txtsymbol.Text = sym.TickerName + "." + series + "-" + exchange;
        }

        /// <summary>
        /// Starts the download for the current mode: a date download, or a symbol or index
        /// download. An inactive market shows a message and stops before anything is requested.
        /// </summary>
        private void btndownload_Click(object sender, EventArgs e)
        {
            
            // Exchange positions line up with broker market indexes because Init filled the combo
            // in that order.
            mid = UC.GetBrokerMktID(cboExchange.SelectedIndex);
            if (!UC.IsActiveMarket(mid))
            {
                MessageBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + UC.GetMarketName(mid) + " " + Strings.Strings.Get("XCH"));
                return;
            }

            ///Applies when Date option is selected
            if (rbtnbydate.Checked)
            {
                // Passes the date in both string forms plus the picker's raw value.
                DwdHistbyDate.ProcessDate(mid, Ddate, displaydate,dtpcalender.Value);
                Logs.WriteFeatureCount("HISTORYBYDATE");
            }
            else //Applies when Symbol option is selected
            {
                // Index tokens are downloaded by ticker text, and equities by token.
                if (ExData.IndexTokenList.IsIndexAvailable(symtoken))
                {
                    string Symtext = Symbols.Symbols.Ticker(symtoken);
                    string INDName = Symbols.Symbols.Name(symtoken);
                    DwdHistbySymbol.ProcessSymbol(mid, Symtext);

                }
                else
                {
                    if (compare == 0)
                    {
                        // Symbol mode sends the numeric token chosen through the dialog or the
                        // text box.
                        DwdHistbySymbol.ProcessSymbol(mid, symtoken);
                    }
                    else
                    {
                        // Indices picked from the dialog are sent by name.
                        DwdHistbySymbol.ProcessSymbol(mid, indName);
                    }
                }
                // The feature count is written after either symbol branch has run.
                Logs.WriteFeatureCount("HISTORYBYSYMBOL");
            }
        }


        /// <summary>
        /// Keeps the server-form and display-form strings in step with every picker change.
        /// </summary>
        private void dtpcalender_ValueChanged(object sender, EventArgs e)
        {
            Ddate = dtpcalender.Value.ToString("yyyyMMdd");
            displaydate = dtpcalender.Value.ToString("dd/MM/yyyy");
        }

        /// <summary>
        /// Date mode enables the picker and exchange combo; leaving it disables both again.
        /// </summary>
        private void rbtnbydate_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnbydate.Checked)
            {
                dtpcalender.Enabled = true;
                cboExchange.Enabled = true;
            }
            else
            {
                dtpcalender.Enabled = false;
                cboExchange.Enabled = false;
            }
        }

        /// <summary>
        /// Symbol mode enables the compare combo and text box; the two radio handlers together
        /// switch which inputs are live.
        /// </summary>
        private void rbtnbysymbol_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnbysymbol.Checked)
            {
                cboCompare.Enabled = true;
                txtsymbol.Enabled = true;
            }
            else
            {
                cboCompare.Enabled = false;
                txtsymbol.Enabled = false;
            }
        }

        /// <summary>
        /// Resolves typed text to a token and moves the exchange combo to that symbol's market. For
        /// example, " ABC " trims to "ABC"; if "ABC" is a key, its token is stored.
        /// </summary>
        private void txtsymbol_Leave(object sender, EventArgs e)
        {
            // Typed text must match a suggestion key exactly after trimming, or the token is reset
            // to 0.
            if (_allSymList.ContainsKey(txtsymbol.Text.Trim()))
            {
                symtoken = _allSymList[txtsymbol.Text.Trim()];
                cboExchange.SelectedItem = Symbols.Symbols.MarketName(symtoken);

            }
            else { symtoken = 0; }
        }

        /// <summary>
        /// Disposes the designer container's components before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the handlers for the compare combo, text box leave, date
        /// picker, both radio buttons and the download button. The exchange label, date radio
        /// button, date picker and exchange combo start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblExchange = new Core.CLabel();
            this.rbtnbydate = new Core.CRadioButton();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.cboCompare = new System.Windows.Forms.ComboBox();
            this.txtsymbol = new System.Windows.Forms.TextBox();
            this.cFlowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.dtpcalender = new System.Windows.Forms.DateTimePicker();
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.rbtnbysymbol = new Core.CRadioButton();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.lblinfo = new Core.CLabel();
            this.btndownload = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblExchange, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbtnbydate, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.dtpcalender, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.cboExchange, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.rbtnbysymbol, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cTableLayoutPanel1, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(366, 85);
            this.tableLayoutPanel1.TabIndex = 14;
            // 
            // lblExchange
            // 
            this.lblExchange.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblExchange.AutoSize = true;
            this.lblExchange.ForeColor = System.Drawing.Color.Black;
            this.lblExchange.Location = new System.Drawing.Point(39, 0);
            this.lblExchange.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.lblExchange.Name = "lblExchange";
            this.lblExchange.Size = new System.Drawing.Size(28, 2);
            this.lblExchange.TabIndex = 12;
            this.lblExchange.Text = "XCH";
            this.lblExchange.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblExchange.Visible = false;
            // 
            // rbtnbydate
            // 
            this.rbtnbydate.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rbtnbydate.AutoSize = true;
            this.rbtnbydate.ForeColor = System.Drawing.Color.Black;
            this.rbtnbydate.Location = new System.Drawing.Point(32, 5);
            this.rbtnbydate.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
            this.rbtnbydate.Name = "rbtnbydate";
            this.rbtnbydate.Size = new System.Drawing.Size(38, 1);
            this.rbtnbydate.TabIndex = 1;
            this.rbtnbydate.TabStop = true;
            this.rbtnbydate.Text = "By";
            this.rbtnbydate.UseVisualStyleBackColor = true;
            this.rbtnbydate.Visible = false;
            this.rbtnbydate.CheckedChanged += new System.EventHandler(this.rbtnbydate_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.cboCompare);
            this.flowLayoutPanel1.Controls.Add(this.txtsymbol);
            this.flowLayoutPanel1.Controls.Add(this.cFlowLayoutPanel1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(70, 4);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(296, 28);
            this.flowLayoutPanel1.TabIndex = 15;
            // 
            // cboCompare
            // 
            this.cboCompare.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboCompare.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCompare.FormattingEnabled = true;
            this.cboCompare.Location = new System.Drawing.Point(5, 3);
            this.cboCompare.Margin = new System.Windows.Forms.Padding(5, 3, 3, 2);
            this.cboCompare.Name = "cboCompare";
            this.cboCompare.Size = new System.Drawing.Size(80, 22);
            this.cboCompare.TabIndex = 14;
            this.cboCompare.SelectedIndexChanged += new System.EventHandler(this.cboCompare_SelectedIndexChanged);
            // 
            // txtsymbol
            // 
            this.txtsymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtsymbol.Enabled = false;
            this.txtsymbol.Location = new System.Drawing.Point(91, 4);
            this.txtsymbol.Margin = new System.Windows.Forms.Padding(3, 3, 2, 2);
            this.txtsymbol.Name = "txtsymbol";
            this.txtsymbol.Size = new System.Drawing.Size(195, 20);
            this.txtsymbol.TabIndex = 2;
            this.txtsymbol.Leave += new System.EventHandler(this.txtsymbol_Leave);
            // 
            // cFlowLayoutPanel1
            // 
            this.cFlowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.cFlowLayoutPanel1.Location = new System.Drawing.Point(3, 30);
            this.cFlowLayoutPanel1.Name = "cFlowLayoutPanel1";
            this.cFlowLayoutPanel1.Size = new System.Drawing.Size(200, 100);
            this.cFlowLayoutPanel1.TabIndex = 15;
            // 
            // dtpcalender
            // 
            this.dtpcalender.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.dtpcalender.Enabled = false;
            this.dtpcalender.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpcalender.Location = new System.Drawing.Point(75, 4);
            this.dtpcalender.Margin = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.dtpcalender.MinDate = new System.DateTime(2005, 1, 1, 0, 0, 0, 0);
            this.dtpcalender.Name = "dtpcalender";
            this.dtpcalender.Size = new System.Drawing.Size(80, 20);
            this.dtpcalender.TabIndex = 3;
            this.dtpcalender.Visible = false;
            this.dtpcalender.ValueChanged += new System.EventHandler(this.dtpcalender_ValueChanged);
            // 
            // cboExchange
            // 
            this.cboExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.Simple;
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.ItemHeight = 14;
            this.cboExchange.Location = new System.Drawing.Point(75, 2);
            this.cboExchange.Margin = new System.Windows.Forms.Padding(5, 2, 2, 2);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(10, 1);
            this.cboExchange.TabIndex = 13;
            this.cboExchange.Visible = false;
            // 
            // rbtnbysymbol
            // 
            this.rbtnbysymbol.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.rbtnbysymbol.AutoSize = true;
            this.rbtnbysymbol.ForeColor = System.Drawing.Color.Black;
            this.rbtnbysymbol.Location = new System.Drawing.Point(32, 10);
            this.rbtnbysymbol.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
            this.rbtnbysymbol.Name = "rbtnbysymbol";
            this.rbtnbysymbol.Size = new System.Drawing.Size(38, 18);
            this.rbtnbysymbol.TabIndex = 0;
            this.rbtnbysymbol.Text = "By";
            this.rbtnbysymbol.UseVisualStyleBackColor = true;
            this.rbtnbysymbol.CheckedChanged += new System.EventHandler(this.rbtnbysymbol_CheckedChanged);
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.cTableLayoutPanel1, 2);
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50.27778F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 49.72222F));
            this.cTableLayoutPanel1.Controls.Add(this.lblinfo, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.btndownload, 1, 0);
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(3, 35);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 2;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 61.29032F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 38.70968F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(360, 50);
            this.cTableLayoutPanel1.TabIndex = 17;
            // 
            // lblinfo
            // 
            this.lblinfo.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblinfo.AutoSize = true;
            this.cTableLayoutPanel1.SetColumnSpan(this.lblinfo, 2);
            this.lblinfo.ForeColor = System.Drawing.Color.Blue;
            this.lblinfo.Location = new System.Drawing.Point(3, 33);
            this.lblinfo.Name = "lblinfo";
            this.lblinfo.Size = new System.Drawing.Size(354, 14);
            this.lblinfo.TabIndex = 5;
            this.lblinfo.Text = "* Futures for the symbol will also be downloaded automatically";
            // 
            // btndownload
            // 
            this.btndownload.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btndownload.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.btndownload.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btndownload.Location = new System.Drawing.Point(229, 3);
            this.btndownload.Margin = new System.Windows.Forms.Padding(0, 3, 3, 0);
            this.btndownload.Name = "btndownload";
            this.btndownload.Size = new System.Drawing.Size(80, 25);
            this.btndownload.TabIndex = 4;
            this.btndownload.Text = "Download";
            this.btndownload.UseVisualStyleBackColor = true;
            this.btndownload.Click += new System.EventHandler(this.btndownload_Click);
            // 
            // DwdHistbyDateandsym
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "DwdHistbyDateandsym";
            this.Size = new System.Drawing.Size(366, 85);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

    }
}
