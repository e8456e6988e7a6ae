/*
 * Lets the user edit four change% limits and four highlight colours. OnLoad first restores the
 * window geometry from Settings, falling back to default settings when the stored location lies on
 * no screen. It then fills the boxes and colour buttons from LoginManager. A colour chosen with a
 * button is held only in that button's BackColor until OK. btnOK_Click checks the values, orders
 * each pair, stores everything in LoginManager, raises "HighLightColor" and closes.
 * FrmConfigure_FormClosing then saves the geometry, whichever way the dialog was closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
	/// <summary>
	/// Dialog for two upper and two lower change% limits and their highlight colours. It reads them
	/// from LoginManager and writes them back there only on OK.
	/// </summary>
	public class FrmConfigure : WSForm
	{
		private System.ComponentModel.IContainer components;
		private CLabel lblChdPerHigh;
		private CLabel lblChgPerLow;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private FloatValues txtChgPerHigh;
		private FloatValues txtChgPerLow;
		private Button btnColHigh;
		private Button btnColLow;
		private ColorDialog colorDialog1;
		private ColorDialog colorDialog2;
        private ColorDialog colorDialog3;
        private ColorDialog colorDialog4;
        private CLabel lblChgPerHigh2;
        private CLabel lblChgPerLow2;
        private Button btnColHigh2;
        private Button btnColLow2;
        private TextBox txtChgPerHigh2;
        private TextBox txtChgPerLow2;
        private CTableLayoutPanel tableLayoutPanel1;
		/// <summary>
		/// The Windows message number for a key being released. ProcessKeyPreview compares incoming
		/// messages against it.
		/// </summary>
		private const int WM_KEYUP = 0x101;

		public FrmConfigure()
		{
			InitializeComponent();
			// Runs after InitializeComponent, so the localised title replaces the designer text
			// "Limits".
			this.Text = Strings.Strings.Get("LIMITS" );
		}

		/// <summary>
		/// Every argument is accepted without inspection, and only this overload of Accept is
		/// overridden here.
		/// </summary>
		public override bool Accept(Object args)
		{
			return true;
		}

		/// <summary>
		/// Same Escape-on-key-up handling as the board meeting window.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if(m.Msg == WM_KEYUP)
			{
				// For a key message, WParam carries the virtual key code, so it can be compared
				// directly with Keys.Escape.
				if (m.WParam.ToInt32() == (int)Keys.Escape) 
					this.Close();
			}
			return base.ProcessKeyPreview(ref m);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Restores only the window geometry from settings. The limits and colours come from
			// LoginManager further down.
			if(Properties.Settings.Default.ConfigureMaximised)
			{
				this.WindowState = FormWindowState.Maximized;
				this.Location = Properties.Settings.Default.ConfigureWinLocation;
				this.Size = Properties.Settings.Default.ConfigureWinSize;

			}
			else if(Properties.Settings.Default.ConfigureMinimised)
			{
				this.WindowState = FormWindowState.Minimized;
				this.Location = Properties.Settings.Default.ConfigureWinLocation;
				this.Size = Properties.Settings.Default.ConfigureWinSize;

			}
			else
			{
				this.Location = Properties.Settings.Default.ConfigureWinLocation;
				this.Size = Properties.Settings.Default.ConfigureWinSize;
			}
			// Checks each screen in turn and falls back only after the last screen has also failed
			// to contain the stored location. For example, with two screens and a stored point far
			// off both, i=0 continues, and i=1 resets and breaks.
			Screen[] sc = Screen.AllScreens;
			for(int i=0; i<sc.Length; i++)
			{
				if(sc[i].Bounds.Contains(Properties.Settings.Default.ConfigureWinLocation))
				{
					break;
				}
				if(i != sc.Length -1)
					continue;
				// Reset returns every property of Settings.Default to its default, not just the
				// Configure ones, and the defaults are then applied to this window.
				Properties.Settings.Default.Reset();
				this.Location = Properties.Settings.Default.ConfigureWinLocation;
				this.Size = Properties.Settings.Default.ConfigureWinSize;
				break;
			}
			// These stored values overwrite the designer defaults of 10, 9, -10 and -9.
			txtChgPerHigh.Text = LoginManager.ChgPerHigh;
			txtChgPerLow.Text = LoginManager.ChgPerLow;
            txtChgPerHigh2.Text = LoginManager.ChgPerHigh2;
            txtChgPerLow2.Text = LoginManager.ChgPerLow2;
            btnColHigh.BackColor = LoginManager.ChgHighColor;
			btnColLow.BackColor = LoginManager.ChgLowColor;
            btnColHigh2.BackColor = LoginManager.ChgHighColor2;
            btnColLow2.BackColor = LoginManager.ChgLowColor2;
            // Puts the caret in the first high-limit box, which also has tab index 0.
            txtChgPerHigh.Focus();

		}

        /// <summary>
        /// A maximised or minimised window stores RestoreBounds, so reopening returns to the normal
        /// bounds.
        /// </summary>
        private void FrmConfigure_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.ConfigureWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.ConfigureWinSize = RestoreBounds.Size;
                Properties.Settings.Default.ConfigureMaximised = true;
                Properties.Settings.Default.ConfigureMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.ConfigureWinLocation = this.Location;
                Properties.Settings.Default.ConfigureWinSize = this.Size;
                Properties.Settings.Default.ConfigureMaximised = false;
                Properties.Settings.Default.ConfigureMinimised = false;
            }
            else
            {
                Properties.Settings.Default.ConfigureWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.ConfigureWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.ConfigureMaximised = false;
                Properties.Settings.Default.ConfigureMinimised = true;
            }
            // This handler runs for OK, Cancel and Escape alike, so the window geometry is saved
            // even when the limit edits are discarded.
            Properties.Settings.Default.Save();
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds a three-column, six-row table. Row 2 is a 10-pixel gap between the high pair and
		/// the low pair. The tab order runs through high, high2, low, low2, then OK and Cancel, and
		/// AcceptButton makes Enter act as OK.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.txtChgPerHigh = new Core.FloatValues();
            this.lblChdPerHigh = new Core.CLabel();
            this.lblChgPerLow = new Core.CLabel();
            this.txtChgPerLow = new Core.FloatValues();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnColHigh = new System.Windows.Forms.Button();
            this.btnColLow = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.colorDialog2 = new System.Windows.Forms.ColorDialog();
            this.colorDialog3 = new System.Windows.Forms.ColorDialog();
            this.colorDialog4 = new System.Windows.Forms.ColorDialog();
            this.lblChgPerHigh2 = new Core.CLabel();
            this.lblChgPerLow2 = new Core.CLabel();
            this.btnColHigh2 = new System.Windows.Forms.Button();
            this.btnColLow2 = new System.Windows.Forms.Button();
            this.txtChgPerHigh2 = new System.Windows.Forms.TextBox();
            this.txtChgPerLow2 = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtChgPerHigh
            // 
            this.txtChgPerHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtChgPerHigh.Location = new System.Drawing.Point(191, 4);
            this.txtChgPerHigh.MaxLength = 10;
            this.txtChgPerHigh.Name = "txtChgPerHigh";
            this.txtChgPerHigh.Size = new System.Drawing.Size(30, 20);
            this.txtChgPerHigh.TabIndex = 0;
            this.txtChgPerHigh.Text = "10";
            this.txtChgPerHigh.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblChdPerHigh
            // 
            this.lblChdPerHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChdPerHigh.AutoSize = true;
            this.lblChdPerHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChdPerHigh.ForeColor = System.Drawing.Color.Black;
            this.lblChdPerHigh.Location = new System.Drawing.Point(3, 7);
            this.lblChdPerHigh.Name = "lblChdPerHigh";
            this.lblChdPerHigh.Size = new System.Drawing.Size(178, 14);
            this.lblChdPerHigh.TabIndex = 1;
            this.lblChdPerHigh.Text = "Highlight row when change%  >";
            // 
            // lblChgPerLow
            // 
            this.lblChgPerLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChgPerLow.AutoSize = true;
            this.lblChgPerLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChgPerLow.ForeColor = System.Drawing.Color.Black;
            this.lblChgPerLow.Location = new System.Drawing.Point(3, 75);
            this.lblChgPerLow.Name = "lblChgPerLow";
            this.lblChgPerLow.Size = new System.Drawing.Size(178, 14);
            this.lblChgPerLow.TabIndex = 2;
            this.lblChgPerLow.Text = "Highlight row when change%  <";
            // 
            // txtChgPerLow
            // 
            this.txtChgPerLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtChgPerLow.Location = new System.Drawing.Point(191, 72);
            this.txtChgPerLow.MaxLength = 10;
            this.txtChgPerLow.Name = "txtChgPerLow";
            this.txtChgPerLow.Size = new System.Drawing.Size(30, 20);
            this.txtChgPerLow.TabIndex = 2;
            this.txtChgPerLow.Text = "-10";
            this.txtChgPerLow.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(138, 129);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(50, 21);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.btnCancel, 2);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(198, 129);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(50, 21);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnColHigh
            // 
            this.btnColHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnColHigh.Location = new System.Drawing.Point(228, 3);
            this.btnColHigh.Name = "btnColHigh";
            this.btnColHigh.Size = new System.Drawing.Size(20, 22);
            this.btnColHigh.TabIndex = 6;
            this.btnColHigh.UseVisualStyleBackColor = true;
            this.btnColHigh.Click += new System.EventHandler(this.btnColHigh_Click);
            // 
            // btnColLow
            // 
            this.btnColLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnColLow.Location = new System.Drawing.Point(228, 71);
            this.btnColLow.Name = "btnColLow";
            this.btnColLow.Size = new System.Drawing.Size(20, 22);
            this.btnColLow.TabIndex = 7;
            this.btnColLow.UseVisualStyleBackColor = true;
            this.btnColLow.Click += new System.EventHandler(this.btnColLow_Click);
            // 
            // lblChgPerHigh2
            // 
            this.lblChgPerHigh2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChgPerHigh2.AutoSize = true;
            this.lblChgPerHigh2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChgPerHigh2.ForeColor = System.Drawing.Color.Black;
            this.lblChgPerHigh2.Location = new System.Drawing.Point(3, 36);
            this.lblChgPerHigh2.Name = "lblChgPerHigh2";
            this.lblChgPerHigh2.Size = new System.Drawing.Size(178, 14);
            this.lblChgPerHigh2.TabIndex = 8;
            this.lblChgPerHigh2.Text = "Highlight row when change%  >";
            // 
            // lblChgPerLow2
            // 
            this.lblChgPerLow2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblChgPerLow2.AutoSize = true;
            this.lblChgPerLow2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblChgPerLow2.ForeColor = System.Drawing.Color.Black;
            this.lblChgPerLow2.Location = new System.Drawing.Point(3, 104);
            this.lblChgPerLow2.Name = "lblChgPerLow2";
            this.lblChgPerLow2.Size = new System.Drawing.Size(178, 14);
            this.lblChgPerLow2.TabIndex = 9;
            this.lblChgPerLow2.Text = "Highlight row when change%  <";
            // 
            // btnColHigh2
            // 
            this.btnColHigh2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnColHigh2.Location = new System.Drawing.Point(228, 32);
            this.btnColHigh2.Name = "btnColHigh2";
            this.btnColHigh2.Size = new System.Drawing.Size(20, 22);
            this.btnColHigh2.TabIndex = 10;
            this.btnColHigh2.UseVisualStyleBackColor = true;
            this.btnColHigh2.Click += new System.EventHandler(this.btnColHigh2_Click);
            // 
            // btnColLow2
            // 
            this.btnColLow2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnColLow2.Location = new System.Drawing.Point(228, 100);
            this.btnColLow2.Name = "btnColLow2";
            this.btnColLow2.Size = new System.Drawing.Size(20, 22);
            this.btnColLow2.TabIndex = 11;
            this.btnColLow2.UseVisualStyleBackColor = true;
            this.btnColLow2.Click += new System.EventHandler(this.btnColLow2_Click);
            // 
            // txtChgPerHigh2
            // 
            this.txtChgPerHigh2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtChgPerHigh2.Location = new System.Drawing.Point(191, 33);
            this.txtChgPerHigh2.MaxLength = 10;
            this.txtChgPerHigh2.Name = "txtChgPerHigh2";
            this.txtChgPerHigh2.Size = new System.Drawing.Size(30, 20);
            this.txtChgPerHigh2.TabIndex = 1;
            this.txtChgPerHigh2.Text = "9";
            this.txtChgPerHigh2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtChgPerLow2
            // 
            this.txtChgPerLow2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtChgPerLow2.Location = new System.Drawing.Point(191, 101);
            this.txtChgPerLow2.MaxLength = 10;
            this.txtChgPerLow2.Name = "txtChgPerLow2";
            this.txtChgPerLow2.Size = new System.Drawing.Size(30, 20);
            this.txtChgPerLow2.TabIndex = 3;
            this.txtChgPerLow2.Text = "-9";
            this.txtChgPerLow2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 188F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.lblChdPerHigh, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.txtChgPerLow2, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtChgPerHigh, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnColLow2, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtChgPerHigh2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblChgPerLow2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.btnColHigh2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnColLow, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnColHigh, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblChgPerHigh2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblChgPerLow, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtChgPerLow, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.btnOK, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 5);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 6;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(260, 153);
            this.tableLayoutPanel1.TabIndex = 12;
            // 
            // FrmConfigure
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmConfigure";
            this.Text = "Limits";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmConfigure_FormClosing);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// If any box is empty, nothing happens and the dialog stays open. Text that fails to parse
		/// is taken as 0.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
            // The emptiness test uses the untrimmed text, so a box holding only spaces passes it,
            // then trims to empty and parses as 0.
            if (txtChgPerHigh.Text != "" && txtChgPerLow.Text != "" && txtChgPerHigh2.Text != "" && txtChgPerLow2.Text != "")
            {
                Double uplevel, downlevel, up2, down2;
                // The no-format overload of Double.TryParse uses the current culture, as does
                // ToString when the values are stored, so stored strings use that culture's
                // decimal separator.
                Double.TryParse(txtChgPerHigh.Text.Trim(), out uplevel);
                Double.TryParse(txtChgPerLow.Text.Trim(), out downlevel);
                Double.TryParse(txtChgPerHigh2.Text.Trim(), out up2);
                Double.TryParse(txtChgPerLow2.Text.Trim(), out down2);

                // Each pair must hold two different numbers, because the larger and smaller of
                // each pair are stored separately below.
                if (uplevel == up2 || downlevel == down2)
                {
                    // For example, entering 10 in both high boxes shows the warning, stores
                    // nothing and leaves the dialog open for correction.
                    ConfirmBox.Show("Enter Correct values", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                    return;
                }
                // The larger high limit is always stored as ChgPerHigh, whichever box it was typed
                // in. For example, 5 and 12 give ChgPerHigh "12" and ChgPerHigh2 "5".
                if (uplevel > up2)
                {
                    LoginManager.ChgPerHigh = uplevel.ToString();
                    LoginManager.ChgPerHigh2 = up2.ToString();
                }
                else
                {
                    LoginManager.ChgPerHigh = up2.ToString();
                    LoginManager.ChgPerHigh2 = uplevel.ToString();
                }


                // Likewise the larger low limit goes to ChgPerLow. For example, -10 and -9 give
                // ChgPerLow "-9" and ChgPerLow2 "-10", so reopening may show the two low boxes
                // swapped.
                if (downlevel > down2)
                {
                    LoginManager.ChgPerLow = downlevel.ToString();
                    LoginManager.ChgPerLow2 = down2.ToString();
                }
                else
                {
                    LoginManager.ChgPerLow = down2.ToString();
                    LoginManager.ChgPerLow2 = downlevel.ToString();
                }

                // Until this point a chosen colour lives only in its button's BackColor, so Cancel
                // or Escape discards it.
                LoginManager.ChgHighColor = btnColHigh.BackColor;
                LoginManager.ChgLowColor = btnColLow.BackColor;
                LoginManager.ChgHighColor2 = btnColHigh2.BackColor;
                LoginManager.ChgLowColor2 = btnColLow2.BackColor;
                // Raised only after all eight values are stored, so listeners read the new limits
                // and colours.
                EventManager.Invoke("HighLightColor", "");
                // Closing here runs FrmConfigure_FormClosing, which saves the window geometry
                // after the limits are stored.
                this.Close();
            }
		}

		/// <summary>
		/// Closes without writing to LoginManager, so any edited limits and any pending button
		/// colours are lost.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Each colour button has its own ColorDialog. A cancelled dialog leaves the button's
		/// pending colour unchanged.
		/// </summary>
		private void btnColHigh_Click(object sender, System.EventArgs e)
		{
			// colorDialog1.Color is never set from the button, so the dialog opens on its own last
			// colour rather than the colour loaded from LoginManager.
			if(colorDialog1.ShowDialog() == DialogResult.OK)
			{
				btnColHigh.BackColor = colorDialog1.Color;
			}
		}

		private void btnColLow_Click(object sender, System.EventArgs e)
		{
			if(colorDialog2.ShowDialog() == DialogResult.OK)
			{
				// Only the button changes; LoginManager.ChgLowColor is updated later, in
				// btnOK_Click.
				btnColLow.BackColor = colorDialog2.Color;
			}
		}

        private void btnColHigh2_Click(object sender, System.EventArgs e)
        {
            // colorDialog3 serves only the second high-limit colour.
            if (colorDialog3.ShowDialog() == DialogResult.OK)
            {
                btnColHigh2.BackColor = colorDialog3.Color;
            }
        }

        private void btnColLow2_Click(object sender, System.EventArgs e)
        {
            if (colorDialog4.ShowDialog() == DialogResult.OK)
            {
                // Stored as ChgLowColor2 on OK, regardless of which low box ends up holding the
                // larger value.
                btnColLow2.BackColor = colorDialog4.Color;
            }
        }
	}
}
