/*
 * A form that creates or edits one alert on a symbol or an index, shows that instrument's live
 * price, volume and change%, and hands the finished alert to AlertManager. A new alert starts from
 * a blank Alert and gets its instrument from Args, the symbol chooser or the index chooser. An
 * edit starts from a stored Alert whose fields are copied into the controls. The fields token,
 * isIndices, IsEdit and indName carry the choice between handlers, and a once-a-second timer
 * redraws the labels from them. Saving validates the input, removes the old alert when editing,
 * builds a new Alert from the controls and adds it.
 */
using System;
using System.Windows.Forms;
using Core;
using AppTrace = AppLogs.Logs;
using Data;
using Strings;
using Symbols;
using SDlg;
using WL;
using Prog.Alertmanager;
using System.Collections.Generic;

namespace Prog
{
    /// <summary>
    /// Every handler works on the one instance's fields, so choosing a symbol, choosing an index
    /// and saving all read and write the same token and mode flags. The class overrides SetText,
    /// Accept, ProcessKeyPreview, OnFormClosing and Dispose from its base classes.
    /// </summary>
    public class FrmAlert : WSForm
    {
        /// <summary>
        /// The Win32 key-up message number. ProcessKeyPreview matches it so that Escape closes the
        /// form when the key is released rather than when it is pressed.
        /// </summary>
        const int WM_KEYUP = 0x101;

        /// <summary>
        /// Only the edit overload of ShowFrm sets this, and it does so after the constructor has
        /// run, so it reads false throughout both constructors. SetText, CBinitilize, FrmAlert_Load
        /// and the save handler read it to keep the stored selections and to replace the old alert.
        /// </summary>
        bool IsEdit = false;
        /// <summary>
        /// Chooses the index path or the symbol path when saving, updating the labels and building
        /// the type list. The index chooser sets it true, and so does FrmAlert_Load for tokens of
        /// three digits or fewer. The symbol chooser sets it false, and so does FrmAlert_Load for
        /// longer tokens. The constructors leave it false.
        /// </summary>
        bool isIndices = false;
        /// <summary>
        /// Holds the alert under edit, or a blank Alert for a new one. FrmAlert_Load writes the
        /// token into it, and saving replaces it with each Alert it builds before adding the final
        /// one.
        /// </summary>
        public Alert localAlert;
        /// <summary>
        /// Holds a symbol token or an index position, told apart by digit count. It stays 0 until
        /// Args, a stored alert or the symbol chooser supplies a value, and FrmAlert_Load does
        /// nothing with a value of 0 or less. The index chooser does not update it.
        /// </summary>
        public int token;
        /// <summary>
        /// Holds the name returned by the index chooser. It is null or empty when no index was
        /// chosen here or the chooser was cancelled. When it is non-empty in index mode,
        /// WriteLabelValues reads the index values from it instead of from the symbol text.
        /// </summary>
        public string indName;
        /// <summary>
        /// Holds the token whose on-demand subscription is released before the next symbol is
        /// subscribed, and again when the form closes. The symbol chooser stores the chosen token
        /// here and the index chooser stores the index position. A value of 0 or less means there
        /// is nothing to release.
        /// </summary>
        int _oldToken;

        /// <summary>
        /// Owns the timer and the layout panels created with it, so Dispose releases them together.
        /// </summary>
        System.ComponentModel.IContainer components;
        System.Windows.Forms.ComboBox cboMarkets;
        CLabel labelExchange;
        CLabel labelSymbols;
        CLabel labelLastTradedPrice;
        CLabel labelVolume;
        CLabel labelChgPC;
        CLabel labelChgPCValue;
        CLabel labelVolumeValue;
        CLabel labelLastTradedPriceValue;
        CTableLayoutPanel tableLayoutPanelDetails;
        CFlowLayoutPanel flowLayoutPanel1;
        CTableLayoutPanel tableLayoutPanel2;
        CTableLayoutPanel tableLayoutPanel3;
        CLabel labelType;
        CLabel labelCriteria;
        CLabel labelValue;
        System.Windows.Forms.ComboBox cboType;
        System.Windows.Forms.ComboBox cboCriteria;
        CGroupBox groupBoxExpiry;
        CRadioButton rBtnMonth;
        CRadioButton rBtnWeek;
        CRadioButton rBtnDay;
        CRadioButton rBtnNever;
        CGroupBox groupBoxConditions;
        System.Windows.Forms.Button buttonCancel;
        System.Windows.Forms.Button buttonSave;
        CTableLayoutPanel tableLayoutPanel4;
        CGroupBox groupBoxChooseSymbol;
        /// <summary>
        /// Its KeyPress handler limits typing to digits, backspace and one decimal point. Saving
        /// parses its text as a double.
        /// </summary>
        System.Windows.Forms.TextBox txtBoxAlertValue;
        System.Windows.Forms.Button btnChooseSymbol;
        /// <summary>
        /// Its text also serves as selection state. Saving rejects the prompt text, and
        /// WriteLabelValues compares the text with the token's symbol name to choose between symbol
        /// and index lookups.
        /// </summary>
        System.Windows.Forms.TextBox txtChooseSymbol;
        /// <summary>
        /// Enabled in the designer with a 1000 ms interval, so it starts ticking as soon as it is
        /// created. ClearText stops it, and the paths that set an instrument start it again.
        /// </summary>
        System.Windows.Forms.Timer updateDataTimer;
        CTableLayoutPanel tableLayoutPanel1;
        CGroupBox groupBoxCusMsg;
        CTableLayoutPanel tableLayoutPanel5;
        /// <summary>
        /// Limited to 100 characters by the designer and filled with a placeholder. Saving,
        /// GetMsgboxValue and the click handler all compare against that placeholder by exact text.
        /// </summary>
        System.Windows.Forms.TextBox txtPerMsg;
        CTableLayoutPanel cTableLayoutPanel1;
        /// <summary>
        /// While this is ticked, the Buy and Sell buttons are enabled and saving records the chosen
        /// side in the alert. It is disabled for indices and when order entry is unavailable.
        /// </summary>
        CCheckBox checkOrderType;
        CRadioButton buyOrder;
        CRadioButton sellOrder;
        System.Windows.Forms.Button btnChooseIndices;
        /// <summary>
        /// One tooltip shared by both chooser buttons. Each hover handler sets the text for its own
        /// button.
        /// </summary>
        ToolTip toolTip = new ToolTip();

        /// <summary>
        /// Builds a blank new-alert form. The instrument is set later, either through Args, which
        /// FrmAlert_Load reads, or through one of the chooser buttons.
        /// </summary>
        public FrmAlert()
        {
            // The controls must exist before InitText fills them. Without them InitText would set
            // only the title.
            InitializeComponent();
            InitText();
            // The blank alert gives FrmAlert_Load an object to store the token in before any
            // instrument is chosen.
            this.localAlert = new Alert();
            // Setting the index raises cboMarkets_SelectedIndexChanged, which may show the
            // not-subscribed box and replaces the symbol text with the select prompt.
            cboMarkets.SelectedIndex = 0;
            // Repeats the type and criterion selections that InitText made, so both lists start on
            // their first item.
            cboType.SelectedIndex = 0;
            cboCriteria.SelectedIndex = 0;
            // These fixed English texts replace the localized CHOOSESYMBOLALERT texts that
            // InitText wrote into the group box and label. The edit constructor keeps the
            // localized ones.
            groupBoxChooseSymbol.Text ="Choose Symbol / Index";
            labelSymbols.Text = "Symbol / Index";
        }

