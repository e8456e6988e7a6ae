namespace Nest
{
	/// <summary>
	/// Holds one enquiry record as thirty-six public string fields, with no constructor, parsing or
	/// validation, so unset fields read as null.
	/// </summary>
	public class sSipEnquiryResp
	{
		public string Str_ReportType;
		public string Str_SymbolName;
		public string Str_Group;
		public string Str_Desc;
		public string Str_AmcCode;
		public string Str_Status;
		public string Str_TransactionType;
		public string Str_Value;
		public string Str_Qaunttofill;
		public string Str_DpSettlement;
		public string Str_FolioNo;
		public string Str_AcctOPeMode;
		/// <summary>
		/// Account ids, names, PAN numbers and KYC values come in numbered sets of three as
		/// separate fields; the class does not keep a set aligned, so code filling the second or
		/// third must set each matching field itself.
		/// </summary>
		public string Str_AcctId;
		public string Str_AcctId2;
		public string Str_AcctId3;
		public string Str_AcctName;
		public string Str_AcctName2;
		public string Str_AcctName3;
		public string Str_PanNo;
		public string Str_PanNo2;
		public string Str_PanNo3;
		public string Str_Kyc;
		public string Str_Kyc2;
		public string Str_Kyc3;
		public string Str_SipRegNo;
		public string Str_SipTrachieNo;
		public string Str_SipFreqNo;
		public string Str_SipPeriod;
		public string Str_SipMonth;
		public string Str_SipDay;
		/// <summary>
		/// Dates and the next-instalment value are plain strings that the caller has to parse.
		/// </summary>
		public string Str_SipRegDate;
		public string Str_SipEndDate;
		public string Str_DayInd;
		public string Str_SipNextInst;
		public string Str_ExchSeg;
		public string Str_StatusInd;
	}
}
