/*
 * Finds the volatility at which GetPremium equals an observed option premium, by bracketing the
 * value and then bisecting. GetPremium builds the normal CDF through Myerf and Erf from the
 * regularized incomplete gamma function Gammp. Gammp uses the series in Gser or the continued
 * fraction in Gcf, and both rely on Gammln for log-gamma. TimetoMatured separately reports the
 * days from the last trade date to a token's expiry.
 */
using System;
using Symbols;
using Core;
using AppLogs;

namespace Data
{
    /// <summary>
    /// This class provides utility functions for calculating the implied volatility based on the Black Sholes model
    /// </summary>
    public class ImpliedVolatilityCalc
    {
        /// <summary>
        /// ITMAX caps the iterations of the series and the continued fraction; EPS is their
        /// relative convergence tolerance.
        /// </summary>
        private const int ITMAX = 100;
        private const double EPS = 3.0e-7;

        /// <summary>
        /// This is used to calculate implied volatility
        /// It uses a variant of the bisection method for figuring out the root of a function
        /// </summary>
        public static double GetImpliedVolatility(double xpri, double spri, double ir, double time, double pre, double d, int optype)
        {
            // time arrives in days and is turned into years by dividing by 365.25. Any negative
            // input returns 0, and any exception is logged and returns 0. If no doubling ever
            // reaches the premium, guess becomes infinity, both loops stop, and infinity is
            // returned.
            try
            {
                var xprice = xpri;
                var sprice = spri;
                var irate = ir;
                var extime = time;
                extime /= 365.25;
                var div = d;
                var premium = pre;
                var option = optype;

                if (xprice < 0 || sprice < 0 || irate < 0 || extime < 0 || div < 0 || premium < 0) return 0;
                double high = 0, low = 0;
                double guess = 0;
                guess = 0.5;
                // Initial guess of Implied Volatility, doubled till we get past Premium
                do
                {
                    // Example: if the premiums at 0.5 and 1.0 fall short of the target but the
                    // premium at 2.0 does not, the bracket becomes low 1.0, high 2.0 and guess
                    // 1.5. If 0.5 already meets the target, the bracket is 0 to 0.5.
                    if (GetPremium(option, xprice, sprice, extime, guess, irate, div) < premium)
                    {
                        low = guess;
                        guess = guess*2.0;
                    }
                    else
                    {
                        high = guess;
                        guess = (low + ((high - low)*0.5));
                    }

                } while (!double.IsInfinity(guess) && high <= 0);
                // Narrow down using the bisection method
                do
                {
                    if (double.IsInfinity(guess))
                        break;

                    if (GetPremium(option, xprice, sprice, extime, guess, irate, div) < premium)
                        low = guess;
                    else
                        high = guess;

                    // guess is the midpoint of the bracket. The value returned is the midpoint of
                    // the first bracket no wider than 0.0005.
                    guess = (high - (0.5*(high - low)));

                } while (!double.IsInfinity(guess) && high - low > 0.0005); // stop when the interval is within 0.0005
                return guess;
            }
            catch (Exception x)
            {
                Logs.Write(x, "Implied Volatility Calc");
                return 0;
            }
        }

        /// <summary>
        /// Returns "" when there is no last trade date or the expiry text is shorter than 8
        /// characters. Subtracting one tick and then adding a day moves expiry to the last instant
        /// of the expiry day. The difference from LastTradeDate is returned in whole days: 10:00 on
        /// expiry day gives "0", and 10:00 three days earlier gives "3". Text that does not parse
        /// throws FormatException to the caller.
        /// </summary>
        public static string TimetoMatured(int token)
        {
            if (LoginManager.LastTradeDate == null) return "";
            var expdt = Symbols.Symbols.ExpDate(token);

            if (expdt.Length < 8) return "";

            var dt = DateTime.ParseExact(expdt, "yyyyMMdd", null);

            dt = dt.AddTicks(-1);

            var exp = dt.AddDays(1);

            var dt1 = DateTime.ParseExact(LoginManager.LastTradeDate, "yyyyMMdd HH:mm:ss", null);
            var d2 = exp - dt1;

            return "" + d2.Days;
        }

