/*
 * Holds one list entry, mostly as public string fields, with a few numeric fields mixed in and no
 * constructor or checks.
 */
namespace Nest
{
	public class sIpoListResp
	{
		public string Str_Symbols;
		public string Str_Group;
		public string Str_Sequenceinfo;
		public string Str_InstType;
		public string Str_SymbolName;
		public string Str_Percent;
		public string Str_CompanyId;
		public string Str_IssueId;
		public string Str_IssueType;
		public string Str_FaceValue;
		public string Str_Status;
		public string Str_ReleaseAmt;
		public string Str_Premium;
		public string Str_Address;
		public string Str_Comments;
		public string Str_StatusInd;
		/// <summary>
		/// The int and double fields default to 0 rather than null, so an entry never filled in
		/// cannot be told apart from one whose value really is zero.
		/// </summary>
		public int lLotSize;
		public double dTickSize;
		public string Str_IssueDate;
		public int lMultiplier;
		public int lMisStartDate;
		public int lMisEndDate;
	}
}
