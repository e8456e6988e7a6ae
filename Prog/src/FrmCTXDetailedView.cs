/*
 * Shows a CtxDetailedView control for one token taken from the form's Args, captioned with the
 * symbol's market and name, and remembers its window placement in the application settings.
 * SetText parses the token. OnLoad restores location, size and state, checks that the saved
 * location lies on a monitor, then builds the view and the caption from the token. OnFormClosed
 * writes the placement back and saves it, and releasing Escape closes the form.
 */
using System;
using Core;
using System.Windows.Forms;
using ExData;
using System.Drawing;
using System.Linq;
using System.ComponentModel;

namespace Prog
{
    public class FrmCTXDetailedView : WSForm
    {
        /// <summary>
        /// Stays 0 until SetText parses a valid Args value; it is used by the view, the caption and
        /// Accept.
        /// </summary>
        private int token;
        private const int WM_KEYUP = 0x0101;
        System.ComponentModel.IContainer components;

        public FrmCTXDetailedView()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Acts on key up for Escape and still passes every message on to the base handler.
        /// </summary>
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
            // TryParse writes 0 to token on failure, so a non-numeric Args such as "abc" gives
            // token 0.
            Int32.TryParse(Args.ToString(), out token);
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            if (Prog.Properties.Settings.Default.CTXDetailedViewMaximised)
            {
                this.WindowState = FormWindowState.Maximized;
                this.Location = Prog.Properties.Settings.Default.CTXDetailedViewWinLocation;
                this.Size = Prog.Properties.Settings.Default.CTXDetailedViewWinSize;
            }
            else if (Prog.Properties.Settings.Default.CTXDetailedViewMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Prog.Properties.Settings.Default.CTXDetailedViewWinLocation;
                this.Size = Prog.Properties.Settings.Default.CTXDetailedViewWinSize;
            }
            else
            {
                this.Location = Prog.Properties.Settings.Default.CTXDetailedViewWinLocation;
                this.Size = Prog.Properties.Settings.Default.CTXDetailedViewWinSize;
            }            
            // If the saved location lies on no monitor, the last pass resets all settings to their
            // defaults and stops. The form keeps the placement set above, and the defaults apply
            // to later reads.
            Screen[] screenArray = Screen.AllScreens;
            for (int i = 0; i < screenArray.Length; i++)
            {
                if (screenArray[i].Bounds.Contains(Prog.Properties.Settings.Default.CTXDetailedViewWinLocation))
                {
                    break;
                }
                else if (i == screenArray.Length - 1)
                {
                    Prog.Properties.Settings.Default.Reset();
                    break;
                }
            }
            // The view is built only after the placement has been applied, and the caption is set
            // before the view is added to Controls.
            CtxDetailedView newItem = new CtxDetailedView(token, this);
            newItem.Dock = DockStyle.Fill;
            SetCaption();
            this.Controls.Add(newItem);

        }

        /// <summary>
        /// For a maximised or minimised window, RestoreBounds gives the normal-state bounds, which
        /// are stored alongside the matching flag. A normal window stores its current Location and
        /// Size.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (this.WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.CTXDetailedViewWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.CTXDetailedViewWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.CTXDetailedViewMaximised = true;
                Prog.Properties.Settings.Default.CTXDetailedViewMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.CTXDetailedViewWinLocation = this.Location;
                Prog.Properties.Settings.Default.CTXDetailedViewWinSize = this.Size;
                Prog.Properties.Settings.Default.CTXDetailedViewMaximised = false;
                Prog.Properties.Settings.Default.CTXDetailedViewMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.CTXDetailedViewWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.CTXDetailedViewWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.CTXDetailedViewMaximised = false;
                Prog.Properties.Settings.Default.CTXDetailedViewMinimised = true;
            }
            Prog.Properties.Settings.Default.Save();
        }

        void SetCaption()
        {
            string itemCaption = Strings.Strings.Get("DETAILEDQUOTE") + " - ";
            itemCaption += Symbols.Symbols.MarketName(token) + ".";
            itemCaption += Symbols.Symbols.Name(token);
            this.Text = itemCaption;
        }

        public override bool Accept(object args)
        {
            // This is checked before args, so once DQCount reaches TotalDetailQuote every call
            // shows the message and returns true.
            if (FeatureMaster.DQCount >= FeatureMaster.TotalDetailQuote)
            {
                Core.ConfirmBox.Show("You have exceeded maximum number of Detailed Quote's");
                return true;
            }
            if (args == null) return false;

            // args must be a boxed Int32; the cast throws for any other type.
            return token == (Int32)args;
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
            this.SuspendLayout();
            // 
            // FrmCTXDetailedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(440, 360);
            this.Name = "FrmCTXDetailedView";
            this.Text = "FrmCTXDetailedView";
            this.ResumeLayout(false);
            this.MaximizeBox = false;
        }
    }
}
