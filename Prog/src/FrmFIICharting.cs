/*
 * Shows a FIICharting control docked to fill the form, titled from the FIIACTIVITIES string. On
 * load the form moves to a fixed screen point, and releasing Escape closes it.
 */
using System;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Strings;
using Prog.Properties;
using Symbols;
using Core;
using Controls;

namespace Prog
{
    public partial class FrmFIICharting : WSForm
    {
        /// <summary>
        /// Windows message id for a key release; ProcessKeyPreview compares each previewed message
        /// against it.
        /// </summary>
        const int WM_KEYUP = 257;

        /// <summary>
        /// Created in the constructor after InitializeComponent and added to this form's Controls,
        /// so it is disposed along with the form.
        /// </summary>
        readonly FIICharting CBD;

        public FrmFIICharting()
        {
            InitializeComponent();
            Text = Strings.Strings.Get("FIIACTIVITIES");
            CBD = new FIICharting();
            CBD.Dock = DockStyle.Fill;            
            Controls.Add(CBD);            
            new SecCmenu();            
        }

        private System.Drawing.Point CalculateChildFormLocation() {
            var parentSize = Settings.Default.FIIActivitiesWinSize;
            var parentLocation = Settings.Default.FIIActivitiesWinLocation;

            var parentWidth = parentSize.Width;
            var parentHeight = parentSize.Height;

            var childWidth = CBD.Width;
            var childHeight = CBD.Height;

            var parentX = parentLocation.X;
            var parentY = parentLocation.Y;

            var childX = parentX+parentSize.Width;
            var childY = parentY + parentSize.Height;

            // If the child form goes off the right side of the parent, slide it to the left so it fits
            if (childX + childWidth > parentX + parentWidth) {
                childX = parentX + parentWidth - childWidth;
            }

            // If the child form goes off the bottom of the parent, slide it up so it fits
            if (childY + childHeight > parentY + parentHeight) {
                childY = parentY + parentHeight - childHeight;
            }            

            return new System.Drawing.Point(childX, childY);
        }

        /// <summary>
        /// Returns true for any args value, null included.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }

        /// <summary>
        /// Escape closes the window on key release.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Acting on key-up rather than key-down means Close runs once per release, not again
            // on auto-repeat.
            if (m.Msg == WM_KEYUP)
            {
                //Keys
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            // Control still reaches the base preview after Close, so the key-up is not consumed
            // here.
            return base.ProcessKeyPreview(ref m);        
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Set after base.OnLoad, so this point replaces any Location assigned by Load
            // handlers.
            Location = new System.Drawing.Point(543, 19);
        }

        private void FrmFIICharting_FormClosing(Object sender, FormClosingEventArgs e)
        {
            // RestoreBounds holds the normal-state bounds, which differ from Location while the
            // form is minimized or maximized.
            Location = RestoreBounds.Location;
        }
    }
}
