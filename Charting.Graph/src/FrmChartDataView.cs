/*
 * Shows a window that hosts a ChartDataView over an array of symbol data, titled with a localized
 * label followed by the ticker name. The constructors only store the data, name and scale
 * precision. The view itself is built in OnLoad, so a form created without data opens empty.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Charting.ChartData;
using Core;
using Strings;
namespace Charting.Graph
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506")]
	public class FrmChartDataView : WSForm
	{
		private readonly SymbolData[] sdata;
        private readonly String Ticker = null;
        private AxStockChartX axStockChartX1;
        private readonly int sp;
		public FrmChartDataView()
		{
		}
        
        /// <summary>
        /// Leaves the scale precision at its default of zero.
        /// </summary>
        public FrmChartDataView( SymbolData[] sd, String name ) {
            sdata = sd;
            Ticker = name;
        }

        public FrmChartDataView(SymbolData[] sd, String name, int scalePrecision)
        {
            this.sp = scalePrecision;
            sdata = sd;
            Ticker = name;
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad (e);
            // The parameterless constructor leaves sdata null, so no view is added in that case.
            if (sdata == null) { return; }

            ChartDataView c = new ChartDataView( sdata, sp );
            c.ToolBarVisible = true;
            c.Dock = DockStyle.Fill;
            String datastring = Strings.Strings.Get( "DATAVIEW" );
            this.Text = datastring + " - " + Ticker;
            this.Size = new Size(530,450);
            this.Controls.Add(c);
        }

        /// <summary>
        /// Returns true for any tag without inspecting it.
        /// </summary>
        public override bool Accept(object tag)
        {
            return true;
        }
        protected override void SetText() { }

        #region Windows Form Designer generated code
		private void InitializeComponent()
		{
            this.axStockChartX1 = new AxSTOCKCHARTXLib.AxStockChartX();
            ((System.ComponentModel.ISupportInitialize)(this.axStockChartX1)).BeginInit();
            this.SuspendLayout();
            // 
            // axStockChartX1
            // 
            this.axStockChartX1.Enabled = true;
            this.axStockChartX1.Location = new System.Drawing.Point(0, 0);
            this.axStockChartX1.Name = "axStockChartX1";
            this.axStockChartX1.TabIndex = 0;
            // 
            // FrmChartDataView
            // 
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "FrmChartDataView";
            ((System.ComponentModel.ISupportInitialize)(this.axStockChartX1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
    }
}
