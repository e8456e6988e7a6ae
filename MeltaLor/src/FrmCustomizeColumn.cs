using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The books' "Customize column" window: one tick per column of the grid. OK stores the ticked
    /// columns, in their order and widths, under the grid's name with ClassColumnOrder, and raises
    /// "CustCol" with that name, so the book that owns the grid lays its columns out again.
    /// </summary>
    public class FrmCustomizeColumn : Form
    {
        private readonly DataGridView _grid;
        private readonly string _gridName;
        private readonly CheckedListBox _columns = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public FrmCustomizeColumn(DataGridView grid, string gridName)
        {
            _grid = grid;
            _gridName = gridName;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            foreach (DataGridViewColumn column in grid.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex))
                _columns.Items.Add(new ColumnItem(column), column.Visible);

            var ok = new Button { Text = Strings.Strings.Get("OK"), DialogResult = DialogResult.OK };
            var cancel = new Button { Text = Strings.Strings.Get("CANCEL"), DialogResult = DialogResult.Cancel };
            ok.Click += btnOk_Click;
            cancel.Click += (sender, e) => Close();
            AcceptButton = ok;
            CancelButton = cancel;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(_columns);
            Controls.Add(buttons);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            var gridItems = new Dictionary<string, GridProperties>();
            for (int i = 0; i < _columns.Items.Count; i++)
            {
                var column = ((ColumnItem)_columns.Items[i]).Column;
                column.Visible = _columns.GetItemChecked(i);
                if (column.Visible)
                    gridItems[column.Name] = new GridProperties(column.DisplayIndex, column.Width, true);
            }
            ClassColumnOrder.SaveData(gridItems, _gridName);
            EventManager.Invoke("CustCol", _gridName);
            Close();
        }

        /// <summary>
        /// A column listed by its header, or by its name when the header is empty.
        /// </summary>
        private sealed class ColumnItem
        {
            public readonly DataGridViewColumn Column;

            public ColumnItem(DataGridViewColumn column)
            {
                Column = column;
            }

            public override string ToString()
            {
                return string.IsNullOrEmpty(Column.HeaderText) ? Column.Name : Column.HeaderText;
            }
        }
    }
}
