using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Core;
using Prog.WorkSpaces;
using Xunit;

namespace Tests
{
    public class ChartLayoutTests
    {
        // The bounds of a control in the coordinates of one of its ancestors.
        static Rectangle In(Control control, Control ancestor)
        {
            var bounds = control.Bounds;
            for (var c = control.Parent; c != ancestor; c = c.Parent)
                bounds.Offset(c.Left, c.Top);
            return bounds;
        }

        /// <summary>
        /// In the Multi Charts (4) workspace, at the main window's size, each chart's plot lies in
        /// its pane beside a narrow tool strip, and the period and indicator strip lies inside the
        /// top panel that shows it.
        /// </summary>
        [Fact]
        public void TheChartsOfAWorkspaceShowTheirPlotAndPeriodStripInTheirPanes()
        {
            var domain = AppDomain.CreateDomain("ChartLayoutTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserName = "ChartLayoutTests";
                LoginManager.Entitlement = 5;
                LoginManager.LoadAppData();
                LoginManager.UserProduct = LoginManager.SystemProduct;
                TestMaster.Load();
                Core.Table.Themes.LoadTheme(0);
                // Left of the screen, away from the pointer: an empty chart's info bar throws at a
                // mouse move.
                using (var form = new Form { Size = new Size(1016, 560), StartPosition = FormStartPosition.Manual, Location = new Point(-1100, 0) })
                {
                    var workspace = new MultiCharts4 { Dock = DockStyle.Fill };
                    form.Controls.Add(workspace);
                    form.Show();
                    var found = new List<string>();
                    // Mono moves a window when the display answers, so the layout is waited for.
                    for (int i = 0; i < 100 && (i < 10 || found.Any(f => f != "ok")); i++)
                    {
                        Application.DoEvents();
                        Thread.Sleep(30);
                        found = workspace.Controls.Find("pnlHost", true).Select(host =>
                        {
                            var chart = host.Parent;
                            while (!(chart is global::Charting.Graph.Chart)) chart = chart.Parent;
                            var left = chart.Controls.Find("tspnlLeft", true)[0];
                            var strip = chart.Controls.Find("tsDataTools", true)[0];
                            var plot = In(host, chart);
                            return left.Width < 40 && plot.Left >= left.Right && plot.Right <= chart.ClientSize.Width && plot.Width > chart.Width / 2 &&
                                   strip.Top >= 0 && strip.Bottom <= strip.Parent.Height ? "ok" : chart.Size + " " + left.Bounds + " " + plot + " " + strip.Bounds;
                        }).ToList();
                    }
                    AppDomain.CurrentDomain.SetData("found", found.ToArray());
                }
            });
            Assert.Equal(new[] { "ok", "ok", "ok", "ok" }, (string[])domain.GetData("found"));
        }
    }
}
