/*
 * Displays a stock chart ActiveX control that fills the form's entire client area. The control's
 * initial settings come from a state blob stored in the form's resources under
 * "axStockChartX1.OcxState".
 */
using AxSTOCKCHARTXLib;
using System.ComponentModel;
using System.Windows.Forms;

namespace Charting.Graph
{
    public class Form1 : Form
    {

        #region Variables

        IContainer components = null;
        /// <summary>
        /// Docked to fill the form, so it resizes along with the window.
        /// </summary>
        AxStockChartX axStockChartX1;

        #endregion Variables

        #region Constructor

        public Form1()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Tool Parameters

        /// <summary>
        /// Receives the control's series selection event arguments and currently does nothing with
        /// them.
        /// </summary>
        private void axStockChartX1_SelectSeries(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_SelectSeriesEvent e)
        {
          
        }

        #endregion Tool Parameters

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned here, so only the base class disposal does any work.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.axStockChartX1 = new AxSTOCKCHARTXLib.AxStockChartX();
            ((System.ComponentModel.ISupportInitialize)(this.axStockChartX1)).BeginInit();
            this.SuspendLayout();
            // 
            // axStockChartX1
            // 
            this.axStockChartX1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axStockChartX1.Enabled = true;
            this.axStockChartX1.Location = new System.Drawing.Point(0, 0);
            this.axStockChartX1.Name = "axStockChartX1";
            this.axStockChartX1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axStockChartX1.OcxState")));
            this.axStockChartX1.Size = new System.Drawing.Size(284, 261);
            this.axStockChartX1.TabIndex = 0;
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Controls.Add(this.axStockChartX1);
            this.Name = "Form1";
            ((System.ComponentModel.ISupportInitialize)(this.axStockChartX1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
