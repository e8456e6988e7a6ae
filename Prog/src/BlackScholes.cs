/*
 * Computes closed-form Black-Scholes prices and Greeks for a European call and put with a
 * continuous dividend yield d, returning every result through ref parameters. The normal
 * cumulative distribution comes from erf. In turn, erf comes from the regularized incomplete gamma
 * function P(1/2, x²). That function uses a power series (gser) for small arguments and a
 * continued fraction (gcf) otherwise, with gammln supplying ln Γ(a). Any exception is logged under
 * "BlackScholes" and swallowed, so outputs keep whatever values they held or had been assigned by
 * then.
 */
using System;
using System.Windows.Forms;

using AppLogs;

namespace Prog {
	/// <summary>
	/// Summary description for BlackScholes.
	/// </summary>
	public static class BlackScholes {
		/// <summary>
		/// ITMAX caps the iterations of both gser and gcf; EPS is their relative stopping
		/// tolerance.
		/// </summary>
		static int ITMAX=100;
		static double EPS=3.0e-7;
		public static void Black_Scholes(double s,double e,double time,
										double rf,double sigma,double d,
										ref double nd1,ref double nd2,
										ref double call,ref double put,
										ref double Gamma,ref double Theta,
										ref double Thetap,ref double Vega,
										ref double Rho,ref double Rhop)
		{
			double rd = rf - d;
			try{
				// rd is the rate net of the yield, so the drift term is (rf - d + sigma²/2)*time.
				double d1 = (Math.Log(s/e) + ( rd + 0.5*Math.Pow(sigma,2) ) *time )/(sigma*Math.Sqrt(time));
				double d2 = d1 - sigma*Math.Sqrt(time);

				nd1 = Myerf(d1); // need to get double precision accuracy
				nd2 = Myerf(d2);

				// nd1p and nd2p are N(-d1) and N(-d2), using the symmetry N(-x) = 1 - N(x).
				double nd1p = 1-Myerf(d1); // need to get double precision accuracy
				double nd2p = 1-Myerf(d2);
				 
				double callprice = s*Math.Exp(-d*time)*nd1 - e*nd2*Math.Exp(-rf*time);
				call = callprice;

				double putprice = e*nd2p*Math.Exp(-rf*time) - s*Math.Exp(-d*time)*nd1p;
				put = putprice;

				// Compute Gamma
				double Nd1Density = (1.0/Math.Sqrt(2*Math.PI))*Math.Exp(-0.5*Math.Pow(d1,2));
				// rd-rf equals -d, so Exp((rd-rf)*time) is the dividend discount e^(-d*time).
				Gamma = Nd1Density*Math.Exp((rd-rf)*time)/(s*sigma*Math.Sqrt(time));
				// Compute Theta
				Theta=-(s*Math.Exp((rd-rf)*time)*sigma*Nd1Density/(2.0*Math.Sqrt(time)))-(rd-rf)*s*Math.Exp((rd-rf)*time)*nd1-rf*e*Math.Exp(-rf*time)*nd2;
				// Scaled to change per calendar day; Vega and Rho below are scaled per one
				// percentage point.
				Theta=Theta/365.0;
				Thetap=-(s*Math.Exp((rd-rf)*time)*sigma*Nd1Density/(2.0*Math.Sqrt(time)))+(rd-rf)*s*Math.Exp((rd-rf)*time)*nd1p+rf*e*Math.Exp(-rf*time)*nd2p;
				Thetap=Thetap/365.0;
				// Compute Vega
				Vega = s*Math.Exp((rd-rf)*time)*Math.Sqrt(time)*Nd1Density;
				Vega=Vega/100.0;
				// Compute Rho
				Rho = e*time*Math.Exp(-rf*time)*nd2;
				Rho=Rho/100;
				Rhop = -e*time*Math.Exp(-rf*time)*nd2p;
				Rhop=Rhop/100;
			}
			catch(System.Exception er){
				AppLogs.Logs.Write(er, "BlackScholes");
			}
		}
		private static double Myerf(double argin) {
			// N(x) = 0.5*(1+erf(x/√2)); for example, x 0 gives 0.5.
			double result=0.5 * (1 + erf(argin/Math.Sqrt(2)));
			return result;
		}
		private static double erf(double x)
		{
			double gamm1;
			double gamm2;
			// gammp(0.5, x²) gives erf(|x|), so negative inputs flip the sign because erf is odd.
			if (x >= 0)
			{
				gamm1 = gammp(0.5, (x*x));
				return gamm1;
			}
			else
			{
				gamm2 = -1 * (gammp(0.5,(x*x)));
				return gamm2;
			}
		}
		private static double gammp(double a, double x)
		{

			// Returns 0 when a is not positive or x is negative.
			if (x < 0 || a <= 0)
			{
				return 0;
			}

			double gammap = 0;
			double gammaq = 0;
			double gamser = 0;
			double gln = 0;

			// The series runs when x < a+1, here when x² < 1.5. Otherwise the continued fraction
			// yields Q, and P = 1 - Q.
			if (x < (a+1))
			{
				gser(ref gamser, a, x, ref gln);
				return gamser;
			}

			else
			{
				gcf(ref gammaq, a, x, ref gln);
				gammap = 1-gammaq;
				return gammap;
			}
		}
		private static void gcf(ref double gammcf, double a, double x,
							ref double gln)
		{
			int i;
	
			double an;
			double ana;
			double anf;
			double fac=1;
			double gold=0;
			double g;
			double a0=1;
			double a1=x;
			double b0=0;
			double b1=1;
	
			gln=gammln(a);
	
			// Each pass rescales a0, b0 and b1 by fac = 1/a1 to keep them bounded. It stops once g
			// changes by less than EPS relative. If that never happens within ITMAX passes, gammcf
			// keeps the caller's 0, and gammp then returns 1.
			for (i=1; i<=ITMAX; i++)
			{
				an=i;
				ana=an-a;
				a0=(a1+a0*ana)*fac;
				b0=(b1+b0*ana)*fac;
				anf=an*fac;
				a1=x*a0+anf*a1;
				b1=x*b0+anf*b1;
				// True only for a nonzero a1. A zero or NaN a1 skips both the rescale and the
				// convergence test for that pass.
				if ((a1 > 0) | (a1 < 0))
				{
					fac = 1/(a1);
					g = b1*fac;
					if (Math.Abs((g-gold)/g) < EPS)
					{
						gammcf = Math.Exp((-x+a*Math.Log(x)-(gln)))*(g);
						return;
					}
					gold = g;
				}
			}
		}
		/// <summary>
		/// Returns ln Γ(xx); for example, xx 0.5 gives ln √π ≈ 0.572.
		/// </summary>
		private static double gammln(double xx)
		{
			double x;
			double tmp1;
			double tmp2;
			double[] cof ={ 76.18009173, -86.50532033, 24.01409822, -1.231739516,
												 0.00120858003, -0.00000536382};

			int j;
			x=xx-1;
			tmp1=x+5.5;
			tmp1-=(x+0.5)*Math.Log(tmp1);
			tmp2=1.00;
			for (j=0;j<=5;j++)
			{
				x=x+1;
				tmp2=tmp2+cof[j]/x;
			}
			return -tmp1+Math.Log(2.50662827465*tmp2);
		}
		private static void gser(ref double gamser, double a, double x, ref double gln)
		{
			int i;
			gln=gammln(a);
	
			if (x <= 0)
			{
				gamser=0;
				return;
			}
			else
			{
				double ap;
				double sum;
				double del;

				ap=a;
				sum=1/a;
				del=sum;
				// Sums x^n/(a(a+1)...(a+n)) until a term falls below EPS times the sum, then
				// scales by e^(-x)*x^a/Γ(a). Without convergence, gamser stays at the caller's 0.
				for (i=1; i<=ITMAX;i++)
				{
					ap=ap+1;
					del=del*(x/ap);
					sum=sum+del;
					if (Math.Abs(del) < Math.Abs(sum)*EPS)
					{
						gamser=sum*Math.Exp(-x+a*Math.Log(x)-(gln));
						return;
					}
				}
			}
		}
	}
}
