/*
 * Each method is a static callback that receives native Nest data as structs, raw sbyte* strings
 * or number arrays, and passes it on to the client object from CNest.GetClientObject(). Each
 * sbyte* is turned into a managed string with new string(sbyte*), which reads up to the first zero
 * byte. Numeric fields are copied as they are. The values then go to one CNestResp method as a
 * flat, positional argument list. Most handlers also fill a local response struct (sAlgoDataResp,
 * sBook and so on) along the way, but only the flat arguments reach the client. Every handler
 * returns 1, except OnDepthTwentySnapQuote, which returns 0 when any of its array pointers is
 * null; none of them read t or pClntData.
 */
using Microsoft.VisualC;
using Nest;
using NestSpace;

internal partial class Module1
{
	/// <summary>
	/// Converts one native algo record and forwards it to CNestResp.AlgoData. String locals are
	/// kept next to the struct writes so they can be passed by name in the call below.
	/// </summary>
	internal static unsafe int OnAlgoData(CNestCallBacks* t, sAlgoData* pAlgoData)
	{
		// The struct is only local staging here: its numeric fields are read back for the call,
		// and the struct itself is not passed on.
		sAlgoDataResp sAlgoDataResp = new sAlgoDataResp();
		string strBasketId = new string(pAlgoData->pStrBasketId);
		sAlgoDataResp.StrBasketId = strBasketId;
		string strWaveId = new string(pAlgoData->pStrWaveId);
		sAlgoDataResp.StrWaveId = strWaveId;
		string strLineId = new string(pAlgoData->pStrLineId);
		sAlgoDataResp.StrLineId = strLineId;
		string strClient = new string(pAlgoData->pStrClient);
		sAlgoDataResp.StrClient = strClient;
		string strExchSeg = new string(pAlgoData->pStrExchSeg);
		sAlgoDataResp.StrExchSeg = strExchSeg;
		string strScripRefKey = new string(pAlgoData->pStrScripRefKey);
		sAlgoDataResp.StrScripRefKey = strScripRefKey;
		string strSymbol = new string(pAlgoData->pStrSymbol);
		sAlgoDataResp.StrSymbol = strSymbol;
		string strPriceType = new string(pAlgoData->pStrPriceType);
		sAlgoDataResp.StrPriceType = strPriceType;
		string strStatus = new string(pAlgoData->pStrStatus);
		sAlgoDataResp.StrStatus = strStatus;
		string strStartTime = new string(pAlgoData->pStrStartTime);
		sAlgoDataResp.StrStartTime = strStartTime;
		string strEndTime = new string(pAlgoData->pStrEndTime);
		sAlgoDataResp.StrEndTime = strEndTime;
		string strTransType = new string(pAlgoData->pStrTransType);
		sAlgoDataResp.StrTransType = strTransType;
		string strUser = new string(pAlgoData->pStrUser);
		sAlgoDataResp.StrUser = strUser;
		string strTrdSym = new string(pAlgoData->pStrTrdSym);
		sAlgoDataResp.StrTrdSym = strTrdSym;
		string strOrdDur = new string(pAlgoData->pStrOrdDur);
		sAlgoDataResp.StrOrdDur = strOrdDur;
		string strProduct = new string(pAlgoData->pStrProduct);
		sAlgoDataResp.StrProduct = strProduct;
		string strCustFirm = new string(pAlgoData->pStrCustFirm);
		sAlgoDataResp.StrCustFirm = strCustFirm;
		string pStrAlgoType = new string(pAlgoData->pStrAlgoType);
		sAlgoDataResp.StrAlgoType = pStrAlgoType;
		string strRemarks = new string(pAlgoData->pStrRemarks);
		sAlgoDataResp.StrRemarks = strRemarks;
		string strFixTag = new string(pAlgoData->pStrFixTag);
		sAlgoDataResp.StrFixTag = strFixTag;
		string strFixTag2 = new string(pAlgoData->pStrFixTag2);
		sAlgoDataResp.StrFixTag2 = strFixTag2;
		// Prices, quantities and the two POV doubles are copied unchanged, with no scaling or
		// range check.
		sAlgoDataResp.lPrice = pAlgoData->lPrice;
		sAlgoDataResp.lQuantity = pAlgoData->lQuantity;
		sAlgoDataResp.lInterval = pAlgoData->lInterval;
		sAlgoDataResp.lLotSize = pAlgoData->lLotSize;
		sAlgoDataResp.lBlockQuan = pAlgoData->lBlockQuan;
		sAlgoDataResp.lMaxBlockQuan = pAlgoData->lMaxBlockQuan;
		sAlgoDataResp.lMaxQuan = pAlgoData->lMaxQuan;
		sAlgoDataResp.dMaxPOV = pAlgoData->dMaxPOV;
		sAlgoDataResp.dPOV = pAlgoData->dPOV;
		// The client object is fetched again on every callback; nothing is kept in Module1 between
		// calls.
		CNestResp clientObject = CNest.GetClientObject();
		// The arguments are positional and many of them are adjacent strings or adjacent ints. If
		// two of them are swapped it still compiles, so the order must be checked against
		// AlgoData's parameter list by hand whenever either side changes.
		clientObject.AlgoData(strBasketId, strWaveId, strLineId, strClient, strExchSeg, strScripRefKey, strPriceType, strStatus, strStartTime, strEndTime, strTransType, strUser, strTrdSym, strOrdDur, strProduct, strCustFirm, pStrAlgoType, strRemarks, strFixTag, strFixTag2, sAlgoDataResp.lPrice, sAlgoDataResp.lQuantity, sAlgoDataResp.lInterval, sAlgoDataResp.lLotSize, sAlgoDataResp.lBlockQuan, sAlgoDataResp.lMaxBlockQuan, sAlgoDataResp.lMaxQuan, sAlgoDataResp.dMaxPOV, sAlgoDataResp.dPOV);
		// The return value tells the native side the callback was handled; it does not depend on
		// the data.
		return 1;
	}