        /// <summary>
        /// This returns the premium as per the Black Sholes Formula
        /// </summary>
        private static double GetPremium(int option, double xprice, double sprice, double exdays, double guess, double irate, double div)
        {
            // The formula puts xprice where Black-Scholes has the underlying price and sprice
            // where it has the strike, and b is the rate minus the dividend yield. cFirst and
            // pFirst are N(z) and N(zFirst), and sFirst and sSecond are their complements. Option
            // 0 prices a call, 1 prices a put, and any other value gives 0.
            var b = irate - div;
            var z = (Math.Log(xprice / sprice) + (b + 0.5 * Math.Pow(guess, 2)) * exdays) / (guess * Math.Sqrt(exdays));
            var zFirst = z - guess * Math.Sqrt(exdays);
            var cFirst = Myerf(z);
            var pFirst = Myerf(zFirst);
            var sFirst = 1 - cFirst;
            var sSecond = 1 - pFirst;
            double premium = 0;
            switch (option) //European Call & Put Options
            {
                case 0:
                    premium = xprice * Math.Exp(-div * exdays) * cFirst - sprice * pFirst * Math.Exp(-irate * exdays);
                    break;
                case 1:
                    premium = sprice * sSecond * Math.Exp(-irate * exdays) - xprice * Math.Exp(-div * exdays) * sFirst;
                    break;
            }
            return premium;
        }

        #region Math Functions

        /// <summary>
        /// Standard normal CDF built from Erf; Myerf(0) is 0.5.
        /// </summary>
        private static double Myerf(double argin)
        {
            return (0.5 * (1.0 + Erf(argin / Math.Sqrt(2))));
        }

        /// <summary>
        /// erf(x) equals P(0.5, x squared), taking the sign of x.
        /// </summary>
        private static double Erf(double x)
        {
            var pchange = Gammp(0.5, x * x);
            var nchange = -pchange;
            return (x < 0) ? nchange : pchange;
        }

        /// <summary>
        /// Regularized lower incomplete gamma P(a,x). It returns 0 for x &lt; 0 or a &lt;= 0, uses
        /// the series below a+1, and otherwise uses 1 minus the continued fraction. With a = 0.5
        /// the switch is at x = 1.5.
        /// </summary>
        private static double Gammp(double a, double x)
        {
            double gamser = 0;
            double gammcf = 0;
            double gln = 0;
            if (x < 0 || a <= 0) return (0);
            if (x < (a + 1))
            {
                Gser(ref gamser, a, x, ref gln);
                return gamser;
            }
            Gcf(ref gammcf, a, x, ref gln);
            return 1 - gammcf;
        }

        /// <summary>
        /// Evaluates the continued fraction for Q(a,x) and rescales by 1/a1 at each step to keep
        /// the terms bounded; when a1 is exactly zero the step is skipped. If it does not converge
        /// within ITMAX steps, gammcf keeps the caller's 0, so Gammp returns 1.
        /// </summary>
        private static void Gcf(ref double gammcf, double a, double x, ref double gln)
        {
            int i;
            double gold = 0;
            double b0;
            var fac = 1.0;
            var n = 1.0;
            var a0 = 1.0;
            var gg = 0.0;
            gln = Gammln(a);
            var a1 = x;
            for (i = 1; i <= ITMAX; i++)
            {
                var an1 = i;
                var ana0 = an1 - a;
                a0 = (a1 + a0 * ana0) * fac;
                gg = (n + gg * ana0) * fac;
                var anf = an1 * fac;
                a1 = (x * a0) + (anf * a1);
                n = (x * gg) + (anf * n);
                if (!(a1 > 0) && !(a1 < 0)) continue;
                fac = 1.0 / a1;
                b0 = n * fac;
                if (Math.Abs((b0 - gold) / b0) < EPS)
                {
                    gammcf = Math.Exp(-x + a * Math.Log(x) - gln) * b0;
                    return;
                }
                gold = b0;
            }
        }

        /// <summary>
        /// Log-gamma approximation used by Gser and Gcf; it is called here only with a = 0.5.
        /// </summary>
        private static double Gammln(double xx)
        {
            double[] cof = { 76.18009173, -86.50532033, 24.01409822, -1.231739516, 0.00120858003, -0.00000536382 };
            int j;
            var xj = xx - 1.0;
            var tmp = xj + 5.5;
            tmp -= (xj + 0.5) * Math.Log(tmp);
            var ser = 1.0;
            for (j = 0; j <= 5; j++)
            {
                xj = xj + 1;
                ser += cof[j] / xj;
            }
            return (-tmp + Math.Log(2.50662827465 * ser));
        }

        /// <summary>
        /// Sums 1/a + x/(a(a+1)) + ... until a term falls below EPS times the sum, then scales by
        /// e^-x x^a / Gamma(a). If it does not converge, gamser stays at the caller's 0.
        /// </summary>
        private static void Gser(ref double gamser, double a, double x, ref double gln)
        {
            int n;
            var sum = 0.0;
            gln = Gammln(a);
            if (x <= 0)
            {
                gamser = 0.0;
                return;
            }
            var ap = a;
            var del = sum = 1.0 / a;
            for (n = 1; n <= ITMAX; n++)
            {
                ++ap;
                del *= x / ap;
                sum += del;
                if (Math.Abs(del) < Math.Abs(sum) * EPS)
                {
                    gamser = sum * Math.Exp(-x + a * Math.Log(x) - gln);
                    return;
                }
            }
        }

        #endregion
    }
}
