/*
 * Declares every callback through which answers from the native library reach client code. Each
 * member is one kind of answer, and each field of that answer is its own positional argument
 * rather than part of a record. Many kinds come as a triple: a data member, plus Start and End
 * members that take no arguments or only an exchange or account id. An implementer has to supply
 * every member, so adding, removing or reordering a parameter breaks each implementing class and
 * every call site together. Most parameters sit side by side as strings, so swapping two of them
 * still compiles and shows up only as wrong data.
 */
namespace Nest
{
	/// <summary>
	/// The callbacks a client implements. CNest keeps the one registered object, and Module1 hands
	/// every answer of the native library to it.
	/// </summary>
	public interface CNestResp
	{
		void AddCompany(string statusInd);

		void AddCompanyEnd();

		void AddCompanyIssue(string statusInd);

		void AddCompanyStart();

		void AddProductCodeResp(string text);

		void AdminMessage(string StrMessage);

		/// <summary>
		/// Takes 29 arguments: twenty strings, then seven ints from lPrice to lMaxQuan, then the
		/// two doubles dMaxPOV and dPOV. The price comes as an int here, while several other
		/// members pass prices as double. ValidateAlgoData declares these same 29 parameters in the
		/// same order and adds one more at the end.
		/// </summary>
		void AlgoData(string StrBasketId, string StrWaveId, string StrLineId, string StrClient, string StrExchSeg, string StrScripRefKey, string StrPriceType, string StrStatus, string StrStartTime, string StrEndTime, string StrTransType, string StrUser, string StrTrdSym, string StrOrdDur, string StrProduct, string StrCustFirm, string StrAlgoType, string StrRemarks, string StrFixTag, string StrFixTag2, int lPrice, int lQuantity, int lInterval, int lLotSize, int lBlockQuan, int lMaxBlockQuan, int lMaxQuan, double dMaxPOV, double dPOV);

		/// <summary>
		/// Holds many of AlgoData's fields, such as the start and end times, algo type, fix tags
		/// and the lLotSize-to-dPOV run, but in a different order and with dPercentage and the
		/// order-state strings mixed in. Code that fills a row from AlgoData's argument order can't
		/// be reused here positionally.
		/// </summary>
		void BasketHistory(string StrAccId, string strBasketId, string StrCustomerFirm, string StrExchOrdId, string StrExchOrdUpdateTime, string StrExchSeg, string StrExchTime, string StrNestOrdNo, string StrOrdDuration, string StrOrdStatus, string StrPriceType, string StrProduct, string StrReportType, string StrStatus, string StrSymbol, string StrTrdSymbol, string StrUser, string StrWaveId, string StrLineId, string StrStartTime, string StrEndTime, int lDiscQuan, int lQuanToFill, int lInterval, int lPrice, double dPercentage, string StrScripRefKey, string StrTransType, string StrAlgoType, string StrRemarks, string StrFixTag, string StrFixTag2, int lLotSize, int lBlockQuan, int lMaxBlockQuan, int lMaxQuan, double dMaxPOV, double dPOV);

		void BasketHistoryEnd();

		void BasketHistoryStart();

		/// <summary>
		/// lPrice and the quantities arrive as ints, while dAvgPrice next to them is a double.
		/// Nothing in this signature says the int price and the double average share a scale, so
		/// compare them only after checking what the sender puts in each.
		/// </summary>
		void BWLUpdates(string StrBasketId, string StrWaveId, string StrLineId, string StrStatus, string StrSourceUserId, int lQuantity, int lPrice, int lFilledQuan, string StrUser, string StrAccId, string StrBasketType, string StrStrategyType, string StrText, int lUnFilledSize, int lUnPlacedQuan, double dAvgPrice, string StrMsgId);

		/// <summary>
		/// The comment text comes before the alert id. CancelOrderAlertResp and SendAlertResp use
		/// the same order, while SendAlertUpdate puts the alert id first.
		/// </summary>
		void CancelAlertResp(string comments, string alertId);

		void CancelOrderAlertResp(string comments, string alertId);

		void CancelSipOrderResp(string text);

		void ChangePasswordResponse(string text);

		void ChangeTransPasswordResponse(string text);

		void CheckTokenValidityResp(string comments);

		void CheckTransPassResp(string comments);

		/// <summary>
		/// Both engine and status are raw short codes, and no enum for them is declared in this
		/// interface. A handler compares them as plain numbers.
		/// </summary>
		void ConnectionStatus(short siEngine, short siStatus);

		/// <summary>
		/// Takes 123 arguments: the exchange, symbol and exchange timestamp, then six runs of
		/// twenty levels numbered 0 to 19. The runs are ask prices and bid prices as doubles, then
		/// ask sizes, bid sizes, ask quantities and bid quantities as ints. Level n of one run
		/// matches level n of the others only by position. OrderBookSnapQuote has the same layout
		/// with five levels per run.
		/// </summary>
		void DepthTwentySnapQuote(string Str_Exchange, string Str_Symbol, string Str_ExchTimeStamp, double dAskPrice0, double dAskPrice1, double dAskPrice2, double dAskPrice3, double dAskPrice4, double dAskPrice5, double dAskPrice6, double dAskPrice7, double dAskPrice8, double dAskPrice9, double dAskPrice10, double dAskPrice11, double dAskPrice12, double dAskPrice13, double dAskPrice14, double dAskPrice15, double dAskPrice16, double dAskPrice17, double dAskPrice18, double dAskPrice19, double dBidPrice0, double dBidPrice1, double dBidPrice2, double dBidPrice3, double dBidPrice4, double dBidPrice5, double dBidPrice6, double dBidPrice7, double dBidPrice8, double dBidPrice9, double dBidPrice10, double dBidPrice11, double dBidPrice12, double dBidPrice13, double dBidPrice14, double dBidPrice15, double dBidPrice16, double dBidPrice17, double dBidPrice18, double dBidPrice19, int lAskSize0, int lAskSize1, int lAskSize2, int lAskSize3, int lAskSize4, int lAskSize5, int lAskSize6, int lAskSize7, int lAskSize8, int lAskSize9, int lAskSize10, int lAskSize11, int lAskSize12, int lAskSize13, int lAskSize14, int lAskSize15, int lAskSize16, int lAskSize17, int lAskSize18, int lAskSize19, int lBidSize0, int lBidSize1, int lBidSize2, int lBidSize3, int lBidSize4, int lBidSize5, int lBidSize6, int lBidSize7, int lBidSize8, int lBidSize9, int lBidSize10, int lBidSize11, int lBidSize12, int lBidSize13, int lBidSize14, int lBidSize15, int lBidSize16, int lBidSize17, int lBidSize18, int lBidSize19, int lAskQuan0, int lAskQuan1, int lAskQuan2, int lAskQuan3, int lAskQuan4, int lAskQuan5, int lAskQuan6, int lAskQuan7, int lAskQuan8, int lAskQuan9, int lAskQuan10, int lAskQuan11, int lAskQuan12, int lAskQuan13, int lAskQuan14, int lAskQuan15, int lAskQuan16, int lAskQuan17, int lAskQuan18, int lAskQuan19, int lBidQuan0, int lBidQuan1, int lBidQuan2, int lBidQuan3, int lBidQuan4, int lBidQuan5, int lBidQuan6, int lBidQuan7, int lBidQuan8, int lBidQuan9, int lBidQuan10, int lBidQuan11, int lBidQuan12, int lBidQuan13, int lBidQuan14, int lBidQuan15, int lBidQuan16, int lBidQuan17, int lBidQuan18, int lBidQuan19);

