/*
 * Holds a sector name and three float values, all set at once by the constructor.
 */
namespace Controls
{
    class SectorViewData
    {
        public string Sector = "";
        public float Wt;
        public float WtRet;
        public float WtRetPer;

        /// <summary>
        /// Arguments map by position: w1 to Wt, w2 to WtRet, w3 to WtRetPer.
        /// </summary>
        public SectorViewData(string sec, float w1,float w2,float w3)
        {
            Sector = sec;
            Wt = w1;
            WtRet = w2;
            WtRetPer = w3;
        }
    }
}
