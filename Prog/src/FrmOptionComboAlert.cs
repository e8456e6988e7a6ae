/*
 * Wraps one OptionComboAlert control that fills the window, built by BuildControls in one of three
 * forms chosen by the constructor used. Opened from FrmOptionsAlertManager, the control starts
 * blank. Opened from an Option window, it is prefilled with symbol, strike and expiry, and opened
 * with a name and an OptionsAlert, it edits that existing alert. The opener passed in keeps a
 * reference to this window, which OnHandleDestroyed clears so the opener can open a fresh one.
 * Releasing Escape closes the window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Prog.Alertmanager;

namespace Prog
{
    public class FrmOptionComboAlert : WSForm
    {
        /// <summary>
        /// Win32 key-up message, matched in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        public Alertmanager.Alert localAlert;

        private string _name = "";
        private OptionComboAlert _mainCrtl;
        private readonly OptionsAlert _alerts;
        /// <summary>
        /// At most one of these two openers is set, by the first or the second constructor; each
        /// exposes a FrmOptionComboAlert field that this window clears when its handle is
        /// destroyed.
        /// </summary>
        private readonly FrmOptionsAlertManager _frmOptionComboAlert;
        private readonly Option _frmOption;
        private string Symname = "";
        private string Strikeprice = "";
        private string expdate = "";
        public FrmOptionComboAlert(FrmOptionsAlertManager frmOptionComboAlert)
        {
            InitializeComponent();
            _frmOptionComboAlert = frmOptionComboAlert;
            Text = Strings.Strings.Get("OPTIONSADDCOMBOALERT");
            localAlert = new Alert();
            BuildControls();
        }
        public FrmOptionComboAlert(Option frmOption,string name, string strikePrice, string expDate)
        {
            InitializeComponent();
            Symname = name;
            Strikeprice = strikePrice;
            expdate = expDate;
            _frmOption = frmOption;
            Text = Strings.Strings.Get("OPTIONSADDCOMBOALERT");
            localAlert = new Alert();
            BuildControls();
        }
        /// <summary>
        /// The editing constructor sets no Text itself, so its title comes from the designer or
        /// from SetText.
        /// </summary>
        public FrmOptionComboAlert(string name,OptionsAlert alerts)
        {
            InitializeComponent();
            localAlert = new Alert();
            _alerts = alerts;
            _name = name;
            BuildControls();
        }
        protected override void SetText()
        {
            base.SetText();
            Text = Strings.Strings.Get("OPTIONSADDCOMBOALERT");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private void BuildControls()
        {
            // The first two branches run only when no alert collection was passed. Note that the
            // first one tests the Symname field, not the _name field.
            if (_alerts == null && !string.IsNullOrEmpty(Symname))
            {
                _mainCrtl = new OptionComboAlert(Symname, Strikeprice, expdate);
            }
            else if (_alerts == null && string.IsNullOrEmpty(_name))
                _mainCrtl = new OptionComboAlert();
            else
            {
                // Reached when an OptionsAlert was given, which only the editing constructor sets;
                // the control receives the alert's name and its stored data.
                _mainCrtl = new OptionComboAlert(_name, _alerts);
            }
            _mainCrtl.Dock = DockStyle.Fill;
            Controls.Add(_mainCrtl);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // The window closes when the key is released, and the
                // message is still passed on to the base class.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (_frmOptionComboAlert != null)
            {
                // FrmOptionsAlertManager.btnSetAlert_Click creates a new window only while this
                // field is null, so clearing it here lets the next click open a fresh one instead
                // of focusing a destroyed form.
                _frmOptionComboAlert.FrmOptionComboAlert = null;
            }
            if(_frmOption != null)
            {
                _frmOption.FrmOptionComboAlert = null;
            }
            base.OnHandleDestroyed(e);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmOptionComboAlert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 311);
            this.Name = "FrmOptionComboAlert";
            this.Text = "Option Combo Alert Manager";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
