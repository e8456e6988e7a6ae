/*
 * A modal dialog edits one table column's width, right alignment, row colour and alternate row
 * colour. Show builds it from the column's current values and runs it. On OK, Show copies the
 * control values back into that same TableColumn; on Cancel the column is left as it was. Each
 * colour button holds its chosen colour in its BackColor, which PickColor changes and Show reads
 * after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Core.Table
{
    /// <summary>
    /// The header menu's "Customize column" dialog: width, right alignment and the two row colours
    /// of one column.
    /// </summary>
    public class CustomizeColumn : Form
    {
        private readonly NumericUpDown _width = new NumericUpDown { Minimum = 10, Maximum = 1000 };
        private readonly CheckBox _alignRight = new CCheckBox { AutoSize = true };
        private readonly Button _rowColor = new CButton { Width = 60 };
        private readonly Button _altColor = new CButton { Width = 60 };

        private CustomizeColumn(TableColumn col)
        {
            Text = Strings.Strings.Get("CUSTOMIZECOLUMN") + " - " + Strings.Strings.Get(col.ID);
            Icon = Res.Images.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            // NumericUpDown.Value throws when set outside Minimum..Maximum, so the width is
            // clamped to 10..1000 first; a width of 5 shows as 10, and OK then writes 10 back.
            _width.Value = Math.Max(_width.Minimum, Math.Min(_width.Maximum, col.Width));
            _alignRight.Checked = col.IsAlignRight;
            _rowColor.BackColor = col.RowColor;
            _altColor.BackColor = col.AlternateRowColor;
            // Both colour buttons share one handler, which tells them apart by sender.
            _rowColor.Click += PickColor;
            _altColor.Click += PickColor;

            // A button's DialogResult closes the modal dialog with that result; AcceptButton and
            // CancelButton map Enter and Esc to them.
            var ok = new CButton { Text = Strings.Strings.Get("OK"), DialogResult = DialogResult.OK };
            var cancel = new CButton { Text = Strings.Strings.Get("CANCEL"), DialogResult = DialogResult.Cancel };
            AcceptButton = ok;
            CancelButton = cancel;

            // AddRow adds a label and then a control, so with two columns each pair fills one row.
            var layout = new CTableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            AddRow(layout, "Width", _width);
            AddRow(layout, "Align right", _alignRight);
            AddRow(layout, "Row colour", _rowColor);
            AddRow(layout, "Alternate row colour", _altColor);
            // The empty caption keeps OK and Cancel in the control column.
            AddRow(layout, "", new CFlowLayoutPanel { AutoSize = true, Controls = { ok, cancel } });
            Controls.Add(layout);
        }

        private static void AddRow(TableLayoutPanel layout, string caption, Control control)
        {
            layout.Controls.Add(new CLabel { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left });
            layout.Controls.Add(control);
        }

        private static void PickColor(object sender, EventArgs e)
        {
            var button = (Button)sender;
            using (var dlg = new ColorDialog { Color = button.BackColor })
            {
                if (dlg.ShowDialog() == DialogResult.OK) button.BackColor = dlg.Color;
            }
        }

        /// <summary>
        /// Changes the column in place on OK and returns it; on Cancel it comes back unchanged.
        /// </summary>
        public static TableColumn Show(TableColumn col)
        {
            // A null column shows no dialog.
            if (col == null) return null;
            using (var dlg = new CustomizeColumn(col))
            {
                if (dlg.ShowDialog() != DialogResult.OK) return col;
                // The values are read inside the using block, before the dialog is disposed.
                col.Width = (int)dlg._width.Value;
                col.IsAlignRight = dlg._alignRight.Checked;
                col.RowColor = dlg._rowColor.BackColor;
                col.AlternateRowColor = dlg._altColor.BackColor;
            }
            return col;
        }
    }
}
