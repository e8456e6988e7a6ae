namespace Nest
{
	/// <summary>
	/// Holds twelve public double fields for one margin result, with no logic of its own.
	/// </summary>
	public class sSpanCalcResp
	{
		/// <summary>
		/// dTotalReq is stored as given and not computed from the other fields, and every field
		/// defaults to 0 when unassigned.
		/// </summary>
		public double dTotalReq;
		public double dSpanMrgTradeAcrPrdPrsnt;
		public double dSpanReq;
		public double dExposureMrgPrsnt;
		public double dExpMargTradeAcrPrdPrsnt;
		public double dSpreadBenefit;
		public double dSpreadBenefitAcrPrd;
		public double dAddMrgPrsnt;
		public double dSpecialMrgPrsnt;
		public double dTenderMrgPrsnt;
		public double dDelMrgPrsnt;
		public double dAddPreExpMrgPrsnt;
	}
}
