/*
 * A WinForms panel that edits order-entry preferences and keeps them as one comma-separated record
 * fetched with Store.Get. On load, LoadCombo fills the order type, product and exchange lists, and
 * then SetStoreddata parses the record into the controls by field position. If the record is
 * missing or short, it falls back to LoadDefaultValue and saves at once. Change handlers copy each
 * selection into private fields, and SaveData writes those fields and the control states back in a
 * fixed 25-field order, applies the session timeout and passes the list to
 * ClassPreference.Setdata. Static getters read single fields without building a panel.
 */
using Core;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RestSharp;
using System.Data.OleDb;
using System.Net.NetworkInformation;
using MeltaLor;

namespace MeltaLor
{
    /// <summary>
    /// Settings panel for order-entry preferences. Every setting is kept as one comma-separated
    /// record under the "Order Preference" key, and readers find each setting by its position in
    /// that record.
    /// </summary>
    public class UCPreference : UserControl
    {
        /// <summary>
        /// Static, so every instance shares it. It changes only through
        /// cRadioButton1_CheckedChanged and is saved as field 23.
        /// </summary>
        public static bool _OrderconfirmationSound = true;
        /// <summary>
        /// Static, and each constructor clears it. SaveData rebuilds it from scratch on every save.
        /// </summary>
        static List<string> _preferencevalue;
        /// <summary>
        /// Keys must equal the exchange names put into cboExchange exactly, because the dictionary
        /// lookup is case-sensitive and a missing key throws. The stored segment index (field 1) is
        /// a position in these arrays.
        /// </summary>
        readonly Dictionary<string, string[]> _segment = new Dictionary<string, string[]> {
      { "NSE", new[] {"Equity", "Derivative","Currency"} },
      { "BSE", new[] { "Equity","Derivative"} },
      { "MCX", new[] { "Commodity"} }
    };
        /// <summary>
        /// Selection state copied from the combos and radio buttons by their change handlers.
        /// SaveData writes these fields, not the controls, for exchange, segment, products, order
        /// type and cursor.
        /// </summary>
        private int _selidxOrderType;
        private int _selidxFoProduct;
        private int _selIdxCmProduct;
        private int _selidxdefaultexch;
        private int _selidxdefaultsegment;
        /// <summary>
        /// Holds QTY or PRICE as set by the rbQty and rbPrice handlers, or the raw field 2 text put
        /// back by SetStoreddata.
        /// </summary>
        private string _seldefaultcursorname;
        private string _seldefaultOrderType;
        private string _seldefaultCmProductType;
        private string _seldefaultFoProductType;
        /// <summary>
        /// Written only during restore, from field 14. Saving reads rbConfYes instead of this
        /// field.
        /// </summary>
        private bool _selConfirm;
        /// <summary>
        /// Singleton taken in the constructor. LoadCombo reads its ProductSupported list to fill
        /// both product combos.
        /// </summary>
        LoginAPiBridge loginAPiBridge;

