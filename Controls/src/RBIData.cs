/*
 * Carries one snapshot of numeric rate and currency fields plus two rates kept as text, all as
 * public mutable fields set through one constructor.
 */
namespace Controls
{
    public class RBIData
    {
        public float BRt;
        public float RRt;
        public float RRRt;
        public float MSFRt;
        public float USD;
        public float EUR;

        public float JPY;
        public float PndSter;
        public string BaseRt = "";
        public float SaveDeposit;
        public string TDepRt = "";
        public float CRR;
        public float SLR;

        /// <summary>
        /// Parameters are ordered differently from the field declarations, with CRR and SLR right
        /// after MSFRt, so positional callers must follow this order.
        /// </summary>
        public RBIData(float BRt, float RRt, float RRRt, float MSFRt, float CRR, float SLR, float USD, float EUR, float JPY, float PndSter, string BaseRt, float SaveDeposit, string TDepRt)
        {
            this.BRt = BRt;
            this.RRt = RRt;
            this.RRRt = RRRt;
            this.MSFRt = MSFRt;
            this.CRR = CRR;
            this.SLR = SLR;
            this.USD = USD;
            this.EUR = EUR;
            this.JPY = JPY;
            this.PndSter = PndSter;
            this.BaseRt = BaseRt;
            this.SaveDeposit = SaveDeposit;
            this.TDepRt = TDepRt;
        }
    }
}
