using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Prog
{
    public partial class FrmBlt
    {
        private IContainer components;

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // FrmBlt
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 264);
            Name = "FrmBlt";
            Text = @"Trade Back Log";
            ResumeLayout(false);
        }

        #region Windows Form Designer generated code
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        #endregion
    }
}
