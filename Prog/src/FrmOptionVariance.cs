/*
 * Hosts an OptionVariance control that fills the whole form, built from values passed in through
 * Args. SetText unpacks Args into ulTok, opt and expdt, and OnLoad reads them only once, when it
 * builds the control. If SetText returned early, the control gets zero and nulls. Releasing Escape
 * closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Symbols;

namespace Prog
{
    public class FrmOptionVariance : WSForm
    {
        /// <summary>
        /// Windows message id for a key release, compared with Message.Msg in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x0101;

        OptionVariance SSR;
        List<int> opt;
        int ulTok;
        string expdt;
        public FrmOptionVariance()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("OPTIONVARIANCE");
        }
        // ReSharper disable once RedundantOverridenMember
        public override sealed string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        public override bool Accept(object args)
        {
            return true;
        }
        /// <summary>
        /// Closes on the release of Escape, not the press. The message is still passed to the base
        /// class either way.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        /// <summary>
        /// Expects Args as object[] holding an int, a List&lt;int&gt; and a string, in that order.
        /// If Args is null or has fewer than two elements, the fields keep their previous values. A
        /// non-array Args makes the cast throw.
        /// </summary>
        protected override void SetText()
        {
            Object[] argp = (Object[])Args;            
            if (argp == null) return;
            if (argp.Length < 2)
                return;
            
            ulTok = (int)(argp[0]);
            opt = (List<int>)argp[1];
            expdt = (string)argp[2];
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Dock Fill makes the variance control take the full client area.
            SSR = new OptionVariance(ulTok, opt, expdt) { Dock = DockStyle.Fill };
            Controls.Add(SSR);

        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmOptionVariance";
        }
        #endregion
    }
}
