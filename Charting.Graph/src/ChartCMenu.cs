/*
 * Builds a chart's right-click menu and sends its order and popout clicks back to that chart.
 * MkMenu must run before any handler fires, because it stores the chart and menu that the handlers
 * read. Calling it again on the same instance replaces both, so menus built earlier then act on
 * the newest chart.
 */
namespace Charting.Graph
{
    using AppLogs;
    using Core;
    using System;
    using System.Windows.Forms;

    public class ChartCMenu
    {
        CCMenu _menu;
        Chart _chart;

        public ContextMenuStrip MkMenu(Chart chart)
        {
            _menu = new CCMenu();
            _chart = chart;

            // Buy and sell entries, with their separator, appear only if the order service is
            // valid when the menu is built; the check is not repeated when the menu opens.
            if (LoginManager.IsOMSValid)
            {
                ToolStripMenuItem buyorder = new ToolStripMenuItem("Buy Order") { Name = "Buy Order" };
                buyorder.Click += OnBuyOrder;
                _menu.Items.Add(buyorder);

                ToolStripMenuItem sellorder = new ToolStripMenuItem("Sell Order") { Name = "Sell Order" };
                sellorder.Click += OnSellOrder;
                _menu.Items.Add(sellorder);

                _menu.Items.Add(new ToolStripSeparator());
            }

            // Each submenu builder receives the chart, so its items act on this chart, and entries
            // show in the order they are added.
            _menu.Items.Add(new FileMenu().MakeMenu("FILE", _chart));
            _menu.Items.Add(new ViewMenu().MakeMenu("VIEW", _chart));
            _menu.Items.Add(new ToolsBox().MakeMenu("TOOLS", _chart));
            _menu.Items.Add(new ToolStripSeparator());
            _menu.Items.Add(new PriceStyle().MakeMenu("er_pricestyle", _chart));
            _menu.Items.Add(new ChartType().MakeMenu("ChartType", _chart));
            _menu.Items.Add(new ToolStripSeparator());
            _menu.Items.Add(new Indicators().MakeMenu("er_indicators", _chart));
            _menu.Items.Add(new LineStudies().MakeMenu("LineStudies", _chart));
            _menu.Items.Add(new ToolStripSeparator());

            var popout = new ToolStripMenuItem("Popout") { Name = "POPUP" };
            popout.Click += OnPopout;
            _menu.Items.Add(popout);

            _menu.Opening += menu_Opening;

            return _menu;
        }

        void OnPopout(object sender, EventArgs e)
        {
            // Sector charts are identified by name and other charts by token; the selection is
            // published under the MAINCHART event.
            EventManager.Invoke("MAINCHART", (_chart.IsSector) ? (object)new Controls.ChartSelection(_chart._name) : new Controls.ChartSelection(_chart.Token));
        }

        void OnBuyOrder(object sender, EventArgs e)
        {
            _chart.OnBuyOrder();
        }

        void OnSellOrder(object sender, EventArgs e)
        {
            _chart.OnSellOrder();
        }
        void menu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            try
            {
                var tsmis = ((CCMenu)sender).Items;
            }
            catch (Exception ex) { Logs.Write(ex); }
        }
    }
}
