/*
 * Shows search results for a stored query in the embedded web browser, building the request
 * address from the data server once the control loads.
 */
using System;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Windows.Forms;
using Core;

namespace Controls
{
    [CLSCompliant(false)]
    public partial class StockSearch : UserControl
    {
        private string str;

        public StockSearch(string s)
        {
            str = s;
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Process();
        }

        private void Process()
        {
            // A null or empty query leaves the browser without any page.
            if (string.IsNullOrEmpty(str))
                return;

            // The query is escaped, then wrapped in literal quotes as the hiddenQuery parameter.
            string url = "https://" + LoginManager.DataServerIP + ":7070/stock-search/search?hiddenQuery=" + "\"" + Uri.EscapeDataString(str) + "\"";
             webBwrStockSearch.Url = new Uri(url); 
        }
    }
}
