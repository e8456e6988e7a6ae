/*
 * A text box for signed decimal numbers. It filters keystrokes, shows an error icon when left
 * empty, and exposes the parsed value. OnKeyDown sets the nonNumber flag and the following
 * OnKeyPress reads it, so the two handlers rely on that order.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Core
{
	public class FloatValues : TextBox
	{
		public FloatValues()
		{
			epPrice = new ErrorProvider();
			epPrice.BlinkRate = 500;
			epPrice.BlinkStyle = ErrorBlinkStyle.BlinkIfDifferentError;
			MaxLength = 10;
			TextAlign = HorizontalAlignment.Right;
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			if (!Enabled)
			{
				// A disabled box drops any pending empty-value error.
				epPrice.SetError(this, "");
			}
			base.OnEnabledChanged(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (Text.Trim() == "")
				epPrice.SetError(this, "Value Cant be null");
			else
				epPrice.SetError(this, "");
			base.OnLostFocus(e);
		}

		protected override void OnGotFocus(EventArgs e)
		{
			SelectAll();
			base.OnGotFocus(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Shift with any key except Backspace counts as non-numeric, which blocks shifted
			// digit keys.
			nonNumber = e.Shift && e.KeyCode != Keys.Back;
			if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
			{
				if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
				{
					// The keys that pass are digits, Backspace, period, minus and their numpad
					// forms.
					if (e.KeyCode != Keys.Back && e.KeyValue != (int)Keys.OemPeriod && e.KeyValue != (int)Keys.OemMinus && e.KeyValue != (int)Keys.Decimal && e.KeyValue != (int)Keys.Subtract)
					{
						nonNumber = true;
					}
				}
			}
			base.OnKeyDown(e);
		}


		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (nonNumber == true)
			{
				e.Handled = true;
			}
			// Allows at most one '.' and one '-' in the text, but does not check where the '-'
			// sits.
			if ((e.KeyChar == '.' && Text.Contains(".")) || (e.KeyChar == '-' && Text.Contains("-")))
			{
				e.Handled = true;
			}
			base.OnKeyPress(e);
		}

        public double Price
        {
            get
            {
                double price = 0.0;
                // If parsing fails, the result is 0, so "" and "-" both read as 0.
                double.TryParse(this.Text, out price);
                return price;
            }
        }
		#region "Variables"
		private bool nonNumber;
		private ErrorProvider epPrice;
        private System.ComponentModel.IContainer components;
		#endregion

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
