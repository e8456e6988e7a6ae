/*
 * Shows a form titled from the "GROSSDELDATA" string that hosts a full-size control drawing a
 * white background with two black axis lines. The form reads a DataTable from its arguments in
 * SetText and passes it to the control in OnLoad, so the table reaches the control only if SetText
 * has run before OnLoad.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
	public class FrmTsscharting : WSForm
	{
		#region Members
		private Tsscharting GDA;
		private DataTable dt;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Constructor
		public FrmTsscharting()
		{
			InitializeComponent();
		}
		#endregion
		#region Members
		/// <summary>
		/// Accepts any argument.
		/// </summary>
		public override bool Accept( object args )
		{
			return ( true );
		}

		protected override void SetText()
		{
			base.SetText();
			// The 'as' cast leaves dt null when Args is not a DataTable, and the control is then
			// built with a null table.
			dt = Args as System.Data.DataTable;
		}
		#endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Strings.Strings.Get("GROSSDELDATA");
			// Built here rather than in the constructor so that it receives the table read in
			// SetText.
			GDA = new Tsscharting(dt);
			// Fill docking together with the control's ResizeRedraw makes the axes redraw at the
			// new size whenever the form is resized.
			GDA.Dock= DockStyle.Fill;
            Controls.Add(GDA);
        }

        #region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// FrmTsscharting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(292, 266);
			this.MaximizeBox = false;
			this.Name = "FrmTsscharting";
			this.Text = "FrmTsscharting";
			this.ResumeLayout(false);

		}
		#endregion
	}

	public class Tsscharting:System.Windows.Forms.UserControl
	{
		#region Members
		private DataTable datatab;
		private System.ComponentModel.IContainer components;
		#endregion
		#region Constructor
		public Tsscharting()
		{
			InitializeComponent();
			// The axis positions depend on Width and Height, so any resize must repaint the whole
			// client area.
			ResizeRedraw = true;
		}
		public Tsscharting(DataTable dt)
		{
			InitializeComponent();
			ResizeRedraw = true;
			datatab=new DataTable();
			// Keeps a reference to the caller's table.
			datatab=dt;

		}
		#endregion

		#region PaintEvent
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics grfx = e.Graphics;
			grfx.FillRectangle(Brushes.White, ClientRectangle);
			// Vertical axis at x = 40, from y = 20 to 20 pixels above the bottom; at the 721x294
			// design size it runs from (40,20) to (40,274).
			grfx.DrawLine(Pens.Black, 40, 20, 40, Height - 20);
			// Horizontal axis along that same bottom line, from the vertical axis to the right
			// edge.
			grfx.DrawLine(Pens.Black, 40, Height - 20, Width, Height - 20);
		} 
		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// Tsscharting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "Tsscharting";
			this.Size = new System.Drawing.Size(721, 294);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
