/*
 * Declares plain data-holder classes for price records, with open, high, low, close, volume and
 * open-interest values as float or double, string-valued level sets, a spot-price record, and a
 * fourteen-float level set. The classes have no methods besides constructors, and those
 * constructors only copy their arguments into public fields without any checks.
 */
namespace ExData
{
    /// <summary>
    /// Has no constructor, so every float field starts at 0 until a caller sets it.
    /// </summary>
    public class rsdata
    {
        public float high;
        public float low;
        public float close;
        public float volume;
        public float openInterest;
    }
    /// <summary>
    /// Each level is kept as text, and each starts as "0.0", so an instance that is never filled
    /// still holds numeric-looking strings rather than null.
    /// </summary>
    public class MRSData
    {
        public string sl4="0.0";
        public string sl3="0.0";
        public string sl2="0.0";
        public string sl1="0.0";
        public string pp="0.0";
        public string rl1 = "0.0";
        public string rl2="0.0";
        public string rl3="0.0";
        public string rl4="0.0";
    }
    public class EODDataStructute
    {
        public double open;
        public double high;
        public double low;
        public double close;
        public double volume;
        public double GrsDeliData;
        public double Change;
        public double ChangePer;
        public double Openint;
        public double chgopenint;
        public double gddavg;

        /// <summary>
        /// Arguments map to fields by position: for example, gdd goes into GrsDeliData and gdavg
        /// into gddavg. Callers must pass them in this order, because there is no validation and
        /// mixed-up doubles are accepted silently.
        /// </summary>
        public EODDataStructute(double op, double h, double lo, double cl, double vol, double gdd, double chg,double chgper,double openi,double chgopenin,double gdavg)
        {
            this.open = op;
            this.high = h;
            this.low = lo;
            this.close = cl;
            this.volume = vol;
            this.GrsDeliData = gdd;
            this.Change = chg;
            this.ChangePer = chgper;
            this.Openint = openi;
            this.chgopenint = chgopenin;
            this.gddavg = gdavg;
        }
    }
    public class MCXSpotUpdate
    {
        public string Symbol;
        public string SpotDate;
        public double Spotprice;
        /// <summary>
        /// The parameter order (symbol, price, date) differs from the field declaration order. The
        /// date stays a string and is never parsed.
        /// </summary>
        public MCXSpotUpdate(string symbol,double spotprice,string spotdate)
        {
            this.Symbol=symbol;
            this.Spotprice = spotprice;
            this.SpotDate = spotdate;
        }
    }
    /// <summary>
    /// Holds the same values as EODDataStructute minus volume, the delivery figures and change.
    /// </summary>
    public class EODOptionsDataStructute
    {
        public double open;
        public double high;
        public double low;
        public double close;
        public double Openint;
        public double chgopenint;

        public EODOptionsDataStructute(double op, double h, double lo, double cl, double openi, double chgopenin)
        {
            this.open = op;
            this.high = h;
            this.low = lo;
            this.close = cl;
            this.Openint = openi;
            this.chgopenint = chgopenin;
        }
    }
    public class optdata
    {
        public float Openint;
        public float chgopenint;
    }
    public class RslData
    {
        /// <summary>
        /// Takes the W group first and then the M group, each ordered s3, s2, s1, pp, r1, r2, r3.
        /// Mrl2 is assigned before Mrl1, but each value still reaches its matching field.
        /// </summary>
        public RslData(float ws3,float ws2,float ws1,float wpp,float wr1,float wr2,float wr3,float ms3,float ms2,float ms1,float mpp,float mr1,float mr2,float mr3)
        {
            this.Wsl3 = ws3;
            this.Wsl2=ws2;
            this.Wsl1=ws1;
            this.Wpp=wpp;
            this.Wrl1=wr1;
            this.Wrl2=wr2;
            this.Wrl3=wr3;
            this.Msl3=ms3;
            this.Msl2=ms2;
            this.Msl1=ms1;
            this.Mpp=mpp;
            this.Mrl2=mr2;
            this.Mrl1=mr1;
            this.Mrl3=mr3;
        }
        public float Wsl3;
        public float Wsl2;
        public float Wsl1;
        public float Wpp;
        public float Wrl1;
        public float Wrl2;
        public float Wrl3;
        public float Msl3;
        public float Msl2;
        public float Msl1;
        public float Mpp;
        public float Mrl1;
        public float Mrl2;
        public float Mrl3;
    }
}
