partial class Module1
{


    //---------------------------------------------------------------------------
    // int OrderUpdate(sOrderUpdate * pOrderUpdate)
    // 
    // Purpose:
    //        A call back function. Gets triggered on order placement, Modification, close and Cancel to send 
    //        the order status and related order data

    // Input:       CNestCallBacks* t, 
    //            sOrderUpdate * pOrderUpdate

    // Return:        int, always 1

    //------------------------------------------------------------------------
    internal static unsafe int OnOrderUpdate(Nest.CNestCallBacks* t, NestSpace.sOrderUpdate* pOrderUpdate)
    {
        // Builds a managed copy of one native order record and then forwards it. Every number and
        // every character buffer is read here while pOrderUpdate is still valid, so the client
        // receives only managed values and nothing that points back into native memory.
        // pOrderUpdate must point to a fully filled sOrderUpdate for the whole call.
        Nest.sOrdRespParams oOrderUpdateParams = new Nest.sOrdRespParams();
        // Prices, quantities and the market protection value are copied as they are, with no
        // conversion or checks. A zero or negative quantity passes through unchanged, so any range
        // checks have to happen in the client.
        oOrderUpdateParams.dAvgPrice = (*pOrderUpdate).dAvgPrice;
        oOrderUpdateParams.dPrice = (*pOrderUpdate).dPrice;
        oOrderUpdateParams.dTriggerPrice = (*pOrderUpdate).dTriggerPrice;
        oOrderUpdateParams.lUnfilledSize = (*pOrderUpdate).lUnfilledSize;
        oOrderUpdateParams.lDisclosedQty = (*pOrderUpdate).lDisclosedQty;
        oOrderUpdateParams.lFilledShares = (*pOrderUpdate).lFilledShares;
        oOrderUpdateParams.lQuanToFill = (*pOrderUpdate).lQuanToFill;
        oOrderUpdateParams.lCancelledSize = (*pOrderUpdate).lCancelledSize;
        oOrderUpdateParams.iMktProtectionPrice = (*pOrderUpdate).iMktProtectionPrice;
        // Each text field goes through the string(sbyte*) constructor, which reads bytes up to the
        // first zero byte and builds a new managed string. For example, a buffer holding A, B, C,
        // 0 and then leftover bytes gives "ABC". A buffer whose first byte is zero gives an empty
        // string, not null.
        oOrderUpdateParams.Str_AccountId = new string((sbyte*)(pOrderUpdate)->AccountId);
        oOrderUpdateParams.Str_CustomerFirm = new string((sbyte*)(pOrderUpdate)->CustomerFirm);
        oOrderUpdateParams.Str_ExchOrdId = new string((sbyte*)(pOrderUpdate)->ExchOrdId);
        oOrderUpdateParams.Str_ExchOrdUpdateTime = new string((sbyte*)(pOrderUpdate)->ExchOrdUpdateTime);
        oOrderUpdateParams.Str_ExchSeg = new string((sbyte*)(pOrderUpdate)->ExchSeg);
        oOrderUpdateParams.Str_ExchTime = new string((sbyte*)(pOrderUpdate)->ExchTime);
        oOrderUpdateParams.Str_GuiOrdId = new string((sbyte*)(pOrderUpdate)->GuiOrdId);
        oOrderUpdateParams.Str_GuiOrgOrdId = new string((sbyte*)(pOrderUpdate)->GuiOrgOrdId);
        oOrderUpdateParams.Str_NestOrdNum = new string((sbyte*)(pOrderUpdate)->NestOrdNum);
        oOrderUpdateParams.Str_NestUpdateTime = new string((sbyte*)(pOrderUpdate)->NestUpdateTime);
        oOrderUpdateParams.Str_OrdDuration = new string((sbyte*)(pOrderUpdate)->OrdDuration);
        oOrderUpdateParams.Str_OrderType = new string((sbyte*)(pOrderUpdate)->OrderType);
        oOrderUpdateParams.Str_OrdStatus = new string((sbyte*)(pOrderUpdate)->OrdStatus);
        oOrderUpdateParams.Str_PCode = new string((sbyte*)(pOrderUpdate)->PCode);
        oOrderUpdateParams.Str_Product = new string((sbyte*)(pOrderUpdate)->Product);
        oOrderUpdateParams.Str_RejectionBy = new string((sbyte*)(pOrderUpdate)->RejectionBy);
        oOrderUpdateParams.Str_ReqId = new string((sbyte*)(pOrderUpdate)->ReqId);
        oOrderUpdateParams.Str_Status = new string((sbyte*)(pOrderUpdate)->Status);
        oOrderUpdateParams.Str_StrategyCode = new string((sbyte*)(pOrderUpdate)->StrategyCode);
        oOrderUpdateParams.Str_Text = new string((sbyte*)(pOrderUpdate)->Text);
        oOrderUpdateParams.Str_TransType = new string((sbyte*)(pOrderUpdate)->TransType);
        oOrderUpdateParams.Str_TrdSymbol = new string((sbyte*)(pOrderUpdate)->TrdSymbol);
        oOrderUpdateParams.Str_WarehouseLoc = new string((sbyte*)(pOrderUpdate)->WarehouseLoc);
        // The native fields Basket, wave and Line map to Str_BasketId, Str_WaveId and Str_LineId.
        // The fill and order history callbacks use the same mapping, so a change here usually
        // needs the same change in those two methods.
        oOrderUpdateParams.Str_BasketId = new string((sbyte*)(pOrderUpdate)->Basket);
        oOrderUpdateParams.Str_WaveId = new string((sbyte*)(pOrderUpdate)->wave);
        oOrderUpdateParams.Str_LineId = new string((sbyte*)(pOrderUpdate)->Line);
        oOrderUpdateParams.Str_Token = new string((sbyte*)(pOrderUpdate)->Token);
        oOrderUpdateParams.Str_StrategyId = new string((sbyte*)(pOrderUpdate)->StrategyId);
        // StrTrgSeqNo, SyomOrderId and LoginSrc are copied as text only. Nothing in this method
        // reads their contents or depends on them.
        oOrderUpdateParams.Str_StrTrgSeqNo = new string((sbyte*)(pOrderUpdate)->StrTrgSeqNo);
        oOrderUpdateParams.Str_SyomOrderId = new string((sbyte*)(pOrderUpdate)->SyomOrderId);
        oOrderUpdateParams.Str_LoginSrc = new string((sbyte*)(pOrderUpdate)->LoginSrc);
        oOrderUpdateParams.Str_GTDValidity = new string((sbyte*)(pOrderUpdate)->GTDValidity);
        oOrderUpdateParams.Str_PlacedBy = new string((sbyte*)(pOrderUpdate)->PlacedBy);
        oOrderUpdateParams.Str_ModifiedBy = new string((sbyte*)(pOrderUpdate)->ModifiedBy);
        oOrderUpdateParams.Str_User = new string((sbyte*)(pOrderUpdate)->User);
        oOrderUpdateParams.Str_StrategyCategory = new string((sbyte*)(pOrderUpdate)->StrategyCategory);
        // PanNo is the last field copied, and it is also the last argument of the client call
        // below. When new fields are added to the end of the native record, they are added to the
        // end of both lists.
        oOrderUpdateParams.Str_PanNo = new string((sbyte*)(pOrderUpdate)->PanNo);

        // The arguments are positional, and their order is not the order in which the fields were
        // filled above. It must match the parameter order of the client's OrderUpdate exactly.
        // Most arguments are strings and several numeric ones share a type, so swapping two of
        // them still compiles and delivers a value under the wrong name. Check the client
        // signature whenever fields are added or reordered.
        Nest.CNest.GetClientObject().OrderUpdate(oOrderUpdateParams.Str_ExchSeg, oOrderUpdateParams.Str_AccountId, oOrderUpdateParams.Str_OrdDuration, oOrderUpdateParams.Str_CustomerFirm, oOrderUpdateParams.Str_Product, oOrderUpdateParams.Str_OrderType, oOrderUpdateParams.Str_TrdSymbol, oOrderUpdateParams.Str_TransType, oOrderUpdateParams.lDisclosedQty, oOrderUpdateParams.dTriggerPrice, oOrderUpdateParams.dAvgPrice, oOrderUpdateParams.dPrice, oOrderUpdateParams.Str_NestOrdNum, oOrderUpdateParams.Str_ExchOrdId, oOrderUpdateParams.Str_ReqId, oOrderUpdateParams.lFilledShares, oOrderUpdateParams.lUnfilledSize, oOrderUpdateParams.Str_Status, oOrderUpdateParams.Str_OrdStatus, oOrderUpdateParams.Str_NestUpdateTime, oOrderUpdateParams.Str_ExchTime, oOrderUpdateParams.Str_ExchOrdUpdateTime, oOrderUpdateParams.Str_Text, oOrderUpdateParams.Str_StrategyCode, oOrderUpdateParams.Str_WarehouseLoc, oOrderUpdateParams.Str_GuiOrdId, oOrderUpdateParams.Str_GuiOrgOrdId, oOrderUpdateParams.Str_PCode, oOrderUpdateParams.Str_RejectionBy, oOrderUpdateParams.lQuanToFill, oOrderUpdateParams.Str_BasketId, oOrderUpdateParams.Str_WaveId, oOrderUpdateParams.Str_LineId, oOrderUpdateParams.Str_Token, oOrderUpdateParams.lCancelledSize, oOrderUpdateParams.Str_StrategyId, oOrderUpdateParams.Str_StrTrgSeqNo, oOrderUpdateParams.iMktProtectionPrice, oOrderUpdateParams.Str_SyomOrderId, oOrderUpdateParams.Str_LoginSrc, oOrderUpdateParams.Str_GTDValidity, oOrderUpdateParams.Str_PlacedBy, oOrderUpdateParams.Str_ModifiedBy, oOrderUpdateParams.Str_User, oOrderUpdateParams.Str_StrategyCategory, oOrderUpdateParams.Str_PanNo);

        // The return value does not depend on the record or on what the client did. An exception
        // from GetClientObject or from the client's OrderUpdate is not caught, so it leaves the
        // method before this return is reached.
        return 1;
    }

