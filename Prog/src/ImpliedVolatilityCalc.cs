/*
 * Finds the implied volatility of a call or put by pricing the option over and over with a
 * Black-Scholes-style formula that includes a continuous dividend yield, and bisecting on
 * volatility until the model premium meets the quoted one. GetImpliedVolatility drives the search
 * and calls GetPremium, which gets normal probabilities from Myerf. Myerf builds erf from the
 * incomplete gamma function in gammp, which picks either the gser series or the gcf continued
 * fraction, and both of those use gammln. TimetoMatured separately counts the days from the last
 * trade date to a symbol's expiry.
 */
using System;
using Core;
using Symbols;

namespace Prog
{
    public class ImpliedVolatilityCalc
    {
        /// <summary>
        /// Iteration cap and relative convergence tolerance shared by gser and gcf.
        /// </summary>
        private static int ITMAX = 100;
        private static double EPS = 3.0E-07;

        /// <summary>
        /// time is in days and optype is 0 for a call, 1 for a put; zero is returned for any
        /// negative input, when the search overflows, or on any exception, so zero doubles as the
        /// failure value.
        /// </summary>
        public static double GetImpliedVolatility(double xpri, double spri, double ir,  double time, double pre, double d, int optype)
        {
            try
            {
                double high;
                double low;
                double guess;

                double xprice;
                double sprice;
                double irate;
                double premium;
                double time2;
                double div;

                // Bisection stops once the bracket is no wider than this, so the returned midpoint
                // lies within about 0.00025 of the bracketed root.
                double accuracy = 0.0005;

                int option = optype;

                high = low = 0;

                xprice = xpri;
                sprice = spri;
                irate = ir;
                time2 = time;
                // Converts days to years, e.g. 30 days gives about 0.0821.
                time2 = time2 / 365.25;
                div = d;
                premium = pre;

                if (xprice < 0 || sprice < 0 || irate < 0 || time2 < 0 || div < 0 || premium < 0)
               {
                    return 0;
                }

                // The first loop brackets the answer by doubling while the model premium is below
                // the target. For example, if the answer is 1.3, guesses 0.5 and 1 come in low, 2
                // becomes high, and bisection starts at 1.5. This relies on the premium rising
                // with volatility.
                guess = 0.5;

                do
                {
                    if (GetPremium(option, xprice, sprice, time2, guess, irate, div) < premium)
                    {
                        low = guess;
                        guess *= 2;
                        // When no volatility reaches the target premium, doubling finally
                        // overflows to infinity and the search gives up with zero.
                        if (double.IsInfinity(guess))
                        {
                            return 0;
                        }
                    }
                    else
                    {
                        high = guess;
                        guess = low + (high - low) * 0.5;
                    }
                } while (high <= 0);

                // Keeps low priced below the target and high at or above it, and halves the
                // bracket each pass; the last step of each pass resets guess to the new midpoint.
                do
                {
                    if (GetPremium(option, xprice, sprice, time2, guess, irate, div) < premium)
                    {
                        low = guess;
                        guess = low + 0.5 * (high - low);
                    }
                    else
                    {
                        high = guess;
                    }
                    guess = high - 0.5 * (high - low);
                }
                while ((high - low) > accuracy);

                return guess;
            }
            catch (Exception ex)
            {
                AppLogs.Logs.Write(ex, "Implied Volatility Calc");
                return 0;
            }
        }

        /// <summary>
        /// Both dates are read as yyyyMMdd digit strings, and the result is whole days as text,
        /// negative once expiry has passed. Non-numeric digits make Int32.Parse throw.
        /// </summary>
        public static string TimetoMatured(int token)
        {
            if (LoginManager.LastTradeDate == null)
            {
                return "";
            }

            string ExpDate = Symbols.Symbols.ExpDate(token);

            if (ExpDate.Length < 8)
            { 
                return ""; 
            }
            string e_year = ExpDate.Substring(0, 4);
            string e_month = ExpDate.Substring(4, 2);
            string e_day = ExpDate.Substring(6, 2);

            DateTime ED = new DateTime(Int32.Parse(e_year), Int32.Parse(e_month), Int32.Parse(e_day));


            string today = LoginManager.LastTradeDate;
            string y = today.Substring(0, 4);
            string m = today.Substring(4, 2);
            string d = today.Substring(6, 2);

            DateTime DC = new DateTime(Int32.Parse(y), Int32.Parse(m), Int32.Parse(d));

            TimeSpan TS = ED - DC;

            return TS.Days.ToString();
        }

