using System;
using System.Windows.Forms;

namespace MeltaLor
{
    /// <summary>
    /// The order forms' quantity box: a whole-number spin box read as text, like Core's
    /// InputQuantity. With CanShowError set, leaving it empty or at zero marks it with the
    /// MSG_QTYNOTVALID error.
    /// </summary>
    public class InputQtyUpDown : NumericUpDown
    {
        private readonly ErrorProvider _error = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public InputQtyUpDown()
        {
            TextAlign = HorizontalAlignment.Right;
            // Mono's UpDownBase adds its text box (Dock Fill) after its spin buttons (Dock Right), so the
            // box is docked first, takes the whole width and its right end lies under the buttons; in
            // front, it is docked last and fills what they leave (Windows places the two side by side)
            Controls[1].BringToFront();
        }

        public bool CanShowError { get; set; }

        public int DecimalPlace
        {
            get { return DecimalPlaces; }
            set { DecimalPlaces = value; }
        }

        /// <summary>
        /// The typed quantity; 0 when the box is empty or holds no whole number.
        /// </summary>
        public long Qty
        {
            get
            {
                long quantity;
                long.TryParse(Text, out quantity);
                return quantity;
            }
        }

        public int QtyInt
        {
            get { return (int)Qty; }
        }

        protected override void OnLeave(EventArgs e)
        {
            if (CanShowError && Enabled)
                _error.SetError(this, Qty > 0 ? "" : Strings.Strings.Get("MSG_QTYNOTVALID"));
            base.OnLeave(e);
        }
    }
}
