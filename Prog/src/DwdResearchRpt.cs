/*
 * Lists research report file names fetched from a server text file and downloads the selected one
 * as a PDF. When the control loads, dwdresrpt fills the list box from that index. The Download
 * button asks for a save path and starts a BackgroundWorker, whose DoWork handler reads the chosen
 * name and path from fields the click handler set. Cancel closes the hosting form.
 */
using AppLogs;
using System;
using System.Windows.Forms;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;
namespace Prog
{
    public class DwdResearchRpt : UserControl
    {
        private BackgroundWorker bw;
        /// <summary>
        /// Static, so the name picked in one instance is seen by every instance; bw_DoWork appends
        /// it to the report folder URL.
        /// </summary>
        private static string dwdrrpdf = "";
        private SaveFileDialog downloadpdf;
        private IContainer components;
        private ListBox Dwdresrhrpt;
        private Button btndownload;
        private Button btncancel;
        /// <summary>
        /// Server base address built once at construction from the protocol and the first entry of
        /// DADIPs; bw_DoWork rebuilds the same pair.
        /// </summary>
        private string curl = Core.LoginManager.HttpProtocal + Core.LoginManager.DADIPs[0];
        Core.CWC fwc = new Core.CWC();

        public DwdResearchRpt()
        {
            InitializeComponent();
            this.btndownload.Click += new System.EventHandler(this.btndownload_Click);
            this.btncancel.Click += new System.EventHandler(this.btncancel_Click);
            bw = new BackgroundWorker();
            bw.DoWork += new DoWorkEventHandler(bw_DoWork);

        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            dwdresrpt();
        }


        private void dwdresrpt()
        {
            string _rptfile = "";

            _rptfile = "/IM/Research Reports/RCReport.txt";
            var url = curl + _rptfile;

            try
            {
                var content = fwc.DownloadString(url);
                if (content != null)
                {
                    // Each non-empty CRLF-separated line becomes one list item; e.g.
                    // "a.pdf\r\n\r\nb.pdf\r\n" trims and splits to a.pdf and b.pdf.
                    var files = content.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (files == null || files.Length < 1) return;

                    for (int i = 0; i < files.Length; i++)
                    {
                        Dwdresrhrpt.Items.Add(files[i]);
                    }
                }
                else
                {
                    Core.ConfirmBox.Show("PDF Model not found");
                    return;
                }
            }
            catch (WebException ex)
            {
                // Only WebException is caught here; it shows the same message as a null response,
                // and the exception is logged.
                Core.ConfirmBox.Show("PDF Model not found");
                AppLogs.Logs.Write(ex);
            }
        }

        private void btndownload_Click(object sender, EventArgs e)
        {
            if (Dwdresrhrpt.SelectedItem == null) return;

            var userDocs = Application.ExecutablePath;
            // The two trims drop the file name and then its folder, e.g. C:\App\bin\Prog.exe gives
            // C:\App\bin, then C:\App, and the appended separator makes C:\App\ the dialog's start
            // folder.
            userDocs = userDocs.Substring(0, userDocs.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            userDocs = userDocs.Substring(0, userDocs.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            userDocs = userDocs + System.IO.Path.DirectorySeparatorChar;

            downloadpdf = new SaveFileDialog();
            downloadpdf.DefaultExt = ".pdf";
            downloadpdf.InitialDirectory = userDocs;
            downloadpdf.Filter = "PdfModel|*.pdf";
            // Set before the worker starts, since bw_DoWork reads this name and
            // downloadpdf.FileName rather than taking an argument.
            dwdrrpdf = Dwdresrhrpt.SelectedItem.ToString();
            downloadpdf.FileName = dwdrrpdf;

            if (downloadpdf.ShowDialog() == DialogResult.OK)
            {
                // While a previous download is still running, this click starts nothing.
                if (!bw.IsBusy)
                {

                    bw.RunWorkerAsync();
                }
            }

        }
        private void bw_DoWork(object sender, EventArgs DoWorkEventArgs)
        {

            var uri = Core.LoginManager.HttpProtocal + Core.LoginManager.DADIPs[0] + "/IM/Research Reports/" + dwdrrpdf;
            try
            {
                ((WebClient)fwc).DownloadFile(new Uri(uri), downloadpdf.FileName);
                Core.ConfirmBox.Show(dwdrrpdf + " : was successfully downloaded");
            }
            catch (WebException ex)
            { AppLogs.Logs.Write(ex); }
        }
        private void btncancel_Click(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.Dwdresrhrpt = new System.Windows.Forms.ListBox();
            this.btndownload = new System.Windows.Forms.Button();
            this.btncancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // Dwdresrhrpt
            //
            this.Dwdresrhrpt.FormattingEnabled = true;
            this.Dwdresrhrpt.Location = new System.Drawing.Point(3, 8);
            this.Dwdresrhrpt.Name = "Dwdresrhrpt";
            this.Dwdresrhrpt.Size = new System.Drawing.Size(214, 160);
            this.Dwdresrhrpt.TabIndex = 0;
            //
            // btndownload
            //
            this.btndownload.Location = new System.Drawing.Point(223, 116);
            this.btndownload.Name = "btndownload";
            this.btndownload.Size = new System.Drawing.Size(63, 23);
            this.btndownload.TabIndex = 1;
            this.btndownload.Text = "Download";
            this.btndownload.UseVisualStyleBackColor = true;
            //
            // btncancel
            //
            this.btncancel.Location = new System.Drawing.Point(223, 145);
            this.btncancel.Name = "btncancel";
            this.btncancel.Size = new System.Drawing.Size(63, 23);
            this.btncancel.TabIndex = 2;
            this.btncancel.Text = "Cancel";
            this.btncancel.UseVisualStyleBackColor = true;
            //
            // DwdResearchRpt
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btncancel);
            this.Controls.Add(this.btndownload);
            this.Controls.Add(this.Dwdresrhrpt);
            this.Name = "DwdResearchRpt";
            this.Size = new System.Drawing.Size(289, 171);
            this.ResumeLayout(false);
        }
    }
}
