/*
 * Collects a portfolio, a symbol, an alert type, a criterion and a value, then stores one alert
 * through PFAlertManagement and closes the hosting form. The three constructors all build the
 * controls with InitializeComponent and initText. They differ in whether the inputs start at
 * defaults or are prefilled from an existing Alert. The token field is the shared state. It is set
 * by the symbol dialog, by a typed name in txtSymbol_Leave or by the edit constructor, and
 * buttonSave_Click reads it to check the holding and build the alert. AutoFillSymbols loads the
 * name-to-token map that both the autocomplete list and txtSymbol_Leave use.
 */
namespace Controls
{
    using AppLogs;
    using Core;
    using SDlg;
    using Strings;
    using Symbols;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Panel for adding or editing one price alert on a symbol held in a chosen portfolio. It must
    /// be placed directly on a Form, because Cancel and Save cast Parent to Form to close the
    /// window.
    /// </summary>
    public class PFAlert : UserControl
    {
        /// <summary>
        /// The alert being edited, or a fresh one for a new alert. Save replaces it with the alert
        /// it builds.
        /// </summary>
        public Alert localAlert;
        /// <summary>
        /// Set by the caller. Only when true does Save remove localAlert before adding the rebuilt
        /// alert.
        /// </summary>
        public bool IsEdit;
        /// <summary>
        /// Token of the chosen symbol, compared against holdings and written into the saved alert.
        /// </summary>
        public int token;
        /// <summary>
        /// Maps symbol names to tokens, filled by AutoFillSymbols.
        /// </summary>
        private Dictionary<string, int> _allsymlist;
        private IContainer components;
        private CGroupBox groupBoxChooseSymbol;
        private CTableLayoutPanel tbllaypnlChooseSymbol;
        private CLabel lblSymbol;
        private CLabel lblPortfolio;
        private CTableLayoutPanel tableLayoutPanel1;
        private Button btnCancel;
        private Button btnSave;
        private CGroupBox groupBoxConditions;
        private CLabel lblType;
        private CLabel lblCriteria;
        private CLabel lblValue;
        public ComboBox cboPortfolio;
        public Button btnChooseSymbol;
        public TextBox txtSymbol;
        public ComboBox cboType;
        public InputPrice txtBoxAlertValue;
        public ComboBox cboCriteria;
        public Timer updateDataTimer;
        private CRadioButton radiobtnSymbol;
        private CRadioButton radiobtnPortfolio;
        private CTableLayoutPanel tableLayoutPanel2;
        private CGroupBox groupBoxExpiry;
        private CTableLayoutPanel tableLayoutPanel4;
        private CRadioButton radiobtnDay;
        private CRadioButton radiobtnMonth;
        private CRadioButton radiobtnWeek;