	/// <summary>
	/// Merges two native records for one basket history row, a basket-history struct and its
	/// algo-settings struct, into one BasketHistory call. The argument list starts with
	/// basket-history fields and ends with a tail taken from the algo record.
	/// </summary>
	internal static unsafe int OnBasketHistory(CNestCallBacks* t, void* pClntData, sBasketHistory* pBasketHistory, sAlgoData* pAlgoData)
	{
		// The algo record is converted in full, but only the locals and numeric fields used in the
		// tail of the call reach the client.
		sAlgoDataResp sAlgoDataResp;
		sBsktHistoryResp sBsktHistoryResp = new sBsktHistoryResp();
		sAlgoDataResp = new sAlgoDataResp();
		// These algo fields go only into the local struct; the call uses the basket-history values
		// for the same concepts instead.
		sAlgoDataResp.StrBasketId = new string(pAlgoData->pStrBasketId);
		sAlgoDataResp.StrWaveId = new string(pAlgoData->pStrWaveId);
		sAlgoDataResp.StrLineId = new string(pAlgoData->pStrLineId);
		sAlgoDataResp.StrClient = new string(pAlgoData->pStrClient);
		sAlgoDataResp.StrExchSeg = new string(pAlgoData->pStrExchSeg);
		// The scrip key, transaction type, algo type, remarks and both FIX tags are kept in locals
		// because they form the string part of the call's algo tail.
		string strScripRefKey = new string(pAlgoData->pStrScripRefKey);
		sAlgoDataResp.StrScripRefKey = strScripRefKey;
		sAlgoDataResp.StrSymbol = new string(pAlgoData->pStrSymbol);
		sAlgoDataResp.StrPriceType = new string(pAlgoData->pStrPriceType);
		sAlgoDataResp.StrStatus = new string(pAlgoData->pStrStatus);
		sAlgoDataResp.StrStartTime = new string(pAlgoData->pStrStartTime);
		sAlgoDataResp.StrEndTime = new string(pAlgoData->pStrEndTime);
		string strTransType = new string(pAlgoData->pStrTransType);
		sAlgoDataResp.StrTransType = strTransType;
		sAlgoDataResp.StrUser = new string(pAlgoData->pStrUser);
		sAlgoDataResp.StrTrdSym = new string(pAlgoData->pStrTrdSym);
		sAlgoDataResp.StrOrdDur = new string(pAlgoData->pStrOrdDur);
		sAlgoDataResp.StrProduct = new string(pAlgoData->pStrProduct);
		sAlgoDataResp.StrCustFirm = new string(pAlgoData->pStrCustFirm);
		string pStrAlgoType = new string(pAlgoData->pStrAlgoType);
		sAlgoDataResp.StrAlgoType = pStrAlgoType;
		string strRemarks = new string(pAlgoData->pStrRemarks);
		sAlgoDataResp.StrRemarks = strRemarks;
		string strFixTag = new string(pAlgoData->pStrFixTag);
		sAlgoDataResp.StrFixTag = strFixTag;
		string strFixTag2 = new string(pAlgoData->pStrFixTag2);
		sAlgoDataResp.StrFixTag2 = strFixTag2;
		sAlgoDataResp.lPrice = pAlgoData->lPrice;
		sAlgoDataResp.lQuantity = pAlgoData->lQuantity;
		sAlgoDataResp.lInterval = pAlgoData->lInterval;
		sAlgoDataResp.lLotSize = pAlgoData->lLotSize;
		sAlgoDataResp.lBlockQuan = pAlgoData->lBlockQuan;
		sAlgoDataResp.lMaxBlockQuan = pAlgoData->lMaxBlockQuan;
		sAlgoDataResp.lMaxQuan = pAlgoData->lMaxQuan;
		sAlgoDataResp.dMaxPOV = pAlgoData->dMaxPOV;
		sAlgoDataResp.dPOV = pAlgoData->dPOV;
		// From here on the strings come from pBasketHistory, and these are the versions of basket
		// id, segment, status, price type, product and the others that the client receives.
		string strAccId = new string(pBasketHistory->pStrAccId);
		sBsktHistoryResp.StrAccId = strAccId;
		string strBasketId = new string(pBasketHistory->pStrBasketId);
		sBsktHistoryResp.strBasketId = strBasketId;
		string strCustomerFirm = new string(pBasketHistory->pStrCustomerFirm);
		sBsktHistoryResp.StrCustomerFirm = strCustomerFirm;
		string strExchOrdId = new string(pBasketHistory->pStrExchOrdId);
		sBsktHistoryResp.StrExchOrdId = strExchOrdId;
		string strExchOrdUpdateTime = new string(pBasketHistory->pStrExchOrdUpdateTime);
		sBsktHistoryResp.StrExchOrdUpdateTime = strExchOrdUpdateTime;
		string strExchSeg = new string(pBasketHistory->pStrExchSeg);
		sBsktHistoryResp.StrExchSeg = strExchSeg;
		string strExchTime = new string(pBasketHistory->pStrExchTime);
		sBsktHistoryResp.StrExchTime = strExchTime;
		// The "2" suffix keeps these locals apart from the algo record's line and wave ids. In the
		// call, wave id comes before line id, which is the reverse of the order they are converted
		// here.
		string strLineId2 = new string(pBasketHistory->pStrLineId);
		sBsktHistoryResp.StrLineId = strLineId2;
		string strNestOrdNo = new string(pBasketHistory->pStrNestOrdNo);
		sBsktHistoryResp.StrNestOrdNo = strNestOrdNo;
		string strOrdDuration = new string(pBasketHistory->pStrOrdDuration);
		sBsktHistoryResp.StrOrdDuration = strOrdDuration;
		string strOrdStatus = new string(pBasketHistory->pStrOrdStatus);
		sBsktHistoryResp.StrOrdStatus = strOrdStatus;
		string strPriceType = new string(pBasketHistory->pStrPriceType);
		sBsktHistoryResp.StrPriceType = strPriceType;
		string strProduct = new string(pBasketHistory->pStrProduct);
		sBsktHistoryResp.StrProduct = strProduct;
		string strReportType = new string(pBasketHistory->pStrReportType);
		sBsktHistoryResp.StrReportType = strReportType;
		string strStatus = new string(pBasketHistory->pStrStatus);
		sBsktHistoryResp.StrStatus = strStatus;
		string strSymbol = new string(pBasketHistory->pStrSymbol);
		sBsktHistoryResp.StrSymbol = strSymbol;
		string strTrdSymbol = new string(pBasketHistory->pStrTrdSymbol);
		sBsktHistoryResp.StrTrdSymbol = strTrdSymbol;
		string strUser = new string(pBasketHistory->pStrUser);
		sBsktHistoryResp.StrUser = strUser;
		string strWaveId2 = new string(pBasketHistory->pStrWaveId);
		sBsktHistoryResp.StrWaveId = strWaveId2;
		string strStartTime = new string(pBasketHistory->pStrStartTime);
		sBsktHistoryResp.StrStartTime = strStartTime;
		string strEndTime = new string(pBasketHistory->pStrEndTime);
		sBsktHistoryResp.StrEndTime = strEndTime;
		// lDiscQuan, lQuanToFill, lInterval, lPrice and dPercentage come from the basket-history
		// record. lLotSize and later values come from the algo record.
		sBsktHistoryResp.lDiscQuan = pBasketHistory->lDiscQuan;
		sBsktHistoryResp.lQuanToFill = pBasketHistory->lQuanToFill;
		sBsktHistoryResp.lInterval = pBasketHistory->lInterval;
		sBsktHistoryResp.lPrice = pBasketHistory->lPrice;
		sBsktHistoryResp.dPercentage = pBasketHistory->dPercentage;
		// The call order differs from the conversion order: strNestOrdNo follows strExchTime, and
		// strWaveId2 precedes strLineId2. The tail is the algo strings and then lLotSize,
		// lBlockQuan, lMaxBlockQuan, lMaxQuan, dMaxPOV and dPOV.
		CNestResp clientObject = CNest.GetClientObject();
		clientObject.BasketHistory(strAccId, strBasketId, strCustomerFirm, strExchOrdId, strExchOrdUpdateTime, strExchSeg, strExchTime, strNestOrdNo, strOrdDuration, strOrdStatus, strPriceType, strProduct, strReportType, strStatus, strSymbol, strTrdSymbol, strUser, strWaveId2, strLineId2, strStartTime, strEndTime, sBsktHistoryResp.lDiscQuan, sBsktHistoryResp.lQuanToFill, sBsktHistoryResp.lInterval, sBsktHistoryResp.lPrice, sBsktHistoryResp.dPercentage, strScripRefKey, strTransType, pStrAlgoType, strRemarks, strFixTag, strFixTag2, sAlgoDataResp.lLotSize, sAlgoDataResp.lBlockQuan, sAlgoDataResp.lMaxBlockQuan, sAlgoDataResp.lMaxQuan, sAlgoDataResp.dMaxPOV, sAlgoDataResp.dPOV);
		return 1;
	}