        /// <summary>
        /// Builds the edit form from a stored alert: it rebuilds the lists, then selects the stored
        /// market, instrument, type, criterion, value and expiry. When selecting the market changes
        /// the selection, it raises cboMarkets_SelectedIndexChanged. That handler stops the timer
        /// and writes the select prompt into the symbol text, and the later steps write the name
        /// back and restart the timer.
        /// </summary>
        public FrmAlert(Alert alrt)
        {
            InitializeComponent();
            // InitText rebuilds the lists and resets the symbol text and criterion, so the stored
            // alert's values must be applied after it, or they would be overwritten.
            InitText();
            this.localAlert = alrt;
            // This assumes the stored MarketID equals the position of that market in cboMarkets.
            cboMarkets.SelectedIndex = localAlert.MarketID;
            // The token is needed for the digit-count test below and later by FrmAlert_Load, which
            // builds the title from it.
            this.token = localAlert.Token;

            // A token of more than three digits is treated as a symbol and anything shorter as an
            // index position. For example, 12345 names a symbol and 17 names an index. The same
            // test appears in CBinitilize and FrmAlert_Load, so all three must agree.
            if (this.token.ToString().Length > 3)
            {
                // Overwrites the select prompt that the market change wrote into the symbol text.
                txtChooseSymbol.Text = Symbols.Symbols.Name(this.token);
                // InitText built the list before the token was known, as the index list; the
                // symbol's four types are built again here for the stored type to select.
                CBinitilize();
                // The symbol list follows AlertType order, so the stored type number is used
                // directly as the list position.
                cboType.SelectedIndex = (int)localAlert.Type;
            }
            else
            {
                // For an index the stored token is its position, and the displayed name is looked
                // up from that position.
                txtChooseSymbol.Text = Data.Index.Value(this.token, "INDEX_NAME");
                // This reverses the shift done on save for index alerts. A stored type of 2
                // (gain%) shows at list position 1, and 3 (loss%) at position 2, because the index
                // list has no volume row.
                if ((int)localAlert.Type >= 2)
                {
                    cboType.SelectedIndex = ((int)localAlert.Type - 1);
                }
                else
                {
                    cboType.SelectedIndex = ((int)localAlert.Type);
                }
                
            }
            // The criterion is set after the type because selecting any type other than 0, 4 or 5
            // resets the criterion to the first item and disables the list. Setting the criterion
            // earlier would lose the stored value.
            cboCriteria.SelectedIndex = (int)localAlert.Criteria;
            // The stored number is shown in its default string form; for example, 150.5 becomes
            // "150.5".
            txtBoxAlertValue.Text = localAlert.Value.ToString();
            // Fills the labels now instead of waiting for the first tick.
            WriteLabelValues();
            // These checks run in sequence and each later match overrides the earlier one. Expiry
            // more than 1 day away gives Week, more than 6 days gives Month, and more than 5 years
            // gives Never. An expiry 10 days out ends on Month. Anything within a day keeps the
            // designer default, Day.
            if (localAlert.Expiry > DateTime.Now.AddDays(1.0))
                rBtnWeek.Checked = true;
            if (localAlert.Expiry > DateTime.Now.AddDays(6.0))
                rBtnMonth.Checked = true;
            if (localAlert.Expiry > DateTime.Now.AddYears(5))
                rBtnNever.Checked = true;
            // The market selection above may have run ClearText, which stops the timer. This
            // starts it again so the labels keep refreshing.
            updateDataTimer.Enabled = true;
        }


        /// <summary>
        /// A non-null Args is an int token. It is subscribed on demand so that live values can fill
        /// the labels.
        /// </summary>
        protected override void SetText()
        {
            // The unboxing cast below requires Args to be a boxed int.
            object arg = this.Args;
            if (arg != null)
            {
                // Storing the token here lets FrmAlert_Load build the title and select the market
                // from it.
                this.token = (int)arg;
                List<int> tokens = new List<int>();
                tokens.Add(token);
                DataParseSnap.AddOnDemandFnOTokens(tokens);
            }
            // The edit window ran InitText before it applied the stored alert; running it again at
            // load would clear the stored type, criterion and order pop-up.
            if (!IsEdit)
                InitText();
        }

        /// <summary>
        /// Writes the localized texts and rebuilds the market, type and criterion lists and the
        /// order controls, overwriting any earlier selection. Both constructors call it, and
        /// SetText calls it again unless the form is in edit mode.
        /// </summary>
        private void InitText()
        {
            this.Text = Strings.Strings.Get("NEWALERT");
            // SetText can run before InitializeComponent has created the controls. In that case
            // only the window title is set.
            if (labelExchange == null)
                return;
            this.labelExchange.Text = Strings.Strings.Get("EXCHANGE");
            this.labelSymbols.Text = Strings.Strings.Get("CHOOSESYMBOLALERT");
            this.groupBoxChooseSymbol.Text = Strings.Strings.Get("CHOOSESYMBOLALERT");
            this.labelLastTradedPrice.Text = Strings.Strings.Get("SYM_TRADEPRICE");
            this.labelVolume.Text = Strings.Strings.Get("SYMBOL_TOTVOL");
            this.labelChgPC.Text = Strings.Strings.Get("SYMBOL_CHANGEPC");
            this.groupBoxConditions.Text = Strings.Strings.Get("ALERTCONDITION");
            this.labelType.Text = Strings.Strings.Get("ALERTTYPE");
            this.labelCriteria.Text = Strings.Strings.Get("CRITERIA");
            this.labelValue.Text = Strings.Strings.Get("ALERTVAL");
            this.groupBoxExpiry.Text = Strings.Strings.Get("ALERTEXPIRY");
            this.rBtnDay.Text = Strings.Strings.Get("ENDOFDAY");
            this.rBtnMonth.Text = Strings.Strings.Get("ENDOFMONTH");
            this.rBtnWeek.Text = Strings.Strings.Get("ENDOFWEEK");
            rBtnNever.Text = "Never";
            // Position i in the market list holds the name of the broker's i-th market, so list
            // positions follow broker order, not market IDs.
            this.cboMarkets.Items.Clear();
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                this.cboMarkets.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }

            // Writing the prompt also discards any instrument name shown before, so a caller that
            // runs InitText later must write the name again.
            txtChooseSymbol.Text = Strings.Strings.Get("CHOOSESYMBOLALERT");
            // CBinitilize reads the current token. During construction the token is still 0, and
            // its single digit selects the three-item index list.
            CBinitilize();
            // The criterion's list position is cast straight to AlertCriteria on save. Position 0
            // is GREATERTHAN and position 4 is LESSTHANEQUAL, so reordering these lines changes
            // which criterion is saved.
            this.cboCriteria.Items.Clear();
            this.cboCriteria.Items.Add(Strings.Strings.Get("GREATERTHAN"));
            this.cboCriteria.Items.Add(Strings.Strings.Get("GREATERTHANEQUAL"));
            this.cboCriteria.Items.Add(Strings.Strings.Get("EQUALTO"));
            this.cboCriteria.Items.Add(Strings.Strings.Get("LESSERTHAN"));
            this.cboCriteria.Items.Add(Strings.Strings.Get("LESSTHANEQUAL"));
            this.cboCriteria.SelectedIndex = 0;
            buttonSave.Text = Strings.Strings.Get("SAVE");
            buttonCancel.Text = Strings.Strings.Get("CANCEL");
            // The details table takes the form's right-to-left setting instead of the designer's
            // fixed left-to-right.
            tableLayoutPanelDetails.RightToLeft = RightToLeft.Inherit;
            
            // Without order entry, the order pop-up and both side buttons are disabled entirely.
            // With it, the pop-up starts unchecked and the sides stay disabled until it is ticked.
            if (LoginManager.IsOMSValid)
            {
                checkOrderType.Checked = false;
                if (checkOrderType.Checked == false)
                {
                    checkOrderType.Checked = false;
                    buyOrder.Enabled = false;
                    sellOrder.Enabled = false;
                }
                else
                {
                    checkOrderType.Checked = true;
                    buyOrder.Enabled = true;
                    sellOrder.Enabled = true;
                }
                
            }
            else
            {
                checkOrderType.Enabled = false;
                buyOrder.Enabled = false;
                sellOrder.Enabled = false;
            }
        }

        

        /// <summary>
        /// Rebuilds the type list for the current instrument. Clearing the items drops the
        /// selection, so outside edit mode the first item is selected again. That raises
        /// cboType_SelectedIndexChanged, which enables the criterion list.
        /// </summary>
        private void CBinitilize()
        {
            this.cboType.Items.Clear();

            // Symbols get four types: price, volume, gain% and loss%. Indices get three, with
            // volume left out. The order of the added items is the number later cast to AlertType
            // on save.
            if (isIndices == false)
            {
                // Uses the same digit-count rule as elsewhere. A token of 0 gives "0", which has
                // one digit, and so gets the index list.
                if (token.ToString().Length > 3)
                {
                    this.cboType.Items.Add(Strings.Strings.Get("TARGETPRICE"));
                    this.cboType.Items.Add(Strings.Strings.Get("TARGETVOL"));
                    this.cboType.Items.Add(Strings.Strings.Get("PRICEGAINPERCLASTCLOSE"));
                    this.cboType.Items.Add(Strings.Strings.Get("PRICELOSSPERCLASTCLOSE"));
                }
                else
                {
                    forIndicesCombo();
                }
            }
            else
            {
                forIndicesCombo(); 
            }
            // ShowFrm sets IsEdit only after the constructor returns, so during construction this
            // still selects item 0. The edit constructor then sets the stored type itself.
            if (!IsEdit)
                this.cboType.SelectedIndex = 0;
        }

        /// <summary>
        /// Adds the index types in AlertType order with volume left out: price at 0, gain% at 1 and
        /// loss% at 2.
        /// </summary>
        private void forIndicesCombo()
        {
            this.cboType.Items.Add(Strings.Strings.Get("TARGETPRICE"));
            this.cboType.Items.Add(Strings.Strings.Get("PRICEGAINPERCLASTCLOSE"));
            this.cboType.Items.Add(Strings.Strings.Get("PRICELOSSPERCLASTCLOSE"));
        }

