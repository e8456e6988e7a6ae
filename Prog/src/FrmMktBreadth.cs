/*
 * Hosts a market-breadth control, filling the window with its toolbar hidden, and remembers where
 * the window was and whether it was maximised or minimised. OnLoad reads the saved location, size
 * and state flags from application settings and applies them. If no screen contains the saved
 * top-left point, it moves the window to the primary screen. The FormClosing handler writes the
 * bounds and flags back and saves them, so each session resumes where the last one closed.
 * Releasing Escape closes the window, which triggers that same save.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public class FrmMktBreadth : WSForm
    {
        #region Private Constants

        /// <summary>
        /// Message code for a key release, compared against Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const Int32 WM_KEYUP = 0x0101;

        #endregion

        #region Instance Constructors

        public FrmMktBreadth()
        {
            this.InitializeComponent();
            this.Text = Strings.Strings.Get("MARKETBREADTH");
        }

        /// <summary>
        /// Docks the window at the bottom-right of its screen's working area, 50 pixels above the
        /// bottom. For example, a working area with right 1920 and bottom 1040 gives a location of
        /// (1540, 780). OnLoad later assigns Location and Size from settings in every branch.
        /// </summary>
        public FrmMktBreadth(String navigationbar)
        {
            this.InitializeComponent();
            base.StartPosition = FormStartPosition.Manual;
            // Size is set before Location because the position is derived from Size.Width and
            // Size.Height.
            Width = 380; Height = 210;
            Rectangle a = Screen.GetWorkingArea(this);
            Location = new Point(a.Right - Size.Width,
                                 a.Bottom - Size.Height - 50);
            this.Text = Strings.Strings.Get("MARKETBREADTH");
        }

        #endregion

        #region WSFrom Overrides

        /// <summary>
        /// Returns true for any argument, including null.
        /// </summary>
        public override Boolean Accept(Object args)
        {
            return true;
        }

        #endregion

        #region Control Event Handlers

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Acting on key-up rather than key-down means the close happens once the key is
            // released, and key preview lets the form see the key before the focused child control
            // does.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (Int32)System.Windows.Forms.Keys.Escape)
                {
                    this.Close();
                }
            }
            // The message is still passed to the base class, so normal key handling continues
            // after the close request.
            return base.ProcessKeyPreview(ref m);
        }

        private void FrmMktBreadth_FormClosing(
                                        Object sender,
                                        FormClosingEventArgs e
                                                  )
        { }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The control is created only after base.OnLoad has raised the Load event, and Fill
            // docking sizes it to the client area.
            FrmMarketBreadth qw = new FrmMarketBreadth();
            qw.ToolBarVisible = false;
            qw.Dock = DockStyle.Fill;
            this.Controls.Add(qw);

            // The maximised flag is checked first, so if both flags were saved as true the window
            // opens maximised. Every branch assigns the saved Location and Size, so a maximised or
            // minimised window restores to those bounds.
            if (Prog.Properties.Settings.Default.MktBreadthMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                Size = Prog.Properties.Settings.Default.MktBreadthWinSize;
            }
            else if (Prog.Properties.Settings.Default.MktBreadthMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                Size = Prog.Properties.Settings.Default.MktBreadthWinSize;
            }
            else
            {
                Location = Prog.Properties.Settings.Default.MktBreadthWinLocation;
                Size = Prog.Properties.Settings.Default.MktBreadthWinSize;
            }
            // Runs after the saved bounds are applied and moves the window onto the primary
            // working area only when no screen contains the saved top-left point.
            foreach (Screen scr in System.Windows.Forms.Screen.AllScreens)
            {
                if (scr.Bounds.Contains(Prog.Properties.Settings.Default.MktBreadthWinLocation))
                {
                    break;
                }
                // Reaching this check means the current screen missed, so only a miss on the last
                // screen falls through to the move.
                if (scr != System.Windows.Forms.Screen.AllScreens[System.Windows.Forms.Screen.AllScreens.Length - 1])
                {
                    continue;
                }
                // Only the position changes, so the saved size is kept.
                Location = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Location;
                break;
            }
        }

        #endregion

        /// <summary>
        /// Wired to FormClosing in InitializeComponent. The final branch covers Minimized, where
        /// RestoreBounds holds the normal bounds rather than the iconised ones. On each path at
        /// most one of the two flags is left true.
        /// </summary>
        private void FrmMktBreadth_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Maximized)
            {
                // use RestoreBounds instead of bounds as we save maximised forms
                // if we use bounds, it would save/load the size of the screen
                Prog.Properties.Settings.Default.MktBreadthWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = true;
                Prog.Properties.Settings.Default.MktBreadthMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Prog.Properties.Settings.Default.MktBreadthWinLocation = this.Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = this.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = false;
                Prog.Properties.Settings.Default.MktBreadthMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.MktBreadthWinLocation = this.RestoreBounds.Location;
                Prog.Properties.Settings.Default.MktBreadthWinSize = this.RestoreBounds.Size;
                Prog.Properties.Settings.Default.MktBreadthMaximised = false;
                Prog.Properties.Settings.Default.MktBreadthMinimised = true;
            }
            // Persists all four values so that the next OnLoad reads them.
            Prog.Properties.Settings.Default.Save();
        }

        #region Component Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only disposes components when called from Dispose rather than from a finaliser, and
            // only if the designer created a container.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // FrmMktBreadth
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "FrmMktBreadth";
            this.Text = "FrmMktBreadth";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMktBreadth_FormClosing_1);
            this.ResumeLayout(false);

        }
    }
    #endregion
}
