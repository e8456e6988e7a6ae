/*
 * Lists the chart templates a data service offers and saves a chosen one to a local file. The
 * constructor wires the two buttons and requests a text index, one template name per
 * CRLF-separated line, which fills the list box. Download asks the same service endpoint for the
 * selected name and writes the returned bytes to a path the user picks. Cancel closes whatever
 * form hosts the control. Both requests share the base address burl and the wc client.
 */
using AppLogs;
using Core;
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace Charting.Graph
{
    public class DwdTemplate : UserControl
    {
        #region Variables

        private IContainer components = null;
        private ListBox CheckDLtemp;
        private Button btnclickDownload;
        private Button btnclickCancel;

        /// <summary>
        /// Built once per instance from the first entry of LoginManager.DADIPs, so that array must
        /// hold at least one address before this control is created.
        /// </summary>
        private readonly string burl = LoginManager.HttpProtocal + LoginManager.DADIPs[0];
        /// <summary>
        /// One client instance serves both the index request and every template download.
        /// </summary>
        private readonly CWC wc = new CWC();
        #endregion Variables

        #region Constructor

        public DwdTemplate(ref ChartCtrl c)
        {
            InitializeComponent();
            btnclickDownload.Click += new EventHandler(this.btn_clickDownload);
            btnclickCancel.Click += new EventHandler(this.btn_clickCancel);
            // Must follow InitializeComponent because it adds items to CheckDLtemp.
            DispdlTemplate();
        }

        #endregion Constructor

        #region Functions

        private void DispdlTemplate()
        {
            // fin=Template.txt names the index file; the download handler sends the same command
            // with fin set to a template name instead.
            string URL = burl + "/DataService/BMServiceMx.aspx?cmd=ctemp&fn=ChartTemplate&fin=Template.txt";
            try
            {
                string dwnlData = wc.DownloadString(URL);

                if (!string.IsNullOrEmpty(dwnlData))
                {
                    // For example, "a.stc\r\nb.stc\r\n" trims to "a.stc\r\nb.stc" and splits into
                    // two entries; lines separated by a bare "\n" stay joined in one entry.
                    string[] Templatelst = dwnlData.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    // Data made only of whitespace trims to an empty string and yields no entries,
                    // so the list stays empty and no message is shown.
                    if (Templatelst == null || Templatelst.Length == 0)
                    {
                        return;
                    }

                    foreach (string item in Templatelst)
                    {
                        CheckDLtemp.Items.Add(item);
                    }
                }
                else
                {
                    // A null or empty response gets the same message as a failed request.
                    ConfirmBox.Show("Chart Template not found");
                    return;
                }
            }
            catch (WebException exw)
            {
                // Only WebException is caught here; the user sees the message and the exception is
                // logged.
                ConfirmBox.Show("Chart Template not found");
                Logs.Write(exw);
            }
        }

        #endregion Functions

        #region Events

        private void btn_clickDownload(object sender, EventArgs e)
        {
            // With nothing selected, no save dialog opens and no request is made.
            if (CheckDLtemp.SelectedItem == null)
            {
                return;
            }

            SaveFileDialog SaveFileDlg = new SaveFileDialog()
            {
                DefaultExt = ".stc",
                InitialDirectory = LoginManager.UserPath,
                Filter = "Template File|*.stc"
            };

            string fname = CheckDLtemp.SelectedItem.ToString();

            // The list entry text becomes the suggested file name and, below, the fin value of the
            // request.
            SaveFileDlg.FileName = fname;

            if (SaveFileDlg.ShowDialog() == DialogResult.OK)
            {
                string cmd = "/DataService/BMServiceMx.aspx?cmd=ctemp&fn=ChartTemplate&fin=" + fname;

                string URLString = burl + cmd;
                try
                {
                    byte[] data = (wc).DownloadData(new Uri(URLString));
                    File.WriteAllBytes(SaveFileDlg.FileName, data);
                    ConfirmBox.Show(fname + "  : was successfully downloaded");
                }
                catch (WebException exw)
                {
                    // Network failures are logged without any message to the user, unlike the
                    // write failures below, which show the exception text.
                    Logs.Write(exw);
                }
                catch (IOException exio)
                {
                    ConfirmBox.Show(fname + "  : could not be saved. " + exio.Message);
                }
                catch (UnauthorizedAccessException exua)
                {
                    ConfirmBox.Show(fname + "  : could not be saved. " + exua.Message);
                }
            }
        }

        private void btn_clickCancel(object sender, EventArgs e)
        {
            // ParentForm is null when the control is not inside a form, and then Cancel does
            // nothing.
            Form frm = this.ParentForm;
            if (frm != null)
            {
                frm.Close();
            }
        }

        #endregion Events

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components stays null in this class, so only the base class disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CheckDLtemp = new System.Windows.Forms.ListBox();
            this.btnclickDownload = new System.Windows.Forms.Button();
            this.btnclickCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CheckDLtemp
            // 
            this.CheckDLtemp.FormattingEnabled = true;
            this.CheckDLtemp.Location = new System.Drawing.Point(3, 3);
            this.CheckDLtemp.Name = "CheckDLtemp";
            this.CheckDLtemp.Size = new System.Drawing.Size(125, 160);
            this.CheckDLtemp.TabIndex = 0;
            // 
            // btnclickDownload
            // 
            this.btnclickDownload.Location = new System.Drawing.Point(133, 111);
            this.btnclickDownload.Name = "btnclickDownload";
            this.btnclickDownload.Size = new System.Drawing.Size(63, 23);
            this.btnclickDownload.TabIndex = 1;
            this.btnclickDownload.Text = "Download";
            this.btnclickDownload.UseVisualStyleBackColor = true;
            // 
            // btnclickCancel
            // 
            this.btnclickCancel.Location = new System.Drawing.Point(133, 140);
            this.btnclickCancel.Name = "btnclickCancel";
            this.btnclickCancel.Size = new System.Drawing.Size(63, 23);
            this.btnclickCancel.TabIndex = 2;
            this.btnclickCancel.Text = "Cancel";
            this.btnclickCancel.UseVisualStyleBackColor = true;
            // 
            // DwdTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnclickCancel);
            this.Controls.Add(this.btnclickDownload);
            this.Controls.Add(this.CheckDLtemp);
            this.Name = "DwdTemplate";
            this.Size = new System.Drawing.Size(199, 169);
            this.ResumeLayout(false);
        }

        #endregion Windows Form Designer generated code
    }
}
