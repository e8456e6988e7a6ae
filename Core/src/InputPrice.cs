/*
 * A text box for prices that can be checked for zero. The constructor sets allowZero; it defaults
 * to true. When allowZero is false and the box loses focus while empty or with a value that parses
 * to 0, it shows the text from Strings.Get("PRICEEMPTYMSG"). OnKeyDown sets nonNumber and the
 * following OnKeyPress acts on it.
 */
using System;
using System.Windows.Forms;
using Strings;

namespace Core
{
	public class InputPrice : TextBox
	{
		public InputPrice()
		{
			allowZero = true;
			Init();
		}

        public InputPrice(bool isZero)
        {
            allowZero = isZero;
            Init();
        }

		private void Init()
		{
			epPrice = new ErrorProvider();
			epPrice.BlinkRate = 500;
			epPrice.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.BlinkIfDifferentError;
			MaxLength = 10;
			TextAlign = HorizontalAlignment.Right;
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			if (!Enabled)
			{
				epPrice.SetError(this, "");
			}
			base.OnEnabledChanged(e);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			bool found = false;
			// Text that cannot be parsed, such as "-" or ".", also gives Price 0 and counts as
			// zero here.
			if (this.Text.Trim() == "" || Price == 0.0)
			{
				if(allowZero == false)
				{
					found = true;
					epPrice.SetError(this, Strings.Strings.Get("PRICEEMPTYMSG"));
				}
			}
			if (found == false)
			{
				epPrice.SetError(this, "");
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
			nonNumber = false;
			if (e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9)
			{
				if (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9)
				{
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
			if (e.KeyChar == '-')
			{
				// Text is read before the keystroke is applied, so '-' is accepted only into an
				// empty box. Example: after focus selects all of "5", pressing '-' is still
				// rejected.
				if (Text.Contains("-") || Text.Length > 0)
				{
					e.Handled = true;
				}
			}
			if (nonNumber == true)
			{
				e.Handled = true;
			}
			// Allows a single decimal point anywhere in the text.
			if (e.KeyChar == '.' && Text.Contains("."))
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
                double.TryParse(this.Text, out price);
                return price;
            }
        }
		#region "Variables"
		private bool nonNumber;
		private ErrorProvider epPrice;
        private bool allowZero;
		#endregion
	}
}
