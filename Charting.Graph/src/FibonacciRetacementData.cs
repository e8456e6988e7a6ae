/*
 * Holds one Fibonacci retracement level: its index, its percentage and its colour stored as an
 * integer.
 */
namespace Charting.Graph
{
    public class FibonacciRetacementData
    {
        public int Index;
        public double Fpercent;
        public int FColor;

        public FibonacciRetacementData( int index,double percent, int color)
        {
            this.Index = index;
            this.Fpercent = percent;
            this.FColor = color;
        }
    }
}
