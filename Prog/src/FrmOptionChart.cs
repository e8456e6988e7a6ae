/*
 * Hosts an open-interest change chart for one option symbol. SetText unpacks five Args entries
 * into the token, number, name, selection list and expiry. OnLoad uses them for the title and for
 * a form-filling OptChart built with the change flag set to true.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using STOCKCHARTXLib;
namespace Prog
{
	public class FrmOptionChart : Core.WSForm
	{
		private System.ComponentModel.IContainer components;
		const int WM_KEYUP = 0x0101;
		string _oname;
		int _optn;
		int _otok;
		private System.Collections.Generic.List<int> _seltab;
		bool Isoichg = true;
		string _expdt;

		protected override void SetText()
		{
			object[] args = (object[])Args;
			if (args == null) {
				return;
			}
			// A null Args or fewer than five entries leaves the fields at their defaults (0 and
			// null), and OnLoad still passes those to OptChart.
			if (args.Length < 5) {
				return;
			}
			_otok = (int)args[0];
			_optn = (int)args[1];
			_oname = (string)args[2];
			_seltab = (System.Collections.Generic.List<int>)args[3];
			_expdt = (string)args[4];
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			this.Text = " " + _expdt + " OI Change for " + _oname;
			OptChart oi = new OptChart( _otok , _optn , _oname , _seltab , Isoichg , _expdt);
			oi.Dock = DockStyle.Fill;
			this.Controls.Add(oi);
			this.Activate();
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			// Escape closes on key-up, and the base handler still gets the message.
			if (m.Msg == WM_KEYUP) {
				if (m.WParam.ToInt32() == (int)Keys.Escape) {
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}
		/// <summary>
		/// Returns true for any argument and changes nothing.
		/// </summary>
		public override bool Accept(object args)
		{
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				 components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Text = "FrmOptionChart";
		}
	}
}