		void EditCompanyIssue(string statusInd);

		/// <summary>
		/// The error code is a short that comes before its message text. No code values are defined
		/// in this interface.
		/// </summary>
		void ErrorNotify(short siErrorCode, string Str_ErrorMsg);

		void ExchangeMessage(string StrExchSeg, string StrMessage);

		/// <summary>
		/// Its first 27 parameters, from Str_NestOrdNum through Str_LineId, match TradeHistory name
		/// for name and in order. After those the two tails differ: here come Str_SyomOrderId,
		/// Str_LoginSrc and Str_GTDValidity, while TradeHistory carries Str_PriceType, Str_User and
		/// Str_OrderGenType. Both end with strategy id, strategy category and PAN. The fill leg is
		/// a short, the fill size an int and the fill price a double.
		/// </summary>
		void FillReport(string Str_NestOrdNum, int lFillSize, double dFillPrice, string Str_FillId, string Str_FillDate, string Str_FillTime, string Str_ExchOrdId, string Str_GuiOrdId, string Str_GuiOrgOrdId, short siFillLeg, string Str_TransType, string Str_ReportType, string Str_ExchSeg, string Str_TrdSymbol, string Str_StrategyCode, string Str_WarehouseLoc, string Str_Symbol, string Str_Status, string Str_Product, string Str_AccountId, string Str_CustomerFirm, string Str_ExchTime, string Str_FillStatus, string Str_FromAccId, string Str_BasketId, string Str_WaveId, string Str_LineId, string Str_SyomOrderId, string Str_LoginSrc, string Str_GTDValidity, string Str_StrategyId, string Str_StrategyCategory, string Str_PanNo);

		void ForgetPasswordResp(string comments);

		void GetAccountsEnd();

		void GetAccountsStart();

		void GetAlertInfoEnd();

		void GetAlertInfoStart();

		/// <summary>
		/// Four strings per account, with the id before the name, status and context.
		/// </summary>
		void GetAllAccounts(string Str_AccountId, string Str_AccountName, string Str_ClientStatus, string Str_ClientContext);

		void GetAllCompanyIssues(string statusInd, string issueId);

		void GetAllCompanyIssuesEnd();

		void GetAllCompanyIssuesStart();

		void GetAllImages(string index);

		void GetAllImagesEnd();

		void GetAllImagesStart();

		/// <summary>
		/// Quantities and amounts are doubles, not ints. Each set comes in the order buy qty, sell
		/// qty, buy amount, sell amount, first for the plain figures and then again with the Cf
		/// prefix. StgWisePositions orders its fill figures differently.
		/// </summary>
		void GetAllPositions(string Str_ExchSeg, string Str_Symbol, string Str_AccId, string Str_Product, string Str_TrdSymbol, double dBuyQty, double dSellQty, double dBuyAmount, double dSellAmount, double dCfBuyQty, double dCfSellQty, double dCfBuyAmount, double dCfSellAmount);

		void GetAllQuestions(string question, string index);

		void GetAllQuestionsEnd();

		void GetAllQuestionsStart();

		/// <summary>
		/// Takes 20 arguments. The strike price is a double, but lot size, tick size, multiplier,
		/// precision and expiry date are ints. IpoListResp passes tick size as a double and
		/// SendSecurityInfo passes it as an int, so tick sizes from different members can't be
		/// mixed without converting.
		/// </summary>
		void GetAllSymbols(string Str_Exchange, string Str_Symbol, string Str_Series, string Str_TrdSymbol, string Str_SymbolName, string Str_OptionType, string Str_InstType, double dStrikePrice, int lLotSize, int lTickSize, int lMultiplier, int lPrecision, int lExpiryDate, string Str_ScripRefKey, string Str_ISIN, string Str_AssetCode, string Str_Desc, string Str_SubGroup, string Str_AmcCode, string Str_ContractId);

		/// <summary>
		/// Carries the exchange, like GetAllSymbolsStart. Together with NexusEodVwap and
		/// ViewHoldings, these are the only Start/End pairs whose members take an argument; every
		/// other Start and End member is parameterless.
		/// </summary>
		void GetAllSymbolsEnd(string exchange);

		void GetAllSymbolsStart(string exchange);

		/// <summary>
		/// Its first thirteen parameters match GetAllVwapDataLocal exactly, including Str_Echo in
		/// eleventh place. This member adds dVwapCloseRate and dVwap at the end, so one handler can
		/// serve both if it treats the last two as present only here.
		/// </summary>
		void GetAllVwapData(string Str_Exchange, string Str_Symbol, int lDateTime, double dPrice, double dOpen, double dHigh, double dLow, double dVolume, double dOpenInterest, int iPeriodicity, string Str_Echo, int lStartTime, int lEndTime, double dVwapCloseRate, double dVwap);

		void GetAllVwapDataEnd();

		/// <summary>
		/// Unlike GetAllVwapData, it has no trailing dVwapCloseRate or dVwap. GetHistoricalData
		/// shares its first ten parameters but drops Str_Echo, so its lStartTime and lEndTime come
		/// one place earlier.
		/// </summary>
		void GetAllVwapDataLocal(string Str_Exchange, string Str_Symbol, int lDateTime, double dPrice, double dOpen, double dHigh, double dLow, double dVolume, double dOpenInterest, int iPeriodicity, string Str_Echo, int lStartTime, int lEndTime);

		void GetAllVwapDataLocalEnd();

		void GetAllVwapDataLocalStart();

		void GetAllVwapDataStart();

