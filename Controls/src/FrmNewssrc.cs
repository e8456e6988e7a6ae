/*
 * Shows and saves whether Reuters financial highlights are on. The constructor reads the third
 * comma field of the compressed file and stays on when the file is missing, has fewer than three
 * fields or holds no bool there; OK writes the file and sets SymCMenu.IsReuters at once.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Core;
using X.Pack;

namespace Controls
{
    /// <summary>
    /// The settings menu's news sources window. The Reuters financial highlights of the symbol
    /// menu open only while that source is on; the choice is kept in SetNewsSrc.txt, whose third
    /// field the program reads at start.
    /// </summary>
    public class FrmNewssrc : WSForm
    {
        /// <summary>
        /// Per user, under the login path.
        /// </summary>
        private static readonly string FilePath = LoginManager.UserPath + "\\SetNewsSrc.txt";
        private CCheckBox chkReuters;
        private Button btnOK;
        private Button btnCancel;

        public FrmNewssrc()
        {
            InitializeComponent();
            bool reuters = true;
            if (File.Exists(FilePath))
            {
                // A null decompression result splits as an empty string into one field, so the
                // default holds.
                string[] arr = (Compression.Decompress(File.ReadAllBytes(FilePath)) ?? "").Split(',');
                bool saved;
                if (arr.Length >= 3 && bool.TryParse(arr[2], out saved)) reuters = saved;
            }
            chkReuters.Checked = reuters;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The first two fields are read by nothing; they stay on.
            Compression.Compress("True,True," + chkReuters.Checked, FilePath);
            SymCMenu.IsReuters = chkReuters.Checked;
            Close();
        }

        private void InitializeComponent()
        {
            this.chkReuters = new Core.CCheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // chkReuters
            // 
            this.chkReuters.AutoSize = true;
            this.chkReuters.Location = new System.Drawing.Point(15, 15);
            this.chkReuters.Name = "chkReuters";
            this.chkReuters.TabIndex = 0;
            this.chkReuters.Text = Strings.Strings.Get("REUTERSINFO");
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(96, 48);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = Strings.Strings.Get("OK");
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(177, 48);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            this.btnCancel.Click += (s, e) => this.Close();
            // 
            // FrmNewssrc
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(264, 83);
            this.Controls.Add(this.chkReuters);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmNewssrc";
            this.Text = Strings.Strings.Get("NEWSSOURCES");
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
