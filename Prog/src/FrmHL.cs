/*
 * Shows a FrmHighLow control for a token list and a name passed in through Args, with its toolbar
 * hidden and filling the window; Escape closes it.
 */
using Strings;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prog
{
    public class FrmHL : Core.WSForm
    {
        #region Variables
        private const int WM_KEYUP = 0x101;
        private FrmHighLow HL;
        private IContainer components;
        private string wlName = "";
        private List<int> token;
        #endregion

        public FrmHL()
        {
            InitializeComponent();
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Expects Args as an object array whose item 0 is a List&lt;int&gt; of tokens and item 1
        /// the name. A shorter array, or another type at item 0, throws. Args that are not an array
        /// leave wlName empty and token null.
        /// </summary>
        protected override void SetText()
        {
            var o = Args as object[];
            if (o == null) return;
            this.wlName = o[1].ToString();
           
            this.token = (List<int>) o[0];
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Needs wlName and token from SetText, so those must be set before the form loads.
            HL = new FrmHighLow(wlName, token, true);
            HL.ToolBarVisible = false;
            HL.Dock = DockStyle.Fill;
            Controls.Add(HL);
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmHL";
        }
    }
}
