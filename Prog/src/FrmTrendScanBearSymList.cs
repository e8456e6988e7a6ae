/*
 * Shows a trend scan symbol list, built with the value 2, filling the form under the bear symbol
 * list title, and closes the form when Escape is released.
 */
using System;
using System.Windows.Forms;
using Prog;

namespace Prog
{
	public partial class FrmTrendScanBearSymList : Core.WSForm
	{
		public FrmTrendScanBearSymList()
		{
			InitializeComponent();
		}

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// FrmTrendScanBullSymList passes 1 here, and apart from the title the two forms are
			// otherwise alike.
			TrendScanSymList TS = new TrendScanSymList(2);
			TS.Dock = DockStyle.Fill;
			Text = Strings.Strings.Get("TRENDSCANBEARSYMLIST");
			Controls.Add(TS);
		}

		private const int WM_KEYUP = 257;
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
				if (m.WParam.ToInt32() == (int)Keys.Escape)
					Close();
			}

			return base.ProcessKeyPreview(ref m);
		}

		public override bool Accept(object args)
		{
			return true;
		}
	}
}