		/// <summary>
		/// Takes fifteen strings, and their order doesn't group related fields. The address parts
		/// come first, but StrAddrZip comes last, after the company name and id, and StrStatusInd
		/// sits between the address and the name.
		/// </summary>
		void GetCompany(string StrPhoneRes, string StrAddrCountry, string StrAddrState, string StrAddrCity, string StrAddrStreet2, string StrAddrStreet1, string StrCellAddr, string StrEmailAddr, string StrCustRef, string StrComplOfficer, string StrAddress, string StrStatusInd, string StrCompanyName, string StrCompanyId, string StrAddrZip);

		void GetCompanyEnd();

		/// <summary>
		/// The status indicator comes before the company id. The other company-issue members that
		/// carry a statusInd also put it first.
		/// </summary>
		void GetCompanyId(string statusInd, string companyId);

		void GetCompanyIdsEnd();

		void GetCompanyIdsStart();

		/// <summary>
		/// All 27 values arrive as strings, including the face value, the issue dates, the bid lot,
		/// the issue size, the minimum bid amount and the limits. Any number or date has to be
		/// parsed by the handler.
		/// </summary>
		void GetCompanyIssue(string StrStatusInd, string StrCompany_Id, string StrIssueId, string StrIssueType, string StrInstrumentType, string StrFaceValue, string StrIssueOpenDate, string StrIssueCloseDate, string StrIssueFinalModDate, string StrBidLot, string StrIssueSize, string StrMinBidAmt, string StrMultQty, string StrIsEnamCert, string StrIssueNotes, string StrProspectusURL, string StrSymbol, string StrSymbolName, string StrGroup, string StrAppNoRangeStart, string StrAppNoRangeEnd, string StrCloseTime, string StrRetailLimit, string StrNonInstLimit, string StrPartialPrice, string StrDiscount, string StrDiscVP);

		void GetCompanyIssueEnd();

		void GetCompanyIssueStart();

		void GetCompanyStart();

		void GetDefaultMwEnd();

		void GetDefaultMwStart();

		void GetEqSipOrderEnd();

		/// <summary>
		/// Takes 41 strings. Prices, quantities, the average price, the unfilled size and the dates
		/// all come as text, so a handler parses each one it needs and has to expect values that
		/// won't parse.
		/// </summary>
		void GetEqSipOrderResp(string Str_Text, string Str_Status, string Str_OrdDuration, string Str_PriceToFill, string Str_QtyToFill, string Str_TransType, string Str_Symbol, string Str_ExchSeg, string Str_Broker, string Str_User, string Str_CustomFirm, string Str_AcctId, string Str_NestOrdNo, string Str_SipTrancheno, string Str_Date, string Str_Usecs, string Str_NestOrdReqid, string Str_PriceType, string Str_OrdDiscQty, string Str_StgCode, string Str_TrdSymbol, string Str_Product, string Str_BranchId, string Str_UserTarget, string Str_FillShare, string Str_GuiValidation, string Str_OrdAuthStatus, string Str_OrgPriceType, string Str_AvgPrice, string Str_AlwaysOk, string Str_FirmId, string Str_OrgAcctId, string Str_TomRcptTime, string Str_RejectionBy, string Str_UnfilledSize, string Str_FixPriceType, string Str_SequenceNo, string Str_OrdStatus, string Str_ReportType, string Str_SequenceId, string Str_SipSequenceNo);

		void GetEqSipOrderStart();

		void GetExchanges(string exchange);

		void GetExchangesEnd();

		void GetExchangesStart();

		void GetExchMessagesEnd();

		void GetExchMessagesStart();

		/// <summary>
		/// Twenty strings come first, then the numbers in a mixed order: the filled and unfilled
		/// sizes as ints, then the average, strike and order prices as doubles, then the quantity
		/// and disclosed quantity as ints, and finally the trigger price as a double.
		/// </summary>
		void GetExerciseOrders(string Str_AccountId, string Str_CustomerFirm, string Str_ExchSeg, string Str_Product, string Str_TrdSymbol, string Str_TransType, string Str_ExchOrdId, string Str_ExerciseDelNo, string Str_ReqId, string Str_ConfirmedDate, string Str_ExerciseType, string Str_Demat, string Str_Status, string Str_NestUpdateTime, string Str_ConfirmedTime, string Str_WarehouseLoc, string Str_Text, string Str_Token, string Str_User, string Str_OrderGenType, int lFilledShares, int lUnFilledSize, double dAvgPrice, double dStrikePrice, double dPrice, int lQuantity, int lDiscQuantity, double dTriggerPrice);

		void GetExerciseOrdersEnd();

		void GetExerciseOrdersStart();

		/// <summary>
		/// Same shape as GetAllVwapDataLocal but without Str_Echo. After iPeriodicity it goes
		/// straight to lStartTime and lEndTime, and the date-time and both times are ints.
		/// </summary>
		void GetHistoricalData(string Str_Exchange, string Str_Symbol, int lDateTime, double dPrice, double dOpen, double dHigh, double dLow, double dVolume, double dOpenInterest, int iPeriodicity, int lStartTime, int lEndTime);

		void GetHistoricalDataEnd();

		void GetHistoricalDataStart();

		void GetImage(string index);

		/// <summary>
		/// A single free-float figure per index name, as a double.
		/// </summary>
		void GetIndexConstituents(string Str_ExchSeg, string Str_IndexName, double dFreeFloatCapt);

		void GetIndexConstituentsEnd();

		void GetIndexConstituentsStart();

		/// <summary>
		/// Every index value is an int, including the current, low, high, open, close and yearly
		/// values. GetMarketData, by contrast, passes its prices as doubles and only its yearly
		/// high and low as ints.
		/// </summary>
		void GetIndexData(string Str_ExchSeg, string Str_IndexName, string Str_ExchTimeStamp, int lValue, int lLowValue, int lHighValue, int lOpenValue, int lCloseValue, int lYearlyHigh, int lYearlyLow);

		void GetIndexName(string Str_ExchSeg, string Str_IndexName);

		void GetIndexNameEnd();

		void GetIndexNameStart();

		/// <summary>
		/// Takes 26 arguments. The prices, price range and implied volatilities are doubles; trade
		/// volume, total buy and sell quantity, last trade quantity and the yearly high and low are
		/// ints. The trade time is the third argument and the exchange feed time is the last, both
		/// as strings.
		/// </summary>
		void GetMarketData(string Str_ExchSeg, string Str_Symbol, string Str_TradeTime, double dOpenPrice, double dHighPrice, double dLowPrice, double dClosePrice, double dTradePrice, double dPrevClose, double dLowPriceRange, double dHighPriceRange, double dAvgPrice, int lTradeVolume, int lTotBuyQuan, int lTotSellQuan, double dImpVolCM, double dImpVolFO, double dImpVolBuyCM, double dImpVolBuyFO, double dImpVolSellCM, double dImpVolSellFO, double dOpnInterest, int lLastTradeQty, int lYearlyHigh, int lYearlyLow, string Str_ExchFeedTime);

