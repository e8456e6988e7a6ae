/*
 * Two settings dialogs that edit a stored value only when OK is pressed. FrmFlashColors shows the
 * current tick-up and tick-down colours on two buttons and lets a colour dialog change each one.
 * OK writes both into Table.TableDefaults and raises "HighLightColor". FrmSetDefaultExchange lists
 * the broker's markets and preselects the stored default. OK saves the chosen list position to
 * LoginManager and raises "SelectedExchange". Both dialogs register a "ThemeChanged" handler that
 * repaints their background and remove it in OnHandleDestroyed, and both close on Escape.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using Strings;
using Settings = Controls.Properties.Settings;
using Table = Core.Table;

namespace Controls
{
    /// <summary>
    /// Dialog for choosing the flash colours for price rises and falls.
    /// </summary>
    public class FrmFlashColors : WSForm
    {
        #region Constructor

        public FrmFlashColors()
        {
            InitializeComponent();
            // Set after InitializeComponent, so the localised title replaces the designer's fixed
            // "Flash Colors" text.
            Text = Strings.Strings.Get("FLASHCOLORS");
        }

        #endregion

        #region Overrides
        /// <summary>
        /// Returns true for every argument, including null.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape closes the dialog on key release.
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();

            return base.ProcessKeyPreview(ref m);
        }


        /// <summary>
        /// OnLoad
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Tools > Configure opens it at WindowsBound's size, given for the 6x13 font.
            Size = FontScaled(Size);

            // This subscription is paired with the removal in OnHandleDestroyed; keep both if
            // either moves.
            EventManager.Add("ThemeChanged", ThemeChanged);

            // The two buttons hold the pending colours. Table defaults change only when OK copies
            // them back.
            btnColUp.BackColor = Table.TableDefaults.TickUp;
            btnColDown.BackColor = Table.TableDefaults.TickDown;

        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        /// <summary>
        /// The argument is ignored; the background is always read from the current theme's Color1.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            BackColor = Table.Themes.Color1;
        }

        #endregion
        /// <summary>
        /// 0x0101 is the Windows key-release message, which ProcessKeyPreview compares against.
        /// </summary>
        private IContainer components = null;
        private const int WM_KEYUP = 0x0101;
        private CLabel lblFlshUp;
        private CLabel lblFlshDown;
        private Button btnColUp;
        private Button btnColDown;
        private Button btnOk;
        private Button btnCancel;
        private ColorDialog colorDialog1;
        private ColorDialog colorDialog2;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both colours are written even if only one button changed, so the table defaults always
        /// end up matching the pair shown.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Table.TableDefaults.TickUp = btnColUp.BackColor;
            Table.TableDefaults.TickDown = btnColDown.BackColor;

            // Listeners are told only after both colours are stored, so they repaint with the new
            // pair.
            EventManager.Invoke("HighLightColor", "");
            Close();

        }

        /// <summary>
        /// Cancel writes nothing, so edits that live only in the button colours are dropped when
        /// the dialog closes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Undoes the Add made in OnLoad, so this form's handler stops being called for theme
            // changes once its handle is gone.
            EventManager.Remove("ThemeChanged", ThemeChanged);

            base.OnHandleDestroyed(e);
        }

        private void btnColUp_Click(object sender, EventArgs e)
        {
            // Cancelling the colour dialog leaves the button's current colour unchanged.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
                btnColUp.BackColor = colorDialog1.Color;
        }

        /// <summary>
        /// A separate dialog per button means each keeps its own last choice. Neither dialog is
        /// seeded with the button's current colour before it opens.
        /// </summary>
        private void btnColDown_Click(object sender, EventArgs e)
        {
            if (colorDialog2.ShowDialog() == DialogResult.OK)
                btnColDown.BackColor = colorDialog2.Color;
        }

        /// <summary>
        /// AcceptButton and CancelButton map Enter to OK and Escape to Cancel, on top of the Escape
        /// handling in ProcessKeyPreview.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblFlshUp = new Core.CLabel();
            this.lblFlshDown = new Core.CLabel();
            this.btnColUp = new System.Windows.Forms.Button();
            this.btnColDown = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.colorDialog2 = new System.Windows.Forms.ColorDialog();
            this.SuspendLayout();
            // 
            // lblFlshUp
            // 
            this.lblFlshUp.AutoSize = true;
            this.lblFlshUp.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlshUp.Location = new System.Drawing.Point(12, 16);
            this.lblFlshUp.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblFlshUp.Name = "lblFlshUp";
            this.lblFlshUp.Size = new System.Drawing.Size(86, 14);
            this.lblFlshUp.TabIndex = 0;
            this.lblFlshUp.Text = "Flash Up Color";
            // 
            // lblFlshDown
            // 
            this.lblFlshDown.AutoSize = true;
            this.lblFlshDown.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFlshDown.Location = new System.Drawing.Point(12, 50);
            this.lblFlshDown.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.lblFlshDown.Name = "lblFlshDown";
            this.lblFlshDown.Size = new System.Drawing.Size(103, 14);
            this.lblFlshDown.TabIndex = 1;
            this.lblFlshDown.Text = "Flash Down Color";
            // 
            // btnColUp
            // 
            this.btnColUp.Location = new System.Drawing.Point(122, 16);
            this.btnColUp.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnColUp.Name = "btnColUp";
            this.btnColUp.Size = new System.Drawing.Size(33, 21);
            this.btnColUp.TabIndex = 2;
            this.btnColUp.UseVisualStyleBackColor = true;
            this.btnColUp.Click += new System.EventHandler(this.btnColUp_Click);
            // 
            // btnColDown
            // 
            this.btnColDown.Location = new System.Drawing.Point(122, 46);
            this.btnColDown.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnColDown.Name = "btnColDown";
            this.btnColDown.Size = new System.Drawing.Size(33, 21);
            this.btnColDown.TabIndex = 3;
            this.btnColDown.UseVisualStyleBackColor = true;
            this.btnColDown.Click += new System.EventHandler(this.btnColDown_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(12, 76);
            this.btnOk.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnOk.Size = new System.Drawing.Size(70, 21);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(85, 76);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 21);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FrmFlashColors
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(257, 219);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnColDown);
            this.Controls.Add(this.btnColUp);
            this.Controls.Add(this.lblFlshDown);
            this.Controls.Add(this.lblFlshUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Margin = new System.Windows.Forms.Padding(6, 3, 6, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFlashColors";
            this.Text = "Flash Colors";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// Dialog for choosing the default exchange among the broker's markets.
    /// </summary>
    public class FrmSetDefaultExchange : WSForm
    {
        #region Constructor

        public FrmSetDefaultExchange()
        {
            InitializeComponent();

            // Unlike the flash-colour dialog, this subscription is made in the constructor rather
            // than OnLoad. The matching Remove is still in OnHandleDestroyed.
            EventManager.Add("ThemeChanged", ThemeChanged);

            Text = Strings.Strings.Get("SETDEFAULTEXCHANGE");
        }

        #endregion
        private IContainer components = null;
        private const int WM_KEYUP = 0x0101;
        private ComboBox cboExchange;
        private CLabel lblExch;
        private Button btmOK;
        private Button brnCancel;
        private CGroupBox groupBox1;
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();

            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        #region Overrides

        protected override void OnLoad(EventArgs e)
        {
            // Items are added in broker market order, so an item's position in this list is what
            // gets stored as the default exchange, not a market ID.
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                // GetBrokerMktID turns the position i into a market ID, and only the market's name
                // is shown. For example, position 1 shows the name of the broker's second market.
                cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
            }

            // With no broker markets the list stays empty and SelectedIndex remains -1.
            if (cboExchange.Items.Count > 0)
            {
                // A stored index past the end of the list falls back to the first entry. For
                // example, with 3 markets and a stored 4, index 0 is selected.
                if (cboExchange.Items.Count > LoginManager.SetDefaultExchangeID)
                {
                    cboExchange.SelectedIndex = LoginManager.SetDefaultExchangeID;
                }
                else
                {
                    cboExchange.SelectedIndex = 0;
                }

            }
            // Tools > Configure opens it at WindowsBound's size, given for the 6x13 font.
            Size = FontScaled(Size);
            // Called last, so anything handling the Load event sees the filled list, the chosen
            // selection and the scaled size.
            base.OnLoad(e);
        }

        #endregion

        private void ThemeChanged(object obj)
        {
            BackColor = Table.Themes.Color1;
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("ThemeChanged", ThemeChanged);

            base.OnHandleDestroyed(e);
        }

        private void btmOK_Click(object sender, EventArgs e)
        {
            // This stores the combo position. With an empty list, SelectedIndex is -1 and that is
            // what gets saved.
            LoginManager.SetDefaultExchangeID = cboExchange.SelectedIndex;
            // Raised after the new default is stored, so handlers read the updated value.
            EventManager.Invoke("SelectedExchange", null);
            Close();
        }

        /// <summary>
        /// Closes without touching LoginManager.SetDefaultExchangeID and without raising
        /// "SelectedExchange".
        /// </summary>
        private void brnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only AcceptButton is set here, so Enter triggers OK. Escape is handled by
        /// ProcessKeyPreview instead of a CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboExchange = new System.Windows.Forms.ComboBox();
            this.lblExch = new Core.CLabel();
            this.btmOK = new System.Windows.Forms.Button();
            this.brnCancel = new System.Windows.Forms.Button();
            this.groupBox1 = new Core.CGroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboExchange
            // 
            this.cboExchange.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboExchange.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExchange.FormattingEnabled = true;
            this.cboExchange.Location = new System.Drawing.Point(148, 16);
            this.cboExchange.MaxDropDownItems = 3;
            this.cboExchange.Name = "cboExchange";
            this.cboExchange.Size = new System.Drawing.Size(78, 21);
            this.cboExchange.TabIndex = 0;
            // 
            // lblExch
            // 
            this.lblExch.AutoSize = true;
            this.lblExch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExch.ForeColor = System.Drawing.Color.Black;
            this.lblExch.Location = new System.Drawing.Point(15, 19);
            this.lblExch.Name = "lblExch";
            this.lblExch.Size = new System.Drawing.Size(127, 13);
            this.lblExch.TabIndex = 1;
            this.lblExch.Text = "Set Default Exchange";
            // 
            // btmOK
            // 
            this.btmOK.Location = new System.Drawing.Point(131, 49);
            this.btmOK.Name = "btmOK";
            this.btmOK.Size = new System.Drawing.Size(55, 23);
            this.btmOK.TabIndex = 2;
            this.btmOK.Text = "OK";
            this.btmOK.UseVisualStyleBackColor = true;
            this.btmOK.Click += new System.EventHandler(this.btmOK_Click);
            // 
            // brnCancel
            // 
            this.brnCancel.Location = new System.Drawing.Point(192, 49);
            this.brnCancel.Name = "brnCancel";
            this.brnCancel.Size = new System.Drawing.Size(55, 23);
            this.brnCancel.TabIndex = 3;
            this.brnCancel.Text = "Cancel";
            this.brnCancel.UseVisualStyleBackColor = true;
            this.brnCancel.Click += new System.EventHandler(this.brnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.groupBox1.Controls.Add(this.lblExch);
            this.groupBox1.Controls.Add(this.cboExchange);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(15, 4);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(232, 42);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            // 
            // FrmSetDefaultExchange
            // 
            this.AcceptButton = this.btmOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(261, 75);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.brnCancel);
            this.Controls.Add(this.btmOK);
            this.Name = "FrmSetDefaultExchange";
            this.Text = "Set Default Exchange";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

    }

}
