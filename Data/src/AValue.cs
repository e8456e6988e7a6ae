/*
 * Base for the column readers. Each subclass wraps an array indexed by row and must implement
 * Value(row). The token, open-interest and index-name overloads fall back to Value(row) unless a
 * subclass overrides them. The mult and format arrays are indexed by segment number.
 */
namespace Data
{
    public abstract class AValue
    {
        protected readonly float[] mult = new float[] { 1, 100, 100, 10000, 100, 100, 100, 100, 100 };
        protected readonly string[] format = new[] { "f2", "f2", "f2", "f4", "f2", "f2", "f2", "f2" };

        
        public abstract string Value(int row);
        
        public virtual string Value(int row, int token)
        {
            return Value(row);
        }
        
        public virtual string Value(int row, int token, int oi)
        {
            return Value(row);
        }
        
        public virtual string Value(int row, string idxname)
        {
            return Value(row);
        }
    }
}