		/// <summary>
		/// Matches OrderHistory except that OrderHistory adds dPrice_Leg2 and dPrice_Leg3 right
		/// after dPrice. From Str_NestOrdNum onward, every parameter of this member sits two places
		/// earlier than in OrderHistory.
		/// </summary>
		void GetOrderHistoryFinalState(double dAvgPrice, double dAvgPrice_Leg2, double dAvgPrice_Leg3, double dPrice, string Str_NestOrdNum, string Str_ExchOrdId, string Str_ReqId, int lFilledShares, int lFilledShares_Leg2, int lFilledShares_Leg3, int lUnfilledSize, int lUnfilledSize_Leg2, int lUnfilledSize_Leg3, string Str_Status, string Str_OrdStatus, string Str_NestUpdateTime, string Str_ExchTime, string Str_ExchOrdUpdateTime, string Str_Text, string Str_GuiOrdId, string Str_GuiOrgOrdId, string Str_StrategyCode, string Str_WarehouseLoc, string Str_AccountId, string Str_CustomerFirm, string Str_ExchSeg, string Str_OrderType, string Str_OrdDuration, string Str_Product, string Str_TransType, string Str_TransType_Leg2, string Str_TransType_Leg3, string Str_TrdSymbol, string Str_TrdSymbol_Leg2, string Str_TrdSymbol_Leg3, int lQuantity, int lQuantity_Leg2, int lQuantity_Leg3, int lDisclosedQty, int lDisclosedQty_Leg2, int lDisclosedQty_Leg3, double dTriggerPrice, string Str_FillId, string Str_Symbol, string Str_FillTime, string Str_PCode, string Str_RejectionBy, string Str_BasketId, string Str_WaveId, string Str_LineId, string Str_StrategyId, string Str_StrTrgSeqNo, string Str_User, string Str_OrderGenType, string Str_SyomOrderId, string Str_GTDValidity, string Str_StrategyCategory, string Str_PanNo);

		void GetOrderHistoryFinalStateEnd();

		void GetOrderHistoryFinalStateStart();

		void GetPositionsEnd();

		void GetPositionsStart();

		/// <summary>
		/// Both refresh times come as strings, internal first and broadcast second.
		/// </summary>
		void GetRefreshTime(string Str_IntRefreshTime, string Str_BcastRefreshTime);

		void GetRmsLimitsEnd();

		void GetRmsLimitsStart();

		void GetSecurityInfoEnd();

		void GetSecurityInfoStart();

		void GetStrategiesEnd();

		void GetStrategiesStart();

		/// <summary>
		/// The strategy name comes before its code.
		/// </summary>
		void GetStrategy(string Str_StrategyName, string Str_StrategyCode);

		void GetTopnKeysEnd();

		void GetTopnKeysStart();

		void GetTopnValuesEnd();

		void GetTopnValuesStart();

		void GetTransferStatusEnd();

		void GetTransferStatusStart();

		void GetTriggerRangeForCOEnd();

		void GetTriggerRangeForCOStart();

		void GetUserDetailsEnd();

		void GetUserDetailsStart();

		void GetUserProfileEnd();

		void GetUserProfileStart();

		/// <summary>
		/// Status indicator, status and application number, in that order. IpoModifyOrderResp has
		/// the same three, and IpoPlaceOrderResp adds the text and order number after them.
		/// </summary>
		void IpoCancelOrderResp(string statusInd, string status, string appNum);

		void IpoHistoryEnd();

		/// <summary>
		/// Takes 52 strings; quantities, prices, ranges and dates are all text. The first 51
		/// parameters, through Str_CompanyName, match IpoOrderBookResp in order. Here Str_NestOrdNo
		/// comes next as the last argument, while IpoOrderBookResp places it fifth among its extra
		/// fields.
		/// </summary>
		void IpoHistoryResp(string Str_StatusInd, string Str_Status, string Str_AppNum, string Str_AppNum2, string Str_Date, string Str_TxnDate, string Str_BidNo, string Str_User, string Str_AcctId, string Str_AcctName, string Str_Category, string Str_LocationId, string Str_RoutetRms, string Str_ExchUser, string Str_DpType, string Str_DpId, string Str_DpName, string Str_BeneficiaryId, string Str_BankAcctNo, string Str_BankName, string Str_BankBranchName, string Str_BankAddrs, string Str_IssueId, string Str_Symbol, string Str_SymbolName, string Str_Group, string Str_TransType, string Str_QtyToFill, string Str_PriceToFill, string Str_IpoPrice, string Str_AvmFlag, string Str_CutOff, string Str_MarginRate, string Str_MinAddAmt, string Str_CompMultiplier, string Str_LowPriceRange, string Str_HighPriceRange, string Str_RefundType, string Str_CustomFirm, string Str_OrdDuration, string Str_Broker, string Str_ExchSeg, string Str_RmsValidate, string Str_ReportLevel, string Str_ExchOrdId, string Str_Text, string Str_LotSize, string Str_IssueDate, string Str_MisStartDate, string Str_MisEndDate, string Str_CompanyName, string Str_NestOrdNo);

		void IpoHistoryStart();

		void IpoListEnd();

		/// <summary>
		/// Unlike the other IPO members, it passes the lot size, multiplier and both Mis dates as
		/// ints and the tick size as a double. A handler that joins this data with IpoHistoryResp
		/// rows, where the same kinds of values are strings, must convert one side first.
		/// </summary>
		void IpoListResp(string Str_Symbols, string Str_Group, string Str_Sequenceinfo, string Str_InstType, string Str_SymbolName, string Str_Percent, string Str_CompanyId, string Str_IssueId, string Str_IssueType, string Str_FaceValue, string Str_Status, string Str_ReleaseAmt, string Str_Premium, string Str_Address, string Str_Comments, string Str_StatusInd, int lLotSize, double dTickSize, string Str_IssueDate, int lMultiplier, int lMisStartDate, int lMisEndDate);

		void IpoListStart();

		void IpoModifyOrderResp(string statusInd, string status, string appNum);

		void IpoOrderBookEnd();

