internal partial class Module1
{
	/// <summary>
	/// Handles one IPO order-book record from the native layer. Each string field of the native
	/// record is turned into a managed string, and the 60 results are passed by position to the
	/// client object's IpoOrderBookResp. The t and pClntData pointers are accepted but never read.
	/// Every argument is a string, so swapping two of them would still compile and would silently
	/// deliver values under the wrong parameter names; any change to the call must follow the
	/// client method's parameter order exactly.
	/// </summary>
	internal static unsafe int OnIpoOrderBookResp(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sIpoOrdBookResp* pIpoOrdBookResp)
	{
		// The managed record gets each converted field under the same name the native record uses,
		// one assignment per field right after its conversion.
		Nest.sIpoOrderBookResp value = new Nest.sIpoOrderBookResp();
		// Each field is converted once into a local, so the same string instance is stored in
		// value and passed to the client; converting twice would allocate two copies of every
		// field.
		string ipoCutOff;
		string ipoBroker;
		string ipoOrdDuration;
		string ipoCustomFirm;
		string ipoRefundType;
		string ipoHighPriceRange;
		string ipoLowPriceRange;
		string ipoCompMultiplier;
		string ipoMinAddAmt;
		string ipoMarginRate;
		string ipoAvmFlag;
		string ipoIpoPrice;
		string ipoPriceToFill;
		string ipoQtyToFill;
		string ipoTransType;
		string ipoGroup;
		string ipoSymbolName;
		string ipoSymbol;
		string ipoIssueId;
		string ipoBankAddrs;
		string ipoBankBranchName;
		string ipoBankName;
		string ipoBankAcctNo;
		string ipoBeneficiaryId;
		string ipoDpName;
		string ipoDpId;
		string ipoDpType;
		string ipoExchUser;
		string ipoRoutetRms;
		string ipoLocationId;
		string ipoCategory;
		string ipoAcctName;
		string ipoAcctId;
		string ipoUser;
		string ipoBidNo;
		string ipoTxnDate;
		string ipoDate;
		string ipoAppNum2;
		string ipoAppNum;
		string ipoStatus;
		string ipoStatusInd;
		// new string on a byte pointer reads up to the first zero byte and decodes with the
		// platform default encoding, so the client gets managed strings that do not point into the
		// native buffer. Fields are converted in the same order as the call arguments below. Each
		// read is independent, so reordering these pairs changes nothing, but reordering the call
		// arguments would.
		ipoStatusInd = new string(pIpoOrdBookResp->Str_StatusInd);
		value.Str_StatusInd = ipoStatusInd;
		ipoStatus = new string(pIpoOrdBookResp->Str_Status);
		value.Str_Status = ipoStatus;
		ipoAppNum = new string(pIpoOrdBookResp->Str_AppNum);
		value.Str_AppNum = ipoAppNum;
		ipoAppNum2 = new string(pIpoOrdBookResp->Str_AppNum2);
		value.Str_AppNum2 = ipoAppNum2;
		ipoDate = new string(pIpoOrdBookResp->Str_Date);
		value.Str_Date = ipoDate;
		ipoTxnDate = new string(pIpoOrdBookResp->Str_TxnDate);
		value.Str_TxnDate = ipoTxnDate;
		ipoBidNo = new string(pIpoOrdBookResp->Str_BidNo);
		value.Str_BidNo = ipoBidNo;
		ipoUser = new string(pIpoOrdBookResp->Str_User);
		value.Str_User = ipoUser;
		ipoAcctId = new string(pIpoOrdBookResp->Str_AcctId);
		value.Str_AcctId = ipoAcctId;
		ipoAcctName = new string(pIpoOrdBookResp->Str_AcctName);
		value.Str_AcctName = ipoAcctName;
		ipoCategory = new string(pIpoOrdBookResp->Str_Category);
		value.Str_Category = ipoCategory;
		ipoLocationId = new string(pIpoOrdBookResp->Str_LocationId);
		value.Str_LocationId = ipoLocationId;
		ipoRoutetRms = new string(pIpoOrdBookResp->Str_RoutetRms);
		value.Str_RoutetRms = ipoRoutetRms;
		ipoExchUser = new string(pIpoOrdBookResp->Str_ExchUser);
		value.Str_ExchUser = ipoExchUser;
		ipoDpType = new string(pIpoOrdBookResp->Str_DpType);
		value.Str_DpType = ipoDpType;
		ipoDpId = new string(pIpoOrdBookResp->Str_DpId);
		value.Str_DpId = ipoDpId;
		ipoDpName = new string(pIpoOrdBookResp->Str_DpName);
		value.Str_DpName = ipoDpName;
		ipoBeneficiaryId = new string(pIpoOrdBookResp->Str_BeneficiaryId);
		value.Str_BeneficiaryId = ipoBeneficiaryId;
		ipoBankAcctNo = new string(pIpoOrdBookResp->Str_BankAcctNo);
		value.Str_BankAcctNo = ipoBankAcctNo;
		ipoBankName = new string(pIpoOrdBookResp->Str_BankName);
		value.Str_BankName = ipoBankName;
		ipoBankBranchName = new string(pIpoOrdBookResp->Str_BankBranchName);
		value.Str_BankBranchName = ipoBankBranchName;
		ipoBankAddrs = new string(pIpoOrdBookResp->Str_BankAddrs);
		value.Str_BankAddrs = ipoBankAddrs;
		ipoIssueId = new string(pIpoOrdBookResp->Str_IssueId);
		value.Str_IssueId = ipoIssueId;
		ipoSymbol = new string(pIpoOrdBookResp->Str_Symbol);
		value.Str_Symbol = ipoSymbol;
		ipoSymbolName = new string(pIpoOrdBookResp->Str_SymbolName);
		value.Str_SymbolName = ipoSymbolName;
		ipoGroup = new string(pIpoOrdBookResp->Str_Group);
		value.Str_Group = ipoGroup;
		ipoTransType = new string(pIpoOrdBookResp->Str_TransType);
		value.Str_TransType = ipoTransType;
		ipoQtyToFill = new string(pIpoOrdBookResp->Str_QtyToFill);
		value.Str_QtyToFill = ipoQtyToFill;
		ipoPriceToFill = new string(pIpoOrdBookResp->Str_PriceToFill);
		value.Str_PriceToFill = ipoPriceToFill;
		ipoIpoPrice = new string(pIpoOrdBookResp->Str_IpoPrice);
		value.Str_IpoPrice = ipoIpoPrice;
		ipoAvmFlag = new string(pIpoOrdBookResp->Str_AvmFlag);
		value.Str_AvmFlag = ipoAvmFlag;
		ipoCutOff = new string(pIpoOrdBookResp->Str_CutOff);
		value.Str_CutOff = ipoCutOff;
		ipoMarginRate = new string(pIpoOrdBookResp->Str_MarginRate);
		value.Str_MarginRate = ipoMarginRate;
		ipoMinAddAmt = new string(pIpoOrdBookResp->Str_MinAddAmt);
		value.Str_MinAddAmt = ipoMinAddAmt;
		ipoCompMultiplier = new string(pIpoOrdBookResp->Str_CompMultiplier);
		value.Str_CompMultiplier = ipoCompMultiplier;
		ipoLowPriceRange = new string(pIpoOrdBookResp->Str_LowPriceRange);
		value.Str_LowPriceRange = ipoLowPriceRange;
		ipoHighPriceRange = new string(pIpoOrdBookResp->Str_HighPriceRange);
		value.Str_HighPriceRange = ipoHighPriceRange;
		ipoRefundType = new string(pIpoOrdBookResp->Str_RefundType);
		value.Str_RefundType = ipoRefundType;
		ipoCustomFirm = new string(pIpoOrdBookResp->Str_CustomFirm);
		value.Str_CustomFirm = ipoCustomFirm;
		ipoOrdDuration = new string(pIpoOrdBookResp->Str_OrdDuration);
		value.Str_OrdDuration = ipoOrdDuration;
		ipoBroker = new string(pIpoOrdBookResp->Str_Broker);
		value.Str_Broker = ipoBroker;
		// From ExchSeg onward the locals are declared at first use instead of in the block above;
		// the conversion works exactly like the earlier fields.
		string ipoExchSeg = new string(pIpoOrdBookResp->Str_ExchSeg);
		value.Str_ExchSeg = ipoExchSeg;
		string ipoRmsValidate = new string(pIpoOrdBookResp->Str_RmsValidate);
		value.Str_RmsValidate = ipoRmsValidate;
		string ipoReportLevel = new string(pIpoOrdBookResp->Str_ReportLevel);
		value.Str_ReportLevel = ipoReportLevel;
		string ipoExchOrdId = new string(pIpoOrdBookResp->Str_ExchOrdId);
		value.Str_ExchOrdId = ipoExchOrdId;
		string ipoText = new string(pIpoOrdBookResp->Str_Text);
		value.Str_Text = ipoText;
		string ipoLotSize = new string(pIpoOrdBookResp->Str_LotSize);
		value.Str_LotSize = ipoLotSize;
		string ipoIssueDate = new string(pIpoOrdBookResp->Str_IssueDate);
		value.Str_IssueDate = ipoIssueDate;
		string ipoMisStartDate = new string(pIpoOrdBookResp->Str_MisStartDate);
		value.Str_MisStartDate = ipoMisStartDate;
		string ipoMisEndDate = new string(pIpoOrdBookResp->Str_MisEndDate);
		value.Str_MisEndDate = ipoMisEndDate;
		string ipoCompanyName = new string(pIpoOrdBookResp->Str_CompanyName);
		value.Str_CompanyName = ipoCompanyName;
		// IssueType, DpAccNo, FillDate, FillTime, CompanyId, ReleaseAmt, BuyQty and OrdGenType are
		// read only by this handler. OnIpoHistoryResp stops after CompanyName and adds just
		// NestOrdNo.
		string ipoIssueType = new string(pIpoOrdBookResp->Str_IssueType);
		value.Str_IssueType = ipoIssueType;
		string ipoDpAccNo = new string(pIpoOrdBookResp->Str_DpAccNo);
		value.Str_DpAccNo = ipoDpAccNo;
		string ipoFillDate = new string(pIpoOrdBookResp->Str_FillDate);
		value.Str_FillDate = ipoFillDate;
		string ipoFillTime = new string(pIpoOrdBookResp->Str_FillTime);
		value.Str_FillTime = ipoFillTime;
		string ipoNestOrdNo = new string(pIpoOrdBookResp->Str_NestOrdNo);
		value.Str_NestOrdNo = ipoNestOrdNo;
		string ipoCompanyId = new string(pIpoOrdBookResp->Str_CompanyId);
		value.Str_CompanyId = ipoCompanyId;
		string ipoReleaseAmt = new string(pIpoOrdBookResp->Str_ReleaseAmt);
		value.Str_ReleaseAmt = ipoReleaseAmt;
		string ipoBuyQty = new string(pIpoOrdBookResp->Str_BuyQty);
		value.Str_BuyQty = ipoBuyQty;
		string ipoOrdGenType = new string(pIpoOrdBookResp->Str_OrdGenType);
		value.Str_OrdGenType = ipoOrdGenType;
		// Arguments 1 to 51, StatusInd through CompanyName, follow the same order as in
		// OnIpoHistoryResp. This call then adds IssueType, DpAccNo, FillDate, FillTime, NestOrdNo,
		// CompanyId, ReleaseAmt, BuyQty and OrdGenType. As a result NestOrdNo is argument 56 here
		// but argument 52 in the history call, so the two argument lists cannot be copied onto
		// each other.
		Nest.CNest.GetClientObject().IpoOrderBookResp(ipoStatusInd, ipoStatus, ipoAppNum, ipoAppNum2, ipoDate, ipoTxnDate, ipoBidNo, ipoUser, ipoAcctId, ipoAcctName, ipoCategory, ipoLocationId, ipoRoutetRms, ipoExchUser, ipoDpType, ipoDpId, ipoDpName, ipoBeneficiaryId, ipoBankAcctNo, ipoBankName, ipoBankBranchName, ipoBankAddrs, ipoIssueId, ipoSymbol, ipoSymbolName, ipoGroup, ipoTransType, ipoQtyToFill, ipoPriceToFill, ipoIpoPrice, ipoAvmFlag, ipoCutOff, ipoMarginRate, ipoMinAddAmt, ipoCompMultiplier, ipoLowPriceRange, ipoHighPriceRange, ipoRefundType, ipoCustomFirm, ipoOrdDuration, ipoBroker, ipoExchSeg, ipoRmsValidate, ipoReportLevel, ipoExchOrdId, ipoText, ipoLotSize, ipoIssueDate, ipoMisStartDate, ipoMisEndDate, ipoCompanyName, ipoIssueType, ipoDpAccNo, ipoFillDate, ipoFillTime, ipoNestOrdNo, ipoCompanyId, ipoReleaseAmt, ipoBuyQty, ipoOrdGenType);
		// No exception is caught in this method. A failure in a conversion or in the client method
		// leaves without returning 1, and the 1 is returned only after the client call has
		// finished on this same thread.
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the IPO order book to the client. It carries no data, reads
	/// neither pointer, and returns 1 once the client method has returned.
	/// </summary>
	internal static unsafe int OnIpoOrderBookEnd(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().IpoOrderBookEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the IPO order book with no data. Whatever object
	/// GetClientObject returns at this moment receives it; nothing is cached between calls.
	/// </summary>
	internal static unsafe int OnIpoOrderBookStart(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().IpoOrderBookStart();
		return 1;
	}

	/// <summary>
	/// Converts the three strings of an IPO cancel reply and forwards them as status indicator,
	/// status, then application number. The signature and body match OnIpoModifyOrderResp; only the
	/// client method called differs.
	/// </summary>
	internal static unsafe int OnIpoCancelOrderResp(Nest.CNestCallBacks* t, void* pClntData, sbyte* pStatusInd, sbyte* pStatus, sbyte* pAppNum)
	{
		string ipoAppNum;
		string ipoStatus;
		string ipoStatusInd = new string(pStatusInd);
		ipoStatus = new string(pStatus);
		ipoAppNum = new string(pAppNum);
		Nest.CNest.GetClientObject().IpoCancelOrderResp(ipoStatusInd, ipoStatus, ipoAppNum);
		return 1;
	}

	/// <summary>
	/// Handles one IPO history record the same way OnIpoOrderBookResp handles an order-book record.
	/// It reads 52 string fields, stores each in the managed history record, and forwards them by
	/// position to the client's IpoHistoryResp. The two pointers t and pClntData are not read.
	/// </summary>
	internal static unsafe int OnIpoHistoryResp(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sIpoHistoryResp* pIpoHistoryResp)
	{
		// Filled field by field below; each assignment stores the same string instance that is
		// later passed to the client.
		Nest.sIpoHistoryResp value = new Nest.sIpoHistoryResp();
		string ipoNestOrdNo;
		string ipoCompanyName;
		string ipoMisEndDate;
		string ipoMisStartDate;
		string ipoIssueDate;
		string ipoLotSize;
		string ipoText;
		string ipoExchOrdId;
		string ipoReportLevel;
		string ipoRmsValidate;
		string ipoExchSeg;
		string ipoBroker;
		string ipoOrdDuration;
		string ipoCustomFirm;
		string ipoRefundType;
		string ipoHighPriceRange;
		string ipoLowPriceRange;
		string ipoCompMultiplier;
		string ipoMinAddAmt;
		string ipoMarginRate;
		string ipoCutOff;
		string ipoAvmFlag;
		string ipoIpoPrice;
		string ipoPriceToFill;
		string ipoQtyToFill;
		string ipoTransType;
		string ipoGroup;
		string ipoSymbolName;
		string ipoSymbol;
		string ipoIssueId;
		string ipoBankAddrs;
		string ipoBankBranchName;
		string ipoBankName;
		string ipoBankAcctNo;
		string ipoBeneficiaryId;
		string ipoDpName;
		string ipoDpId;
		string ipoDpType;
		string ipoExchUser;
		string ipoRoutetRms;
		string ipoLocationId;
		string ipoCategory;
		string ipoAcctName;
		string ipoAcctId;
		string ipoUser;
		string ipoBidNo;
		string ipoTxnDate;
		string ipoDate;
		string ipoAppNum2;
		string ipoAppNum;
		string ipoStatus;
		string ipoStatusInd;
		// Conversion follows argument order, StatusInd first. These locals were all declared
		// above, unlike in the order-book handler where the later ones are declared at first use.
		ipoStatusInd = new string(pIpoHistoryResp->Str_StatusInd);
		value.Str_StatusInd = ipoStatusInd;
		ipoStatus = new string(pIpoHistoryResp->Str_Status);
		value.Str_Status = ipoStatus;
		ipoAppNum = new string(pIpoHistoryResp->Str_AppNum);
		value.Str_AppNum = ipoAppNum;
		ipoAppNum2 = new string(pIpoHistoryResp->Str_AppNum2);
		value.Str_AppNum2 = ipoAppNum2;
		ipoDate = new string(pIpoHistoryResp->Str_Date);
		value.Str_Date = ipoDate;
		ipoTxnDate = new string(pIpoHistoryResp->Str_TxnDate);
		value.Str_TxnDate = ipoTxnDate;
		ipoBidNo = new string(pIpoHistoryResp->Str_BidNo);
		value.Str_BidNo = ipoBidNo;
		ipoUser = new string(pIpoHistoryResp->Str_User);
		value.Str_User = ipoUser;
		ipoAcctId = new string(pIpoHistoryResp->Str_AcctId);
		value.Str_AcctId = ipoAcctId;
		ipoAcctName = new string(pIpoHistoryResp->Str_AcctName);
		value.Str_AcctName = ipoAcctName;
		ipoCategory = new string(pIpoHistoryResp->Str_Category);
		value.Str_Category = ipoCategory;
		ipoLocationId = new string(pIpoHistoryResp->Str_LocationId);
		value.Str_LocationId = ipoLocationId;
		ipoRoutetRms = new string(pIpoHistoryResp->Str_RoutetRms);
		value.Str_RoutetRms = ipoRoutetRms;
		ipoExchUser = new string(pIpoHistoryResp->Str_ExchUser);
		value.Str_ExchUser = ipoExchUser;
		ipoDpType = new string(pIpoHistoryResp->Str_DpType);
		value.Str_DpType = ipoDpType;
		ipoDpId = new string(pIpoHistoryResp->Str_DpId);
		value.Str_DpId = ipoDpId;
		ipoDpName = new string(pIpoHistoryResp->Str_DpName);
		value.Str_DpName = ipoDpName;
		ipoBeneficiaryId = new string(pIpoHistoryResp->Str_BeneficiaryId);
		value.Str_BeneficiaryId = ipoBeneficiaryId;
		ipoBankAcctNo = new string(pIpoHistoryResp->Str_BankAcctNo);
		value.Str_BankAcctNo = ipoBankAcctNo;
		ipoBankName = new string(pIpoHistoryResp->Str_BankName);
		value.Str_BankName = ipoBankName;
		ipoBankBranchName = new string(pIpoHistoryResp->Str_BankBranchName);
		value.Str_BankBranchName = ipoBankBranchName;
		ipoBankAddrs = new string(pIpoHistoryResp->Str_BankAddrs);
		value.Str_BankAddrs = ipoBankAddrs;
		ipoIssueId = new string(pIpoHistoryResp->Str_IssueId);
		value.Str_IssueId = ipoIssueId;
		ipoSymbol = new string(pIpoHistoryResp->Str_Symbol);
		value.Str_Symbol = ipoSymbol;
		ipoSymbolName = new string(pIpoHistoryResp->Str_SymbolName);
		value.Str_SymbolName = ipoSymbolName;
		ipoGroup = new string(pIpoHistoryResp->Str_Group);
		value.Str_Group = ipoGroup;
		ipoTransType = new string(pIpoHistoryResp->Str_TransType);
		value.Str_TransType = ipoTransType;
		ipoQtyToFill = new string(pIpoHistoryResp->Str_QtyToFill);
		value.Str_QtyToFill = ipoQtyToFill;
		ipoPriceToFill = new string(pIpoHistoryResp->Str_PriceToFill);
		value.Str_PriceToFill = ipoPriceToFill;
		ipoIpoPrice = new string(pIpoHistoryResp->Str_IpoPrice);
		value.Str_IpoPrice = ipoIpoPrice;
		ipoAvmFlag = new string(pIpoHistoryResp->Str_AvmFlag);
		value.Str_AvmFlag = ipoAvmFlag;
		ipoCutOff = new string(pIpoHistoryResp->Str_CutOff);
		value.Str_CutOff = ipoCutOff;
		ipoMarginRate = new string(pIpoHistoryResp->Str_MarginRate);
		value.Str_MarginRate = ipoMarginRate;
		ipoMinAddAmt = new string(pIpoHistoryResp->Str_MinAddAmt);
		value.Str_MinAddAmt = ipoMinAddAmt;
		ipoCompMultiplier = new string(pIpoHistoryResp->Str_CompMultiplier);
		value.Str_CompMultiplier = ipoCompMultiplier;
		ipoLowPriceRange = new string(pIpoHistoryResp->Str_LowPriceRange);
		value.Str_LowPriceRange = ipoLowPriceRange;
		ipoHighPriceRange = new string(pIpoHistoryResp->Str_HighPriceRange);
		value.Str_HighPriceRange = ipoHighPriceRange;
		ipoRefundType = new string(pIpoHistoryResp->Str_RefundType);
		value.Str_RefundType = ipoRefundType;
		ipoCustomFirm = new string(pIpoHistoryResp->Str_CustomFirm);
		value.Str_CustomFirm = ipoCustomFirm;
		ipoOrdDuration = new string(pIpoHistoryResp->Str_OrdDuration);
		value.Str_OrdDuration = ipoOrdDuration;
		ipoBroker = new string(pIpoHistoryResp->Str_Broker);
		value.Str_Broker = ipoBroker;
		// ExchSeg through CompanyName carry the same fields and order as the order-book handler's
		// second block, so the first 51 arguments of both client calls line up.
		ipoExchSeg = new string(pIpoHistoryResp->Str_ExchSeg);
		value.Str_ExchSeg = ipoExchSeg;
		ipoRmsValidate = new string(pIpoHistoryResp->Str_RmsValidate);
		value.Str_RmsValidate = ipoRmsValidate;
		ipoReportLevel = new string(pIpoHistoryResp->Str_ReportLevel);
		value.Str_ReportLevel = ipoReportLevel;
		ipoExchOrdId = new string(pIpoHistoryResp->Str_ExchOrdId);
		value.Str_ExchOrdId = ipoExchOrdId;
		ipoText = new string(pIpoHistoryResp->Str_Text);
		value.Str_Text = ipoText;
		ipoLotSize = new string(pIpoHistoryResp->Str_LotSize);
		value.Str_LotSize = ipoLotSize;
		ipoIssueDate = new string(pIpoHistoryResp->Str_IssueDate);
		value.Str_IssueDate = ipoIssueDate;
		ipoMisStartDate = new string(pIpoHistoryResp->Str_MisStartDate);
		value.Str_MisStartDate = ipoMisStartDate;
		ipoMisEndDate = new string(pIpoHistoryResp->Str_MisEndDate);
		value.Str_MisEndDate = ipoMisEndDate;
		ipoCompanyName = new string(pIpoHistoryResp->Str_CompanyName);
		value.Str_CompanyName = ipoCompanyName;
		// NestOrdNo is read straight after CompanyName, so it becomes the last of the 52 arguments
		// rather than sitting among the fill fields as in the order-book call.
		ipoNestOrdNo = new string(pIpoHistoryResp->Str_NestOrdNo);
		value.Str_NestOrdNo = ipoNestOrdNo;
		// All 52 arguments are strings passed by position; keep this order in step with the
		// client's IpoHistoryResp parameters.
		Nest.CNest.GetClientObject().IpoHistoryResp(ipoStatusInd, ipoStatus, ipoAppNum, ipoAppNum2, ipoDate, ipoTxnDate, ipoBidNo, ipoUser, ipoAcctId, ipoAcctName, ipoCategory, ipoLocationId, ipoRoutetRms, ipoExchUser, ipoDpType, ipoDpId, ipoDpName, ipoBeneficiaryId, ipoBankAcctNo, ipoBankName, ipoBankBranchName, ipoBankAddrs, ipoIssueId, ipoSymbol, ipoSymbolName, ipoGroup, ipoTransType, ipoQtyToFill, ipoPriceToFill, ipoIpoPrice, ipoAvmFlag, ipoCutOff, ipoMarginRate, ipoMinAddAmt, ipoCompMultiplier, ipoLowPriceRange, ipoHighPriceRange, ipoRefundType, ipoCustomFirm, ipoOrdDuration, ipoBroker, ipoExchSeg, ipoRmsValidate, ipoReportLevel, ipoExchOrdId, ipoText, ipoLotSize, ipoIssueDate, ipoMisStartDate, ipoMisEndDate, ipoCompanyName, ipoNestOrdNo);
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the IPO history to the client with no data and returns 1.
	/// </summary>
	internal static unsafe int OnIpoHistoryEnd(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().IpoHistoryEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the IPO history to the client with no data and returns 1.
	/// </summary>
	internal static unsafe int OnIpoHistoryStart(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().IpoHistoryStart();
		return 1;
	}

	/// <summary>
	/// Converts the three strings of an IPO modify reply and forwards them as status indicator,
	/// status, then application number. The shape is the same as the cancel handler.
	/// </summary>
	internal static unsafe int OnIpoModifyOrderResp(Nest.CNestCallBacks* t, void* pClntData, sbyte* pStatusInd, sbyte* pStatus, sbyte* pAppNum)
	{
		string ipoAppNum;
		string ipoStatus;
		string ipoStatusInd = new string(pStatusInd);
		ipoStatus = new string(pStatus);
		ipoAppNum = new string(pAppNum);
		Nest.CNest.GetClientObject().IpoModifyOrderResp(ipoStatusInd, ipoStatus, ipoAppNum);
		return 1;
	}

	/// <summary>
	/// The place-order reply carries two more strings than cancel and modify: a text and the nest
	/// order number. They are passed in that order, after the application number, so the first
	/// three arguments line up with the other two IPO order replies.
	/// </summary>
	internal static unsafe int OnIpoPlaceOrderResp(Nest.CNestCallBacks* t, void* pClntData, sbyte* pStatusInd, sbyte* pStatus, sbyte* pAppNum, sbyte* pText, sbyte* pNestOrdNum)
	{
		string ipoNestOrdNum;
		string ipoText;
		string ipoAppNum;
		string ipoStatus;
		string ipoStatusInd = new string(pStatusInd);
		ipoStatus = new string(pStatus);
		ipoAppNum = new string(pAppNum);
		ipoText = new string(pText);
		ipoNestOrdNum = new string(pNestOrdNum);
		Nest.CNest.GetClientObject().IpoPlaceOrderResp(ipoStatusInd, ipoStatus, ipoAppNum, ipoText, ipoNestOrdNum);
		return 1;
	}

	/// <summary>
	/// Converts the single text of an equity SIP order reply and forwards it. No separate status
	/// indicator is passed, so the client gets only this text.
	/// </summary>
	internal static unsafe int OnPlaceEquitySipOrderResp(Nest.CNestCallBacks* t, void* pClntData, sbyte* Text)
	{
		string strText = new string(Text);
		Nest.CNest.GetClientObject().PlaceEquitySipOrderResp(strText);
		return 1;
	}

	/// <summary>
	/// Same as the SIP place handler: one text pointer is converted and forwarded to
	/// CancelSipOrderResp, and 1 is returned after the client returns.
	/// </summary>
	internal static unsafe int OnCancelSipOrderResp(Nest.CNestCallBacks* t, void* pClntData, sbyte* Text)
	{
		string strText = new string(Text);
		Nest.CNest.GetClientObject().CancelSipOrderResp(strText);
		return 1;
	}

	/// <summary>
	/// Converts one equity SIP order record into 41 strings and forwards them by position to
	/// GetEqSipOrderResp. Unlike the IPO records, Text comes first and Status second here, so the
	/// argument order cannot be taken from the IPO handlers.
	/// </summary>
	internal static unsafe int OnGetEqSipOrderResp(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sGetEqSipOrderResp* pGetEqSipOrderResp)
	{
		Nest.sGetEqSipOrderResp value = new Nest.sGetEqSipOrderResp();
		string str_Text = new string(pGetEqSipOrderResp->Str_Text);
		value.Str_Text = str_Text;
		string str_Status = new string(pGetEqSipOrderResp->Str_Status);
		value.Str_Status = str_Status;
		string str_OrdDuration = new string(pGetEqSipOrderResp->Str_OrdDuration);
		value.Str_OrdDuration = str_OrdDuration;
		string str_PriceToFill = new string(pGetEqSipOrderResp->Str_PriceToFill);
		value.Str_PriceToFill = str_PriceToFill;
		string str_QtyToFill = new string(pGetEqSipOrderResp->Str_QtyToFill);
		value.Str_QtyToFill = str_QtyToFill;
		string str_TransType = new string(pGetEqSipOrderResp->Str_TransType);
		value.Str_TransType = str_TransType;
		string str_Symbol = new string(pGetEqSipOrderResp->Str_Symbol);
		value.Str_Symbol = str_Symbol;
		string str_ExchSeg = new string(pGetEqSipOrderResp->Str_ExchSeg);
		value.Str_ExchSeg = str_ExchSeg;
		string str_Broker = new string(pGetEqSipOrderResp->Str_Broker);
		value.Str_Broker = str_Broker;
		string str_User = new string(pGetEqSipOrderResp->Str_User);
		value.Str_User = str_User;
		string str_CustomFirm = new string(pGetEqSipOrderResp->Str_CustomFirm);
		value.Str_CustomFirm = str_CustomFirm;
		string str_AcctId = new string(pGetEqSipOrderResp->Str_AcctId);
		value.Str_AcctId = str_AcctId;
		string str_NestOrdNo = new string(pGetEqSipOrderResp->Str_NestOrdNo);
		value.Str_NestOrdNo = str_NestOrdNo;
		// Fields that look numeric, such as SipTrancheno, Usecs, OrdDiscQty, AvgPrice,
		// UnfilledSize and the sequence numbers, are passed as text too. No parsing happens here,
		// so the client decides how to read them, including empty values.
		string str_SipTrancheno = new string(pGetEqSipOrderResp->Str_SipTrancheno);
		value.Str_SipTrancheno = str_SipTrancheno;
		string str_Date = new string(pGetEqSipOrderResp->Str_Date);
		value.Str_Date = str_Date;
		string str_Usecs = new string(pGetEqSipOrderResp->Str_Usecs);
		value.Str_Usecs = str_Usecs;
		string str_NestOrdReqid = new string(pGetEqSipOrderResp->Str_NestOrdReqid);
		value.Str_NestOrdReqid = str_NestOrdReqid;
		string str_PriceType = new string(pGetEqSipOrderResp->Str_PriceType);
		value.Str_PriceType = str_PriceType;
		string str_OrdDiscQty = new string(pGetEqSipOrderResp->Str_OrdDiscQty);
		value.Str_OrdDiscQty = str_OrdDiscQty;
		string str_StgCode = new string(pGetEqSipOrderResp->Str_StgCode);
		value.Str_StgCode = str_StgCode;
		string str_TrdSymbol = new string(pGetEqSipOrderResp->Str_TrdSymbol);
		value.Str_TrdSymbol = str_TrdSymbol;
		string str_Product = new string(pGetEqSipOrderResp->Str_Product);
		value.Str_Product = str_Product;
		string str_BranchId = new string(pGetEqSipOrderResp->Str_BranchId);
		value.Str_BranchId = str_BranchId;
		string str_UserTarget = new string(pGetEqSipOrderResp->Str_UserTarget);
		value.Str_UserTarget = str_UserTarget;
		string str_FillShare = new string(pGetEqSipOrderResp->Str_FillShare);
		value.Str_FillShare = str_FillShare;
		string str_GuiValidation = new string(pGetEqSipOrderResp->Str_GuiValidation);
		value.Str_GuiValidation = str_GuiValidation;
		string str_OrdAuthStatus = new string(pGetEqSipOrderResp->Str_OrdAuthStatus);
		value.Str_OrdAuthStatus = str_OrdAuthStatus;
		string str_OrgPriceType = new string(pGetEqSipOrderResp->Str_OrgPriceType);
		value.Str_OrgPriceType = str_OrgPriceType;
		string str_AvgPrice = new string(pGetEqSipOrderResp->Str_AvgPrice);
		value.Str_AvgPrice = str_AvgPrice;
		string str_AlwaysOk = new string(pGetEqSipOrderResp->Str_AlwaysOk);
		value.Str_AlwaysOk = str_AlwaysOk;
		string str_FirmId = new string(pGetEqSipOrderResp->Str_FirmId);
		value.Str_FirmId = str_FirmId;
		string str_OrgAcctId = new string(pGetEqSipOrderResp->Str_OrgAcctId);
		value.Str_OrgAcctId = str_OrgAcctId;
		string str_TomRcptTime = new string(pGetEqSipOrderResp->Str_TomRcptTime);
		value.Str_TomRcptTime = str_TomRcptTime;
		string str_RejectionBy = new string(pGetEqSipOrderResp->Str_RejectionBy);
		value.Str_RejectionBy = str_RejectionBy;
		string str_UnfilledSize = new string(pGetEqSipOrderResp->Str_UnfilledSize);
		value.Str_UnfilledSize = str_UnfilledSize;
		string str_FixPriceType = new string(pGetEqSipOrderResp->Str_FixPriceType);
		value.Str_FixPriceType = str_FixPriceType;
		string str_SequenceNo = new string(pGetEqSipOrderResp->Str_SequenceNo);
		value.Str_SequenceNo = str_SequenceNo;
		string str_OrdStatus = new string(pGetEqSipOrderResp->Str_OrdStatus);
		value.Str_OrdStatus = str_OrdStatus;
		string str_ReportType = new string(pGetEqSipOrderResp->Str_ReportType);
		value.Str_ReportType = str_ReportType;
		string str_SequenceId = new string(pGetEqSipOrderResp->Str_SequenceId);
		value.Str_SequenceId = str_SequenceId;
		string str_SipSequenceNo = new string(pGetEqSipOrderResp->Str_SipSequenceNo);
		value.Str_SipSequenceNo = str_SipSequenceNo;
		// The 41 arguments run in the same order as the conversions above, from Text to
		// SipSequenceNo; adding a field means adding it at the matching position on both sides.
		Nest.CNest.GetClientObject().GetEqSipOrderResp(str_Text, str_Status, str_OrdDuration, str_PriceToFill, str_QtyToFill, str_TransType, str_Symbol, str_ExchSeg, str_Broker, str_User, str_CustomFirm, str_AcctId, str_NestOrdNo, str_SipTrancheno, str_Date, str_Usecs, str_NestOrdReqid, str_PriceType, str_OrdDiscQty, str_StgCode, str_TrdSymbol, str_Product, str_BranchId, str_UserTarget, str_FillShare, str_GuiValidation, str_OrdAuthStatus, str_OrgPriceType, str_AvgPrice, str_AlwaysOk, str_FirmId, str_OrgAcctId, str_TomRcptTime, str_RejectionBy, str_UnfilledSize, str_FixPriceType, str_SequenceNo, str_OrdStatus, str_ReportType, str_SequenceId, str_SipSequenceNo);
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the equity SIP order listing with no data and returns 1.
	/// </summary>
	internal static unsafe int OnGetEqSipOrderEnd(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().GetEqSipOrderEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the equity SIP order listing with no data and returns 1.
	/// </summary>
	internal static unsafe int OnGetEqSipOrderStart(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().GetEqSipOrderStart();
		return 1;
	}

	/// <summary>
	/// Unlike the IPO handlers, this one takes no client-data pointer. It converts the reply text
	/// of a product-code addition and forwards it unchanged.
	/// </summary>
	internal static unsafe int OnAddProductCodeResp(Nest.CNestCallBacks* t, sbyte* pText)
	{
		string strText = new string(pText);
		Nest.CNest.GetClientObject().AddProductCodeResp(strText);
		return 1;
	}

	/// <summary>
	/// Converts one IPO list entry. Seventeen string fields become managed strings, while the
	/// fields lLotSize, dTickSize, lMultiplier, lMisStartDate and lMisEndDate are copied as plain
	/// values without any text conversion. All are then handed by position to the client's
	/// IpoListResp.
	/// </summary>
	internal static unsafe int OnIpoListResp(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sIpoList* pIpoList)
	{
		Nest.sIpoListResp value = new Nest.sIpoListResp();
		string ipoSequenceinfo;
		string ipoGroup;
		string ipoSymbols;
		string ipoInstType;
		string ipoSymbolName;
		string ipoPercent;
		string ipoCompanyId;
		string ipoIssueId;
		string ipoIssueType;
		string ipoFaceValue;
		string ipoStatus;
		string ipoReleaseAmt;
		string ipoPremium;
		string ipoAddress;
		string ipoComments;
		string ipoStatusInd;
		string ipoIssueDate;
		// String fields are converted in call order, starting with Symbols, Group and
		// Sequenceinfo, not in the order the locals are declared above.
		ipoSymbols = new string(pIpoList->Str_Symbols);
		value.Str_Symbols = ipoSymbols;
		ipoGroup = new string(pIpoList->Str_Group);
		value.Str_Group = ipoGroup;
		ipoSequenceinfo = new string(pIpoList->Str_Sequenceinfo);
		value.Str_Sequenceinfo = ipoSequenceinfo;
		ipoInstType = new string(pIpoList->Str_InstType);
		value.Str_InstType = ipoInstType;
		ipoSymbolName = new string(pIpoList->Str_SymbolName);
		value.Str_SymbolName = ipoSymbolName;
		ipoPercent = new string(pIpoList->Str_Percent);
		value.Str_Percent = ipoPercent;
		ipoCompanyId = new string(pIpoList->Str_CompanyId);
		value.Str_CompanyId = ipoCompanyId;
		ipoIssueId = new string(pIpoList->Str_IssueId);
		value.Str_IssueId = ipoIssueId;
		ipoIssueType = new string(pIpoList->Str_IssueType);
		value.Str_IssueType = ipoIssueType;
		ipoFaceValue = new string(pIpoList->Str_FaceValue);
		value.Str_FaceValue = ipoFaceValue;
		ipoStatus = new string(pIpoList->Str_Status);
		value.Str_Status = ipoStatus;
		ipoReleaseAmt = new string(pIpoList->Str_ReleaseAmt);
		value.Str_ReleaseAmt = ipoReleaseAmt;
		ipoPremium = new string(pIpoList->Str_Premium);
		value.Str_Premium = ipoPremium;
		ipoAddress = new string(pIpoList->Str_Address);
		value.Str_Address = ipoAddress;
		ipoComments = new string(pIpoList->Str_Comments);
		value.Str_Comments = ipoComments;
		ipoStatusInd = new string(pIpoList->Str_StatusInd);
		value.Str_StatusInd = ipoStatusInd;
		ipoIssueDate = new string(pIpoList->Str_IssueDate);
		value.Str_IssueDate = ipoIssueDate;
		// These five fields are plain values in the native record, so they are copied straight
		// across. The call below reads them back from value rather than from the native record.
		value.lLotSize = pIpoList->lLotSize;
		value.dTickSize = pIpoList->dTickSize;
		value.lMultiplier = pIpoList->lMultiplier;
		// Here MisStartDate and MisEndDate are numeric fields, while the order-book and history
		// records carry them as strings. Nothing in these handlers converts between the two forms.
		value.lMisStartDate = pIpoList->lMisStartDate;
		value.lMisEndDate = pIpoList->lMisEndDate;
		// The layout is the 16 strings Symbols through StatusInd, then lot size and tick size,
		// then the IssueDate string, then multiplier and the two dates. IssueDate is converted
		// last above but passed as argument 19, so it must not be moved next to the other strings.
		Nest.CNest.GetClientObject().IpoListResp(ipoSymbols, ipoGroup, ipoSequenceinfo, ipoInstType, ipoSymbolName, ipoPercent, ipoCompanyId, ipoIssueId, ipoIssueType, ipoFaceValue, ipoStatus, ipoReleaseAmt, ipoPremium, ipoAddress, ipoComments, ipoStatusInd, value.lLotSize, value.dTickSize, ipoIssueDate, value.lMultiplier, value.lMisStartDate, value.lMisEndDate);
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the IPO list with no data and returns 1.
	/// </summary>
	internal static unsafe int OnIpoListEnd(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().IpoListEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the IPO list with no data and returns 1.
	/// </summary>
	internal static unsafe int OnIpoListStart(Nest.CNestCallBacks* t, void* pClntData)
	{
		Nest.CNest.GetClientObject().IpoListStart();
		return 1;
	}

	/// <summary>
	/// Forwards one company id with its status indicator. The id is converted before the indicator,
	/// but the client receives the indicator first. This handler and the company ones below take no
	/// client-data pointer.
	/// </summary>
	internal static unsafe int OnGetCompanyId(Nest.CNestCallBacks* t, sbyte* pStatusInd, sbyte* pCompanyId)
	{
		string companyId = new string(pCompanyId);
		string statusInd = new string(pStatusInd);
		Nest.CNest.GetClientObject().GetCompanyId(statusInd, companyId);
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the company id listing with no data; only the callbacks pointer
	/// is accepted, and it is not read.
	/// </summary>
	internal static unsafe int OnGetCompanyIdsEnd(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().GetCompanyIdsEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the company id listing with no data and returns 1.
	/// </summary>
	internal static unsafe int OnGetCompanyIdsStart(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().GetCompanyIdsStart();
		return 1;
	}

	/// <summary>
	/// Converts the 15 string fields of one company record and forwards them by position to
	/// GetCompany. The order starts with PhoneRes and the address parts from country down to street
	/// lines, then contact, reference and identity fields.
	/// </summary>
	internal static unsafe int OnGetCompany(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sCompanyResp* pCompanyResp)
	{
		Nest.sCompanyResp value = new Nest.sCompanyResp();
		string strPhoneRes = new string(pCompanyResp->StrPhoneRes);
		value.StrPhoneRes = strPhoneRes;
		string strAddrCountry = new string(pCompanyResp->StrAddrCountry);
		value.StrAddrCountry = strAddrCountry;
		string strAddrState = new string(pCompanyResp->StrAddrState);
		value.StrAddrState = strAddrState;
		string strAddrCity = new string(pCompanyResp->StrAddrCity);
		value.StrAddrCity = strAddrCity;
		string strAddrStreet2 = new string(pCompanyResp->StrAddrStreet2);
		value.StrAddrStreet2 = strAddrStreet2;
		string strAddrStreet1 = new string(pCompanyResp->StrAddrStreet1);
		value.StrAddrStreet1 = strAddrStreet1;
		string strCellAddr = new string(pCompanyResp->StrCellAddr);
		value.StrCellAddr = strCellAddr;
		string strEmailAddr = new string(pCompanyResp->StrEmailAddr);
		value.StrEmailAddr = strEmailAddr;
		string strCustRef = new string(pCompanyResp->StrCustRef);
		value.StrCustRef = strCustRef;
		string strComplOfficer = new string(pCompanyResp->StrComplOfficer);
		value.StrComplOfficer = strComplOfficer;
		string strAddress = new string(pCompanyResp->StrAddress);
		value.StrAddress = strAddress;
		string strStatusInd = new string(pCompanyResp->StrStatusInd);
		value.StrStatusInd = strStatusInd;
		string strCompanyName = new string(pCompanyResp->StrCompanyName);
		value.StrCompanyName = strCompanyName;
		string strCompanyId = new string(pCompanyResp->StrCompanyId);
		value.StrCompanyId = strCompanyId;
		// AddrZip is converted and passed last, after CompanyId, apart from the other address
		// fields, so its position must be kept when the call changes.
		string strAddrZip = new string(pCompanyResp->StrAddrZip);
		value.StrAddrZip = strAddrZip;
		Nest.CNest.GetClientObject().GetCompany(strPhoneRes, strAddrCountry, strAddrState, strAddrCity, strAddrStreet2, strAddrStreet1, strCellAddr, strEmailAddr, strCustRef, strComplOfficer, strAddress, strStatusInd, strCompanyName, strCompanyId, strAddrZip);
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the company listing with no data and returns 1.
	/// </summary>
	internal static unsafe int OnGetCompanyEnd(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().GetCompanyEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the company listing with no data and returns 1.
	/// </summary>
	internal static unsafe int OnGetCompanyStart(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().GetCompanyStart();
		return 1;
	}

	/// <summary>
	/// Converts only the status indicator of a company addition and forwards it. The client-data
	/// pointer is accepted here but not read.
	/// </summary>
	internal static unsafe int OnAddCompany(Nest.CNestCallBacks* t, void* pClntData, sbyte* pStatusInd)
	{
		string statusInd = new string(pStatusInd);
		Nest.CNest.GetClientObject().AddCompany(statusInd);
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the company addition with no data and returns 1.
	/// </summary>
	internal static unsafe int OnAddCompanyEnd(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().AddCompanyEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the company addition with no data and returns 1.
	/// </summary>
	internal static unsafe int OnAddCompanyStart(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().AddCompanyStart();
		return 1;
	}

	/// <summary>
	/// Forwards one issue id of a company with its status indicator. As in OnGetCompanyId, the id
	/// is converted first but the indicator is passed first; only the argument order matters to the
	/// client.
	/// </summary>
	internal static unsafe int OnGetAllCompanyIssues(Nest.CNestCallBacks* t, sbyte* pStatusInd, sbyte* pIssueId)
	{
		string issueId = new string(pIssueId);
		string statusInd = new string(pStatusInd);
		Nest.CNest.GetClientObject().GetAllCompanyIssues(statusInd, issueId);
		return 1;
	}

	/// <summary>
	/// Forwards the end marker of the company issue listing with no data and returns 1.
	/// </summary>
	internal static unsafe int OnGetAllCompanyIssuesEnd(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().GetAllCompanyIssuesEnd();
		return 1;
	}

	/// <summary>
	/// Forwards the start marker of the company issue listing with no data; like every handler
	/// here, it returns 1 only after the client method returns.
	/// </summary>
	internal static unsafe int OnGetAllCompanyIssuesStart(Nest.CNestCallBacks* t)
	{
		Nest.CNest.GetClientObject().GetAllCompanyIssuesStart();
		return 1;
	}
}