        private static double GetPremium(int option, double xprice, double sprice, double exdays, double guess, double irate, double div)
        {
            double VOLSXRT;
            // Carry rate, interest minus dividend yield, used only in d1.
            VOLSXRT = irate - div;
            
            double d1, d2, n_nd1, n_nd2;
            double premium;

            // Here xprice takes the underlying role and sprice the strike role, matching the call
            // and put formulas below; the dividend yield enters d1 once, through VOLSXRT. A zero
            // guess or zero time divides by zero.
            d1 = (Math.Log(xprice / sprice) + (VOLSXRT + 0.5 * Math.Pow( guess, 2)) * exdays) / (guess * (Math.Sqrt(exdays)));
            d2 = d1 - guess * Math.Sqrt(exdays);
            n_nd1 = Myerf(d1);
            n_nd2 = Myerf(d2);
            // Stays zero for an option type other than 0 or 1.
            premium = 0.0;

            // The put formula needs N(-d), taken here as 1 - N(d).
            double n_nd1l = (1 - n_nd1);
            double n_nd2l = (1 - n_nd2);

            if (option == 0)
            { // call option
                premium = (xprice * Math.Exp(-div * exdays) * n_nd1) - (sprice * n_nd2 * Math.Exp(-irate * exdays));
            }
            else if (option == 1)
            { // put option
                premium = (sprice * n_nd2l * Math.Exp(-irate * exdays)) - (xprice * Math.Exp(-div * exdays) * n_nd1l);
            }
            return premium;
        }

        /// <summary>
        /// Standard normal cumulative distribution through erf(x/√2); an argument of 0 gives 0.5.
        /// </summary>
        private static double Myerf(double argin)
        {
            return 0.5 * (1.0 + erf(argin / Math.Sqrt(2.0)));
        }

        /// <summary>
        /// erf(|x|) equals the regularized lower incomplete gamma P(1/2, x²), and the sign is
        /// restored for negative x because erf is odd.
        /// </summary>
        private static double erf(double x)
        {
            double erf1, erf2;

            erf1 = gammp(0.5, x * x);
            erf2 = -erf1;

            if (x < 0.0)
            {
                return erf2;
            }
            else
            {
                return erf1;
            }
        }

        /// <summary>
        /// Regularized lower incomplete gamma P(a, x). Below a+1 the series converges fast;
        /// otherwise the continued fraction yields the complement. Negative x or non-positive a
        /// gives 0.
        /// </summary>
        private static double gammp(double a, double x)
        {
            double gamser = 0.0, gammcf = 0.0;
            double gln = 0.0;

            if ((x < 0.0) || (a <= 0.0))
            {
                return 0.0;
            }
            if (x < (a + 1.0))
            {
                gser(ref gamser, a, x, ref gln);
                return gamser;
            }
            gcf(ref gammcf, a, x, ref gln);
            return 1.0 - gammcf;
        }

        /// <summary>
        /// Evaluates the continued fraction by recurrences, rescaling each pass by 1/a1 through fac
        /// to keep the terms bounded. It stops when g changes by less than EPS relatively and
        /// scales g by e^-x x^a / Γ(a). Without convergence in ITMAX passes, gammcf keeps its
        /// incoming value.
        /// </summary>
        private static void gcf(ref double gammcf, double a, double x, ref double gln)
        {
            int ii;
            double gold = 0.0, g, fac = 1.0, b1 = 1.0, b0 = 0.0;
            double anf, ana, an, a1, a0 = 1.0;

            gln = gammln(a);
            a1 = x;
            for (ii = 1; ii <= ITMAX; ii++)
            {
                an = (double)(ii);
                ana = an - a;
                a0 = (a1 + a0 * ana) * fac;
                b0 = (b1 + b0 * ana) * fac;
                anf = an * fac;
                a1 = x * a0 + anf * a1;
                b1 = x * b0 + anf * b1;
                // Skips rescaling when a1 is exactly zero.
                if (a1 > 0.0 || a1 < 0.0)
                {
                    fac = 1.0 / a1;
                    g = b1 * fac;
                    if (Math.Abs((g - gold) / g) < EPS)
                    {
                        gammcf = Math.Exp(-x + a * Math.Log(x) - gln) * g;
                        return;
                    }
                    gold = g;
                }
            }
        }

        /// <summary>
        /// Natural log of the gamma function for xx &gt; 0 through a fixed six-term series; gser
        /// and gcf use it to divide by Γ(a).
        /// </summary>
        private static double gammln(double xx)
        {
            double[] cof = { 76.18009173, -86.50532033, 24.01409822, -1.231739516, 0.00120858003, -5.36382E-06 };
            int jj;

            double x, tmp, ser;
            x = xx - 1.0;
            tmp = x + 5.5;
            tmp -= (x + 0.5) * Math.Log(tmp);
            ser = 1.0;
            for (jj = 0; jj <= 5; jj++)
            {
                x += 1.0;
                ser += cof[jj] / x;
            }
            return -tmp + Math.Log(2.50662827465 * ser);
        }

        /// <summary>
        /// Sums 1/a + x/(a(a+1)) + …, each term being the last times x/(a+n), until a term drops
        /// below EPS relative to the sum, then scales by e^-x x^a / Γ(a). Without convergence,
        /// gamser keeps its incoming value.
        /// </summary>
        private static void gser(ref double gamser, double a, double x, ref double gln)
        {
            double sum, ap, del;
            int n;

            gln = gammln(a);
            if (x <= 0.0)
            {
                gamser = 0;
                return;
            }
            else
            {
                ap = a;
                del = sum = 1.0 / a;
                for (n = 1; n <= ITMAX; n++)
                {
                    ap = ap + 1.0;
                    del *= x / ap;
                    sum += del;
                    if (Math.Abs(del) < Math.Abs(sum) * EPS)
                    {
                        gamser = sum * Math.Exp(-x + a * Math.Log(x) - gln);
                        return;
                    }
                }
            }
        }
    }
}
