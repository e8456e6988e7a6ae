using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Controls
{
    [CLSCompliant(false)]
    public class FrmStockSearch : WSForm
    {
        private string str;
        private const int WM_KEYUP = 0x0101;
        private System.ComponentModel.IContainer components;

        public FrmStockSearch()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The term is passed only at construction, so a str set after load never reaches the
            // browser.
            StockSearch searchWB = new StockSearch(str);
            searchWB.Dock = DockStyle.Fill;
            this.Text = Strings.Strings.Get("STOCKSEARCH");
            Controls.Add(searchWB);
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // The window closes on key-up, and the message
                // still goes to the base handler.
                if (((int)m.WParam) == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }      

        protected override void SetText()
        {
            object args = Args;
            // A non-string Args throws on the cast, and null keeps the previous str.
            if (args != null)
                str = (string)args;
        }

        public override bool Accept(object args)
        {
            // Every args value is accepted.
            return true;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {            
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmStockSearch";
        }

        #endregion
    }
}