	/// <summary>
	/// Carries no record and only notifies the client through BasketHistoryEnd.
	/// </summary>
	internal static unsafe int OnBasketHistoryEnd(CNestCallBacks* t, void* pClntData)
	{
		CNest.GetClientObject().BasketHistoryEnd();
		return 1;
	}

	/// <summary>
	/// Carries no record and only notifies the client through BasketHistoryStart.
	/// </summary>
	internal static unsafe int OnBasketHistoryStart(CNestCallBacks* t, void* pClntData)
	{
		CNest.GetClientObject().BasketHistoryStart();
		return 1;
	}

	/// <summary>
	/// Does the same conversion as OnAlgoData and sends the result to ValidateAlgoData instead. It
	/// also copies lBasketIndicator and passes it as the final argument.
	/// </summary>
	internal static unsafe int OnValidateAlgoData(CNestCallBacks* t, sAlgoData* pAlgoData)
	{
		sAlgoDataResp sAlgoDataResp = new sAlgoDataResp();
		string strBasketId = new string(pAlgoData->pStrBasketId);
		sAlgoDataResp.StrBasketId = strBasketId;
		string strWaveId = new string(pAlgoData->pStrWaveId);
		sAlgoDataResp.StrWaveId = strWaveId;
		string strLineId = new string(pAlgoData->pStrLineId);
		sAlgoDataResp.StrLineId = strLineId;
		string strClient = new string(pAlgoData->pStrClient);
		sAlgoDataResp.StrClient = strClient;
		string strExchSeg = new string(pAlgoData->pStrExchSeg);
		sAlgoDataResp.StrExchSeg = strExchSeg;
		string strScripRefKey = new string(pAlgoData->pStrScripRefKey);
		sAlgoDataResp.StrScripRefKey = strScripRefKey;
		string strSymbol = new string(pAlgoData->pStrSymbol);
		sAlgoDataResp.StrSymbol = strSymbol;
		string strPriceType = new string(pAlgoData->pStrPriceType);
		sAlgoDataResp.StrPriceType = strPriceType;
		string strStatus = new string(pAlgoData->pStrStatus);
		sAlgoDataResp.StrStatus = strStatus;
		string strStartTime = new string(pAlgoData->pStrStartTime);
		sAlgoDataResp.StrStartTime = strStartTime;
		string strEndTime = new string(pAlgoData->pStrEndTime);
		sAlgoDataResp.StrEndTime = strEndTime;
		string strTransType = new string(pAlgoData->pStrTransType);
		sAlgoDataResp.StrTransType = strTransType;
		string strUser = new string(pAlgoData->pStrUser);
		sAlgoDataResp.StrUser = strUser;
		string strTrdSym = new string(pAlgoData->pStrTrdSym);
		sAlgoDataResp.StrTrdSym = strTrdSym;
		string strOrdDur = new string(pAlgoData->pStrOrdDur);
		sAlgoDataResp.StrOrdDur = strOrdDur;
		string strProduct = new string(pAlgoData->pStrProduct);
		sAlgoDataResp.StrProduct = strProduct;
		string strCustFirm = new string(pAlgoData->pStrCustFirm);
		sAlgoDataResp.StrCustFirm = strCustFirm;
		string pStrAlgoType = new string(pAlgoData->pStrAlgoType);
		sAlgoDataResp.StrAlgoType = pStrAlgoType;
		string strRemarks = new string(pAlgoData->pStrRemarks);
		sAlgoDataResp.StrRemarks = strRemarks;
		string strFixTag = new string(pAlgoData->pStrFixTag);
		sAlgoDataResp.StrFixTag = strFixTag;
		string strFixTag2 = new string(pAlgoData->pStrFixTag2);
		sAlgoDataResp.StrFixTag2 = strFixTag2;
		sAlgoDataResp.lPrice = pAlgoData->lPrice;
		sAlgoDataResp.lQuantity = pAlgoData->lQuantity;
		sAlgoDataResp.lInterval = pAlgoData->lInterval;
		sAlgoDataResp.lLotSize = pAlgoData->lLotSize;
		sAlgoDataResp.lBlockQuan = pAlgoData->lBlockQuan;
		sAlgoDataResp.lMaxBlockQuan = pAlgoData->lMaxBlockQuan;
		sAlgoDataResp.lMaxQuan = pAlgoData->lMaxQuan;
		sAlgoDataResp.dMaxPOV = pAlgoData->dMaxPOV;
		sAlgoDataResp.dPOV = pAlgoData->dPOV;
		// lBasketIndicator is the one field OnAlgoData does not copy. The call below reads it from
		// pAlgoData directly, which gives the same value as this copy.
		sAlgoDataResp.lBasketIndicator = pAlgoData->lBasketIndicator;
		CNestResp clientObject = CNest.GetClientObject();
		// Apart from the trailing indicator, this argument order is the same as in the AlgoData
		// call, so both should change together.
		clientObject.ValidateAlgoData(strBasketId, strWaveId, strLineId, strClient, strExchSeg, strScripRefKey, strPriceType, strStatus, strStartTime, strEndTime, strTransType, strUser, strTrdSym, strOrdDur, strProduct, strCustFirm, pStrAlgoType, strRemarks, strFixTag, strFixTag2, sAlgoDataResp.lPrice, sAlgoDataResp.lQuantity, sAlgoDataResp.lInterval, sAlgoDataResp.lLotSize, sAlgoDataResp.lBlockQuan, sAlgoDataResp.lMaxBlockQuan, sAlgoDataResp.lMaxQuan, sAlgoDataResp.dMaxPOV, sAlgoDataResp.dPOV, pAlgoData->lBasketIndicator);
		return 1;
	}

