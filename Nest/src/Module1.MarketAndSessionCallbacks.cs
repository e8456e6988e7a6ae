/*
 * Turns callbacks from a native trading library into calls on a managed client object. Each static
 * handler takes pointers to native structs or zero-terminated text, copies the fields into a
 * managed response object, and passes them as separate arguments to the object returned by
 * CNest.GetClientObject(), which is fetched again on every call. Handlers cover index and market
 * quotes, a five-level order book, positions, login and logout, market status, engine refresh
 * times, multi-leg order updates and order history. The Start and End handlers for index names,
 * positions and order history only forward the notification; no state is kept between calls, so
 * grouping the per-item callbacks is left to the client object. Each handler returns 1, except the
 * order book handler, which returns 0 and forwards nothing when any of its six depth arrays is
 * null.
 */
using Nest;
using NestSpace;

internal partial class Module1
{
    /// <summary>
    /// Handles one index quote: copies the three text fields and the seven integer values from the
    /// native struct into an sIndexDataResp, then forwards them to GetIndexData.
    /// </summary>
    internal static unsafe int OnIndexData(CNestCallBacks* t, sIndexData* pIndexData)
    {
        sIndexDataResp sIndDataResp = new sIndexDataResp();

        // Segment, index name and last-update timestamp become managed strings, so the client
        // never holds pointers into native memory.
        sIndDataResp.Str_ExchSeg = new string(pIndexData->utSegment);
        sIndDataResp.Str_IndexName = new string(pIndexData->ucName);
        sIndDataResp.Str_ExchTimeStamp = new string(pIndexData->uc_LUT);

        // Values are copied exactly as the native struct holds them, in its integer fields;
        // nothing here scales or converts them to decimals.
        sIndDataResp.lCloseValue = pIndexData->lIntegerClose;
        sIndDataResp.lHighValue = pIndexData->lIntegerHigh;
        sIndDataResp.lLowValue = pIndexData->lIntegerLow;
        sIndDataResp.lOpenValue = pIndexData->lIntegerOpen;
        sIndDataResp.lValue = pIndexData->lIntegerValue;
        sIndDataResp.lYearlyHigh = pIndexData->lIntegerHigh_52_Wk;
        sIndDataResp.lYearlyLow = pIndexData->lIntegerLow_52_Wk;

        // GetIndexData takes its arguments in a different order from the assignments above:
        // current value, low, high, open, close, then 52-week high and low. Keep that order if
        // either side changes.
        CNest.GetClientObject().GetIndexData(sIndDataResp.Str_ExchSeg, sIndDataResp.Str_IndexName, sIndDataResp.Str_ExchTimeStamp, sIndDataResp.lValue, sIndDataResp.lLowValue, sIndDataResp.lHighValue, sIndDataResp.lOpenValue, sIndDataResp.lCloseValue, sIndDataResp.lYearlyHigh, sIndDataResp.lYearlyLow);
        return 1;
    }

    /// <summary>
    /// Handles one streamed index name, between OnIndexNameStart and OnIndexNameEnd; both native
    /// pointers are read as zero-terminated text.
    /// </summary>
    internal static unsafe int OnIndexName(CNestCallBacks* t, sbyte* pExchSeg, sbyte* pIndexName)
    {
        sIndexNameResp sIndexName = new sIndexNameResp();

        sIndexName.Str_IndexName = new string(pIndexName);
        sIndexName.Str_ExchSeg = new string(pExchSeg);
        // Segment goes first in the call, even though the name is converted first.
        CNest.GetClientObject().GetIndexName(sIndexName.Str_ExchSeg, sIndexName.Str_IndexName);

        return 1;
    }

    /// <summary>
    /// Forwards the end of the index-name stream; nothing is buffered here, so there is nothing to
    /// flush.
    /// </summary>
    internal static unsafe int OnIndexNameEnd(CNestCallBacks* t)
    {
        CNest.GetClientObject().GetIndexNameEnd();
        return 1;
    }

    /// <summary>
    /// Forwards the start of the index-name stream to the client with no data of its own.
    /// </summary>
    internal static unsafe int OnIndexNameStart(CNestCallBacks* t)
    {
        CNest.GetClientObject().GetIndexNameStart();
        return 1;
    }

