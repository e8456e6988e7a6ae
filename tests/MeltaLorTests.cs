using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The order plug-in as the program joins it: TradeFactory loads MeltaLor.dll from the
    /// program's folder (the runner's), signs in against the broker stand-in (stubs/BrokerApi),
    /// started in-process on a free port of this machine, and opens the windows; the modal boxes
    /// the windows raise are answered as a user would.
    /// </summary>
    public partial class MeltaLorTests : IDisposable
    {
        private readonly BrokerApi.Server _broker;

        public MeltaLorTests()
        {
            _broker = new BrokerApi.Server(DataLayerTests.FreePort(), 100000m);
            _broker.Start();
            UpstoxClient.Client.Configuration.Default.BasePath = _broker.BaseUrl;
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                form.Close();
            _broker.Dispose();
        }

        /// <summary>
        /// As the program signs in: the plug-in is loaded, the broker's sign-in dialog hands back
        /// a code for the client, and the token exchange opens the session.
        /// </summary>
        void SignIn()
        {
            TestMaster.Load();
            Core.Table.Themes.LoadTheme(0);
            Assert.True(TradeFactory.Init(OmsVendor.Selnetra));
            const string redirect = "http://127.0.0.1/callback";
            var dialog = (HttpWebRequest) WebRequest.Create(_broker.BaseUrl + "/login/authorization/dialog?client_id=AB1234&redirect_uri=" + Uri.EscapeDataString(redirect));
            dialog.AllowAutoRedirect = false;
            string code;
            using (var answer = dialog.GetResponse())
                code = answer.Headers["Location"].Split(new[] { "code=" }, StringSplitOptions.None)[1];
            TradeFactory.Token(TradeFactory.apiVersion, code, "AB1234", "secret", redirect, "authorization_code");
            Assert.True(TradeFactory.isLoginSuccess);
        }

        /// <summary>
        /// The open (upper) and finished (lower) grids of the order book, hosted as the trader
        /// workspace hosts it.
        /// </summary>
        static DataGridView[] OrderBook()
        {
            var book = TradeFactory.GetOrderBookUserControl();
            var host = new Form();
            book.Dock = DockStyle.Fill;
            host.Controls.Add(book);
            host.Show();
            return new[] { (DataGridView) Find(book, "dataGridViewOrderBook"), (DataGridView) Find(book, "datagridviewTraded") };
        }

        static string[] Orders(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells["transaction_type"].Value + " " + r.Cells["quantity"].Value + " @ " + r.Cells["price"].Value + " " + r.Cells["status"].Value)
                .ToArray();
        }

        /// <summary>
        /// A buy of 10 at 2500 through the buy window (F1) the program opens for the scrip (a
        /// limit order under the last price stays open at the broker); the boxes it raised.
        /// </summary>
        static List<string> Buy()
        {
            return Answering(() =>
            {
                TradeFactory.BuyOrder(TestMaster.Reliance);
                var ticket = Application.OpenForms.OfType<MeltaLor.FrmOrder>().Single();
                Find(ticket, "txtQty").Text = "10";
                Find(ticket, "txtPrice").Text = "2500";
                ((Button) Find(ticket, "btnSubmit")).PerformClick();
            });
        }

        [Fact]
        public void AnOrderPlacedIsListedByTheOrderBookAndACancelRemovesIt()
        {
            SignIn();
            Assert.StartsWith("Order placed successfully", Buy().Last());
            var book = OrderBook();
            Assert.Equal(new[] { "BUY 10 @ 2500.00 open" }, Orders(book[0]));

            Answering(() => book[0].ContextMenuStrip.Items["Cancel"].PerformClick());
            Assert.Empty(Orders(book[0]));
            Assert.Equal(new[] { "BUY 10 @ 2500.00 cancelled" }, Orders(book[1]));

            // Detail, asked for the cancelled order and then, its window still open, for an open
            // stop-loss order of an option of the made-up market, shows the option's; Modify opens
            // on it with its order type
            MarketScrip();
            Assert.StartsWith("Order placed successfully", Answering(() =>
            {
                TradeFactory.BuyOrder(2000031);
                var ticket = Application.OpenForms.OfType<MeltaLor.FrmOrder>().Single();
                ((ComboBox) Find(ticket, "cboOrderType")).SelectedItem = "SL";
                Find(ticket, "txtQty").Text = "10";
                Find(ticket, "txtPrice").Text = "1.1";
                Find(ticket, "txtTrgPrice").Text = "1";
                ((Button) Find(ticket, "btnSubmit")).PerformClick();
            }).Last());
            book = OrderBook();
            var ids = book.Select(grid => grid.Rows[0].Cells["order_id"].Value + "").ToArray();
            TradeFactory.ShowOrderDetails(ids[1]);
            TradeFactory.ShowOrderDetails(ids[0]);
            var details = (DataGridView) Find(Application.OpenForms.OfType<MeltaLor.FrmOrderDetails>().Single(), "_dataGridViewOrderDetails");
            Assert.Equal(new[] { ids[0] }, details.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["order_id"].Value + "").Distinct());
            book[0].Rows[0].Selected = true;
            Answering(() => book[0].ContextMenuStrip.Items["Modify"].PerformClick());
            var modify = Application.OpenForms.OfType<MeltaLor.FrmModifyOrder>().Single();
            Assert.Equal("SL", ((ComboBox) Find(modify, "cboOrderType")).SelectedItem);
        }

        /// <summary>
        /// The buy window (F1) shows a typed quantity and price whole: under Mono too, each box's
        /// text ends where its spin buttons begin and has room for the figures.
        /// </summary>
        [Fact]
        public void TheOrderWindowShowsTheTypedQuantityAndPriceWhole()
        {
            SignIn();
            TradeFactory.BuyOrder(TestMaster.Reliance);
            var ticket = Application.OpenForms.OfType<MeltaLor.FrmOrder>().Single();
            Find(ticket, "txtQty").Text = "123456";
            Find(ticket, "txtPrice").Text = "1001.50";
            Assert.All(new[] { "txtQty", "txtPrice" }, name =>
            {
                var box = Find(ticket, name);
                var text = box.Controls.OfType<TextBox>().Single();
                Assert.True(text.Right <= box.Controls.Cast<Control>().Single(c => c != text).Left, name);
                Assert.True(TextRenderer.MeasureText(text.Text, text.Font).Width <= text.Width, name);
            });
        }

        [Fact]
        public void TheModifyFormRefusesAnEmptyQuantity()
        {
            SignIn();
            Assert.StartsWith("Order placed successfully", Buy().Last());
            // The preference "new order screen" (the last of the 25 order preferences) opens
            // FrmNewModifyorder.
            string preference = Store.Get("Order Preference");
            Store.Insert("Order Preference", "0,0,,True,False,0,,1,0,,1,0,0,,True,0,0,True,True,True,True,0,0,False,True");
            try
            {
                var book = OrderBook();
                Answering(() => book[0].ContextMenuStrip.Items["Modify"].PerformClick());
                var modify = Application.OpenForms.OfType<MeltaLor.FrmNewModifyorder>().Single();
                Assert.Single(modify.Controls.Find("txtQty", true));
                Find(modify, "txtQty").Text = "0";
                var boxes = Answering(() => ((Button) Find(modify, "btnSubmit")).PerformClick());
                Assert.Equal(new[] { "Please fill the quantity..." }, boxes);
                Assert.False(modify.IsDisposed);
                Assert.Equal(new[] { "BUY 10 @ 2500.00 open" }, Orders(OrderBook()[0]));
            }
            finally
            {
                Store.Insert("Order Preference", preference);
            }
        }

        /// <summary>
        /// Once the broker takes the session's token back, the profile check that the program
        /// runs says so, and an order is refused with the broker's own message.
        /// </summary>
        [Fact]
        public void ASessionTheBrokerTookBackIsRefused()
        {
            SignIn();
            Assert.True(TradeFactory.GetProfile(TradeFactory.apiVersion));
            new UpstoxClient.Api.LoginApi().Logout(TradeFactory.apiVersion);
            try
            {
                Assert.False(TradeFactory.GetProfile(TradeFactory.apiVersion));
                Assert.Equal("Failed: Invalid token used to access API", Buy().Last());
            }
            finally
            {
                LoginManager.ProfileStatusCode = 200;
            }
        }

        /// <summary>
        /// The control of that name; the last one.
        /// </summary>
        static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).Last();
        }

        /// <summary>
        /// Runs the action, answering each modal box it raises with its OK or Yes button; the
        /// boxes' messages, in order.
        /// </summary>
        static List<string> Answering(Action action)
        {
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.DialogResult == DialogResult.None).ToList())
                {
                    texts.Add(string.Join(" ", Descendants(box).OfType<Label>().Select(l => l.Text.Trim()).Where(t => t != "")));
                    var yes = Descendants(box).OfType<Button>().FirstOrDefault(b => b.Visible && (b.DialogResult == DialogResult.OK || b.DialogResult == DialogResult.Yes));
                    box.DialogResult = yes != null ? yes.DialogResult : DialogResult.Yes;
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Dispose();
            }
            return texts;
        }

        static IEnumerable<Control> Descendants(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c)));
        }
    }
}
