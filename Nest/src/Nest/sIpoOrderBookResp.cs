/*
 * Holds one order book row as sixty public string fields, with no constructor or checks; any field
 * not assigned stays null.
 */
namespace Nest
{
	public class sIpoOrderBookResp
	{
		/// <summary>
		/// Fields from here through Str_CompanyName repeat sIpoHistoryResp in the same order, but
		/// nothing ties the two types together, so code copying one into the other must list each
		/// field and be kept in step by hand.
		/// </summary>
		public string Str_StatusInd;
		public string Str_Status;
		public string Str_AppNum;
		public string Str_AppNum2;
		public string Str_Date;
		public string Str_TxnDate;
		public string Str_BidNo;
		public string Str_User;
		public string Str_AcctId;
		public string Str_AcctName;
		public string Str_Category;
		public string Str_LocationId;
		public string Str_RoutetRms;
		public string Str_ExchUser;
		public string Str_DpType;
		public string Str_DpId;
		public string Str_DpName;
		public string Str_BeneficiaryId;
		public string Str_BankAcctNo;
		public string Str_BankName;
		public string Str_BankBranchName;
		public string Str_BankAddrs;
		public string Str_IssueId;
		public string Str_Symbol;
		public string Str_SymbolName;
		public string Str_Group;
		public string Str_TransType;
		/// <summary>
		/// Quantities, prices, rates and ranges are strings, so comparing or adding them requires
		/// parsing first, with null or empty text handled by the caller.
		/// </summary>
		public string Str_QtyToFill;
		public string Str_PriceToFill;
		public string Str_IpoPrice;
		public string Str_AvmFlag;
		public string Str_CutOff;
		public string Str_MarginRate;
		public string Str_MinAddAmt;
		public string Str_CompMultiplier;
		public string Str_LowPriceRange;
		public string Str_HighPriceRange;
		public string Str_RefundType;
		public string Str_CustomFirm;
		public string Str_OrdDuration;
		public string Str_Broker;
		public string Str_ExchSeg;
		public string Str_RmsValidate;
		public string Str_ReportLevel;
		public string Str_ExchOrdId;
		public string Str_Text;
		public string Str_LotSize;
		public string Str_IssueDate;
		public string Str_MisStartDate;
		public string Str_MisEndDate;
		public string Str_CompanyName;
		/// <summary>
		/// These last nine fields appear only in this class; Str_NestOrdNo, which closes
		/// sIpoHistoryResp, sits among them here rather than at the end.
		/// </summary>
		public string Str_IssueType;
		public string Str_DpAccNo;
		public string Str_FillDate;
		public string Str_FillTime;
		public string Str_NestOrdNo;
		public string Str_CompanyId;
		public string Str_ReleaseAmt;
		public string Str_BuyQty;
		public string Str_OrdGenType;
	}
}
