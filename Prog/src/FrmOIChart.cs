/*
 * Hosts an open-interest chart for one option symbol. SetText unpacks five Args entries into the
 * token, number, name, selection list and expiry fields. OnLoad then builds the title from them
 * and fills the form with an OptChart. Escape on key-up closes the window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using STOCKCHARTXLib;
namespace Prog
{
	public class FrmOIChart : Core.WSForm
	{
		private System.ComponentModel.IContainer components;
		const int WM_KEYUP = 0x0101;
		string _oname;
		int _optn;
		int _otok;
		private System.Collections.Generic.List<int> _seltab ;
		/// <summary>
		/// Passed to OptChart as its change flag. It is false here, while FrmOptionChart passes
		/// true under an "OI Change" title.
		/// </summary>
		bool Isoichg =false;
		string _expdt;

		protected override void SetText()
		{
			object[] args = (object[])Args;
			if (args == null) {
				return;
			}
			if (args.Length < 5) {
				return;
			}
			// These are direct casts, so each slot must hold exactly the boxed type (an int at
			// index 0, for example) or the cast throws.
			_otok = (int)args[0];
			_optn = (int)args[1];
			_oname = (string)args[2];
			_seltab = (System.Collections.Generic.List<int>)args[3];
			_expdt = (string)args[4];
		}
		public sealed override string Text {
			get { return base.Text; }
			set { base.Text = value; }
		}
		public override bool Accept(object args)
		{
			return true;
		}

		protected override void OnLoad(EventArgs e) {
			base.OnLoad(e);
			Text = " " + _expdt + " OI for " + _oname;
			OptChart oi = new OptChart( _otok , _optn , _oname , _seltab , Isoichg , _expdt);
			oi.Dock = DockStyle.Fill;
			this.Controls.Add(oi);
			this.Activate();
		}
		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP) {
				if (m.WParam.ToInt32() == (int)Keys.Escape) {
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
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
			this.Text = "FrmOIChart";
		}
	}
}
