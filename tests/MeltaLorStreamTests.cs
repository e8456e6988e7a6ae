using System;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the broker stand-in (see MeltaLorTests) sends besides its REST answers: the order
    /// updates of the portfolio stream the sign-in connects to, and the circuit limits of its full
    /// quote, which the DPR window shows.
    /// </summary>
    public partial class MeltaLorTests
    {
        /// <summary>
        /// Pumps the window messages until done holds, for at most ten seconds.
        /// </summary>
        static void Until(Func<bool> done)
        {
            var end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        [Fact]
        public void AMarketOrdersCompletionReachesTheAlertLogAndTheOpenOrderBook()
        {
            SignIn();
            var scrip = MarketScrip();
            var log = (ListBox) Opened<MeltaLor.FrmAlertLog>(TradeFactory.ShowAlertLog, null).Controls[0];
            Until(() => log.Items.Cast<string>().Any(m => m.EndsWith("WebSocket connection opened.......")));
            var book = OrderBook();
            Assert.Empty(Orders(book[1]));

            // placed from elsewhere (another of the user's terminals), so only the stream tells of it
            new UpstoxClient.Api.OrderApi().PlaceOrder(new UpstoxClient.Model.PlaceOrderRequest(10, UpstoxClient.Model.PlaceOrderRequest.ProductEnum.D,
                UpstoxClient.Model.PlaceOrderRequest.ValidityEnum.DAY, 0, null, MeltaLor.Helper.GetInstruemntToken(scrip.Key),
                UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum.MARKET, UpstoxClient.Model.PlaceOrderRequest.TransactionTypeEnum.BUY), TradeFactory.apiVersion);
            Until(() => Orders(book[1]).Length > 0);
            Assert.Equal("BUY 10", string.Join(" ", Orders(book[1]).Single().Split(' ').Take(2)));
            Assert.Contains(log.Items.Cast<string>(), m => m.Contains("Status: complete for MARKET order BUY of " + scrip.Value + "(NSE)"));

            // the broker closes the stream normally (a Close frame, code 1000): the sign-in's
            // stream connects again, and a later order still reaches the book
            var stream = typeof(BrokerApi.Server).GetField("_stream", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(_broker);
            var sockets = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, System.IO.Stream>>) stream.GetType()
                .GetField("_clients", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(stream);
            lock (sockets)
                foreach (var socket in sockets)
                    socket.Value.Write(new byte[] { 0x88, 2, 0x03, 0xE8 }, 0, 4);
            Until(() => log.Items.Cast<string>().Count(m => m.EndsWith("WebSocket connection opened.......")) == 2);
            new UpstoxClient.Api.OrderApi().PlaceOrder(new UpstoxClient.Model.PlaceOrderRequest(5, UpstoxClient.Model.PlaceOrderRequest.ProductEnum.D,
                UpstoxClient.Model.PlaceOrderRequest.ValidityEnum.DAY, 0, null, MeltaLor.Helper.GetInstruemntToken(scrip.Key),
                UpstoxClient.Model.PlaceOrderRequest.OrderTypeEnum.MARKET, UpstoxClient.Model.PlaceOrderRequest.TransactionTypeEnum.BUY), TradeFactory.apiVersion);
            Until(() => Orders(book[1]).Length > 1);
            Assert.Equal(2, Orders(book[1]).Length);
        }

        [Fact]
        public void TheDprWindowShowsTheBandEitherWayOfThePreviousClose()
        {
            SignIn();
            MarketScrip();
            // ECHO's price band is 5 %, its previous close 200.00 (stubs/data)
            LoginManager.LastTokenSelected = Symbols.Symbols.scriptoken("ECHO");
            var dpr = new Prog.FrmCTXDprval();
            dpr.Show();
            dpr.Accept(null);
            var band = dpr.Controls.Find("lbldpr", true).Single();
            Until(() => band.Text != "");
            Assert.Equal("190.00-210.00", band.Text);
        }
    }
}
