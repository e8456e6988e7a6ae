/*
 * Holds one stock's price-change figures in public fields. The two constructors fill separate sets
 * of fields: one sets token, Change and ChangePer, and the other sets Ticker, LClose and the ten
 * period change fields. Any field a constructor leaves untouched keeps its default of zero or
 * null, and neither constructor sets close.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Prog
{
    public class TopStockHistory
    {
        public int token;
        public float Change;
        public float ChangePer;
        public float LClose;
        public float WkChgp;
        public float MnChgp;
        public float TMChgp;
        public float SMChgp;
        public float YChgp;
        public float WDChgp;
        public float MDChgp;
        public float QDChgp;
        public float YDChgp;
        public float LDChgp;
        public float close;
        public string Ticker;

        public TopStockHistory(int tok, float chg, float chgper)
        {
            token = tok;
            Change = chg;
            ChangePer = chgper;
        }

        /// <summary>
        /// Arguments are assigned in order to LClose, then WkChgp through LDChgp as declared, so
        /// callers must pass them in that sequence.
        /// </summary>
        public TopStockHistory(string Tic, float LCls, float WekChgp, float MChgp, float TMnChgp, float SMnChgp, float OYChgp, float WkDChgp, float MnDChgp, float QrDChgp, float OYDChgp, float LEDChgp)
        {
            this.Ticker = Tic;
            this.LClose = LCls;
            this.WkChgp = WekChgp;
            this.MnChgp = MChgp;
            this.TMChgp = TMnChgp;
            this.SMChgp = SMnChgp;
            this.YChgp = OYChgp;
            this.WDChgp = WkDChgp;
            this.MDChgp = MnDChgp;
            this.QDChgp = QrDChgp;
            this.YDChgp = OYDChgp;
            this.LDChgp = LEDChgp;
        }
    }
    
}
