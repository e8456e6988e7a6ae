/*
 * Bridges native callbacks into calls on the managed client object returned by
 * Nest.CNest.GetClientObject(). Each method reads the pointers it is given and copies native
 * zero-terminated strings and plain numbers into managed values. It then forwards those values to
 * the client method with the matching name. Most data arrives as a bracket: a Start callback, one
 * record callback per item, then an End callback, with the native side choosing when each fires.
 * Other callbacks deliver a single response comment string. The client object is fetched again on
 * every call, and every method returns 1 once the forward completes.
 */
using System;

internal partial class Module1
{
    /// <summary>
    /// Delivers one VWAP record. Each sbyte* field is read up to its first zero byte and copied
    /// into a new managed string, so the client gets values that do not depend on the native buffer
    /// after this call returns. lStartTime and lEndTime come from the callback arguments, not from
    /// pVwapData.
    /// </summary>
    internal static unsafe int GetAllVwapDataCallBack(Nest.CNestCallBacks* t, void* pClntData, int lStartTime, int lEndTime, NestSpace.sVwapData* pVwapData)
    {
        // sVwapResp only stages the copied fields. The client call below takes them as separate
        // arguments, so a field set here but left out of that call never reaches the client.
        Nest.sVwapResp sVwapResp = new Nest.sVwapResp();

        sVwapResp.Str_Exchange = new string(pVwapData->pExchCode);
        sVwapResp.Str_Symbol = new string(pVwapData->pSymbol);
        // The echo string is copied here and in the Local variant, but not in
        // GetHistoricalDataCallBack.
        sVwapResp.Str_Echo = new string(pVwapData->pEcho);
        sVwapResp.lDateTime = pVwapData->lDateTime;
        sVwapResp.dPrice = pVwapData->dPrice;
        sVwapResp.dOpen = pVwapData->dOpen;
        sVwapResp.dHigh = pVwapData->dHigh;
        sVwapResp.dLow = pVwapData->dLow;
        sVwapResp.dVolume = pVwapData->dVolume;
        sVwapResp.dOpenInterest = pVwapData->dOpenInterest;
        sVwapResp.iPeriodicity = pVwapData->iPeriodicity;
        // dVwapCloseRate and dVwap are copied only by this callback. The historical and local
        // variants neither read nor pass them.
        sVwapResp.dVwapCloseRate = pVwapData->dVwapCloseRate;
        sVwapResp.dVwap = pVwapData->dVwap;

        // Arguments go in this order: exchange, symbol, date-time, price, open, high, low, volume,
        // open interest, periodicity, echo, start time, end time, close rate, vwap. Many
        // neighbours share a type, so swapping two still compiles but hands the client the wrong
        // values.
        Nest.CNest.GetClientObject().GetAllVwapData(sVwapResp.Str_Exchange, sVwapResp.Str_Symbol, sVwapResp.lDateTime, sVwapResp.dPrice, sVwapResp.dOpen, sVwapResp.dHigh, sVwapResp.dLow, sVwapResp.dVolume, sVwapResp.dOpenInterest, sVwapResp.iPeriodicity, sVwapResp.Str_Echo, lStartTime, lEndTime, sVwapResp.dVwapCloseRate, sVwapResp.dVwap);

        // The result is 1 whatever the handler does. An exception thrown by the handler leaves the
        // method before this line.
        return 1;
    }