    /// <summary>
    /// Handles one market quote: copies four text fields and the price, volume, implied-volatility,
    /// open-interest and 52-week values into an sMktDataResp, then passes them all to
    /// GetMarketData.
    /// </summary>
    internal static unsafe int OnMarketData(CNestCallBacks* t, sMarketData* pMarketData)
    {
        sMktDataResp sMktData = new sMktDataResp();

        sMktData.Str_ExchSeg = new string(pMarketData->ucExchSegment);
        sMktData.Str_Symbol = new string(pMarketData->ucSymbol);
        sMktData.Str_ExchFeedTime = new string(pMarketData->ucExchFeedTime);
        // The trade-time string comes from the native last-trade time, while the exchange feed
        // time is kept as a separate value.
        sMktData.Str_TradeTime = new string(pMarketData->ucLastTradeTime);

        sMktData.dClosePrice = pMarketData->dClosePrice;
        sMktData.dHighPrice = pMarketData->dHighPrice;
        sMktData.dHighPriceRange = pMarketData->dHighPriceRange;
        sMktData.dLowPrice = pMarketData->dLowPrice;
        sMktData.dLowPriceRange = pMarketData->dLowPriceRange;
        sMktData.dOpenPrice = pMarketData->dOpenPrice;
        sMktData.dPrevClose = pMarketData->dPrevClose;
        sMktData.dTradePrice = pMarketData->dTradePrice;
        sMktData.dAvgPrice = pMarketData->dAvgPrice;

        // The volume sent to the client is the native total traded quantity; the buy and sell
        // totals below are separate running quantities.
        sMktData.lTradeVolume = pMarketData->lTotQtyTraded;
        sMktData.lTotBuyQuan = pMarketData->lTotBuyQuantity;
        sMktData.lTotSellQuan = pMarketData->lTotSellQuantity;
        // Implied volatility arrives split into cash (CM) and derivatives (FO) variants, each with
        // buy and sell sides; all six pass through unchanged.
        sMktData.dImpVolCM = pMarketData->dImpVolCM;
        sMktData.dImpVolFO = pMarketData->dImpVolFO;
        sMktData.dImpVolBuyCM = pMarketData->dImpVolBuyCM;
        sMktData.dImpVolBuyFO = pMarketData->dImpVolBuyFO;
        sMktData.dImpVolSellCM = pMarketData->dImpVolSellCM;
        sMktData.dImpVolSellFO = pMarketData->dImpVolSellFO;
        sMktData.dOpnInterest = pMarketData->dOpnInterest;
        sMktData.lLastTradeQty = pMarketData->lLastTradeQty;

        // The 52-week high and low are taken from the native fields as they are, with no rounding.
        sMktData.lYearlyHigh = pMarketData->lHigh_52_Wk;
        sMktData.lYearlyLow = pMarketData->lLow_52_Wk;

        // Feed time is the last argument, after the 52-week values, while trade time comes third;
        // a change to GetMarketData's signature must keep these positions.
        CNest.GetClientObject().GetMarketData(sMktData.Str_ExchSeg, sMktData.Str_Symbol, sMktData.Str_TradeTime, sMktData.dOpenPrice, sMktData.dHighPrice, sMktData.dLowPrice, sMktData.dClosePrice, sMktData.dTradePrice, sMktData.dPrevClose, sMktData.dLowPriceRange, sMktData.dHighPriceRange, sMktData.dAvgPrice, sMktData.lTradeVolume, sMktData.lTotBuyQuan, sMktData.lTotSellQuan, sMktData.dImpVolCM, sMktData.dImpVolFO, sMktData.dImpVolBuyCM, sMktData.dImpVolBuyFO, sMktData.dImpVolSellCM, sMktData.dImpVolSellFO, sMktData.dOpnInterest, sMktData.lLastTradeQty, sMktData.lYearlyHigh, sMktData.lYearlyLow, sMktData.Str_ExchFeedTime);
        return 1;
    }

    /// <summary>
    /// Handles one position row, between OnPositionsStart and OnPositionsEnd: eight numeric fields
    /// and five strings are copied and forwarded to GetAllPositions.
    /// </summary>
    internal static unsafe int OnPositionData(CNestCallBacks* t, sPosData* pPostData)
    {
        sPosDataResp sPositions = new sPosDataResp();

        // Today's buy and sell quantities and amounts are copied into the d-prefixed fields from
        // the native uc-prefixed ones as they stand.
        sPositions.dBuyQty = pPostData->ucBuyQuantity;
        sPositions.dSellQty = pPostData->ucSellQuantity;
        sPositions.dBuyAmount = pPostData->ucBuyAmount;
        sPositions.dSellAmount = pPostData->ucSellAmount;
        // The _CF fields are the carry-forward counterparts of the four values above and are
        // passed separately, so the client sees both sets.
        sPositions.dCfBuyQty = pPostData->ucBuyQuantity_CF;
        sPositions.dCfSellQty = pPostData->ucSellQuantity_CF;
        sPositions.dCfBuyAmount = pPostData->ucBuyAmount_CF;
        sPositions.dCfSellAmount = pPostData->d_SellAmount_CF;

        sPositions.Str_AccId = new string(pPostData->uc_AccountId);
        sPositions.Str_ExchSeg = new string(pPostData->uc_ExchangeSegment);
        sPositions.Str_Product = new string(pPostData->uc_Product);
        sPositions.Str_Symbol = new string(pPostData->uc_Symbol);
        sPositions.Str_TrdSymbol = new string(pPostData->uc_TrdSymbol);

        // Strings go first in the order segment, symbol, account, product, trading symbol,
        // followed by the eight numbers.
        CNest.GetClientObject().GetAllPositions(sPositions.Str_ExchSeg, sPositions.Str_Symbol, sPositions.Str_AccId, sPositions.Str_Product, sPositions.Str_TrdSymbol, sPositions.dBuyQty, sPositions.dSellQty, sPositions.dBuyAmount, sPositions.dSellAmount, sPositions.dCfBuyQty, sPositions.dCfSellQty, sPositions.dCfBuyAmount, sPositions.dCfSellAmount);
        return 1;
    }

