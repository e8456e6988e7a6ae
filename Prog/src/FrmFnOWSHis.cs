/*
 * Shows the history control for one symbol in its own window. SetText reads the symbol token from
 * the form arguments, and OnLoad builds the FnOWSHis control with that token, fills the form with
 * it and titles the window with the symbol's market name and ticker. Releasing Escape closes the
 * form, and both Accept overloads take any input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;
using Symbols;

namespace Prog
{
    public class FrmFnOWSHis : WSForm
    {
        const int WM_KEYUP = 0x101;
        private FnOWSHis FNOHIS;
        /// <summary>
        /// Symbol token. It is 0 when Args is not an object array, or when its first element's text
        /// does not parse as an int, since TryParse writes 0 on failure.
        /// </summary>
        private int tok;
        private System.ComponentModel.IContainer components;

        public FrmFnOWSHis()
        {
            InitializeComponent();
        }

        protected override void SetText()
        {
            base.SetText();
            object[] objects = Args as object[];
            if (objects == null)
            {
                tok = 0;
                return;
            }
            int.TryParse(objects[0].ToString(), out tok);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The control gets whatever token tok holds at load time, so SetText must already have
            // run for it to show the intended symbol.
            FNOHIS= new FnOWSHis(tok);
            Text = " FNO History  - " + Symbols.Symbols.MarketName(tok) + "." + Symbols.Symbols.Ticker(tok);
            FNOHIS.Dock = DockStyle.Fill;
            this.Controls.Add(FNOHIS);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource src)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // This acts on key release, not key press, and the message is still passed to the base
            // class after Close is requested.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmFnOWSHis";
        }
    }
}
