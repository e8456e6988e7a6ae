/*
 * Moves the first control of the app frame's work panel into its own top-level window, and when
 * that window closes, returns it to the remembered parent if the work panel is still empty.
 * ShowPopout records the old parent in PrevParent, which the closing handler reads.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Core;
using Core.Res;

namespace Prog.WorkSpaces
{
	public partial class WorkspacePopout : Form
	{
		public Control PrevParent { get; set; }
		public WorkspacePopout()
		{
			InitializeComponent();
			Width = Screen.PrimaryScreen.WorkingArea.Width - 200;
			Height = Screen.PrimaryScreen.WorkingArea.Height - 200;
			FormClosing += WorkspacePopout_FormClosing;
		}

		private void WorkspacePopout_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (PrevParent == null || Controls.Count <= 0)
				return;
			// if the app frame already shows a workspace, this one is not moved back
			if (AppFrame.WorkPanel.Controls.Count > 0)
				return;
			Controls[0].Parent = PrevParent;
		}

		private void WorkspacePopout_Load(object sender, EventArgs e)
		{
			Icon = Core.Res.Images.AppIcon;
		}
		public static void ShowPopout()
		{
			WorkspacePopout pop = new WorkspacePopout();
			// The popout is already built here, so an empty work panel leaves it created but never
			// shown.
			if (AppFrame.WorkPanel.Controls.Count < 1)
				return;
			var wks = AppFrame.WorkPanel.Controls[0];
			pop.PrevParent = wks.Parent;
			wks.Parent = pop;
			// The tag is used as a lookup key; if the lookup gives null or empty, the raw tag goes
			// into the title instead.
			string title = wks.Tag == null ? "" : Strings.Strings.Get(wks.Tag.ToString());
			pop.Text = string.IsNullOrEmpty(title) ? "Workspace: " + wks.Tag : "Workspace: " + title;

			pop.Show(AppFrame.AppForm);

		}


	}
}