    /// <summary>
    /// Forwards the end of the positions stream to the client.
    /// </summary>
    internal static unsafe int OnPositionsEnd(CNestCallBacks* t)
    {
        CNest.GetClientObject().GetPositionsEnd();
        return 1;
    }

    /// <summary>
    /// Forwards the start of the positions stream to the client.
    /// </summary>
    internal static unsafe int OnPositionsStart(CNestCallBacks* t)
    {
        CNest.GetClientObject().GetPositionsStart();
        return 1;
    }

    /// <summary>
    /// Passes the two engine refresh times, internal and broadcast, to the client as strings,
    /// keeping that order.
    /// </summary>
    internal static unsafe int OnRefreshTime(CNestCallBacks* t, sbyte* acIntEngTime, sbyte* acBcastEngTime)
    {
        sRefreshTime sRefreshTime = new sRefreshTime();

        sRefreshTime.Str_IntRefreshTime = new string(acIntEngTime);
        sRefreshTime.Str_BcastRefreshTime = new string(acBcastEngTime);

        CNest.GetClientObject().GetRefreshTime(sRefreshTime.Str_IntRefreshTime, sRefreshTime.Str_BcastRefreshTime);
        return 1;
    }

    /// <summary>
    /// Wraps a login reply: the status code is passed on unchanged and the four text pointers are
    /// read as zero-terminated strings, then all five values go to LoginResponse in the native
    /// parameter order.
    /// </summary>
    internal static unsafe int OnLoginResponse(CNestCallBacks* t, void* pClntData, sbyte* pText, short siLoginStatus, sbyte* pPasswordReset, sbyte* pDaysLeft, sbyte* pLoginTime)
    {
        sLoginResponse sLogin = new sLoginResponse();

        sLogin.siLoginStatus = siLoginStatus;
        sLogin.Str_DaysLeft = new string(pDaysLeft);
        sLogin.Str_PasswordReset = new string(pPasswordReset);
        sLogin.Str_Text = new string(pText);
        sLogin.Str_LoginTime = new string(pLoginTime);

        CNest.GetClientObject().LoginResponse(sLogin.Str_Text, sLogin.siLoginStatus, sLogin.Str_PasswordReset, sLogin.Str_DaysLeft, sLogin.Str_LoginTime);
        return 1;
    }

    /// <summary>
    /// Forwards only the logout status code; no strings are read for logout.
    /// </summary>
    internal static unsafe int OnLogoutResponse(CNestCallBacks* t, void* pClntData, short siLoginStatus)
    {
        CNest.GetClientObject().LogoutResponse(siLoginStatus);
        return 1;
    }

    /// <summary>
    /// Passes an exchange's market status and its text to the client; the native exchange text is
    /// stored as the segment field.
    /// </summary>
    internal static unsafe int OnMarketStatus(CNestCallBacks* t, sbyte* pExchange, sbyte* pMktStatus, sbyte* pText)
    {
        sMktStatus sMktStatus = new sMktStatus();

        sMktStatus.Str_ExchSeg = new string(pExchange);
        sMktStatus.Str_MktStatus = new string(pMktStatus);
        sMktStatus.Str_Text = new string(pText);

        CNest.GetClientObject().MarketStatusNotify(sMktStatus.Str_ExchSeg, sMktStatus.Str_MktStatus, sMktStatus.Str_Text);
        return 1;
    }

