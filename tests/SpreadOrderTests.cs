using System.IO;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    public partial class MeltaLorTests
    {
        /// <summary>
        /// A calendar spread of the made-up market's master, as Spread Watch's Spread Order opens
        /// its ticket (FrmSpreadOrderEntry: FrmOrder's buy ticket for the contract): named on the
        /// ticket, sent under its exchange token and listed by the broker.
        /// </summary>
        [Fact]
        public void ASpreadContractsOrderIsAcceptedAndListed()
        {
            SignIn();
            MarketScrip();
            var spread = File.ReadAllLines(Path.Combine(Market, "dataserver", "IM", "1.MasterMx.txt")).Select(r => r.Split('|'))
                .First(f => f.Length > 22 && int.Parse(f[1]) / 100000 == 27);
            string name = null;
            var boxes = Answering(() =>
            {
                var ticket = new MeltaLor.FrmSpreadOrderEntry();
                ticket.Show();
                ticket.SetParams(int.Parse(spread[1]));
                name = Symbols.Symbols.Name(int.Parse(spread[1]));
                Find(ticket, "txtQty").Text = "1";
                Find(ticket, "txtPrice").Text = "1";
                ((Button) Find(ticket, "btnSubmit")).PerformClick();
            });
            Assert.StartsWith("Order placed successfully", boxes.Last());
            Assert.Equal(spread[4], name);
            Assert.Equal("NSE_FO|" + spread[15], OrderBook()[0].Rows[0].Cells["instrument_token"].Value);
        }
    }
}
