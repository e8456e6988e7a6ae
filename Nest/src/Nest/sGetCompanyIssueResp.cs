/*
 * Holds one issue record for a company as public string fields, with no constructor or checks;
 * unset fields stay null.
 */
namespace Nest
{
	public class sGetCompanyIssueResp
	{
		public string StrStatusInd;
		public string StrCompany_Id;
		public string StrIssueId;
		public string StrIssueType;
		public string StrInstrumentType;
		/// <summary>
		/// Face value, dates, lot, size, amounts and limits are all kept as raw text, so a caller
		/// needing numbers or dates must parse them itself and allow for null or malformed values.
		/// </summary>
		public string StrFaceValue;
		public string StrIssueOpenDate;
		public string StrIssueCloseDate;
		public string StrIssueFinalModDate;
		public string StrBidLot;
		public string StrIssueSize;
		public string StrMinBidAmt;
		public string StrMultQty;
		public string StrIsEnamCert;
		public string StrIssueNotes;
		public string StrProspectusURL;
		public string StrSymbol;
		public string StrSymbolName;
		public string StrGroup;
		public string StrAppNoRangeStart;
		public string StrAppNoRangeEnd;
		public string StrCloseTime;
		public string StrRetailLimit;
		public string StrNonInstLimit;
		public string StrPartialPrice;
		public string StrDiscount;
		public string StrDiscVP;
	}
}
