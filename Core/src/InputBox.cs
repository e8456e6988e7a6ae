/*
 * A modal text prompt, created only through the static Show overloads. Each call builds a new
 * dialog, sets the title, label and starting text, and calls ShowDialog. It returns the trimmed
 * input on OK and the unchanged initial string on Cancel or close. A static flag chosen by the
 * overload controls whether the key filter limits typing to letters, digits, underscore and
 * whitespace.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace Core
{
	public sealed class InputBox : WSForm
	{
		private readonly System.ComponentModel.Container _components;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Label lblLabelText;
		private System.Windows.Forms.TextBox txtInput;
		
		/// <summary>
		/// Shared by every instance. Each Show overload sets it before creating its dialog, and the
		/// key handler reads it while that dialog is open.
		/// </summary>
		private static bool IsAllowSpecialchar = false;

		private InputBox()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			cmdOK.Text = "OK";
			cmdCancel.Text = "Cancel";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && _components != null)
			{
				_components.Dispose();
			}
			base.Dispose(disposing);
		}

       
		public static string Show(string Title, string DisplayText,string InitialString)
		{
			// This overload keeps input to word and whitespace characters.
			IsAllowSpecialchar = false;

			InputBox oInputBox = new InputBox();
			string strResult=null;
			oInputBox.Text = Title;
			oInputBox.lblLabelText.Text = DisplayText;
			oInputBox.txtInput.Text = InitialString;

			// ShowDialog returns OK only through cmdOK, because its DialogResult is OK; Enter
			// triggers it as the AcceptButton.
			if(oInputBox.ShowDialog() == DialogResult.OK)
				strResult = (oInputBox.txtInput.Text == null?"":oInputBox.txtInput.Text).Trim();
			else
				strResult = InitialString;
			return strResult;
		} 

        public static string Show(bool isPassword,string Title, string DisplayText, string InitialString)
        {

            string strResult = "";
            // When the flag is true, the key handler performs no filtering, so any character can
            // be typed.
            IsAllowSpecialchar = true;

            InputBox oInputBox = new InputBox();
            if (isPassword)
            {
                oInputBox.txtInput.PasswordChar = '*';
            }
            oInputBox.Text = Title;
            oInputBox.lblLabelText.Text = DisplayText;
            oInputBox.txtInput.Text = InitialString;

            if (oInputBox.ShowDialog() == DialogResult.OK)
                strResult = (oInputBox.txtInput.Text == null ? "" : oInputBox.txtInput.Text).Trim();
            else
                strResult = InitialString;
            return strResult;
        }

		void InputBox_Activated(object sender, EventArgs e)
		{
			txtInput.Focus();
		}

		void txtInput_KeyPress(object sender, KeyPressEventArgs e)
		{
			int n = Convert.ToInt32(e.KeyChar);
			// Character code 8 is Backspace, which is always let through.
			if (n == 8) return;

			if (!IsAllowSpecialchar)
			{
				if (!IsAlphaNumeric(e.KeyChar.ToString()))
				{
					e.Handled = true;
					return;
				}
			}
		}


		void txtInput_KeyDown(object sender, KeyEventArgs e)
		{
		}


		private bool IsAlphaNumeric(string textToValidate)
		{
			Regex regParttern = null;

			if (IsAllowSpecialchar)
			{
				regParttern = new Regex(@"[^\w\s@!#%$&^*()]");
			}
			else
			{
				regParttern = new Regex(@"[^\w\s]");
			}

			// A match means the character is outside the allowed set. A typed space trims to "",
			// which cannot match, so spaces pass.
			return !regParttern.IsMatch(textToValidate.Trim());
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed (e);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.lblLabelText = new System.Windows.Forms.Label();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.txtInput = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
            // 
            // lblLabelText
            // 
            this.lblLabelText.Location = new System.Drawing.Point(8, 13);
            this.lblLabelText.Name = "lblLabelText";
            this.lblLabelText.Size = new System.Drawing.Size(328, 40);
            this.lblLabelText.TabIndex = 0;
            this.lblLabelText.Text = "Label Text";
            // 
            // cmdOK
            // 
            this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.cmdOK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdOK.Location = new System.Drawing.Point(360, 8);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(75, 23);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Click += new System.EventHandler(this.CmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdCancel.Location = new System.Drawing.Point(360, 40);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Click += new System.EventHandler(this.CmdCancel_Click);
            // 
            // txtInput
            // 
            this.txtInput.Location = new System.Drawing.Point(8, 72);
            this.txtInput.MaxLength = 45;
            this.txtInput.Name = "txtInput";
            this.txtInput.Size = new System.Drawing.Size(427, 20);
            this.txtInput.TabIndex = 3;
            this.txtInput.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtInput_KeyDown);
            this.txtInput.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtInput_KeyPress);
            // 
            // InputBox
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(442, 111);
            this.Controls.Add(this.txtInput);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.lblLabelText);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.RightToLeftLayout = true;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "InputBox";
            this.Activated += new System.EventHandler(this.InputBox_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
			
		}
		#endregion

		/// <summary>
		/// The button's DialogResult has already set the form's result before Close runs.
		/// </summary>
		private void CmdOK_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void CmdCancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
	}
}
