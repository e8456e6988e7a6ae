/*
 * Provides a small fixed-size window where the user edits the comma-separated headline keywords
 * that Announcements matches against. SetKeyword is only the form shell, and the Setkwords control
 * it hosts does the work. On load, the control shows the saved keywords or a default list. OK
 * saves the raw text, compressed, to StringSearch.txt in the user folder and replaces
 * Announcements.searchstrings in memory, and both OK and Cancel close the hosting form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using AppLogs;

namespace Anns
{
    public class SetKeyword : Core.WSForm
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The form has no controls of its own at design time; the keyword control is added here at
        /// run time.
        /// </summary>
        public SetKeyword()
        {
            InitializeComponent();
            var p = new Setkwords();
            Text = Strings.Strings.Get("SETKEYWORDS");
            Icon = Core.Res.Images.AppIcon;
            Controls.Add(p);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            AutoScaleDimensions = new SizeF(7F, 14F);
            AutoScaleMode       = AutoScaleMode.Font;
            ClientSize          = new Size(285, 104);
            Font                = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            FormBorderStyle     = FormBorderStyle.FixedSingle;
            MaximizeBox         = false;
            MinimizeBox         = false;
            Name                = "SetKeyword";
            StartPosition       = FormStartPosition.CenterScreen;
            Text                = "SetKeyword";
            ResumeLayout(false);
        }
    }

    public class Setkwords : UserControl
    {
        private System.ComponentModel.IContainer components;
        private TextBox                          tbxkeyword;
        private Core.CSplitContainer             splitContainer1;
        private Core.CLabel                      LblSearchkey;
        private Button                           btnOkkeyword;
        private Button                           btnCancelkeyword;
        private Core.CPanel                      cPanel1;

        public Setkwords()
        {
            InitializeComponent();
            btnOkkeyword.Click += btnOkkeyword_Click;
            btnCancelkeyword.Click += btnCancelkeyword_Click;
        }

        private void btnOkkeyword_Click(object sender, EventArgs e)
        {
            loadsearchkeyword();

            if (ParentForm != null) ParentForm.Close();
            
        }

        /// <summary>
        /// The whole trimmed text is saved, but only the first ten comma-separated entries, trimmed
        /// and lowercased, go into the live list. For twelve entries the loop stops when i reaches
        /// 10 and a notice is shown. At the next startup, LoadSearchString reads the saved text
        /// back without that limit.
        /// </summary>
        private void loadsearchkeyword()
        {
            try
            {
                var wtpath = Core.LoginManager.UserPath;
                var inpvalue = tbxkeyword.Text.Trim();

                X.Pack.Compression.Compress(inpvalue, wtpath + @"\StringSearch.txt");

                var keys = inpvalue.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                Announcements.searchstrings.Clear();
                for (int i = 0; i < keys.Length; i++)
                {
                    if (i > 9) break;
                    var key = keys[i].Trim().ToLower();
                    Announcements.searchstrings.Add(key);
                }
                if (keys.Length > 10) Core.ConfirmBox.Show("The first 10 keywords will be used");
                
            }
            catch (System.Exception x)
            {
                Logs.Write(x, "OK button click event Set Keyword window for Announcement");
            }
        }

        private void btnCancelkeyword_Click(object sender, EventArgs e)
        {
            if (ParentForm != null) ParentForm.Close();
            
        }

        /// <summary>
        /// Shows the default list when the file is missing or decompresses to an empty string; a
        /// read or decompress failure is logged and leaves the text box unchanged.
        /// </summary>
        private void Setkwords_Load(object sender, EventArgs e)
        {
            try
            { 
                var     path  = Core.LoginManager.UserPath + @"\StringSearch.txt";
                string  value;
                if (!File.Exists(path)) 
                {
                     value = @"Insider Trading, RBI, Dividends, Bonus, Economy";
                     tbxkeyword.Text = value;
                }
                else
                {
                     value = X.Pack.Compression.Decompress(File.ReadAllBytes(path));
                }
                if (String.IsNullOrEmpty(value))
                {
                    tbxkeyword.Text = @"Insider Trading, RBI, Dividends, Bonus, Economy";
                    return;
                }
                tbxkeyword.Text = value;
            }
            catch (Exception x)
            {
                AppLogs.Logs.Write(x, "Load Set Keyword window for Announcement");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            tbxkeyword       = new TextBox();
            splitContainer1  = new Core.CSplitContainer();
            btnCancelkeyword = new Button();
            btnOkkeyword     = new Button();
            LblSearchkey     = new Core.CLabel();
            cPanel1          = new Core.CPanel();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            cPanel1.SuspendLayout();
            SuspendLayout();

            tbxkeyword.Dock       = DockStyle.Fill;
            tbxkeyword.Location   = new Point(0, 0);
            tbxkeyword.Margin     = new Padding(0);
            tbxkeyword.MaxLength  = 500;
            tbxkeyword.Multiline  = true;
            tbxkeyword.Name       = "tbxkeyword";
            tbxkeyword.Size       = new Size(172, 81);
            tbxkeyword.TabIndex   = 1;

            splitContainer1.AllowDrop = true;
            splitContainer1.Location  = new Point(3, 18);
            splitContainer1.Margin    = new Padding(0);
            splitContainer1.Name      = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(tbxkeyword);
            splitContainer1.Panel2.Controls.Add(btnCancelkeyword);
            splitContainer1.Panel2.Controls.Add(btnOkkeyword);
            splitContainer1.Size      = new Size(247, 81);
            splitContainer1.SplitterDistance = 172;
            splitContainer1.SplitterWidth    = 1;
            splitContainer1.TabIndex  = 2;

            btnCancelkeyword.Font     = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnCancelkeyword.Location = new Point(3, 54);
            btnCancelkeyword.Name     = "btnCancelkeyword";
            btnCancelkeyword.Size     = new Size(53, 22);
            btnCancelkeyword.TabIndex = 2;
            btnCancelkeyword.Text     = "Cancel";
            btnCancelkeyword.UseVisualStyleBackColor = true;

            btnOkkeyword.Font     = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            btnOkkeyword.Location = new Point(3, 26);
            btnOkkeyword.Name     = "btnOkkeyword";
            btnOkkeyword.Size     = new Size(53, 22);
            btnOkkeyword.TabIndex = 1;
            btnOkkeyword.Text     = "OK";
            btnOkkeyword.UseVisualStyleBackColor = true;

            LblSearchkey.AutoSize = true;
            LblSearchkey.Font     = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            LblSearchkey.Location = new Point(3, 2);
            LblSearchkey.Name     = "LblSearchkey";
            LblSearchkey.Size     = new Size(245, 14);
            LblSearchkey.TabIndex = 2;
            LblSearchkey.Text     = "Enter Keywords separated by comma( , ) Max 10\r\n";

            cPanel1.Controls.Add(LblSearchkey);
            cPanel1.Controls.Add(splitContainer1);
            cPanel1.Dock     = DockStyle.Fill;
            cPanel1.Location = new Point(0, 0);
            cPanel1.Margin   = new Padding(0);
            cPanel1.Name     = "cPanel1";
            cPanel1.Size     = new Size(251, 103);
            cPanel1.TabIndex = 3;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode       = AutoScaleMode.Font;
            Controls.Add(cPanel1);
            Name                = "Setkwords";
            Size                = new Size(251, 103);
            Load               += Setkwords_Load;
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel1.PerformLayout();
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            cPanel1.ResumeLayout(false);
            cPanel1.PerformLayout();
            ResumeLayout(false);
        }

    }
}
