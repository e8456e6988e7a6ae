/*
 * Carries one scanner reading in public integer fields. Each of the two constructors fills its own
 * group of fields. Fields the chosen constructor does not set keep the int default of 0.
 */
namespace Prog
{
    public class ScannerEvent
    {
        /// <summary>
        /// NewHigh through Nearoneyearlow are set only by the fourteen-argument constructor, each
        /// from the parameter in the same position.
        /// </summary>
        public int NewHigh;
        public int NewLow;
        public int Oneweekhigh;
        public int Oneweeklow;
        public int Twoweekhigh;
        public int Twoweeklow;
        public int Onemonthhigh;
        public int Onemonthlow;
        public int ThreeMthHigh;
        public int ThreeMthLow;
        public int Oneyearhigh;
        public int Oneyearlow;
        public int Nearoneyearhigh;
        public int Nearoneyearlow;

        public ScannerEvent(int newhigh, int newlow, int onewkhigh, int onewklow, int twowkhigh, int twowklow, int onemthhigh, int onemthlow, int threemhigh, int threemlow, int oneyrhigh, int oneyrlow, int nroneyrhigh, int nroneyrlow)
        {
            this.NewHigh = newhigh;
            this.NewLow = newlow;
            this.Oneweekhigh = onewkhigh;
            this.Oneweeklow = onewklow;
            this.Twoweekhigh = twowkhigh;
            this.Twoweeklow = twowklow;
            this.Onemonthhigh = onemthhigh ;
            this.Onemonthlow = onemthlow;
            this.ThreeMthHigh = threemhigh;
            this.ThreeMthLow = threemlow;
            this.Oneyearhigh = oneyrhigh;
            this.Oneyearlow = oneyrlow;
            this.Nearoneyearhigh = nroneyrhigh;
            this.Nearoneyearlow = nroneyrlow;
        }

        /// <summary>
        /// Set only by the four-argument constructor; after the fourteen-argument one, these remain
        /// 0.
        /// </summary>
        public int DH;
        public int DL;
        public int DHS;
        public int DLS;
        /// <summary>
        /// Leaves all fourteen fields above at 0, so code reading an instance must know which
        /// constructor built it.
        /// </summary>
        public ScannerEvent(int dh,int dl,int dhs,int dls)
        {
            this.DH = dh;
            this.DL = dl;
            this.DHS = dhs;
            this.DLS = dls;
        }


    }
}