	/// <summary>
	/// Notification with no payload; the client's TickInfoStart is called.
	/// </summary>
	internal static unsafe int OnTickInfoStart(CNestCallBacks* t)
	{
		CNest.GetClientObject().TickInfoStart();
		return 1;
	}

	/// <summary>
	/// Notification with no payload; the client's TickInfoEnd is called.
	/// </summary>
	internal static unsafe int OnTickInfoEnd(CNestCallBacks* t)
	{
		CNest.GetClientObject().TickInfoEnd();
		return 1;
	}

	/// <summary>
	/// Forwards one best-bid/best-ask tick: three strings and five numbers.
	/// </summary>
	internal static unsafe int OnTickInfo(CNestCallBacks* t, void* pClntData, sTickInfo* pTickInfo)
	{
		sTickInfoResp sTickInfoResp = new sTickInfoResp();
		string strExchFeedTime = new string(pTickInfo->pStrExchFeedTime);
		sTickInfoResp.StrExchFeedTime = strExchFeedTime;
		string pStrSymbol = new string(pTickInfo->pStrSymbol);
		sTickInfoResp.StrSymbol = pStrSymbol;
		string strExchSeg = new string(pTickInfo->pStrExchSeg);
		sTickInfoResp.StrExchSeg = strExchSeg;
		sTickInfoResp.lBestBuyPrice = pTickInfo->lBestBuyPrice;
		sTickInfoResp.lBestBuySize = pTickInfo->lBestBuySize;
		sTickInfoResp.lBestSellPrice = pTickInfo->lBestSellPrice;
		sTickInfoResp.lBestSellSize = pTickInfo->lBestSellSize;
		// The timestamp is passed as the raw integer from the native struct, with no conversion to
		// a date/time type.
		sTickInfoResp.lNestTimeStamp = pTickInfo->lNestTimeStamp;
		// Symbol comes first in the call, then segment and then feed time, which is not the order
		// the fields are converted above.
		CNest.GetClientObject().TickInfo(pStrSymbol, strExchSeg, strExchFeedTime, sTickInfoResp.lBestBuyPrice, sTickInfoResp.lBestBuySize, sTickInfoResp.lBestSellPrice, sTickInfoResp.lBestSellSize, sTickInfoResp.lNestTimeStamp);
		return 1;
	}

