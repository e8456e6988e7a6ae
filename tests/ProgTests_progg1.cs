using System.Collections.Generic;
using System.Windows.Forms;
using Core;
using Prog;
using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    public class ProgTests_progg1
    {
        /// <summary>
        /// Set Alert: the symbol the window was opened for, with the type, criterion and value
        /// chosen, is saved into the alert manager's list that the alert timer checks.
        /// </summary>
        [Fact]
        public void AnAlertSavedInTheAlertWindowJoinsTheAlertManagerWithItsCondition()
        {
            TestMaster.Load();
            UC.BrokerMarket = new List<int> { 1 };
            using (var window = new FrmAlert { Args = TestMaster.Reliance })
            {
                window.Show();
                ((ComboBox)window.Controls.Find("cboType", true)[0]).SelectedIndex = (int)AlertType.TargetPrice;
                ((ComboBox)window.Controls.Find("cboCriteria", true)[0]).SelectedIndex = (int)AlertCriteria.LessThan;
                window.Controls.Find("txtBoxAlertValue", true)[0].Text = "2480.5";
                ((Button)window.Controls.Find("buttonSave", true)[0]).PerformClick();

                // The alert manager is internal to Prog: its list is read as the timer reads it.
                var alerts = (List<Alert>)typeof(Alert).Assembly.GetType("Prog.Alertmanager.AlertManager").GetProperty("Alerts").GetValue(null);
                var alert = window.localAlert;
                Assert.Contains(alert, alerts);
                alerts.Remove(alert);
                Assert.Equal(TestMaster.Reliance, alert.Token);
                Assert.Equal(AlertType.TargetPrice, alert.Type);
                Assert.Equal(AlertCriteria.LessThan, alert.Criteria);
                Assert.Equal(2480.5, alert.Value);
            }
        }

        /// <summary>
        /// Only Buyers/Sellers: a scrip with bids and no offers goes in the first table, one with
        /// offers and no bids in the second, and one with both, or neither, in no table.
        /// </summary>
        [Fact]
        public void OnlyBuyersAndSellersSplitsScripsByTheSideThatHasQuantity()
        {
            TestMaster.Load();
            Core.Table.Themes.LoadTheme(0);
            int onlyBuyers = 2000201, onlySellers = 2000202, both = 2000203, none = 2000204;
            Data.Symbol.SymbolBATotal(onlyBuyers, 150000, 0);
            Data.Symbol.SymbolBATotal(onlySellers, 0, 90000);
            Data.Symbol.SymbolBATotal(both, 500, 700);
            Data.Symbol.SymbolBATotal(none, 0, 0);
            using (var scan = new OnlyBuyersSellers())
            {
                Assert.Equal(0, scan.TableOf(onlyBuyers));
                Assert.Equal(1, scan.TableOf(onlySellers));
                Assert.Equal(-1, scan.TableOf(both));
                Assert.Equal(-1, scan.TableOf(none));
            }
        }
    }
}
