/*
 * Shows one image stretched across the control, with a browse button in a small bottom-right cell.
 * On construction it reads a path saved in Store under "BROWSEIMG". If that file exists, the
 * picture box loads it; otherwise a default image from Images is shown. Picking a file with the
 * button shows it and writes the path back to Store. The chosen path is held in a static field, so
 * every instance shares it.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Core;
using Images;

namespace Prog {
    public class BrowseImg : UserControl {
        private IContainer components;
        private Core.CTableLayoutPanel cTablelayoutpanel1;
        private PictureBox pictureBox1;
        private Core.CPanel pnlBrowse;

        public BrowseImg() {
            InitializeComponent();
            // LoadBrowse must run after InitializeComponent, because it adds the toolbar to
            // pnlBrowse, which InitializeComponent creates.
            LoadBrowse();
            ReadImgPath();
        }

        private void ReadImgPath() {
            string path = Store.Get("BROWSEIMG");
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
                fn = path;
            else
                fn = "";
            ImgLoad();
        }

        private void LoadBrowse() {
            var toolStrip = new ToolStrip();
            var btnBrowse = new ToolStripButton(Images.Images.Get("BROWSE")) {ToolTipText = "Browse Image"};
            btnBrowse.Click += OnBrowseImg;
            btnBrowse.Anchor = AnchorStyles.Right;
            toolStrip.Items.Add(btnBrowse);
            toolStrip.BackColor = Color.Transparent;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Cursor = Cursors.Hand;
            pnlBrowse.Controls.Add(toolStrip);
        }

        private void OnBrowseImg(object sender, System.EventArgs e) {
            fn = Core.Openfile.getFileName("*.gif;*.jpg;*.jpe;*.png;*.bmp", "Image files(*.gif;*.jpg;*.jpe;*.png;*.bmp)");
            // An empty result from the file dialog returns here, so the picture and the Store
            // entry stay as they were.
            if (string.IsNullOrEmpty(fn))
                return;
            ImgLoad();
            SaveControls();
        }

        private void ImgLoad() {
            // A non-empty path is loaded by location; an empty one falls back to the default
            // image.
            if (!string.IsNullOrEmpty(fn))
                pictureBox1.ImageLocation = fn;
            else
                pictureBox1.Image = Images.Images.Get("DEFAULTHOME");
        }

        private static void SaveControls() {
            Store.Insert("BROWSEIMG", fn);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.cTablelayoutpanel1 = new Core.CTableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.pnlBrowse = new Core.CPanel();
            this.cTablelayoutpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // cTablelayoutpanel1
            // 
            this.cTablelayoutpanel1.ColumnCount = 2;
            this.cTablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.cTablelayoutpanel1.Controls.Add(this.pictureBox1, 0, 0);
            this.cTablelayoutpanel1.Controls.Add(this.pnlBrowse, 1, 1);
            this.cTablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.cTablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.cTablelayoutpanel1.Name = "cTablelayoutpanel1";
            this.cTablelayoutpanel1.RowCount = 2;
            this.cTablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.cTablelayoutpanel1.Size = new System.Drawing.Size(305, 251);
            this.cTablelayoutpanel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.cTablelayoutpanel1.SetColumnSpan(this.pictureBox1, 2);
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(305, 232);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // pnlBrowse
            // 
            this.pnlBrowse.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBrowse.Location = new System.Drawing.Point(275, 232);
            this.pnlBrowse.Margin = new System.Windows.Forms.Padding(0);
            this.pnlBrowse.Name = "pnlBrowse";
            this.pnlBrowse.Size = new System.Drawing.Size(30, 19);
            this.pnlBrowse.TabIndex = 1;
            // 
            // BrowseImg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cTablelayoutpanel1);
            this.Name = "BrowseImg";
            this.Size = new System.Drawing.Size(305, 251);
            this.cTablelayoutpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Static, so every BrowseImg instance and the static SaveControls share one path; it is ""
        /// when nothing valid is chosen.
        /// </summary>
        private static string fn = "";
    }
}