    /// <summary>
    /// Handles an update for a multi-leg order. Legs 2 and 3 are read from pMultiLegUpdate, while
    /// the base order, which acts as leg 1, and every shared order field are read from
    /// pOrderUpdate. Everything goes to MultiLegOrderUpdate as one flat argument list.
    /// </summary>
    internal static unsafe int OnMultiLegOrderUpdate(CNestCallBacks* t, sOrderUpdate* pOrderUpdate, sMultiLegUpdate* pMultiLegUpdate)
    {
        sMLOrdRespParams sMLOrdResp = new sMLOrdRespParams();

        // Leg 3 and leg 2 each carry average price, filled, unfilled and disclosed sizes, price,
        // quantity, transaction type, trading symbol and token.
        sMLOrdResp.dAvgPrice_Leg3 = pMultiLegUpdate->dAvgPrice_Leg3;
        sMLOrdResp.lFilledShares_Leg3 = pMultiLegUpdate->lFilledShares_Leg3;
        sMLOrdResp.lUnfilledSize_Leg3 = pMultiLegUpdate->lUnfilledSize_Leg3;
        sMLOrdResp.lDisclosedQty_Leg3 = pMultiLegUpdate->lDisclosedQty_Leg3;
        sMLOrdResp.dPrice_Leg3 = pMultiLegUpdate->dPrice_Leg3;
        sMLOrdResp.lQuantity_Leg3 = pMultiLegUpdate->lQuantity_Leg3;
        sMLOrdResp.Str_TransType_Leg3 = new string(pMultiLegUpdate->utTransType_Leg3);
        sMLOrdResp.Str_TrdSymbol_Leg3 = new string(pMultiLegUpdate->utTrdSymbol_Leg3);
        sMLOrdResp.Str_Token_Leg3 = new string(pMultiLegUpdate->utToken_Leg3);

        sMLOrdResp.dAvgPrice_Leg2 = pMultiLegUpdate->dAvgPrice_Leg2;
        sMLOrdResp.lFilledShares_Leg2 = pMultiLegUpdate->lFilledShares_Leg2;
        sMLOrdResp.lDisclosedQty_Leg2 = pMultiLegUpdate->lDisclosedQty_Leg2;
        sMLOrdResp.lUnfilledSize_Leg2 = pMultiLegUpdate->lUnfilledSize_Leg2;
        sMLOrdResp.dPrice_Leg2 = pMultiLegUpdate->dPrice_Leg2;
        sMLOrdResp.lQuantity_Leg2 = pMultiLegUpdate->lQuantity_Leg2;
        sMLOrdResp.Str_TransType_Leg2 = new string(pMultiLegUpdate->utTransType_Leg2);
        sMLOrdResp.Str_TrdSymbol_Leg2 = new string(pMultiLegUpdate->utTrdSymbol_Leg2);
        sMLOrdResp.Str_Token_Leg2 = new string(pMultiLegUpdate->utToken_Leg2);

        // sOrderUpdate names the base-order parameters held inside sMLOrdResp; the fields below
        // are written through it and the call at the end reads them back through the same
        // variable.
        sOrdRespParams sOrderUpdate = sMLOrdResp.sOrdRespParams;

        // =======Order Update Specific Infos ======
        sOrderUpdate.dAvgPrice = pOrderUpdate->dAvgPrice;
        sOrderUpdate.dPrice = pOrderUpdate->dPrice;
        sOrderUpdate.dTriggerPrice = pOrderUpdate->dTriggerPrice;
        sOrderUpdate.dTriggerPrice = pOrderUpdate->dTriggerPrice;
        sOrderUpdate.lUnfilledSize = pOrderUpdate->lUnfilledSize;
        sOrderUpdate.lDisclosedQty = pOrderUpdate->lDisclosedQty;
        sOrderUpdate.lFilledShares = pOrderUpdate->lFilledShares;
        sOrderUpdate.lQuantity = pOrderUpdate->lQuantity;
        sOrderUpdate.lCancelledSize = pOrderUpdate->lCancelledSize;

        // Ids, timestamps, status, product, rejection and similar descriptive fields of the order
        // are converted to managed strings one by one.
        sOrderUpdate.Str_AccountId = new string(pOrderUpdate->utAccountId);
        sOrderUpdate.Str_CustomerFirm = new string(pOrderUpdate->utCustomerFirm);
        sOrderUpdate.Str_ExchOrdId = new string(pOrderUpdate->utExchOrderId);
        sOrderUpdate.Str_ExchOrdUpdateTime = new string(pOrderUpdate->utExchOrderUpdateTime);
        sOrderUpdate.Str_ExchSeg = new string(pOrderUpdate->utExchSegment);
        sOrderUpdate.Str_ExchTime = new string(pOrderUpdate->utExchTime);
        sOrderUpdate.Str_GuiOrdId = new string(pOrderUpdate->utGUIOrderID);
        sOrderUpdate.Str_GuiOrgOrdId = new string(pOrderUpdate->utOriGUIOrderID);
        sOrderUpdate.Str_NestOrdNum = new string(pOrderUpdate->utNestOrderNumber);
        sOrderUpdate.Str_NestUpdateTime = new string(pOrderUpdate->utNestUpdateTime);
        sOrderUpdate.Str_OrdDuration = new string(pOrderUpdate->utOrdDuration);
        sOrderUpdate.Str_OrderType = new string(pOrderUpdate->utOrderType);
        sOrderUpdate.Str_OrdStatus = new string(pOrderUpdate->utOrderStatus);
        sOrderUpdate.Str_PCode = new string(pOrderUpdate->utPCode);
        sOrderUpdate.Str_Product = new string(pOrderUpdate->utProduct);
        sOrderUpdate.Str_RejectionBy = new string(pOrderUpdate->utRejectedBy);
        sOrderUpdate.Str_ReqId = new string(pOrderUpdate->utRequestID);
        sOrderUpdate.Str_Status = new string(pOrderUpdate->utStatus);
        sOrderUpdate.Str_StrategyCode = new string(pOrderUpdate->utStrategyCode);
        sOrderUpdate.Str_Text = new string(pOrderUpdate->utText);
        sOrderUpdate.Str_TransType = new string(pOrderUpdate->utTransType);
        sOrderUpdate.Str_TrdSymbol = new string(pOrderUpdate->utTrdSymbol);
        sOrderUpdate.Str_WarehouseLoc = new string(pOrderUpdate->utWarehouseLoc);
        sOrderUpdate.Str_Token = new string(pOrderUpdate->utToken);

        // For each per-leg value the arguments come as a group in the order base leg, leg 2, leg
        // 3, for example disclosed quantity as sOrderUpdate.lDisclosedQty, then the Leg2 and Leg3
        // fields. Trigger price has no leg-2 or leg-3 counterpart.
        CNest.GetClientObject().MultiLegOrderUpdate(sOrderUpdate.Str_ExchSeg, sOrderUpdate.Str_AccountId, sOrderUpdate.Str_OrdDuration, sOrderUpdate.Str_CustomerFirm, sOrderUpdate.Str_Product, sOrderUpdate.Str_OrderType, sOrderUpdate.Str_StrategyCode, sOrderUpdate.Str_WarehouseLoc, sOrderUpdate.Str_TrdSymbol, sMLOrdResp.Str_TrdSymbol_Leg2, sMLOrdResp.Str_TrdSymbol_Leg3, sOrderUpdate.Str_TransType, sMLOrdResp.Str_TransType_Leg2, sMLOrdResp.Str_TransType_Leg3, sOrderUpdate.lDisclosedQty, sMLOrdResp.lDisclosedQty_Leg2, sMLOrdResp.lDisclosedQty_Leg3, sOrderUpdate.dTriggerPrice, sOrderUpdate.dAvgPrice, sMLOrdResp.dAvgPrice_Leg2, sMLOrdResp.dAvgPrice_Leg3, sOrderUpdate.Str_NestOrdNum, sOrderUpdate.Str_ExchOrdId, sOrderUpdate.Str_ReqId, sOrderUpdate.lFilledShares, sMLOrdResp.lFilledShares_Leg2, sMLOrdResp.lFilledShares_Leg3, sOrderUpdate.lUnfilledSize, sMLOrdResp.lUnfilledSize_Leg2, sMLOrdResp.lUnfilledSize_Leg3, sOrderUpdate.Str_Status, sOrderUpdate.Str_OrdStatus, sOrderUpdate.Str_NestUpdateTime, sOrderUpdate.Str_ExchTime, sOrderUpdate.Str_ExchOrdUpdateTime, sOrderUpdate.Str_Text, sOrderUpdate.Str_GuiOrdId, sOrderUpdate.Str_GuiOrgOrdId, sOrderUpdate.Str_PCode, sOrderUpdate.Str_RejectionBy, sOrderUpdate.dPrice, sMLOrdResp.dPrice_Leg2, sMLOrdResp.dPrice_Leg3, sOrderUpdate.lQuantity, sMLOrdResp.lQuantity_Leg2, sMLOrdResp.lQuantity_Leg3, sOrderUpdate.Str_Token, sMLOrdResp.Str_Token_Leg2, sMLOrdResp.Str_Token_Leg3);
        return 1;
    }