	/// <summary>
	/// Forwards an exchange broadcast as two strings, the segment and then the message text. The
	/// sBroadcastMessage built here is not passed on.
	/// </summary>
	internal static unsafe int OnExchangeMessage(CNestCallBacks* t, sbyte* pExchange, sbyte* pMessage)
	{
		string pStrExchSeg = new string(pExchange);
		sBroadcastMessage sBroadcastMessage = new sBroadcastMessage();
		sBroadcastMessage.StrExchSeg = pStrExchSeg;
		string strMessage = new string(pMessage);
		sBroadcastMessage.StrMessage = strMessage;
		CNestResp clientObject = CNest.GetClientObject();
		clientObject.ExchangeMessage(pStrExchSeg, strMessage);
		return 1;
	}

	/// <summary>
	/// Notification with no payload; the client's StgWisePositionsEnd is called.
	/// </summary>
	internal static unsafe int OnStgWisePositionsEnd(CNestCallBacks* t)
	{
		CNest.GetClientObject().StgWisePositionsEnd();
		return 1;
	}

	/// <summary>
	/// Notification with no payload; the client's StgWisePositionsStart is called.
	/// </summary>
	internal static unsafe int OnStgWisePositionsStart(CNestCallBacks* t)
	{
		CNest.GetClientObject().StgWisePositionsStart();
		return 1;
	}

	/// <summary>
	/// The native NestSpace.sStgPosData is mapped into the managed Nest.sStgPosData. Both types
	/// share a name, so every use must keep the namespace.
	/// </summary>
	internal static unsafe int OnStgWisePositions(CNestCallBacks* t, NestSpace.sStgPosData* pPostData)
	{
		Nest.sStgPosData sStgPosData = new Nest.sStgPosData();
		string pStrExchSeg = new string(pPostData->pStrExchSeg);
		sStgPosData.StrExchSeg = pStrExchSeg;
		string strSymbol = new string(pPostData->pStrSymbol);
		sStgPosData.StrSymbol = strSymbol;
		string strAccId = new string(pPostData->pStrAccId);
		sStgPosData.StrAccId = strAccId;
		string pStrStgType = new string(pPostData->pStrStgType);
		sStgPosData.StrStgType = pStrStgType;
		// The eight doubles go to the client in the same order they are copied here: fill buy qty
		// and amount, fill sell qty and amount, then dCfBuyQty, dCfSellQty, dCfBuyAmount and
		// dCfSellAmount.
		sStgPosData.dFillBuyQty = pPostData->dFillBuyQty;
		sStgPosData.dFillBuyAmount = pPostData->dFillBuyAmount;
		sStgPosData.dFillSellQty = pPostData->dFillSellQty;
		sStgPosData.dFillSellAmount = pPostData->dFillSellAmount;
		sStgPosData.dCfBuyQty = pPostData->dCfBuyQty;
		sStgPosData.dCfSellQty = pPostData->dCfSellQty;
		sStgPosData.dCfBuyAmount = pPostData->dCfBuyAmount;
		sStgPosData.dCfSellAmount = pPostData->dCfSellAmount;
		CNestResp clientObject = CNest.GetClientObject();
		// Symbol is passed before segment, then account and then stg type, which differs from the
		// conversion order above.
		clientObject.StgWisePositions(strSymbol, pStrExchSeg, strAccId, pStrStgType, sStgPosData.dFillBuyQty, sStgPosData.dFillBuyAmount, sStgPosData.dFillSellQty, sStgPosData.dFillSellAmount, sStgPosData.dCfBuyQty, sStgPosData.dCfSellQty, sStgPosData.dCfBuyAmount, sStgPosData.dCfSellAmount);
		return 1;
	}

	/// <summary>
	/// Forwards a single admin message string. The sBroadcastMessage filled here is not passed on.
	/// </summary>
	internal static unsafe int OnAdminMessage(CNestCallBacks* t, sbyte* pAdminMessage)
	{
		sBroadcastMessage sBroadcastMessage = new sBroadcastMessage();
		string strMessage = new string(pAdminMessage);
		sBroadcastMessage.StrMessage = strMessage;
		CNest.GetClientObject().AdminMessage(strMessage);
		return 1;
	}

	/// <summary>
	/// Same mapping as OnStgWisePositions, but it also carries the trading symbol and product and
	/// goes to StgWisePositionsUpdate.
	/// </summary>
	internal static unsafe int OnStgWisePositionsUpdate(CNestCallBacks* t, NestSpace.sStgPosData* pStgPostData)
	{
		Nest.sStgPosData sStgPosData = new Nest.sStgPosData();
		// Despite its name, strExchange holds the text from pStrTrdSymbol, and that value is the
		// first argument of the update call.
		string strExchange = new string(pStgPostData->pStrTrdSymbol);
		sStgPosData.StrTrdSymbol = strExchange;
		string strSymbol = new string(pStgPostData->pStrSymbol);
		sStgPosData.StrSymbol = strSymbol;
		string pStrExchSeg = new string(pStgPostData->pStrExchSeg);
		sStgPosData.StrExchSeg = pStrExchSeg;
		string strAccId = new string(pStgPostData->pStrAccId);
		sStgPosData.StrAccId = strAccId;
		string pStrStgType = new string(pStgPostData->pStrStgType);
		sStgPosData.StrStgType = pStrStgType;
		string pStrProduct = new string(pStgPostData->pStrProduct);
		sStgPosData.StrProduct = pStrProduct;
		sStgPosData.dFillBuyQty = pStgPostData->dFillBuyQty;
		sStgPosData.dFillBuyAmount = pStgPostData->dFillBuyAmount;
		sStgPosData.dFillSellQty = pStgPostData->dFillSellQty;
		sStgPosData.dFillSellAmount = pStgPostData->dFillSellAmount;
		sStgPosData.dCfBuyQty = pStgPostData->dCfBuyQty;
		sStgPosData.dCfSellQty = pStgPostData->dCfSellQty;
		sStgPosData.dCfBuyAmount = pStgPostData->dCfBuyAmount;
		sStgPosData.dCfSellAmount = pStgPostData->dCfSellAmount;
		CNestResp clientObject = CNest.GetClientObject();
		// String order is trading symbol, symbol, segment, account, stg type and product, followed
		// by the same eight doubles in the same order as in OnStgWisePositions.
		clientObject.StgWisePositionsUpdate(strExchange, strSymbol, pStrExchSeg, strAccId, pStrStgType, pStrProduct, sStgPosData.dFillBuyQty, sStgPosData.dFillBuyAmount, sStgPosData.dFillSellQty, sStgPosData.dFillSellAmount, sStgPosData.dCfBuyQty, sStgPosData.dCfSellQty, sStgPosData.dCfBuyAmount, sStgPosData.dCfSellAmount);
		return 1;
	}