		/// <summary>
		/// Takes 60 strings: the 51 it shares with IpoHistoryResp, then the issue type, DP account,
		/// fill date and time, order number, company id, release amount, buy quantity and order
		/// generation type.
		/// </summary>
		void IpoOrderBookResp(string Str_StatusInd, string Str_Status, string Str_AppNum, string Str_AppNum2, string Str_Date, string Str_TxnDate, string Str_BidNo, string Str_User, string Str_AcctId, string Str_AcctName, string Str_Category, string Str_LocationId, string Str_RoutetRms, string Str_ExchUser, string Str_DpType, string Str_DpId, string Str_DpName, string Str_BeneficiaryId, string Str_BankAcctNo, string Str_BankName, string Str_BankBranchName, string Str_BankAddrs, string Str_IssueId, string Str_Symbol, string Str_SymbolName, string Str_Group, string Str_TransType, string Str_QtyToFill, string Str_PriceToFill, string Str_IpoPrice, string Str_AvmFlag, string Str_CutOff, string Str_MarginRate, string Str_MinAddAmt, string Str_CompMultiplier, string Str_LowPriceRange, string Str_HighPriceRange, string Str_RefundType, string Str_CustomFirm, string Str_OrdDuration, string Str_Broker, string Str_ExchSeg, string Str_RmsValidate, string Str_ReportLevel, string Str_ExchOrdId, string Str_Text, string Str_LotSize, string Str_IssueDate, string Str_MisStartDate, string Str_MisEndDate, string Str_CompanyName, string Str_IssueType, string Str_DpAccNo, string Str_FillDate, string Str_FillTime, string Str_NestOrdNo, string Str_CompanyId, string Str_ReleaseAmt, string Str_BuyQty, string Str_OrdGenType);

		void IpoOrderBookStart();

		void IpoPlaceOrderResp(string statusInd, string status, string appNum, string text, string nestOrdNum);

		/// <summary>
		/// The login status is a short code. The password-reset flag, the days left and the login
		/// time all come as strings.
		/// </summary>
		void LoginResponse(string Str_Text, short siLoginStatus, string Str_PasswordReset, string Str_DaysLeft, string Str_LoginTime);

		/// <summary>
		/// Takes 42 arguments: the text and a short status, then twenty questions, then twenty
		/// indexes. Question n lines up with index n only by position, so the two runs must be read
		/// with the same numbering.
		/// </summary>
		void LoginTwentyQuestionResponse(string Str_Text, short siLoginStatus, string Str_Question1, string Str_Question2, string Str_Question3, string Str_Question4, string Str_Question5, string Str_Question6, string Str_Question7, string Str_Question8, string Str_Question9, string Str_Question10, string Str_Question11, string Str_Question12, string Str_Question13, string Str_Question14, string Str_Question15, string Str_Question16, string Str_Question17, string Str_Question18, string Str_Question19, string Str_Question20, string Str_Index1, string Str_Index2, string Str_Index3, string Str_Index4, string Str_Index5, string Str_Index6, string Str_Index7, string Str_Index8, string Str_Index9, string Str_Index10, string Str_Index11, string Str_Index12, string Str_Index13, string Str_Index14, string Str_Index15, string Str_Index16, string Str_Index17, string Str_Index18, string Str_Index19, string Str_Index20);

		/// <summary>
		/// The two questions come first and their two indexes after them, in the same order. This
		/// is the same layout as the twenty-question member, reduced to two.
		/// </summary>
		void LoginTwoFactorResponse(string Str_Text, short siLoginStatus, string Str_QuestionOne, string Str_QuestionTwo, string Str_IndexOne, string Str_IndexTwo);

		/// <summary>
		/// Only the short login status is passed; there is no message text, unlike LoginResponse.
		/// </summary>
		void LogoutResponse(short siLoginStatus);

		void MarketStatusNotify(string Str_ExchSeg, string Str_MktStatus, string Str_Text);

		/// <summary>
		/// Takes the three-leg forms of the order fields. The first leg has no suffix, and the
		/// second and third legs end in _Leg2 and _Leg3, with each field's three values next to
		/// each other. Field order is not that of OrderUpdate; for example, the trigger price and
		/// average prices come before the order numbers here.
		/// </summary>
		void MultiLegOrderUpdate(string Str_ExchSeg, string Str_AccountId, string Str_OrdDuration, string Str_CustomerFirm, string Str_Product, string Str_OrderType, string Str_StrategyCode, string Str_WarehouseLoc, string Str_TrdSymbol, string Str_TrdSymbol_Leg2, string Str_TrdSymbol_Leg3, string Str_TransType, string Str_TransType_Leg2, string Str_TransType_Leg3, int lDisclosedQty, int lDisclosedQty_Leg2, int lDisclosedQty_Leg3, double dTriggerPrice, double dAvgPrice, double dAvgPrice_Leg2, double dAvgPrice_Leg3, string Str_NestOrdNum, string Str_ExchOrdId, string Str_ReqId, int lFilledShares, int lFilledShares_Leg2, int lFilledShares_Leg3, int lUnfilledSize, int lUnfilledSize_Leg2, int lUnfilledSize_Leg3, string Str_Status, string Str_OrdStatus, string Str_NestUpdateTime, string Str_ExchTime, string Str_ExchOrdUpdateTime, string Str_Text, string Str_GuiOrdId, string Str_GuiOrgOrdId, string Str_PCode, string Str_RejectionBy, double dPrice, double dPrice_Leg2, double dPrice_Leg3, int lQuantity, int lQuantity_Leg2, int lQuantity_Leg3, string Str_Token, string Str_Token_Leg2, string Str_Token_Leg3);

		void NexusEodVwap(string Str_Exchange, string Str_TrdSymbol, string Str_EndTime, double dVwapOpenRate, double dVwapHighRate, double dVwapLowRate, double dVwapCloseRate, double dVwapVolChange, double dVwapOpenInt);

		void NexusEodVwapEnd(string exchange);

		void NexusEodVwapStart(string exchange);

		/// <summary>
		/// Same layout as DepthTwentySnapQuote with levels 0 to 4. Prices for the ask side, then
		/// the bid side, are doubles; sizes and quantities are ints. That gives 33 arguments in
		/// all.
		/// </summary>
		void OrderBookSnapQuote(string Str_Exchange, string Str_Symbol, string Str_ExchTimeStamp, double dAskPrice0, double dAskPrice1, double dAskPrice2, double dAskPrice3, double dAskPrice4, double dBidPrice0, double dBidPrice1, double dBidPrice2, double dBidPrice3, double dBidPrice4, int lAskSize0, int lAskSize1, int lAskSize2, int lAskSize3, int lAskSize4, int lBidSize0, int lBidSize1, int lBidSize2, int lBidSize3, int lBidSize4, int lAskQuan0, int lAskQuan1, int lAskQuan2, int lAskQuan3, int lAskQuan4, int lBidQuan0, int lBidQuan1, int lBidQuan2, int lBidQuan3, int lBidQuan4);

