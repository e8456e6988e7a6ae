/*
 * Event handlers for the scanner form's filter inputs. Each checkbox enables or disables the text
 * and combo boxes holding its parameters, so those values can only be edited while the filter is
 * on. A KeyDown/KeyPress pair limits a numeric box to digits, backspace, one decimal point and one
 * minus sign, passing its verdict between the two events in a field. The support and resistance
 * period combos record the chosen period as a letter and refill their level lists.
 */
using System;
using System.Windows.Forms;

namespace Prog
{
    public partial class FrmTrendScanner : Core.WndFrame
    {
        private void chkPDayFPHigh_CheckedChanged(object sender, EventArgs e)
        {
            txtRCAbovePDayClose.Enabled = chkPDayFPHigh.Checked;
        }

        private void chkGreaterper_CheckedChanged(object sender, EventArgs e)
        {
            txtOIHigh.Enabled = chkGreaterper.Checked;
        }

        private void chkLowper_CheckedChanged(object sender, EventArgs e)
        {
            txtOILow.Enabled = chkLowper.Checked;
        }

        private void chkBullMA_CheckedChanged(object sender, EventArgs e)
        {
            // The price box and the day-count combo are always switched together, so neither can
            // be edited without the other.
            if (chkBullMA.Checked)
            {
                txtBullPrice.Enabled = true;
                cboBullDays.Enabled = true;
            }
            else
            {
                txtBullPrice.Enabled = false;
                cboBullDays.Enabled = false;
            }
            
        }
        private void chkOpenLow_CheckedChanged(object sender, EventArgs e)
        {
            txtOGDown.Enabled = chkOpenLow.Checked;
        }

        private void chkPDayFPLow_CheckedChanged(object sender, EventArgs e)
        {
            txtRCBelowPDClose.Enabled = chkPDayFPLow.Checked;
        }

        private void chkBearMA_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBearMA.Checked)
            {
                txtBearPrice.Enabled = true;
                cboBeardays.Enabled = true;
            }
            else
            {
                txtBearPrice.Enabled = false;
                cboBeardays.Enabled = false;
            }
        }
        private void txtOIHigh_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag is reset on every key so that one rejected key does not block the next.
            // KeyPress fires after KeyDown but sees only the character, so this field carries the
            // decision across.
            _nonNumber = false;

            // Keys outside both the top-row and keypad digit ranges reach the second test, which
            // still lets through backspace, period, minus and their keypad forms. For example,
            // Keys.A sets the flag, while Keys.NumPad5 does not.
            if ((e.KeyCode < Keys.D0 || e.KeyCode > Keys.D9) && (e.KeyCode < Keys.NumPad0 || e.KeyCode > Keys.NumPad9))
            {
                if (e.KeyCode != Keys.Back && e.KeyValue != (int)Keys.OemPeriod && e.KeyValue != (int)Keys.OemMinus && e.KeyValue != (int)Keys.Decimal && e.KeyValue != (int)Keys.Subtract)
                {
                    _nonNumber = true;
                }
            }

            OnKeyDown(e);
        }

        private void txtOIHigh_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Underscore is refused by character because on a US layout it comes from the minus
            // key, whose key code passes the KeyDown test.
            if (e.KeyChar == '_')
            {
                e.Handled = true;
            }

            if (_nonNumber == true)
            {
                e.Handled = true;
            }

            // A second '.' or '-' is refused when the text already holds one. The text is read
            // from the sender, so any text control wired to this handler gets the same rule.
            if ((e.KeyChar == '.' && ((Control)sender).Text.Contains(".")) || (e.KeyChar == '-' && ((Control)sender).Text.Contains("-")))
            {
                e.Handled = true;
            }
            OnKeyPress(e);
        }
        private void chkResLevel_CheckedChanged(object sender, EventArgs e)
        {
            // The chained assignment gives both combos the checkbox state.
            cboResLevel.Enabled = cboResPrd.Enabled = chkResLevel.Checked;
        }

        private void chkSupLevel_CheckedChanged(object sender, EventArgs e)
        {
            cboSuplevel.Enabled = cboSupPrd.Enabled = chkSupLevel.Checked;
        }

        private void cboResPrd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 picks daily ('D') with _resSupRange. Indexes 1 and 2 pick weekly ('W') and
            // monthly ('M') and share _WMresSupRange. Any other index, including -1, leaves the
            // period and the list unchanged.
            switch (cboResPrd.SelectedIndex)
            {
                case 0:
                    {
                        _selResprd = 'D';
                        cboResLevel.Items.Clear();
                        cboResLevel.Items.AddRange(_resSupRange); break;
                    }
                case 1:
                    {
                        _selResprd = 'W';
                        cboResLevel.Items.Clear();
                        cboResLevel.Items.AddRange(_WMresSupRange); break;
                    }
                case 2:
                    {
                        _selResprd = 'M';
                        cboResLevel.Items.Clear();
                        cboResLevel.Items.AddRange(_WMresSupRange); break;
                    }
            }

            // Selecting the first level after the refill requires the list in use to hold at least
            // one item.
            cboResLevel.SelectedIndex = 0;
        }

        private void cboSupPrd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mirrors the resistance handler, writing _selSupPrd and refilling cboSuplevel from
            // the same two lists.
            switch (cboSupPrd.SelectedIndex)
            {
                case 0:
                    {
                        _selSupPrd = 'D';
                        cboSuplevel.Items.Clear();
                        cboSuplevel.Items.AddRange(_resSupRange); break;
                    }
                case 1:
                    {
                        _selSupPrd = 'W';
                        cboSuplevel.Items.Clear();
                        cboSuplevel.Items.AddRange(_WMresSupRange); break;
                    }
                case 2:
                    {
                        _selSupPrd = 'M';
                        cboSuplevel.Items.Clear();
                        cboSuplevel.Items.AddRange(_WMresSupRange); break;

                    }
            }

            cboSuplevel.SelectedIndex = 0;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components are released only on an explicit dispose, not from a finalizer. The
            // base call runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
