/*
 * A text box for a non-negative decimal rate. It blocks keys other than digits, period and
 * Backspace. It cuts any fraction to two digits as the text changes. When CanShowError is true and
 * focus leaves, it shows an error icon if the box is empty.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Core
{
	public class InputInterestRate : TextBox
    {
        public InputInterestRate()
		{
			Initmethod();
		}

		private void Initmethod()
		{
			eprice = new ErrorProvider();
			eprice.BlinkRate = 500;
			eprice.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.BlinkIfDifferentError;
            this.MaxLength = 10;
			this.TextAlign = HorizontalAlignment.Right;
            this.TextChanged += new System.EventHandler(InputPrice_TextChanged);
		}

        private void InputPrice_TextChanged(object sender, EventArgs e)
        {
            // The '.' in the pattern is unescaped, so it matches any character. Example: "12.345"
            // matches, the replacement keeps "12.34", and the caret moves to the end. Setting Text
            // runs this handler again, but "12.34" no longer matches.
            if (Regex.IsMatch(this.Text, @"(\d*.\d{3})\d*"))
            {
                string text = Regex.Replace(this.Text, @"(\d*.\d{2})\d*", "$1");
                this.Text = text;
                this.SelectionStart = text.Length;
            }


        }
		#region "Varaibles"

		private bool nonnumber;
		private ErrorProvider eprice;
		/// <summary>
		/// When false, losing focus leaves any existing error icon as it is.
		/// </summary>
		private bool _canShowError = true;
		#endregion

		#region"Method"
		/// <summary>
		/// Lets callers remove the icon directly, for example after turning CanShowError off.
		/// </summary>
		public void ClearError()
		{
			eprice.SetError(this, "");
		}
		#endregion

		#region"Public_Property"
		public bool CanShowError
		{
			get
			{
				return _canShowError;
			}
			set
			{
				_canShowError = value;
			}
		}

		protected override void OnLostFocus(EventArgs e)
		{
			if (!_canShowError) return;
			bool found = false;         
   
            // Because of the Text == "" test, the error is set only for an empty box; text such as
            // "0" clears it.
            if (Price == 0.0d && this.Text == "")
			{
				found = true;
				eprice.SetError(this, "The price cannot be less than zero");
			}
			if (found == false)
			{
				eprice.SetError(this, "");
			}

			base.OnLostFocus(e);
		}
		protected override void OnGotFocus(EventArgs e)
		{
			SelectAll();
			base.OnGotFocus(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			bool isDigit = (e.KeyCode >= Keys.D0 && e.KeyCode <= Keys.D9) || (e.KeyCode >= Keys.NumPad0 && e.KeyCode <= Keys.NumPad9);
			bool shift = e.Modifiers == Keys.Shift;
			// Period and numpad Decimal pass only without Shift; minus is never accepted.
			nonnumber = (!isDigit || shift)
				&& e.KeyCode != Keys.Back
				&& (e.KeyCode != Keys.Decimal || shift)
				&& (e.KeyCode != Keys.OemPeriod || shift);
			base.OnKeyDown(e);
		}


		protected override void OnKeyPress(KeyPressEventArgs e)
		{

			if (e.KeyChar == '.' && Text.Contains("."))
			{
				e.Handled = true;
			}
			if (nonnumber == true)
			{
				e.Handled = true;
			}
            // Backspace overrides both earlier rejections.
            if (e.KeyChar == (char)8) // backspace
			{
				e.Handled = false;
			}
			base.OnKeyPress(e);
		}
		#endregion

        public double Price
        {
            get
            {
                double price = 0.0;
                double.TryParse(this.Text, out price);
                return price;
            }
        }
	}
}
