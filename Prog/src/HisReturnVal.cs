/*
 * Holds one record of seventeen float values, fixed by the constructor, which copies each argument
 * into the matching field in the order passed. No checks run, so any float, including NaN or
 * infinity, is stored as given.
 */
namespace Prog
{
    /// <summary>
    /// Has only fields and a constructor, so instances compare by reference.
    /// </summary>
    class HisReturnVal
    {
        public readonly float LtdClose;
        /// <summary>
        /// Cur1MthRtn is the only field without readonly, so other code can reassign it after
        /// construction; every other field keeps its constructor value.
        /// </summary>
        public float Cur1MthRtn;
        public readonly float Yr1CurMthRtn;
        public readonly float Yr2CurMthRtn;
        public readonly float Yr3CurMthRtn;
        public readonly float Yr4CurMthRtn;
        public readonly float Yr5CurMthRtn;
        public readonly float Yr6CurMthRtn;
        public readonly float Yr7CurMthRtn;
        public readonly float Yr8CurMthRtn;
        public readonly float Yr9CurMthRtn;
        public readonly float Yr10CurMthRtn;
        public readonly float Yr11CurMthRtn;
        public readonly float Yr12CurMthRtn;
        public readonly float Yr13CurMthRtn;
        public readonly float Yr14CurMthRtn;
        public readonly float Yr15CurMthRtn;

        /// <summary>
        /// Every parameter is a float, so the compiler cannot catch arguments passed in the wrong
        /// position; callers must keep this exact order, close first, then the current-month value,
        /// then years one to fifteen.
        /// </summary>
        public HisReturnVal(float close, float curmonthreturn, float oneyrcurmonthreturn, float twoyrcurmonthreturn,
                            float threeyrcurmonthreturn, float fouryrcurmonthreturn, float fiveyrcurmonthreturn,
                            float sixyrcurmonthreturn, float sevenyrcurmonthreturn, float eightyrcurmonthreturn,
                            float nineyrcurmonthreturn, float tenyrcurmonthreturn, float levenyrcurmonthreturn,
                            float twelveyrcurmonthreturn, float thirteenyrcurmonthreturn, float fourteenyrcurmonthreturn,
                            float fifteenyrcurmonthreturn)
        {
            this.LtdClose = close;
            this.Cur1MthRtn = curmonthreturn;
            this.Yr1CurMthRtn = oneyrcurmonthreturn;
            this.Yr2CurMthRtn = twoyrcurmonthreturn;
            this.Yr3CurMthRtn = threeyrcurmonthreturn;
            this.Yr4CurMthRtn = fouryrcurmonthreturn;
            this.Yr5CurMthRtn = fiveyrcurmonthreturn;
            this.Yr6CurMthRtn = sixyrcurmonthreturn;
            this.Yr7CurMthRtn = sevenyrcurmonthreturn;
            this.Yr8CurMthRtn = eightyrcurmonthreturn;
            this.Yr9CurMthRtn = nineyrcurmonthreturn;
            this.Yr10CurMthRtn = tenyrcurmonthreturn;
            this.Yr11CurMthRtn = levenyrcurmonthreturn;
            this.Yr12CurMthRtn = twelveyrcurmonthreturn;
            this.Yr13CurMthRtn = thirteenyrcurmonthreturn;
            this.Yr14CurMthRtn = fourteenyrcurmonthreturn;
            this.Yr15CurMthRtn = fifteenyrcurmonthreturn;
        }
    }
}
