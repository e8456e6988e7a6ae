using System.ComponentModel;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Net.Http;
using System.Windows.Forms;
using Core;

namespace Controls
{
    partial class StockSearch : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.WebBrowser webBwrStockSearch;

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
            this.webBwrStockSearch = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // webBwrStockSearch
            // 
            this.webBwrStockSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBwrStockSearch.IsWebBrowserContextMenuEnabled = false;
            this.webBwrStockSearch.Location = new System.Drawing.Point(0, 0);
            this.webBwrStockSearch.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBwrStockSearch.Name = "webBwrStockSearch";
            this.webBwrStockSearch.Size = new System.Drawing.Size(223, 201);
            this.webBwrStockSearch.TabIndex = 0;
            // 
            // StockSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.webBwrStockSearch);
            this.Name = "StockSearch";
            this.Size = new System.Drawing.Size(223, 201);
            this.ResumeLayout(false);

        }
    }
}
