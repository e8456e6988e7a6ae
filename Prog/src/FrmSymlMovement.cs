/*
 * Hosts one SymMovement control for a single token and keeps the shared view counters in
 * FeatureMaster in step with it. SetText takes the token from Args, and Accept checks the shared
 * TsScripsData table and its limits before a view is opened. OnLoad registers the view and builds
 * the control, and OnClosing undoes that registration. Window placement and state are read from
 * Properties.Settings on load and written back when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Core;


namespace Prog
{
    public class FrmSymlMovement : WSForm
    {

        /// <summary>
        /// Windows key-up message id, so the Escape check acts when the key is released rather than
        /// when it is pressed.
        /// </summary>
        private const int WM_KEYUP = 0x101;

        ContextMenuStrip ctxMenu;
        SymMovement mCtrl;
        /// <summary>
        /// Token this form shows. It stays 0 until SetText finds a non-null Args, and it keys the
        /// TsScripsData entry that OnLoad adds and OnClosing releases.
        /// </summary>
        int token;
        private IContainer components;

        public FrmSymlMovement()
        {
            InitializeComponent();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {

            // Escape closes the form on key up, and the message is still passed to the base
            // handler afterwards.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape) { this.Close(); }

            }

            return base.ProcessKeyPreview(ref m);

        }



        protected override void SetText()
        {

            Object o = Args;

            if (o != null)
            {
                // Args must hold a boxed int here, because a value of any other type makes this
                // cast throw.
                token = (int)o;
            }
        }

        /// <summary>
        /// Returns false in only two cases. In the first, the token is known, is not this form's,
        /// has a count of 4 or less and has symmove unset. In the second, the token is new and both
        /// SymbolMovement and the table size are below TotalBackLogTrades. Every other path returns
        /// true, some of them after a message box.
        /// </summary>
        public override bool Accept(object args)
        {

            if (args == null) { return false; }

            int token;


            // A failed parse leaves token at 0, which the next check turns into a true result.
            Int32.TryParse(args.ToString(), out token);


            if (FeatureMaster.TsScripsData == null || token <= 0) { return true; }

            if (FeatureMaster.TsScripsData.ContainsKey(token))
            {
                if (this.token == token) { return true; }
                // With a count of 4 this test fails and the check goes on to symmove, while at 5
                // the limit message is shown.
                if (FeatureMaster.TsScripsData[token].count > 4)
                {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                }
                else if (FeatureMaster.TsScripsData[token].symmove) { return true; }
            }
            else
            {
                if (FeatureMaster.SymbolMovement >= FeatureMaster.TotalBackLogTrades)
                {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return true;
                }
                else
                {
                    if (FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
                    {
                        return false;

                    }
                    else
                    {
                        ConfirmBox.Show("You have exceeded maximum number of Trade views");
                        return true;
                    }

                }
            }

            return false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Location and Size are restored in every branch, and only the window state differs
            // between them.
            if (Properties.Settings.Default.SymlMovementMaximised)
            {
                this.WindowState = FormWindowState.Maximized;

                this.Location = Properties.Settings.Default.SymlMovementWinLocation;
                this.Size = Properties.Settings.Default.SymlMovementWinSize;
            }
            else if (Properties.Settings.Default.SymlMovementMinimised)
            {
                this.WindowState = FormWindowState.Minimized;
                this.Location = Properties.Settings.Default.SymlMovementWinLocation;
                this.Size = Properties.Settings.Default.SymlMovementWinSize;
            }
            else
            {
                this.Location = Properties.Settings.Default.SymlMovementWinLocation;
                this.Size = Properties.Settings.Default.SymlMovementWinSize;
            }

            Screen[] screens = Screen.AllScreens;

            for (int count = 0; count < screens.Length; count++)
            {

                if (screens[count].Bounds.Contains(Properties.Settings.Default.SymlMovementWinLocation)
                    || count != screens.Length - 1)
                {
                    break;
                }
                else
                {
                    Properties.Settings.Default.Reset();
                    break;
                }
            }


            // Without the shared table no entry is made, so the control and menu are not created
            // and SymbolMovement is not incremented.
            if (FeatureMaster.TsScripsData == null) { return; }

            // An existing entry counts one more view. A new entry starts at count 1, but only
            // while the table holds fewer than TotalBackLogTrades tokens.
            if (FeatureMaster.TsScripsData.ContainsKey(token))
            {
                FeatureMaster.TsScripsData[token].count++;
                FeatureMaster.TsScripsData[token].symmove = true;
            }
            else
            {
                if (FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
                {
                    TBStruct scripData = new TBStruct();
                    scripData.symmove = true;
                    scripData.count = 1;
                    FeatureMaster.TsScripsData.Add(token, scripData);
                }
                else
                {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                    return;
                }
            }

            Text = Strings.Strings.Get("SYMBOLMOVEMENT");
            mCtrl = new SymMovement(token, true);
            mCtrl.Dock = DockStyle.Fill;

            InitCtxMenu();
            mCtrl.ContextMenuStrip = ctxMenu;

            Controls.Add(mCtrl);
            // Incremented only on this full path, while OnClosing decrements it whenever the
            // token's entry exists.
            FeatureMaster.SymbolMovement++;
        }

        private void FrmSymlMovement_FormClosing(object sender, FormClosingEventArgs e)
        {

            // For maximized and minimized windows RestoreBounds is stored, so the saved position
            // and size are the normal-state ones.
            if (this.WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.SymlMovementWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.SymlMovementWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.SymlMovementMaximised = true;
                Properties.Settings.Default.SymlMovementMinimised = false;
            }
            else if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.SymlMovementWinLocation = this.Location;
                Properties.Settings.Default.SymlMovementWinSize = this.Size;
                Properties.Settings.Default.SymlMovementMaximised = false;
                Properties.Settings.Default.SymlMovementMinimised = false;
            }
            else
            {
                Properties.Settings.Default.SymlMovementWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.SymlMovementWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.SymlMovementMaximised = false;
                Properties.Settings.Default.SymlMovementMinimised = true;
            }

            // Persists the values that OnLoad reads the next time this form is shown.
            Properties.Settings.Default.Save();
        }

        private void InitCtxMenu()
        {
            ctxMenu = new ContextMenuStrip();

            // The menu offers one item, and its handler uses mCtrl, which exists only after OnLoad
            // has got past the table checks.
            ToolStripMenuItem customize = new CMenuItem("CUSTOMIZE", "CUSTOMIZE", NullEventSource.Source);
            customize.Click += new EventHandler(this.customize_Click);
            ctxMenu.Items.Add(customize);
        }

        private void customize_Click(object sender, EventArgs e)
        {
            mCtrl.Tbl.Customize(mCtrl.Tm.CustomizeTable());
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            // Reverses the OnLoad registration: count falls by one and the entry is removed once
            // it reaches 0. For example, a single open view drops from 1 to 0 and frees the token.
            if (FeatureMaster.TsScripsData != null && FeatureMaster.TsScripsData.ContainsKey(token))
            {
                FeatureMaster.TsScripsData[token].count--;
                FeatureMaster.TsScripsData[token].symmove = false;
                if (FeatureMaster.TsScripsData[token].count <= 0)
                {
                    FeatureMaster.TsScripsData.Remove(token);
                }
                FeatureMaster.SymbolMovement--;
            }
            base.OnClosing(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides sizing and naming the form, this wires the FormClosing handler that saves window
        /// placement.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(464, 238);
            this.Name = "FrmSymlMovement";
            this.Text = "FrmSymlMovement";
            this.ResumeLayout(false);
            this.FormClosing += new FormClosingEventHandler(this.FrmSymlMovement_FormClosing);
        }
    }
}