    /// <summary>
    /// Handles a depth snapshot: six native arrays give five levels each of ask and bid price, size
    /// and order count. These are copied into an sBook and expanded into 30 numeric arguments for
    /// OrderBookSnapQuote.
    /// </summary>
    internal static unsafe int OnOrderBookSnapQuote(CNestCallBacks* t, sbyte* pSymbol, sbyte* pExchange, sbyte* pExchTimeStamp, double* adAskPrice, double* adBidPrice, int* alAskSize, int* alBidSize, int* alAskNumOfOrders, int* alBidNumOfOrders)
    {
        // All six depth arrays must be non-null before any of them is indexed; the three text
        // pointers are not part of this check.
        if ((adAskPrice != null) && (alAskSize != null) && (alAskNumOfOrders != null) && (adBidPrice != null) && (alBidSize != null) && (alBidNumOfOrders != null))
        {
            sBook sBook = new sBook();

            // The depth is fixed at five levels, so each native array must hold at least five
            // elements or the loop reads past its end.
            sBook.dAskPrice = new double[5];
            sBook.lAskSize = new int[5];
            sBook.lAskQuan = new int[5];

            sBook.dBidPrice = new double[5];
            sBook.lBidSize = new int[5];
            sBook.lBidQuan = new int[5];

            int iLoopCount = 0;

            // Level i of every array goes into the same index i. For example, adBidPrice[2]
            // becomes dBidPrice[2], which is the third bid-price argument in the call below.
            for (iLoopCount = 0; iLoopCount < 5; iLoopCount++)
            {
                sBook.dAskPrice[iLoopCount] = adAskPrice[iLoopCount];
                sBook.lAskSize[iLoopCount] = alAskSize[iLoopCount];
                // lAskQuan and lBidQuan receive the number of orders at each level, not a
                // quantity; sizes go into lAskSize and lBidSize.
                sBook.lAskQuan[iLoopCount] = alAskNumOfOrders[iLoopCount];

                sBook.dBidPrice[iLoopCount] = adBidPrice[iLoopCount];
                sBook.lBidSize[iLoopCount] = alBidSize[iLoopCount];
                sBook.lBidQuan[iLoopCount] = alBidNumOfOrders[iLoopCount];
            }

            sBook.Str_Symbol = new string(pSymbol);
            sBook.Str_ExchTimeStamp = new string(pExchTimeStamp);
            sBook.Str_Exchange = new string(pExchange);

            // The arguments are grouped by kind rather than by level: the five ask prices, the
            // five bid prices, then ask sizes, bid sizes, ask order counts and bid order counts.
            CNest.GetClientObject().OrderBookSnapQuote(sBook.Str_Exchange, sBook.Str_Symbol, sBook.Str_ExchTimeStamp, sBook.dAskPrice[0], sBook.dAskPrice[1], sBook.dAskPrice[2], sBook.dAskPrice[3], sBook.dAskPrice[4], sBook.dBidPrice[0], sBook.dBidPrice[1], sBook.dBidPrice[2], sBook.dBidPrice[3], sBook.dBidPrice[4], sBook.lAskSize[0], sBook.lAskSize[1], sBook.lAskSize[2], sBook.lAskSize[3], sBook.lAskSize[4], sBook.lBidSize[0], sBook.lBidSize[1], sBook.lBidSize[2], sBook.lBidSize[3], sBook.lBidSize[4], sBook.lAskQuan[0], sBook.lAskQuan[1], sBook.lAskQuan[2], sBook.lAskQuan[3], sBook.lAskQuan[4], sBook.lBidQuan[0], sBook.lBidQuan[1], sBook.lBidQuan[2], sBook.lBidQuan[3], sBook.lBidQuan[4]);
            return 1;
        }
        else
        {
            // With any depth array missing, nothing is forwarded and 0 is returned instead of 1.
            return 0;
        }
    }

