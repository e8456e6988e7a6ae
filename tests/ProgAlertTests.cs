using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    public class ProgAlertTests
    {
        /// <summary>
        /// The alert manager's timer checks each active alert against the symbol's traded price as
        /// the feed leaves it (prices in paise): an alert fires once its condition holds, and
        /// not while it does not, a strict bound not on the bound itself.
        /// </summary>
        [Fact]
        public void APriceAlertFiresWhenItsConditionIsMetAndNotBefore()
        {
            TestMaster.Load();
            int tok = TestMaster.Reliance;
            var above = new Alert(tok, AlertType.TargetPrice, AlertCriteria.GreaterThan, 2520, AlertExpiry.EndOfDay, "");
            var atOrBelow = new Alert(tok, AlertType.TargetPrice, AlertCriteria.LessThanOrEqual, 2500, AlertExpiry.EndOfDay, "");

            Data.Symbol.PostTrades(tok, 34215, 251025, 10, 5000);
            Assert.False(above.CheckOccurance());
            Assert.False(atOrBelow.CheckOccurance());

            Data.Symbol.PostTrades(tok, 34216, 252000, 10, 5010);
            Assert.False(above.CheckOccurance());

            Data.Symbol.PostTrades(tok, 34217, 252050, 10, 5020);
            Assert.True(above.CheckOccurance());
            Assert.Equal(2520.5, above.LastTriggeredValue);

            Data.Symbol.PostTrades(tok, 34218, 250000, 10, 5030);
            Assert.True(atOrBelow.CheckOccurance());
            Assert.Equal(2500, atOrBelow.LastTriggeredValue);
        }

        /// <summary>
        /// A loss% alert fires on a fall from the close larger than its value, and not on a rise.
        /// </summary>
        [Fact]
        public void ALossPercentAlertFiresOnAFallAndNotOnARise()
        {
            TestMaster.Load();
            int tok = TestMaster.Reliance;
            int close = Data.Symbol.GetSymbolClose(tok);
            var loss = new Alert(tok, AlertType.PriceLossPc, AlertCriteria.GreaterThan, 2, AlertExpiry.EndOfDay, "");
            try
            {
                Data.Symbol.SymbolClose(tok, 250000);
                Data.Symbol.PostTrades(tok, 34220, 257500, 10, 5040);
                Assert.False(loss.CheckOccurance());

                Data.Symbol.PostTrades(tok, 34221, 243750, 10, 5050);
                Assert.True(loss.CheckOccurance());
                Assert.Equal(2.5, loss.LastTriggeredValue);
            }
            finally { Data.Symbol.SymbolClose(tok, close); }
        }
    
        /// <summary>
        /// The order calculator walks the open depth as the feed leaves it: a buy of a quantity is
        /// priced at the asks, a sell at the bids, whole levels first and the rest at the next,
        /// and a buy's quantity for an amount is counted at the asks.
        /// </summary>
        [Fact]
        public void TheOrderCalculatorPricesABuyAtTheAsksAndASellAtTheBids()
        {
            TestMaster.Load();
            int tok = TestMaster.Reliance;
            using (var form = new Form())
            {
                var oc = new Prog.OrderCalculator.OrderCalculator(tok);
                form.Controls.Add(oc);
                form.Show();

                // 'P': token, time, five bids then five asks as price in paise, quantity, orders.
                var fields = new int[36];
                fields[0] = tok;
                for (int level = 0; level < 10; level++)
                {
                    fields[2 + 3 * level] = level < 5 ? 1000 - 5 * level : 1005 + 5 * (level - 5);
                    fields[3 + 3 * level] = 100 + level;
                    fields[4 + 3 * level] = 1;
                }
                var frame = new MemoryStream();
                frame.WriteByte((byte)'P');
                foreach (int v in fields)
                    frame.Write(BitConverter.GetBytes(v), 0, 4);
                Data.DataParse.PutData(frame.ToArray());
                for (int i = 0; i < 100 && Data.MBP.Value(tok, 0, "MASKPRICE") != "10.05"; i++)
                    Thread.Sleep(50);

                Func<string, Control> find = name => oc.Controls.Find(name, true)[0];
                ((ComboBox)find("cboType")).SelectedIndex = 1;
                find("txtTQuantity").Text = "150";
                ((Button)find("btnQCalculate")).PerformClick();
                // 105 at 10.05 and 45 at 10.10.
                Assert.Equal(1509.75.ToString("N2"), find("lblAmt").Text);

                ((RadioButton)find("rdoSell")).Checked = true;
                find("txtTQuantity").Text = "150";
                ((Button)find("btnQCalculate")).PerformClick();
                // 100 at 10.00 and 50 at 9.95.
                Assert.Equal(1497.5.ToString("N2"), find("lblAmt").Text);

                // A buy's quantity for an amount walks the asks too: 105 at 10.05 cost 1055.25,
                // and the 454.50 left buys 45 at 10.10.
                ((ComboBox)find("cboType")).SelectedIndex = 0;
                ((RadioButton)find("rdoBuy")).Checked = true;
                find("txtTAmount").Text = 1509.75.ToString();
                ((Button)find("btnACalculate")).PerformClick();
                Assert.Equal("150", find("lblQty").Text);
            }
        }
    }
}
