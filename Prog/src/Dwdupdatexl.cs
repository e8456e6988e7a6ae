/*
 * Lets the user pick a spreadsheet model from a list fetched over HTTP and save it to disk. The
 * constructor fills the list box at once by downloading a text index from the first address in
 * LoginManager.DADIPs. The Download button asks for a target path, stores the chosen item name in
 * the static dwdupxl and starts the BackgroundWorker. Its DoWork builds the file URL from that
 * name and downloads to the dialog's FileName. dwdupxl and the dialog field are the state the UI
 * thread hands to the worker, so both are set before RunWorkerAsync.
 */
using System;
using System.Windows.Forms;
using Core;
using AppLogs;
using System.ComponentModel;
using System.Net.NetworkInformation;
using Net;
using System.Net;



namespace Prog
{
    public partial class Dwdupdatexl : UserControl
    {
        BackgroundWorker bw;

        SaveFileDialog dwdupdatexl;
        /// <summary>
        /// Static, so every instance of this control shares the last selected name.
        /// </summary>
        static string dwdupxl = "";
        string durl = LoginManager.HttpProtocal + LoginManager.DADIPs[0];
        CWC fwc = new CWC();


        public Dwdupdatexl()
        {
            InitializeComponent();
            btnDwdxl.Click += btnDwdxl_Click;
            btnCancelDwdxl.Click += btnCancelDwdxl_Click;
            
            bw = new BackgroundWorker();
            bw.DoWork += bw_DoWork;
            Displayxllist();
        }

        private void Displayxllist()
        {
            
            string strfileName = "";
            strfileName = "/IM/XLModels/XLlist.txt";
            
               

            string _url = durl + strfileName;

            try
            {

                string getList = fwc.DownloadString(_url);
                if (getList != null)
                {
                    // The text is trimmed, then split on CRLF only, with empty entries dropped:
                    // "a.xls\r\n\r\nb.xls\r\n" gives two items, while lines separated by a bare
                    // newline stay as one entry.
                    string[] newsList = getList.Trim().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    if (newsList == null || newsList.Length < 1)
                    { return; }

                    for (int i = 0; i < newsList.Length; i++)
                    {
                        CheckDwdxl.Items.Add(newsList[i]);
                    }
                }
                else
                {
                    ConfirmBox.Show("Update XL model not found");
                }


            }
            catch (WebException ex)
            {
                ConfirmBox.Show("Update XL model not found");
                Logs.Write(ex);
            }

        }

        void btnDwdxl_Click(object sender, EventArgs e)
        {
            if (CheckDwdxl.SelectedItem == null)
            {
                return;
            }


            string path = Application.ExecutablePath;
            // The two cuts go one level above the executable's folder: C:\A\B\app.exe becomes
            // C:\A\B, then C:\A, and then C:\A\ once the separator is appended.
            path = path.Substring(0, path.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            path = path.Substring(0, path.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
            path = path + System.IO.Path.DirectorySeparatorChar;

            dwdupdatexl = new SaveFileDialog();
            dwdupdatexl.DefaultExt = ".xls";
            dwdupdatexl.InitialDirectory = path;
            dwdupdatexl.Filter = "Updatexl|*.xls";

            dwdupxl = CheckDwdxl.SelectedItem.ToString();

            dwdupdatexl.FileName = dwdupxl;

            // ShowDialog runs first; if a download is still running, choosing OK starts nothing.
            if (dwdupdatexl.ShowDialog() == DialogResult.OK && bw.IsBusy != true)
            {
                bw.RunWorkerAsync();
            }
        }

        void bw_DoWork(object sender, DoWorkEventArgs e)
        {
            string url = LoginManager.HttpProtocal + LoginManager.DADIPs[0] + "/IM/XLModels/" + dwdupxl;

            try
            {
                // Only a WebException is caught here, and it is logged without a message to the
                // user, unlike the list download.
                fwc.DownloadFile(new Uri(url), dwdupdatexl.FileName);
                ConfirmBox.Show(dwdupxl + " : was successfully downloaded");
            }
            catch (WebException ex)
            {

                Logs.Write(ex);
            }

        }
        void btnCancelDwdxl_Click(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }
    }
}