		/// <summary>
		/// Takes 61 arguments. The three average prices and three order prices come first, and
		/// after them the same fields as GetOrderHistoryFinalState, in the same order.
		/// </summary>
		void OrderHistory(double dAvgPrice, double dAvgPrice_Leg2, double dAvgPrice_Leg3, double dPrice, double dPrice_Leg2, double dPrice_Leg3, string Str_NestOrdNum, string Str_ExchOrdId, string Str_ReqId, int lFilledShares, int lFilledShares_Leg2, int lFilledShares_Leg3, int lUnfilledSize, int lUnfilledSize_Leg2, int lUnfilledSize_Leg3, string Str_Status, string Str_OrdStatus, string Str_NestUpdateTime, string Str_ExchTime, string Str_ExchOrdUpdateTime, string Str_Text, string Str_GuiOrdId, string Str_GuiOrgOrdId, string Str_StrategyCode, string Str_WarehouseLoc, string Str_AccountId, string Str_CustomerFirm, string Str_ExchSeg, string Str_OrderType, string Str_OrdDuration, string Str_Product, string Str_TransType, string Str_TransType_Leg2, string Str_TransType_Leg3, string Str_TrdSymbol, string Str_TrdSymbol_Leg2, string Str_TrdSymbol_Leg3, int lQuantity, int lQuantity_Leg2, int lQuantity_Leg3, int lDisclosedQty, int lDisclosedQty_Leg2, int lDisclosedQty_Leg3, double dTriggerPrice, string Str_FillId, string Str_Symbol, string Str_FillTime, string Str_PCode, string Str_RejectionBy, string Str_BasketId, string Str_WaveId, string Str_LineId, string Str_StrategyId, string Str_StrTrgSeqNo, string Str_User, string Str_OrderGenType, string Str_SyomOrderId, string Str_GTDValidity, string Str_StrategyCategory, string Str_PanNo);

		void OrderHistoryEnd();

		void OrderHistoryStart();

		/// <summary>
		/// Takes 46 arguments, for one leg only. The disclosed, filled, unfilled, to-fill and
		/// cancelled sizes and iMktProtectionPrice are ints, while the trigger, average and order
		/// prices are doubles.
		/// </summary>
		void OrderUpdate(string Str_ExchSeg, string Str_AccountId, string Str_OrdDuration, string Str_CustomerFirm, string Str_Product, string Str_OrderType, string Str_TrdSymbol, string Str_TransType, int lDisclosedQty, double dTriggerPrice, double dAvgPrice, double dPrice, string Str_NestOrdNum, string Str_ExchOrdId, string Str_ReqId, int lFilledShares, int lUnfilledSize, string Str_Status, string Str_OrdStatus, string Str_NestUpdateTime, string Str_ExchTime, string Str_ExchOrdUpdateTime, string Str_Text, string Str_StrategyCode, string Str_WarehouseLoc, string Str_GuiOrdId, string Str_GuiOrgOrdId, string Str_PCode, string Str_RejectionBy, int lQuanToFill, string Str_BasketId, string Str_WaveId, string Str_LineId, string Str_Token, int lCancelledSize, string Str_StrategyId, string Str_StrTrgSeqNo, int iMktProtectionPrice, string Str_SyomOrderId, string Str_LoginSrc, string Str_GTDValidity, string Str_PlacedBy, string Str_ModifiedBy, string Str_User, string Str_StrategyCategory, string Str_PanNo);

		void PlaceEquitySipOrderResp(string text);

		void Reset2FAResp(string comments);

		/// <summary>
		/// The image comes as one byte array per call. Its Start and End members take no arguments,
		/// so nothing in them identifies which image the bytes belong to.
		/// </summary>
		void RetrieveImage(byte[] cArrImage);

		void RetrieveImageEnd();

		void RetrieveImageStart();

		void SaveImageResp(string comments);

		void SendAlertInfo(string Str_ExchSeg, string Str_Symbol, string Str_NestOrderNo, string Str_User, string Str_Source, string Str_TargetId, string Str_Operation, string Str_ModeOfIntimation, string Str_AlertValidity, string Str_EmailAddr, string Str_CellAddr, string Str_AlertId);

		void SendAlertResp(string comments, string alertId);

		/// <summary>
		/// Argument order is alert id, user, then text, which differs from the comment-first order
		/// of SendAlertResp and CancelAlertResp.
		/// </summary>
		void SendAlertUpdate(string alertId, string user, string text);

		void SendDealerDetails(string Str_FirmId, string Str_FirmOrdEnb, string Str_OrderTypes);

		/// <summary>
		/// Carries both the market watch and its scrip list. SendExchDefaultMw, SendGroupSettings
		/// and SendExchGroupSettings carry the market watch alone.
		/// </summary>
		void SendDefaultMw(string marketWatch, string mWScripList);

		void SendExchDefaultMw(string marketWatch);

		void SendExchGroupSettings(string marketWatch);

		void SendExchMessages(string exchNews, string strExchNewsTime);

		void SendGroupSettings(string marketWatch);

		/// <summary>
		/// Takes 24 arguments: the category string, lBoardLotLimit as an int, then 22 doubles
		/// ending in dNet. Every collateral, margin, mark-to-market and pay-in or pay-out figure is
		/// a double, so the board-lot limit is the one integer.
		/// </summary>
		void SendRmsLimits(string Str_Category, int lBoardLotLimit, double dCollateralValue, double dCollateral, double dRmsCollateral, double dAdhocMargin, double dNotionalCash, double dCdsSpreadBenefit, double dAmountUtilizedPrsnt, double dUnrealizedMtomPrsnt, double dRealizedMtomPrsnt, double dExposureMarginPrsnt, double dSpanMarginPrsnt, double dNfospreadBenefit, double dPremiumPrsnt, double dMarginVarPrsnt, double dMarginScripBasketPrsnt, double dMtomWarningPrcntPrsnt, double dMarginWarningPrcntPrsnt, double dMtomSquareOffWarningPrcntPrsnt, double dMarginUsed, double dRmsPayInAmt, double dRmsPayOutAmt, double dNet);

