using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Core;

namespace Prog
{
    public partial class BLTimeSales
    {
        #region Component Designer generated code

        private IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.Font;
        }

        #endregion
    }
}
