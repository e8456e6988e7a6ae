/*
 * Pushes a list of Fibonacci level settings to a named chart object: the list is kept for objects
 * "7" and "15", the level count is set, then each level's value and color are written and the
 * chart redrawn.
 */
#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0051
#pragma warning disable IDE0060

namespace Charting.Graph 
{
    using System.Collections.Generic;

    partial class Chart
    {
        private void FibonacciRetSettings()
        {
            Core.WorkSpace.Manager.Create("Charting.Graph", "FrmFibonacciRetSet", new object[] { this, this._objectName }, new System.Drawing.Size(165, 375));
        }

        internal void DrawFibonacciRetracement(List<FibonacciRetacementData> fibonacci, string objectName)
        {
            // Other object names are still drawn below but their list is not kept in a field.
            switch (objectName)
            {
                case "7":
                    this._fibonaccilines = fibonacci;
                    break;
                case "15":
                    this._fibonacciexpansionlines = fibonacci;
                    break;
            }
            var val = (short)fibonacci.Count;
            this._objectName = objectName;

            // The level count is set on the control before any per-level value or color is
            // written.
            this._chart.Control.set_FiboRetracementLevelCount(this._objectName, val);

            foreach (var f in fibonacci)
            {
                short index = (short)f.Index;

                // For object "7" the percent is inverted: 38.2 gives 1 - 0.382 = 0.618; other
                // objects get 0.382 directly.
                double value = (objectName == "7" ? 1 - f.Fpercent / 100 : f.Fpercent / 100);

                this._chart.Control.set_FiboRetracementLevelValue(this._objectName, index, value);

                this._chart.Control.set_FiboRetracementLevelColor(this._objectName, index, (uint)f.FColor);
            }
            this._chart.UpdateChart();
        }
    }
}

#pragma warning restore IDE1006 // Naming Styles
#pragma warning restore IDE0051
#pragma warning restore IDE0060