		/// <summary>
		/// Dates such as expiry, issue, maturity, listing and record date come as strings here,
		/// while SendSymbolDetails passes its dates as ints. The four ratio values come as
		/// dPriceDen, dPriceNum, dGenDen, dGenNum, the reverse of SendSymbolDetails.
		/// </summary>
		void SendSecurityInfo(string Str_Symbol, string Str_Exchange, string Str_ExchSeg, string Str_Group, string Str_InstName, string Str_ExpiryDate, string Str_IssueDate, string Str_MaturityDate, string Str_ListingDate, string Str_NoDelStartDate, string Str_NoDelEndDate, string Str_BookClsStartDate, string Str_BookClsEndDate, string Str_RecordDate, string Str_CreditRating, string Str_ReAdminDate, string Str_ExpulsionDate, string Str_LocalUpdateTime, string Str_DeliveryUnits, string Str_PriceUnits, string Str_LastTradingDate, string Str_TenderPeridEndDate, string Str_TenderPeridStartDate, string Str_SellVarMargin, string Str_BuyVarMargin, string Str_InstrumentInfo, string Str_RemarksText, int iPermittedToTrade, int iBoardLotQty, int iIssuerate, int iOpenInterest, int iHighPriceRange, int iLowPriceRange, int iTickSize, double dPriceDen, double dPriceNum, double dGenDen, double dGenNum, int iPriceQuatation, double dMaxOrderSize, double dWarningQty, double dFreezeQty, double dIssueCapital, double dExposureMargin, string Str_MarketSector, string Str_ExerciseStartDate, string Str_ExerciseEndDate, int iLotSize, string Str_Segment, string Str_Nav, string Str_NavDate, string Str_MfAmt, string Str_SipSecurity, double dMinRedemptionQty);

		void SendSessionId(string sessionId);

		/// <summary>
		/// The ratio values come in the order dGenNum, dGenDen, dPriceNum, dPriceDen. That is
		/// reversed from SendSecurityInfo, so a handler copying between the two must map them by
		/// name, not by position.
		/// </summary>
		void SendSymbolDetails(string Str_Token, string Str_ExchSeg, string Str_AssetToken, string Str_CALevel, double dFreezePercent, int lNoDeliveryStartDate, int lNoDeliveryEndDate, int lBookClosureStartDate, int lBookClosureEndDate, int lIssueStartDate, int lExDate, int lRecordDate, int lMinimumLotQuantity, double dIssueCapital, string Str_ScripRefKey, double dGenNum, double dGenDen, double dPriceNum, double dPriceDen);

		void SendTopnKeys(string topnCriteria, string topnBasket);

		/// <summary>
		/// Takes 82 arguments: the criteria and basket, then four groups of twenty. The groups are
		/// exchanges, symbols, values and previous closes; within each, Topn1 to 10 come before
		/// Botn1 to 10. Entry k of each group describes the same row, for example Str_SymbolTopn3
		/// with dValueTopn3 and dPrevCloseTopn3.
		/// </summary>
		void SendTopnValues(string Str_TopnCriteria, string Str_TopnBasket, string Str_ExchangeTopn1, string Str_ExchangeTopn2, string Str_ExchangeTopn3, string Str_ExchangeTopn4, string Str_ExchangeTopn5, string Str_ExchangeTopn6, string Str_ExchangeTopn7, string Str_ExchangeTopn8, string Str_ExchangeTopn9, string Str_ExchangeTopn10, string Str_ExchangeBotn1, string Str_ExchangeBotn2, string Str_ExchangeBotn3, string Str_ExchangeBotn4, string Str_ExchangeBotn5, string Str_ExchangeBotn6, string Str_ExchangeBotn7, string Str_ExchangeBotn8, string Str_ExchangeBotn9, string Str_ExchangeBotn10, string Str_SymbolTopn1, string Str_SymbolTopn2, string Str_SymbolTopn3, string Str_SymbolTopn4, string Str_SymbolTopn5, string Str_SymbolTopn6, string Str_SymbolTopn7, string Str_SymbolTopn8, string Str_SymbolTopn9, string Str_SymbolTopn10, string Str_SymbolBotn1, string Str_SymbolBotn2, string Str_SymbolBotn3, string Str_SymbolBotn4, string Str_SymbolBotn5, string Str_SymbolBotn6, string Str_SymbolBotn7, string Str_SymbolBotn8, string Str_SymbolBotn9, string Str_SymbolBotn10, double dValueTopn1, double dValueTopn2, double dValueTopn3, double dValueTopn4, double dValueTopn5, double dValueTopn6, double dValueTopn7, double dValueTopn8, double dValueTopn9, double dValueTopn10, double dValueBotn1, double dValueBotn2, double dValueBotn3, double dValueBotn4, double dValueBotn5, double dValueBotn6, double dValueBotn7, double dValueBotn8, double dValueBotn9, double dValueBotn10, double dPrevCloseTopn1, double dPrevCloseTopn2, double dPrevCloseTopn3, double dPrevCloseTopn4, double dPrevCloseTopn5, double dPrevCloseTopn6, double dPrevCloseTopn7, double dPrevCloseTopn8, double dPrevCloseTopn9, double dPrevCloseTopn10, double dPrevCloseBotn1, double dPrevCloseBotn2, double dPrevCloseBotn3, double dPrevCloseBotn4, double dPrevCloseBotn5, double dPrevCloseBotn6, double dPrevCloseBotn7, double dPrevCloseBotn8, double dPrevCloseBotn9, double dPrevCloseBotn10);

		/// <summary>
		/// Eleven strings come first, then the amount as a double and the request date as an int.
		/// </summary>
		void SendTransferStatus(string Str_AccountId, string Str_MerchantRefNo, string Str_BankRefNo, string Str_Status, string Str_Comment, string Str_Exchange, string Str_BankName, string Str_ReportType, string Str_Segment, string Str_RequestType, string Str_Text, double dTransactionAmount, int iReqDate);

		/// <summary>
		/// The low end of the range comes before the high end, both as doubles.
		/// </summary>
		void SendTriggerRangeForCO(double Obj_dbllowrange, double Obj_dblhighrange);

		void SendUserDetails(string Str_Branch, string Str_Broker, string Str_UserType, string Str_Product);

		/// <summary>
		/// Carries six bank slots of name, account number and branch; the first slot has no number
		/// suffix and the others end in 2 to 6. Three DP account numbers follow, then the broker
		/// and PAN.
		/// </summary>
		void SendUserProfile(string Str_EmailAddress, string Str_CellAddress, string Str_AccountId, string Str_BankName, string Str_BankAcctNo, string Str_BankBranchName, string Str_BankName2, string Str_BankAcctNo2, string Str_BankBranchName2, string Str_BankName3, string Str_BankAcctNo3, string Str_BankBranchName3, string Str_BankName4, string Str_BankAcctNo4, string Str_BankBranchName4, string Str_BankName5, string Str_BankAcctNo5, string Str_BankBranchName5, string Str_BankName6, string Str_BankAcctNo6, string Str_BankBranchName6, string Str_DpAcctNo, string Str_DpAcctNo2, string Str_DpAcctNo3, string Str_Broker, string Str_PanNo);

		void SetExchDefaultMWResp(string comments);

		void SetExchGroupSettingsResp(string comments);

		void SetGroupSettingsResp(string comments);

