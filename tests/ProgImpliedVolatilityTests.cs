using System.Threading.Tasks;
using Prog;
using Xunit;

namespace Tests
{
    public class ProgImpliedVolatilityTests
    {
        [Fact]
        public void ImpliedVolatilityGivesBackTheVolatilityThatPricedTheOption()
        {
            // S 42, X 40, 73.05 days (T = 73.05 / 365.25 = 0.2), r 10%, sigma 20%:
            // d1 = (ln 1.05 + 0.12 * 0.2) / (0.2 * sqrt 0.2) = 0.8138, d2 = 0.7244,
            // call = 42 N(d1) - 40 e^-0.02 N(d2) = 3.2524, put = 40 e^-0.02 N(-d2) - 42 N(-d1) = 0.4603.
            // The search stops once its bracket is narrower than 0.0005.
            Assert.Equal(0.20, ImpliedVolatilityCalc.GetImpliedVolatility(42, 40, 0.10, 73.05, 3.2524, 0, 0), 3);
            Assert.Equal(0.20, ImpliedVolatilityCalc.GetImpliedVolatility(42, 40, 0.10, 73.05, 0.4603, 0, 1), 3);
            // A dividend yield of 10% makes the carry r - q nil: d1 = (ln 1.05 + 0.02 * 0.2) /
            // (0.2 * sqrt 0.2) = 0.5902, d2 = 0.5008, call = (42 N(d1) - 40 N(d2)) e^-0.02 = 2.6217.
            Assert.Equal(0.20, ImpliedVolatilityCalc.GetImpliedVolatility(42, 40, 0.10, 73.05, 2.6217, 0.10, 0), 3);
            // A negative input, or a premium above the underlying that no volatility reaches, has
            // no volatility: 0 (for the premium, the search doubled its guess without end).
            Assert.Equal(0, ImpliedVolatilityCalc.GetImpliedVolatility(42, 40, 0.10, 73.05, -1, 0, 0));
            var search = Task.Run(() => ImpliedVolatilityCalc.GetImpliedVolatility(42, 40, 0.10, 73.05, 50, 0, 0));
            Assert.True(search.Wait(10000) && search.Result == 0);
        }
    }
}
