/*
 * Hosts a BoardMeetings control that fills the window, and keeps the window's position, size and
 * maximised or minimised state in application settings between sessions. OnLoad applies the saved
 * state, and falls back to the defaults when the saved location is on no current screen. The
 * FormClosing handler writes the state back and saves it. Releasing Escape anywhere in the window
 * closes it, which runs that same save path.
 */
using System;
using System.Windows.Forms;
using Core;
using System.Drawing;
using Prog.Properties;

namespace Prog
{
	public class FrmBoardMeeting : WSForm 
	{
		private System.ComponentModel.IContainer components;
		private const int WM_KEYUP = 0x101;
		private TabPage tbFC;
		private TabPage tpTom;
		private System.Windows.Forms.Timer timer1;
	
		public FrmBoardMeeting()
		{
			InitializeComponent();
			BoardMeetings bm = new BoardMeetings();
			bm.Dock = DockStyle.Fill;
			// This replaces the fixed title set in InitializeComponent, so it must come after that
			// call.
			this.Text = Strings.Strings.Get("BOARDMEETINGS");
			this.Controls.Add(bm);
		}
		
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if(Properties.Settings.Default.BoardMeetingMaximised)
			{
				this.WindowState = FormWindowState.Maximized;
				this.Location = Properties.Settings.Default.BoardMeetingWinLocation;
				this.Size = Properties.Settings.Default.BoardMeetingWinSize;
			}
			else if(Properties.Settings.Default.BoardMeetingMinimised)
			{
				this.WindowState = FormWindowState.Minimized;
				this.Location = Properties.Settings.Default.BoardMeetingWinLocation;
				this.Size = Properties.Settings.Default.BoardMeetingWinSize;
			}
			else
			{
				this.Location = Properties.Settings.Default.BoardMeetingWinLocation;
				this.Size = Properties.Settings.Default.BoardMeetingWinSize;
			}
			// The saved top-left corner is checked against each screen. If the last screen is
			// reached with no match, Reset restores every setting in this settings class, not only
			// the window ones, and the default bounds are applied. With two screens and a point on
			// neither, this happens at i = 1.
			Screen[] sc = Screen.AllScreens;
			for(int i=0; i<sc.Length; i++)
			{
				if(sc[i].Bounds.Contains(Properties.Settings.Default.BoardMeetingWinLocation))
				{
					break;
				}
				if(i != sc.Length -1)
				{
					continue;
				}
				Properties.Settings.Default.Reset();
				this.Location = Properties.Settings.Default.BoardMeetingWinLocation;
				this.Size = Properties.Settings.Default.BoardMeetingWinSize;
				break;
			}
		}

        /// <summary>
        /// A maximised or minimised window stores RestoreBounds, because Location and Size then
        /// describe that window rather than the normal bounds OnLoad restores.
        /// </summary>
        private void FrmBoardMeeting_FormClosing(object sender, FormClosingEventArgs e)
		{
            if (WindowState == FormWindowState.Maximized)
            {
                Properties.Settings.Default.BoardMeetingWinLocation = RestoreBounds.Location;
                Properties.Settings.Default.BoardMeetingWinSize = RestoreBounds.Size;
                Properties.Settings.Default.BoardMeetingMaximised = true;
                Properties.Settings.Default.BoardMeetingMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.BoardMeetingWinLocation = this.Location;
                Properties.Settings.Default.BoardMeetingWinSize = this.Size;
                Properties.Settings.Default.BoardMeetingMaximised = false;
                Properties.Settings.Default.BoardMeetingMinimised = false;
            }
            else
            {
                Properties.Settings.Default.BoardMeetingWinLocation = this.RestoreBounds.Location;
                Properties.Settings.Default.BoardMeetingWinSize = this.RestoreBounds.Size;
                Properties.Settings.Default.BoardMeetingMaximised = false;
                Properties.Settings.Default.BoardMeetingMinimised = true;
            }
            Properties.Settings.Default.Save();
		}
		
		/// <summary>
		/// Called for key messages bound for child controls, so Escape closes the window whichever
		/// control has focus. The window closes on key up, and the
		/// message still goes on to the base handler.
		/// </summary>
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if(m.Msg == WM_KEYUP)
			{
				// For key messages, WParam carries the virtual key code.
				if (m.WParam.ToInt32() == (int)Keys.Escape) 
				{
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}
		
		/// <summary>
		/// Both overloads accept any source or argument without checking it.
		/// </summary>
		public override bool Accept(IEventSource src)
		{
			return true;
		}
		
		public override bool Accept(Object args)
		{
			return true;
		}

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			// components owns timer1, so disposing it also disposes the timer.
			if (disposing && components != null) 
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tbFC = new System.Windows.Forms.TabPage();
			this.tpTom = new System.Windows.Forms.TabPage();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// tbFC
			// 
			this.tbFC.Location = new System.Drawing.Point(4, 20);
			this.tbFC.Name = "tbFC";
			this.tbFC.Padding = new System.Windows.Forms.Padding(3);
			this.tbFC.Size = new System.Drawing.Size(368, 206);
			this.tbFC.TabIndex = 0;
			this.tbFC.Text = "ForthComing";
			this.tbFC.UseVisualStyleBackColor = true;
			// 
			// tpTom
			// 
			this.tpTom.Location = new System.Drawing.Point(4, 20);
			this.tpTom.Name = "tpTom";
			this.tpTom.Padding = new System.Windows.Forms.Padding(3);
			this.tpTom.Size = new System.Drawing.Size(368, 206);
			this.tpTom.TabIndex = 1;
			this.tpTom.Text = "Tomorrow";
			this.tpTom.UseVisualStyleBackColor = true;
			// 
			// timer1
			// 
			this.timer1.Interval = 120000;
			// 
			// FrmBoardMeeting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(764, 423);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "FrmBoardMeeting";
			this.Text = "Board Meetings";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmBoardMeeting_FormClosing);
			this.ResumeLayout(false);

		}
	}
}
