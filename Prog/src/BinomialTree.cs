/*
 * Prices an option on a binomial lattice whose state lives entirely in static fields.
 * BinomialModel stores the inputs, derives deltaT and then computes the discount factor, the up
 * and down factors and the up-move probability. ComputeOptionValues builds a fresh node set from
 * those fields through a TreeNodeFactory. It seeds the last step with exercise payoffs, walks back
 * to step 0 and returns the root value. BinomialModel must run before each pricing, and callers on
 * separate threads would share one set of fields.
 */
using System;

namespace Prog
{
	/// <summary>
	/// Summary description for BinomialTree.
	/// </summary>
	/// 

	public static class BinomialTree
	{
		#region Global variables

		private static int steps = 100;
		private static double stockprice;
		private static double strikeprice;  
		private static double timetoexp;
		private static double interestrate;
		private static double volatility;
		private static double dividend;   
		private static double deltaT;
		private static double discountFactor;
		private static double p;
		private static double u;
		private static double d;
		private static double a;
        private static EnumStyle style = EnumStyle.American;

		private static TreeNodeFactory myFactory;
		#endregion

		public static void BinomialModel(  
			double s , double x , double time , double v ,  
			double rf , double d , EnumStyle sty , int step )
		{
			myFactory = null;
			stockprice = s;  
			strikeprice = x;  
			timetoexp = time;
			volatility = v;
			interestrate = rf;
			dividend = d;
			steps = step;
			style = sty;
			deltaT = timetoexp / steps ;
			ComputeVariables();
		}

		private static void ComputeVariables()
		{
			discountFactor = Math.Exp(-1*interestrate*deltaT);
			u = OptionUp();
			d = OptionDown();
			a = Calculatea();
			// Risk-neutral up probability. Example: rate 0.05, dividend 0, volatility 0.2 and
			// deltaT 0.01 give u≈1.0202, d≈0.9802 and a≈1.0005, so p≈0.0203/0.0400≈0.5075.
			p =  (a-d) / (u-d) ;
		}

		private static double OptionUp()
		{
			return Math.Exp(volatility * Math.Sqrt(deltaT));
		}
		private static double OptionDown()
		{
			return Math.Exp(-volatility * Math.Sqrt(deltaT));
		}

		private static double Calculatea()
		{
			return Math.Exp((interestrate - dividend)  *  deltaT );
		}

		private static bool CreateStockPriceTree()
		{
			myFactory = null;
			myFactory = new TreeNodeFactory ();
			myFactory.ResetNodes();
			// Step i holds ranks 0..i, so the tree has (steps+1)(steps+2)/2 nodes, which is 5151
			// for 100 steps.
			for (int i = 0; i <= steps; i++)
			{
				for (int j = 0; j <= i; j++)
				{
					myFactory.createNode (i, j, u, d, stockprice, deltaT);				
				}
			}

			return true;
		}

		public static double ComputeOptionValues(string CallorPut)
		{
			CreateStockPriceTree();


			// The last step takes plain payoffs; every earlier step is derived from these values.
			for(int i =0; i<=steps;i++)
			{
				myFactory.getNode(steps,i).SetSimple_optionValue(strikeprice,CallorPut);
			}

			if (steps > 0)
			{
				for(int i = steps-1; i >=0 ; i--)
				{
					for(int j = 0; j <= i ; j++)
					{
						// Rank j+1 at the next step is the up child, since it carries one more
						// power of u; rank j is the down child.
						myFactory.getNode(i,j).SetCalculatedOptionValue(p, 
							myFactory.getNode(i+1,j+1).OptionValue,
							myFactory.getNode(i+1,j).OptionValue,
							style,
							CallorPut,strikeprice,
							discountFactor);
					}		
				}
			}
			// When steps is 0, the root is itself the terminal node, so this returns its payoff.
			return myFactory.getNode(0,0).OptionValue;
		}
	}
}
