/*
 * Lets the user choose which of eleven Fibonacci levels to draw, each with a percentage and a
 * color, then draws them on a chart and keeps the choice for next time. SetText takes the chart
 * and an object name from Args. OnLoad then restores the saved rows from Store, using a key picked
 * by that name. Save turns the checked rows into a list for Chart.DrawFibonacciRetracement and
 * then writes every row back to Store. The stored text has one line per row,
 * "checked,index,value,oleColor", joined by CRLF, so LoadData and SaveData must keep that format
 * in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Charting.Graph
{
    public class FrmFibonacciRetSet : WSForm
    {
        /// <summary>
        /// Set only by SetText from Args[0]. OnLoad and btnSave_Click use it without a null check,
        /// so SetText must have stored it before the form loads.
        /// </summary>
        private Chart _chart;
        /// <summary>
        /// The value "7" selects the retracement store key and title, and any other value selects
        /// the expansion key. It is also passed to the chart when drawing.
        /// </summary>
        private string _objectName;
        private IContainer components;
        /// <summary>
        /// Row 0 holds the title label. Each row n from 1 to 11 holds the trio chkvalN, txtvalN and
        /// lblColorN, and row n is persisted with index n-1.
        /// </summary>
        private CTableLayoutPanel tableLayoutPanel1;
        private InputPrice txtval1;
        private InputPrice txtval2;
        private InputPrice txtval3;
        private InputPrice txtval4;
        private InputPrice txtval5;
        private InputPrice txtval6;
        private InputPrice txtval7;
        private InputPrice txtval8;
        private InputPrice txtval9;
        private InputPrice txtval10;
        private CCheckBox chkval8;
        private CCheckBox chkval9;
        private CCheckBox chkval10;
        private CCheckBox chkval7;
        private CCheckBox chkval6;
        private CCheckBox chkval5;
        private CCheckBox chkval4;
        private CCheckBox chkval3;
        private CCheckBox chkval2;
        private CCheckBox chkval1;
        private CLabel lblColor1;
        private CLabel lblColor10;
        private CLabel lblColor9;
        private CLabel lblColor8;
        private CLabel lblColor7;
        private CLabel lblColor6;
        private CLabel lblColor5;
        private CLabel lblColor4;
        private CLabel lblColor3;
        private CLabel lblColor2;
        private Button btnSave;
        private Button btnCancel;
        private ColorDialog colorDialog1;
        private CLabel label1;

        /// <summary>
        /// Filled by btnSave_Click with one entry per checked row, then handed to the chart.
        /// </summary>
        private readonly List<FibonacciRetacementData> _fiboList = new List<FibonacciRetacementData>();
        private InputPrice txtval11;
        private CCheckBox chkval11;
        private CLabel lblColor11;
        private CFlowLayoutPanel flowLayoutPanel1;

        public FrmFibonacciRetSet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The dialog is owned by the chart's form when there is one. LoadData runs after
        /// base.OnLoad, so restored values overwrite the designer defaults.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (_chart.ParentForm != null)
            {
                Owner = _chart.ParentForm;
            }

            LoadData();
        }
        private void LoadData()
        {
            // The same ternary appears in SaveData, so both methods read and write the same key
            // for a given object name.
            string key = _objectName == "7" ? "FibonacciRetracement" : "FibonacciExpansion";
            label1.Text = _objectName == "7" ? "Fibonacci Retracement Style" : "Fibonacci Expansion Style";
            string s = Store.Get(key);

            // With nothing stored, the designer defaults stay: rows 1 to 6 and row 9 are checked.
            // Only for object name "15" are rows 10 and 11 checked as well.
            if (string.IsNullOrEmpty(s))
            {
                if (_objectName == "15")
                {
                    chkval10.Checked = chkval11.Checked = true;
                }

                return;
            }
            // Clearing every box first means only rows saved as checked end up checked. Rows saved
            // as unchecked are skipped below, so they keep their designer text and color rather
            // than the saved ones.
            chkval1.Checked = chkval2.Checked = chkval3.Checked = chkval4.Checked =
                chkval5.Checked = chkval6.Checked = chkval7.Checked = chkval8.Checked =
                chkval9.Checked = chkval10.Checked = chkval11.Checked = false;

            // Example: the line "True,4,61.8,255" splits into four fields and restores row 5 as
            // checked, with text "61.8" and an OLE color of 255, which is red.
            var vl = s.Split(new[] { "\r\n" }, StringSplitOptions.None);

            foreach (var v in vl)
            {
                var pl = v.Split(new[] { "," }, StringSplitOptions.None);
                // Lines with fewer than four fields, or with "False" first, are ignored. A first
                // field that is not a boolean, or a non-integer index or color, makes Parse throw.
                if (pl.Length >= 4 && bool.Parse(pl[0].Trim()))
                {
                    int i = int.Parse(pl[1].Trim());
                    int color = int.Parse(pl[3].Trim());
                    // Index k restores row k+1. An index outside 0 to 10 matches no case and
                    // changes nothing.
                    switch (i)
                    {
                        case 0:
                            chkval1.Checked = true;
                            txtval1.Text = pl[2].Trim();
                            lblColor1.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 1:
                            chkval2.Checked = true;
                            txtval2.Text = pl[2].Trim();
                            lblColor2.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 2:
                            chkval3.Checked = true;
                            txtval3.Text = pl[2].Trim();
                            lblColor3.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 3:
                            chkval4.Checked = true;
                            txtval4.Text = pl[2].Trim();
                            lblColor4.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 4:
                            chkval5.Checked = true;
                            txtval5.Text = pl[2].Trim();
                            lblColor5.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 5:
                            chkval6.Checked = true;
                            txtval6.Text = pl[2].Trim();
                            lblColor6.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 6:
                            chkval7.Checked = true;
                            txtval7.Text = pl[2].Trim();
                            lblColor7.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 7:
                            chkval8.Checked = true;
                            txtval8.Text = pl[2].Trim();
                            lblColor8.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 8:
                            chkval9.Checked = true;
                            txtval9.Text = pl[2].Trim();
                            lblColor9.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 9:
                            chkval10.Checked = true;
                            txtval10.Text = pl[2].Trim();
                            lblColor10.BackColor = ColorTranslator.FromOle(color);
                            break;
                        case 10:
                            chkval11.Checked = true;
                            txtval11.Text = pl[2].Trim();
                            lblColor11.BackColor = ColorTranslator.FromOle(color);
                            break;
                    }


                }
            }
        }

        /// <summary>
        /// Expects Args to be an object array of at least two items: the Chart, then the object
        /// name string. With a shorter or different Args, both fields stay unset.
        /// </summary>
        protected override void SetText()
        {
            var args = Args as object[];
            if (args != null && args.Length > 1)
            {
                _chart = (Chart)args[0];
                _objectName = args[1] as string;
            }
        }
        /// <summary>
        /// The label's color changes only when the dialog returns OK, so cancelling the picker
        /// keeps the current color.
        /// </summary>
        private void SetColor(Label label)
        {
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                label.BackColor = colorDialog1.Color;
            }
        }
        /// <summary>
        /// Each color label's click handler passes its own label, so the chosen color lands on that
        /// row only.
        /// </summary>
        private void lblColor1_Click(object sender, EventArgs e)
        {
            SetColor(lblColor1);
        }
        private void lblColor2_Click(object sender, EventArgs e)
        {
            SetColor(lblColor2);
        }
        private void lblColor3_Click(object sender, EventArgs e)
        {
            SetColor(lblColor3);
        }
        private void lblColor4_Click(object sender, EventArgs e)
        {
            SetColor(lblColor4);
        }
        private void lblColor5_Click(object sender, EventArgs e)
        {
            SetColor(lblColor5);
        }
        private void lblColor6_Click(object sender, EventArgs e)
        {
            SetColor(lblColor6);
        }
        private void lblColor7_Click(object sender, EventArgs e)
        {
            SetColor(lblColor7);
        }
        private void lblColor8_Click(object sender, EventArgs e)
        {
            SetColor(lblColor8);
        }
        private void lblColor9_Click(object sender, EventArgs e)
        {
            SetColor(lblColor9);
        }
        private void lblColor10_Click(object sender, EventArgs e)
        {
            SetColor(lblColor10);
        }
        private void lblColor11_Click(object sender, EventArgs e)
        {
            SetColor(lblColor11);
        }
        private void btnSave_Click(object sender, EventArgs e)
        {

            // Every value box must be non-empty, including the boxes of unchecked rows, because
            // SaveData stores all eleven values.
            if (string.IsNullOrEmpty(txtval1.Text) || string.IsNullOrEmpty(txtval2.Text) ||
                string.IsNullOrEmpty(txtval3.Text) || string.IsNullOrEmpty(txtval4.Text) ||
                string.IsNullOrEmpty(txtval5.Text) || string.IsNullOrEmpty(txtval6.Text) ||
                string.IsNullOrEmpty(txtval7.Text) || string.IsNullOrEmpty(txtval8.Text) ||
                string.IsNullOrEmpty(txtval9.Text) || string.IsNullOrEmpty(txtval10.Text) ||
                string.IsNullOrEmpty(txtval11.Text))
            {
                ConfirmBox.Show("Values cannot be empty", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            // Indices run from 0 in visiting order (row 11 down to row 1) and count checked rows
            // only. For example, with rows 1, 2 and 5 checked, row 5 gets 0, row 2 gets 1 and row
            // 1 gets 2. These differ from the fixed indices SaveData writes.
            int ind = -1;
            double d;
            if (chkval11.Checked)
            {
                ind++;
                // If the text does not parse as a double, TryParse leaves d at 0 and the level is
                // still added.
                double.TryParse(txtval11.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor11.BackColor)));
            }
            if (chkval10.Checked)
            {
                ind++;
                double.TryParse(txtval10.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor10.BackColor)));
            }
            if (chkval9.Checked)
            {
                ind++;
                double.TryParse(txtval9.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor9.BackColor)));
            }
            if (chkval8.Checked)
            {
                ind++;
                double.TryParse(txtval8.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor8.BackColor)));
            }
            if (chkval7.Checked)
            {
                ind++;
                double.TryParse(txtval7.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor7.BackColor)));
            }
            if (chkval6.Checked)
            {
                ind++;
                double.TryParse(txtval6.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor6.BackColor)));
            }
            if (chkval5.Checked)
            {
                ind++;
                double.TryParse(txtval5.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor5.BackColor)));
            }
            if (chkval4.Checked)
            {
                ind++;
                double.TryParse(txtval4.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor4.BackColor)));
            }
            if (chkval3.Checked)
            {
                ind++;
                double.TryParse(txtval3.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor3.BackColor)));
            }
            if (chkval2.Checked)
            {
                ind++;
                double.TryParse(txtval2.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor2.BackColor)));
            }
            if (chkval1.Checked)
            {
                ind++;
                double.TryParse(txtval1.Text.Trim(), out d);
                _fiboList.Add(new FibonacciRetacementData(ind, d, ColorTranslator.ToOle(lblColor1.BackColor)));
            }

            // Drawing happens before saving and closing. An exception thrown by the chart would
            // therefore skip both SaveData and Close.
            _chart.DrawFibonacciRetracement(_fiboList, _objectName);


            SaveData();

            Close();
        }
        private void SaveData()
        {
            // Writes all eleven rows, checked or not, from row 11 down to row 1, each with its
            // fixed index 10 down to 0. The boolean is written as "True" or "False", which
            // bool.Parse in LoadData reads back. For example, unchecked row 8 with text 91 and
            // blue gives "False,7,91,16711680". The final line has no trailing CRLF.
            Store.Insert(_objectName == "7" ? "FibonacciRetracement" : "FibonacciExpansion",
                chkval11.Checked + "," + 10 + "," + txtval11.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor11.BackColor) + "\r\n" +
                chkval10.Checked + "," + 9 + "," + txtval10.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor10.BackColor) + "\r\n" +
                chkval9.Checked + "," + 8 + "," + txtval9.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor9.BackColor) + "\r\n" +
                chkval8.Checked + "," + 7 + "," + txtval8.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor8.BackColor) + "\r\n" +
                chkval7.Checked + "," + 6 + "," + txtval7.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor7.BackColor) + "\r\n" +
                chkval6.Checked + "," + 5 + "," + txtval6.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor6.BackColor) + "\r\n" +
                chkval5.Checked + "," + 4 + "," + txtval5.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor5.BackColor) + "\r\n" +
                chkval4.Checked + "," + 3 + "," + txtval4.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor4.BackColor) + "\r\n" +
                chkval3.Checked + "," + 2 + "," + txtval3.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor3.BackColor) + "\r\n" +
                chkval2.Checked + "," + 1 + "," + txtval2.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor2.BackColor) + "\r\n" +
                    chkval1.Checked + "," + 0 + "," + txtval1.Text.Trim() + "," +
                    ColorTranslator.ToOle(lblColor1.BackColor)
                );
        }

        /// <summary>
        /// Closes without drawing or saving, so neither the chart nor Store changes.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region Component Designer generated code
        /// <summary>
        /// The designer container is disposed only on explicit disposal; finalizer calls go
        /// straight to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 3-column, 14-row table with an 8-pixel spacer row before the button row. It
        /// sets the default levels 0, 23.6, 38.2, 50, 61.8, 76.4, 85.4, 91, 100, 127.2 and 161.8
        /// for rows 1 to 11, and wires each color label's click handler and the two buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new Core.CTableLayoutPanel();
            this.flowLayoutPanel1 = new Core.CFlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.chkval1 = new Core.CCheckBox();
            this.lblColor6 = new Core.CLabel();
            this.lblColor1 = new Core.CLabel();
            this.lblColor2 = new Core.CLabel();
            this.lblColor3 = new Core.CLabel();
            this.lblColor4 = new Core.CLabel();
            this.lblColor5 = new Core.CLabel();
            this.label1 = new Core.CLabel();
            this.txtval1 = new Core.InputPrice();
            this.chkval2 = new Core.CCheckBox();
            this.txtval2 = new Core.InputPrice();
            this.chkval3 = new Core.CCheckBox();
            this.txtval3 = new Core.InputPrice();
            this.chkval4 = new Core.CCheckBox();
            this.txtval4 = new Core.InputPrice();
            this.chkval5 = new Core.CCheckBox();
            this.txtval5 = new Core.InputPrice();
            this.txtval6 = new Core.InputPrice();
            this.chkval6 = new Core.CCheckBox();
            this.txtval7 = new Core.InputPrice();
            this.chkval7 = new Core.CCheckBox();
            this.txtval8 = new Core.InputPrice();
            this.chkval8 = new Core.CCheckBox();
            this.txtval9 = new Core.InputPrice();
            this.chkval9 = new Core.CCheckBox();
            this.txtval10 = new Core.InputPrice();
            this.chkval10 = new Core.CCheckBox();
            this.lblColor7 = new Core.CLabel();
            this.lblColor8 = new Core.CLabel();
            this.lblColor9 = new Core.CLabel();
            this.lblColor10 = new Core.CLabel();
            this.txtval11 = new Core.InputPrice();
            this.lblColor11 = new Core.CLabel();
            this.chkval11 = new Core.CCheckBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tableLayoutPanel1.Controls.Add(this.chkval1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.chkval2, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.chkval3, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.chkval4, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.chkval5, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.txtval1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.txtval2, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.txtval3, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.txtval4, 1, 4);
            this.tableLayoutPanel1.Controls.Add(this.txtval5, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.lblColor1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblColor2, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.lblColor3, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.lblColor4, 2, 4);
            this.tableLayoutPanel1.Controls.Add(this.lblColor5, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.chkval6, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.chkval7, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.chkval8, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.chkval9, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.chkval10, 0, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtval6, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.txtval7, 1, 7);
            this.tableLayoutPanel1.Controls.Add(this.txtval8, 1, 8);
            this.tableLayoutPanel1.Controls.Add(this.txtval9, 1, 9);
            this.tableLayoutPanel1.Controls.Add(this.txtval10, 1, 10);
            this.tableLayoutPanel1.Controls.Add(this.txtval11, 1, 11);
            this.tableLayoutPanel1.Controls.Add(this.chkval11, 0, 11);
            this.tableLayoutPanel1.Controls.Add(this.lblColor6, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.lblColor7, 2, 7);
            this.tableLayoutPanel1.Controls.Add(this.lblColor8, 2, 8);
            this.tableLayoutPanel1.Controls.Add(this.lblColor9, 2, 9);
            this.tableLayoutPanel1.Controls.Add(this.lblColor10, 2, 10);
            this.tableLayoutPanel1.Controls.Add(this.lblColor11, 2, 11);
            this.tableLayoutPanel1.Controls.Add(this.flowLayoutPanel1, 0, 13);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 14;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(148, 336);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.flowLayoutPanel1, 3);
            this.flowLayoutPanel1.Controls.Add(this.btnCancel);
            this.flowLayoutPanel1.Controls.Add(this.btnSave);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 308);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(150, 28);
            this.flowLayoutPanel1.TabIndex = 36;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(75, 0);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(0, 0, 20, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(55, 23);
            this.btnCancel.TabIndex = 35;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.Location = new System.Drawing.Point(17, 0);
            this.btnSave.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(55, 23);
            this.btnSave.TabIndex = 34;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // chkval1
            // 
            this.chkval1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval1.AutoSize = true;
            this.chkval1.Checked = true;
            this.chkval1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkval1.Location = new System.Drawing.Point(3, 30);
            this.chkval1.Name = "chkval1";
            this.chkval1.Size = new System.Drawing.Size(14, 14);
            this.chkval1.TabIndex = 1;
            this.chkval1.UseVisualStyleBackColor = true;
            // 
            // lblColor6
            // 
            this.lblColor6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor6.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblColor6.Location = new System.Drawing.Point(103, 155);
            this.lblColor6.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor6.Name = "lblColor6";
            this.lblColor6.Size = new System.Drawing.Size(20, 14);
            this.lblColor6.TabIndex = 28;
            this.lblColor6.Click += new System.EventHandler(this.lblColor6_Click);
            // 
            // lblColor1
            // 
            this.lblColor1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor1.BackColor = System.Drawing.SystemColors.ControlDark;
            this.lblColor1.Location = new System.Drawing.Point(103, 30);
            this.lblColor1.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor1.Name = "lblColor1";
            this.lblColor1.Size = new System.Drawing.Size(20, 14);
            this.lblColor1.TabIndex = 23;
            this.lblColor1.Click += new System.EventHandler(this.lblColor1_Click);
            // 
            // lblColor2
            // 
            this.lblColor2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor2.BackColor = System.Drawing.Color.Red;
            this.lblColor2.Location = new System.Drawing.Point(103, 55);
            this.lblColor2.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor2.Name = "lblColor2";
            this.lblColor2.Size = new System.Drawing.Size(20, 14);
            this.lblColor2.TabIndex = 24;
            this.lblColor2.Click += new System.EventHandler(this.lblColor2_Click);
            // 
            // lblColor3
            // 
            this.lblColor3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor3.BackColor = System.Drawing.Color.GreenYellow;
            this.lblColor3.Location = new System.Drawing.Point(103, 80);
            this.lblColor3.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor3.Name = "lblColor3";
            this.lblColor3.Size = new System.Drawing.Size(20, 14);
            this.lblColor3.TabIndex = 25;
            this.lblColor3.Click += new System.EventHandler(this.lblColor3_Click);
            // 
            // lblColor4
            // 
            this.lblColor4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor4.BackColor = System.Drawing.Color.Green;
            this.lblColor4.Location = new System.Drawing.Point(103, 105);
            this.lblColor4.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor4.Name = "lblColor4";
            this.lblColor4.Size = new System.Drawing.Size(20, 14);
            this.lblColor4.TabIndex = 26;
            this.lblColor4.Click += new System.EventHandler(this.lblColor4_Click);
            // 
            // lblColor5
            // 
            this.lblColor5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor5.BackColor = System.Drawing.Color.Aqua;
            this.lblColor5.Location = new System.Drawing.Point(103, 130);
            this.lblColor5.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor5.Name = "lblColor5";
            this.lblColor5.Size = new System.Drawing.Size(20, 14);
            this.lblColor5.TabIndex = 27;
            this.lblColor5.Click += new System.EventHandler(this.lblColor5_Click);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 3);
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "Fibonacci Retracement Style";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtval1
            // 
            this.txtval1.Location = new System.Drawing.Point(23, 28);
            this.txtval1.MaxLength = 10;
            this.txtval1.Name = "txtval1";
            this.txtval1.Size = new System.Drawing.Size(60, 20);
            this.txtval1.TabIndex = 12;
            this.txtval1.Text = "0";
            this.txtval1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval2
            // 
            this.chkval2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval2.AutoSize = true;
            this.chkval2.Checked = true;
            this.chkval2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkval2.Location = new System.Drawing.Point(3, 55);
            this.chkval2.Name = "chkval2";
            this.chkval2.Size = new System.Drawing.Size(14, 14);
            this.chkval2.TabIndex = 2;
            this.chkval2.UseVisualStyleBackColor = true;
            // 
            // txtval2
            // 
            this.txtval2.Location = new System.Drawing.Point(23, 53);
            this.txtval2.MaxLength = 10;
            this.txtval2.Name = "txtval2";
            this.txtval2.Size = new System.Drawing.Size(60, 20);
            this.txtval2.TabIndex = 13;
            this.txtval2.Text = "23.6";
            this.txtval2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval3
            // 
            this.chkval3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval3.AutoSize = true;
            this.chkval3.Checked = true;
            this.chkval3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkval3.Location = new System.Drawing.Point(3, 80);
            this.chkval3.Name = "chkval3";
            this.chkval3.Size = new System.Drawing.Size(14, 14);
            this.chkval3.TabIndex = 3;
            this.chkval3.UseVisualStyleBackColor = true;
            // 
            // txtval3
            // 
            this.txtval3.Location = new System.Drawing.Point(23, 78);
            this.txtval3.MaxLength = 10;
            this.txtval3.Name = "txtval3";
            this.txtval3.Size = new System.Drawing.Size(60, 20);
            this.txtval3.TabIndex = 14;
            this.txtval3.Text = "38.2";
            this.txtval3.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval4
            // 
            this.chkval4.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval4.AutoSize = true;
            this.chkval4.Checked = true;
            this.chkval4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkval4.Location = new System.Drawing.Point(3, 105);
            this.chkval4.Name = "chkval4";
            this.chkval4.Size = new System.Drawing.Size(14, 14);
            this.chkval4.TabIndex = 4;
            this.chkval4.UseVisualStyleBackColor = true;
            // 
            // txtval4
            // 
            this.txtval4.Location = new System.Drawing.Point(23, 103);
            this.txtval4.MaxLength = 10;
            this.txtval4.Name = "txtval4";
            this.txtval4.Size = new System.Drawing.Size(60, 20);
            this.txtval4.TabIndex = 15;
            this.txtval4.Text = "50";
            this.txtval4.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval5
            // 
            this.chkval5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval5.AutoSize = true;
            this.chkval5.Checked = true;
            this.chkval5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkval5.Location = new System.Drawing.Point(3, 130);
            this.chkval5.Name = "chkval5";
            this.chkval5.Size = new System.Drawing.Size(14, 14);
            this.chkval5.TabIndex = 5;
            this.chkval5.UseVisualStyleBackColor = true;
            // 
            // txtval5
            // 
            this.txtval5.Location = new System.Drawing.Point(23, 128);
            this.txtval5.MaxLength = 10;
            this.txtval5.Name = "txtval5";
            this.txtval5.Size = new System.Drawing.Size(60, 20);
            this.txtval5.TabIndex = 16;
            this.txtval5.Text = "61.8";
            this.txtval5.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtval6
            // 
            this.txtval6.Location = new System.Drawing.Point(23, 153);
            this.txtval6.MaxLength = 10;
            this.txtval6.Name = "txtval6";
            this.txtval6.Size = new System.Drawing.Size(60, 20);
            this.txtval6.TabIndex = 17;
            this.txtval6.Text = "76.4";
            this.txtval6.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval6
            // 
            this.chkval6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval6.AutoSize = true;
            this.chkval6.Checked = true;
            this.chkval6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkval6.Location = new System.Drawing.Point(3, 155);
            this.chkval6.Name = "chkval6";
            this.chkval6.Size = new System.Drawing.Size(14, 14);
            this.chkval6.TabIndex = 6;
            this.chkval6.UseVisualStyleBackColor = true;
            // 
            // txtval7
            // 
            this.txtval7.Location = new System.Drawing.Point(23, 178);
            this.txtval7.MaxLength = 10;
            this.txtval7.Name = "txtval7";
            this.txtval7.Size = new System.Drawing.Size(60, 20);
            this.txtval7.TabIndex = 18;
            this.txtval7.Text = "85.4";
            this.txtval7.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval7
            // 
            this.chkval7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval7.AutoSize = true;
            this.chkval7.Location = new System.Drawing.Point(3, 180);
            this.chkval7.Name = "chkval7";
            this.chkval7.Size = new System.Drawing.Size(14, 14);
            this.chkval7.TabIndex = 7;
            this.chkval7.UseVisualStyleBackColor = true;
            // 
            // txtval8
            // 
            this.txtval8.Location = new System.Drawing.Point(23, 203);
            this.txtval8.MaxLength = 10;
            this.txtval8.Name = "txtval8";
            this.txtval8.Size = new System.Drawing.Size(60, 20);
            this.txtval8.TabIndex = 19;
            this.txtval8.Text = "91";
            this.txtval8.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval8
            // 
            this.chkval8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval8.AutoSize = true;
            this.chkval8.Location = new System.Drawing.Point(3, 205);
            this.chkval8.Name = "chkval8";
            this.chkval8.Size = new System.Drawing.Size(14, 14);
            this.chkval8.TabIndex = 8;
            this.chkval8.UseVisualStyleBackColor = true;
            // 
            // txtval9
            // 
            this.txtval9.Location = new System.Drawing.Point(23, 228);
            this.txtval9.MaxLength = 10;
            this.txtval9.Name = "txtval9";
            this.txtval9.Size = new System.Drawing.Size(60, 20);
            this.txtval9.TabIndex = 20;
            this.txtval9.Text = "100";
            this.txtval9.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval9
            // 
            this.chkval9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval9.AutoSize = true;
            this.chkval9.Location = new System.Drawing.Point(3, 230);
            this.chkval9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkval9.Checked = true;
            this.chkval9.Name = "chkval9";
            this.chkval9.Size = new System.Drawing.Size(14, 14);
            this.chkval9.TabIndex = 9;
            this.chkval9.UseVisualStyleBackColor = true;
            // 
            // txtval10
            // 
            this.txtval10.Location = new System.Drawing.Point(23, 253);
            this.txtval10.MaxLength = 10;
            this.txtval10.Name = "txtval10";
            this.txtval10.Size = new System.Drawing.Size(60, 20);
            this.txtval10.TabIndex = 21;
            this.txtval10.Text = "127.2";
            this.txtval10.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // chkval10
            // 
            this.chkval10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval10.AutoSize = true;
            this.chkval10.Location = new System.Drawing.Point(3, 255);
            this.chkval10.Name = "chkval10";
            this.chkval10.Size = new System.Drawing.Size(14, 14);
            this.chkval10.TabIndex = 10;
            this.chkval10.UseVisualStyleBackColor = true;
            // 
            // lblColor7
            // 
            this.lblColor7.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor7.BackColor = System.Drawing.SystemColors.GrayText;
            this.lblColor7.Location = new System.Drawing.Point(103, 180);
            this.lblColor7.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor7.Name = "lblColor7";
            this.lblColor7.Size = new System.Drawing.Size(20, 14);
            this.lblColor7.TabIndex = 29;
            this.lblColor7.Click += new System.EventHandler(this.lblColor7_Click);
            // 
            // lblColor8
            // 
            this.lblColor8.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor8.BackColor = System.Drawing.Color.Blue;
            this.lblColor8.Location = new System.Drawing.Point(103, 205);
            this.lblColor8.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor8.Name = "lblColor8";
            this.lblColor8.Size = new System.Drawing.Size(20, 14);
            this.lblColor8.TabIndex = 30;
            this.lblColor8.Click += new System.EventHandler(this.lblColor8_Click);
            // 
            // lblColor9
            // 
            this.lblColor9.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor9.BackColor = System.Drawing.Color.Crimson;
            this.lblColor9.Location = new System.Drawing.Point(103, 230);
            this.lblColor9.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor9.Name = "lblColor9";
            this.lblColor9.Size = new System.Drawing.Size(20, 14);
            this.lblColor9.TabIndex = 31;
            this.lblColor9.Click += new System.EventHandler(this.lblColor9_Click);
            // 
            // lblColor10
            // 
            this.lblColor10.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor10.BackColor = System.Drawing.Color.Purple;
            this.lblColor10.Location = new System.Drawing.Point(103, 255);
            this.lblColor10.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor10.Name = "lblColor10";
            this.lblColor10.Size = new System.Drawing.Size(20, 14);
            this.lblColor10.TabIndex = 32;
            this.lblColor10.Click += new System.EventHandler(this.lblColor10_Click);
            // 
            // txtval11
            // 
            this.txtval11.Location = new System.Drawing.Point(23, 278);
            this.txtval11.MaxLength = 10;
            this.txtval11.Name = "txtval11";
            this.txtval11.Size = new System.Drawing.Size(60, 20);
            this.txtval11.TabIndex = 22;
            this.txtval11.Text = "161.8";
            this.txtval11.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblColor11
            // 
            this.lblColor11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblColor11.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblColor11.Location = new System.Drawing.Point(103, 280);
            this.lblColor11.Margin = new System.Windows.Forms.Padding(3);
            this.lblColor11.Name = "lblColor11";
            this.lblColor11.Size = new System.Drawing.Size(20, 14);
            this.lblColor11.TabIndex = 33;
            this.lblColor11.Click += new System.EventHandler(this.lblColor11_Click);
            // 
            // chkval11
            // 
            this.chkval11.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.chkval11.AutoSize = true;
            this.chkval11.Location = new System.Drawing.Point(3, 280);
            this.chkval11.Name = "chkval11";
            this.chkval11.Size = new System.Drawing.Size(14, 14);
            this.chkval11.TabIndex = 11;
            this.chkval11.UseVisualStyleBackColor = true;
            // 
            // FrmFibonacciRetSet
            // 
            this.ClientSize = new System.Drawing.Size(148, 336);
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmFibonacciRetSet";
            this.Text = "Fibonacci Settings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