	/// <summary>
	/// Copies a twenty-level book from six native arrays and forwards it as 123 separate arguments.
	/// The client is called only when all six array pointers are non-null.
	/// </summary>
	internal unsafe static int OnDepthTwentySnapQuote(CNestCallBacks* t, sbyte* pSymbol, sbyte* pExchange, sbyte* pExchTimeStamp, double* adAskPrice, double* adBidPrice, int* alAskSize, int* alBidSize, int* alAskNumOfOrders, int* alBidNumOfOrders)
	{
		sBook sBook = new sBook();
		// The nested checks cover only the array pointers. pSymbol, pExchange and pExchTimeStamp
		// are converted without any null test.
		if (adAskPrice != null)
		{
			if (alAskSize != null)
			{
				if (alAskNumOfOrders != null)
				{
					if (adBidPrice != null)
					{
						if (alBidSize != null)
						{
							if (alBidNumOfOrders != null)
							{
								// Each sBook array field refers to the same array object as its
								// local, so filling the locals also fills sBook.
								double[] askPrices = new double[20];
								sBook.dAskPrice = askPrices;
								int[] askSizes = new int[20];
								sBook.lAskSize = askSizes;
								int[] askOrders = new int[20];
								// lAskQuan and lBidQuan receive the number-of-orders arrays, not
								// the size arrays.
								sBook.lAskQuan = askOrders;
								double[] bidPrices = new double[20];
								sBook.dBidPrice = bidPrices;
								int[] bidSizes = new int[20];
								sBook.lBidSize = bidSizes;
								int[] bidOrders = new int[20];
								sBook.lBidQuan = bidOrders;
								// The loop reads indices 0 to 19 of each native array with no
								// length check, so every array passed in must hold at least 20
								// elements.
								for (int level = 0; level < 20; level++)
								{
									askPrices[level] = adAskPrice[level];
									askSizes[level] = alAskSize[level];
									askOrders[level] = alAskNumOfOrders[level];
									bidPrices[level] = adBidPrice[level];
									bidSizes[level] = alBidSize[level];
									bidOrders[level] = alBidNumOfOrders[level];
								}
								string strSymbol = new string(pSymbol);
								sBook.Str_Symbol = strSymbol;
								string str_ExchTimeStamp = new string(pExchTimeStamp);
								sBook.Str_ExchTimeStamp = str_ExchTimeStamp;
								string str_Exchange = new string(pExchange);
								sBook.Str_Exchange = str_Exchange;
								CNestResp clientObject = CNest.GetClientObject();
								// Argument positions: 1 to 3 are exchange, symbol and timestamp.
								// After that come ask prices at 4 to 23, bid prices at 24 to 43,
								// ask sizes at 44 to 63, bid sizes at 64 to 83, ask orders at 84
								// to 103 and bid orders at 104 to 123. For example, askSizes[5] is
								// argument 49.
								clientObject.DepthTwentySnapQuote(str_Exchange, strSymbol, str_ExchTimeStamp, askPrices[0], askPrices[1], askPrices[2], askPrices[3], askPrices[4], askPrices[5], askPrices[6], askPrices[7], askPrices[8], askPrices[9], askPrices[10], askPrices[11], askPrices[12], askPrices[13], askPrices[14], askPrices[15], askPrices[16], askPrices[17], askPrices[18], askPrices[19], bidPrices[0], bidPrices[1], bidPrices[2], bidPrices[3], bidPrices[4], bidPrices[5], bidPrices[6], bidPrices[7], bidPrices[8], bidPrices[9], bidPrices[10], bidPrices[11], bidPrices[12], bidPrices[13], bidPrices[14], bidPrices[15], bidPrices[16], bidPrices[17], bidPrices[18], bidPrices[19], askSizes[0], askSizes[1], askSizes[2], askSizes[3], askSizes[4], askSizes[5], askSizes[6], askSizes[7], askSizes[8], askSizes[9], askSizes[10], askSizes[11], askSizes[12], askSizes[13], askSizes[14], askSizes[15], askSizes[16], askSizes[17], askSizes[18], askSizes[19], bidSizes[0], bidSizes[1], bidSizes[2], bidSizes[3], bidSizes[4], bidSizes[5], bidSizes[6], bidSizes[7], bidSizes[8], bidSizes[9], bidSizes[10], bidSizes[11], bidSizes[12], bidSizes[13], bidSizes[14], bidSizes[15], bidSizes[16], bidSizes[17], bidSizes[18], bidSizes[19], askOrders[0], askOrders[1], askOrders[2], askOrders[3], askOrders[4], askOrders[5], askOrders[6], askOrders[7], askOrders[8], askOrders[9], askOrders[10], askOrders[11], askOrders[12], askOrders[13], askOrders[14], askOrders[15], askOrders[16], askOrders[17], askOrders[18], askOrders[19], bidOrders[0], bidOrders[1], bidOrders[2], bidOrders[3], bidOrders[4], bidOrders[5], bidOrders[6], bidOrders[7], bidOrders[8], bidOrders[9], bidOrders[10], bidOrders[11], bidOrders[12], bidOrders[13], bidOrders[14], bidOrders[15], bidOrders[16], bidOrders[17], bidOrders[18], bidOrders[19]);
								return 1;
							}
						}
					}
				}
			}
		}
		// Reached only when at least one array pointer is null. The client is not called and the
		// native side gets 0.
		return 0;
	}

