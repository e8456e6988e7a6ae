/*
 * Shows a Grosshistory control filling a form titled with the same localized string as the
 * delivery-data form. SetText reads the form's argument as an integer into tok, and OnLoad then
 * builds the control from it, so tok must be set before the form loads.
 */
namespace Prog
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    using Core;

    public class FrmGrosshistory : WSForm
    {
        #region Constructor
        public FrmGrosshistory()
        {
            this.InitializeComponent();
        }
        #endregion Constructor

        #region Methods
        protected override void SetText()
        {
            // Args must be null or a string, because any other type makes the cast throw. A
            // non-null string must hold an integer, or int.Parse throws.
            var args = (string)Args;
            if (args != null)
            {
                tok = int.Parse(args);
            }
        }
        private const int WM_KEYUP = 0x101;
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Zero doubles as no argument: a null Args leaves tok at 0 and the parameterless
            // constructor is used, and an argument of "0" takes the same path. For "42" the
            // control is built with 42.
            GDA = tok == 0 ? new Grosshistory() : new Grosshistory(tok);
            this.Text = Strings.Strings.Get("GROSSDELDATA");
            this.GDA.Dock = DockStyle.Fill;
            this.Controls.Add(GDA);
        }

        #region Public Override bool Accept
        public override bool Accept(object args)
        {
            return true;
        }
        #endregion

        #region ESC to exit
        protected override bool ProcessKeyPreview(ref Message m)
        {

            // Closes on release of Escape, which the key-up message signals; the message still
            // reaches the base handler.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }
        #endregion
        #endregion Methods

        #region Fields
        Grosshistory GDA;
        int tok;
        // Required designer variable.
        private System.ComponentModel.IContainer components = null;
        #endregion Fields

        #region Dispose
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
        #endregion Dispose

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Text = "FrmGrosshistory";
        }
        #endregion Windows Form Designer generated code
    }
}
