/*
 * Shows the put-call ratio history for one symbol token in a PutCallHistory control that fills the
 * form. SetText reads the token from the first Args entry. OnLoad builds the control and titles
 * the window with the token's market name and ticker.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Core;
using Symbols ;
using Charting;
namespace Prog
{
	public class FrmPutCallHis : Core.WSForm
	{
		const int WM_KEYUP = 0x0101;
		private PutCallHistory _opthis;
		private System.ComponentModel.IContainer components;
		private int _tok;

		public FrmPutCallHis()
		{
			InitializeComponent();
		}
		protected override void SetText()
		{
			base.SetText();
			// This is a soft cast, so Args that are not an object array give token 0. A first
			// entry whose text is not an integer also gives 0, since TryParse writes 0 on failure.
			object[] args = Args as object[];
			if (args == null) {
				_tok = 0;
				return;
			}
			Int32.TryParse(args[0].ToString(), out _tok);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			_opthis = new PutCallHistory( _tok);
			this.Text = " PCR History  - " + Symbols.Symbols.MarketName(_tok) + "." + Symbols.Symbols.Ticker(_tok);
			_opthis.Dock = DockStyle.Fill;
			this.Controls.Add(_opthis);
		}

		public override bool Accept(object args)
		{
			return true;
		}

		public override bool Accept(Core.IEventSource src)
		{
			return true;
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
			this.Text = "FrmOptionHis";
		}
	}
}
