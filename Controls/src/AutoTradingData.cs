/*
 * Each instance holds four boolean flags, each false until assigned.
 */
namespace Controls
{
    public class AutoTradingData
    {
        public bool cond1, cond2, cond3, cond4;
    }
}