        /// <summary>
        /// Starts a new alert with every combo on its first entry.
        /// </summary>
        public PFAlert()
        {
            this.InitializeComponent();
            this.initText();
            this.localAlert = new Alert();
            // Preselect the first portfolio so Save has a selection whenever at least one
            // portfolio exists.
            if ((this.cboPortfolio != null) && (this.cboPortfolio.Items.Count > 0))
            {
                this.cboPortfolio.SelectedIndex = 0;
            }
            if ((this.cboType != null) && (this.cboType.Items.Count > 0))
            {
                this.cboType.SelectedIndex = 0;
            }
            if ((this.cboCriteria != null) && (this.cboCriteria.Items.Count > 0))
            {
                this.cboCriteria.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Prefills the inputs from an existing alert. The portfolio is selected by name, so it has
        /// to match one of the names initText listed.
        /// </summary>
        public PFAlert(Alert alrt)
        {
            this.InitializeComponent();
            this.initText();
            this.localAlert = alrt;
            // Copied into the field so that Save and txtSymbol_Leave work from the alert's symbol
            // without the dialog being used.
            this.token = this.localAlert.Token;
            this.cboPortfolio.SelectedItem = alrt.PortfolioName;
            this.txtSymbol.Text = PortfolioManagement.FrameScripToken(this.token);
            // Index equals enum value by the same ordering that initText sets up.
            this.cboType.SelectedIndex = (int) this.localAlert.Type;
            this.cboCriteria.SelectedIndex = (int) this.localAlert.Criteria;
            // Written with the current culture, which is the same culture Save uses to parse it
            // back.
            this.txtBoxAlertValue.Text = this.localAlert.Value.ToString();
        }

        /// <summary>
        /// The default constructor runs first, so the combos are filled and preselected before the
        /// token is stored on the fresh Alert.
        /// </summary>
        public PFAlert(int tkn) : this()
        {
            this.localAlert.Token = tkn;
        }

        /// <summary>
        /// The map's keys become the autocomplete list. The same map lets txtSymbol_Leave turn a
        /// typed name into a token. If the source is null, the autocomplete setup is skipped.
        /// </summary>
        private void AutoFillSymbols()
        {
            this._allsymlist = Symbols.AllScripsTokenList;
            if (this._allsymlist != null)
            {
                // Clearing first means a repeated call does not list each name twice.
                this.txtSymbol.AutoCompleteCustomSource.Clear();
                foreach (string str in this._allsymlist.Keys)
                {
                    this.txtSymbol.AutoCompleteCustomSource.Add(str);
                }
                // Suggests from the full symbol-name list as the user types.
                this.txtSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
                this.txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            }
        }

        private void btnChooseSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                SymbolsSelectionDialog dialog = SymbolsSelectionDialog.Instance(true);
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The token is taken before the market check, so it changes even when the
                    // symbol box ends up cleared.
                    this.token = dialog.Token;
                    // Sets the control's own title to the symbol's name.
                    this.Text = Strings.Get("NEWALERT") + "-" + Symbols.Name(this.token);
                    // For an inactive market the token is still kept, but the symbol box is
                    // cleared. Save then rejects with MSG_ENTERSYMBOL until another symbol is
                    // chosen.
                    if (UC.IsActiveMarket(UC.GetMarketID(Symbols.MarketName(this.token))))
                    {
                        this.txtSymbol.Text = PortfolioManagement.FrameScripToken(this.token);
                    }
                    else
                    {
                        this.txtSymbol.Text = "";
                    }
                }
            }
            catch (Exception exception)
            {
                // A failure here is only logged and no message is shown.
                Logs.Write(exception);
            }
        }