		/// <summary>
		/// Takes 36 strings, including up to three account holders whose id, name, PAN and KYC each
		/// come as a run of three.
		/// </summary>
		void SipEnquiry(string Str_ReportType, string Str_SymbolName, string Str_Group, string Str_Desc, string Str_AmcCode, string Str_Status, string Str_TransactionType, string Str_Value, string Str_Qaunttofill, string Str_DpSettlement, string Str_FolioNo, string Str_AcctOPeMode, string Str_AcctId, string Str_AcctId2, string Str_AcctId3, string Str_AcctName, string Str_AcctName2, string Str_AcctName3, string Str_PanNo, string Str_PanNo2, string Str_PanNo3, string Str_Kyc, string Str_Kyc2, string Str_Kyc3, string Str_SipRegNo, string Str_SipTrachieNo, string Str_SipFreqNo, string Str_SipPeriod, string Str_SipMonth, string Str_SipDay, string Str_SipRegDate, string Str_SipEndDate, string Str_DayInd, string Str_SipNextInst, string Str_ExchSeg, string Str_StatusInd);

		void SipEnquiryEnd();

		void SipEnquiryStart();

		/// <summary>
		/// Carries one level only, with the exchange timestamp last. In the depth members the
		/// timestamp is the third argument. Ask values come before bid values in each pair.
		/// </summary>
		void SnapQuote(string Str_Exchange, string Str_Symbol, double dAskPrice, double dBidPrice, int lAskSize, int lBidSize, int lAskNoOfOrders, int lBidNoOfOrders, string Str_ExchTimeStamp);

		/// <summary>
		/// Takes twelve doubles, the first being dTotalReq and the rest the margin parts and spread
		/// benefits, with no labels beyond the parameter names.
		/// </summary>
		void SpanCalc(double dTotalReq, double dSpanMrgTradeAcrPrdPrsnt, double dSpanReq, double dExposureMrgPrsnt, double dExpMargTradeAcrPrdPrsnt, double dSpreadBenefit, double dSpreadBenefitAcrPrd, double dAddMrgPrsnt, double dSpecialMrgPrsnt, double dTenderMrgPrsnt, double dDelMrgPrsnt, double dAddPreExpMrgPrsnt);

		void SpanCalcEnd();

		void SpanCalcStart();

		/// <summary>
		/// The fill figures come as buy qty, buy amount, sell qty, sell amount, but the Cf figures
		/// come as buy qty, sell qty, buy amount, sell amount. GetAllPositions uses the second
		/// order for both sets.
		/// </summary>
		void StgWisePositions(string StrSymbol, string StrExchSeg, string StrAccId, string StrStgType, double dFillBuyQty, double dFillBuyAmount, double dFillSellQty, double dFillSellAmount, double dCfBuyQty, double dCfSellQty, double dCfBuyAmount, double dCfSellAmount);

		void StgWisePositionsEnd();

		void StgWisePositionsStart();

		/// <summary>
		/// Differs from StgWisePositions by the leading StrTrdSymbol and by StrProduct after
		/// StrStgType. The numbers that follow keep the same order.
		/// </summary>
		void StgWisePositionsUpdate(string StrTrdSymbol, string StrSymbol, string StrExchSeg, string StrAccId, string StrStgType, string StrProduct, double dFillBuyQty, double dFillBuyAmount, double dFillSellQty, double dFillSellAmount, double dCfBuyQty, double dCfSellQty, double dCfBuyAmount, double dCfSellAmount);

		/// <summary>
		/// The best prices and sizes and lNestTimeStamp are ints, while the exchange feed time is a
		/// string.
		/// </summary>
		void TickInfo(string StrSymbol, string StrExchSeg, string StrExchFeedTime, int lBestBuyPrice, int lBestBuySize, int lBestSellPrice, int lBestSellSize, int lNestTimeStamp);

		void TickInfoEnd();

		void TickInfoStart();

		/// <summary>
		/// Shares its first 27 parameters with FillReport; only the tail after Str_LineId differs.
		/// </summary>
		void TradeHistory(string Str_NestOrdNum, int lFillSize, double dFillPrice, string Str_FillId, string Str_FillDate, string Str_FillTime, string Str_ExchOrdId, string Str_GuiOrdId, string Str_GuiOrgOrdId, short siFillLeg, string Str_TransType, string Str_ReportType, string Str_ExchSeg, string Str_TrdSymbol, string Str_StrategyCode, string Str_WarehouseLoc, string Str_Symbol, string Str_Status, string Str_Product, string Str_AccountId, string Str_CustomerFirm, string Str_ExchTime, string Str_FillStatus, string Str_FromAccId, string Str_BasketId, string Str_WaveId, string Str_LineId, string Str_PriceType, string Str_User, string Str_OrderGenType, string Str_SyomOrderId, string Str_StrategyId, string Str_StrategyCategory, string Str_PanNo);

		void TradeHistoryEnd();

		void TradeHistoryStart();

		void UnblockAccountResp(string comments);

		/// <summary>
		/// Identical to AlgoData for the first 29 parameters, with lBasketIndicator added as an int
		/// at the end.
		/// </summary>
		void ValidateAlgoData(string StrBasketId, string StrWaveId, string StrLineId, string StrClient, string StrExchSeg, string StrScripRefKey, string StrPriceType, string StrStatus, string StrStartTime, string StrEndTime, string StrTransType, string StrUser, string StrTrdSym, string StrOrdDur, string StrProduct, string StrCustFirm, string StrAlgoType, string StrRemarks, string StrFixTag, string StrFixTag2, int lPrice, int lQuantity, int lInterval, int lLotSize, int lBlockQuan, int lMaxBlockQuan, int lMaxQuan, double dMaxPOV, double dPOV, int lBasketIndicator);

		void ValidateUidPwdResp(string comments);

		/// <summary>
		/// The three exchanges come first and then the three tokens, so exchange n pairs with token
		/// n by position. Every quantity, the price, the haircut and the maximum collateral value
		/// are doubles.
		/// </summary>
		void ViewHoldings(string Str_Exchange1, string Str_Exchange2, string Str_Exchange3, string Str_Token1, string Str_Token2, string Str_Token3, string Str_AccountId, string Str_Product, string Str_ColType, string Str_TargetProduct, double dQty, double dUsedQty, double dT1Qty, double dPrice, double dHairCut, double dCollateralQty, double dCollUpdateQty, double dHoldUpdateQty, double dWithheldHoldQty, double dWithheldColQty, double dMaxCollValue);

		/// <summary>
		/// Carries the account id, like ViewHoldingsStart.
		/// </summary>
		void ViewHoldingsEnd(string accountId);

		void ViewHoldingsStart(string accountId);
	}
}
