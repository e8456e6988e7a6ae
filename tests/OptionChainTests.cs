/*
 * Builds a one-underlying master inside its own application domain and hosts an option chain for
 * that underlying on a form. It records the feed's on-demand token list while the form is shown
 * and again after the form is disposed. The lists come back through the domain's data slot, since
 * the callback runs in the other domain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    public class OptionChainTests
    {
        /// <summary>
        /// The option chain of an underlying, opened alone, subscribes its options with the feed
        /// (which streams subscribed tokens only), and releases them when it closes.
        /// </summary>
        [Fact]
        public void AnOptionChainSubscribesItsOptionsUntilItCloses()
        {
            // A separate domain keeps the static login settings and symbol master set here away
            // from other tests, and it is unloaded at the end.
            var domain = AppDomain.CreateDomain("OptionChainTests", null, AppDomain.CurrentDomain.SetupInformation);
            domain.DoCallBack(() =>
            {
                LoginManager.UserProduct = LoginManager.SystemProduct;
                LoginManager.Entitlement = 3;
                LoginManager.Exchanges = new[] { "1,NSE,20240315,A,c,f,d" };
                UC.ActiveMarket = new List<int> { 1 };
                UC.SegmentSubscriptionList = new List<int> { 1, 2 };
                // an underlying and its call and put of one strike, in the master's '|' layout
                Symbols.Symbols.DoInit(new[] { "",
                    "1|1002885|0|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|C|EQ|0|1|XX|0|N|E|1|2885|EQT|1|0|0.05|INE002A01018|EQ|RELIANCE-EQ\r\n" +
                    "5|1035101|1002885|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|D|XX|2500|250|CE|20991230|N|S|2|35101|EQT|3|1|0.05||OPTSTK|RELIANCE99DEC2500CE\r\n" +
                    "6|1035102|1002885|RELIANCE|RELIANCE INDUSTRIES LTD|NSE|D|XX|2500|250|PE|20991230|N|S|2|35102|EQT|3|1|0.05||OPTSTK|RELIANCE99DEC2500PE\r\n",
                    "", "" }, 1);
                Core.Table.Themes.LoadTheme(0);
                var found = new List<int[]>();
                using (var host = new Form())
                {
                    host.Controls.Add(new Prog.Option(1002885, 1, "RELIANCE") { Dock = DockStyle.Fill });
                    host.Show();
                    // Sorted, since the test expects the call and put tokens 1035101 and 1035102
                    // in ascending order, whatever order the chain subscribed them in.
                    found.Add(WL.BList.OnDemandTokensList().OrderBy(t => t).ToArray());
                }
                // Read after the using block has disposed the host and its chain, when the list is
                // expected to be empty.
                found.Add(WL.BList.OnDemandTokensList().ToArray());
                AppDomain.CurrentDomain.SetData("found", found.ToArray());
            });
            var subscribed = (int[][])domain.GetData("found");
            Assert.Equal(new[] { 1035101, 1035102 }, subscribed[0]);
            Assert.Empty(subscribed[1]);
            AppDomain.Unload(domain);
        }
    }
}