    //---------------------------------------------------------------------------
    // int TradeHistory(sFillReport * pFillReport)
    // 
    // Purpose:
    //            Called to send one fill details of each order placed by the user
    //
    // Input:     CNestCallBacks* t, 
    //        sFillReport * pFillReport
    //
    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnTradeHistory(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sFillReport* pFillReport)
    {
        // Follows the same pattern as OnOrderUpdate, for a single fill. The native fill report is
        // copied field by field into an sFillParams and then passed on as separate arguments, so
        // each call here forwards exactly one fill to the client.
        Nest.sFillParams oFillParams = new Nest.sFillParams();
        // dFillPrice, lFillSize and siFillLeg are copied unchanged. Nothing checks the size, the
        // price or the leg value before they reach the client.
        oFillParams.dFillPrice = (*pFillReport).dFillPrice;
        oFillParams.lFillSize = (*pFillReport).lFillSize;
        oFillParams.siFillLeg = (*pFillReport).siFillLeg;
        // FillId, FillDate and FillTime stay as text, exactly as the native buffers hold them. No
        // date parsing happens here, so the client sees whatever format the native side wrote.
        oFillParams.Str_FillId = new string((sbyte*)(pFillReport)->FillId);
        oFillParams.Str_ReportType = new string((sbyte*)(pFillReport)->ReportType);
        oFillParams.Str_AccountId = new string((sbyte*)(pFillReport)->AccountId);
        oFillParams.Str_CustomerFirm = new string((sbyte*)(pFillReport)->CustomerFirm);
        oFillParams.Str_ExchOrdId = new string((sbyte*)(pFillReport)->ExchOrdId);
        oFillParams.Str_ExchSeg = new string((sbyte*)(pFillReport)->ExchSeg);
        oFillParams.Str_ExchTime = new string((sbyte*)(pFillReport)->ExchTime);
        oFillParams.Str_FillDate = new string((sbyte*)(pFillReport)->FillDate);
        oFillParams.Str_FillStatus = new string((sbyte*)(pFillReport)->FillStatus);
        oFillParams.Str_FillTime = new string((sbyte*)(pFillReport)->FillTime);
        oFillParams.Str_FromAccId = new string((sbyte*)(pFillReport)->FromAccId);
        oFillParams.Str_GuiOrdId = new string((sbyte*)(pFillReport)->GuiOrdId);
        oFillParams.Str_GuiOrgOrdId = new string((sbyte*)(pFillReport)->GuiOrgOrdId);
        oFillParams.Str_NestOrdNum = new string((sbyte*)(pFillReport)->NestOrdNum);
        oFillParams.Str_Product = new string((sbyte*)(pFillReport)->Product);
        oFillParams.Str_Status = new string((sbyte*)(pFillReport)->Status);
        oFillParams.Str_StrategyCode = new string((sbyte*)(pFillReport)->StrategyCode);
        oFillParams.Str_Symbol = new string((sbyte*)(pFillReport)->Symbol);
        oFillParams.Str_TransType = new string((sbyte*)(pFillReport)->TransType);
        oFillParams.Str_TrdSymbol = new string((sbyte*)(pFillReport)->TrdSymbol);
        oFillParams.Str_WarehouseLoc = new string((sbyte*)(pFillReport)->WarehouseLoc);
        // Basket, wave and Line map to the BasketId, WaveId and LineId names, the same mapping
        // used in OnOrderUpdate and OnGetOrderHistoryFinalState.
        oFillParams.Str_BasketId = new string((sbyte*)(pFillReport)->Basket);
        oFillParams.Str_WaveId = new string((sbyte*)(pFillReport)->wave);
        oFillParams.Str_LineId = new string((sbyte*)(pFillReport)->Line);
        oFillParams.Str_PriceType = new string((sbyte*)(pFillReport)->PriceType);
        oFillParams.Str_User = new string((sbyte*)(pFillReport)->User);
        oFillParams.Str_OrderGenType = new string((sbyte*)(pFillReport)->OrderGenType);
        oFillParams.Str_SyomOrderId = new string((sbyte*)(pFillReport)->SyomOrderId);
        oFillParams.Str_StrategyId = new string((sbyte*)(pFillReport)->StrategyId);
        oFillParams.Str_StrategyCategory = new string((sbyte*)(pFillReport)->StrategyCategory);
        // PanNo is copied last here as well, and it is the last argument of the TradeHistory call.
        oFillParams.Str_PanNo = new string((sbyte*)(pFillReport)->PanNo);

        // The argument order is the contract with the client's TradeHistory: order number, fill
        // size and price come first, then identifiers, leg and the remaining text. It differs from
        // the assignment order above, so keep both lists in step when the structure changes.
        Nest.CNest.GetClientObject().TradeHistory(oFillParams.Str_NestOrdNum, oFillParams.lFillSize, oFillParams.dFillPrice, oFillParams.Str_FillId, oFillParams.Str_FillDate, oFillParams.Str_FillTime, oFillParams.Str_ExchOrdId, oFillParams.Str_GuiOrdId, oFillParams.Str_GuiOrgOrdId, oFillParams.siFillLeg, oFillParams.Str_TransType, oFillParams.Str_ReportType, oFillParams.Str_ExchSeg, oFillParams.Str_TrdSymbol, oFillParams.Str_StrategyCode, oFillParams.Str_WarehouseLoc, oFillParams.Str_Symbol, oFillParams.Str_Status, oFillParams.Str_Product, oFillParams.Str_AccountId, oFillParams.Str_CustomerFirm, oFillParams.Str_ExchTime, oFillParams.Str_FillStatus, oFillParams.Str_FromAccId, oFillParams.Str_BasketId, oFillParams.Str_WaveId, oFillParams.Str_LineId, oFillParams.Str_PriceType, oFillParams.Str_User, oFillParams.Str_OrderGenType, oFillParams.Str_SyomOrderId, oFillParams.Str_StrategyId, oFillParams.Str_StrategyCategory, oFillParams.Str_PanNo);
        // Returns 1 after the client call regardless of the fill's contents.
        return 1;
    }