        /// <summary>
        /// Closes the host without touching localAlert or the stored alerts.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            ((Form) this.Parent).Close();
        }

        /// <summary>
        /// Checks run in this order: a symbol is present, that symbol is held in the chosen
        /// portfolio, then the value and selections are valid. Each failure shows a message and
        /// returns with the window open. Only after all checks pass is the alert written and the
        /// form closed.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // The placeholder prompt counts as no symbol, the same as blank text.
                if ((this.txtSymbol.Text.Trim() == Strings.Get("SELECTSYMBOL")) || (this.txtSymbol.Text.Trim() == ""))
                {
                    ConfirmBox.Show(Strings.Get("MSG_ENTERSYMBOL"));
                    return;
                }
                else
                {
                    bool isHeld = false;
                    // The alert is accepted only if this.token is held in the selected portfolio,
                    // matched by portfolio name and token. The first match is enough.
                    foreach (ConsolidatedHoldings holdings in PortfolioManagement.ConsHoldings)
                    {
                        // If no portfolio is selected, SelectedItem is null and this line throws.
                        // The catch below then shows the exception's message.
                        if ((this.cboPortfolio.SelectedItem.ToString() == holdings.Portfolio.Name) && (holdings.Token == this.token))
                        {
                            isHeld = true;
                            break;
                        }
                    }
                    if (!isHeld)
                    {
                        ConfirmBox.Show(Strings.Get("NOSCRIP"), ConfirmBox.Buttons.OK, ConfirmBox.Icons.ERROR);
                        return;
                    }
                    else
                    {
                        double result = 0.0;
                        // Parsing uses the current culture, matching how the edit constructor
                        // wrote the value.
                        double.TryParse(this.txtBoxAlertValue.Text.Trim(), out result);
                        // An empty or unparseable value leaves result at 0, so it is rejected the
                        // same as zero or a negative number. A validation failure returns before
                        // the close at the end, so the window stays open for correction.
                        if (((result <= 0.0) || (this.cboPortfolio.SelectedIndex == -1)) || ((this.cboType.SelectedIndex == -1) || (this.cboCriteria.SelectedIndex == -1)))
                        {
                            ConfirmBox.Show(Strings.Get("MSG_ENTERVALUE"));
                            return;
                        }
                        else
                        {
                            // When IsEdit is false, the new alert is simply added next to any
                            // existing ones.
                            if (this.IsEdit)
                            {
                                // Editing removes the old alert before the rebuilt one is added,
                                // so the list does not hold both.
                                PFAlertManagement.removeAlerts(this.localAlert);
                            }
                            // The combo indices are cast straight to the enums. This holds only
                            // while initText fills cboType and cboCriteria in enum-value order.
                            this.localAlert = new Alert(this.token, this.cboPortfolio.SelectedItem.ToString(), (AlertType) this.cboType.SelectedIndex, (AlertCriteria) this.cboCriteria.SelectedIndex, double.Parse(this.txtBoxAlertValue.Text));
                            PFAlertManagement.addAlerts(this.localAlert);
                            // Persist only after the list has been updated.
                            PFAlertManagement.SaveAlerts();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // An exception also returns before the close, so the window stays open after the
                // error is shown.
                Logs.Write(exception);
                ConfirmBox.Show(exception.Message, ConfirmBox.Buttons.OK, ConfirmBox.Icons.ERROR);
                return;
            }
            ((Form) this.Parent).Close();
        }

        private void cboPortfolio_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any type selection reveals the criterion and value inputs.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Setting SelectedIndex to 0 in initText already raises this event, so these inputs
            // are shown from construction on.
            this.cboCriteria.Enabled = true;
            this.lblCriteria.Visible = true;
            this.cboCriteria.Visible = true;
            this.lblValue.Visible = true;
            this.txtBoxAlertValue.Visible = true;
        }

        /// <summary>
        /// The timer was created inside components, so disposing components also disposes the
        /// timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void initText()
        {
            // Starts with an empty map. AutoFillSymbols replaces it when it runs.
            this._allsymlist = new Dictionary<string, int>();
            base.Text = Strings.Get("NEWALERT");
            // Everything below uses designer-created controls. Returning here leaves only the
            // title set.
            if (this.lblPortfolio == null)
            {
                return;
            }
            this.lblPortfolio.Text = Strings.Get("PORTFOLIO");
            this.lblSymbol.Text = Strings.Get("SYMBOL");
            this.groupBoxChooseSymbol.Text = Strings.Get("CHOOSESYMBOL");
            this.groupBoxConditions.Text = Strings.Get("ALERTCONDITION");
            this.lblType.Text = Strings.Get("ALERTTYPE");
            this.lblCriteria.Text = Strings.Get("CRITERIA");
            this.lblValue.Text = Strings.Get("ALERTVAL");
            // Only symbol-level alerts are offered, so the symbol inputs start enabled.
            this.radiobtnPortfolio.Enabled = false;
            this.radiobtnPortfolio.Checked = false;
            this.radiobtnSymbol.Checked = true;
            // Cleared first so the portfolios appear once each, in the order of
            // PortfolioManagement.portfolios.
            this.cboPortfolio.Items.Clear();
            for (int i = 0; i < PortfolioManagement.portfolios.Count; i++)
            {
                this.cboPortfolio.Items.Add(PortfolioManagement.portfolios[i].Name);
            }
            this.AutoFillSymbols();
            this.cboType.Items.Clear();
            // Each enum value from 0 to count-1 becomes one localized item, so item index equals
            // enum value. This assumes the enums are numbered contiguously from zero.
            for (int j = 0; j < Enum.GetNames(typeof(AlertType)).Length; j++)
            {
                // Parsing the number as a string yields the enum member with that value, and that
                // member's name is the key for the localized text. For example, j = 2 yields the
                // member whose value is 2.
                string typeName = Enum.Parse(typeof(AlertType), j.ToString()).ToString();
                this.cboType.Items.Add(Strings.Get(typeName));
            }
            this.cboType.SelectedIndex = 0;
            this.cboCriteria.Items.Clear();
            for (int k = 0; k < Enum.GetNames(typeof(AlertCriteria)).Length; k++)
            {
                string criteriaName = Enum.Parse(typeof(AlertCriteria), k.ToString()).ToString();
                this.cboCriteria.Items.Add(Strings.Get(criteriaName));
            }
            this.cboCriteria.SelectedIndex = 0;
            this.btnSave.Text = Strings.Get("SAVE");
            this.btnCancel.Text = Strings.Get("CANCEL");
        }

        /// <summary>
        /// Builds the controls and wires the click, leave, checked-changed and selection handlers.
        /// The expiry group is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBoxChooseSymbol = new Core.CGroupBox();
            this.tbllaypnlChooseSymbol = new Core.CTableLayoutPanel();
            this.lblPortfolio = new Core.CLabel();
            this.cboPortfolio = new System.Windows.Forms.ComboBox();
            this.lblSymbol = new Core.CLabel();
            this.txtSymbol = new System.Windows.Forms.TextBox();
            this.btnChooseSymbol = new System.Windows.Forms.Button();
            this.radiobtnSymbol = new Core.CRadioButton();
            this.radiobtnPortfolio = new Core.CRadioButton();
            this.updateDataTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBoxConditions = new Core.CGroupBox();
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel();
            this.lblType = new Core.CLabel();
            this.lblCriteria = new Core.CLabel();
            this.lblValue = new Core.CLabel();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboCriteria = new System.Windows.Forms.ComboBox();
            this.txtBoxAlertValue = new Core.InputPrice();
            this.groupBoxExpiry = new Core.CGroupBox();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel();
            this.radiobtnDay = new Core.CRadioButton();
            this.radiobtnWeek = new Core.CRadioButton();
            this.radiobtnMonth = new Core.CRadioButton();
            this.btnSave = new System.Windows.Forms.Button();
            this.groupBoxChooseSymbol.SuspendLayout();
            this.tbllaypnlChooseSymbol.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxConditions.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.groupBoxExpiry.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.SuspendLayout();
            // groupBoxChooseSymbol
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxChooseSymbol, 3);
            this.groupBoxChooseSymbol.Controls.Add(this.tbllaypnlChooseSymbol);
            this.groupBoxChooseSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChooseSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxChooseSymbol.Location = new System.Drawing.Point(0, 0);
            this.groupBoxChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxChooseSymbol.Name = "groupBoxChooseSymbol";
            this.groupBoxChooseSymbol.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxChooseSymbol.Size = new System.Drawing.Size(478, 58);
            this.groupBoxChooseSymbol.TabIndex = 13;
            this.groupBoxChooseSymbol.TabStop = false;
            this.groupBoxChooseSymbol.Text = "Choose Symbol";
            // tbllaypnlChooseSymbol
            this.tbllaypnlChooseSymbol.ColumnCount = 5;
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 176F));
            this.tbllaypnlChooseSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 109F));
            this.tbllaypnlChooseSymbol.Controls.Add(this.lblPortfolio, 0, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.cboPortfolio, 1, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.lblSymbol, 2, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.txtSymbol, 3, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.btnChooseSymbol, 4, 1);
            this.tbllaypnlChooseSymbol.Controls.Add(this.radiobtnSymbol, 2, 0);
            this.tbllaypnlChooseSymbol.Controls.Add(this.radiobtnPortfolio, 0, 0);
            this.tbllaypnlChooseSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbllaypnlChooseSymbol.Location = new System.Drawing.Point(0, 13);
            this.tbllaypnlChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.tbllaypnlChooseSymbol.Name = "tbllaypnlChooseSymbol";
            this.tbllaypnlChooseSymbol.RowCount = 2;
            this.tbllaypnlChooseSymbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tbllaypnlChooseSymbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tbllaypnlChooseSymbol.Size = new System.Drawing.Size(478, 45);
            this.tbllaypnlChooseSymbol.TabIndex = 12;
            // lblPortfolio
            this.lblPortfolio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPortfolio.AutoSize = true;
            this.lblPortfolio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPortfolio.Location = new System.Drawing.Point(0, 25);
            this.lblPortfolio.Margin = new System.Windows.Forms.Padding(0);
            this.lblPortfolio.Name = "lblPortfolio";
            this.lblPortfolio.Size = new System.Drawing.Size(46, 14);
            this.lblPortfolio.TabIndex = 2;
            this.lblPortfolio.Text = "Portfolio";
            this.lblPortfolio.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // cboPortfolio
            this.cboPortfolio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboPortfolio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPortfolio.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboPortfolio.FormattingEnabled = true;
            this.cboPortfolio.Location = new System.Drawing.Point(55, 21);
            this.cboPortfolio.Margin = new System.Windows.Forms.Padding(0);
            this.cboPortfolio.Name = "cboPortfolio";
            this.cboPortfolio.Size = new System.Drawing.Size(139, 22);
            this.cboPortfolio.TabIndex = 0;
            this.cboPortfolio.SelectedIndexChanged += new System.EventHandler(this.cboPortfolio_SelectedIndexChanged);
            // lblSymbol
            this.lblSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSymbol.AutoSize = true;
            this.lblSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSymbol.Location = new System.Drawing.Point(219, 25);
            this.lblSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.lblSymbol.Name = "lblSymbol";
            this.lblSymbol.Size = new System.Drawing.Size(42, 14);
            this.lblSymbol.TabIndex = 3;
            this.lblSymbol.Text = "Symbol";
            this.lblSymbol.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // txtSymbol
            this.txtSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSymbol.Location = new System.Drawing.Point(271, 22);
            this.txtSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.txtSymbol.Name = "txtSymbol";
            this.txtSymbol.Size = new System.Drawing.Size(172, 20);
            this.txtSymbol.TabIndex = 1;
            this.txtSymbol.Leave += new System.EventHandler(this.txtSymbol_Leave);
            // btnChooseSymbol
            this.btnChooseSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnChooseSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnChooseSymbol.Location = new System.Drawing.Point(447, 21);
            this.btnChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseSymbol.Name = "btnChooseSymbol";
            this.btnChooseSymbol.Size = new System.Drawing.Size(25, 23);
            this.btnChooseSymbol.TabIndex = 2;
            this.btnChooseSymbol.Text = "...";
            this.btnChooseSymbol.UseVisualStyleBackColor = true;
            this.btnChooseSymbol.Click += new System.EventHandler(this.btnChooseSymbol_Click);
            // radiobtnSymbol
            this.radiobtnSymbol.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radiobtnSymbol.AutoSize = true;
            this.tbllaypnlChooseSymbol.SetColumnSpan(this.radiobtnSymbol, 2);
            this.radiobtnSymbol.Location = new System.Drawing.Point(219, 1);
            this.radiobtnSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnSymbol.Name = "radiobtnSymbol";
            this.radiobtnSymbol.Size = new System.Drawing.Size(115, 18);
            this.radiobtnSymbol.TabIndex = 7;
            this.radiobtnSymbol.TabStop = true;
            this.radiobtnSymbol.Text = "Symbol Level Alert";
            this.radiobtnSymbol.UseVisualStyleBackColor = true;
            this.radiobtnSymbol.CheckedChanged += new System.EventHandler(this.radiobtnSymbol_CheckedChanged);
            // radiobtnPortfolio
            this.radiobtnPortfolio.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radiobtnPortfolio.AutoSize = true;
            this.tbllaypnlChooseSymbol.SetColumnSpan(this.radiobtnPortfolio, 2);
            this.radiobtnPortfolio.Location = new System.Drawing.Point(0, 1);
            this.radiobtnPortfolio.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnPortfolio.Name = "radiobtnPortfolio";
            this.radiobtnPortfolio.Size = new System.Drawing.Size(119, 18);
            this.radiobtnPortfolio.TabIndex = 6;
            this.radiobtnPortfolio.TabStop = true;
            this.radiobtnPortfolio.Text = "Portfolio Level Alert";
            this.radiobtnPortfolio.UseVisualStyleBackColor = true;
            this.radiobtnPortfolio.CheckedChanged += new System.EventHandler(this.radiobtnPortfolio_CheckedChanged);
            // updateDataTimer
            this.updateDataTimer.Enabled = true;
            this.updateDataTimer.Interval = 1000;
            // tableLayoutPanel1
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxChooseSymbol, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxConditions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxExpiry, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnSave, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(478, 201);
            this.tableLayoutPanel1.TabIndex = 14;
            // btnCancel
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(403, 176);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // groupBoxConditions
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxConditions, 3);
            this.groupBoxConditions.Controls.Add(this.tableLayoutPanel2);
            this.groupBoxConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConditions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxConditions.Location = new System.Drawing.Point(0, 58);
            this.groupBoxConditions.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.groupBoxConditions.Size = new System.Drawing.Size(478, 59);
            this.groupBoxConditions.TabIndex = 2;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Text = "Conditions";
            // tableLayoutPanel2
            this.tableLayoutPanel2.ColumnCount = 3;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 187F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 147F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 144F));
            this.tableLayoutPanel2.Controls.Add(this.lblType, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblCriteria, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblValue, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.cboType, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboCriteria, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtBoxAlertValue, 2, 1);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.22222F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.77778F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(478, 43);
            this.tableLayoutPanel2.TabIndex = 2;
            // lblType
            this.lblType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(0, 3);
            this.lblType.Margin = new System.Windows.Forms.Padding(0);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(57, 14);
            this.lblType.TabIndex = 15;
            this.lblType.Text = "Alert Type";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblCriteria
            this.lblCriteria.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblCriteria.AutoSize = true;
            this.lblCriteria.Location = new System.Drawing.Point(187, 3);
            this.lblCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.lblCriteria.Name = "lblCriteria";
            this.lblCriteria.Size = new System.Drawing.Size(41, 14);
            this.lblCriteria.TabIndex = 16;
            this.lblCriteria.Text = "Criteria";
            this.lblCriteria.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // lblValue
            this.lblValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(334, 3);
            this.lblValue.Margin = new System.Windows.Forms.Padding(0);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(61, 14);
            this.lblValue.TabIndex = 17;
            this.lblValue.Text = "Alert Value";
            this.lblValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // cboType
            this.cboType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(0, 21);
            this.cboType.Margin = new System.Windows.Forms.Padding(0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(177, 22);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // cboCriteria
            this.cboCriteria.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCriteria.FormattingEnabled = true;
            this.cboCriteria.Location = new System.Drawing.Point(187, 21);
            this.cboCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.cboCriteria.Name = "cboCriteria";
            this.cboCriteria.Size = new System.Drawing.Size(136, 22);
            this.cboCriteria.TabIndex = 1;
            // txtBoxAlertValue
            this.txtBoxAlertValue.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtBoxAlertValue.Location = new System.Drawing.Point(334, 21);
            this.txtBoxAlertValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoxAlertValue.MaxLength = 10;
            this.txtBoxAlertValue.Name = "txtBoxAlertValue";
            this.txtBoxAlertValue.Size = new System.Drawing.Size(105, 20);
            this.txtBoxAlertValue.TabIndex = 2;
            this.txtBoxAlertValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // groupBoxExpiry
            this.groupBoxExpiry.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxExpiry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExpiry.Location = new System.Drawing.Point(0, 117);
            this.groupBoxExpiry.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxExpiry.Name = "groupBoxExpiry";
            this.groupBoxExpiry.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.groupBoxExpiry.Size = new System.Drawing.Size(320, 84);
            this.groupBoxExpiry.TabIndex = 3;
            this.groupBoxExpiry.TabStop = false;
            this.groupBoxExpiry.Text = "Alert Expiry";
            this.groupBoxExpiry.Visible = false;
            // tableLayoutPanel4
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.radiobtnDay, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.radiobtnWeek, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.radiobtnMonth, 0, 2);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 16);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(320, 70);
            this.tableLayoutPanel4.TabIndex = 3;
            // radiobtnDay
            this.radiobtnDay.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radiobtnDay.AutoSize = true;
            this.radiobtnDay.Checked = true;
            this.radiobtnDay.Location = new System.Drawing.Point(0, 3);
            this.radiobtnDay.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnDay.Name = "radiobtnDay";
            this.radiobtnDay.Size = new System.Drawing.Size(78, 18);
            this.radiobtnDay.TabIndex = 0;
            this.radiobtnDay.TabStop = true;
            this.radiobtnDay.Text = "End of Day";
            this.radiobtnDay.UseVisualStyleBackColor = true;
            // radiobtnWeek
            this.radiobtnWeek.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radiobtnWeek.AutoSize = true;
            this.radiobtnWeek.Location = new System.Drawing.Point(0, 27);
            this.radiobtnWeek.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnWeek.Name = "radiobtnWeek";
            this.radiobtnWeek.Size = new System.Drawing.Size(86, 18);
            this.radiobtnWeek.TabIndex = 1;
            this.radiobtnWeek.Text = "End of Week";
            this.radiobtnWeek.UseVisualStyleBackColor = true;
            // radiobtnMonth
            this.radiobtnMonth.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.radiobtnMonth.AutoSize = true;
            this.radiobtnMonth.Location = new System.Drawing.Point(0, 50);
            this.radiobtnMonth.Margin = new System.Windows.Forms.Padding(0);
            this.radiobtnMonth.Name = "radiobtnMonth";
            this.radiobtnMonth.Size = new System.Drawing.Size(88, 18);
            this.radiobtnMonth.TabIndex = 2;
            this.radiobtnMonth.Text = "End of Month";
            this.radiobtnMonth.UseVisualStyleBackColor = true;
            // btnSave
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.Location = new System.Drawing.Point(323, 176);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.buttonSave_Click);
            // PFAlert
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PFAlert";
            this.Size = new System.Drawing.Size(478, 201);
            this.groupBoxChooseSymbol.ResumeLayout(false);
            this.tbllaypnlChooseSymbol.ResumeLayout(false);
            this.tbllaypnlChooseSymbol.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxConditions.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.groupBoxExpiry.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Shown modeless, so this returns at once.
        /// </summary>
        public static void ShowFrm()
        {
            // Each call opens a separate window.
            FrmPFAlert alert = new FrmPFAlert();
            alert.Show();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        /// <summary>
        /// Portfolio level turns off the symbol inputs. The symbol handler turns them back on.
        /// </summary>
        private void radiobtnPortfolio_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radiobtnPortfolio.Checked)
            {
                this.lblPortfolio.Enabled = true;
                this.cboPortfolio.Enabled = true;
                this.lblSymbol.Enabled = false;
                this.txtSymbol.Enabled = false;
                this.btnChooseSymbol.Enabled = false;
            }
        }

        private void radiobtnSymbol_CheckedChanged(object sender, EventArgs e)
        {
            // Only the symbol inputs are re-enabled. The portfolio inputs stay as the portfolio
            // handler left them.
            if (this.radiobtnSymbol.Checked)
            {
                this.lblSymbol.Enabled = true;
                this.txtSymbol.Enabled = true;
                this.btnChooseSymbol.Enabled = true;
            }
        }

        /// <summary>
        /// Accepts digits, backspace and a single decimal point. For example, with "12.5" already
        /// entered, another '.' is swallowed. A minus sign cannot be typed.
        /// </summary>
        private void txtBoxAlertValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Returning without setting Handled lets the key through. Any other key falls through
            // to the final line, which swallows it.
            switch (e.KeyChar)
            {
                case '.':
                    if (this.txtBoxAlertValue.Text.Contains("."))
                    {
                        e.Handled = true;
                    }
                    return;

                case '\b':
                case '0':
                case '1':
                case '2':
                case '3':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    return;
            }
            e.Handled = true;
        }

        private void txtSymbol_Leave(object sender, EventArgs e)
        {
            // A typed symbol sets the token only on an exact match after trimming. Other text that
            // differs from the chosen symbol is cleared, so Save asks for a symbol.
            if ((this.txtSymbol.Text.Trim() != "") && this._allsymlist.ContainsKey(this.txtSymbol.Text.Trim()))
            {
                this.token = this._allsymlist[this.txtSymbol.Text.Trim()];
            }
            else if ((this.txtSymbol.Text.Trim() != "") && (this.txtSymbol.Text.Trim() != PortfolioManagement.FrameScripToken(this.token).Trim()))
            {
                this.txtSymbol.Text = "";
            }
        }
    }
}
