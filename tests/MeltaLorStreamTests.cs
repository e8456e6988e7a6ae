using System;
using System.Linq;
using System.Windows.Forms;
using Core;
using Xunit;

namespace Tests
{
    /// <summary>
    /// What the broker stand-in (see MeltaLorTests) sends besides its REST answers: the circuit
    /// limits of its full quote, which the DPR window shows.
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