        /// <summary>
        /// The labels start at zero until a symbol or index is chosen.
        /// </summary>
        public static void ShowFrm()
        {
            FrmAlert frmAlert = new FrmAlert();
            // These zeros fill the designer's empty value labels until a choice or a timer tick
            // writes new text.
            frmAlert.labelLastTradedPriceValue.Text = "0.00";
            frmAlert.labelVolumeValue.Text = "0";
            frmAlert.labelChgPCValue.Text = "0.00";
            // The form is shown modeless, so ShowFrm returns at once. The form closes itself on
            // save, cancel or Escape.
            frmAlert.Show();
        }

        /// <summary>
        /// In edit mode the instrument, market and type are locked. Only the criterion, value,
        /// expiry, message and order side can change.
        /// </summary>
        public static void ShowFrm(Alert a, bool isEdit)
        {
            // The edit constructor fills the fields while IsEdit is still false.
            FrmAlert frmAlert = new FrmAlert(a);
            // Setting edit mode after construction means FrmAlert_Load, which runs when the form
            // is shown, sees it and keeps the stored type selection.
            frmAlert.IsEdit = isEdit;
            // FrmAlert_Load replaces this title with one that names the market and instrument when
            // the token is positive.
            frmAlert.Text = Strings.Strings.Get("EDITALERT");
            frmAlert.cboMarkets.Enabled = false;
            frmAlert.txtChooseSymbol.Enabled = false;
            frmAlert.btnChooseSymbol.Enabled = false;
            frmAlert.btnChooseIndices.Enabled = false;
            frmAlert.cboType.Enabled = false;
            frmAlert.updateDataTimer.Enabled = true;
            frmAlert.WriteLabelValues();
            // Restores the order pop-up after InitText reset it in the constructor.
            frmAlert.GetOrderPopUpValue();
            // Shows the stored message, or the placeholder when the stored message is empty.
            frmAlert.GetMsgboxValue();
            // Showing the form raises Load, which completes the title and the market selection.
            frmAlert.Show();
            
       }

        /// <summary>
        /// Runs when the form is first shown. For a positive token it builds the title from the
        /// market and instrument names, selects the market, writes the instrument name and starts
        /// the label refresh. The token's digit count chooses symbol or index handling.
        /// </summary>
        private void FrmAlert_Load(object sender, EventArgs e)
        {
            // A new alert opened without Args still has token 0 and goes straight to the usage
            // count.
            if (token > 0)
            {
                // Copies the token into the working alert before any other step uses it.
                localAlert.Token = token;
                if (token.ToString().Length > 3)
                {
                    if (!IsEdit)
                    {
                        this.Text = Strings.Strings.Get("NEWALERT") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
                    }
                    else
                    {
                        this.Text = Strings.Strings.Get("EDITALERT") + " - " +
                            Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
                    }
                    // Selecting the market by name may raise cboMarkets_SelectedIndexChanged,
                    // which stops the timer and writes the prompt. The next lines restore the name
                    // and the timer.
                    cboMarkets.SelectedItem = Symbols.Symbols.MarketName(token);
                    txtChooseSymbol.Text = Symbols.Symbols.Name(token);
                    updateDataTimer.Enabled = true;
                    WriteLabelValues();
                    isIndices = false;
                }
                else
                {
                    // Index alerts cannot open an order, so the order pop-up is disabled for them.
                    checkOrderType.Enabled = false;
                    // Index mode makes saving take the index path, and it makes CBinitilize below
                    // build the three-item list.
                    isIndices = true;
                    // An index whose market ID is not 1, 2 or 3 gets an empty market name in the
                    // title.
                    string mktName = GetindicesMarketName(token);
                    if (!IsEdit)
                    {
                        this.Text = Strings.Strings.Get("NEWALERT") + " - " + mktName + "." +
                            Data.Index.Value(token, "INDEX_NAME");
                    }
                    else
                    {
                        this.Text = Strings.Strings.Get("EDITALERT") + " - " + mktName + "." +
                            Data.Index.Value(token, "INDEX_NAME");
                    }
                    cboMarkets.SelectedItem = mktName;
                    txtChooseSymbol.Text = Data.Index.Value(token, "INDEX_NAME");
                    updateDataTimer.Enabled = true;
                    // In edit mode the type list built in the constructor is kept, so the stored
                    // type selection is not reset to item 0.
                    if (!IsEdit)
                    {
                        CBinitilize();
                    }
                    WriteLabelValues();
                }
            }
            // Records the SETALERT feature each time the form loads, for new and edited alerts
            // alike.
            AppTrace.WriteFeatureCount("SETALERT");
        }

        /// <summary>
        /// The IDs 1, 2 and 3 map to NSE, BSE and MCX. Any other ID returns an empty string, so the
        /// title and market selection show no market.
        /// </summary>
        private string GetindicesMarketName(int t)
        {
            // The market ID is found from the index name, not from its position, so the name
            // lookup must succeed for a market to be named.
            int marketID = SIMap.IndexMarketID(Data.Index.Value(t, "INDEX_NAME"));
            string marketName = "";
            if (marketID == 1)
            {
                marketName = "NSE";
            }
            if (marketID == 2)
            {
                marketName = "BSE";
            }
            if (marketID == 3)
            {
                marketName = "MCX";
            }
            return marketName;
        }

