using System;
using System.Reflection;
using System.Windows.Forms;
using Prog;
using Xunit;

namespace Tests
{
    public class ProgOptionsTests
    {
        private static T Field<T>(OptionsCalculator calc, string name)
        {
            return (T)typeof(OptionsCalculator).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(calc);
        }

        // Types the inputs into the calculator's boxes and presses Calculate.
        private static void Calculate(OptionsCalculator calc, string spot, string strike, string days, string rate, string volatility)
        {
            Field<TextBox>(calc, "txtSPrice").Text = spot;
            Field<TextBox>(calc, "txtXPrice").Text = strike;
            Field<TextBox>(calc, "txtETime").Text = days;
            Field<TextBox>(calc, "txtIRate").Text = rate;
            Field<TextBox>(calc, "txtVolatility").Text = volatility;
            Field<TextBox>(calc, "txtDividend").Text = "0";
            typeof(OptionsCalculator).GetMethod("button1_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(calc, new object[] { null, EventArgs.Empty });
        }

        private static double Box(OptionsCalculator calc, string name)
        {
            return double.Parse(Field<TextBox>(calc, name).Text);
        }

        [Fact]
        public void BlackScholesPricesAndDeltasMatchTheHandWorkedValues()
        {
            // S 42, X 40, 73 days (T = 0.2), r 10%, sigma 20%: d1 = (ln 1.05 + 0.12 * 0.2) / (0.2 * sqrt 0.2)
            // = 0.8138, d2 = 0.7244, N(d1) = 0.7921, N(d2) = 0.7656; call = 42 * 0.7921 - 40 * e^-0.02 * 0.7656
            // = 3.25, put = call - 42 + 40 * e^-0.02 = 0.46.
            var calc = new OptionsCalculator();
            Calculate(calc, "42", "40", "73", "10", "20");
            Assert.Equal(3.25, Box(calc, "txtCall"));
            Assert.Equal(0.46, Box(calc, "txtPut"));
            Assert.Equal(0.7921, Box(calc, "txtDelta"));
            Assert.Equal(-0.2079, Box(calc, "txtDeltaPut"));
        }

        /// <summary>
        /// The "-" the calculator puts in the volatility box when the scanner has no figure: Calculate
        /// shows the format message and no prices, rather than pricing at zero volatility. The
        /// variance panel's Calculate leaves a mistyped volatility aside.
        /// </summary>
        [Fact]
        public void AVolatilityThatIsNotANumberPricesNothing()
        {
            var calc = new OptionsCalculator();
            Calculate(calc, "42", "40", "73", "10", "-");
            Assert.Equal(new[] { "", "" }, new[] { Field<TextBox>(calc, "txtCall").Text, Field<TextBox>(calc, "txtPut").Text });

            // Disposed, so that the panel's refresh timer stops with the test.
            using (var variance = new OptionVariance(0, new System.Collections.Generic.List<int>(), ""))
            {
                ((TextBox)typeof(OptionVariance).GetField("inputInterestRate1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(variance)).Text = "2O";
                typeof(OptionVariance).GetMethod("btnCal_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(variance, new object[] { null, EventArgs.Empty });
            }
        }

        [Fact]
        public void BinomialTreePricesAmericanAndEuropeanOptionsAsWorkedByHand()
        {
            // S 50, X 52, 730 days (T = 2), r 5%, sigma 30%, 2 steps: u = e^0.3 = 1.3499, d = 0.7408,
            // p = (e^0.05 - d) / (u - d) = 0.5097. Leaves 91.11, 50, 27.44. European put:
            // e^-0.05 (p * 0.9327 + (1 - p) * 12.4230) = 6.25; the American put exercises at 37.04
            // (52 - 37.04 = 14.96 > 12.42) and is worth e^-0.05 (p * 0.9327 + (1 - p) * 14.9591) = 7.43.
            // The call is never exercised early: 9.19 in both styles.
            var calc = new OptionsCalculator();
            Field<RadioButton>(calc, "rdoBtnBlackSchole").Checked = false;
            Field<RadioButton>(calc, "rdoBtnBinomial").Checked = true;
            Field<TextBox>(calc, "txtsteps").Text = "2";
            Calculate(calc, "50", "52", "730", "5", "30");
            Assert.Equal(9.19, Box(calc, "txtCall"));
            Assert.Equal(7.43, Box(calc, "txtPut"));

            Field<ComboBox>(calc, "cboBinomial").SelectedItem = "European";
            Calculate(calc, "50", "52", "730", "5", "30");
            Assert.Equal(9.19, Box(calc, "txtCall"));
            Assert.Equal(6.25, Box(calc, "txtPut"));
        }
    }
}
