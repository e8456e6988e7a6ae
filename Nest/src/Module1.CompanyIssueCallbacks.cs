/*
 * Bridges company-issue callbacks from native code to the managed client. Each handler turns the
 * zero-terminated 8-bit strings it receives into managed strings, passes them to the object
 * returned by CNest.GetClientObject(), then returns 1. Start and End carry no data and only call
 * the client's matching methods. Add and Edit pass a single status string, and OnGetCompanyIssue
 * unpacks a whole response record. The handlers keep no state of their own, so any order between
 * Start, the per-issue calls and End rests with the caller and the client object.
 */
using Nest;
using NestSpace;
using std;


internal partial class Module1
{
	/// <summary>
	/// Calls the client's GetCompanyIssueEnd and reports 1 to the native caller.
	/// </summary>
	internal unsafe static int OnGetCompanyIssueEnd(Nest.CNestCallBacks* pNestCallBacks)
	{
		CNest.GetClientObject().GetCompanyIssueEnd();
		return 1;
	}

	/// <summary>
	/// new string(sbyte*) copies bytes up to the first zero byte using the default ANSI code page,
	/// so pStatusInd must point at a terminated string; a null pointer gives an empty string, not
	/// null.
	/// </summary>
	internal unsafe static int OnAddCompanyIssue(Nest.CNestCallBacks* pNestCallBacks, void* pClntData, sbyte* pStatusInd)
	{
		string str = new string(pStatusInd);
		CNest.GetClientObject().AddCompanyIssue(str);
		return 1;
	}

	/// <summary>
	/// Same conversion as OnAddCompanyIssue, but the string goes to the client's edit handler.
	/// </summary>
	internal unsafe static int OnEditCompanyIssue(Nest.CNestCallBacks* pNestCallBacks, void* pClntData, sbyte* pStatusInd)
	{
		string str = new string(pStatusInd);
		CNest.GetClientObject().EditCompanyIssue(str);
		return 1;
	}

	/// <summary>
	/// Calls the client's start handler with no data and returns 1.
	/// </summary>
	internal unsafe static int OnGetCompanyIssueStart(Nest.CNestCallBacks* pNestCallBacks)
	{
		CNest.GetClientObject().GetCompanyIssueStart();
		return 1;
	}

	/// <summary>
	/// The response is read as 27 consecutive 4-byte string pointers at offsets 0 through 104,
	/// which ties this code to 32-bit pointers and to that exact field order; for example the issue
	/// id is the third slot, at 2 × 4 = 8.
	/// </summary>
	internal unsafe static int OnGetCompanyIssue(Nest.CNestCallBacks* pNestCallBacks, void* pClntData, NestSpace.sGetCompanyIssueResp* pGetCompanyIssueResp)
	{
		Nest.sGetCompanyIssueResp csGetCompanyIssueResp = new Nest.sGetCompanyIssueResp();
		// Slot 0, the status indicator, is read at the struct's start with no offset.
		string strStatusInd = new string(*(sbyte**)pGetCompanyIssueResp);
		csGetCompanyIssueResp.StrStatusInd = strStatusInd;
		string strCompanyId = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 4));
		csGetCompanyIssueResp.StrCompany_Id = strCompanyId;
		string strIssueId = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 8));
		csGetCompanyIssueResp.StrIssueId = strIssueId;
		string strIssueType = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 12));
		csGetCompanyIssueResp.StrIssueType = strIssueType;
		string strInstrumentType = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 16));
		csGetCompanyIssueResp.StrInstrumentType = strInstrumentType;
		string strFaceValue = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 20));
		csGetCompanyIssueResp.StrFaceValue = strFaceValue;
		string strIssueOpenDate = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 24));
		csGetCompanyIssueResp.StrIssueOpenDate = strIssueOpenDate;
		string strIssueCloseDate = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 28));
		csGetCompanyIssueResp.StrIssueCloseDate = strIssueCloseDate;
		string strIssueFinalModDate = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 32));
		csGetCompanyIssueResp.StrIssueFinalModDate = strIssueFinalModDate;
		string strBidLot = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 36));
		csGetCompanyIssueResp.StrBidLot = strBidLot;
		string strIssueSize = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 40));
		csGetCompanyIssueResp.StrIssueSize = strIssueSize;
		string strMinBidAmt = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 44));
		csGetCompanyIssueResp.StrMinBidAmt = strMinBidAmt;
		string strMultQty = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 48));
		csGetCompanyIssueResp.StrMultQty = strMultQty;
		string strIsEnamCert = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 52));
		csGetCompanyIssueResp.StrIsEnamCert = strIsEnamCert;
		string strIssueNotes = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 56));
		csGetCompanyIssueResp.StrIssueNotes = strIssueNotes;
		string strProspectusURL = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 60));
		csGetCompanyIssueResp.StrProspectusURL = strProspectusURL;
		string strSymbol = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 64));
		csGetCompanyIssueResp.StrSymbol = strSymbol;
		string strSymbolName = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 68));
		csGetCompanyIssueResp.StrSymbolName = strSymbolName;
		string strGroup = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 72));
		csGetCompanyIssueResp.StrGroup = strGroup;
		string strAppNoRangeStart = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 76));
		csGetCompanyIssueResp.StrAppNoRangeStart = strAppNoRangeStart;
		string strAppNoRangeEnd = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 80));
		csGetCompanyIssueResp.StrAppNoRangeEnd = strAppNoRangeEnd;
		string strCloseTime = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 84));
		csGetCompanyIssueResp.StrCloseTime = strCloseTime;
		string strRetailLimit = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 88));
		csGetCompanyIssueResp.StrRetailLimit = strRetailLimit;
		string strNonInstLimit = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 92));
		csGetCompanyIssueResp.StrNonInstLimit = strNonInstLimit;
		string strPartialPrice = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 96));
		csGetCompanyIssueResp.StrPartialPrice = strPartialPrice;
		string strDiscount = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 100));
		csGetCompanyIssueResp.StrDiscount = strDiscount;
		string strDiscVP = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 104));
		csGetCompanyIssueResp.StrDiscVP = strDiscVP;
		// The client receives the 27 strings in the same order as their offsets, so adding or
		// moving a field means updating both the offset and this argument list.
		CNest.GetClientObject().GetCompanyIssue(strStatusInd, strCompanyId, strIssueId, strIssueType, strInstrumentType, strFaceValue, strIssueOpenDate, strIssueCloseDate, strIssueFinalModDate, strBidLot, strIssueSize, strMinBidAmt, strMultQty, strIsEnamCert, strIssueNotes, strProspectusURL, strSymbol, strSymbolName, strGroup, strAppNoRangeStart, strAppNoRangeEnd, strCloseTime, strRetailLimit, strNonInstLimit, strPartialPrice, strDiscount, strDiscVP);
		return 1;
	}

	/// <summary>
	/// Stores the native string in pString. Always returns 1, so a caller that tests its result
	/// for 0 never stops there.
	/// </summary>
	internal unsafe static int AnsiToString(sbyte* pAnsi, ref string pString)
	{
		pString = new string(pAnsi);
		return 1;
	}
}