    /// <summary>
    /// Handles one order history entry, between OnOrderHistoryStart and OnOrderHistoryEnd. It fills
    /// a three-level response (sOrdHistoryResp containing sMLOrdRespParams containing
    /// sOrdRespParams) from one native struct, whose MultiLegUpdate member holds the leg-2 and
    /// leg-3 values, then calls OrderHistory.
    /// </summary>
    internal static unsafe int OnOrderHistory(CNestCallBacks* t, void* pClntData, sOrderHistory* pOrderHistory)
    {
        sOrdHistoryResp sOrderHistory = new sOrdHistoryResp();
        sMLOrdRespParams sMLOrdResp = sOrderHistory.sMLOrdRespParams;
        // sMLOrdResp and sOrderUpdate name the nested levels so the fields can be written at the
        // level the OrderHistory call reads them from.
        sOrdRespParams sOrderUpdate = sMLOrdResp.sOrdRespParams;
        sOrderUpdate.dTriggerPrice = pOrderHistory->dTriggerPrice;
        sOrderUpdate.dAvgPrice = pOrderHistory->dAvgPrice;
        sOrderUpdate.dPrice = pOrderHistory->dPrice;
        sOrderUpdate.lUnfilledSize = pOrderHistory->lUnfilledSize;
        sMLOrdResp.sOrdRespParams.lFilledShares = pOrderHistory->lFilledShares;
        sMLOrdResp.sOrdRespParams.lDisclosedQty = pOrderHistory->lDisclosedQty;

        // Quantity and price are stored on the history response itself for every leg, including
        // legs 2 and 3, while average price and filled, unfilled and disclosed sizes per leg go
        // into sMLOrdResp.
        sOrderHistory.lQuantity = pOrderHistory->lQuantity;

        sMLOrdResp.dAvgPrice_Leg3 = pOrderHistory->MultiLegUpdate.dAvgPrice_Leg3;
        sOrderHistory.dPrice_Leg3 = pOrderHistory->MultiLegUpdate.dPrice_Leg3;
        sMLOrdResp.lUnfilledSize_Leg3 = pOrderHistory->MultiLegUpdate.lUnfilledSize_Leg3;
        sMLOrdResp.lDisclosedQty_Leg3 = pOrderHistory->MultiLegUpdate.lDisclosedQty_Leg3;
        sMLOrdResp.lFilledShares_Leg3 = pOrderHistory->MultiLegUpdate.lFilledShares_Leg3;
        sOrderHistory.lQuantity_Leg3 = pOrderHistory->MultiLegUpdate.lQuantity_Leg3;

        sMLOrdResp.Str_TransType_Leg3 = new string(pOrderHistory->MultiLegUpdate.utTransType_Leg3);
        sMLOrdResp.Str_TrdSymbol_Leg3 = new string(pOrderHistory->MultiLegUpdate.utTrdSymbol_Leg3);

        sMLOrdResp.dAvgPrice_Leg2 = pOrderHistory->MultiLegUpdate.dAvgPrice_Leg2;
        sOrderHistory.dPrice_Leg2 = pOrderHistory->MultiLegUpdate.dPrice_Leg2;
        sMLOrdResp.lUnfilledSize_Leg2 = pOrderHistory->MultiLegUpdate.lUnfilledSize_Leg2;
        sMLOrdResp.lFilledShares_Leg2 = pOrderHistory->MultiLegUpdate.lFilledShares_Leg2;
        sMLOrdResp.lDisclosedQty_Leg2 = pOrderHistory->MultiLegUpdate.lDisclosedQty_Leg2;
        sOrderHistory.lQuantity_Leg2 = pOrderHistory->MultiLegUpdate.lQuantity_Leg2;

        sMLOrdResp.Str_TransType_Leg2 = new string(pOrderHistory->MultiLegUpdate.utTransType_Leg2);
        sMLOrdResp.Str_TrdSymbol_Leg2 = new string(pOrderHistory->MultiLegUpdate.utTrdSymbol_Leg2);

        // Fill id, fill time and symbol exist only on history entries and are stored on the
        // history response, not in the order parameters.
        sOrderHistory.Str_FillId = new string(pOrderHistory->utFillId);
        sOrderHistory.Str_FillTime = new string(pOrderHistory->utFillTime);
        sOrderHistory.Str_Symbol = new string(pOrderHistory->utSymbol);
        sMLOrdResp.sOrdRespParams.Str_AccountId = new string(pOrderHistory->utAccountId);
        sMLOrdResp.sOrdRespParams.Str_CustomerFirm = new string(pOrderHistory->utCustomerFirm);
        sMLOrdResp.sOrdRespParams.Str_ExchOrdId = new string(pOrderHistory->utExchOrderId);
        sMLOrdResp.sOrdRespParams.Str_ExchOrdUpdateTime = new string(pOrderHistory->utExchOrderUpdateTime);
        sMLOrdResp.sOrdRespParams.Str_ExchSeg = new string(pOrderHistory->utExchSegment);
        sMLOrdResp.sOrdRespParams.Str_ExchTime = new string(pOrderHistory->utExchTime);
        sMLOrdResp.sOrdRespParams.Str_GuiOrdId = new string(pOrderHistory->utGUIOrderID);
        sMLOrdResp.sOrdRespParams.Str_GuiOrgOrdId = new string(pOrderHistory->utOriGUIOrderID);
        sMLOrdResp.sOrdRespParams.Str_NestOrdNum = new string(pOrderHistory->utNestOrderNumber);
        sMLOrdResp.sOrdRespParams.Str_NestUpdateTime = new string(pOrderHistory->utNestUpdateTime);
        sMLOrdResp.sOrdRespParams.Str_OrdDuration = new string(pOrderHistory->utOrdDuration);
        sMLOrdResp.sOrdRespParams.Str_OrderType = new string(pOrderHistory->utOrderType);
        sMLOrdResp.sOrdRespParams.Str_OrdStatus = new string(pOrderHistory->utOrderStatus);
        sMLOrdResp.sOrdRespParams.Str_PCode = new string(pOrderHistory->utPCode);
        sMLOrdResp.sOrdRespParams.Str_Product = new string(pOrderHistory->utProduct);
        sMLOrdResp.sOrdRespParams.Str_RejectionBy = new string(pOrderHistory->utRejectedBy);
        sMLOrdResp.sOrdRespParams.Str_ReqId = new string(pOrderHistory->utRequestID);
        sMLOrdResp.sOrdRespParams.Str_Status = new string(pOrderHistory->utStatus);
        sMLOrdResp.sOrdRespParams.Str_StrategyCode = new string(pOrderHistory->utStrategyCode);
        sMLOrdResp.sOrdRespParams.Str_Text = new string(pOrderHistory->utText);
        sMLOrdResp.sOrdRespParams.Str_TransType = new string(pOrderHistory->utTransType);
        sMLOrdResp.sOrdRespParams.Str_TrdSymbol = new string(pOrderHistory->utTrdSymbol);
        sMLOrdResp.sOrdRespParams.Str_WarehouseLoc = new string(pOrderHistory->utWarehouseLoc);
        sMLOrdResp.sOrdRespParams.Str_WarehouseLoc = new string(pOrderHistory->utWarehouseLoc);
        sMLOrdResp.sOrdRespParams.Str_WarehouseLoc = new string(pOrderHistory->utWarehouseLoc);
        // Basket, wave, line, strategy, trigger-sequence, user, generation-type and GTD-validity
        // fields appear only in history and have no counterpart in OnMultiLegOrderUpdate.
        sMLOrdResp.sOrdRespParams.Str_BasketId = new string(pOrderHistory->utBasketID);
        sMLOrdResp.sOrdRespParams.Str_WaveId = new string(pOrderHistory->utWaveID);
        sMLOrdResp.sOrdRespParams.Str_LineId = new string(pOrderHistory->utLineID);
        sMLOrdResp.sOrdRespParams.Str_StrategyId = new string(pOrderHistory->utStrategyID);
        sMLOrdResp.sOrdRespParams.Str_StrTrgSeqNo = new string(pOrderHistory->utStrTriggerSeqNo);
        sMLOrdResp.sOrdRespParams.Str_User = new string(pOrderHistory->utUser);
        sMLOrdResp.sOrdRespParams.Str_OrderGenType = new string(pOrderHistory->utOrderGenType);
        sMLOrdResp.sOrdRespParams.Str_SyomOrderId = new string(pOrderHistory->utSyomOrderId);
        sMLOrdResp.sOrdRespParams.Str_GTDValidity = new string(pOrderHistory->Str_GTDValidity);
        sMLOrdResp.sOrdRespParams.Str_StrategyCategory = new string(pOrderHistory->Str_StrategyCategory);
        sMLOrdResp.sOrdRespParams.Str_PanNo = new string(pOrderHistory->utPanNo);

        CNestResp clientObject = CNest.GetClientObject();
        // sOrderUpdate is loaded again from sMLOrdResp.sOrdRespParams just before the call, so the
        // order fields it passes are the ones in the nested object that the assignments above
        // wrote through sMLOrdResp.sOrdRespParams.
        sOrderUpdate = sMLOrdResp.sOrdRespParams;
        // The argument list, 60 values, puts prices first, then ids and fills, then text fields,
        // then per-leg quantities and trigger price, and ends with the history-only fields. Base,
        // leg 2 and leg 3 values stay adjacent wherever legs apply.
        clientObject.OrderHistory(sOrderUpdate.dAvgPrice, sMLOrdResp.dAvgPrice_Leg2, sMLOrdResp.dAvgPrice_Leg3, sOrderUpdate.dPrice, sOrderHistory.dPrice_Leg2, sOrderHistory.dPrice_Leg3, sOrderUpdate.Str_NestOrdNum, sOrderUpdate.Str_ExchOrdId, sOrderUpdate.Str_ReqId, sOrderUpdate.lFilledShares, sMLOrdResp.lFilledShares_Leg2, sMLOrdResp.lFilledShares_Leg3, sOrderUpdate.lUnfilledSize, sMLOrdResp.lUnfilledSize_Leg2, sMLOrdResp.lUnfilledSize_Leg3, sOrderUpdate.Str_Status, sOrderUpdate.Str_OrdStatus, sOrderUpdate.Str_NestUpdateTime, sOrderUpdate.Str_ExchTime, sOrderUpdate.Str_ExchOrdUpdateTime, sOrderUpdate.Str_Text, sOrderUpdate.Str_GuiOrdId, sOrderUpdate.Str_GuiOrgOrdId, sOrderUpdate.Str_StrategyCode, sOrderUpdate.Str_WarehouseLoc, sOrderUpdate.Str_AccountId, sOrderUpdate.Str_CustomerFirm, sOrderUpdate.Str_ExchSeg, sOrderUpdate.Str_OrderType, sOrderUpdate.Str_OrdDuration, sOrderUpdate.Str_Product, sOrderUpdate.Str_TransType, sMLOrdResp.Str_TransType_Leg2, sMLOrdResp.Str_TransType_Leg3, sOrderUpdate.Str_TrdSymbol, sMLOrdResp.Str_TrdSymbol_Leg2, sMLOrdResp.Str_TrdSymbol_Leg3, sOrderHistory.lQuantity, sOrderHistory.lQuantity_Leg2, sOrderHistory.lQuantity_Leg3, sOrderUpdate.lDisclosedQty, sMLOrdResp.lDisclosedQty_Leg2, sMLOrdResp.lDisclosedQty_Leg3, sOrderUpdate.dTriggerPrice, sOrderHistory.Str_FillId, sOrderHistory.Str_Symbol, sOrderHistory.Str_FillTime, sOrderUpdate.Str_PCode, sOrderUpdate.Str_RejectionBy, sOrderUpdate.Str_BasketId, sOrderUpdate.Str_WaveId, sOrderUpdate.Str_LineId, sOrderUpdate.Str_StrategyId, sOrderUpdate.Str_StrTrgSeqNo, sOrderUpdate.Str_User, sOrderUpdate.Str_OrderGenType, sOrderUpdate.Str_SyomOrderId, sOrderUpdate.Str_GTDValidity, sOrderUpdate.Str_StrategyCategory, sOrderUpdate.Str_PanNo);
        return 1;
    }

    /// <summary>
    /// Forwards the end of an order history stream to the client.
    /// </summary>
    internal static unsafe int OnOrderHistoryEnd(CNestCallBacks* t, void* pClntData)
    {
        CNest.GetClientObject().OrderHistoryEnd();
        return 1;
    }

    /// <summary>
    /// Forwards the start of an order history stream to the client.
    /// </summary>
    internal static unsafe int OnOrderHistoryStart(CNestCallBacks* t, void* pClntData)
    {
        CNest.GetClientObject().OrderHistoryStart();
        return 1;
    }
}
