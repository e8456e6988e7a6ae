/*
 * Holds one row of figures for a token as public, mutable fields. All of them are filled by a
 * single constructor call, and nothing is validated or computed from them.
 */
namespace Prog
{
    public class WorkSheet
    {
        /// <summary>
        /// Each argument is copied straight into one field, in parameter order. Callers must pass
        /// the sixteen values in exactly this sequence, because swapping two adjacent doubles still
        /// compiles.
        /// </summary>
        public WorkSheet(int tok, double vol, double wkvol, double mvol, double wvolper, double mvolper, double nOi, double coi, double chgOIper, double chgCoIper, double nrpri, double nrpchg, double nrpchgper, double nrfutpvl, int rslevl, double gddper)
        {
            Token = tok;
            Volume = vol;
            Wkvol = wkvol;
            Monvol = mvol;
            Wkvolper = wvolper;
            Monvolper = mvolper;
            NrOi = nOi;
            CombineOi = coi;
            ChgOIper = chgOIper;
            ChgCombineOIper = chgCoIper;
            NrFutPri = nrpri;
            NrPriChg = nrpchg;
            NrPriChgPer = nrpchgper;
            NrPivotVal = nrfutpvl;
            RsLevel = rslevl;
            Gddper = gddper;
        }

        public int Token; // scrip token
        /// <summary>
        /// Besides Token, RsLevel is the only int field, and it arrives as the fifteenth
        /// constructor argument.
        /// </summary>
        public int RsLevel;
        public double Volume;
        public double Wkvol;
        public double Monvol;
      
        public double Wkvolper;
        public double Monvolper;
        public double NrOi;
        public double CombineOi;    
        public double ChgOIper;
        public double ChgCombineOIper;
        public double NrFutPri;
        public double NrPriChg;
        public double NrPriChgPer;
        public double NrPivotVal;
        public double Gddper;     
    }
}
