using System;
using System.Windows.Forms;

namespace MeltaLor
{
    /// <summary>
    /// The order forms' price box: a spin box that steps by the scrip's tick size and is read as
    /// text, like Core's InputPrice. With CanShowError set, leaving it empty or at zero marks it
    /// with the PRICEEMPTYMSG error until ClearError or a price is entered.
    /// </summary>
    public class InputPriceUpDown : NumericUpDown
    {
        private readonly ErrorProvider _error = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public InputPriceUpDown()
        {
            TextAlign = HorizontalAlignment.Right;
            // Under Mono the spin buttons would cover the text's right end, as in InputQtyUpDown
            Controls[1].BringToFront();
        }

        public bool CanShowError { get; set; }

        /// <summary>
        /// The number of decimals the price shows, e.g. 2 for equity and 4 for currency.
        /// </summary>
        public int DecimalPlace
        {
            get { return DecimalPlaces; }
            set { DecimalPlaces = value; }
        }

        /// <summary>
        /// The tick size the arrows step by; zero or less keeps the current step.
        /// </summary>
        public double TickSizeMultiplicationFactor
        {
            get { return (double)Increment; }
            set
            {
                if (value > 0)
                    Increment = (decimal)value;
            }
        }

        public double Price
        {
            get
            {
                double price;
                double.TryParse(Text, out price);
                return price;
            }
        }

        public void ClearError()
        {
            _error.SetError(this, "");
        }

        protected override void OnLeave(EventArgs e)
        {
            if (CanShowError && Enabled)
                _error.SetError(this, Price > 0 ? "" : Strings.Strings.Get("PRICEEMPTYMSG"));
            base.OnLeave(e);
        }
    }
}