    /// <summary>
    /// Marks the end of a VWAP sequence opened by GetAllVwapDataStartCallBack. It carries no data
    /// of its own.
    /// </summary>
    internal static unsafe int GetAllVwapDataEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataEnd();
        return 1;
    }

    /// <summary>
    /// Forwards the start marker of a VWAP sequence. Records then follow through
    /// GetAllVwapDataCallBack until the End callback.
    /// </summary>
    internal static unsafe int GetAllVwapDataStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataStart();
        return 1;
    }

    /// <summary>
    /// Historical bars reuse the native sVwapData struct, but here the struct pointer comes before
    /// the two times, unlike the VWAP callbacks. A native caller fills arguments by position, so
    /// reordering these parameters would change which values arrive. Only the price, volume, open
    /// interest and periodicity fields are copied.
    /// </summary>
    internal static unsafe int GetHistoricalDataCallBack(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sVwapData* pVwapData, int lStartTime, int lEndTime)
    {
        Nest.sVwapResp sVwapResp = new Nest.sVwapResp();
        sVwapResp.Str_Exchange = new string(pVwapData->pExchCode);
        sVwapResp.Str_Symbol = new string(pVwapData->pSymbol);
        sVwapResp.lDateTime = pVwapData->lDateTime;
        sVwapResp.dPrice = pVwapData->dPrice;
        sVwapResp.dOpen = pVwapData->dOpen;
        sVwapResp.dHigh = pVwapData->dHigh;
        sVwapResp.dLow = pVwapData->dLow;
        sVwapResp.dVolume = pVwapData->dVolume;
        sVwapResp.dOpenInterest = pVwapData->dOpenInterest;
        sVwapResp.iPeriodicity = pVwapData->iPeriodicity;

        // Twelve arguments: the ten copied fields in struct order, then lStartTime and lEndTime.
        Nest.CNest.GetClientObject().GetHistoricalData(sVwapResp.Str_Exchange, sVwapResp.Str_Symbol, sVwapResp.lDateTime, sVwapResp.dPrice, sVwapResp.dOpen, sVwapResp.dHigh, sVwapResp.dLow, sVwapResp.dVolume, sVwapResp.dOpenInterest, sVwapResp.iPeriodicity, lStartTime, lEndTime);

        return 1;
    }

    /// <summary>
    /// Closes a historical-data sequence and passes no values.
    /// </summary>
    internal static unsafe int GetHistoricalDataEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetHistoricalDataEnd();
        return 1;
    }

    /// <summary>
    /// Opens a historical-data sequence. Bars then arrive one per GetHistoricalDataCallBack.
    /// </summary>
    internal static unsafe int GetHistoricalDataStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetHistoricalDataStart();
        return 1;
    }

    /// <summary>
    /// Same parameter order and copying as GetAllVwapDataCallBack, except that dVwapCloseRate and
    /// dVwap are not read. The client's GetAllVwapDataLocal therefore receives thirteen arguments,
    /// ending with echo, start time and end time.
    /// </summary>
    internal static unsafe int GetAllVwapDataLocalCallBack(Nest.CNestCallBacks* t, void* pClntData, int lStartTime, int lEndTime, NestSpace.sVwapData* pVwapData)
    {

        Nest.sVwapResp sVwapResp = new Nest.sVwapResp();
        sVwapResp.Str_Exchange = new string(pVwapData->pExchCode);
        sVwapResp.Str_Symbol = new string(pVwapData->pSymbol);
        sVwapResp.Str_Echo = new string(pVwapData->pEcho);
        sVwapResp.lDateTime = pVwapData->lDateTime;
        sVwapResp.dPrice = pVwapData->dPrice;
        sVwapResp.dOpen = pVwapData->dOpen;
        sVwapResp.dHigh = pVwapData->dHigh;
        sVwapResp.dLow = pVwapData->dLow;
        sVwapResp.dVolume = pVwapData->dVolume;
        sVwapResp.dOpenInterest = pVwapData->dOpenInterest;
        sVwapResp.iPeriodicity = pVwapData->iPeriodicity;

        Nest.CNest.GetClientObject().GetAllVwapDataLocal(sVwapResp.Str_Exchange, sVwapResp.Str_Symbol, sVwapResp.lDateTime, sVwapResp.dPrice, sVwapResp.dOpen, sVwapResp.dHigh, sVwapResp.dLow, sVwapResp.dVolume, sVwapResp.dOpenInterest, sVwapResp.iPeriodicity, sVwapResp.Str_Echo, lStartTime, lEndTime);
        return 1;
    }

    /// <summary>
    /// End marker for the local VWAP sequence.
    /// </summary>
    internal static unsafe int GetAllVwapDataLocalEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataLocalEnd();
        return 1;
    }

    /// <summary>
    /// Start marker for the local VWAP sequence. Records follow through
    /// GetAllVwapDataLocalCallBack.
    /// </summary>
    internal static unsafe int GetAllVwapDataLocalStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataLocalStart();
        return 1;
    }

    
    /// <summary>
    /// A response callback that carries only a comment string. pComments is copied into a managed
    /// string and passed to the handler without any parsing or checking here.
    /// </summary>
    internal static unsafe int CheckTransPassResp(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().CheckTransPassResp(Strcomments);
        
        return 1;
    }

    /// <summary>
    /// Follows the same comment-only pattern as CheckTransPassResp, forwarding to
    /// ValidateUidPwdResp.
    /// </summary>
    internal static unsafe int ValidateUidPwdRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
         //'Raise an Event to alert the Application of the above response
         Nest.CNest.GetClientObject().ValidateUidPwdResp(Strcomments);  
         return 1;
        
    }

    /// <summary>
    /// Same comment-only pattern, forwarding the copied text to ForgetPasswordResp.
    /// </summary>
    internal static unsafe int ForgetPasswordRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().ForgetPasswordResp(Strcomments);
               
        return 1;
    }

    /// <summary>
    /// Same comment-only pattern, forwarding the copied text to CheckTokenValidityResp.
    /// </summary>
    internal static unsafe int CheckTokenValidityRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().CheckTokenValidityResp(Strcomments);
        return 1;
    }

    /// <summary>
    /// Unlike the VWAP callbacks, this one takes no pClntData, only the profile pointer. It copies
    /// 26 native strings and forwards them in a single call.
    /// </summary>
    internal static unsafe int SendUserProfileCallBack(Nest.CNestCallBacks* t, NestSpace.sUserProfile* pUserProfile)
    {
        Nest.sUserProfileResp sUserProfileResp = new Nest.sUserProfileResp();
        sUserProfileResp.Str_EmailAddress = new string(pUserProfile->pEmailAddr);
        // Str_CellAddress is filled from pCellNo.
        sUserProfileResp.Str_CellAddress = new string(pUserProfile->pCellNo);
        sUserProfileResp.Str_AccountId = new string(pUserProfile->pAccountId);
        sUserProfileResp.Str_BankName = new string(pUserProfile->pBankName);
        // Six bank slots follow, each copied as name, account number and branch name. The client
        // receives them in the same triple order, from slot 1 to slot 6.
        sUserProfileResp.Str_BankAcctNo = new string(pUserProfile->pBankAcctNo);
        sUserProfileResp.Str_BankBranchName = new string(pUserProfile->pBankBranchName);
        sUserProfileResp.Str_BankName2 = new string(pUserProfile->pBankName2);
        sUserProfileResp.Str_BankAcctNo2 = new string(pUserProfile->pBankAcctNo2);
        sUserProfileResp.Str_BankBranchName2 = new string(pUserProfile->pBankBranchName2);
        sUserProfileResp.Str_BankName3 = new string(pUserProfile->pBankName3);
        sUserProfileResp.Str_BankAcctNo3 = new string(pUserProfile->pBankAcctNo3);
        sUserProfileResp.Str_BankBranchName3 = new string(pUserProfile->pBankBranchName3);
        sUserProfileResp.Str_BankName4 = new string(pUserProfile->pBankName4);
        sUserProfileResp.Str_BankAcctNo4 = new string(pUserProfile->pBankAcctNo4);
        sUserProfileResp.Str_BankBranchName4 = new string(pUserProfile->pBankBranchName4);
        sUserProfileResp.Str_BankName5 = new string(pUserProfile->pBankName5);
        sUserProfileResp.Str_BankAcctNo5 = new string(pUserProfile->pBankAcctNo5);
        sUserProfileResp.Str_BankBranchName5 = new string(pUserProfile->pBankBranchName5);
        sUserProfileResp.Str_BankName6 = new string(pUserProfile->pBankName6);
        sUserProfileResp.Str_BankAcctNo6 = new string(pUserProfile->pBankAcctNo6);
        sUserProfileResp.Str_BankBranchName6 = new string(pUserProfile->pBankBranchName6);
        // Three DP account numbers follow the bank slots, in slot order.
        sUserProfileResp.Str_DpAcctNo = new string(pUserProfile->pDpAcctNo);
        sUserProfileResp.Str_DpAcctNo2 = new string(pUserProfile->pDpAcctNo2);
        sUserProfileResp.Str_DpAcctNo3 = new string(pUserProfile->pDpAcctNo3);
        sUserProfileResp.Str_Broker = new string(pUserProfile->pBroker);
        sUserProfileResp.Str_PanNo = new string(pUserProfile->pPan);

        // All 26 arguments are strings, so the compiler cannot catch a swapped pair. The order is
        // email, cell, account id, the six bank triples, the three DP accounts, broker, then PAN.
        Nest.CNest.GetClientObject().SendUserProfile(sUserProfileResp.Str_EmailAddress, sUserProfileResp.Str_CellAddress, sUserProfileResp.Str_AccountId, sUserProfileResp.Str_BankName, sUserProfileResp.Str_BankAcctNo, sUserProfileResp.Str_BankBranchName, sUserProfileResp.Str_BankName2, sUserProfileResp.Str_BankAcctNo2, sUserProfileResp.Str_BankBranchName2, sUserProfileResp.Str_BankName3, sUserProfileResp.Str_BankAcctNo3, sUserProfileResp.Str_BankBranchName3, sUserProfileResp.Str_BankName4, sUserProfileResp.Str_BankAcctNo4, sUserProfileResp.Str_BankBranchName4, sUserProfileResp.Str_BankName5, sUserProfileResp.Str_BankAcctNo5, sUserProfileResp.Str_BankBranchName5, sUserProfileResp.Str_BankName6, sUserProfileResp.Str_BankAcctNo6, sUserProfileResp.Str_BankBranchName6, sUserProfileResp.Str_DpAcctNo, sUserProfileResp.Str_DpAcctNo2, sUserProfileResp.Str_DpAcctNo3, sUserProfileResp.Str_Broker, sUserProfileResp.Str_PanNo);
        
        return 1;
    }

    /// <summary>
    /// Start marker for a user profile response. The record itself comes through
    /// SendUserProfileCallBack.
    /// </summary>
    internal static unsafe int GetUserProfileStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserProfileStart();
        return 1;
    }

    /// <summary>
    /// End marker for a user profile response.
    /// </summary>
    internal static unsafe int GetUserProfileEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserProfileEnd();
        return 1;
    }

    /// <summary>
    /// The range arrives as two pointers to doubles. Each is dereferenced once here, so the client
    /// receives plain values and never holds the native pointers.
    /// </summary>
    internal static unsafe int SendTriggerRangeForCOCallBack(Nest.CNestCallBacks* t, double* dLowRange, double* dHighRange)
    {
        double Obj_dbllowrange = *dLowRange;
        double Obj_dblhighrange = *dHighRange;
            
        // The low value is passed before the high value, matching the parameter order.
        Nest.CNest.GetClientObject().SendTriggerRangeForCO(Obj_dbllowrange,Obj_dblhighrange);
        return 1;
    }

    /// <summary>
    /// Start marker for the CO trigger range response.
    /// </summary>
    internal static unsafe int GetTriggerRangeForCOStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTriggerRangeForCOStart();
        return 1;
    }

    /// <summary>
    /// End marker for the CO trigger range response.
    /// </summary>
    internal static unsafe int GetTriggerRangeForCOEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTriggerRangeForCOEnd();
        return 1;
    }

    /// <summary>
    /// Copies four strings (branch, broker, user type, product) and forwards them in that order.
    /// </summary>
    internal static unsafe int SendUserDetailsCallBack(Nest.CNestCallBacks* t, NestSpace.sUserDetails* pUserDetails)
    {
        Nest.sUserDetailsResp sUserDetailsResp = new Nest.sUserDetailsResp();
        sUserDetailsResp.Str_Branch = new string(pUserDetails->pBranch);
        sUserDetailsResp.Str_Broker = new string(pUserDetails->pBroker);
        sUserDetailsResp.Str_UserType = new string(pUserDetails->pUserType);
        sUserDetailsResp.Str_Product = new string(pUserDetails->pProduct);

        Nest.CNest.GetClientObject().SendUserDetails(sUserDetailsResp.Str_Branch, sUserDetailsResp.Str_Broker, sUserDetailsResp.Str_UserType, sUserDetailsResp.Str_Product);
        
        return 1;
    }

    /// <summary>
    /// Start marker for user details.
    /// </summary>
    internal static unsafe int GetUserDetailsStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserDetailsStart();
        return 1;
    }

    /// <summary>
    /// End marker for user details.
    /// </summary>
    internal static unsafe int GetUserDetailsEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserDetailsEnd();
        return 1;
    }

    /// <summary>
    /// Copies eleven strings, then the transaction amount and request date as plain numbers.
    /// </summary>
    internal static unsafe int SendTransferStatusCallBack(Nest.CNestCallBacks* t, NestSpace.sTransferStatus* pTransferStatus)
    {
        Nest.sTransferStatusResp sTransferStatusResp = new Nest.sTransferStatusResp();
        sTransferStatusResp.Str_AccountId = new string(pTransferStatus->pAccountId);
        sTransferStatusResp.Str_MerchantRefNo = new string(pTransferStatus->pMerchantRefNo);
        sTransferStatusResp.Str_BankRefNo = new string(pTransferStatus->pBankRefNo);
        sTransferStatusResp.Str_Status = new string(pTransferStatus->pStatus);
        sTransferStatusResp.Str_Comment = new string(pTransferStatus->pComment);
        sTransferStatusResp.Str_Exchange = new string(pTransferStatus->pExchange);
        sTransferStatusResp.Str_BankName = new string(pTransferStatus->pBankName);
        sTransferStatusResp.Str_ReportType = new string(pTransferStatus->pReportType);
        sTransferStatusResp.Str_Segment = new string(pTransferStatus->pSegment);
        sTransferStatusResp.Str_RequestType = new string(pTransferStatus->pRequestType);
        sTransferStatusResp.Str_Text = new string(pTransferStatus->pText);
        sTransferStatusResp.dTransactionAmount = pTransferStatus->dTransactionAmount;
        sTransferStatusResp.iReqDate = pTransferStatus->iReqDate;
            
            
        // Arguments follow the assignment order above: the eleven strings from account id to text,
        // then the amount, then iReqDate.
        Nest.CNest.GetClientObject().SendTransferStatus(sTransferStatusResp.Str_AccountId, sTransferStatusResp.Str_MerchantRefNo, sTransferStatusResp.Str_BankRefNo, sTransferStatusResp.Str_Status, sTransferStatusResp.Str_Comment, sTransferStatusResp.Str_Exchange, sTransferStatusResp.Str_BankName, sTransferStatusResp.Str_ReportType, sTransferStatusResp.Str_Segment, sTransferStatusResp.Str_RequestType, sTransferStatusResp.Str_Text, sTransferStatusResp.dTransactionAmount, sTransferStatusResp.iReqDate);
         return 1;
    }

    /// <summary>
    /// Start marker for transfer status records.
    /// </summary>
    internal static unsafe int GetTransferStatusStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTransferStatusStart();
        return 1;
    }

    /// <summary>
    /// End marker for transfer status records.
    /// </summary>
    internal static unsafe int GetTransferStatusEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTransferStatusEnd();
        return 1;
    }

    /// <summary>
    /// The largest record, forwarded as 54 values. There are 27 strings from symbol to remarks, 17
    /// numbers from iPermittedToTrade to dExposureMargin, three strings, the lot size, five
    /// strings, and finally dMinRedemptionQty.
    /// </summary>
    internal static unsafe int SendSecurityInfoCallBack(Nest.CNestCallBacks* t, NestSpace.sSecurityInfo* pSecurityInfo)
    {
        Nest.sSecurityInfoResp sSecurityInfoResp = new Nest.sSecurityInfoResp();
        sSecurityInfoResp.Str_Symbol = new string(pSecurityInfo->pSymbol);
        sSecurityInfoResp.Str_Exchange = new string(pSecurityInfo->pExchange);
        sSecurityInfoResp.Str_ExchSeg = new string(pSecurityInfo->pExchSeg);
        sSecurityInfoResp.Str_Group = new string(pSecurityInfo->pGroup);
        sSecurityInfoResp.Str_InstName = new string(pSecurityInfo->pInstName);
        sSecurityInfoResp.Str_ExpiryDate = new string(pSecurityInfo->pExpiryDate);
        sSecurityInfoResp.Str_IssueDate = new string(pSecurityInfo->pIssueDate);
        sSecurityInfoResp.Str_MaturityDate = new string(pSecurityInfo->pMaturityDate);
        sSecurityInfoResp.Str_ListingDate = new string(pSecurityInfo->pListingDate);
        sSecurityInfoResp.Str_NoDelStartDate = new string(pSecurityInfo->pNoDelStartDate);
        sSecurityInfoResp.Str_NoDelEndDate = new string(pSecurityInfo->pNoDelEndDate);
        sSecurityInfoResp.Str_BookClsStartDate = new string(pSecurityInfo->pBookClsStartDate);
        sSecurityInfoResp.Str_BookClsEndDate = new string(pSecurityInfo->pBookClsEndDate);
        sSecurityInfoResp.Str_RecordDate = new string(pSecurityInfo->pRecordDate);
        sSecurityInfoResp.Str_CreditRating = new string(pSecurityInfo->pCreditRating);
        sSecurityInfoResp.Str_ReAdminDate = new string(pSecurityInfo->pReAdminDate);
        sSecurityInfoResp.Str_ExpulsionDate = new string(pSecurityInfo->pExpulsionDate);
        sSecurityInfoResp.Str_LocalUpdateTime = new string(pSecurityInfo->pLocalUpdateTime);
        sSecurityInfoResp.Str_DeliveryUnits = new string(pSecurityInfo->pDeliveryUnits);
        sSecurityInfoResp.Str_PriceUnits = new string(pSecurityInfo->pPriceUnits);
        sSecurityInfoResp.Str_LastTradingDate = new string(pSecurityInfo->pLastTradingDate);
        // The tender period end date is copied and passed before the start date. The names are
        // kept as spelt, and the order matches the client call.
        sSecurityInfoResp.Str_TenderPeridEndDate = new string(pSecurityInfo->pTenderPeridEndDate);
        sSecurityInfoResp.Str_TenderPeridStartDate = new string(pSecurityInfo->pTenderPeridStartDate);
        sSecurityInfoResp.Str_SellVarMargin = new string(pSecurityInfo->pSellVarMargin);
        sSecurityInfoResp.Str_BuyVarMargin = new string(pSecurityInfo->pBuyVarMargin);
        sSecurityInfoResp.Str_InstrumentInfo = new string(pSecurityInfo->pInstrumentInfo);
        sSecurityInfoResp.Str_RemarksText = new string(pSecurityInfo->pRemarksText);
        sSecurityInfoResp.iPermittedToTrade = pSecurityInfo->iPermittedToTrade;
        sSecurityInfoResp.iBoardLotQty = pSecurityInfo->iBoardLotQty;
        sSecurityInfoResp.iIssuerate = pSecurityInfo->iIssuerate;
        sSecurityInfoResp.iOpenInterest = pSecurityInfo->iOpenInterest;
        sSecurityInfoResp.iHighPriceRange = pSecurityInfo->iHighPriceRange;
        sSecurityInfoResp.iLowPriceRange = pSecurityInfo->iLowPriceRange;
        sSecurityInfoResp.iTickSize = pSecurityInfo->iTickSize;
        // The price and general numerator/denominator pairs are each copied and passed denominator
        // first.
        sSecurityInfoResp.dPriceDen = pSecurityInfo->dPriceDen;
        sSecurityInfoResp.dPriceNum = pSecurityInfo->dPriceNum;
        sSecurityInfoResp.dGenDen = pSecurityInfo->dGenDen;
        sSecurityInfoResp.dGenNum = pSecurityInfo->dGenNum;
        sSecurityInfoResp.iPriceQuatation = pSecurityInfo->iPriceQuatation;
        sSecurityInfoResp.dMaxOrderSize = pSecurityInfo->dMaxOrderSize;
        sSecurityInfoResp.dWarningQty = pSecurityInfo->dWarningQty;
        sSecurityInfoResp.dFreezeQty = pSecurityInfo->dFreezeQty;
        sSecurityInfoResp.dIssueCapital = pSecurityInfo->dIssueCapital;
        sSecurityInfoResp.dExposureMargin = pSecurityInfo->dExposureMargin;
        sSecurityInfoResp.Str_MarketSector = new string(pSecurityInfo->pMarketSector);
        sSecurityInfoResp.Str_ExerciseStartDate = new string(pSecurityInfo->pExerciseStartDate);
        sSecurityInfoResp.Str_ExerciseEndDate = new string(pSecurityInfo->pExerciseEndDate);
        sSecurityInfoResp.iLotSize = pSecurityInfo->iLotSize;
        sSecurityInfoResp.Str_Segment = new string(pSecurityInfo->pSegment);
        // Nav and MfAmt are copied as strings, not numbers, so any numeric handling of them is
        // left to the client.
        sSecurityInfoResp.Str_Nav = new string(pSecurityInfo->pNav);
        sSecurityInfoResp.Str_NavDate = new string(pSecurityInfo->pNavDate);
        sSecurityInfoResp.Str_MfAmt = new string(pSecurityInfo->pMfAmt);
        sSecurityInfoResp.Str_SipSecurity = new string(pSecurityInfo->pSipSecurity);
        sSecurityInfoResp.dMinRedemptionQty = pSecurityInfo->dMinRedemptionQty;

        // The call keeps exactly the assignment order above. Inserting a new field means adding it
        // at the same position here and in the client method.
        Nest.CNest.GetClientObject().SendSecurityInfo(sSecurityInfoResp.Str_Symbol, sSecurityInfoResp.Str_Exchange, sSecurityInfoResp.Str_ExchSeg, sSecurityInfoResp.Str_Group, sSecurityInfoResp.Str_InstName, sSecurityInfoResp.Str_ExpiryDate, sSecurityInfoResp.Str_IssueDate, sSecurityInfoResp.Str_MaturityDate, sSecurityInfoResp.Str_ListingDate, sSecurityInfoResp.Str_NoDelStartDate, sSecurityInfoResp.Str_NoDelEndDate, sSecurityInfoResp.Str_BookClsStartDate, sSecurityInfoResp.Str_BookClsEndDate, sSecurityInfoResp.Str_RecordDate, sSecurityInfoResp.Str_CreditRating, sSecurityInfoResp.Str_ReAdminDate, sSecurityInfoResp.Str_ExpulsionDate, sSecurityInfoResp.Str_LocalUpdateTime, sSecurityInfoResp.Str_DeliveryUnits, sSecurityInfoResp.Str_PriceUnits, sSecurityInfoResp.Str_LastTradingDate, sSecurityInfoResp.Str_TenderPeridEndDate, sSecurityInfoResp.Str_TenderPeridStartDate, sSecurityInfoResp.Str_SellVarMargin, sSecurityInfoResp.Str_BuyVarMargin, sSecurityInfoResp.Str_InstrumentInfo, sSecurityInfoResp.Str_RemarksText, sSecurityInfoResp.iPermittedToTrade, sSecurityInfoResp.iBoardLotQty, sSecurityInfoResp.iIssuerate, sSecurityInfoResp.iOpenInterest, sSecurityInfoResp.iHighPriceRange, sSecurityInfoResp.iLowPriceRange, sSecurityInfoResp.iTickSize, sSecurityInfoResp.dPriceDen, sSecurityInfoResp.dPriceNum, sSecurityInfoResp.dGenDen, sSecurityInfoResp.dGenNum, sSecurityInfoResp.iPriceQuatation, sSecurityInfoResp.dMaxOrderSize, sSecurityInfoResp.dWarningQty, sSecurityInfoResp.dFreezeQty, sSecurityInfoResp.dIssueCapital, sSecurityInfoResp.dExposureMargin, sSecurityInfoResp.Str_MarketSector, sSecurityInfoResp.Str_ExerciseStartDate, sSecurityInfoResp.Str_ExerciseEndDate, sSecurityInfoResp.iLotSize, sSecurityInfoResp.Str_Segment, sSecurityInfoResp.Str_Nav, sSecurityInfoResp.Str_NavDate, sSecurityInfoResp.Str_MfAmt, sSecurityInfoResp.Str_SipSecurity, sSecurityInfoResp.dMinRedemptionQty);
        return 1;
    }

    /// <summary>
    /// Start marker for security info records.
    /// </summary>
    internal static unsafe int GetSecurityInfoStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetSecurityInfoStart();
        return 1;
    }

    /// <summary>
    /// End marker for security info records.
    /// </summary>
    internal static unsafe int GetSecurityInfoEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetSecurityInfoEnd();
        return 1;
    }

    /// <summary>
    /// Same comment-only pattern, forwarding to Reset2FAResp.
    /// </summary>
    internal static unsafe int Reset2FARespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().Reset2FAResp(Strcomments);
               
        return 1;
    }

    /// <summary>
    /// Same comment-only pattern, forwarding to UnblockAccountResp.
    /// </summary>
    internal static unsafe int UnblockAccountRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().UnblockAccountResp(Strcomments);
               
        return 1;
    }

    /// <summary>
    /// Called once per image with that image's index string. GetAllImagesStart and GetAllImagesEnd
    /// bracket the list.
    /// </summary>
    internal static unsafe int GetAllImagesCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pIndex)
    {
        string StrIndex = new string(pIndex);
        Nest.CNest.GetClientObject().GetAllImages(StrIndex);
        return 1;
    }
    /// <summary>
    /// Ends the image index list.
    /// </summary>
    internal static unsafe int GetAllImagesEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllImagesEnd();
        return 1;
    }
    /// <summary>
    /// Begins the image index list.
    /// </summary>
    internal static unsafe int GetAllImagesStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllImagesStart();
        return 1;
    }

    /// <summary>
    /// Passes the save result text to SaveImageResp, with no check of its content.
    /// </summary>
    internal static unsafe int SaveImageRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        Nest.CNest.GetClientObject().SaveImageResp(Strcomments);
        return 1;
    }

    /// <summary>
    /// Forwards a single image index string to GetImage.
    /// </summary>
    internal static unsafe int GetImageCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pIndex)
    {
        string StrIndex= new string(pIndex);
        Nest.CNest.GetClientObject().GetImage(StrIndex);
        return 1;
    }

    /// <summary>
    /// Unlike the other image callbacks, this one takes no pClntData. The bytes and their count
    /// arrive directly as arguments.
    /// </summary>
    internal static unsafe int RetrieveImageCallBack(Nest.CNestCallBacks* t, sbyte* pImageFile, int iLen)
    {
                
        // The array is exactly as long as the image. Marshal.Copy fills all iLen bytes, so
        // RetrieveImage receives an array of length iLen.
        byte[] cArrImage = new byte[iLen];
        // Copy the bytes into managed memory before returning, because the native buffer behind
        // pImageFile is only read during this call. A negative iLen throws before RetrieveImage
        // is reached.
        System.Runtime.InteropServices.Marshal.Copy((IntPtr)pImageFile, cArrImage, 0, iLen);

        // The handler receives the managed copy, so it may keep the array after this callback
        // returns.
        Nest.CNest.GetClientObject().RetrieveImage(cArrImage);
         return 1;
    }
    /// <summary>
    /// Ends an image retrieval that RetrieveImageStartCallBack began.
    /// </summary>
    internal static unsafe int RetrieveImageEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().RetrieveImageEnd();
        return 1;
    }
    /// <summary>
    /// Begins an image retrieval. Image bytes then arrive through RetrieveImageCallBack.
    /// </summary>
    internal static unsafe int RetrieveImageStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().RetrieveImageStart();
        return 1;
    }

    /// <summary>
    /// End marker for exchange messages.
    /// </summary>
    internal static unsafe int GetExchMessagesEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExchMessagesEnd();
        return 1;
    }
    /// <summary>
    /// Start marker for exchange messages. Each message then arrives through
    /// SendExchMessagesCallBack.
    /// </summary>
    internal static unsafe int GetExchMessagesStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExchMessagesStart();
        return 1;
    }

    /// <summary>
    /// Copies two strings, the message text and its time text, and passes them in that order.
    /// </summary>
    internal static unsafe int SendExchMessagesCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pExchNews, sbyte* strExchNewsTime)
    {
        string StrExchNews = new string(pExchNews);
        string StrExchNewsTime = new string(strExchNewsTime);
        Nest.CNest.GetClientObject().SendExchMessages(StrExchNews, StrExchNewsTime);
        return 1;
    }

    /// <summary>
    /// Despite its name, this delivers one exercise order record rather than a request. It copies
    /// 20 strings, then eight numeric fields, from filled shares to trigger price.
    /// </summary>
    internal static unsafe int GetExerciseOrdersCallBack(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sExerciseOrderUpdate* pExerciseOrderUpdate)
    {
        Nest.sExerciseOrderUpdateResp sExerciseOrderUpdateResp = new Nest.sExerciseOrderUpdateResp();

        sExerciseOrderUpdateResp.Str_AccountId = new string(pExerciseOrderUpdate->pAccountId);
        sExerciseOrderUpdateResp.Str_CustomerFirm = new string(pExerciseOrderUpdate->pCustomerFirm);
        sExerciseOrderUpdateResp.Str_ExchSeg = new string(pExerciseOrderUpdate->pExchSeg);
        sExerciseOrderUpdateResp.Str_Product = new string(pExerciseOrderUpdate->pProduct);
        sExerciseOrderUpdateResp.Str_TrdSymbol = new string(pExerciseOrderUpdate->pTrdSymbol);
        sExerciseOrderUpdateResp.Str_TransType = new string(pExerciseOrderUpdate->pTransType);
        sExerciseOrderUpdateResp.Str_ExchOrdId = new string(pExerciseOrderUpdate->pExchOrdId);
        sExerciseOrderUpdateResp.Str_ExerciseDelNo = new string(pExerciseOrderUpdate->pExerciseDelNo);
        sExerciseOrderUpdateResp.Str_ReqId = new string(pExerciseOrderUpdate->pReqId);
        sExerciseOrderUpdateResp.Str_ConfirmedDate = new string(pExerciseOrderUpdate->pConfirmedDate);
        sExerciseOrderUpdateResp.Str_ExerciseType = new string(pExerciseOrderUpdate->pExerciseType);
        sExerciseOrderUpdateResp.Str_Demat = new string(pExerciseOrderUpdate->pDemat);
        sExerciseOrderUpdateResp.Str_Status = new string(pExerciseOrderUpdate->pStatus);
        sExerciseOrderUpdateResp.Str_NestUpdateTime = new string(pExerciseOrderUpdate->pNestUpdateTime);
        sExerciseOrderUpdateResp.Str_ConfirmedTime = new string(pExerciseOrderUpdate->pConfirmedTime);
        sExerciseOrderUpdateResp.Str_WarehouseLoc = new string(pExerciseOrderUpdate->pWarehouseLoc);
        sExerciseOrderUpdateResp.Str_Text = new string(pExerciseOrderUpdate->pText);
        sExerciseOrderUpdateResp.Str_Token = new string(pExerciseOrderUpdate->pToken);
        sExerciseOrderUpdateResp.Str_User = new string(pExerciseOrderUpdate->pUser);
        sExerciseOrderUpdateResp.Str_OrderGenType = new string(pExerciseOrderUpdate->pOrderGenType);
        sExerciseOrderUpdateResp.lFilledShares = pExerciseOrderUpdate->lFilledShares;
        sExerciseOrderUpdateResp.lUnFilledSize = pExerciseOrderUpdate->lUnFilledSize;
        sExerciseOrderUpdateResp.dAvgPrice = pExerciseOrderUpdate->dAvgPrice;
        sExerciseOrderUpdateResp.dStrikePrice = pExerciseOrderUpdate->dStrikePrice;
        sExerciseOrderUpdateResp.dPrice = pExerciseOrderUpdate->dPrice;
        sExerciseOrderUpdateResp.lQuantity = pExerciseOrderUpdate->lQuantity;
        sExerciseOrderUpdateResp.lDiscQuantity = pExerciseOrderUpdate->lDiscQuantity;
        sExerciseOrderUpdateResp.dTriggerPrice = pExerciseOrderUpdate->dTriggerPrice;

        // The arguments follow the assignment order: the 20 strings from account id to order
        // generation type, then filled, unfilled, average price, strike price, price, quantity,
        // disclosed quantity and trigger price.
        Nest.CNest.GetClientObject().GetExerciseOrders(sExerciseOrderUpdateResp.Str_AccountId, sExerciseOrderUpdateResp.Str_CustomerFirm, sExerciseOrderUpdateResp.Str_ExchSeg, sExerciseOrderUpdateResp.Str_Product, sExerciseOrderUpdateResp.Str_TrdSymbol, sExerciseOrderUpdateResp.Str_TransType, sExerciseOrderUpdateResp.Str_ExchOrdId, sExerciseOrderUpdateResp.Str_ExerciseDelNo, sExerciseOrderUpdateResp.Str_ReqId, sExerciseOrderUpdateResp.Str_ConfirmedDate, sExerciseOrderUpdateResp.Str_ExerciseType, sExerciseOrderUpdateResp.Str_Demat, sExerciseOrderUpdateResp.Str_Status, sExerciseOrderUpdateResp.Str_NestUpdateTime, sExerciseOrderUpdateResp.Str_ConfirmedTime, sExerciseOrderUpdateResp.Str_WarehouseLoc, sExerciseOrderUpdateResp.Str_Text, sExerciseOrderUpdateResp.Str_Token, sExerciseOrderUpdateResp.Str_User, sExerciseOrderUpdateResp.Str_OrderGenType, sExerciseOrderUpdateResp.lFilledShares, sExerciseOrderUpdateResp.lUnFilledSize, sExerciseOrderUpdateResp.dAvgPrice, sExerciseOrderUpdateResp.dStrikePrice, sExerciseOrderUpdateResp.dPrice, sExerciseOrderUpdateResp.lQuantity, sExerciseOrderUpdateResp.lDiscQuantity, sExerciseOrderUpdateResp.dTriggerPrice);
        return 1;
    }
    /// <summary>
    /// End marker for exercise order records.
    /// </summary>
    internal static unsafe int GetExerciseOrdersEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExerciseOrdersEnd();
        return 1;
    }
    /// <summary>
    /// Start marker for exercise order records.
    /// </summary>
    internal static unsafe int GetExerciseOrdersStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExerciseOrdersStart();
        return 1;
    }

    /// <summary>
    /// Forwards the market watch group settings as one string, unparsed.
    /// </summary>
    internal static unsafe int SendGroupSettingsCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pMarketWatch)
    {
        string StrMarketWatch = new string(pMarketWatch);
        Nest.CNest.GetClientObject().SendGroupSettings(StrMarketWatch);
        return 1;  
    }

    /// <summary>
    /// Same comment-only pattern, forwarding to SetGroupSettingsResp.
    /// </summary>
    internal static unsafe int SetGroupSettingsRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments = new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().SetGroupSettingsResp(Strcomments);
               
        return 1;
    }

    /// <summary>
    /// Copies two strings, criteria then basket, and forwards them in that order.
    /// </summary>
    internal static unsafe int SendTopnKeysCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pTopnCriteria, sbyte* pTopnBasket)
    {
        string StrTopnCriteria = new string(pTopnCriteria);
        string StrTopnBasket = new string(pTopnBasket);
        Nest.CNest.GetClientObject().SendTopnKeys(StrTopnCriteria,StrTopnBasket);
        return 1;
    }
    /// <summary>
    /// Start marker for top-n keys. This callback and its End partner take only t.
    /// </summary>
    internal static unsafe int GetTopnKeysStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTopnKeysStart();
        return 1;
    }
    /// <summary>
    /// End marker for top-n keys.
    /// </summary>
    internal static unsafe int GetTopnKeysEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTopnKeysEnd();
        return 1;
    }
}
