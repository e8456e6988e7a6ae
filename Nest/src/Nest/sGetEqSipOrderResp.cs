/*
 * Holds one order record as forty-one public string fields, with no constructor, parsing or
 * validation, so every field starts as null and keeps whatever text the filling code gives it.
 */
namespace Nest
{
	public class sGetEqSipOrderResp
	{
		public string Str_Text;
		public string Str_Status;
		public string Str_OrdDuration;
		/// <summary>
		/// Prices and quantities here, and Str_AvgPrice and Str_UnfilledSize below, are strings, so
		/// any arithmetic needs the caller to parse them and to handle null or non-numeric text.
		/// </summary>
		public string Str_PriceToFill;
		public string Str_QtyToFill;
		public string Str_TransType;
		public string Str_Symbol;
		public string Str_ExchSeg;
		public string Str_Broker;
		public string Str_User;
		public string Str_CustomFirm;
		public string Str_AcctId;
		public string Str_NestOrdNo;
		public string Str_SipTrancheno;
		public string Str_Date;
		public string Str_Usecs;
		public string Str_NestOrdReqid;
		public string Str_PriceType;
		public string Str_OrdDiscQty;
		public string Str_StgCode;
		public string Str_TrdSymbol;
		public string Str_Product;
		public string Str_BranchId;
		public string Str_UserTarget;
		public string Str_FillShare;
		public string Str_GuiValidation;
		public string Str_OrdAuthStatus;
		public string Str_OrgPriceType;
		public string Str_AvgPrice;
		public string Str_AlwaysOk;
		public string Str_FirmId;
		public string Str_OrgAcctId;
		public string Str_TomRcptTime;
		public string Str_RejectionBy;
		public string Str_UnfilledSize;
		public string Str_FixPriceType;
		/// <summary>
		/// Str_SequenceNo, Str_SequenceId and Str_SipSequenceNo are three independent fields;
		/// nothing in the class links or compares them.
		/// </summary>
		public string Str_SequenceNo;
		public string Str_OrdStatus;
		public string Str_ReportType;
		public string Str_SequenceId;
		public string Str_SipSequenceNo;
	}
}
