/*
 * Hosts one FrmCTXMBP view for a single symbol token in a fixed 450 by 180 window with no maximize
 * box, captioned with the symbol's market and name. SetText takes the token from Args, and it must
 * do so before OnLoad builds the view, or the view gets token 0. OnLoad raises
 * FeatureMaster.MBPCount and OnFormClosing lowers it, and Accept checks that count against
 * FeatureMaster.TotalMBP. Releasing Escape closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Symbols;
using StXLib = STOCKCHARTXLib;
using Strings;
using Charting;
using NLog;

namespace Prog
{
    public class FrmMBP : Core.WSForm
    {
        /// <summary>
        /// Win32 WM_KEYUP (0x0101), so Escape acts when the key is released, not when it is
        /// pressed.
        /// </summary>
        private const int WM_KEYUP = 257;
        FrmCTXMBP mbp;
        int token;
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {

                if (m.WParam.ToInt32() == (Int32)Keys.Escape)
                {
                    Close();

                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.MaximizeBox = false;
            Size = new Size(450, 180);
            mbp = new FrmCTXMBP(token);
            mbp.ToolBarVisible = false;
            mbp.Dock = DockStyle.Fill;
            Controls.Add(mbp);
            SetCaption();
            FeatureMaster.MBPCount++;
        }

        protected override void SetText()
        {
            if (Args == null) return;
            token = (int)Args;
        }

        public override bool Accept(object args)
        {

            // The limit is checked before the token. At the limit every call shows the message and
            // returns true, whatever args holds.
            if (FeatureMaster.MBPCount >= FeatureMaster.TotalMBP)
            {
                ConfirmBox.Show("You have exceeded maximum number of MBP's");
                return true;
            }
            if (args == null) return false;
            // args must be a boxed int or the cast throws. The result is true only when args names
            // this window's token.
            return token == (int)args;
        }

        private void SetCaption()
        {
            string s = Strings.Strings.Get("MBP") + " - ";
            s = s + Symbols.Symbols.MarketName(token) + ".";
            s += Symbols.Symbols.Name(token);
            this.Text = s;

        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            FeatureMaster.MBPCount--;
            base.OnFormClosing(e);

        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMBP
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrmMBP";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
