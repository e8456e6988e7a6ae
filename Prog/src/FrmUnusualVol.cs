/*
 * Hosts an UnusualVol control either unfiltered or limited to one watch list's tokens, and keeps
 * the window's location, size and maximised or minimised state across sessions in application
 * settings. SetText takes an object[] with the token list at index 0 and the watch-list name at
 * index 1. OnLoad picks the control's constructor from whether a name arrived, then restores the
 * saved geometry. FormClosing writes the geometry back and saves it. Escape on key-up closes the
 * form, and each activation calls the control's tbl_gotfocus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace Prog
{
	/// <summary>
	/// Summary description for FrmUnusualVol.
	/// </summary>
	public class FrmUnusualVol : WSForm
	{
		#region Members
        /// <summary>
        /// Windows message code sent when a key is released.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

		/// <summary>
		/// Empty means no watch list, which sends OnLoad down the unfiltered path.
		/// </summary>
		private string _wlName = "";
		private UnusualVol _suv;
	    private List<int> _token;
		private System.ComponentModel.IContainer components;
		
		protected override void SetText() 
		{
			var args = Args as object[]; 
			// Missing or short arguments leave _wlName empty and _token null, so the form shows
			// the unfiltered list.
			if (args == null)
				return;
			if (args.Length < 2) 
				return; 
			_wlName = args[1].ToString();
            // The direct cast throws InvalidCastException if args[0] is not a List<int>.
            _token = (List<int>) args[0];
		}
		#endregion
		#region Constructor
		public FrmUnusualVol()
		{
			InitializeComponent();
		}
		#endregion
		#region Methods
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (_wlName == "") 
            {
                Text = Strings.Strings.Get("UNUSUALVOL");
                _suv = new UnusualVol(true);
            }
            else
            {
                _suv = new UnusualVol(_token, _wlName);
                Text = Strings.Strings.Get("UNUSUALVOL") + " [WatchList - " + _wlName + "]";
            }
        	_suv.Dock = DockStyle.Fill;
			_suv.ToolBarVisible = false;
            Controls.Add(_suv);
	        // Maximised is tested first, so if both saved flags were true the window opens
	        // maximised.
	        if (Prog.Properties.Settings.Default.UnusualMaximised)
	        {
                WindowState = FormWindowState.Maximized;
                Location = Prog.Properties.Settings.Default.UnusualWinLocation;
                Size = Prog.Properties.Settings.Default.UnusualWinSize;
	        }
	        else if (Prog.Properties.Settings.Default.UnusualMinimised)
	        {
                WindowState = FormWindowState.Minimized;
                Location = Prog.Properties.Settings.Default.UnusualWinLocation;
                Size = Prog.Properties.Settings.Default.UnusualWinSize;
	        }
	        else
	        {
                Location = Prog.Properties.Settings.Default.UnusualWinLocation;
                Size = Prog.Properties.Settings.Default.UnusualWinSize;
	        }
            // Checks the saved location against each screen in turn: the loop stops at the first
            // screen containing it, and settings are reset only when the last screen also fails.
            // For example, with two screens and the point only on the second, the first pass
            // neither matches nor is last, and the second pass matches and breaks.
            var ss = Screen.AllScreens;
            for (var i = 0; i < ss.Length; i++)
	        {
                if (i == ss.Length - 1 && !ss[i].Bounds.Contains(Prog.Properties.Settings.Default.UnusualWinLocation))
                {
                    // Reset restores every setting in this settings class to its default, not only
                    // the window ones; the geometry already applied to this form stays as it is.
                    Prog.Properties.Settings.Default.Reset();
                    return;
                }
                if(ss[i].Bounds.Contains(Prog.Properties.Settings.Default.UnusualWinLocation))
                    break;
	        }
        }
        #endregion

        #region Overrides
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape on key-up closes the window. The message still goes on to
            // the base handler.
            if (m.Msg == WM_KEYUP)
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            return base.ProcessKeyPreview(ref m);
        }

		public override bool Accept( object args )
		{
			return ( true );
		}

	    private void FrmUnusualVol_FormClosing( object sender, FormClosingEventArgs e )
	    {
            // While maximised or minimised, RestoreBounds holds the normal-state bounds, so those
            // are saved instead of the full-screen or taskbar size.
            if (WindowState == FormWindowState.Maximized)
            {
                Prog.Properties.Settings.Default.UnusualWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.UnusualWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.UnusualMaximised = true;
                Prog.Properties.Settings.Default.UnusualMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                // In the normal state the current Location and Size are already the bounds to
                // keep.
                Prog.Properties.Settings.Default.UnusualWinLocation = Location;
                Prog.Properties.Settings.Default.UnusualWinSize = Size;
                Prog.Properties.Settings.Default.UnusualMaximised = false;
                Prog.Properties.Settings.Default.UnusualMinimised = false;
            }
            else
            {
                Prog.Properties.Settings.Default.UnusualWinLocation = RestoreBounds.Location;
                Prog.Properties.Settings.Default.UnusualWinSize = RestoreBounds.Size;
                Prog.Properties.Settings.Default.UnusualMaximised = false;
                Prog.Properties.Settings.Default.UnusualMinimised = true; 
            }
            // Without Save the values changed above would not be persisted.
            Prog.Properties.Settings.Default.Save();
	    }
		#endregion 

		private void FrmUnusualVol_Activated(object sender, EventArgs e)
		{
            // Called with null sender and arguments each time the form becomes active.
            _suv.tbl_gotfocus(null,null);
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FrmUnusualVol
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 261);
			this.Name = "FrmUnusualVol";
			this.Text = "FrmUnusualVol";
			this.Activated += new System.EventHandler(this.FrmUnusualVol_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUnusualVol_FormClosing);
			this.ResumeLayout(false);

		}
		#endregion
    }
}