        public UCPreference()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because tlpMain and chkneworderscreen exist only
            // after it has run.
            tlpMain.FitCaptions(chkneworderscreen);
            // Replaces the shared list, so a second panel drops whatever the first one had built.
            _preferencevalue = new List<string>();
            loginAPiBridge = LoginAPiBridge.Instance;
            // Shows the entity ID followed by the name in brackets, for example "ID ( Name ) ".
            lblUsername.Text = LoginManager.ClientEntityID + " ( " + LoginManager.ClientEntityName + " ) ";
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Combo items must exist before SetStoreddata assigns SelectedIndex values. Otherwise
            // the stored indexes fall out of range.
            LoadCombo();
            SetStoreddata();
        }
        /// <summary>
        /// Returns true when no record is stored, when it has fewer than 24 fields, or when field 23
        /// is not a valid boolean. Otherwise it returns the stored field 23.
        /// </summary>
        public static bool GetOrderConfirmationSound()
        {

            string data = Store.Get("Order Preference");
            if (string.IsNullOrEmpty(data))
            {
                return true;
            }
            else
            {
                // StringSplitOptions.None keeps empty entries, so a record such as "0,,QTY" still
                // yields three fields and every later index stays aligned.
                string[] oData = data.Split(new string[] { "," }, StringSplitOptions.None);
                // The threshold is 24 because field 23 is the sound flag. A full 25-field record
                // written by SaveData always passes.
                if (oData.Length < 24)
                    return true;
                else
                {
                    bool storedSound;
                    // For example, "False" returns false, while "True", "yes" or "" all return
                    // true, because a failed TryParse counts as sound on.
                    if (!Boolean.TryParse(oData[23], out storedSound) || storedSound == true)
                        return true;
                    else
                        return false;
                }
            }
        }
        /// <summary>
        /// Reads field 24. Returns false when the record is missing, shorter than 25 fields, or not
        /// a valid boolean.
        /// </summary>
        public static bool GetOrderscreenPrefrence()
        {
            // Boolean.Parse throws FormatException on text such as "1". The catch turns that, and
            // any failure in Store.Get, into false.
            try
            {
                string data = Store.Get("Order Preference");
                if (string.IsNullOrEmpty(data))
                {
                    return false;
                }
                else
                {
                    string[] oData = data.Split(new string[] { "," }, StringSplitOptions.None);
                    if (oData.Length < 25)
                        return false;
                    else
                        return Boolean.Parse(oData[24]);
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Returns the raw text of field 17 (rbooyes). Returns "" when nothing is stored and "True"
        /// when the record has fewer than 18 fields.
        /// </summary>
        public static string GetConfirmationData()
        {
            string data = Store.Get("Order Preference");
            if (string.IsNullOrEmpty(data))
            {
                return "";
            }

            string[] oData = data.Split(new string[] { "," }, StringSplitOptions.None);
            if (oData.Length < 18)
                return "True";
            else
                return oData[17];
        }
        /// <summary>
        /// Restores the controls from the stored record. A missing or short record is replaced by
        /// defaults, which are saved at once without closing the form.
        /// </summary>
        private void SetStoreddata()
        {
            string data = Store.Get("Order Preference");
            if (string.IsNullOrEmpty(data))
            {
                LoadDefaultValue();
                SaveData(false);
                return;
            }

            string[] oData = data.Split(new string[] { "," }, StringSplitOptions.None);

            // SaveData writes 25 fields (0 to 24), so anything shorter is treated as unreadable.
            if (oData.Length < 25)
            {
                LoadDefaultValue();
                SaveData(false);
                return;
            }
           

            // The exchange must be set before the segment. Its change handler rebinds cboSegment
            // and selects index 0, which would overwrite an earlier segment choice.
            cboExchange.SelectedIndex = int.Parse(oData[0]);
            // A stored index outside the current item count makes the SelectedIndex setter throw.
            // For example, segment 2 fails when field 0 now points at BSE, which has only two
            // segments.
            cboSegment.SelectedIndex = int.Parse(oData[1]);
            // Fields 3 and 4 are restored one after the other. Both buttons sit in cGroupBox3, so
            // checking one unchecks the other, and field 4 wins when both read True.
            rbPickOrderQty.Checked = Boolean.Parse(oData[3]);
            rbPickSnapQty.Checked = Boolean.Parse(oData[4]);
            // Product indexes are positions in the sorted combos. The names saved in fields 6, 9
            // and 13 are never read back here.
            cboFnOProduct.SelectedIndex = int.Parse(oData[5]);
            // Quantity text is trimmed on restore, but SaveData writes the box text as it stands.
            txtFnOQty.Text = oData[7].Trim();
            cboCmProduct.SelectedIndex = int.Parse(oData[8]);
            txtCmQty.Text = oData[10].Trim();
            txtNseDisQty.Text = oData[11].Trim();
            cboOrderType.SelectedIndex = int.Parse(oData[12]);
            txtMin.Text = oData[15].Trim();
            txtSecs.Text = oData[16].Trim();
            _seldefaultcursorname = oData[2].Trim();
            // Any value other than PRICE or QTY leaves both radio buttons as they were, but the
            // raw text is kept and saved again.
            switch (_seldefaultcursorname)
            {
                case "PRICE": rbPrice.Checked = true;
                    break;
                case "QTY": rbQty.Checked = true;
                    break;

            }
            // Boolean.Parse throws on anything other than True or False in either case, so a
            // damaged field 14 or 17 stops the restore here.
            _selConfirm = Boolean.Parse(oData[14]);
            // Only the button being checked matters here, because checking it unchecks its partner
            // in cGroupBox4.
            switch (_selConfirm)
            {
                case false: rbConfNo.Checked = true;
                    break;
                case true: rbConfYes.Checked = true;
                    break;
                default: rbConfYes.Checked = true;
                    break;
            }
            // rboono and rbooyes share cPanel2, so checking one clears the other.
            // GetConfirmationData reads this same field as raw text.
            bool confdata = Boolean.Parse(oData[17]);
            switch (confdata)
            {
                case false: rboono.Checked = true;
                    break;
                case true: rbooyes.Checked = true;
                    break;
                default: rbooyes.Checked = true;
                    break;
            }

            // TryParse leaves false on unreadable text, so a bad field 18 selects Commodity
            // instead of throwing as fields 14 and 17 do.
            bool oderSoundExch = false;
            if (oData.Length > 18)
                Boolean.TryParse(oData[18], out oderSoundExch);
            switch (oderSoundExch)
            {
                case false: rboCommodity.Checked = true;
                    break;
                case true: rboEquity.Checked = true;
                    break;
                default: rboEquity.Checked = true;
                    break;
            }
            bool ordervalqtyexist = true;
            bool ordervalexist = false;
            // TryParse sets the out value to false when parsing fails, so an unreadable field
            // selects Order Value whatever the initializer says.
            Boolean.TryParse(oData[19], out ordervalqtyexist);
            if (ordervalqtyexist)
            {
                if (ordervalqtyexist == true)
                {
                    rdoorderqty.Checked = true;
                    txtOrdervalue.Enabled = false;
                }
            }
            else if(ordervalexist)
            {
                txtCmQty.Enabled = false;
                txtOrdervalue.Enabled = false;
            }
            else
            {
                // Checking rdoorderval unchecks rdoorderqty, whose handler then enables and
                // focuses txtOrdervalue before the explicit disable of txtCmQty.
                rdoorderval.Checked = true;
                txtCmQty.Enabled = false;
            }
            // Field 20 works like field 19. True keeps the lot quantity, while False or unreadable
            // text selects Order Value and disables the lot box.
            bool foordervalqtyexist = true;
            Boolean.TryParse(oData[20], out foordervalqtyexist);
            if (foordervalqtyexist)
            {
                if (foordervalqtyexist == true)
                {
                    rdofoorderqty.Checked = true;
                    txtfoordervalue.Enabled = false;
                }
            }
            else
            {
                // Checking rdofoorderval unchecks rdofoorderqty, which fires
                // radioButton1_CheckedChanged. That handler disables txtFnOQty and enables
                // txtfoordervalue before this line repeats the disable.
                rdofoorderval.Checked = true;
                txtFnOQty.Enabled = false;
            }




            // Order values are restored as stored, with no trimming and no number check.
            txtOrdervalue.Text = oData[21].ToString();
            txtfoordervalue.Text = oData[22].ToString();

            bool ordersoundcheck = true;
            // Checking cRadioButton1 fires its handler, which sets the static sound flag. The flag
            // matches the record only after this panel has loaded.
            Boolean.TryParse(oData[23], out ordersoundcheck);
            if (ordersoundcheck)
            {
                if (ordersoundcheck == true)
                {
                    cRadioButton1.Checked = true;
                    cRadioButton2.Checked = false;
                }
            }
            else
            {
                cRadioButton1.Checked = false;
                cRadioButton2.Checked = true;
            }
            // Boolean.Parse throws here on bad text, while GetOrderscreenPrefrence turns the same
            // text into false.
            if (oData.Length > 24)
                chkneworderscreen.Checked = Boolean.Parse(oData[24]);

        }
        /// <summary>
        /// CO and BO are never offered. CNC goes only to the cash market list.
        /// </summary>
        public void SetProductSupported(string[] productSupported)
        {
            // A null array leaves both combos and their selections untouched.
            if (productSupported != null)
            {
                // Items are added only while one list is still empty, so repeated calls do not
                // duplicate entries.
                if (cboFnOProduct.Items.Count == 0 || cboCmProduct.Items.Count == 0)
                {
                    foreach (var p in productSupported)
                    {
                        // For input {"CNC","X","CO"}, the F&O combo receives only X, and the cash
                        // combo receives CNC and X.
                        if (p == "CO" || p == "BO") continue;
                        else
                        {
                            if (p != "CNC")
                                cboFnOProduct.Items.Add(p);
                            // Both combos are Sorted, so items take alphabetical positions, not
                            // input order. The stored product indexes in fields 5 and 8 depend on
                            // that order.
                            cboCmProduct.Items.Add(p);
                        }
                    }
                }
                // Each list must have received at least one product; setting index 0 on an empty
                // combo throws.
                cboFnOProduct.SelectedIndex = 0;
                cboCmProduct.SelectedIndex = 0;

                // When CNC is offered, it replaces index 0 as the initial cash product.
                if (cboCmProduct.Items.Contains("CNC"))
                { cboCmProduct.SelectedItem = "CNC"; }
            }
        }
        private void LoadCombo()
        {
            // The stored order type (field 12) is an index into this list, so its order must stay
            // fixed.
            var ordertype = new object[]
			       {
			         "Limit",
			         "Market",
			         "SL",
			         "SLM"
			       };
            cboOrderType.Items.AddRange(ordertype);

            string[] productSupported = loginAPiBridge.ProductSupported.ToArray();
            if (productSupported != null)
            {
                SetProductSupported(productSupported);
            }
            // The exchange list is cleared before it is refilled. The order type and product lists
            // are filled without a clear.
            cboExchange.Items.Clear();
            // Every name added here must be a key of _segment, or selecting it throws in
            // cboExchange_SelectedIndexChanged.
            for (int j = 0; j < UC.GetBrokerMktCount(); j++)
            {
                // Market IDs come from UC by broker position j. Null or empty names are skipped,
                // so a combo position, which is what field 0 stores, can differ from j.
                string mktname = UC.GetMarketName(UC.GetBrokerMktID(j));
                if (!string.IsNullOrEmpty(mktname))
                {
                    cboExchange.Items.Add(mktname);
                }
            }
        }
        /// <summary>
        /// Runs whenever the handle is destroyed, including after Cancel, and only after the base
        /// handler has run.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            ClassPreference.Writedata();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, showing a message and focusing the
        /// control at fault. Only when every check passes does SaveData(true) store the record and
        /// close the form.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cboOrderType.SelectedItem == null)
            {
                OmsConfirmBox.Show("Please select valid Order type");
                cboOrderType.Focus();
                return;
            }

            if (cboFnOProduct.SelectedItem == null)
            {
                OmsConfirmBox.Show("Please select valid F&O Product type");
                cboFnOProduct.Focus();
                return;
            }

            if (cboFnOProduct.SelectedItem == null)
            {
                OmsConfirmBox.Show("Please select valid CM Product type");
                cboFnOProduct.Focus();
                return;
            }

            // A focus type is required only while Default Cursor is checked.
            if (chkDefaultCursor.Checked && (!rbPrice.Checked && !rbQty.Checked))
            {
                OmsConfirmBox.Show("Please choose the default order window focus type");
                groupBox3.Focus();
                return;
            }

            // An empty box or 0 means no disclosed quantity. Any other value must lie between 10
            // and 100 inclusive, so 5 is rejected while 10 and 100 pass.
            if (!string.IsNullOrEmpty(txtNseDisQty.Text) && int.Parse(txtNseDisQty.Text)!=0)
            {
                if (int.Parse(txtNseDisQty.Text) < 10 || int.Parse(txtNseDisQty.Text) > 100)
                {
                    ConfirmBox.Show("NSE DisQty percentage between 10 to 100");
                    txtNseDisQty.Focus();
                    // The rejected value is cleared, so the next attempt starts from an empty box.
                    txtNseDisQty.Text = "";
                    return;
                }
            }



            SaveData(true);
        }
        /// <summary>
        /// Builds the record and stores it. isformclose is false during load, so a first-time save
        /// leaves the panel open.
        /// </summary>
        private void SaveData(bool isformclose)
        {
            // The order of the Add calls fixes the field indexes that SetStoreddata and the static
            // getters read. A new field belongs at the end, since inserting one shifts every later
            // index.
            _preferencevalue.Clear();
            _preferencevalue.Add(_selidxdefaultexch + "");
            _preferencevalue.Add(_selidxdefaultsegment + "");
            _preferencevalue.Add(_seldefaultcursorname);
            // Booleans are written as "True" or "False" through string conversion. Boolean.Parse
            // and TryParse read either case back.
            _preferencevalue.Add(rbPickOrderQty.Checked + "");
            _preferencevalue.Add(rbPickSnapQty.Checked + "");
            _preferencevalue.Add(_selidxFoProduct + "");
            _preferencevalue.Add(_seldefaultFoProductType);
            _preferencevalue.Add(txtFnOQty.Text);
            _preferencevalue.Add(_selIdxCmProduct + "");
            _preferencevalue.Add(_seldefaultCmProductType);
            _preferencevalue.Add(txtCmQty.Text);
            _preferencevalue.Add(txtNseDisQty.Text);
            _preferencevalue.Add(_selidxOrderType + "");
            _preferencevalue.Add(_seldefaultOrderType);
            _preferencevalue.Add(rbConfYes.Checked + "");
            _preferencevalue.Add(txtMin.Text);
            _preferencevalue.Add(txtSecs.Text);
            _preferencevalue.Add(rbooyes.Checked + "");
            _preferencevalue.Add(rboEquity.Checked + "");
            _preferencevalue.Add(rdoorderqty.Checked.ToString());
            _preferencevalue.Add(rdofoorderqty.Checked.ToString());
            // Text values go into the record without escaping, so they must stay free of commas to
            // keep every later field index aligned.
            _preferencevalue.Add(txtOrdervalue.Text);
            _preferencevalue.Add(txtfoordervalue.Text);
            // Writes the shared static flag rather than reading cRadioButton1. The two agree
            // because that button's handler updates the flag on every change.
            _preferencevalue.Add(_OrderconfirmationSound.ToString());
            _preferencevalue.Add(chkneworderscreen.Checked.ToString());
            // Applies the timeout before storing. A non-numeric minutes or seconds value throws
            // here, so nothing is saved.
            SetWorkstationTimeoutTime();
            ClassPreference.Setdata(_preferencevalue);
            // ParentForm is null when the panel is not hosted in a form, and then nothing is
            // closed.
            if (isformclose && ParentForm != null)
                ParentForm.Close();
        }
        /// <summary>
        /// Converts mm:ss into milliseconds. For example, 30:00 gives 1,800,000 and the spinner
        /// maximum of 60:60 gives 3,660,000.
        /// </summary>
        private void SetWorkstationTimeoutTime()
        {
            int minIntvalueInMin = int.Parse(txtMin.Text);//in minutes
            int secIntvalueInSec = int.Parse(txtSecs.Text);//in seconds
            // Overflow cannot occur at the spinner limits, since 3,660,000 is far below
            // int.MaxValue.
            int timeoutTime = ((minIntvalueInMin * 60 * 1000) + (secIntvalueInSec * 1000));
            // A total of 0:00 keeps the previous timeout instead of setting zero.
            if (timeoutTime > 0)
                LoginManager.WorkStationTimeoutTime = timeoutTime;
        }

        private void btnDefault_Click(object sender, EventArgs e)
        {
            // Only an OK answer resets the controls. Cancel leaves them as they are.
            if (DialogResult.OK == OmsConfirmBox.Show("Are you sure want to set default preferences", OmsConfirmBox.Buttons.OKCancel, OmsConfirmBox.Icons.Information, null))
            {
                ClearAlldata();
            }
        }
        /// <summary>
        /// Resets only the controls. Nothing is stored until Apply is pressed.
        /// </summary>
        private void ClearAlldata()
        {
            _preferencevalue.Clear();
            LoadDefaultValue();
        }
        /// <summary>
        /// Sets the controls so that their change handlers refresh the copied selection fields. The
        /// stored record changes only when SaveData runs afterwards.
        /// </summary>
        private void LoadDefaultValue()
        {
            // Checking rbQty fires its handler, which sets the cursor name to QTY.
            rbQty.Checked = true;
            rbPickOrderQty.Checked = true;
            rbPickSnapQty.Checked = false;
            rbConfYes.Checked = true;
            rbConfNo.Checked = false;

            // These guards skip empty combos, which happens when no supported product reached that
            // list.
            if (cboOrderType.Items.Count > 0)
                cboOrderType.SelectedIndex = 0;

            if (cboFnOProduct.Items.Count > 0)
                cboFnOProduct.SelectedIndex = 0;

            if (cboCmProduct.Items.Count > 0)
                cboCmProduct.SelectedIndex = 0;

            // Quantities default to 1, and disclosed quantity to 0, which btnOK_Click treats as no
            // disclosed quantity.
            txtCmQty.Text = "1";
            txtFnOQty.Text = "1";
            txtNseDisQty.Text = "0";
            // Needs at least one exchange in the list. It is set before the segment for the same
            // reason as in SetStoreddata.
            cboExchange.SelectedIndex = 0;
            cboSegment.SelectedIndex = 0;
            txtMin.Text = "30";
            txtSecs.Text = "0";
            rbooyes.Checked = true;
            // CheckedChanged fires only on a real change, so radioButton1_CheckedChanged runs here
            // only if lots were not already selected.
            rdofoorderqty.Checked = true;
            rdofoorderval.Checked = false;
            txtOrdervalue.Text = "0";

            rdoorderqty.Checked = true;
            rdoorderval.Checked = false;
            txtfoordervalue.Text = "0";
            rboEquity.Checked = true;
            // Its handler sets the shared sound flag back to true.
            cRadioButton1.Checked = true;
        }
        /// <summary>
        /// Cancel closes the host form without calling SaveData.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
                ParentForm.Close();
        }

        /// <summary>
        /// Copies both the index (field 12) and the text (field 13) of the chosen order type.
        /// </summary>
        private void cboOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            _selidxOrderType = cboOrderType.SelectedIndex;
            _seldefaultOrderType = cboOrderType.SelectedItem.ToString();
        }