    //---------------------------------------------------------------------------
    // int TradeHistoryEnd()
    //
    // Purpose:
    //        Notifies the client that the trade history has ended
    //
    // Input:      CNestCallBacks* t
    //
    // Return:     int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnTradeHistoryEnd(Nest.CNestCallBacks* t, void* pClntData)
    {
        // Only forwards the end notification and keeps no state in this class. The client itself
        // must track which fills arrived between OnTradeHistoryStart and this call.
        Nest.CNest.GetClientObject().TradeHistoryEnd();
        return 1;
    }

    //---------------------------------------------------------------------------
    // int TradeHistoryStart()
    // 
    // Purpose:
    //      Notifies the client that the trade history starts
    //
    // Input:         CNestCallBacks* t
    //
    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnTradeHistoryStart(Nest.CNestCallBacks* t, void* pClntData)
    {
        // Carries no data. The client gets a bare start signal, and the fills themselves arrive
        // through separate OnTradeHistory calls.
        Nest.CNest.GetClientObject().TradeHistoryStart();
        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetOrderHistoryFinalState(sOrderHistory * pOrderHistory)
    //
    // Purpose:
    //        Called to send one order at a time based on users request for order reports,
    //        including the second and third leg of multi leg orders

    // Input:         CNestCallBacks* t, 
    //             sOrderHistory * pOrderHistory

    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnGetOrderHistoryFinalState(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sOrderHistory* pOrderHistory)
    {
        // The order history response is spread over three holders: the outer sOrdHistoryResp, its
        // multi-leg part, and the general order part inside that. Each value below is written to
        // one of the three locals and later read from that same local in the final call. The
        // forwarded data is therefore the same whether the holders are copies or shared
        // references.
        Nest.sOrdHistoryResp oOrderHistoryParams = new Nest.sOrdHistoryResp();
        Nest.sMLOrdRespParams oMLOrderHistoryParams = oOrderHistoryParams.sMLOrdRespParams;
        Nest.sOrdRespParams oGeneralOrderHistoryParams = oMLOrderHistoryParams.sOrdRespParams;
        // First-leg trigger price, average price, limit price and sizes go into the general
        // holder. These are the same fields OnOrderUpdate fills for a live order.
        oGeneralOrderHistoryParams.dTriggerPrice = (*pOrderHistory).dTriggerPrice;
        oGeneralOrderHistoryParams.dAvgPrice = (*pOrderHistory).dAvgPrice;
        oGeneralOrderHistoryParams.dPrice = (*pOrderHistory).dPrice;
        oGeneralOrderHistoryParams.lUnfilledSize = (*pOrderHistory).lUnfilledSize;
        oGeneralOrderHistoryParams.lFilledShares = (*pOrderHistory).lFilledShares;
        oGeneralOrderHistoryParams.lDisclosedQty = (*pOrderHistory).lDisclosedQty;
        // The holders split the leg data unevenly. Quantities for all three legs, and the leg 2
        // and leg 3 limit prices, are stored on the outer holder. Average prices and filled,
        // unfilled and disclosed sizes for legs 2 and 3 go to the multi-leg holder. When adding a
        // leg field, choose a holder and read the value back from that same holder in the call
        // below.
        oOrderHistoryParams.lQuantity = (*pOrderHistory).lQuantity;
        oMLOrderHistoryParams.dAvgPrice_Leg2 = (*pOrderHistory).sMLOrdRespParams.dAvgPrice_Leg2;
        oOrderHistoryParams.dPrice_Leg2 = (*pOrderHistory).sMLOrdRespParams.dPrice_Leg2;
        oMLOrderHistoryParams.lUnfilledSize_Leg2 = (*pOrderHistory).sMLOrdRespParams.lUnfilledSize_Leg2;
        oMLOrderHistoryParams.lFilledShares_Leg2 = (*pOrderHistory).sMLOrdRespParams.lFilledShares_Leg2;
        oMLOrderHistoryParams.lDisclosedQty_Leg2 = (*pOrderHistory).sMLOrdRespParams.lDisclosedQty_Leg2;
        oOrderHistoryParams.lQuantity_Leg2 = (*pOrderHistory).sMLOrdRespParams.lQuantity_Leg2;

        // The leg 2 transaction type and trading symbol come from the nested native
        // sMLOrdRespParams. They are converted with the same zero-terminated read as the top-level
        // text fields.
        oMLOrderHistoryParams.Str_TransType_Leg2 = new string((sbyte*)(pOrderHistory)->sMLOrdRespParams.TransType_Leg2);
        oMLOrderHistoryParams.Str_TrdSymbol_Leg2 = new string((sbyte*)(pOrderHistory)->sMLOrdRespParams.TrdSymbol_Leg2);
        // The leg 3 block mirrors leg 2 field for field and reads the same nested native
        // structure.
        oMLOrderHistoryParams.dAvgPrice_Leg3 = (*pOrderHistory).sMLOrdRespParams.dAvgPrice_Leg3;
        oOrderHistoryParams.dPrice_Leg3 = (*pOrderHistory).sMLOrdRespParams.dPrice_Leg3;
        oMLOrderHistoryParams.lUnfilledSize_Leg3 = (*pOrderHistory).sMLOrdRespParams.lUnfilledSize_Leg3;
        oMLOrderHistoryParams.lDisclosedQty_Leg3 = (*pOrderHistory).sMLOrdRespParams.lDisclosedQty_Leg3;
        oMLOrderHistoryParams.lFilledShares_Leg3 = (*pOrderHistory).sMLOrdRespParams.lFilledShares_Leg3;
        oOrderHistoryParams.lQuantity_Leg3 = (*pOrderHistory).sMLOrdRespParams.lQuantity_Leg3;
        oMLOrderHistoryParams.Str_TransType_Leg3 = new string((sbyte*)(pOrderHistory)->sMLOrdRespParams.TransType_Leg3);
        oMLOrderHistoryParams.Str_TrdSymbol_Leg3 = new string((sbyte*)(pOrderHistory)->sMLOrdRespParams.TrdSymbol_Leg3);

        // The top-level text fields go into the general holder under the same Str_ names
        // OnOrderUpdate uses.
        oGeneralOrderHistoryParams.Str_AccountId = new string((sbyte*)(pOrderHistory)->AccountId);
        oGeneralOrderHistoryParams.Str_CustomerFirm = new string((sbyte*)(pOrderHistory)->CustomerFirm);
        oGeneralOrderHistoryParams.Str_ExchOrdId = new string((sbyte*)(pOrderHistory)->ExchOrdId);
        oGeneralOrderHistoryParams.Str_ExchOrdUpdateTime = new string((sbyte*)(pOrderHistory)->ExchOrdUpdateTime);
        oGeneralOrderHistoryParams.Str_ExchSeg = new string((sbyte*)(pOrderHistory)->ExchSeg);
        oGeneralOrderHistoryParams.Str_ExchTime = new string((sbyte*)(pOrderHistory)->ExchTime);
        oGeneralOrderHistoryParams.Str_GuiOrdId = new string((sbyte*)(pOrderHistory)->GuiOrdId);
        oGeneralOrderHistoryParams.Str_GuiOrgOrdId = new string((sbyte*)(pOrderHistory)->GuiOrgOrdId);
        oGeneralOrderHistoryParams.Str_NestOrdNum = new string((sbyte*)(pOrderHistory)->NestOrdNum);
        oGeneralOrderHistoryParams.Str_NestUpdateTime = new string((sbyte*)(pOrderHistory)->NestUpdateTime);
        oGeneralOrderHistoryParams.Str_OrdDuration = new string((sbyte*)(pOrderHistory)->OrdDuration);
        oGeneralOrderHistoryParams.Str_OrderType = new string((sbyte*)(pOrderHistory)->OrderType);
        oGeneralOrderHistoryParams.Str_OrdStatus = new string((sbyte*)(pOrderHistory)->OrdStatus);
        oGeneralOrderHistoryParams.Str_PCode = new string((sbyte*)(pOrderHistory)->PCode);
        oGeneralOrderHistoryParams.Str_Product = new string((sbyte*)(pOrderHistory)->Product);
        oGeneralOrderHistoryParams.Str_RejectionBy = new string((sbyte*)(pOrderHistory)->RejectionBy);
        oGeneralOrderHistoryParams.Str_ReqId = new string((sbyte*)(pOrderHistory)->ReqId);
        oGeneralOrderHistoryParams.Str_Status = new string((sbyte*)(pOrderHistory)->Status);
        oGeneralOrderHistoryParams.Str_StrategyCode = new string((sbyte*)(pOrderHistory)->StrategyCode);
        oGeneralOrderHistoryParams.Str_Text = new string((sbyte*)(pOrderHistory)->Text);

        // FillId, FillTime and Symbol are stored on the outer holder, not the general one, and the
        // final call reads them from there.
        oOrderHistoryParams.Str_FillId = new string((sbyte*)(pOrderHistory)->FillId);
        oOrderHistoryParams.Str_FillTime = new string((sbyte*)(pOrderHistory)->FillTime);
        oOrderHistoryParams.Str_Symbol = new string((sbyte*)(pOrderHistory)->Symbol);
        oGeneralOrderHistoryParams.Str_TransType = new string((sbyte*)(pOrderHistory)->TransType);
        oGeneralOrderHistoryParams.Str_TrdSymbol = new string((sbyte*)(pOrderHistory)->TrdSymbol);

        // Basket, wave and Line map to BasketId, WaveId and LineId here too. The remaining fields
        // through PanNo are plain text copies.
        oGeneralOrderHistoryParams.Str_WarehouseLoc = new string((sbyte*)(pOrderHistory)->WarehouseLoc);
        oGeneralOrderHistoryParams.Str_BasketId = new string((sbyte*)(pOrderHistory)->Basket);
        oGeneralOrderHistoryParams.Str_WaveId = new string((sbyte*)(pOrderHistory)->wave);
        oGeneralOrderHistoryParams.Str_LineId = new string((sbyte*)(pOrderHistory)->Line);
        oGeneralOrderHistoryParams.Str_StrategyId = new string((sbyte*)(pOrderHistory)->StrategyId);
        oGeneralOrderHistoryParams.Str_StrTrgSeqNo = new string((sbyte*)(pOrderHistory)->StrTrgSeqNo);
        oGeneralOrderHistoryParams.Str_User = new string((sbyte*)(pOrderHistory)->User);
        oGeneralOrderHistoryParams.Str_OrderGenType = new string((sbyte*)(pOrderHistory)->OrderGenType);
        oGeneralOrderHistoryParams.Str_SyomOrderId = new string((sbyte*)(pOrderHistory)->SyomOrderId);
        oGeneralOrderHistoryParams.Str_GTDValidity = new string((sbyte*)(pOrderHistory)->GTDValidity);
        oGeneralOrderHistoryParams.Str_StrategyCategory = new string((sbyte*)(pOrderHistory)->StrategyCategory);
        oGeneralOrderHistoryParams.Str_PanNo = new string((sbyte*)(pOrderHistory)->PanNo);

        // The client's GetOrderHistoryFinalState takes many values grouped by kind, with first
        // leg, leg 2 and leg 3 in a row. This grouping applies to average price, filled size,
        // unfilled size, transaction type, symbol, quantity and disclosed quantity. Trigger price,
        // fill data and the remaining text fields follow. Any new argument must go at the position
        // the client signature expects.
        Nest.CNest.GetClientObject().GetOrderHistoryFinalState(oGeneralOrderHistoryParams.dAvgPrice, oMLOrderHistoryParams.dAvgPrice_Leg2, oMLOrderHistoryParams.dAvgPrice_Leg3, oGeneralOrderHistoryParams.dPrice, oGeneralOrderHistoryParams.Str_NestOrdNum, oGeneralOrderHistoryParams.Str_ExchOrdId, oGeneralOrderHistoryParams.Str_ReqId, oGeneralOrderHistoryParams.lFilledShares, oMLOrderHistoryParams.lFilledShares_Leg2, oMLOrderHistoryParams.lFilledShares_Leg3, oGeneralOrderHistoryParams.lUnfilledSize, oMLOrderHistoryParams.lUnfilledSize_Leg2, oMLOrderHistoryParams.lUnfilledSize_Leg3, oGeneralOrderHistoryParams.Str_Status, oGeneralOrderHistoryParams.Str_OrdStatus, oGeneralOrderHistoryParams.Str_NestUpdateTime, oGeneralOrderHistoryParams.Str_ExchTime, oGeneralOrderHistoryParams.Str_ExchOrdUpdateTime, oGeneralOrderHistoryParams.Str_Text, oGeneralOrderHistoryParams.Str_GuiOrdId, oGeneralOrderHistoryParams.Str_GuiOrgOrdId, oGeneralOrderHistoryParams.Str_StrategyCode, oGeneralOrderHistoryParams.Str_WarehouseLoc, oGeneralOrderHistoryParams.Str_AccountId, oGeneralOrderHistoryParams.Str_CustomerFirm, oGeneralOrderHistoryParams.Str_ExchSeg, oGeneralOrderHistoryParams.Str_OrderType, oGeneralOrderHistoryParams.Str_OrdDuration, oGeneralOrderHistoryParams.Str_Product, oGeneralOrderHistoryParams.Str_TransType, oMLOrderHistoryParams.Str_TransType_Leg2, oMLOrderHistoryParams.Str_TransType_Leg3, oGeneralOrderHistoryParams.Str_TrdSymbol, oMLOrderHistoryParams.Str_TrdSymbol_Leg2, oMLOrderHistoryParams.Str_TrdSymbol_Leg3, oOrderHistoryParams.lQuantity, oOrderHistoryParams.lQuantity_Leg2, oOrderHistoryParams.lQuantity_Leg3, oGeneralOrderHistoryParams.lDisclosedQty, oMLOrderHistoryParams.lDisclosedQty_Leg2, oMLOrderHistoryParams.lDisclosedQty_Leg3, oGeneralOrderHistoryParams.dTriggerPrice, oOrderHistoryParams.Str_FillId, oOrderHistoryParams.Str_Symbol, oOrderHistoryParams.Str_FillTime, oGeneralOrderHistoryParams.Str_PCode, oGeneralOrderHistoryParams.Str_RejectionBy, oGeneralOrderHistoryParams.Str_BasketId, oGeneralOrderHistoryParams.Str_WaveId, oGeneralOrderHistoryParams.Str_LineId, oGeneralOrderHistoryParams.Str_StrategyId, oGeneralOrderHistoryParams.Str_StrTrgSeqNo, oGeneralOrderHistoryParams.Str_User, oGeneralOrderHistoryParams.Str_OrderGenType, oGeneralOrderHistoryParams.Str_SyomOrderId, oGeneralOrderHistoryParams.Str_GTDValidity, oGeneralOrderHistoryParams.Str_StrategyCategory, oGeneralOrderHistoryParams.Str_PanNo);

        // Returns 1 unconditionally, the same as the other callbacks in this class.
        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetOrderHistoryFinalStateEnd()
    //
    // Purpose:
    //       Notifies the client that the order history has ended
    // 
    // Input:     CNestCallBacks* t
    //
    // Return:    int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnGetOrderHistoryFinalStateEnd(Nest.CNestCallBacks* t, void* pClntData)
    {
        // Closes the sequence opened by OnGetOrderHistoryFinalStateStart. Nothing is buffered
        // here, so collecting the per-order records is left to the client.
        Nest.CNest.GetClientObject().GetOrderHistoryFinalStateEnd();
        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetOrderHistoryFinalStateStart()
    //
    // Purpose:
    //        Notifies the client that the order history starts
    //
    // Input:        CNestCallBacks* t
    //
    // Return:        int, always 1
    internal static unsafe int OnGetOrderHistoryFinalStateStart(Nest.CNestCallBacks* t, void* pClntData)
    {
        // A start signal only, with no payload. Like the matching end callback, it takes t and
        // pClntData.
        Nest.CNest.GetClientObject().GetOrderHistoryFinalStateStart();
        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetDealerDetailsWithFilterOut(sDealerDetails * pDealerDetails)
    //
    // Purpose:
    //        Sends the dealer details: firm id, firm order enable flag and order types
    // Input:    CNestCallBacks* t, 
    //        sDealerDetails
    // Return:    int, always 1

    //------------------------------------------------------------------------
    internal static unsafe int OnGetDealerDetailsWithFilterOut(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sDealerDetails* pDealerDetails)
    {
        // Only three text fields are read from the dealer record. The holder's fields are passed
        // straight to SendDealerDetails, whose name differs from this callback's name, which
        // matters when searching the client for the handler.
        Nest.sDealerDetailsResp oDealerDetailsParams = new Nest.sDealerDetailsResp();
        oDealerDetailsParams.Str_FirmId = new string((sbyte*)(pDealerDetails)->FirmId);
        oDealerDetailsParams.Str_FirmOrdEnb = new string((sbyte*)(pDealerDetails)->FirmOrdEnb);
        oDealerDetailsParams.Str_OrderTypes = new string((sbyte*)(pDealerDetails)->OrderTypes);

        // Firm id, order-enable flag and order types are forwarded as raw text. An empty native
        // buffer reaches the client as an empty string.
        Nest.CNest.GetClientObject().SendDealerDetails(oDealerDetailsParams.Str_FirmId, oDealerDetailsParams.Str_FirmOrdEnb, oDealerDetailsParams.Str_OrderTypes);
        return 1;
    }

    //---------------------------------------------------------------------------
    // int ProcessStrategyData(sStrategyData * sStrategyData)
    //
    // Purpose:
    //        Sends the strategy name and category
    //
    // Input:    CNestCallBacks* t,
    //        sStrategyData *sStrategyData

    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnProcessStrategyData(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sStrategyData* sStrategyData)
    {
        // The category is read before the name, but GetStrategy receives the name first and the
        // category second. In the response holder, the category text is stored in
        // Str_StrategyCode.
        Nest.sStrategyDataResp sStrategyDataParams = new Nest.sStrategyDataResp();
        string StrategyName, StrategyCategory;
        StrategyCategory = new string((sbyte*)(sStrategyData)->StrategyCategory);
        sStrategyDataParams.Str_StrategyCode = StrategyCategory;
        // StrategyName is converted with the same zero-terminated read. A name with no bytes
        // before the terminator becomes an empty string.
        StrategyName = new string((sbyte*)(sStrategyData)->StrategyName);
        sStrategyDataParams.Str_StrategyName = StrategyName;

        // The client is given the two locals directly rather than the holder's fields. Editing the
        // holder alone therefore does not change what the client receives.
        Nest.CNest.GetClientObject().GetStrategy(StrategyName, StrategyCategory);
        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetStrategiesEnd()
    //    
    // Purpose:
    //        Notifies the client that the strategy list has ended
    //
    // Input:     CNestCallBacks* t
    //
    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnGetStrategiesEnd(Nest.CNestCallBacks* t)
    {
        // Unlike the trade and order history start and end callbacks, the strategy ones take only
        // t, with no client data pointer. Their signatures therefore differ from those pairs.
        Nest.CNest.GetClientObject().GetStrategiesEnd();
        return 1;
    }

    //-------------------------------------------------------
    // int GetStrategiesStart()
    // 
    // Purpose:
    //        Notifies the client that the strategy list starts
    //
    // Input:        CNestCallBacks* t
    //
    // Return:        int, always 1
    internal static unsafe int OnGetStrategiesStart(Nest.CNestCallBacks* t)
    {
        // A start signal for the strategy list, with no payload.
        Nest.CNest.GetClientObject().GetStrategiesStart();
        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetSymbolDetailsWithFilterOut(sSymbolDetails * pSymbolDetails)
    // 
    // Purpose:
    //        Sends the details of a symbol: token, exchange segment, asset token,
    //        corporate action dates, lot size and ratios
    // Input:         CNestCallBacks* t, 
    //                sSymbolDetails

    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnGetSymbolDetailsWithFilterOut(Nest.CNestCallBacks* t, NestSpace.sSymbolDetails* pSymbolDetails)
    {
        // The symbol record mixes text identifiers with numeric dates, sizes and ratios. All of
        // them are copied unchanged.
        Nest.sSymbolDetailsResp oSymbolDetails = new Nest.sSymbolDetailsResp();
        // AssetToken, CALevel, ExchSeg, Token and ScripRefKey are zero-terminated reads, so each
        // becomes an empty string when its native buffer starts with a zero byte.
        oSymbolDetails.Str_AssetToken = new string((sbyte*)(pSymbolDetails)->AssetToken);
        oSymbolDetails.Str_CALevel = new string((sbyte*)(pSymbolDetails)->CALevel);
        oSymbolDetails.Str_ExchSeg = new string((sbyte*)(pSymbolDetails)->ExchSeg);
        oSymbolDetails.Str_Token = new string((sbyte*)(pSymbolDetails)->Token);
        oSymbolDetails.Str_ScripRefKey = new string((sbyte*)(pSymbolDetails)->ScripRefKey);
        // The dates are kept as the integer values the native record supplies and are not
        // converted to DateTime. Their meaning and encoding are whatever the native side uses.
        oSymbolDetails.lBookClosureEndDate = (*pSymbolDetails).lBookClosureEndDate;
        oSymbolDetails.lBookClosureStartDate = (*pSymbolDetails).lBookClosureStartDate;
        oSymbolDetails.lExDate = (*pSymbolDetails).lExDate;
        oSymbolDetails.dFreezePercent = (*pSymbolDetails).dFreezePercent;
        oSymbolDetails.lIssueStartDate = (*pSymbolDetails).lIssueStartDate;
        oSymbolDetails.lMinimumLotQuantity = (*pSymbolDetails).lMinimumLotQuantity;
        oSymbolDetails.lNoDeliveryEndDate = (*pSymbolDetails).lNoDeliveryEndDate;
        oSymbolDetails.lNoDeliveryStartDate = (*pSymbolDetails).lNoDeliveryStartDate;
        oSymbolDetails.lRecordDate = (*pSymbolDetails).lRecordDate;
        oSymbolDetails.dIssueCapital = (*pSymbolDetails).dIssueCapital;
        // dGenNum/dGenDen and dPriceNum/dPriceDen are forwarded as separate numerator and
        // denominator values and are never divided here. A zero denominator reaches the client
        // untouched, and no division happens in this method.
        oSymbolDetails.dGenNum = (*pSymbolDetails).dGenNum;
        oSymbolDetails.dGenDen = (*pSymbolDetails).dGenDen;
        oSymbolDetails.dPriceNum = (*pSymbolDetails).dPriceNum;
        oSymbolDetails.dPriceDen = (*pSymbolDetails).dPriceDen;
        // The argument order is the positional contract with SendSymbolDetails: token and segment,
        // then asset token, level, freeze percent, dates, lot size, capital, reference key and
        // ratios. It differs from the assignment order above.
        Nest.CNest.GetClientObject().SendSymbolDetails(oSymbolDetails.Str_Token, oSymbolDetails.Str_ExchSeg, oSymbolDetails.Str_AssetToken, oSymbolDetails.Str_CALevel, oSymbolDetails.dFreezePercent, oSymbolDetails.lNoDeliveryStartDate, oSymbolDetails.lNoDeliveryEndDate, oSymbolDetails.lBookClosureStartDate, oSymbolDetails.lBookClosureEndDate, oSymbolDetails.lIssueStartDate, oSymbolDetails.lExDate, oSymbolDetails.lRecordDate, oSymbolDetails.lMinimumLotQuantity, oSymbolDetails.dIssueCapital, oSymbolDetails.Str_ScripRefKey, oSymbolDetails.dGenNum, oSymbolDetails.dGenDen, oSymbolDetails.dPriceNum, oSymbolDetails.dPriceDen);

        // Returns 1 after forwarding, whatever values the record held.
        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetRmsLimitsWithFilterOut(sRmsLimits * pRmsLimits)
    //
    // Purpose:
    //        Called to send the RMS Limts for each exchange segment and category
    //
    // Input:            CNestCallBacks* t, 
    //                sRmsLimits * pRmsLimits


    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnGetRmsLimitsWithFilterOut(Nest.CNestCallBacks* t, NestSpace.sRmsLimits* pRmsLimits)
    {
        // Category is converted once into a local. That local is used both for the holder and as
        // the first argument, so both carry the same string.
        Nest.sRmsLimitsResp oNestRmsLimits = new Nest.sRmsLimitsResp();
        string Category = new string((sbyte*)(pRmsLimits)->Category);
        oNestRmsLimits.Str_Category = Category;
        // All limit values are copied without arithmetic. For example, dNet is taken as supplied
        // and is not recomputed here from collateral, margin used, pay-in or pay-out, so any
        // relation between them comes from the native side.
        oNestRmsLimits.lBoardLotLimit = (*pRmsLimits).lBoardLotLimit;
        oNestRmsLimits.dCollateralValue = (*pRmsLimits).dCollateralValue;
        oNestRmsLimits.dCollateral = (*pRmsLimits).dCollateral;
        oNestRmsLimits.dRmsCollateral = (*pRmsLimits).dRmsCollateral;
        oNestRmsLimits.dAdhocMargin = (*pRmsLimits).dAdhocMargin;
        oNestRmsLimits.dNotionalCash = (*pRmsLimits).dNotionalCash;
        oNestRmsLimits.dCdsSpreadBenefit = (*pRmsLimits).dCdsSpreadBenefit;
        oNestRmsLimits.dAmountUtilizedPrsnt = (*pRmsLimits).dAmountUtilizedPrsnt;
        oNestRmsLimits.dUnrealizedMtomPrsnt = (*pRmsLimits).dUnrealizedMtomPrsnt;
        oNestRmsLimits.dRealizedMtomPrsnt = (*pRmsLimits).dRealizedMtomPrsnt;
        oNestRmsLimits.dExposureMarginPrsnt = (*pRmsLimits).dExposureMarginPrsnt;
        oNestRmsLimits.dSpanMarginPrsnt = (*pRmsLimits).dSpanMarginPrsnt;
        oNestRmsLimits.dNfospreadBenefit = (*pRmsLimits).dNfospreadBenefit;
        oNestRmsLimits.dPremiumPrsnt = (*pRmsLimits).dPremiumPrsnt;
        oNestRmsLimits.dMarginVarPrsnt = (*pRmsLimits).dMarginVarPrsnt;
        oNestRmsLimits.dMarginScripBasketPrsnt = (*pRmsLimits).dMarginScripBasketPrsnt;
        oNestRmsLimits.dMtomWarningPrcntPrsnt = (*pRmsLimits).dMtomWarningPrcntPrsnt;
        oNestRmsLimits.dMarginWarningPrcntPrsnt = (*pRmsLimits).dMarginWarningPrcntPrsnt;
        oNestRmsLimits.dMtomSquareOffWarningPrcntPrsnt = (*pRmsLimits).dMtomSquareOffWarningPrcntPrsnt;
        oNestRmsLimits.dMarginUsed = (*pRmsLimits).dMarginUsed;
        oNestRmsLimits.dRmsPayInAmt = (*pRmsLimits).dRmsPayInAmt;
        oNestRmsLimits.dRmsPayOutAmt = (*pRmsLimits).dRmsPayOutAmt;
        oNestRmsLimits.dNet = (*pRmsLimits).dNet;

        // Every numeric argument is a double except lBoardLotLimit, so a swap among the doubles
        // compiles without warning. Keep this order aligned with the SendRmsLimits parameter list.
        Nest.CNest.GetClientObject().SendRmsLimits(Category, oNestRmsLimits.lBoardLotLimit, oNestRmsLimits.dCollateralValue, oNestRmsLimits.dCollateral, oNestRmsLimits.dRmsCollateral, oNestRmsLimits.dAdhocMargin, oNestRmsLimits.dNotionalCash, oNestRmsLimits.dCdsSpreadBenefit, oNestRmsLimits.dAmountUtilizedPrsnt, oNestRmsLimits.dUnrealizedMtomPrsnt, oNestRmsLimits.dRealizedMtomPrsnt, oNestRmsLimits.dExposureMarginPrsnt, oNestRmsLimits.dSpanMarginPrsnt, oNestRmsLimits.dNfospreadBenefit, oNestRmsLimits.dPremiumPrsnt, oNestRmsLimits.dMarginVarPrsnt, oNestRmsLimits.dMarginScripBasketPrsnt, oNestRmsLimits.dMtomWarningPrcntPrsnt, oNestRmsLimits.dMarginWarningPrcntPrsnt, oNestRmsLimits.dMtomSquareOffWarningPrcntPrsnt, oNestRmsLimits.dMarginUsed, oNestRmsLimits.dRmsPayInAmt, oNestRmsLimits.dRmsPayOutAmt, oNestRmsLimits.dNet);

        return 1;
    }

    //---------------------------------------------------------------------------
    // int GetRmsLimitsStart()
    //
    // Purpose:
    //        Notifies the client that the RMS limits start
    //
    // Input:     CNestCallBacks* t
    //
    // Return:    int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnGetRmsLimitsStart(Nest.CNestCallBacks* t)
    {
        // A start signal for the RMS limit records. It takes only t, like the strategy callbacks.
        Nest.CNest.GetClientObject().GetRmsLimitsStart();
        return 1;
    }

    //-------------------------------------------------------
    // int GetRmsLimitsEnd()
    //
    // Purpose:
    //        Notifies the client that the RMS limits have ended
    //
    // Input:     CNestCallBacks* t
    //
    // Return:    int, always 1
    //-------------------------------------------------------
    internal static unsafe int OnGetRmsLimitsEnd(Nest.CNestCallBacks* t)
    {
        // An end signal with no payload. Any grouping of the limit records received in between is
        // done by the client.
        Nest.CNest.GetClientObject().GetRmsLimitsEnd();
        return 1;
    }

    //---------------------------------------------------------------------------
    // int BWLUpdates(sBWLUpdate *pBWLUpdate)
    //
    // Purpose:
    //        Called to send basket updates whenever orders are placed/modified/canceled under a basket. 
    // Input:    CNestCallBacks* t, 
    //        sBWLUpdate
    //
    // Return:        int, always 1
    //------------------------------------------------------------------------
    internal static unsafe int OnBWLUpdates(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sBWLUpdate* pBWLUpdate)
    {
        // Basket update holder: eleven text fields are read first, then the quantity and price
        // values.
        Nest.sBWLUpdateResp oBWlUpdateResp = new Nest.sBWLUpdateResp();
        // Basket, wave and line identifiers here come from fields already named StrBasketId,
        // StrWaveId and StrLineId, with no renaming, unlike the order and fill callbacks.
        oBWlUpdateResp.StrBasketId = new string((sbyte*)(pBWLUpdate)->StrBasketId);
        oBWlUpdateResp.StrWaveId = new string((sbyte*)(pBWLUpdate)->StrWaveId);
        oBWlUpdateResp.StrLineId = new string((sbyte*)(pBWLUpdate)->StrLineId);
        oBWlUpdateResp.StrStatus = new string((sbyte*)(pBWLUpdate)->StrStatus);
        oBWlUpdateResp.StrSourceUserId = new string((sbyte*)(pBWLUpdate)->StrSourceUserId);
        oBWlUpdateResp.StrUser = new string((sbyte*)(pBWLUpdate)->StrUser);
        oBWlUpdateResp.StrAccId = new string((sbyte*)(pBWLUpdate)->StrAccId);
        oBWlUpdateResp.StrBasketType = new string((sbyte*)(pBWLUpdate)->StrBasketType);
        oBWlUpdateResp.StrStrategyType = new string((sbyte*)(pBWLUpdate)->StrStrategyType);
        oBWlUpdateResp.StrText = new string((sbyte*)(pBWLUpdate)->StrText);
        oBWlUpdateResp.StrMsgId = new string((sbyte*)(pBWLUpdate)->StrMsgId);
        // Filled, total, unfilled and unplaced quantities are copied unchanged. Nothing checks
        // that they add up, so if filled plus unfilled differs from total, the client still sees
        // each value as sent.
        oBWlUpdateResp.lFilledQuan = (*pBWLUpdate).lFilledQuan;
        // lPrice and dAvgPrice are forwarded without any scaling or conversion between them.
        oBWlUpdateResp.lPrice = (*pBWLUpdate).lPrice;
        oBWlUpdateResp.lQuantity = (*pBWLUpdate).lQuantity;
        oBWlUpdateResp.lUnFilledSize = (*pBWLUpdate).lUnFilledSize;
        oBWlUpdateResp.lUnPlacedQuan = (*pBWLUpdate).lUnPlacedQuan;
        oBWlUpdateResp.dAvgPrice = (*pBWLUpdate).dAvgPrice;

        // The argument order differs from the assignment order: quantity comes before price and
        // filled quantity, the text fields come in between, and StrMsgId comes last even though it
        // was filled earlier. Keep it aligned with the client's BWLUpdates signature.
        Nest.CNest.GetClientObject().BWLUpdates(oBWlUpdateResp.StrBasketId, oBWlUpdateResp.StrWaveId, oBWlUpdateResp.StrLineId, oBWlUpdateResp.StrStatus, oBWlUpdateResp.StrSourceUserId, oBWlUpdateResp.lQuantity, oBWlUpdateResp.lPrice, oBWlUpdateResp.lFilledQuan, oBWlUpdateResp.StrUser, oBWlUpdateResp.StrAccId, oBWlUpdateResp.StrBasketType, oBWlUpdateResp.StrStrategyType, oBWlUpdateResp.StrText, oBWlUpdateResp.lUnFilledSize, oBWlUpdateResp.lUnPlacedQuan, oBWlUpdateResp.dAvgPrice, oBWlUpdateResp.StrMsgId);
        // Returns 1 for every basket update, as the other callbacks do.
        return 1;
    }
}
