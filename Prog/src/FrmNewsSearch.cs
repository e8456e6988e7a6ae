/*
 * Shows a news search web page inside a workspace form. The constructor builds a docked
 * WebBrowser. OnLoad picks the Arabic or the default search form URL from the current UI language
 * and navigates to it. Any exception is logged instead of raised, and in that case the browser
 * stays empty.
 */
using Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    /// <summary>
    /// Frame to Search News
    /// </summary>
    public class FrmNewsSearch : WSForm
    {
        private WebBrowser webNewsSearch;
        
        /// <summary>
        /// Constructor
        /// </summary>
        public FrmNewsSearch()
        {
            InitializeComponent();
            
        }

        /// <summary>
        /// Text
        /// </summary>
        protected override void SetText()
        {
            this.Text = Strings.Strings.Get("NEWSSEARCH");
        }
        /// <summary>
        /// Accept
        /// </summary>
        /// <param name="eventSrc">IEventSource</param>
        /// <returns></returns>
        public override bool Accept(IEventSource eventSrc)
        {
            // Accepts every event source.
            return true;
        }

        /// <summary>
        /// OnLoad
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Uri uri = null;
            try
            {
                // Strings.IsArabic selects the Arabic-layout page; all other languages get the
                // default page.
                if (Strings.Strings.IsArabic)
                {
                    uri = new Uri("http://news-search.example/NSearch/SearchFormA.aspx");

                }
                else
                {
                    uri = new Uri("http://news-search.example/NSearch/SearchForm.aspx");

                }
                webNewsSearch.Url = uri;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex);
            }
        }

        private void InitializeComponent()
        {
            this.webNewsSearch = new WebBrowser();
            this.SuspendLayout();
            // 
            // webNewsSearch
            // 
            this.webNewsSearch.AllowWebBrowserDrop = false;
            this.webNewsSearch.Dock = DockStyle.Fill;
            this.webNewsSearch.Location = new Point(0, 0);
            this.webNewsSearch.MinimumSize = new Size(20, 20);
            this.webNewsSearch.Name = "webNewsSearch";
            this.webNewsSearch.Size = new Size(633, 548);
            this.webNewsSearch.TabIndex = 0;
            // 
            // FrmNewsSearch
            // 
            this.ClientSize = new Size(633, 548);
            this.Controls.Add(this.webNewsSearch);
            this.Name = "FrmNewsSearch";
            this.ResumeLayout(false);
        }
    }
}
