using System;
using System.Drawing;
using System.Windows.Forms;

namespace Charting.Graph
{
    /// <summary>
    /// Asks for the one number a price style takes (box size, reversal size, line count) before
    /// the chart switches to that style.
    /// </summary>
    public class FrmParams : Form
    {
        private readonly NumericUpDown _nudValue;

        private FrmParams(string caption, double value)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(230, 80);

            var label = new Label { Text = caption + " :", AutoSize = true, Location = new Point(12, 17) };
            _nudValue = new NumericUpDown
            {
                DecimalPlaces = 2,
                Increment = 0.1m,
                Minimum = 0.01m,
                Maximum = 100000,
                Location = new Point(120, 14),
                Width = 98
            };
            // A value the style has not had yet (0) or out of range starts at the nearest bound.
            _nudValue.Value = Math.Min(_nudValue.Maximum, Math.Max(_nudValue.Minimum, (decimal)value));
            var buttonOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(62, 48) };
            var buttonCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(143, 48) };
            Controls.AddRange(new Control[] { label, _nudValue, buttonOk, buttonCancel });
            AcceptButton = buttonOk;
            CancelButton = buttonCancel;
        }

        /// <summary>
        /// Returns the number entered, with isok true on OK; on Cancel isok is false and the value
        /// given comes back unchanged.
        /// </summary>
        public static double ShowDlg(string caption, double value, out bool isok)
        {
            using (var dlg = new FrmParams(caption, value))
            {
                isok = dlg.ShowDialog() == DialogResult.OK;
                return isok ? (double)dlg._nudValue.Value : value;
            }
        }
    }
}
