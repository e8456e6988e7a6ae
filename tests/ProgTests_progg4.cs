using Prog.Alertmanager;
using Xunit;

namespace Tests
{
    public class ProgTests_progg4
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
    }
}