        private void chkDefaultCursor_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rbClientID_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtNseDisQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void rbotno_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void txtNseDisQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The test reduces to the key being a period, since a period is neither a control
            // character nor a digit. That keystroke is swallowed, the box is emptied and it takes
            // focus again.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) &&
                (e.KeyChar == '.'))
            {
                e.Handled = true;
                ConfirmBox.Show("Enter only integer values");
                txtNseDisQty.Text = "";
                txtNseDisQty.Focus();
                return;
            }

            TextBox tb = sender as TextBox;
            if (tb != null && e.KeyChar == '.'
                && tb.Text.IndexOf('.') > -1)
            {
                e.Handled = true;
                ConfirmBox.Show("Enter only integer values");
                txtNseDisQty.Text = "";
                txtNseDisQty.Focus();
            }
        }

        /// <summary>
        /// Both cash market radios share one group, and only this one has a handler. It fires on
        /// uncheck as well, so switching to Order Value also passes through here.
        /// </summary>
        private void rdoorderqty_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoorderqty.Checked)
            {
                txtOrdervalue.Enabled = false;
                txtCmQty.Enabled = true;
                txtCmQty.Focus();
            }
            else if(rdoorderval.Checked)
            {
                txtCmQty.Enabled = false;
                txtOrdervalue.Enabled = true;
                txtOrdervalue.Focus();
            }
            else
            {
                txtCmQty.Enabled = false;
                txtOrdervalue.Enabled = false;
            }
        }

        /// <summary>
        /// Same pattern for F&amp;O. Only rdofoorderqty is wired, and it fires on both check and
        /// uncheck.
        /// </summary>
        private void radioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if (rdofoorderqty.Checked)
            {
                txtfoordervalue.Enabled = false;
                txtFnOQty.Enabled = true;
                txtFnOQty.Focus();
            }
            else
            {
                txtFnOQty.Enabled = false;
                txtfoordervalue.Enabled = true;
                txtfoordervalue.Focus();
            }
        }

        /// <summary>
        /// Switches the cash boxes on rdoorderval alone. Order Value enables txtOrdervalue, and
        /// anything else enables txtCmQty, with the enabled box taking focus.
        /// </summary>
        private void rdoorderlotqty_CheckedChanged(object sender, EventArgs e)
        {
            if (rdoorderval.Checked)
            {
                txtCmQty.Enabled = false;
                txtOrdervalue.Enabled = true;
                txtOrdervalue.Focus();
            }
            else
            {
                txtOrdervalue.Enabled = false;
                txtCmQty.Enabled = true;
                txtCmQty.Focus();
            }
        }

        /// <summary>
        /// Only the Yes button is wired. Choosing No unchecks Yes, so this handler also records
        /// false.
        /// </summary>
        private void cRadioButton1_CheckedChanged(object sender, EventArgs e)
        {
            if(cRadioButton1.Checked==true)
            {
                _OrderconfirmationSound = true;
            }
            else
            {
                _OrderconfirmationSound = false;
            }
        }

        private void rbQty_CheckedChanged(object sender, EventArgs e)
        {
            // Only the side being checked writes the name. When a button is unchecked, the name is
            // left for its partner's handler to overwrite.
            if (rbQty.Checked)
            {
                _seldefaultcursorname = "QTY";
            }
        }

        private void rbPrice_CheckedChanged(object sender, EventArgs e)
        {
            if (rbPrice.Checked)
            {
                _seldefaultcursorname = "PRICE";
            }
        }

        private void chkDedaultExch_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing or rebinding the exchange list can report index -1. The early return keeps
            // _selidxdefaultexch and the segment list unchanged.
            if (cboExchange.SelectedIndex < 0)
                return;
            _selidxdefaultexch = cboExchange.SelectedIndex;
            // Replacing the DataSource resets the segment choice, so callers must set the segment
            // after the exchange.
            cboSegment.DataSource = _segment[cboExchange.SelectedItem.ToString()];
            // Index 0 is always valid here, because every array in _segment has at least one
            // entry.
            cboSegment.SelectedIndex = 0;
            // The cash market group is disabled for MCX, because MCX offers only the Commodity
            // segment.
            if (cboExchange.SelectedItem.ToString().ToUpper() == "MCX")
            {
                cGroupBox2.Enabled = false;
            }
            else
            {
                cGroupBox2.Enabled = true;
            }

        }
        private void cboSegment_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The index is -1 briefly while the DataSource is being replaced.
            if (cboSegment.SelectedIndex < 0)
                return;
            _selidxdefaultsegment = cboSegment.SelectedIndex;
        }

        private void cboFnOProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The -1 guard skips the moment when the list has no selection. Each index and name
            // pair feeds fields 5 and 6.
            if (cboFnOProduct.SelectedIndex < 0)
                return;
            _selidxFoProduct = cboFnOProduct.SelectedIndex;
            _seldefaultFoProductType = cboFnOProduct.SelectedItem.ToString();
        }

        private void cboCmProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboCmProduct.SelectedIndex < 0)
                return;
            // Feeds fields 8 and 9. The name in field 9 is stored but never read back by
            // SetStoreddata.
            _selIdxCmProduct = cboCmProduct.SelectedIndex;
            _seldefaultCmProductType = cboCmProduct.SelectedItem.ToString();
        }

        /// <summary>
        /// Container created first in InitializeComponent. tlpMain is registered with it, and
        /// Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Core.CTableLayoutPanel tlpMain;
        private Core.CPanel pnlOrderEntry;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnDefault;
        private Core.CCheckBox chkDefaultCursor;
        private Core.CRadioButton rbQty;
        private Core.CRadioButton rbPrice;
        internal System.Windows.Forms.Button btnOK;
        private Core.CGroupBox groupBox1;
        private Core.CGroupBox groupBox3;
        private Core.CGroupBox groupBox6;
        private System.Windows.Forms.ComboBox cboSegment;
        private System.Windows.Forms.ComboBox cboExchange;
        private Core.CCheckBox chkDedaultExch;
        private Core.CLabel lblUsername;
        private Core.CGroupBox cGroupBox1;
        private System.Windows.Forms.ComboBox cboFnOProduct;
        private Core.CGroupBox cGroupBox2;
        private Core.CLabel lblProduct;
        private System.Windows.Forms.ComboBox cboCmProduct;
        private Core.CGroupBox cGroupBox3;
        private Core.CRadioButton rbPickOrderQty;
        private Core.CRadioButton rbPickSnapQty;
        private Core.CLabel lblNseDisQty;
        private System.Windows.Forms.ComboBox cboOrderType;
        private Core.CLabel lblOrderType;
        private Core.CLabel lblconfirm;
        private Core.CRadioButton rbConfYes;
        private Core.CRadioButton rbConfNo;
        private Core.InputQuantity txtFnOQty;
        private Core.InputPrice txtNseDisQty;
        private Core.InputQuantity txtCmQty;
        private Core.CLabel cLabel1;
        private Core.CLabel cLabel3;
        /// <summary>
        /// Spinners capped at 60 each by InitializeComponent. SetWorkstationTimeoutTime parses
        /// their Text values.
        /// </summary>
        private System.Windows.Forms.NumericUpDown txtSecs;
        private System.Windows.Forms.NumericUpDown txtMin;
        private Core.CLabel cLabel6;
        private Core.CPanel cPanel2;
        private Core.CGroupBox cGroupBox4;
        private System.Windows.Forms.TextBox txtfoordervalue;
        private System.Windows.Forms.TextBox txtOrdervalue;
        private System.Windows.Forms.RadioButton rdofoorderval;
        private System.Windows.Forms.RadioButton rdofoorderqty;
        private System.Windows.Forms.RadioButton rdoorderval;
        private System.Windows.Forms.RadioButton rdoorderqty;
        private Core.CCheckBox chkneworderscreen;
        private Core.CRadioButton rboono;
        private Core.CRadioButton rbooyes;
        private Core.CLabel cLabel4;
        private Core.CPanel viewLimitsPanel;
        private Core.CRadioButton cRadioButton2;
        private Core.CRadioButton cRadioButton1;
        private Core.CLabel cLabel5;
        private Core.CPanel panelforSound;
        private Core.CLabel lblorderconfimationsound;
        private Core.CRadioButton rboCommodity;
        private Core.CRadioButton rboEquity;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree and attaches the change handlers. Each Checked default, such as
        /// rbConfYes, rdoorderqty, rdofoorderqty, rboEquity and cRadioButton1, is assigned before
        /// that control's CheckedChanged hook is attached, so none of those handlers run during
        /// construction.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpMain = new Core.CTableLayoutPanel(this.components);
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlOrderEntry = new Core.CPanel();
            this.groupBox1 = new Core.CGroupBox();
            this.viewLimitsPanel = new Core.CPanel();
            this.lblorderconfimationsound = new Core.CLabel();
            this.cRadioButton2 = new Core.CRadioButton();
            this.cRadioButton1 = new Core.CRadioButton();
            this.panelforSound = new Core.CPanel();
            this.rboCommodity = new Core.CRadioButton();
            this.rboEquity = new Core.CRadioButton();
            this.cLabel5 = new Core.CLabel();
            this.cboOrderType = new System.Windows.Forms.ComboBox();
            this.lblOrderType = new Core.CLabel();
            this.cGroupBox4 = new Core.CGroupBox();
            this.cLabel1 = new Core.CLabel();
            this.txtMin = new System.Windows.Forms.NumericUpDown();
            this.rbConfNo = new Core.CRadioButton();
            this.rbConfYes = new Core.CRadioButton();
            this.cLabel3 = new Core.CLabel();
            this.lblconfirm = new Core.CLabel();
            this.txtSecs = new System.Windows.Forms.NumericUpDown();
            this.cPanel2 = new Core.CPanel();
            this.rboono = new Core.CRadioButton();
            this.rbooyes = new Core.CRadioButton();
            this.cLabel4 = new Core.CLabel();
            this.cGroupBox1 = new Core.CGroupBox();
            this.rdofoorderval = new System.Windows.Forms.RadioButton();
            this.rdofoorderqty = new System.Windows.Forms.RadioButton();
            this.txtfoordervalue = new System.Windows.Forms.TextBox();
            this.cLabel6 = new Core.CLabel();
            this.txtFnOQty = new Core.InputQuantity();
            this.cboFnOProduct = new System.Windows.Forms.ComboBox();
            this.cGroupBox3 = new Core.CGroupBox();
            this.rbPickOrderQty = new Core.CRadioButton();
            this.rbPickSnapQty = new Core.CRadioButton();
            this.cGroupBox2 = new Core.CGroupBox();
            this.rdoorderval = new System.Windows.Forms.RadioButton();
            this.rdoorderqty = new System.Windows.Forms.RadioButton();
            this.txtOrdervalue = new System.Windows.Forms.TextBox();
            this.txtNseDisQty = new Core.InputPrice();
            this.txtCmQty = new Core.InputQuantity();
            this.lblNseDisQty = new Core.CLabel();
            this.lblProduct = new Core.CLabel();
            this.cboCmProduct = new System.Windows.Forms.ComboBox();
            this.groupBox6 = new Core.CGroupBox();
            this.cboSegment = new System.Windows.Forms.ComboBox();
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.chkDedaultExch = new Core.CCheckBox();
            this.groupBox3 = new Core.CGroupBox();
            this.chkDefaultCursor = new Core.CCheckBox();
            this.rbQty = new Core.CRadioButton();
            this.rbPrice = new Core.CRadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkneworderscreen = new Core.CCheckBox();
            this.lblUsername = new Core.CLabel();
            this.btnDefault = new System.Windows.Forms.Button();
            this.tlpMain.SuspendLayout();
            this.pnlOrderEntry.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.viewLimitsPanel.SuspendLayout();
            this.panelforSound.SuspendLayout();
            this.cGroupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecs)).BeginInit();
            this.cPanel2.SuspendLayout();
            this.cGroupBox1.SuspendLayout();
            this.cGroupBox3.SuspendLayout();
            this.cGroupBox2.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tlpMain
            // 
            this.tlpMain.ColumnCount = 3;
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tlpMain.Controls.Add(this.btnCancel, 2, 2);
            this.tlpMain.Controls.Add(this.pnlOrderEntry, 0, 1);
            this.tlpMain.Controls.Add(this.btnOK, 1, 2);
            this.tlpMain.Controls.Add(this.chkneworderscreen, 1, 0);
            this.tlpMain.Controls.Add(this.lblUsername, 0, 0);
            this.tlpMain.Controls.Add(this.btnDefault, 0, 2);
            this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMain.Location = new System.Drawing.Point(0, 0);
            this.tlpMain.Margin = new System.Windows.Forms.Padding(0);
            this.tlpMain.Name = "tlpMain";
            this.tlpMain.RowCount = 3;
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 455F));
            this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMain.Size = new System.Drawing.Size(470, 514);
            this.tlpMain.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(398, 485);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 24);
            this.btnCancel.TabIndex = 24;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.button2_Click);
            // 
            // pnlOrderEntry
            // 
            this.tlpMain.SetColumnSpan(this.pnlOrderEntry, 3);
            this.pnlOrderEntry.Controls.Add(this.groupBox1);
            this.pnlOrderEntry.Location = new System.Drawing.Point(0, 25);
            this.pnlOrderEntry.Margin = new System.Windows.Forms.Padding(0);
            this.pnlOrderEntry.Name = "pnlOrderEntry";
            this.pnlOrderEntry.Size = new System.Drawing.Size(470, 455);
            this.pnlOrderEntry.TabIndex = 1;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.viewLimitsPanel);
            this.groupBox1.Controls.Add(this.panelforSound);
            this.groupBox1.Controls.Add(this.cboOrderType);
            this.groupBox1.Controls.Add(this.lblOrderType);
            this.groupBox1.Controls.Add(this.cGroupBox4);
            this.groupBox1.Controls.Add(this.cPanel2);
            this.groupBox1.Controls.Add(this.cGroupBox1);
            this.groupBox1.Controls.Add(this.cGroupBox3);
            this.groupBox1.Controls.Add(this.cGroupBox2);
            this.groupBox1.Controls.Add(this.groupBox6);
            this.groupBox1.Controls.Add(this.groupBox3);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox1.Size = new System.Drawing.Size(470, 455);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Order Entry Preference";
            // 
            // viewLimitsPanel
            // 
            this.viewLimitsPanel.Controls.Add(this.lblorderconfimationsound);
            this.viewLimitsPanel.Controls.Add(this.cRadioButton2);
            this.viewLimitsPanel.Controls.Add(this.cRadioButton1);
            this.viewLimitsPanel.Location = new System.Drawing.Point(10, 387);
            this.viewLimitsPanel.Name = "viewLimitsPanel";
            this.viewLimitsPanel.Size = new System.Drawing.Size(447, 27);
            this.viewLimitsPanel.TabIndex = 38;
            // 
            // lblorderconfimationsound
            // 
            this.lblorderconfimationsound.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblorderconfimationsound.AutoSize = true;
            this.lblorderconfimationsound.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblorderconfimationsound.ForeColor = System.Drawing.Color.Black;
            this.lblorderconfimationsound.Location = new System.Drawing.Point(53, 6);
            this.lblorderconfimationsound.Name = "lblorderconfimationsound";
            this.lblorderconfimationsound.Size = new System.Drawing.Size(145, 14);
            this.lblorderconfimationsound.TabIndex = 37;
            this.lblorderconfimationsound.Text = "Sound for order Completion :";
            // 
            // cRadioButton2
            // 
            this.cRadioButton2.AutoSize = true;
            this.cRadioButton2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRadioButton2.ForeColor = System.Drawing.Color.Black;
            this.cRadioButton2.Location = new System.Drawing.Point(266, 3);
            this.cRadioButton2.Name = "cRadioButton2";
            this.cRadioButton2.Size = new System.Drawing.Size(38, 18);
            this.cRadioButton2.TabIndex = 39;
            this.cRadioButton2.Text = "No";
            this.cRadioButton2.UseVisualStyleBackColor = false;
            // 
            // cRadioButton1
            // 
            this.cRadioButton1.AutoSize = true;
            this.cRadioButton1.Checked = true;
            this.cRadioButton1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cRadioButton1.ForeColor = System.Drawing.Color.Black;
            this.cRadioButton1.Location = new System.Drawing.Point(212, 3);
            this.cRadioButton1.Name = "cRadioButton1";
            this.cRadioButton1.Size = new System.Drawing.Size(44, 18);
            this.cRadioButton1.TabIndex = 38;
            this.cRadioButton1.TabStop = true;
            this.cRadioButton1.Text = "Yes";
            this.cRadioButton1.UseVisualStyleBackColor = false;
            this.cRadioButton1.CheckedChanged += new System.EventHandler(this.cRadioButton1_CheckedChanged);
            // 
            // panelforSound
            // 
            this.panelforSound.Controls.Add(this.rboCommodity);
            this.panelforSound.Controls.Add(this.rboEquity);
            this.panelforSound.Controls.Add(this.cLabel5);
            this.panelforSound.Location = new System.Drawing.Point(9, 414);
            this.panelforSound.Name = "panelforSound";
            this.panelforSound.Size = new System.Drawing.Size(447, 29);
            this.panelforSound.TabIndex = 34;
            // 
            // rboCommodity
            // 
            this.rboCommodity.AutoSize = true;
            this.rboCommodity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboCommodity.ForeColor = System.Drawing.Color.Black;
            this.rboCommodity.Location = new System.Drawing.Point(268, 7);
            this.rboCommodity.Margin = new System.Windows.Forms.Padding(0);
            this.rboCommodity.Name = "rboCommodity";
            this.rboCommodity.Size = new System.Drawing.Size(77, 18);
            this.rboCommodity.TabIndex = 36;
            this.rboCommodity.Text = "Commodity";
            this.rboCommodity.UseVisualStyleBackColor = false;
            // 
            // rboEquity
            // 
            this.rboEquity.AutoSize = true;
            this.rboEquity.Checked = true;
            this.rboEquity.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboEquity.ForeColor = System.Drawing.Color.Black;
            this.rboEquity.Location = new System.Drawing.Point(214, 7);
            this.rboEquity.Margin = new System.Windows.Forms.Padding(0);
            this.rboEquity.Name = "rboEquity";
            this.rboEquity.Size = new System.Drawing.Size(54, 18);
            this.rboEquity.TabIndex = 35;
            this.rboEquity.TabStop = true;
            this.rboEquity.Text = "Equity";
            this.rboEquity.UseVisualStyleBackColor = false;
            // 
            // cLabel5
            // 
            this.cLabel5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel5.AutoSize = true;
            this.cLabel5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel5.ForeColor = System.Drawing.Color.Black;
            this.cLabel5.Location = new System.Drawing.Point(128, 9);
            this.cLabel5.Name = "cLabel5";
            this.cLabel5.Size = new System.Drawing.Size(69, 14);
            this.cLabel5.TabIndex = 37;
            this.cLabel5.Text = "View Limits :";
            // 
            // cboOrderType
            // 
            this.cboOrderType.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboOrderType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboOrderType.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboOrderType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboOrderType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboOrderType.FormattingEnabled = true;
            this.cboOrderType.Location = new System.Drawing.Point(365, 258);
            this.cboOrderType.Margin = new System.Windows.Forms.Padding(0);
            this.cboOrderType.Name = "cboOrderType";
            this.cboOrderType.Size = new System.Drawing.Size(95, 22);
            this.cboOrderType.TabIndex = 17;
            this.cboOrderType.SelectedIndexChanged += new System.EventHandler(this.cboOrderType_SelectedIndexChanged);
            // 
            // lblOrderType
            // 
            this.lblOrderType.AutoSize = true;
            this.lblOrderType.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOrderType.ForeColor = System.Drawing.Color.Black;
            this.lblOrderType.Location = new System.Drawing.Point(264, 262);
            this.lblOrderType.Name = "lblOrderType";
            this.lblOrderType.Size = new System.Drawing.Size(61, 14);
            this.lblOrderType.TabIndex = 16;
            this.lblOrderType.Text = "Order Type";
            // 
            // cGroupBox4
            // 
            this.cGroupBox4.Controls.Add(this.cLabel1);
            this.cGroupBox4.Controls.Add(this.txtMin);
            this.cGroupBox4.Controls.Add(this.rbConfNo);
            this.cGroupBox4.Controls.Add(this.rbConfYes);
            this.cGroupBox4.Controls.Add(this.cLabel3);
            this.cGroupBox4.Controls.Add(this.lblconfirm);
            this.cGroupBox4.Controls.Add(this.txtSecs);
            this.cGroupBox4.ForeColor = System.Drawing.Color.Black;
            this.cGroupBox4.Location = new System.Drawing.Point(8, 280);
            this.cGroupBox4.Name = "cGroupBox4";
            this.cGroupBox4.Size = new System.Drawing.Size(456, 69);
            this.cGroupBox4.TabIndex = 31;
            this.cGroupBox4.TabStop = false;
            // 
            // cLabel1
            // 
            // Anchored to the top too: Mono lifts a group box's controls anchored to neither its top nor its bottom by about its title's height; the box keeps its size, so on Windows nothing moves
            this.cLabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.cLabel1.AutoSize = true;
            this.cLabel1.ForeColor = System.Drawing.Color.Black;
            this.cLabel1.Location = new System.Drawing.Point(16, 40);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(187, 14);
            this.cLabel1.TabIndex = 17;
            this.cLabel1.Text = "Session Expiry Time (mm : ss)  : ";
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(213, 38);
            this.txtMin.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(36, 20);
            this.txtMin.TabIndex = 19;
            // 
            // rbConfNo
            // 
            this.rbConfNo.AutoSize = true;
            this.rbConfNo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbConfNo.ForeColor = System.Drawing.Color.Black;
            this.rbConfNo.Location = new System.Drawing.Point(267, 12);
            this.rbConfNo.Margin = new System.Windows.Forms.Padding(0);
            this.rbConfNo.Name = "rbConfNo";
            this.rbConfNo.Size = new System.Drawing.Size(38, 18);
            this.rbConfNo.TabIndex = 14;
            this.rbConfNo.Text = "No";
            this.rbConfNo.UseVisualStyleBackColor = false;
            // 
            // rbConfYes
            // 
            this.rbConfYes.AutoSize = true;
            this.rbConfYes.Checked = true;
            this.rbConfYes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbConfYes.ForeColor = System.Drawing.Color.Black;
            this.rbConfYes.Location = new System.Drawing.Point(214, 12);
            this.rbConfYes.Margin = new System.Windows.Forms.Padding(0);
            this.rbConfYes.Name = "rbConfYes";
            this.rbConfYes.Size = new System.Drawing.Size(44, 18);
            this.rbConfYes.TabIndex = 13;
            this.rbConfYes.TabStop = true;
            this.rbConfYes.Text = "Yes";
            this.rbConfYes.UseVisualStyleBackColor = false;
            // 
            // cLabel3
            // 
            this.cLabel3.AutoSize = true;
            this.cLabel3.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel3.ForeColor = System.Drawing.Color.Black;
            this.cLabel3.Location = new System.Drawing.Point(246, 38);
            this.cLabel3.Name = "cLabel3";
            this.cLabel3.Size = new System.Drawing.Size(12, 16);
            this.cLabel3.TabIndex = 23;
            this.cLabel3.Text = ":";
            // 
            // lblconfirm
            // 
            this.lblconfirm.AutoSize = true;
            this.lblconfirm.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblconfirm.ForeColor = System.Drawing.Color.Black;
            this.lblconfirm.Location = new System.Drawing.Point(51, 14);
            this.lblconfirm.Margin = new System.Windows.Forms.Padding(0);
            this.lblconfirm.Name = "lblconfirm";
            this.lblconfirm.Size = new System.Drawing.Size(142, 14);
            this.lblconfirm.TabIndex = 15;
            this.lblconfirm.Text = "Confirm before order submit";
            // 
            // txtSecs
            // 
            this.txtSecs.Location = new System.Drawing.Point(268, 38);
            this.txtSecs.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.txtSecs.Name = "txtSecs";
            this.txtSecs.Size = new System.Drawing.Size(39, 20);
            this.txtSecs.TabIndex = 21;
            // 
            // cPanel2
            // 
            this.cPanel2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cPanel2.Controls.Add(this.rboono);
            this.cPanel2.Controls.Add(this.rbooyes);
            this.cPanel2.Controls.Add(this.cLabel4);
            this.cPanel2.Location = new System.Drawing.Point(10, 355);
            this.cPanel2.Name = "cPanel2";
            this.cPanel2.Size = new System.Drawing.Size(447, 33);
            this.cPanel2.TabIndex = 33;
            // 
            // rboono
            // 
            this.rboono.AutoSize = true;
            this.rboono.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rboono.ForeColor = System.Drawing.Color.Black;
            this.rboono.Location = new System.Drawing.Point(264, 8);
            this.rboono.Margin = new System.Windows.Forms.Padding(0);
            this.rboono.Name = "rboono";
            this.rboono.Size = new System.Drawing.Size(38, 18);
            this.rboono.TabIndex = 33;
            this.rboono.Text = "No";
            this.rboono.UseVisualStyleBackColor = false;
            // 
            // rbooyes
            // 
            this.rbooyes.AutoSize = true;
            this.rbooyes.Checked = true;
            this.rbooyes.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbooyes.ForeColor = System.Drawing.Color.Black;
            this.rbooyes.Location = new System.Drawing.Point(213, 8);
            this.rbooyes.Margin = new System.Windows.Forms.Padding(0);
            this.rbooyes.Name = "rbooyes";
            this.rbooyes.Size = new System.Drawing.Size(44, 18);
            this.rbooyes.TabIndex = 32;
            this.rbooyes.TabStop = true;
            this.rbooyes.Text = "Yes";
            this.rbooyes.UseVisualStyleBackColor = false;
            // 
            // cLabel4
            // 
            this.cLabel4.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.cLabel4.AutoSize = true;
            this.cLabel4.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel4.ForeColor = System.Drawing.Color.Black;
            this.cLabel4.Location = new System.Drawing.Point(21, 10);
            this.cLabel4.Name = "cLabel4";
            this.cLabel4.Size = new System.Drawing.Size(180, 14);
            this.cLabel4.TabIndex = 31;
            this.cLabel4.Text = "Confirm Order form need to close  : ";
            // 
            // cGroupBox1
            // 
            this.cGroupBox1.Controls.Add(this.rdofoorderval);
            this.cGroupBox1.Controls.Add(this.rdofoorderqty);
            this.cGroupBox1.Controls.Add(this.txtfoordervalue);
            this.cGroupBox1.Controls.Add(this.cLabel6);
            this.cGroupBox1.Controls.Add(this.txtFnOQty);
            this.cGroupBox1.Controls.Add(this.cboFnOProduct);
            this.cGroupBox1.ForeColor = System.Drawing.Color.Black;
            this.cGroupBox1.Location = new System.Drawing.Point(242, 156);
            this.cGroupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.cGroupBox1.Name = "cGroupBox1";
            this.cGroupBox1.Padding = new System.Windows.Forms.Padding(0);
            this.cGroupBox1.Size = new System.Drawing.Size(225, 96);
            this.cGroupBox1.TabIndex = 13;
            this.cGroupBox1.TabStop = false;
            this.cGroupBox1.Text = "Futures && Options (F&&O)";
            // 
            // rdofoorderval
            // 
            this.rdofoorderval.AutoSize = true;
            this.rdofoorderval.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdofoorderval.Location = new System.Drawing.Point(5, 72);
            this.rdofoorderval.Name = "rdofoorderval";
            this.rdofoorderval.Size = new System.Drawing.Size(83, 18);
            this.rdofoorderval.TabIndex = 22;
            this.rdofoorderval.TabStop = true;
            this.rdofoorderval.Text = "Order Value";
            this.rdofoorderval.UseVisualStyleBackColor = true;
            // 
            // rdofoorderqty
            // 
            this.rdofoorderqty.AutoSize = true;
            this.rdofoorderqty.Checked = true;
            this.rdofoorderqty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdofoorderqty.Location = new System.Drawing.Point(5, 47);
            this.rdofoorderqty.Name = "rdofoorderqty";
            this.rdofoorderqty.Size = new System.Drawing.Size(116, 18);
            this.rdofoorderqty.TabIndex = 21;
            this.rdofoorderqty.TabStop = true;
            this.rdofoorderqty.Text = "Order Qty (in Lots)";
            this.rdofoorderqty.UseVisualStyleBackColor = true;
            this.rdofoorderqty.CheckedChanged += new System.EventHandler(this.radioButton1_CheckedChanged);
            // 
            // txtfoordervalue
            // 
            this.txtfoordervalue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtfoordervalue.Location = new System.Drawing.Point(123, 72);
            this.txtfoordervalue.Name = "txtfoordervalue";
            this.txtfoordervalue.Size = new System.Drawing.Size(95, 20);
            this.txtfoordervalue.TabIndex = 20;
            this.txtfoordervalue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cLabel6
            // 
            this.cLabel6.AutoSize = true;
            this.cLabel6.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel6.ForeColor = System.Drawing.Color.Black;
            this.cLabel6.Location = new System.Drawing.Point(19, 20);
            this.cLabel6.Name = "cLabel6";
            this.cLabel6.Size = new System.Drawing.Size(70, 14);
            this.cLabel6.TabIndex = 14;
            this.cLabel6.Text = "Product Type";
            // 
            // txtFnOQty
            // 
            this.txtFnOQty.Location = new System.Drawing.Point(123, 46);
            this.txtFnOQty.MaxLength = 10;
            this.txtFnOQty.Name = "txtFnOQty";
            this.txtFnOQty.Size = new System.Drawing.Size(95, 20);
            this.txtFnOQty.TabIndex = 13;
            this.txtFnOQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // cboFnOProduct
            // 
            // Anchored to the top too: Mono lifts a group box's controls anchored to neither its top nor its bottom by about its title's height; the box keeps its size, so on Windows nothing moves
            this.cboFnOProduct.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.cboFnOProduct.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboFnOProduct.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboFnOProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFnOProduct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboFnOProduct.FormattingEnabled = true;
            this.cboFnOProduct.Location = new System.Drawing.Point(123, 17);
            this.cboFnOProduct.Margin = new System.Windows.Forms.Padding(0);
            this.cboFnOProduct.Name = "cboFnOProduct";
            this.cboFnOProduct.Size = new System.Drawing.Size(95, 22);
            this.cboFnOProduct.Sorted = true;
            this.cboFnOProduct.TabIndex = 10;
            this.cboFnOProduct.SelectedIndexChanged += new System.EventHandler(this.cboFnOProduct_SelectedIndexChanged);
            // 
            // cGroupBox3
            // 
            this.cGroupBox3.Controls.Add(this.rbPickOrderQty);
            this.cGroupBox3.Controls.Add(this.rbPickSnapQty);
            this.cGroupBox3.ForeColor = System.Drawing.Color.Black;
            this.cGroupBox3.Location = new System.Drawing.Point(0, 184);
            this.cGroupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.cGroupBox3.Name = "cGroupBox3";
            this.cGroupBox3.Padding = new System.Windows.Forms.Padding(0);
            this.cGroupBox3.Size = new System.Drawing.Size(237, 75);
            this.cGroupBox3.TabIndex = 15;
            this.cGroupBox3.TabStop = false;
            this.cGroupBox3.Text = "Order Qty SnapQuote";
            // 
            // rbPickOrderQty
            // 
            this.rbPickOrderQty.AutoSize = true;
            this.rbPickOrderQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPickOrderQty.ForeColor = System.Drawing.Color.Black;
            this.rbPickOrderQty.Location = new System.Drawing.Point(9, 24);
            this.rbPickOrderQty.Margin = new System.Windows.Forms.Padding(0);
            this.rbPickOrderQty.Name = "rbPickOrderQty";
            this.rbPickOrderQty.Size = new System.Drawing.Size(145, 18);
            this.rbPickOrderQty.TabIndex = 13;
            this.rbPickOrderQty.TabStop = true;
            this.rbPickOrderQty.Text = "Pick Order Qty (CM/F&&O)";
            this.rbPickOrderQty.UseVisualStyleBackColor = false;
            // 
            // rbPickSnapQty
            // 
            this.rbPickSnapQty.AutoSize = true;
            this.rbPickSnapQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPickSnapQty.ForeColor = System.Drawing.Color.Black;
            this.rbPickSnapQty.Location = new System.Drawing.Point(9, 53);
            this.rbPickSnapQty.Name = "rbPickSnapQty";
            this.rbPickSnapQty.Size = new System.Drawing.Size(121, 18);
            this.rbPickSnapQty.TabIndex = 14;
            this.rbPickSnapQty.TabStop = true;
            this.rbPickSnapQty.Text = "Pick SnapQuote Qty";
            this.rbPickSnapQty.UseVisualStyleBackColor = false;
            // 
            // cGroupBox2
            // 
            this.cGroupBox2.Controls.Add(this.rdoorderval);
            this.cGroupBox2.Controls.Add(this.rdoorderqty);
            this.cGroupBox2.Controls.Add(this.txtOrdervalue);
            this.cGroupBox2.Controls.Add(this.txtNseDisQty);
            this.cGroupBox2.Controls.Add(this.txtCmQty);
            this.cGroupBox2.Controls.Add(this.lblNseDisQty);
            this.cGroupBox2.Controls.Add(this.lblProduct);
            this.cGroupBox2.Controls.Add(this.cboCmProduct);
            this.cGroupBox2.ForeColor = System.Drawing.Color.Black;
            this.cGroupBox2.Location = new System.Drawing.Point(242, 25);
            this.cGroupBox2.Margin = new System.Windows.Forms.Padding(0);
            this.cGroupBox2.Name = "cGroupBox2";
            this.cGroupBox2.Padding = new System.Windows.Forms.Padding(0);
            this.cGroupBox2.Size = new System.Drawing.Size(225, 126);
            this.cGroupBox2.TabIndex = 14;
            this.cGroupBox2.TabStop = false;
            this.cGroupBox2.Text = "Cash Market (CM)";
            // 
            // rdoorderval
            // 
            this.rdoorderval.AutoSize = true;
            this.rdoorderval.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoorderval.Location = new System.Drawing.Point(8, 94);
            this.rdoorderval.Name = "rdoorderval";
            this.rdoorderval.Size = new System.Drawing.Size(83, 18);
            this.rdoorderval.TabIndex = 21;
            this.rdoorderval.TabStop = true;
            this.rdoorderval.Text = "Order Value";
            this.rdoorderval.UseVisualStyleBackColor = true;
            // 
            // rdoorderqty
            // 
            this.rdoorderqty.AutoSize = true;
            this.rdoorderqty.Checked = true;
            this.rdoorderqty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdoorderqty.Location = new System.Drawing.Point(8, 70);
            this.rdoorderqty.Name = "rdoorderqty";
            this.rdoorderqty.Size = new System.Drawing.Size(112, 18);
            this.rdoorderqty.TabIndex = 20;
            this.rdoorderqty.TabStop = true;
            this.rdoorderqty.Text = "Order Qty (in Qty)";
            this.rdoorderqty.UseVisualStyleBackColor = true;
            this.rdoorderqty.CheckedChanged += new System.EventHandler(this.rdoorderqty_CheckedChanged);
            // 
            // txtOrdervalue
            // 
            this.txtOrdervalue.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtOrdervalue.Location = new System.Drawing.Point(127, 96);
            this.txtOrdervalue.Name = "txtOrdervalue";
            this.txtOrdervalue.Size = new System.Drawing.Size(95, 20);
            this.txtOrdervalue.TabIndex = 19;
            this.txtOrdervalue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtNseDisQty
            // 
            this.txtNseDisQty.Location = new System.Drawing.Point(127, 45);
            this.txtNseDisQty.MaxLength = 3;
            this.txtNseDisQty.Name = "txtNseDisQty";
            this.txtNseDisQty.Size = new System.Drawing.Size(95, 20);
            this.txtNseDisQty.TabIndex = 17;
            this.txtNseDisQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNseDisQty.TextChanged += new System.EventHandler(this.txtNseDisQty_TextChanged);
            this.txtNseDisQty.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtNseDisQty_KeyPress);
            // 
            // txtCmQty
            // 
            this.txtCmQty.Location = new System.Drawing.Point(127, 70);
            this.txtCmQty.MaxLength = 10;
            this.txtCmQty.Name = "txtCmQty";
            this.txtCmQty.Size = new System.Drawing.Size(95, 20);
            this.txtCmQty.TabIndex = 16;
            this.txtCmQty.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNseDisQty
            // 
            this.lblNseDisQty.AutoSize = true;
            this.lblNseDisQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNseDisQty.ForeColor = System.Drawing.Color.Black;
            this.lblNseDisQty.Location = new System.Drawing.Point(5, 44);
            this.lblNseDisQty.Name = "lblNseDisQty";
            this.lblNseDisQty.Size = new System.Drawing.Size(87, 14);
            this.lblNseDisQty.TabIndex = 14;
            this.lblNseDisQty.Text = "Disclosed Qty %";
            // 
            // lblProduct
            // 
            this.lblProduct.AutoSize = true;
            this.lblProduct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProduct.ForeColor = System.Drawing.Color.Black;
            this.lblProduct.Location = new System.Drawing.Point(5, 21);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(70, 14);
            this.lblProduct.TabIndex = 11;
            this.lblProduct.Text = "Product Type";
            // 
            // cboCmProduct
            // 
            this.cboCmProduct.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboCmProduct.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboCmProduct.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboCmProduct.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCmProduct.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboCmProduct.FormattingEnabled = true;
            this.cboCmProduct.Location = new System.Drawing.Point(126, 16);
            this.cboCmProduct.Margin = new System.Windows.Forms.Padding(0);
            this.cboCmProduct.Name = "cboCmProduct";
            this.cboCmProduct.Size = new System.Drawing.Size(95, 22);
            this.cboCmProduct.Sorted = true;
            this.cboCmProduct.TabIndex = 10;
            this.cboCmProduct.SelectedIndexChanged += new System.EventHandler(this.cboCmProduct_SelectedIndexChanged);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.cboSegment);
            this.groupBox6.Controls.Add(this.cboExchange);
            this.groupBox6.Controls.Add(this.chkDedaultExch);
            this.groupBox6.ForeColor = System.Drawing.Color.Black;
            this.groupBox6.Location = new System.Drawing.Point(1, 25);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox6.Size = new System.Drawing.Size(237, 76);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Exchange";
            // 
            // cboSegment
            // 
            this.cboSegment.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboSegment.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSegment.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboSegment.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSegment.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSegment.FormattingEnabled = true;
            this.cboSegment.Location = new System.Drawing.Point(129, 44);
            this.cboSegment.Margin = new System.Windows.Forms.Padding(0);
            this.cboSegment.Name = "cboSegment";
            this.cboSegment.Size = new System.Drawing.Size(104, 22);
            this.cboSegment.TabIndex = 11;
            this.cboSegment.SelectedIndexChanged += new System.EventHandler(this.cboSegment_SelectedIndexChanged);
            // 
            // cboExchange
            // 
            this.cboExchange.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cboExchange.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboExchange.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExchange.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Location = new System.Drawing.Point(129, 13);
            this.cboExchange.Margin = new System.Windows.Forms.Padding(0);
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(104, 22);
            this.cboExchange.TabIndex = 10;
            this.cboExchange.SelectedIndexChanged += new System.EventHandler(this.cboExchange_SelectedIndexChanged);
            // 
            // chkDedaultExch
            // 
            this.chkDedaultExch.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkDedaultExch.AutoSize = true;
            this.chkDedaultExch.Checked = true;
            this.chkDedaultExch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDedaultExch.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDedaultExch.ForeColor = System.Drawing.Color.Black;
            this.chkDedaultExch.Location = new System.Drawing.Point(8, 33);
            this.chkDedaultExch.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.chkDedaultExch.Name = "chkDedaultExch";
            this.chkDedaultExch.Size = new System.Drawing.Size(114, 18);
            this.chkDedaultExch.TabIndex = 9;
            this.chkDedaultExch.Text = "Default  Exchange";
            this.chkDedaultExch.UseVisualStyleBackColor = false;
            this.chkDedaultExch.CheckedChanged += new System.EventHandler(this.chkDedaultExch_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.chkDefaultCursor);
            this.groupBox3.Controls.Add(this.rbQty);
            this.groupBox3.Controls.Add(this.rbPrice);
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Location = new System.Drawing.Point(1, 109);
            this.groupBox3.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Padding = new System.Windows.Forms.Padding(0);
            this.groupBox3.Size = new System.Drawing.Size(237, 75);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Order Window Focus";
            // 
            // chkDefaultCursor
            // 
            // Anchored to the top too: Mono lifts a group box's controls anchored to neither its top nor its bottom by about its title's height; the box keeps its size, so on Windows nothing moves
            this.chkDefaultCursor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.chkDefaultCursor.AutoSize = true;
            this.chkDefaultCursor.Checked = true;
            this.chkDefaultCursor.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDefaultCursor.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkDefaultCursor.ForeColor = System.Drawing.Color.Black;
            this.chkDefaultCursor.Location = new System.Drawing.Point(8, 24);
            this.chkDefaultCursor.Margin = new System.Windows.Forms.Padding(7, 0, 0, 0);
            this.chkDefaultCursor.Name = "chkDefaultCursor";
            this.chkDefaultCursor.Size = new System.Drawing.Size(96, 18);
            this.chkDefaultCursor.TabIndex = 12;
            this.chkDefaultCursor.Text = "Default Cursor";
            this.chkDefaultCursor.UseVisualStyleBackColor = false;
            this.chkDefaultCursor.CheckedChanged += new System.EventHandler(this.chkDefaultCursor_CheckedChanged);
            // 
            // rbQty
            // 
            this.rbQty.AutoSize = true;
            this.rbQty.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbQty.ForeColor = System.Drawing.Color.Black;
            this.rbQty.Location = new System.Drawing.Point(129, 26);
            this.rbQty.Name = "rbQty";
            this.rbQty.Size = new System.Drawing.Size(73, 18);
            this.rbQty.TabIndex = 14;
            this.rbQty.TabStop = true;
            this.rbQty.Text = "Order Qty";
            this.rbQty.UseVisualStyleBackColor = false;
            this.rbQty.CheckedChanged += new System.EventHandler(this.rbQty_CheckedChanged);
            // 
            // rbPrice
            // 
            this.rbPrice.AutoSize = true;
            this.rbPrice.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rbPrice.ForeColor = System.Drawing.Color.Black;
            this.rbPrice.Location = new System.Drawing.Point(129, 50);
            this.rbPrice.Name = "rbPrice";
            this.rbPrice.Size = new System.Drawing.Size(80, 18);
            this.rbPrice.TabIndex = 15;
            this.rbPrice.TabStop = true;
            this.rbPrice.Text = "Order Price";
            this.rbPrice.UseVisualStyleBackColor = false;
            this.rbPrice.CheckedChanged += new System.EventHandler(this.rbPrice_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnOK.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(325, 485);
            this.btnOK.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 24);
            this.btnOK.TabIndex = 22;
            this.btnOK.Text = "Apply";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // chkneworderscreen
            // 
            this.chkneworderscreen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkneworderscreen.AutoSize = true;
            this.tlpMain.SetColumnSpan(this.chkneworderscreen, 2);
            this.chkneworderscreen.ForeColor = System.Drawing.Color.Black;
            this.chkneworderscreen.Location = new System.Drawing.Point(320, 5);
            this.chkneworderscreen.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkneworderscreen.Name = "chkneworderscreen";
            this.chkneworderscreen.Size = new System.Drawing.Size(147, 17);
            this.chkneworderscreen.TabIndex = 26;
            this.chkneworderscreen.Text = "Enable New Order Form";
            this.chkneworderscreen.UseVisualStyleBackColor = false;
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.ForeColor = System.Drawing.Color.Black;
            this.lblUsername.Location = new System.Drawing.Point(3, 0);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(79, 15);
            this.lblUsername.TabIndex = 25;
            this.lblUsername.Text = "lblUsername";
            // 
            // btnDefault
            // 
            this.btnDefault.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnDefault.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDefault.Location = new System.Drawing.Point(244, 485);
            this.btnDefault.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(70, 24);
            this.btnDefault.TabIndex = 23;
            this.btnDefault.Text = "Default";
            this.btnDefault.UseVisualStyleBackColor = true;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // UCPreference
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tlpMain);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UCPreference";
            this.Size = new System.Drawing.Size(470, 514);
            this.tlpMain.ResumeLayout(false);
            this.tlpMain.PerformLayout();
            this.pnlOrderEntry.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.viewLimitsPanel.ResumeLayout(false);
            this.viewLimitsPanel.PerformLayout();
            this.panelforSound.ResumeLayout(false);
            this.panelforSound.PerformLayout();
            this.cGroupBox4.ResumeLayout(false);
            this.cGroupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSecs)).EndInit();
            this.cPanel2.ResumeLayout(false);
            this.cPanel2.PerformLayout();
            this.cGroupBox1.ResumeLayout(false);
            this.cGroupBox1.PerformLayout();
            this.cGroupBox3.ResumeLayout(false);
            this.cGroupBox3.PerformLayout();
            this.cGroupBox2.ResumeLayout(false);
            this.cGroupBox2.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
