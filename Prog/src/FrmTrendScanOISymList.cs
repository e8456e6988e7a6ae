using System.Windows.Forms;

namespace Prog
{
	/// <summary>
	/// The trend scanner's open interest symbols (its Others tab's S.List button): each symbol that
	/// met an open interest condition, with the conditions and their times on hover, as the bullish
	/// and bearish lists show theirs.
	/// </summary>
	public class FrmTrendScanOISymList : Core.WSForm
	{
		private const int WM_KEYUP = 257;

		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			Text = Strings.Strings.Get("TRENDSCANOISYMLIST");
			Controls.Add(new TrendScanSymList(3) { Dock = DockStyle.Fill });
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
				Close();
			return base.ProcessKeyPreview(ref m);
		}

		public override bool Accept(object args)
		{
			return true;
		}
	}
}
