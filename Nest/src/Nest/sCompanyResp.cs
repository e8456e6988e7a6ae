/*
 * Carries one company record as public string fields only, with no constructor, parsing or
 * validation, so any field not set by the filling code reads as null.
 */
namespace Nest
{
	public class sCompanyResp
	{
		public string StrPhoneRes;
		public string StrAddrCountry;
		public string StrAddrState;
		public string StrAddrCity;
		public string StrAddrStreet2;
		public string StrAddrStreet1;
		public string StrCellAddr;
		public string StrEmailAddr;
		public string StrCustRef;
		public string StrComplOfficer;
		public string StrAddress;
		public string StrStatusInd;
		public string StrCompanyName;
		public string StrCompanyId;
		public string StrAddrZip;
	}
}