        /// <summary>
        /// Checks the input in order: an instrument is chosen, the value is not a literal zero, the
        /// value and message are not empty, and the value parses as a number. A failed check shows
        /// a message and returns, leaving the form open. Otherwise it builds the alert through the
        /// symbol path or the index path and adds it. Any other exception is logged and the form
        /// still closes.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            try
            {
                // This test treats the prompt text as no symbol chosen, so it must match the
                // string that InitText writes.
                if (txtChooseSymbol.Text.Trim() == Strings.Strings.Get("CHOOSESYMBOLALERT") || txtChooseSymbol.Text.Trim() == "")
                {
                    // Arabic text gets a right-aligned, right-to-left message box, and other
                    // languages get the plain one.
                    if (Strings.Strings.IsArabic)
                    {
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERSYMBOL"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign |
                            MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERSYMBOL"), Strings.Strings.Get("APPTITLE"));
                    }
                    return;
                }
                // Only the exact texts "0" and "0.00" count as zero here. "0.0" or "00" pass this
                // check and are saved as 0.
                if (txtBoxAlertValue.Text.Trim() == "0.00" || txtBoxAlertValue.Text.Trim() == "0")
                {
                    if (Strings.Strings.IsArabic)
                    {
                        MessageBox.Show(Strings.Strings.Get("MSG_ZEROVAL"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign |
                            MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        MessageBox.Show(Strings.Strings.Get("MSG_ZEROVAL"), Strings.Strings.Get("APPTITLE"));
                    }
                    return;
                }
                // An empty value is not one of the zero texts, so it gets past the zero check and
                // is caught here.
                if (txtBoxAlertValue.Text.Trim().Length == 0 && cboType.SelectedIndex != 4)
                {
                    if (Strings.Strings.IsArabic)
                    {
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign |
                            MessageBoxOptions.RtlReading);
                    }
                    else
                    {
                        MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                    }
                    return;
                }

                // The untouched placeholder is not empty, so it passes. A box that was cleared by
                // clicking and then left blank is stopped here.
                if (txtPerMsg.Text.Trim().Length == 0 && cboType.SelectedIndex != 4)
                {
                    MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                    return;
                }
                if (!isIndices)
                {
                    double onCompare;
                    try
                    {
                        string strToCompare = txtBoxAlertValue.Text.Trim();
                        // Position 1 in the symbol list is the volume target, so the value is
                        // compared with the current total volume.
                        if (cboType.SelectedIndex == 1)
                        {
                            // With a current total volume of 50000, a target of 40000 is rejected
                            // and 60000 is accepted. If the stored volume text cannot be
                            // converted, the catch below shows the enter-value message.
                            if (Convert.ToDouble(strToCompare) < Convert.ToDouble(Data.Symbol.Value(token, "SYMBOL_TOTVOL")))
                            {
                                if (Strings.Strings.IsArabic)
                                {
                                    MessageBox.Show(Strings.Strings.Get("MSG_VOLUMEVALUE"), Strings.Strings.Get("APPTITLE"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                                }
                                else
                                {
                                    MessageBox.Show(Strings.Strings.Get("MSG_VOLUMEVALUE"), Strings.Strings.Get("APPTITLE"));
                                    txtBoxAlertValue.Focus();
                                }
                                return;
                            }
                        }
                        else if (cboType.SelectedIndex != 4)
                        {
                            // The value is parsed here only to reject text that is not a number. A
                            // FormatException or OverflowException lands in the catch below, which
                            // shows the message and keeps the form open.
                            onCompare = Convert.ToDouble(strToCompare);
                        }
                    }
                    catch (Exception exc)
                    {
                        if (Strings.Strings.IsArabic)
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign |
                            MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        }
                        AppTrace.Write(exc);
                        return;
                    }
                    // These guards run after the value checks. An empty market selection, symbol
                    // text, type or criterion keeps the form open.
                    if (cboMarkets.SelectedIndex == -1 || txtChooseSymbol.Text == "" || cboType.SelectedIndex == -1 || cboCriteria.SelectedIndex == -1)
                    {
                        if (Strings.Strings.IsArabic)
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign |
                            MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                        }
                        return;
                    }
                    // In edit mode the old alert is removed before a new one is built from the
                    // fields, so saving replaces the alert instead of adding a second one.
                    if (IsEdit)
                        AlertManager.Alerts.Remove(this.localAlert);
                    string msgbox_copy = "";
                    // The placeholder string is treated as no message. It must stay identical to
                    // the text set in the designer, in GetMsgboxValue and in txtPerMsg_Click.
                    if (txtPerMsg.Text == "[Insert your text here (Max 100 Charcters)]")
                    {
                        msgbox_copy = "";
                    }
                    else
                    {
                        msgbox_copy = txtPerMsg.Text;
                    }
                    // Stays empty on this path unless order entry is available.
                    string orderBS = "";
                    // The checked expiry button chooses the AlertExpiry value. Never is the
                    // fallback when Day, Week and Month are all unchecked.
                    if (rBtnDay.Checked)
                    {
                        // The list positions are cast directly: the type position to AlertType and
                        // the criterion position to AlertCriteria. The list orders therefore
                        // decide the stored values.
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfDay, msgbox_copy);
                    }
                    else if (rBtnWeek.Checked)
                    {
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfWeek, msgbox_copy);
                    }
                    else if (rBtnMonth.Checked)
                    {
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfMonth, msgbox_copy);
                    }
                    else
                    {
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.Never, msgbox_copy);
                    }
                    // With order entry available, the alert is rebuilt to carry the order side.
                    // That side is "NA" when the pop-up is off, and "" if it is on with neither
                    // side checked.
                    if (LoginManager.IsOMSValid)
                    {
                        if (checkOrderType.Checked)
                        {
                            if (buyOrder.Checked)
                            {
                                orderBS = "BUY";
                            }
                            else if (sellOrder.Checked)
                            {
                                orderBS = "SELL";
                            }
                        }
                        else
                        {
                            orderBS = "NA";
                        }
                        AlertManager.Alerts.Remove(this.localAlert);
                        if (rBtnDay.Checked)
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfDay, msgbox_copy, orderBS);
                        }
                        else if (rBtnWeek.Checked)
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfWeek, msgbox_copy, orderBS);
                        }
                        else if (rBtnMonth.Checked)
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfMonth, msgbox_copy, orderBS);
                        }
                        else
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.Never, msgbox_copy, orderBS);
                        }
                    }
                    // Only the alert built last, with or without the order side, is added.
                    AlertManager.AddAlerts(this.localAlert);
                }
                else
                {
                    string indexName = txtChooseSymbol.Text;
                    // For indices the token is looked up again from the displayed name, because
                    // _oldToken and token are not kept in step by the index dialog.
                    token = Data.Index.IndexPosition(indexName);
                    double onCompare;
                    try
                    {
                        string strToCompare = txtBoxAlertValue.Text.Trim();
                        // The index list has three items here, so every type reaches this parse,
                        // and a failure lands in the catch below.
                        if (cboType.SelectedIndex != 3)
                        {
                            onCompare = Convert.ToDouble(strToCompare);
                        }
                    }
                    catch (Exception exc)
                    {
                        if (Strings.Strings.IsArabic)
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign |
                            MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop);
                        }
                        AppTrace.Write(exc);
                        return;
                    }
                    if (cboMarkets.SelectedIndex == -1 || txtChooseSymbol.Text == "" || cboType.SelectedIndex == -1 || cboCriteria.SelectedIndex == -1)
                    {
                        if (Strings.Strings.IsArabic)
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"), MessageBoxButtons.OK,
                            MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign |
                            MessageBoxOptions.RtlReading);
                        }
                        else
                        {
                            MessageBox.Show(Strings.Strings.Get("MSG_ENTERVALUE"), Strings.Strings.Get("APPTITLE"));
                        }
                        return;
                    }
                    if (IsEdit)
                        AlertManager.Alerts.Remove(this.localAlert);
                    string msgbox_copy = "";
                    if (txtPerMsg.Text == "[Insert your text here (Max 100 Charcters)]")
                    {
                        msgbox_copy = "";
                    }
                    else
                    {
                        msgbox_copy = txtPerMsg.Text;
                    }
                    string orderBS = "";
                    // The index type list has no volume entry, so its positions run one behind the
                    // AlertType numbering from gain% onward. Shifting by one makes the cast below
                    // match the symbol numbering: gain% at position 1 becomes 2 and loss% at
                    // position 2 becomes 3. An empty item is appended first so that position 3
                    // exists; without it, setting SelectedIndex to 3 on a three-item list would
                    // throw.
                    if (cboType.SelectedIndex == 1 || cboType.SelectedIndex == 2)
                    {
                        if (cboType.SelectedIndex == 2)
                        {
                            cboType.Items.Add("");
                        }
                        cboType.SelectedIndex = cboType.SelectedIndex + 1;
                    }
                    // The shifted position is the one cast to AlertType here.
                    if (rBtnDay.Checked)
                    {
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfDay, msgbox_copy);
                    }
                    else if (rBtnWeek.Checked)
                    {
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfWeek, msgbox_copy);
                    }
                    else if (rBtnMonth.Checked)
                    {
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfMonth, msgbox_copy);
                    }
                    else
                    {
                        localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.Never, msgbox_copy);
                    }
                    if (LoginManager.IsOMSValid)
                    {
                        if (checkOrderType.Checked)
                        {
                            if (buyOrder.Checked)
                            {
                                orderBS = "BUY";
                            }
                            else if (sellOrder.Checked)
                            {
                                orderBS = "SELL";
                            }
                        }
                        else
                        {
                            orderBS = "NA";
                        }
                        AlertManager.Alerts.Remove(this.localAlert);
                        if (rBtnDay.Checked)
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfDay, msgbox_copy, orderBS);
                        }
                        else if (rBtnWeek.Checked)
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfWeek, msgbox_copy, orderBS);
                        }
                        else if (rBtnMonth.Checked)
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.EndOfMonth, msgbox_copy, orderBS);
                        }
                        else
                        {
                            localAlert = new Alert(token, (AlertType)(cboType.SelectedIndex),
                            (AlertCriteria)(cboCriteria.SelectedIndex), double.Parse(txtBoxAlertValue.Text), AlertExpiry.Never, msgbox_copy, orderBS);
                        }
                    }
                    // The index alert is stored with the index position as its token.
                    AlertManager.AddAlerts(this.localAlert);
                }
            }
            catch (Exception exc)
            {
                AppTrace.Write(exc);
            }
            // Reached after a successful save, or after an exception logged by the catch above.
            // Validation failures return before this point and leave the form open.
            Close();
        }

        /// <summary>
        /// Closing runs OnFormClosing, which releases the symbol subscription.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only digits, backspace and a single decimal point are accepted. A second '.' is dropped,
        /// so "12.5" is allowed but "12.5." is not.
        /// </summary>
        private void txtBoxAlertValue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A minus sign, a comma or any other character is dropped, so negative values cannot
            // be typed.
            switch (e.KeyChar)
            {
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
                case '\b':
                    break;
                case '.':
                    if (this.txtBoxAlertValue.Text.Contains("."))
                        e.Handled = true;
                    break;
                default:
                    e.Handled = true;
                    break;
            }
        }

        /// <summary>
        /// Runs whenever the type selection changes, including when code sets it.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only types 0, 4 and 5 let the user pick a criterion. Every other type is locked to
            // the first criterion, greater-than. On the index list this also locks positions 1 and
            // 2, gain% and loss%.
            switch (cboType.SelectedIndex)
            {
                case 0:
                    cboCriteria.Enabled = true;
                    break;
                case 4:
                    cboCriteria.Enabled = true;
                    break;
                case 5:
                    cboCriteria.Enabled = true;
                    break;
                default:
                    cboCriteria.SelectedIndex = 0;
                    cboCriteria.Enabled = false;
                    break;
            }
            // The criterion and value controls are made visible for every type.
            this.labelCriteria.Visible = true;
            this.cboCriteria.Visible = true;
            this.labelValue.Visible = true;
            this.txtBoxAlertValue.Visible = true;
        }

        /// <summary>
        /// Opens the symbol dialog and, on OK, makes the chosen symbol the form's instrument. It
        /// swaps the on-demand subscription, selects the symbol's market, fills the labels when
        /// that market is active and rebuilds the four-item type list.
        /// </summary>
        private void btnChooseSymbol_Click(object sender, EventArgs e)
        {
            try
            {
                // Symbol mode is set before the dialog opens, so a cancelled dialog still leaves
                // isIndices false.
                isIndices = false;
                SymbolsSelectionDialog symbolSelectionDialog = SymbolsSelectionDialog.Instance(true);
                DialogResult res = symbolSelectionDialog.ShowDialog();
                // Any result other than OK leaves the token and labels unchanged.
                if (res == DialogResult.OK)
                {
                    token = symbolSelectionDialog.Token;
                    // The previous on-demand subscription is released before the new token is
                    // subscribed, so that only one symbol stays subscribed per form. _oldToken is
                    // also what OnFormClosing releases.
                    if (_oldToken > 0)
                        BList.RemoveTradeFnOToken(new List<int>() { _oldToken });

                    List<int> tokens = new List<int>();
                    tokens.Add(token);
                    DataParseSnap.AddOnDemandFnOTokens(tokens);
                    _oldToken = token;

                    string symbolName = Symbols.Symbols.Name(token);
                    // This title uses a bare hyphen, unlike the spaced hyphen FrmAlert_Load uses.
                    this.Text = Strings.Strings.Get("NEWALERT") + "-" + symbolName;
                    // Selecting the market raises cboMarkets_SelectedIndexChanged, which
                    // overwrites the symbol text and stops the timer. The branch below must run
                    // after it to restore both.
                    cboMarkets.SelectedItem = Symbols.Symbols.MarketName(token);
                    // For an inactive market the labels are zeroed and the timer stays off. The
                    // symbol text may keep the prompt written by the market change.
                    if (UC.IsActiveMarket(UC.GetMarketID(cboMarkets.SelectedItem.ToString())))
                    {
                        txtChooseSymbol.Text = symbolName;
                        labelLastTradedPriceValue.Text = Data.Symbol.Value(token, "SYMBOL_TPRICE");
                        labelVolumeValue.Text = Data.Symbol.Value(token, "SYMBOL_TOTVOL");
                        labelChgPCValue.Text = Data.Symbol.Value(token, "SYMBOL_CHANGEPC");
                        updateDataTimer.Enabled = true;
                    }
                    else
                    {
                        ClearText();
                    }
                    // A symbol token of more than three digits gets the four-item list, and its
                    // first entry is selected outside edit mode.
                    CBinitilize();

                    // A chosen symbol can open an order, unlike an index, so the pop-up is enabled
                    // again here.
                    checkOrderType.Enabled = true;
                }
            }
            catch (Exception exc)
            {
                AppTrace.Write(exc);
            }
        }

        /// <summary>
        /// Escape closes the form on key-up. The message is still passed to the base class.
        /// </summary>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // WParam carries the virtual-key code of the released key.
                if (m.WParam.ToInt32() == (int)System.Windows.Forms.Keys.Escape)
                {
                    Close();
                }
            }
            // Returning the base result leaves the rest of the key handling in place.
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// The timer ticks every 1000 ms, so the displayed price, volume and change% refresh once a
        /// second while it is enabled.
        /// </summary>
        private void updateDataTimer_Tick(object sender, EventArgs e)
        {
            WriteLabelValues();
        }

        /// <summary>
        /// Fills the price, volume and change% labels from the live data store. The timer, the edit
        /// constructor, FrmAlert_Load and the edit overload of ShowFrm all call it.
        /// </summary>
        private void WriteLabelValues()
        {
            // The labels show symbol fields when the text equals the token's symbol name.
            // Otherwise the text is looked up as an index name. For indices, a name picked from
            // the index dialog (indName) takes precedence.
            string writeStr = txtChooseSymbol.Text;
            if (!isIndices)
            {
                if (writeStr == Symbols.Symbols.Name(this.token))
                {
                    this.labelLastTradedPriceValue.Text = Data.Symbol.Value(this.token, "SYMBOL_TPRICE");
                    this.labelVolumeValue.Text = Data.Symbol.Value(this.token, "SYMBOL_TOTVOL");
                    this.labelChgPCValue.Text = Data.Symbol.Value(this.token, "SYMBOL_CHANGEPC");
                }
                else
                {
                    this.labelLastTradedPriceValue.Text = Data.Index.Value(Data.Index.IndexPosition(writeStr), "INDEX_CURRENTVALUE");
                    this.labelVolumeValue.Text = Data.Index.Value(Data.Index.IndexPosition(writeStr), "SYMBOL_TOTVOL");
                    this.labelChgPCValue.Text = Data.Index.Value(Data.Index.IndexPosition(writeStr), "INDEX_CHANGE_PERCENT");
                }
            }
            else
            {
                // Only the index chooser sets indName, so an index alert opened for editing has it
                // empty and takes the name-comparison branch.
                if (indName==""||indName==null)
                {
                    if (writeStr == Symbols.Symbols.Name(this.token))
                    {
                        this.labelLastTradedPriceValue.Text = Data.Symbol.Value(this.token, "SYMBOL_TPRICE");
                        this.labelVolumeValue.Text = Data.Symbol.Value(this.token, "SYMBOL_TOTVOL");
                        this.labelChgPCValue.Text = Data.Symbol.Value(this.token, "SYMBOL_CHANGEPC");
                    }
                    else
                    {
                        this.labelLastTradedPriceValue.Text = Data.Index.Value(Data.Index.IndexPosition(writeStr), "INDEX_CURRENTVALUE");
                        this.labelVolumeValue.Text = Data.Index.Value(Data.Index.IndexPosition(writeStr), "SYMBOL_TOTVOL");
                        this.labelChgPCValue.Text = Data.Index.Value(Data.Index.IndexPosition(writeStr), "INDEX_CHANGE_PERCENT");
                    }
                }
                else { 
                this.labelLastTradedPriceValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "INDEX_CURRENTVALUE");
                this.labelVolumeValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "SYMBOL_TOTVOL");
                this.labelChgPCValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "INDEX_CHANGE_PERCENT");
                }
            }

        }

        /// <summary>
        /// A "BUY" pop-up leaves Buy checked by the designer default. A "SELL" pop-up also checks
        /// Sell. Any other value, or none (an alert saved while order entry was off), leaves the
        /// pop-up off.
        /// </summary>
        private void GetOrderPopUpValue()
        {
            // Without order entry, or with no stored side, the defaults set by InitText stay in
            // place.
            if (LoginManager.IsOMSValid && localAlert.OrderPopUp != null)
            {
                // The match is by substring. A value containing both words counts as BUY because
                // BUY is tested first.
                if (localAlert.OrderPopUp.Contains("BUY"))
                {
                    checkOrderType.Enabled = true;
                    checkOrderType.Checked = true;
                    buyOrder.Enabled = true;
                    sellOrder.Enabled = true;
                }
                else if (localAlert.OrderPopUp.Contains("SELL"))
                {
                    checkOrderType.Enabled = true;
                    checkOrderType.Checked = true;
                    buyOrder.Enabled = true;
                    sellOrder.Enabled = true;
                    sellOrder.Checked = true;
                }
            }
        }
        /// <summary>
        /// An empty stored message shows the placeholder again, which save treats as no message.
        /// </summary>
        private void GetMsgboxValue()
        {
            txtPerMsg.Text = localAlert.PersonalizeMsg == "" ?
                                                             "[Insert your text here (Max 100 Charcters)]" :
                                                             localAlert.PersonalizeMsg;
        }

        /// <summary>
        /// Choosing a market in which the user is not subscribed only warns. The labels are still
        /// cleared and the symbol must be picked again.
        /// </summary>
        private void cboMarkets_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected market's name is mapped to its market ID for the subscription check.
            string marketName = cboMarkets.SelectedItem.ToString();
            int marketId = UC.GetMarketID(marketName);
            if (!UC.IsActiveMarket(marketId))
            {
                ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + marketName + " " + Strings.Strings.Get("XCH"));
            }
            // Every market change zeroes the labels and stops the timer. Callers that change the
            // market must restart the refresh afterwards.
            ClearText();
            // This prompt replaces whatever instrument name was shown.
            txtChooseSymbol.Text = Strings.Strings.Get("SELECTSYMBOL");
        }

        /// <summary>
        /// Stopping the timer here keeps the next tick from writing live values over the zeroed
        /// labels.
        /// </summary>
        private void ClearText()
        {
            labelLastTradedPriceValue.Text = "0.00";
            labelVolumeValue.Text = "0";
            labelChgPCValue.Text = "0";
            updateDataTimer.Enabled = false;
        }

        /// <summary>
        /// The placeholder is cleared on the first click so that the user does not have to delete
        /// it. Typed text is left alone.
        /// </summary>
        private void txtPerMsg_Click(object sender, EventArgs e)
        {
            if (txtPerMsg.Text == "[Insert your text here (Max 100 Charcters)]")
            {
                txtPerMsg.Text = string.Empty;
            }
        }

        /// <summary>
        /// The form accepts any arguments offered to it.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// The symbol subscription taken in btnChooseSymbol_Click is released when the form closes.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base handler runs before the subscription is released.
            base.OnFormClosing(e);
            if (_oldToken > 0)
                BList.RemoveTradeFnOToken(new List<int>() { _oldToken });
        }

        /// <summary>
        /// The Buy and Sell buttons are usable only while the order pop-up is ticked.
        /// </summary>
        private void checkOrderType_CheckedChanged(object sender, EventArgs e)
        {
            if (checkOrderType.Checked)
            {
                buyOrder.Enabled = true;
                sellOrder.Enabled = true;
            }
            else
            {
                buyOrder.Enabled = false;
                sellOrder.Enabled = false;
            }
        }

        /// <summary>
        /// The tooltip text is set on each hover. Setting it again for the same button replaces the
        /// previous text.
        /// </summary>
        private void btnChooseSymbol_MouseHover(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnChooseSymbol, "Select Symbol");
        }

        private void btnChooseIndices_MouseHover(object sender, EventArgs e)
        {
            toolTip.SetToolTip(btnChooseIndices, "Select Index");
        }

        /// <summary>
        /// Cancelling the index dialog returns an empty name and leaves the current selection
        /// unchanged, a symbol's included.
        /// </summary>
        private void btnChooseIndices_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog returns the chosen index name, or an empty one when cancelled.
                indName = SDlg.SelectIndicesDialog.Show();

                if (String.IsNullOrEmpty(indName))
                {
                    return;
                }
                // Index mode makes saving take the index path and makes the type list the
                // three-item one.
                isIndices = true;

                // The index position is stored as the token to release. The token field itself
                // keeps its earlier value.
                _oldToken = Data.Index.IndexPosition(indName);

                this.Text = Strings.Strings.Get("NEWALERT") + "-" + indName;
                // Market IDs from IndexMarketID are 1-based and the market list is 0-based, so ID
                // 1 selects item 0. Setting the index raises cboMarkets_SelectedIndexChanged,
                // which resets the symbol text and stops the timer. That is why the text and timer
                // are set again below.
                cboMarkets.SelectedIndex = Symbols.SIMap.IndexMarketID(indName) - 1;
                if (UC.IsActiveMarket(UC.GetMarketID(cboMarkets.SelectedItem.ToString())))
                {
                    txtChooseSymbol.Text = indName;
                    // The volume label is not written here. The next timer tick fills it through
                    // WriteLabelValues, which reads the index by indName.
                    labelLastTradedPriceValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "INDEX_CURRENTVALUE");
                    labelChgPCValue.Text = Data.Index.Value(Data.Index.IndexPosition(indName), "INDEX_CHANGE_PERCENT");
                    updateDataTimer.Enabled = true;
                }
                else
                {
                    ClearText();
                }
                // With isIndices set, this builds the three-item index list.
                CBinitilize();
                checkOrderType.Enabled = false;
            }
            catch (Exception exc)
            {
                AppTrace.Write(exc);
            }
        }

        /// <summary>
        /// Disposes the designer components, the timer among them, when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires every event handler the form uses: market
        /// and type changes, value key filtering, the save, cancel and chooser buttons, hover
        /// tooltips, the message click, the order toggle, the timer tick and Load. It also sets
        /// defaults that other methods rely on: End of Day and Buy checked, the 100-character
        /// placeholder message, a running 1000 ms timer, and Save and Cancel as the form's Enter
        /// and Escape buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cboMarkets = new System.Windows.Forms.ComboBox();
            this.labelExchange = new Core.CLabel();
            this.labelSymbols = new Core.CLabel();
            this.labelLastTradedPrice = new Core.CLabel();
            this.labelVolume = new Core.CLabel();
            this.labelChgPC = new Core.CLabel();
            this.labelChgPCValue = new Core.CLabel();
            this.labelVolumeValue = new Core.CLabel();
            this.labelLastTradedPriceValue = new Core.CLabel();
            this.tableLayoutPanelDetails = new Core.CTableLayoutPanel(this.components);
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel(this.components);
            this.tableLayoutPanel2 = new Core.CTableLayoutPanel(this.components);
            this.btnChooseSymbol = new System.Windows.Forms.Button();
            this.txtChooseSymbol = new System.Windows.Forms.TextBox();
            this.btnChooseIndices = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new Core.CTableLayoutPanel(this.components);
            this.labelType = new Core.CLabel();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.labelCriteria = new Core.CLabel();
            this.labelValue = new Core.CLabel();
            this.txtBoxAlertValue = new System.Windows.Forms.TextBox();
            this.cboCriteria = new System.Windows.Forms.ComboBox();
            this.groupBoxExpiry = new Core.CGroupBox();
            this.tableLayoutPanel4 = new Core.CTableLayoutPanel(this.components);
            this.rBtnNever = new Core.CRadioButton();
            this.rBtnDay = new Core.CRadioButton();
            this.rBtnWeek = new Core.CRadioButton();
            this.rBtnMonth = new Core.CRadioButton();
            this.groupBoxConditions = new Core.CGroupBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.groupBoxChooseSymbol = new Core.CGroupBox();
            this.updateDataTimer = new System.Windows.Forms.Timer(this.components);
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.groupBoxCusMsg = new Core.CGroupBox();
            this.tableLayoutPanel5 = new Core.CTableLayoutPanel(this.components);
            this.txtPerMsg = new System.Windows.Forms.TextBox();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.buyOrder = new Core.CRadioButton();
            this.sellOrder = new Core.CRadioButton();
            this.checkOrderType = new Core.CCheckBox();
            this.tableLayoutPanelDetails.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.groupBoxExpiry.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.groupBoxConditions.SuspendLayout();
            this.groupBoxChooseSymbol.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.groupBoxCusMsg.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboMarkets
            // 
            this.cboMarkets.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboMarkets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMarkets.FormattingEnabled = true;
            this.cboMarkets.Location = new System.Drawing.Point(92, 2);
            this.cboMarkets.Margin = new System.Windows.Forms.Padding(0);
            this.cboMarkets.Name = "cboMarkets";
            this.cboMarkets.Size = new System.Drawing.Size(70, 22);
            this.cboMarkets.TabIndex = 0;
            this.cboMarkets.SelectedIndexChanged += new System.EventHandler(this.cboMarkets_SelectedIndexChanged);
            // 
            // labelExchange
            // 
            this.labelExchange.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.labelExchange.AutoSize = true;
            this.labelExchange.Location = new System.Drawing.Point(7, 5);
            this.labelExchange.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.labelExchange.Name = "labelExchange";
            this.labelExchange.Size = new System.Drawing.Size(28, 14);
            this.labelExchange.TabIndex = 2;
            this.labelExchange.Text = "XCH";
            // 
            // labelSymbols
            // 
            this.labelSymbols.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.labelSymbols.AutoSize = true;
            this.labelSymbols.Location = new System.Drawing.Point(7, 30);
            this.labelSymbols.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.labelSymbols.Name = "labelSymbols";
            this.labelSymbols.Size = new System.Drawing.Size(80, 14);
            this.labelSymbols.TabIndex = 3;
            this.labelSymbols.Text = "Symbol // Index";
            // 
            // labelLastTradedPrice
            // 
            this.labelLastTradedPrice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.labelLastTradedPrice.AutoSize = true;
            this.labelLastTradedPrice.Location = new System.Drawing.Point(1, 4);
            this.labelLastTradedPrice.Margin = new System.Windows.Forms.Padding(0);
            this.labelLastTradedPrice.Name = "labelLastTradedPrice";
            this.labelLastTradedPrice.Size = new System.Drawing.Size(62, 14);
            this.labelLastTradedPrice.TabIndex = 4;
            this.labelLastTradedPrice.Text = "Trade Price";
            this.labelLastTradedPrice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelVolume
            // 
            this.labelVolume.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.labelVolume.AutoSize = true;
            this.labelVolume.Location = new System.Drawing.Point(1, 25);
            this.labelVolume.Margin = new System.Windows.Forms.Padding(0);
            this.labelVolume.Name = "labelVolume";
            this.labelVolume.Size = new System.Drawing.Size(50, 14);
            this.labelVolume.TabIndex = 5;
            this.labelVolume.Text = "T.Volume";
            this.labelVolume.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelChgPC
            // 
            this.labelChgPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.labelChgPC.AutoSize = true;
            this.labelChgPC.Location = new System.Drawing.Point(1, 47);
            this.labelChgPC.Margin = new System.Windows.Forms.Padding(0);
            this.labelChgPC.Name = "labelChgPC";
            this.labelChgPC.Size = new System.Drawing.Size(36, 14);
            this.labelChgPC.TabIndex = 6;
            this.labelChgPC.Text = "Chg%";
            this.labelChgPC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelChgPCValue
            // 
            this.labelChgPCValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.labelChgPCValue.AutoSize = true;
            this.labelChgPCValue.Location = new System.Drawing.Point(172, 47);
            this.labelChgPCValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelChgPCValue.Name = "labelChgPCValue";
            this.labelChgPCValue.Size = new System.Drawing.Size(0, 14);
            this.labelChgPCValue.TabIndex = 9;
            this.labelChgPCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelVolumeValue
            // 
            this.labelVolumeValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.labelVolumeValue.AutoSize = true;
            this.labelVolumeValue.Location = new System.Drawing.Point(172, 25);
            this.labelVolumeValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelVolumeValue.Name = "labelVolumeValue";
            this.labelVolumeValue.Size = new System.Drawing.Size(0, 14);
            this.labelVolumeValue.TabIndex = 8;
            this.labelVolumeValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelLastTradedPriceValue
            // 
            this.labelLastTradedPriceValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Right)));
            this.labelLastTradedPriceValue.AutoSize = true;
            this.labelLastTradedPriceValue.Location = new System.Drawing.Point(172, 4);
            this.labelLastTradedPriceValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelLastTradedPriceValue.Name = "labelLastTradedPriceValue";
            this.labelLastTradedPriceValue.Size = new System.Drawing.Size(0, 14);
            this.labelLastTradedPriceValue.TabIndex = 7;
            this.labelLastTradedPriceValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tableLayoutPanelDetails
            // 
            this.tableLayoutPanelDetails.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanelDetails.ColumnCount = 2;
            this.tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tableLayoutPanelDetails.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelDetails.Controls.Add(this.labelLastTradedPrice, 0, 0);
            this.tableLayoutPanelDetails.Controls.Add(this.labelChgPCValue, 1, 2);
            this.tableLayoutPanelDetails.Controls.Add(this.labelLastTradedPriceValue, 1, 0);
            this.tableLayoutPanelDetails.Controls.Add(this.labelChgPC, 0, 2);
            this.tableLayoutPanelDetails.Controls.Add(this.labelVolumeValue, 1, 1);
            this.tableLayoutPanelDetails.Controls.Add(this.labelVolume, 0, 1);
            this.tableLayoutPanelDetails.Location = new System.Drawing.Point(313, 0);
            this.tableLayoutPanelDetails.Margin = new System.Windows.Forms.Padding(2, 0, 1, 0);
            this.tableLayoutPanelDetails.Name = "tableLayoutPanelDetails";
            this.tableLayoutPanelDetails.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.tableLayoutPanelDetails.RowCount = 3;
            this.tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanelDetails.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanelDetails.Size = new System.Drawing.Size(173, 66);
            this.tableLayoutPanelDetails.TabIndex = 10;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanel2);
            this.flowLayoutPanel1.Controls.Add(this.tableLayoutPanelDetails);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 13);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(488, 67);
            this.flowLayoutPanel1.TabIndex = 11;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 92F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 162F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Controls.Add(this.labelSymbols, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.cboMarkets, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.labelExchange, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnChooseSymbol, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.txtChooseSymbol, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.btnChooseIndices, 3, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(311, 50);
            this.tableLayoutPanel2.TabIndex = 12;
            // 
            // btnChooseSymbol
            // 
            this.btnChooseSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnChooseSymbol.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnChooseSymbol.Location = new System.Drawing.Point(254, 26);
            this.btnChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseSymbol.Name = "btnChooseSymbol";
            this.btnChooseSymbol.Size = new System.Drawing.Size(28, 22);
            this.btnChooseSymbol.TabIndex = 4;
            this.btnChooseSymbol.Text = "S";
            this.btnChooseSymbol.UseVisualStyleBackColor = true;
            this.btnChooseSymbol.Click += new System.EventHandler(this.btnChooseSymbol_Click);
            this.btnChooseSymbol.MouseHover += new System.EventHandler(this.btnChooseSymbol_MouseHover);
            // 
            // txtChooseSymbol
            // 
            this.txtChooseSymbol.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtChooseSymbol.Location = new System.Drawing.Point(92, 27);
            this.txtChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.txtChooseSymbol.Name = "txtChooseSymbol";
            this.txtChooseSymbol.Size = new System.Drawing.Size(162, 20);
            this.txtChooseSymbol.TabIndex = 5;
            // 
            // btnChooseIndices
            // 
            this.btnChooseIndices.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.btnChooseIndices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
            this.btnChooseIndices.Location = new System.Drawing.Point(282, 26);
            this.btnChooseIndices.Margin = new System.Windows.Forms.Padding(0);
            this.btnChooseIndices.Name = "btnChooseIndices";
            this.btnChooseIndices.Size = new System.Drawing.Size(28, 22);
            this.btnChooseIndices.TabIndex = 6;
            this.btnChooseIndices.Text = "I";
            this.btnChooseIndices.UseVisualStyleBackColor = true;
            this.btnChooseIndices.Click += new System.EventHandler(this.btnChooseIndices_Click);
            this.btnChooseIndices.MouseHover += new System.EventHandler(this.btnChooseIndices_MouseHover);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 201F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 153F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 151F));
            this.tableLayoutPanel3.Controls.Add(this.labelType, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.cboType, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.labelCriteria, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.labelValue, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtBoxAlertValue, 2, 1);
            this.tableLayoutPanel3.Controls.Add(this.cboCriteria, 1, 1);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 18F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(488, 43);
            this.tableLayoutPanel3.TabIndex = 12;
            // 
            // labelType
            // 
            this.labelType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(7, 4);
            this.labelType.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(56, 14);
            this.labelType.TabIndex = 15;
            this.labelType.Text = "Alert Type";
            this.labelType.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // cboType
            // 
            this.cboType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new System.Drawing.Point(7, 20);
            this.cboType.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(177, 22);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // labelCriteria
            // 
            this.labelCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.labelCriteria.AutoSize = true;
            this.labelCriteria.Location = new System.Drawing.Point(201, 4);
            this.labelCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.labelCriteria.Name = "labelCriteria";
            this.labelCriteria.Size = new System.Drawing.Size(41, 14);
            this.labelCriteria.TabIndex = 16;
            this.labelCriteria.Text = "Criteria";
            this.labelCriteria.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // labelValue
            // 
            this.labelValue.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
            this.labelValue.AutoSize = true;
            this.labelValue.Location = new System.Drawing.Point(354, 4);
            this.labelValue.Margin = new System.Windows.Forms.Padding(0);
            this.labelValue.Name = "labelValue";
            this.labelValue.Size = new System.Drawing.Size(59, 14);
            this.labelValue.TabIndex = 17;
            this.labelValue.Text = "Alert value";
            this.labelValue.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            // 
            // txtBoxAlertValue
            // 
            this.txtBoxAlertValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.txtBoxAlertValue.Location = new System.Drawing.Point(354, 20);
            this.txtBoxAlertValue.Margin = new System.Windows.Forms.Padding(0);
            this.txtBoxAlertValue.Name = "txtBoxAlertValue";
            this.txtBoxAlertValue.Size = new System.Drawing.Size(105, 20);
            this.txtBoxAlertValue.TabIndex = 18;
            this.txtBoxAlertValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBoxAlertValue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBoxAlertValue_KeyPress);
            // 
            // cboCriteria
            // 
            this.cboCriteria.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.cboCriteria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCriteria.FormattingEnabled = true;
            this.cboCriteria.Location = new System.Drawing.Point(201, 20);
            this.cboCriteria.Margin = new System.Windows.Forms.Padding(0);
            this.cboCriteria.Name = "cboCriteria";
            this.cboCriteria.Size = new System.Drawing.Size(136, 22);
            this.cboCriteria.TabIndex = 1;
            // 
            // groupBoxExpiry
            // 
            this.groupBoxExpiry.Controls.Add(this.tableLayoutPanel4);
            this.groupBoxExpiry.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExpiry.Location = new System.Drawing.Point(0, 142);
            this.groupBoxExpiry.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxExpiry.Name = "groupBoxExpiry";
            this.groupBoxExpiry.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.groupBoxExpiry.Size = new System.Drawing.Size(349, 36);
            this.groupBoxExpiry.TabIndex = 2;
            this.groupBoxExpiry.TabStop = false;
            this.groupBoxExpiry.Text = "Alert Expiry";
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 4;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 82F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 89F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.rBtnNever, 3, 0);
            this.tableLayoutPanel4.Controls.Add(this.rBtnDay, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.rBtnWeek, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.rBtnMonth, 2, 0);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 13);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(346, 21);
            this.tableLayoutPanel4.TabIndex = 3;
            // 
            // rBtnNever
            // 
            this.rBtnNever.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rBtnNever.AutoSize = true;
            this.rBtnNever.Location = new System.Drawing.Point(265, 1);
            this.rBtnNever.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnNever.Name = "rBtnNever";
            this.rBtnNever.Size = new System.Drawing.Size(54, 18);
            this.rBtnNever.TabIndex = 3;
            this.rBtnNever.Text = "Never";
            this.rBtnNever.UseVisualStyleBackColor = false;
            // 
            // rBtnDay
            // 
            this.rBtnDay.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rBtnDay.AutoSize = true;
            this.rBtnDay.Checked = true;
            this.rBtnDay.Location = new System.Drawing.Point(3, 1);
            this.rBtnDay.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnDay.Name = "rBtnDay";
            this.rBtnDay.Size = new System.Drawing.Size(78, 18);
            this.rBtnDay.TabIndex = 0;
            this.rBtnDay.TabStop = true;
            this.rBtnDay.Text = "End of Day";
            this.rBtnDay.UseVisualStyleBackColor = false;
            // 
            // rBtnWeek
            // 
            this.rBtnWeek.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rBtnWeek.AutoSize = true;
            this.rBtnWeek.Location = new System.Drawing.Point(85, 1);
            this.rBtnWeek.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnWeek.Name = "rBtnWeek";
            this.rBtnWeek.Size = new System.Drawing.Size(86, 18);
            this.rBtnWeek.TabIndex = 1;
            this.rBtnWeek.Text = "End of Week";
            this.rBtnWeek.UseVisualStyleBackColor = false;
            // 
            // rBtnMonth
            // 
            this.rBtnMonth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.rBtnMonth.AutoSize = true;
            this.rBtnMonth.Location = new System.Drawing.Point(174, 1);
            this.rBtnMonth.Margin = new System.Windows.Forms.Padding(0);
            this.rBtnMonth.Name = "rBtnMonth";
            this.rBtnMonth.Size = new System.Drawing.Size(88, 18);
            this.rBtnMonth.TabIndex = 2;
            this.rBtnMonth.Text = "End of Month";
            this.rBtnMonth.UseVisualStyleBackColor = false;
            // 
            // groupBoxConditions
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxConditions, 3);
            this.groupBoxConditions.Controls.Add(this.tableLayoutPanel3);
            this.groupBoxConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxConditions.Location = new System.Drawing.Point(0, 80);
            this.groupBoxConditions.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxConditions.Name = "groupBoxConditions";
            this.groupBoxConditions.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxConditions.Size = new System.Drawing.Size(488, 62);
            this.groupBoxConditions.TabIndex = 1;
            this.groupBoxConditions.TabStop = false;
            this.groupBoxConditions.Text = "Conditions";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(66, 59);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.buttonCancel.Size = new System.Drawing.Size(67, 25);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(0, 59);
            this.buttonSave.Margin = new System.Windows.Forms.Padding(0);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(66, 25);
            this.buttonSave.TabIndex = 0;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // groupBoxChooseSymbol
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.groupBoxChooseSymbol, 3);
            this.groupBoxChooseSymbol.Controls.Add(this.flowLayoutPanel1);
            this.groupBoxChooseSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxChooseSymbol.Location = new System.Drawing.Point(0, 0);
            this.groupBoxChooseSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxChooseSymbol.Name = "groupBoxChooseSymbol";
            this.groupBoxChooseSymbol.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxChooseSymbol.Size = new System.Drawing.Size(488, 80);
            this.groupBoxChooseSymbol.TabIndex = 0;
            this.groupBoxChooseSymbol.TabStop = false;
            this.groupBoxChooseSymbol.Text = "Choose Symbol // Index";
            // 
            // updateDataTimer
            // 
            this.updateDataTimer.Enabled = true;
            this.updateDataTimer.Interval = 1000;
            this.updateDataTimer.Tick += new System.EventHandler(this.updateDataTimer_Tick);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.Controls.Add(this.groupBoxCusMsg, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxExpiry, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxConditions, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBoxChooseSymbol, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cTableLayoutPanel1, 1, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(488, 232);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // groupBoxCusMsg
            // 
            this.groupBoxCusMsg.Controls.Add(this.tableLayoutPanel5);
            this.groupBoxCusMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCusMsg.Location = new System.Drawing.Point(0, 178);
            this.groupBoxCusMsg.Margin = new System.Windows.Forms.Padding(0);
            this.groupBoxCusMsg.Name = "groupBoxCusMsg";
            this.groupBoxCusMsg.Padding = new System.Windows.Forms.Padding(0);
            this.groupBoxCusMsg.Size = new System.Drawing.Size(349, 54);
            this.groupBoxCusMsg.TabIndex = 3;
            this.groupBoxCusMsg.TabStop = false;
            this.groupBoxCusMsg.Text = "Personalize Message";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel5.Controls.Add(this.txtPerMsg, 0, 0);
            this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 13);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 41F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(349, 41);
            this.tableLayoutPanel5.TabIndex = 3;
            // 
            // txtPerMsg
            // 
            this.txtPerMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPerMsg.Location = new System.Drawing.Point(3, 3);
            this.txtPerMsg.MaxLength = 100;
            this.txtPerMsg.Multiline = true;
            this.txtPerMsg.Name = "txtPerMsg";
            this.txtPerMsg.Size = new System.Drawing.Size(343, 35);
            this.txtPerMsg.TabIndex = 0;
            this.txtPerMsg.Text = "[Insert your text here (Max 100 Charcters)]";
            this.txtPerMsg.Click += new System.EventHandler(this.txtPerMsg_Click);
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.SetColumnSpan(this.cTableLayoutPanel1, 2);
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.Controls.Add(this.buttonSave, 0, 2);
            this.cTableLayoutPanel1.Controls.Add(this.buttonCancel, 1, 2);
            this.cTableLayoutPanel1.Controls.Add(this.buyOrder, 0, 1);
            this.cTableLayoutPanel1.Controls.Add(this.sellOrder, 1, 1);
            this.cTableLayoutPanel1.Controls.Add(this.checkOrderType, 0, 0);
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(352, 145);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.SetRowSpan(this.cTableLayoutPanel1, 2);
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 42.10526F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 57.89474F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(133, 84);
            this.cTableLayoutPanel1.TabIndex = 4;
            // 
            // buyOrder
            // 
            this.buyOrder.AutoSize = true;
            this.buyOrder.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buyOrder.Checked = true;
            this.buyOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.buyOrder.Location = new System.Drawing.Point(3, 27);
            this.buyOrder.Name = "buyOrder";
            this.buyOrder.Size = new System.Drawing.Size(44, 18);
            this.buyOrder.TabIndex = 3;
            this.buyOrder.TabStop = true;
            this.buyOrder.Text = "Buy";
            this.buyOrder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.buyOrder.UseVisualStyleBackColor = false;
            // 
            // sellOrder
            // 
            this.sellOrder.AutoSize = true;
            this.sellOrder.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sellOrder.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.sellOrder.Location = new System.Drawing.Point(69, 27);
            this.sellOrder.Name = "sellOrder";
            this.sellOrder.Size = new System.Drawing.Size(42, 18);
            this.sellOrder.TabIndex = 4;
            this.sellOrder.TabStop = true;
            this.sellOrder.Text = "Sell";
            this.sellOrder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sellOrder.UseVisualStyleBackColor = false;
            // 
            // checkOrderType
            // 
            this.checkOrderType.AutoSize = true;
            this.checkOrderType.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.cTableLayoutPanel1.SetColumnSpan(this.checkOrderType, 2);
            this.checkOrderType.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.checkOrderType.Location = new System.Drawing.Point(3, 3);
            this.checkOrderType.Name = "checkOrderType";
            this.checkOrderType.Size = new System.Drawing.Size(92, 18);
            this.checkOrderType.TabIndex = 2;
            this.checkOrderType.Text = "Order Pop-Up";
            this.checkOrderType.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.checkOrderType.UseVisualStyleBackColor = false;
            this.checkOrderType.CheckedChanged += new System.EventHandler(this.checkOrderType_CheckedChanged);
            // 
            // FrmAlert
            // 
            this.AcceptButton = this.buttonSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(488, 232);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAlert";
            this.Load += new System.EventHandler(this.FrmAlert_Load);
            this.tableLayoutPanelDetails.ResumeLayout(false);
            this.tableLayoutPanelDetails.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.groupBoxExpiry.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.groupBoxConditions.ResumeLayout(false);
            this.groupBoxChooseSymbol.ResumeLayout(false);
            this.groupBoxChooseSymbol.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.groupBoxCusMsg.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
