/*
 * Holds the two fonts being chosen in fields, starting from the current table defaults; each
 * button opens a font dialog and shows the pick as name and size. Nothing outside the window
 * changes until OK, and Cancel drops the picks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;

namespace Controls
{
    /// <summary>
    /// The settings menu's font window: the header and cell fonts of every table. OK makes them
    /// the defaults, pushes them into each saved table layout and raises "GlobalFontChanged" so
    /// the open tables take them.
    /// </summary>
    public class FrmGlobalFontSettings : WSForm
    {
        private Font _headerFont = TableDefaults.HeaderFont;
        private Font _itemsFont = TableDefaults.ItemsFont;
        private CLabel lblHeader;
        private Button btnHeader;
        private CLabel lblCell;
        private Button btnCell;
        private Button btnOK;
        private Button btnCancel;

        public FrmGlobalFontSettings()
        {
            InitializeComponent();
            ShowFonts();
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        private void ShowFonts()
        {
            // Arial at 9.75 points, for example, shows as "Arial, 9.75".
            btnHeader.Text = _headerFont.Name + ", " + _headerFont.SizeInPoints;
            btnCell.Text = _itemsFont.Name + ", " + _itemsFont.SizeInPoints;
        }

        private static Font Choose(Font font)
        {
            using (var fd = new FontDialog { Font = font })
            {
                // A cancelled dialog keeps the font passed in.
                return fd.ShowDialog() == DialogResult.OK ? fd.Font : font;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The defaults are set first, then the saved layouts are updated and the open tables
            // told.
            TableDefaults.HeaderFont = _headerFont;
            TableDefaults.ItemsFont = _itemsFont;
            TableManagers.Update();
            EventManager.Invoke("GlobalFontChanged", null);
            Close();
        }

        private void InitializeComponent()
        {
            this.lblHeader = new Core.CLabel();
            this.btnHeader = new System.Windows.Forms.Button();
            this.lblCell = new Core.CLabel();
            this.btnCell = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Location = new System.Drawing.Point(12, 17);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Text = Strings.Strings.Get("HEADERFONT");
            // 
            // btnHeader
            // 
            this.btnHeader.Location = new System.Drawing.Point(110, 12);
            this.btnHeader.Name = "btnHeader";
            this.btnHeader.Size = new System.Drawing.Size(240, 23);
            this.btnHeader.TabIndex = 0;
            this.btnHeader.Click += (s, e) => { this._headerFont = Choose(this._headerFont); this.ShowFonts(); };
            // 
            // lblCell
            // 
            this.lblCell.AutoSize = true;
            this.lblCell.Location = new System.Drawing.Point(12, 46);
            this.lblCell.Name = "lblCell";
            this.lblCell.Text = Strings.Strings.Get("CELLFONT");
            // 
            // btnCell
            // 
            this.btnCell.Location = new System.Drawing.Point(110, 41);
            this.btnCell.Name = "btnCell";
            this.btnCell.Size = new System.Drawing.Size(240, 23);
            this.btnCell.TabIndex = 1;
            this.btnCell.Click += (s, e) => { this._itemsFont = Choose(this._itemsFont); this.ShowFonts(); };
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(194, 76);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(275, 76);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            this.btnCancel.Click += (s, e) => this.Close();
            // 
            // FrmGlobalFontSettings
            // 
            this.ClientSize = new System.Drawing.Size(362, 111);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnHeader);
            this.Controls.Add(this.lblCell);
            this.Controls.Add(this.btnCell);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmGlobalFontSettings";
            this.Text = Strings.Strings.Get("SETGLOBALFONT");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