	/// <summary>
	/// Forwards a two-question login challenge. Text, the first question and the first index are
	/// always converted, while the second question and second index are optional.
	/// </summary>
	internal static unsafe int OnLoginTwoFactorResponse(CNestCallBacks* t, void* pClntData, sbyte* pText, short siLoginStatus, sbyte* pQuestionOne, sbyte* pQuestionTwo, sbyte* pIndexOne, sbyte* pIndexTwo)
	{
		sLoginTwoFactorResponse sLoginTwoFactorResponse = new sLoginTwoFactorResponse();
		// The status is passed to the client straight from the parameter; the struct copy is not
		// what the call reads.
		sLoginTwoFactorResponse.siLoginStatus = siLoginStatus;
		sLoginTwoFactorResponse.Str_Text = new string(pText);
		string str_QuestionOne = new string(pQuestionOne);
		sLoginTwoFactorResponse.Str_QuestionOne = str_QuestionOne;
		// When pQuestionTwo is null, Str_QuestionTwo is never assigned, so the client receives a
		// null reference for the second question.
		if (pQuestionTwo != null)
		{
			sLoginTwoFactorResponse.Str_QuestionTwo = new string(pQuestionTwo);
		}
		string str_IndexOne = new string(pIndexOne);
		sLoginTwoFactorResponse.Str_IndexOne = str_IndexOne;
		// The same rule applies to the second index: a null pointer means the client gets null in
		// that argument.
		if (pIndexTwo != null)
		{
			sLoginTwoFactorResponse.Str_IndexTwo = new string(pIndexTwo);
		}
		CNestResp clientObject = CNest.GetClientObject();
		// The text argument is taken from the response struct's Str_Text field, converted from pText.
		clientObject.LoginTwoFactorResponse(sLoginTwoFactorResponse.Str_Text, siLoginStatus, str_QuestionOne, sLoginTwoFactorResponse.Str_QuestionTwo, str_IndexOne, sLoginTwoFactorResponse.Str_IndexTwo);
		return 1;
	}

