/*
 * Holds one record as public mutable fields set by one constructor; strings start empty and
 * numbers at zero.
 */
using System;

namespace Controls
{
    public class TechClData
    {
        public int Token;
        public String Scrip = "";
        public String Date = "";
        public String Type = "";
        public String Status = "";
        public String Strategy = "";
        public float Entry;
        public float SL;
        public float Target;
        public float PartExit;
        /// <summary>
        /// The constructor leaves this at 0.
        /// </summary>
        public float GRetPer;
        public float AvgExt;
        public String PEDt = "";
        public String ExDt = "";

        /// <summary>
        /// Date precedes scrip and PEdt precedes avgExt here, unlike the field order.
        /// </summary>
        public TechClData(int tok, String date, String scrip, String type, String status, String strategy, float entrypri, float sl, float Target, float Partexit, String PEdt, float avgExt, String Exdt)
        {
            Token = tok;
            Date = date;
            Scrip = scrip;
            Type = type;
            Status = status;
            Strategy = strategy;
            Entry = entrypri;
            SL = sl;
            // The parameter shadows the field, so without this qualifier the field would stay 0.
            this.Target = Target;
            PartExit = Partexit;
            PEDt = PEdt;
            AvgExt = avgExt;
            ExDt = Exdt;
        }
    }
}
