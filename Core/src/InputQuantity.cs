/*
 * A text box that lets only digit keys and Backspace through and exposes the text as a long.
 * OnKeyDown decides whether the key is allowed, and the following OnKeyPress cancels the keystroke
 * if it is not.
 */
using System;
using System.Windows.Forms;

namespace Core
{
	public class InputQuantity : TextBox
	{
		public InputQuantity()
		{
			TextAlign = HorizontalAlignment.Right;
			MaxLength = 10;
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
					if (e.KeyCode != Keys.Back)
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
			base.OnKeyPress(e);
		}

		#region "Private_Variables"

		private bool nonNumber;

		#endregion

        public long Quantity
        {
            get
            {
                long quantity = 0;
                // Returns 0 when the text is empty or cannot be parsed. MaxLength 10 keeps typed
                // digits well inside the range of long.
                long.TryParse(this.Text, out quantity);
                return quantity;
            }
        }
	}

	
}
