/*
 * Shows a CTXContractInfo control for one numeric token passed in as the form's Args, and closes
 * when Escape is released. SetText parses the token, OnLoad builds the control with it, and Accept
 * compares a requested token with this one.
 */
using System;
using Core;
using System.Windows.Forms;
using ExData;
using System.Drawing;
using System.ComponentModel;

namespace Prog
{
    public class FrmCTXContractInfo : WSForm
    {
        /// <summary>
        /// Stays 0 when Args is null or does not parse as an integer, and OnLoad passes whatever
        /// value it holds at that moment.
        /// </summary>
        private int _token;
        private const int WM_KEYUP = 0x0101;
        System.ComponentModel.IContainer components;

        public FrmCTXContractInfo()
        {
            InitializeComponent();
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

        protected override void SetText()
        {
            base.SetText();
            if (Args == null) return;
            Int32.TryParse(Args.ToString(), out _token);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            CTXContractInfo item = new CTXContractInfo(_token, this);
            item.Dock = DockStyle.Fill;
            Controls.Add(item);    
        }

        void SetCaption()
        {
            // Produces the DETAILEDQUOTE text, then " - ", the market name, a dot and the symbol
            // name.
            string itemCaption = Strings.Strings.Get("DETAILEDQUOTE") + " - ";
            itemCaption += Symbols.Symbols.MarketName(_token) + ".";
            itemCaption += Symbols.Symbols.Name(_token);
            this.Text = itemCaption;
        }

        public override bool Accept(object args)
        {
            // The limit check comes first, so once DQCount reaches TotalDetailQuote the message
            // shows and true is returned whatever args holds.
            if (FeatureMaster.DQCount >= FeatureMaster.TotalDetailQuote)
            {
                Core.ConfirmBox.Show("You have exceeded maximum number of Detailed Quote's");
                return true;
            }

            if (args == null) return false;

            // The cast requires a boxed Int32; any other type, such as a string, throws.
            return _token == (Int32)args;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmCTXContractInfo";
        }
    }
}
