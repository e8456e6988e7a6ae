using Nest;
using NestSpace;
using std;


internal partial class Module1
{
	/// <summary>
	/// Forwards the end of a company-issue list to the client handler. Always returns 1 to the
	/// native caller.
	/// </summary>
	internal unsafe static int OnGetCompanyIssueEnd(Nest.CNestCallBacks* pNestCallBacks)
	{
		CNest.GetClientObject().GetCompanyIssueEnd();
		return 1;
	}

	/// <summary>
	/// Copies the native status text into a managed string before the call, so the handler never
	/// holds the native pointer.
	/// </summary>
	internal unsafe static int OnAddCompanyIssue(Nest.CNestCallBacks* pNestCallBacks, void* pClntData, sbyte* pStatusInd)
	{
		string str = new string(pStatusInd);
		CNest.GetClientObject().AddCompanyIssue(str);
		return 1;
	}

	internal unsafe static int OnEditCompanyIssue(Nest.CNestCallBacks* pNestCallBacks, void* pClntData, sbyte* pStatusInd)
	{
		string str = new string(pStatusInd);
		CNest.GetClientObject().EditCompanyIssue(str);
		return 1;
	}

	/// <summary>
	/// Forwards the start of a company-issue list. Always returns 1 to the native caller.
	/// </summary>
	internal unsafe static int OnGetCompanyIssueStart(Nest.CNestCallBacks* pNestCallBacks)
	{
		CNest.GetClientObject().GetCompanyIssueStart();
		return 1;
	}

	/// <summary>
	/// Reads 27 string pointers at 4-byte steps, from offset 0 to 104, so it assumes 32-bit
	/// pointers. For example, the 27th field is at 26 * 4 = 104. On a 64-bit build these offsets
	/// would read the wrong fields.
	/// </summary>
	internal unsafe static int OnGetCompanyIssue(Nest.CNestCallBacks* pNestCallBacks, void* pClntData, NestSpace.sGetCompanyIssueResp* pGetCompanyIssueResp)
	{
		Nest.sGetCompanyIssueResp csGetCompanyIssueResp = new Nest.sGetCompanyIssueResp();
		// Offset 0 holds the status indicator, whatever the local variable name says.
		string str_Symbol = new string(*(sbyte**)pGetCompanyIssueResp);
		csGetCompanyIssueResp.StrStatusInd = str_Symbol;
		string str_ExchTimeStamp = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 4));
		csGetCompanyIssueResp.StrCompany_Id = str_ExchTimeStamp;
		string str_Symbol1 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 8));
		csGetCompanyIssueResp.StrIssueId = str_Symbol1;
		string str_Symbol2 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 12));
		csGetCompanyIssueResp.StrIssueType = str_Symbol2;
		string str_Symbol3 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 16));
		csGetCompanyIssueResp.StrInstrumentType = str_Symbol3;
		string str_Symbol4 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 20));
		csGetCompanyIssueResp.StrFaceValue = str_Symbol4;
		string str_Symbol5 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 24));
		csGetCompanyIssueResp.StrIssueOpenDate = str_Symbol5;
		string str_Symbol6 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 28));
		csGetCompanyIssueResp.StrIssueCloseDate = str_Symbol6;
		string str_Symbol7 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 32));
		csGetCompanyIssueResp.StrIssueFinalModDate = str_Symbol7;
		string str_Symbol8 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 36));
		csGetCompanyIssueResp.StrBidLot = str_Symbol8;
		string str_Symbol9 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 40));
		csGetCompanyIssueResp.StrIssueSize = str_Symbol9;
		string str_Symbol10 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 44));
		csGetCompanyIssueResp.StrMinBidAmt = str_Symbol10;
		string str_Symbol11 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 48));
		csGetCompanyIssueResp.StrMultQty = str_Symbol11;
		string str_Symbol12 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 52));
		csGetCompanyIssueResp.StrIsEnamCert = str_Symbol12;
		string str_Symbol13 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 56));
		csGetCompanyIssueResp.StrIssueNotes = str_Symbol13;
		string str_Symbol14 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 60));
		csGetCompanyIssueResp.StrProspectusURL = str_Symbol14;
		string str_Symbol15 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 64));
		csGetCompanyIssueResp.StrSymbol = str_Symbol15;
		string str_Symbol16 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 68));
		csGetCompanyIssueResp.StrSymbolName = str_Symbol16;
		string str_Symbol17 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 72));
		csGetCompanyIssueResp.StrGroup = str_Symbol17;
		string str_Symbol18 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 76));
		csGetCompanyIssueResp.StrAppNoRangeStart = str_Symbol18;
		string str_Symbol19 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 80));
		csGetCompanyIssueResp.StrAppNoRangeEnd = str_Symbol19;
		string str_Symbol20 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 84));
		csGetCompanyIssueResp.StrCloseTime = str_Symbol20;
		string str_Symbol21 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 88));
		csGetCompanyIssueResp.StrRetailLimit = str_Symbol21;
		string str_Symbol22 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 92));
		csGetCompanyIssueResp.StrNonInstLimit = str_Symbol22;
		string str_Symbol23 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 96));
		csGetCompanyIssueResp.StrPartialPrice = str_Symbol23;
		string str_Symbol24 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 100));
		csGetCompanyIssueResp.StrDiscount = str_Symbol24;
		string str_Symbol25 = new string(*(sbyte**)((byte*)pGetCompanyIssueResp + 104));
		csGetCompanyIssueResp.StrDiscVP = str_Symbol25;
		// The arguments follow the offset order from 0 to 104. Reordering them would swap fields
		// in the handler.
		CNest.GetClientObject().GetCompanyIssue(str_Symbol, str_ExchTimeStamp, str_Symbol1, str_Symbol2, str_Symbol3, str_Symbol4, str_Symbol5, str_Symbol6, str_Symbol7, str_Symbol8, str_Symbol9, str_Symbol10, str_Symbol11, str_Symbol12, str_Symbol13, str_Symbol14, str_Symbol15, str_Symbol16, str_Symbol17, str_Symbol18, str_Symbol19, str_Symbol20, str_Symbol21, str_Symbol22, str_Symbol23, str_Symbol24, str_Symbol25);
		return 1;
	}

	/// <summary>
	/// Always returns 1, so a caller that tests its result for 0 never stops there.
	/// </summary>
	internal unsafe static int AnsiToString(sbyte* pAnsi, string pString)
	{
		string str = new string(pAnsi);
		int num = 1;
		return num;
	}
}
