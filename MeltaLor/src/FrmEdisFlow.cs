using System;
using System.Drawing;
using System.Windows.Forms;

namespace MeltaLor
{
    /// <summary>
    /// The depository's EDIS authorisation page, which VerifyEdis opens at the address the
    /// broker's verify answer gives.
    /// </summary>
    public class FrmEdisFlow : Form
    {
        public FrmEdisFlow(string url)
        {
            Text = "EDIS Authorization";
            ClientSize = new Size(800, 600);
            var browser = new WebBrowser { Dock = DockStyle.Fill, ScriptErrorsSuppressed = true };
            Controls.Add(browser);
            browser.Navigate(new Uri(url));
        }
    }
}