	/// <summary>
	/// Forwards a login challenge with up to twenty question/index pairs. Question 1 and index 1
	/// are converted with no null check, while questions and indexes 2 to 20 are each guarded.
	/// </summary>
	internal static unsafe int OnLoginTwentyQuestionResponse(CNestCallBacks* t, void* pClntData, sbyte* pText, short siLoginStatus, sbyte* pQuestion1, sbyte* pQuestion2, sbyte* pQuestion3, sbyte* pQuestion4, sbyte* pQuestion5, sbyte* pQuestion6, sbyte* pQuestion7, sbyte* pQuestion8, sbyte* pQuestion9, sbyte* pQuestion10, sbyte* pQuestion11, sbyte* pQuestion12, sbyte* pQuestion13, sbyte* pQuestion14, sbyte* pQuestion15, sbyte* pQuestion16, sbyte* pQuestion17, sbyte* pQuestion18, sbyte* pQuestion19, sbyte* pQuestion20, sbyte* pIndex1, sbyte* pIndex2, sbyte* pIndex3, sbyte* pIndex4, sbyte* pIndex5, sbyte* pIndex6, sbyte* pIndex7, sbyte* pIndex8, sbyte* pIndex9, sbyte* pIndex10, sbyte* pIndex11, sbyte* pIndex12, sbyte* pIndex13, sbyte* pIndex14, sbyte* pIndex15, sbyte* pIndex16, sbyte* pIndex17, sbyte* pIndex18, sbyte* pIndex19, sbyte* pIndex20)
	{
		sLoginTwentyQuestionResponse sLoginTwentyQuestionResponse = new sLoginTwentyQuestionResponse();
		sLoginTwentyQuestionResponse.siLoginStatus = siLoginStatus;
		sLoginTwentyQuestionResponse.Str_Text = new string(pText);
		// str_Question holds question 1 and is passed as argument 3, after text and status.
		string str_Question = new string(pQuestion1);
		sLoginTwentyQuestionResponse.Str_Question1 = str_Question;
		// Each guarded field is set only when its pointer is non-null, so a missing question
		// reaches the client as null. For example, if only questions 1 to 5 are sent,
		// Str_Question6 to Str_Question20 are all null.
		if (pQuestion2 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question2 = new string(pQuestion2);
		}
		if (pQuestion3 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question3 = new string(pQuestion3);
		}
		if (pQuestion4 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question4 = new string(pQuestion4);
		}
		if (pQuestion5 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question5 = new string(pQuestion5);
		}
		if (pQuestion6 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question6 = new string(pQuestion6);
		}
		if (pQuestion7 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question7 = new string(pQuestion7);
		}
		if (pQuestion8 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question8 = new string(pQuestion8);
		}
		if (pQuestion9 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question9 = new string(pQuestion9);
		}
		if (pQuestion10 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question10 = new string(pQuestion10);
		}
		if (pQuestion11 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question11 = new string(pQuestion11);
		}
		if (pQuestion12 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question12 = new string(pQuestion12);
		}
		if (pQuestion13 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question13 = new string(pQuestion13);
		}
		if (pQuestion14 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question14 = new string(pQuestion14);
		}
		if (pQuestion15 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question15 = new string(pQuestion15);
		}
		if (pQuestion16 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question16 = new string(pQuestion16);
		}
		if (pQuestion17 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question17 = new string(pQuestion17);
		}
		if (pQuestion18 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question18 = new string(pQuestion18);
		}
		if (pQuestion19 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question19 = new string(pQuestion19);
		}
		if (pQuestion20 != null)
		{
			sLoginTwentyQuestionResponse.Str_Question20 = new string(pQuestion20);
		}
		// str_Index holds index 1 and is passed as argument 23. Indexes 2 to 20 follow as
		// arguments 24 to 42.
		string str_Index = new string(pIndex1);
		sLoginTwentyQuestionResponse.Str_Index1 = str_Index;
		if (pIndex2 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index2 = new string(pIndex2);
		}
		if (pIndex3 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index3 = new string(pIndex3);
		}
		if (pIndex4 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index4 = new string(pIndex4);
		}
		if (pIndex5 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index5 = new string(pIndex5);
		}
		if (pIndex6 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index6 = new string(pIndex6);
		}
		if (pIndex7 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index7 = new string(pIndex7);
		}
		if (pIndex8 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index8 = new string(pIndex8);
		}
		if (pIndex9 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index9 = new string(pIndex9);
		}
		if (pIndex10 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index10 = new string(pIndex10);
		}
		if (pIndex11 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index11 = new string(pIndex11);
		}
		if (pIndex12 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index12 = new string(pIndex12);
		}
		if (pIndex13 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index13 = new string(pIndex13);
		}
		if (pIndex14 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index14 = new string(pIndex14);
		}
		if (pIndex15 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index15 = new string(pIndex15);
		}
		if (pIndex16 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index16 = new string(pIndex16);
		}
		if (pIndex17 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index17 = new string(pIndex17);
		}
		if (pIndex18 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index18 = new string(pIndex18);
		}
		if (pIndex19 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index19 = new string(pIndex19);
		}
		if (pIndex20 != null)
		{
			sLoginTwentyQuestionResponse.Str_Index20 = new string(pIndex20);
		}
		// The call takes 42 arguments: text, status, twenty questions and twenty indexes. Each
		// question at position n + 2 has its index at position n + 22.
		CNestResp clientObject = CNest.GetClientObject();
		clientObject.LoginTwentyQuestionResponse(sLoginTwentyQuestionResponse.Str_Text, siLoginStatus, str_Question, sLoginTwentyQuestionResponse.Str_Question2, sLoginTwentyQuestionResponse.Str_Question3, sLoginTwentyQuestionResponse.Str_Question4, sLoginTwentyQuestionResponse.Str_Question5, sLoginTwentyQuestionResponse.Str_Question6, sLoginTwentyQuestionResponse.Str_Question7, sLoginTwentyQuestionResponse.Str_Question8, sLoginTwentyQuestionResponse.Str_Question9, sLoginTwentyQuestionResponse.Str_Question10, sLoginTwentyQuestionResponse.Str_Question11, sLoginTwentyQuestionResponse.Str_Question12, sLoginTwentyQuestionResponse.Str_Question13, sLoginTwentyQuestionResponse.Str_Question14, sLoginTwentyQuestionResponse.Str_Question15, sLoginTwentyQuestionResponse.Str_Question16, sLoginTwentyQuestionResponse.Str_Question17, sLoginTwentyQuestionResponse.Str_Question18, sLoginTwentyQuestionResponse.Str_Question19, sLoginTwentyQuestionResponse.Str_Question20, str_Index, sLoginTwentyQuestionResponse.Str_Index2, sLoginTwentyQuestionResponse.Str_Index3, sLoginTwentyQuestionResponse.Str_Index4, sLoginTwentyQuestionResponse.Str_Index5, sLoginTwentyQuestionResponse.Str_Index6, sLoginTwentyQuestionResponse.Str_Index7, sLoginTwentyQuestionResponse.Str_Index8, sLoginTwentyQuestionResponse.Str_Index9, sLoginTwentyQuestionResponse.Str_Index10, sLoginTwentyQuestionResponse.Str_Index11, sLoginTwentyQuestionResponse.Str_Index12, sLoginTwentyQuestionResponse.Str_Index13, sLoginTwentyQuestionResponse.Str_Index14, sLoginTwentyQuestionResponse.Str_Index15, sLoginTwentyQuestionResponse.Str_Index16, sLoginTwentyQuestionResponse.Str_Index17, sLoginTwentyQuestionResponse.Str_Index18, sLoginTwentyQuestionResponse.Str_Index19, sLoginTwentyQuestionResponse.Str_Index20);
		return 1;
	}

	/// <summary>
	/// Forwards one question and its index per callback. Neither pointer is null-checked before it
	/// is converted.
	/// </summary>
	internal static unsafe int OnGetAllQuestions(CNestCallBacks* t, void* pClntData, sbyte* pQuestion, sbyte* pIndex)
	{
		string str_Question = new string(pQuestion);
		string str_Index = new string(pIndex);
		CNestResp clientObject = CNest.GetClientObject();
		clientObject.GetAllQuestions(str_Question, str_Index);
		return 1;
	}

	/// <summary>
	/// Notification with no payload; the client's GetAllQuestionsEnd is called.
	/// </summary>
	internal static unsafe int OnGetAllQuestionsEnd(CNestCallBacks* t, void* pClntData)
	{
		CNest.GetClientObject().GetAllQuestionsEnd();
		return 1;
	}

	/// <summary>
	/// Notification with no payload; the client's GetAllQuestionsStart is called.
	/// </summary>
	internal static unsafe int OnGetAllQuestionsStart(CNestCallBacks* t, void* pClntData)
	{
		CNest.GetClientObject().GetAllQuestionsStart();
		return 1;
	}

	/// <summary>
	/// Converts the session id bytes to a string and hands that string to the client's
	/// SendSessionId.
	/// </summary>
	internal static unsafe int OnSendSessionId(CNestCallBacks* t, void* pClntData, sbyte* pSessionId)
	{
		string strSessionId = new string(pSessionId);
		CNest.GetClientObject().SendSessionId(strSessionId);
		return 1;
	}
}
