using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace MeltaLor
{
    /// <summary>
    /// The profit and loss reports page that OmsApi.GetPandLReports opens: the feature master's
    /// "PNL" link, where the broker names one; with none the page stays blank.
    /// </summary>
    public class FrmReportswebView : Form
    {
        public FrmReportswebView()
        {
            Text = "P&L Reports";
            ClientSize = new Size(900, 600);
            var browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            Controls.Add(browser);
            string link;
            if (FeatureMaster.MenuLinks.TryGetValue("PNL", out link) && !string.IsNullOrEmpty(link))
                browser.Navigate(new Uri(link));
        }
    }
}
