/*
 * Lets the user choose and preview a .wav file for each of four sound events, and saves the
 * choices. The constructor copies the current Sound paths into four working fields. On Load, a
 * checkbox is ticked for each stored path that is not empty. After that, the checkbox, browse and
 * play handlers read and change only those fields. Save and Exit writes all four fields back to
 * Sound, calls SaveSoundFilePath and closes. The ThemeChanged handler registered in the
 * constructor is removed when the window handle is destroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.Drawing;

namespace Core
{
	public class FrmAlarm : WSForm
	{
		/// <summary>
		/// These fields hold the working paths for market open, market pre-close, alert and
		/// announcement. The checkbox handlers empty them, btnSound_Click replaces them, and
		/// btnPlay_Click and btnSave_Click read them.
		/// </summary>
		string _moSound;
		string _mpcSound;
		string _alSound;
		string _anSound;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private CCheckBox chkMOpen;
		private CCheckBox chkAT;
		private CCheckBox chkAA;
		private CGroupBox grpOptions;
		private System.Windows.Forms.Button btnSoundAA;
		private System.Windows.Forms.Button btnSoundAT;
		private System.Windows.Forms.Button btnSoundMOpen;
		private System.Windows.Forms.Button btnPlayAA;
		private System.Windows.Forms.Button btnPlayAT;
		private System.Windows.Forms.Button btnPlayMOpen;
		private System.Windows.Forms.Button btnPlayMPClose;
		private System.Windows.Forms.Button btnSoundMPClose;
		private CCheckBox chkMPClose;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.OpenFileDialog opndlgSound;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FrmAlarm()
		{
			// This call must run first, because it creates the buttons whose images are set below.
			InitializeComponent();

			this.Icon = Core.Res.Images.AppIcon;
			this.Text = Strings.Strings.Get("ALARM");

			btnPlayAA.Image = Images.Images.Get("PLAY");
			btnPlayAT.Image = Images.Images.Get("PLAY");
			btnPlayMOpen.Image = Images.Images.Get("PLAY");
			btnPlayMPClose.Image = Images.Images.Get("PLAY");

			// These are working copies, so edits stay local until Save writes them back. Cancel
			// just closes and discards them.
			_moSound = Sound.MarketOpenSound;
			_mpcSound = Sound.MarketPreCloseSound;
			_alSound = Sound.AlertSound;
			_anSound = Sound.AnnouncementSound;


			this.Load += new EventHandler(FrmAlarm_Load);
			// This registration is paired with the EventManager.Remove call in OnHandleDestroyed.
			EventManager.Add("ThemeChanged", new EventManager.CommandEventHandler(this.ThemeChanged));
		}

		private void ThemeChanged(object obj)
		{
			// Only the form's own background is recoloured; the child controls keep their colours.
			this.BackColor = Core.Table.Themes.Color1;
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Undoes the ThemeChanged registration made in the constructor.
			EventManager.Remove("ThemeChanged", new EventManager.CommandEventHandler(this.ThemeChanged));
			base.OnHandleDestroyed(e);
		}

		private void FrmAlarm_Load(object sender, EventArgs e)
		{
			// Tools > Configure > Alarm opens it at WindowsBound's size, given for the 6x13 font.
			Size = FontScaled(Size);
			SetCheckBoxStatus();
		}

		public override bool Accept(IEventSource eventSrc)
		{
			// Returns true for every event source, with no filtering.
			return true;
		}

		/// <summary>
		/// The designer leaves every checkbox unchecked and every play and browse button disabled.
		/// Checking a box here raises CheckedChanged, which enables its buttons; an empty stored
		/// path leaves them off. Only the two visible options are restored.
		/// </summary>
		private void SetCheckBoxStatus()
		{
			if (Sound.AlertSound.Equals("") == false)
			{
				chkAT.Checked = true;
			}

			if (Sound.AnnouncementSound.Equals("") == false)
			{
				chkAA.Checked = true;
			}
		}

		private void chkMOpen_CheckedChanged(object sender, EventArgs e)
		{
			btnPlayMOpen.Enabled  = chkMOpen.Checked;
			btnSoundMOpen.Enabled = chkMOpen.Checked;

			// Clearing the path means Save stores an empty string, which SetCheckBoxStatus reads
			// as "off" next time. Checking the box again does not bring the old path back.
			if (!chkMOpen.Checked)
			{
				_moSound = "";
			}
		}

		private void chkAT_CheckedChanged(object sender, EventArgs e)
		{
			btnPlayAT.Enabled  = chkAT.Checked;
			btnSoundAT.Enabled = chkAT.Checked;

			if (!chkAT.Checked)
			{
				_alSound = "";
			}
		}

		private void chkAA_CheckedChanged(object sender, EventArgs e)
		{
			btnPlayAA.Enabled  = chkAA.Checked;
			btnSoundAA.Enabled = chkAA.Checked;

			if (!chkAA.Checked)
			{
				_anSound = "";
			}
		}

		private void chkMPClose_CheckedChanged(object sender, EventArgs e)
		{
			btnPlayMPClose.Enabled  = chkMPClose.Checked;
			btnSoundMPClose.Enabled = chkMPClose.Checked;

			if (!chkMPClose.Checked)
			{
				_mpcSound = "";
			}
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// All four browse buttons share this handler, and it tells them apart by Name. The sender
		/// is cast to Button, so this handler must only be attached to Button controls.
		/// </summary>
		private void btnSound_Click(object sender, EventArgs e)
		{
			string sndFile = "";

			if (opndlgSound.ShowDialog() == DialogResult.OK)
			{
				sndFile = opndlgSound.FileName;
			}

			// A cancelled dialog leaves sndFile empty, which fails this test, so the previous path
			// is kept. The check is case-sensitive, so a name ending in ".WAV" is ignored too.
			Boolean bWavFile = sndFile.EndsWith(".wav");

			if (!bWavFile)
			{
				return;
			}

			string strBtnName = ((Button)sender).Name;

			// This matches on the designer's Name values. Renaming a button makes its click do
			// nothing.
			switch(strBtnName)
			{
				case "btnSoundMOpen":
					_moSound = sndFile;
					break;

				case "btnSoundMPClose":
					_mpcSound = sndFile;
					break;

				case "btnSoundAT":
					_alSound = sndFile;
					break;

				case "btnSoundAA":
					_anSound = sndFile;
					break;
			}
		}

		/// <summary>
		/// All four play buttons share this handler. A button Name that matches no case leaves
		/// strSndFile empty, so nothing plays.
		/// </summary>
		private void btnPlay_Click(object sender, EventArgs e)
		{
			string strBtnName = ((Button)sender).Name;
			string strSndFile = "";

			switch(strBtnName)
			{
				case "btnPlayMOpen":
					strSndFile = _moSound;
					break;

				case "btnPlayMPClose":
					strSndFile = _mpcSound;
					break;

				case "btnPlayAT":
					strSndFile = _alSound;
					break;

				case "btnPlayAA":
					strSndFile = _anSound;
					break;
			}

			// An empty path, from an unchecked or unset option, fails this test and plays nothing.
			Boolean bWavFile = strSndFile.EndsWith(".wav");

			if (!bWavFile)
			{
				return;
			}

			// Plays the working path rather than the saved one, so an unsaved choice can be heard
			// before Save.
			Sound.SoundEffect(strSndFile);
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// Copies the working fields into Sound before saving, so SaveSoundFilePath persists
			// what is currently shown in the form.
			Sound.MarketOpenSound     = _moSound;
			Sound.MarketPreCloseSound = _mpcSound;
			Sound.AlertSound          = _alSound;
			Sound.AnnouncementSound   = _anSound;

			// All four values are assigned before this call, so the hidden options are written
			// back unchanged.
			Sound.SaveSoundFilePath();

			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null here, and only
			// base.Dispose does any work.
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The market-open and pre-close checkboxes and their buttons are created with Visible set
		/// to false. They also sit at y 82 or lower, below the 71-pixel height of grpOptions. Only
		/// Alert Triggered and Announcement Arrived are shown. Both button kinds start disabled
		/// until their checkbox is ticked.
		/// </summary>
		[SuppressMessage("Microsoft.SecurityInternals", "CA9999:WeakDesignerAttribute", Justification = "Code Generated By Designer")]
		private void InitializeComponent()
		{
			this.chkMOpen = new CCheckBox();
			this.chkAT = new CCheckBox();
			this.chkAA = new CCheckBox();
			this.grpOptions = new CGroupBox();
			this.btnPlayMPClose = new System.Windows.Forms.Button();
			this.btnSoundMPClose = new System.Windows.Forms.Button();
			this.chkMPClose = new CCheckBox();
			this.btnPlayAA = new System.Windows.Forms.Button();
			this.btnPlayAT = new System.Windows.Forms.Button();
			this.btnPlayMOpen = new System.Windows.Forms.Button();
			this.btnSoundAA = new System.Windows.Forms.Button();
			this.btnSoundAT = new System.Windows.Forms.Button();
			this.btnSoundMOpen = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.opndlgSound = new System.Windows.Forms.OpenFileDialog();
			this.grpOptions.SuspendLayout();
			this.SuspendLayout();
			//
			// chkMOpen
			//
			this.chkMOpen.AutoSize = true;
			this.chkMOpen.Location = new System.Drawing.Point(8, 88);
			this.chkMOpen.Name = "chkMOpen";
			this.chkMOpen.Size = new System.Drawing.Size(87, 18);
			this.chkMOpen.TabIndex = 0;
			this.chkMOpen.Text = "Market Open";
			this.chkMOpen.UseVisualStyleBackColor = true;
			this.chkMOpen.Visible = false;
			this.chkMOpen.CheckedChanged += new System.EventHandler(this.chkMOpen_CheckedChanged);
			//
			// chkAT
			//
			this.chkAT.AutoSize = true;
			this.chkAT.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAT.Location = new System.Drawing.Point(8, 21);
			this.chkAT.Name = "chkAT";
			this.chkAT.Size = new System.Drawing.Size(111, 18);
			this.chkAT.TabIndex = 1;
			this.chkAT.Text = "Alert Triggered";
			this.chkAT.UseVisualStyleBackColor = true;
			this.chkAT.CheckedChanged += new System.EventHandler(this.chkAT_CheckedChanged);
			//
			// chkAA
			//
			this.chkAA.AutoSize = true;
			this.chkAA.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.chkAA.Location = new System.Drawing.Point(8, 46);
			this.chkAA.Name = "chkAA";
			this.chkAA.Size = new System.Drawing.Size(155, 18);
			this.chkAA.TabIndex = 2;
			this.chkAA.Text = "Announcement Arrived";
			this.chkAA.UseVisualStyleBackColor = true;
			this.chkAA.CheckedChanged += new System.EventHandler(this.chkAA_CheckedChanged);
			//
			// grpOptions
			//
			this.grpOptions.Controls.Add(this.btnPlayMPClose);
			this.grpOptions.Controls.Add(this.btnSoundMPClose);
			this.grpOptions.Controls.Add(this.chkMPClose);
			this.grpOptions.Controls.Add(this.btnPlayAA);
			this.grpOptions.Controls.Add(this.btnPlayAT);
			this.grpOptions.Controls.Add(this.btnPlayMOpen);
			this.grpOptions.Controls.Add(this.btnSoundAA);
			this.grpOptions.Controls.Add(this.btnSoundAT);
			this.grpOptions.Controls.Add(this.btnSoundMOpen);
			this.grpOptions.Controls.Add(this.chkAA);
			this.grpOptions.Controls.Add(this.chkAT);
			this.grpOptions.Controls.Add(this.chkMOpen);
			this.grpOptions.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.grpOptions.Location = new System.Drawing.Point(12, 12);
			this.grpOptions.Name = "grpOptions";
			this.grpOptions.Padding = new System.Windows.Forms.Padding(5);
			this.grpOptions.Size = new System.Drawing.Size(242, 71);
			this.grpOptions.TabIndex = 2;
			this.grpOptions.TabStop = false;
			this.grpOptions.Text = "Play sound when";
			//
			// btnPlayMPClose
			//
			this.btnPlayMPClose.Enabled = false;
			this.btnPlayMPClose.Location = new System.Drawing.Point(157, 107);
			this.btnPlayMPClose.Name = "btnPlayMPClose";
			this.btnPlayMPClose.Size = new System.Drawing.Size(29, 23);
			this.btnPlayMPClose.TabIndex = 11;
			this.btnPlayMPClose.Text = "►";
			this.btnPlayMPClose.UseVisualStyleBackColor = true;
			this.btnPlayMPClose.Visible = false;
			this.btnPlayMPClose.Click += new System.EventHandler(this.btnPlay_Click);
			//
			// btnSoundMPClose
			//
			this.btnSoundMPClose.AutoEllipsis = true;
			this.btnSoundMPClose.Enabled = false;
			this.btnSoundMPClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSoundMPClose.Location = new System.Drawing.Point(191, 107);
			this.btnSoundMPClose.Name = "btnSoundMPClose";
			this.btnSoundMPClose.Size = new System.Drawing.Size(29, 23);
			this.btnSoundMPClose.TabIndex = 10;
			this.btnSoundMPClose.Text = "...";
			this.btnSoundMPClose.UseVisualStyleBackColor = true;
			this.btnSoundMPClose.Visible = false;
			this.btnSoundMPClose.Click += new System.EventHandler(this.btnSound_Click);
			//
			// chkMPClose
			//
			this.chkMPClose.AutoSize = true;
			this.chkMPClose.Location = new System.Drawing.Point(7, 113);
			this.chkMPClose.Name = "chkMPClose";
			this.chkMPClose.Size = new System.Drawing.Size(108, 18);
			this.chkMPClose.TabIndex = 9;
			this.chkMPClose.Text = "Market Pre-Close";
			this.chkMPClose.UseVisualStyleBackColor = true;
			this.chkMPClose.Visible = false;
			this.chkMPClose.CheckedChanged += new System.EventHandler(this.chkMPClose_CheckedChanged);
			//
			// btnPlayAA
			//
			this.btnPlayAA.Enabled = false;
			this.btnPlayAA.Location = new System.Drawing.Point(173, 40);
			this.btnPlayAA.Name = "btnPlayAA";
			this.btnPlayAA.Size = new System.Drawing.Size(29, 23);
			this.btnPlayAA.TabIndex = 8;
			this.btnPlayAA.Text = "►";
			this.btnPlayAA.UseVisualStyleBackColor = true;
			this.btnPlayAA.Click += new System.EventHandler(this.btnPlay_Click);
			//
			// btnPlayAT
			//
			this.btnPlayAT.Enabled = false;
			this.btnPlayAT.Location = new System.Drawing.Point(173, 15);
			this.btnPlayAT.Name = "btnPlayAT";
			this.btnPlayAT.Size = new System.Drawing.Size(29, 23);
			this.btnPlayAT.TabIndex = 7;
			this.btnPlayAT.Text = "►";
			this.btnPlayAT.UseVisualStyleBackColor = true;
			this.btnPlayAT.Click += new System.EventHandler(this.btnPlay_Click);
			//
			// btnPlayMOpen
			//
			this.btnPlayMOpen.Enabled = false;
			this.btnPlayMOpen.Location = new System.Drawing.Point(157, 82);
			this.btnPlayMOpen.Name = "btnPlayMOpen";
			this.btnPlayMOpen.Size = new System.Drawing.Size(29, 23);
			this.btnPlayMOpen.TabIndex = 6;
			this.btnPlayMOpen.Text = "►";
			this.btnPlayMOpen.UseVisualStyleBackColor = true;
			this.btnPlayMOpen.Visible = false;
			this.btnPlayMOpen.Click += new System.EventHandler(this.btnPlay_Click);
			//
			// btnSoundAA
			//
			this.btnSoundAA.AutoEllipsis = true;
			this.btnSoundAA.Enabled = false;
			this.btnSoundAA.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSoundAA.Location = new System.Drawing.Point(207, 40);
			this.btnSoundAA.Name = "btnSoundAA";
			this.btnSoundAA.Size = new System.Drawing.Size(29, 23);
			this.btnSoundAA.TabIndex = 5;
			this.btnSoundAA.Text = "...";
			this.btnSoundAA.UseVisualStyleBackColor = true;
			this.btnSoundAA.Click += new System.EventHandler(this.btnSound_Click);
			//
			// btnSoundAT
			//
			this.btnSoundAT.AutoEllipsis = true;
			this.btnSoundAT.Enabled = false;
			this.btnSoundAT.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSoundAT.Location = new System.Drawing.Point(207, 15);
			this.btnSoundAT.Name = "btnSoundAT";
			this.btnSoundAT.Size = new System.Drawing.Size(29, 23);
			this.btnSoundAT.TabIndex = 4;
			this.btnSoundAT.Text = "...";
			this.btnSoundAT.UseVisualStyleBackColor = true;
			this.btnSoundAT.Click += new System.EventHandler(this.btnSound_Click);
			//
			// btnSoundMOpen
			//
			this.btnSoundMOpen.AutoEllipsis = true;
			this.btnSoundMOpen.Enabled = false;
			this.btnSoundMOpen.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSoundMOpen.Location = new System.Drawing.Point(191, 82);
			this.btnSoundMOpen.Name = "btnSoundMOpen";
			this.btnSoundMOpen.Size = new System.Drawing.Size(29, 23);
			this.btnSoundMOpen.TabIndex = 3;
			this.btnSoundMOpen.Text = "...";
			this.btnSoundMOpen.UseVisualStyleBackColor = true;
			this.btnSoundMOpen.Visible = false;
			this.btnSoundMOpen.Click += new System.EventHandler(this.btnSound_Click);
			//
			// btnSave
			//
			this.btnSave.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.Location = new System.Drawing.Point(43, 91);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(83, 23);
			this.btnSave.TabIndex = 3;
			this.btnSave.Text = "Save and Exit";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			//
			// btnCancel
			//
			this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnCancel.Location = new System.Drawing.Point(137, 91);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(83, 23);
			this.btnCancel.TabIndex = 4;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			//
			// opndlgSound
			//
			this.opndlgSound.DefaultExt = "*.wav";
			this.opndlgSound.Filter = "Wave File(*.wav)|*.wav";
			this.opndlgSound.InitialDirectory = "C:\\Windows\\Media";
			//
			// FrmAlarm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(265, 122);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.grpOptions);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmAlarm";
			this.Text = "Alarm";
			this.grpOptions.ResumeLayout(false);
			this.grpOptions.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
