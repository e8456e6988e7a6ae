/*
 * Hosts one Yrtap control that fills a fixed-size window titled from the ONEYRTAP string. The
 * token, issector and indx values come from the issec constructor or from SetText parsing Args,
 * and OnLoad uses them to choose which Yrtap constructor to call. Releasing Escape closes the
 * form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Controls
{
	public class Frmyrtap : WSForm
	{
		public string indx = "";
		Yrtap YRT;
		int token;
		public int issector;
		const int WM_KEYUP = 0x101;
		private IContainer components;

		public Frmyrtap()
		{
			//
			// The InitializeComponent() call is required for Windows Forms designer support.
			//
			InitializeComponent();
		}

		protected override bool ProcessKeyPreview(ref Message m)
		{
			if (m.Msg == WM_KEYUP)
			{
				if (m.WParam.ToInt32() == (int)Keys.Escape)
				{
					this.Close();
				}
			}
			return base.ProcessKeyPreview(ref m);
		}

		public Frmyrtap(int issec)
		{
			InitializeComponent();
			issector = issec;
		}

		public override bool Accept(object args)
		{
			return true;
		}

		protected override void SetText()
		{
			string[] param = (string[])Args;

			if (param == null) return;

			// Two elements give token then issector, so {"12","1"} sets token 12 and issector 1;
			// int.Parse throws on non-numeric text.
			if (param.Length == 2)
				{
					token = int.Parse(param[0]);
					issector = int.Parse(param[1]);
				}

			// With three elements the first is kept as indx text and the second as issector; the
			// third is not read.
			if (param.Length == 3)
			{
				issector = int.Parse(param[1]);
				indx = param[0];
			}

		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			this.Text = Strings.Strings.Get("ONEYRTAP");

			// YRT is created only for issector 1 or 0. The 0 case also passes indx, and token
			// stays 0 unless a two-element Args set it.
			if (issector == 1)
			{
				YRT = new Yrtap(token, issector);
			}

			if (issector == 0)
			{
				YRT = new Yrtap(token, issector, indx);
			}
			YRT.Dock = DockStyle.Fill;
			this.Controls.Add(YRT);
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			//
			// Frmyrtap
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 264);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "Frmyrtap";
			this.Text = "Frmyrtap";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
