using System;

internal partial class Module1
{
    /// <summary>
    /// Converts one native VWAP record into managed values and forwards it with the request's time
    /// window. The string(sbyte*) constructor copies each terminated ANSI string with the default
    /// code page, so the managed values stay valid after the native record is released. A null
    /// pointer gives an empty string.
    /// </summary>
    internal static unsafe int GetAllVwapDataCallBack(Nest.CNestCallBacks* t, void* pClntData, int lStartTime, int lEndTime, NestSpace.sVwapData* pVwapData)
    {
        // The response object only gathers the converted fields. Its values are passed on one by
        // one, so the order of arguments in the client call matters, not this object.
        Nest.sVwapResp Obj_sToken = new Nest.sVwapResp();

        Obj_sToken.Str_Exchange = new string(pVwapData->pExchCode);
        Obj_sToken.Str_Symbol = new string(pVwapData->pSymbol);
        Obj_sToken.Str_Echo = new string(pVwapData->pEcho);
        Obj_sToken.lDateTime = pVwapData->lDateTime;
        Obj_sToken.dPrice = pVwapData->dPrice;
        Obj_sToken.dOpen = pVwapData->dOpen;
        Obj_sToken.dHigh = pVwapData->dHigh;
        Obj_sToken.dLow = pVwapData->dLow;
        Obj_sToken.dVolume = pVwapData->dVolume;
        Obj_sToken.dOpenInterest = pVwapData->dOpenInterest;
        Obj_sToken.iPeriodicity = pVwapData->iPeriodicity;
        Obj_sToken.dVwapCloseRate = pVwapData->dVwapCloseRate;
        Obj_sToken.dVwap = pVwapData->dVwap;

        // lStartTime and lEndTime are placed between Str_Echo and dVwapCloseRate in this argument
        // list, which does not match the order of the callback's own parameters. Keep this order
        // in line with the client method's signature.
        Nest.CNest.GetClientObject().GetAllVwapData(Obj_sToken.Str_Exchange, Obj_sToken.Str_Symbol, Obj_sToken.lDateTime, Obj_sToken.dPrice, Obj_sToken.dOpen, Obj_sToken.dHigh, Obj_sToken.dLow, Obj_sToken.dVolume, Obj_sToken.dOpenInterest, Obj_sToken.iPeriodicity, Obj_sToken.Str_Echo, lStartTime, lEndTime, Obj_sToken.dVwapCloseRate, Obj_sToken.dVwap);

        // Every callback in this class returns 1 unconditionally. No path reports a failure code
        // back to the native library.
        return 1;
    }

    /// <summary>
    /// The Start and End callbacks carry no data. They only mark the bounds of a series of
    /// per-record callbacks, so the client can reset before the first record and finish after the
    /// last.
    /// </summary>
    internal static unsafe int GetAllVwapDataEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataEnd();
        return 1;
    }

    internal static unsafe int GetAllVwapDataStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataStart();
        return 1;
    }

    /// <summary>
    /// Takes the record pointer before the two time values, the reverse of the VWAP callbacks. The
    /// native side binds by signature, so this parameter order must be kept.
    /// </summary>
    internal static unsafe int GetHistoricalDataCallBack(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sVwapData* pVwapData, int lStartTime, int lEndTime)
    {
        // Echo, VWAP close rate and VWAP are not read here, so those fields of the response stay
        // at their defaults and are not forwarded.
        Nest.sVwapResp Obj_sToken = new Nest.sVwapResp();
        Obj_sToken.Str_Exchange = new string(pVwapData->pExchCode);
        Obj_sToken.Str_Symbol = new string(pVwapData->pSymbol);
        Obj_sToken.lDateTime = pVwapData->lDateTime;
        Obj_sToken.dPrice = pVwapData->dPrice;
        Obj_sToken.dOpen = pVwapData->dOpen;
        Obj_sToken.dHigh = pVwapData->dHigh;
        Obj_sToken.dLow = pVwapData->dLow;
        Obj_sToken.dVolume = pVwapData->dVolume;
        Obj_sToken.dOpenInterest = pVwapData->dOpenInterest;
        Obj_sToken.iPeriodicity = pVwapData->iPeriodicity;

        // Unlike the VWAP forwarders, this call has no echo argument, and the time window is
        // placed last.
        Nest.CNest.GetClientObject().GetHistoricalData(Obj_sToken.Str_Exchange, Obj_sToken.Str_Symbol, Obj_sToken.lDateTime, Obj_sToken.dPrice, Obj_sToken.dOpen, Obj_sToken.dHigh, Obj_sToken.dLow, Obj_sToken.dVolume, Obj_sToken.dOpenInterest, Obj_sToken.iPeriodicity, lStartTime, lEndTime);

        return 1;
    }

    internal static unsafe int GetHistoricalDataEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetHistoricalDataEnd();
        return 1;
    }

    internal static unsafe int GetHistoricalDataStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetHistoricalDataStart();
        return 1;
    }

    /// <summary>
    /// Same conversion as GetAllVwapDataCallBack, except that dVwapCloseRate and dVwap are neither
    /// copied nor forwarded.
    /// </summary>
    internal static unsafe int GetAllVwapDataLocalCallBack(Nest.CNestCallBacks* t, void* pClntData, int lStartTime, int lEndTime, NestSpace.sVwapData* pVwapData)
    {

        Nest.sVwapResp Obj_sToken = new Nest.sVwapResp();
        Obj_sToken.Str_Exchange = new string(pVwapData->pExchCode);
        Obj_sToken.Str_Symbol = new string(pVwapData->pSymbol);
        Obj_sToken.Str_Echo = new string(pVwapData->pEcho);
        Obj_sToken.lDateTime = pVwapData->lDateTime;
        Obj_sToken.dPrice = pVwapData->dPrice;
        Obj_sToken.dOpen = pVwapData->dOpen;
        Obj_sToken.dHigh = pVwapData->dHigh;
        Obj_sToken.dLow = pVwapData->dLow;
        Obj_sToken.dVolume = pVwapData->dVolume;
        Obj_sToken.dOpenInterest = pVwapData->dOpenInterest;
        Obj_sToken.iPeriodicity = pVwapData->iPeriodicity;

        // The argument order matches GetAllVwapData up to lEndTime, and the call ends there.
        Nest.CNest.GetClientObject().GetAllVwapDataLocal(Obj_sToken.Str_Exchange, Obj_sToken.Str_Symbol, Obj_sToken.lDateTime, Obj_sToken.dPrice, Obj_sToken.dOpen, Obj_sToken.dHigh, Obj_sToken.dLow, Obj_sToken.dVolume, Obj_sToken.dOpenInterest, Obj_sToken.iPeriodicity, Obj_sToken.Str_Echo, lStartTime, lEndTime);
        return 1;
    }

    internal static unsafe int GetAllVwapDataLocalEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataLocalEnd();
        return 1;
    }

    internal static unsafe int GetAllVwapDataLocalStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllVwapDataLocalStart();
        return 1;
    }

    
    /// <summary>
    /// Response callbacks of this form carry a single text comment. Its content is passed through
    /// unchanged, and no status is parsed here.
    /// </summary>
    internal static unsafe int CheckTransPassResp(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().CheckTransPassResp(Strcomments);
        
        return 1;
    }

    internal static unsafe int ValidateUidPwdRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
         //'Raise an Event to alert the Application of the above response
         Nest.CNest.GetClientObject().ValidateUidPwdResp(Strcomments);  
         return 1;
        
    }

    internal static unsafe int ForgetPasswordRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().ForgetPasswordResp(Strcomments);
               
        return 1;
    }

    internal static unsafe int CheckTokenValidityRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().CheckTokenValidityResp(Strcomments);
        return 1;
    }

    /// <summary>
    /// Converts every text field of the profile. The six bank slots and three depository account
    /// slots map one to one, and the client arguments follow the same order in which the fields are
    /// read.
    /// </summary>
    internal static unsafe int SendUserProfileCallBack(Nest.CNestCallBacks* t, NestSpace.sUserProfile* pUserProfile)
    {
        Nest.sUserProfileResp Obj_sToken = new Nest.sUserProfileResp();
        Obj_sToken.Str_EmailAddress = new string(pUserProfile->pEmailAddr);
        Obj_sToken.Str_CellAddress = new string(pUserProfile->pCellNo);
        Obj_sToken.Str_AccountId = new string(pUserProfile->pAccountId);
        Obj_sToken.Str_BankName = new string(pUserProfile->pBankName);
        Obj_sToken.Str_BankAcctNo = new string(pUserProfile->pBankAcctNo);
        Obj_sToken.Str_BankBranchName = new string(pUserProfile->pBankBranchName);
        Obj_sToken.Str_BankName2 = new string(pUserProfile->pBankName2);
        Obj_sToken.Str_BankAcctNo2 = new string(pUserProfile->pBankAcctNo2);
        Obj_sToken.Str_BankBranchName2 = new string(pUserProfile->pBankBranchName2);
        Obj_sToken.Str_BankName3 = new string(pUserProfile->pBankName3);
        Obj_sToken.Str_BankAcctNo3 = new string(pUserProfile->pBankAcctNo3);
        Obj_sToken.Str_BankBranchName3 = new string(pUserProfile->pBankBranchName3);
        Obj_sToken.Str_BankName4 = new string(pUserProfile->pBankName4);
        Obj_sToken.Str_BankAcctNo4 = new string(pUserProfile->pBankAcctNo4);
        Obj_sToken.Str_BankBranchName4 = new string(pUserProfile->pBankBranchName4);
        Obj_sToken.Str_BankName5 = new string(pUserProfile->pBankName5);
        Obj_sToken.Str_BankAcctNo5 = new string(pUserProfile->pBankAcctNo5);
        Obj_sToken.Str_BankBranchName5 = new string(pUserProfile->pBankBranchName5);
        Obj_sToken.Str_BankName6 = new string(pUserProfile->pBankName6);
        Obj_sToken.Str_BankAcctNo6 = new string(pUserProfile->pBankAcctNo6);
        Obj_sToken.Str_BankBranchName6 = new string(pUserProfile->pBankBranchName6);
        Obj_sToken.Str_DpAcctNo = new string(pUserProfile->pDpAcctNo);
        Obj_sToken.Str_DpAcctNo2 = new string(pUserProfile->pDpAcctNo2);
        Obj_sToken.Str_DpAcctNo3 = new string(pUserProfile->pDpAcctNo3);
        Obj_sToken.Str_Broker = new string(pUserProfile->pBroker);
        Obj_sToken.Str_PanNo = new string(pUserProfile->pPan);

        // This call has 26 positional string arguments of the same type. A swapped pair would
        // still compile, so keep the order in line with SendUserProfile's parameters.
        Nest.CNest.GetClientObject().SendUserProfile(Obj_sToken.Str_EmailAddress, Obj_sToken.Str_CellAddress, Obj_sToken.Str_AccountId, Obj_sToken.Str_BankName, Obj_sToken.Str_BankAcctNo, Obj_sToken.Str_BankBranchName, Obj_sToken.Str_BankName2, Obj_sToken.Str_BankAcctNo2, Obj_sToken.Str_BankBranchName2, Obj_sToken.Str_BankName3, Obj_sToken.Str_BankAcctNo3, Obj_sToken.Str_BankBranchName3, Obj_sToken.Str_BankName4, Obj_sToken.Str_BankAcctNo4, Obj_sToken.Str_BankBranchName4, Obj_sToken.Str_BankName5, Obj_sToken.Str_BankAcctNo5, Obj_sToken.Str_BankBranchName5, Obj_sToken.Str_BankName6, Obj_sToken.Str_BankAcctNo6, Obj_sToken.Str_BankBranchName6, Obj_sToken.Str_DpAcctNo, Obj_sToken.Str_DpAcctNo2, Obj_sToken.Str_DpAcctNo3, Obj_sToken.Str_Broker, Obj_sToken.Str_PanNo);
        
        return 1;
    }

    /// <summary>
    /// The profile, trigger range, user details, transfer status, security info and top-N callbacks
    /// take no client-data pointer, so their signatures differ from the others.
    /// </summary>
    internal static unsafe int GetUserProfileStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserProfileStart();
        return 1;
    }

    internal static unsafe int GetUserProfileEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserProfileEnd();
        return 1;
    }

    /// <summary>
    /// Both bounds arrive by pointer and are read once. The values seen here are the ones
    /// forwarded, and later native changes are not observed.
    /// </summary>
    internal static unsafe int SendTriggerRangeForCOCallBack(Nest.CNestCallBacks* t, double* dLowRange, double* dHighRange)
    {
        double Obj_dbllowrange = *dLowRange;
        double Obj_dblhighrange = *dHighRange;
            
        Nest.CNest.GetClientObject().SendTriggerRangeForCO(Obj_dbllowrange,Obj_dblhighrange);
        return 1;
    }

    internal static unsafe int GetTriggerRangeForCOStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTriggerRangeForCOStart();
        return 1;
    }

    internal static unsafe int GetTriggerRangeForCOEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTriggerRangeForCOEnd();
        return 1;
    }

    /// <summary>
    /// Forwards four text fields in the order they are read.
    /// </summary>
    internal static unsafe int SendUserDetailsCallBack(Nest.CNestCallBacks* t, NestSpace.sUserDetails* pUserDetails)
    {
        Nest.sUserDetailsResp Obj_sToken = new Nest.sUserDetailsResp();
        Obj_sToken.Str_Branch = new string(pUserDetails->pBranch);
        Obj_sToken.Str_Broker = new string(pUserDetails->pBroker);
        Obj_sToken.Str_UserType = new string(pUserDetails->pUserType);
        Obj_sToken.Str_Product = new string(pUserDetails->pProduct);

        Nest.CNest.GetClientObject().SendUserDetails(Obj_sToken.Str_Branch, Obj_sToken.Str_Broker, Obj_sToken.Str_UserType, Obj_sToken.Str_Product);
        
        return 1;
    }

    internal static unsafe int GetUserDetailsStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserDetailsStart();
        return 1;
    }

    internal static unsafe int GetUserDetailsEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetUserDetailsEnd();
        return 1;
    }

    /// <summary>
    /// The amount and request date are copied as plain numbers. No conversion or formatting is
    /// applied here.
    /// </summary>
    internal static unsafe int SendTransferStatusCallBack(Nest.CNestCallBacks* t, NestSpace.sTransferStatus* pTransferStatus)
    {
        Nest.sTransferStatusResp Obj_sToken = new Nest.sTransferStatusResp();
        Obj_sToken.Str_AccountId = new string(pTransferStatus->pAccountId);
        Obj_sToken.Str_MerchantRefNo = new string(pTransferStatus->pMerchantRefNo);
        Obj_sToken.Str_BankRefNo = new string(pTransferStatus->pBankRefNo);
        Obj_sToken.Str_Status = new string(pTransferStatus->pStatus);
        Obj_sToken.Str_Comment = new string(pTransferStatus->pComment);
        Obj_sToken.Str_Exchange = new string(pTransferStatus->pExchange);
        Obj_sToken.Str_BankName = new string(pTransferStatus->pBankName);
        Obj_sToken.Str_ReportType = new string(pTransferStatus->pReportType);
        Obj_sToken.Str_Segment = new string(pTransferStatus->pSegment);
        Obj_sToken.Str_RequestType = new string(pTransferStatus->pRequestType);
        Obj_sToken.Str_Text = new string(pTransferStatus->pText);
        Obj_sToken.dTransactionAmount = pTransferStatus->dTransactionAmount;
        Obj_sToken.iReqDate = pTransferStatus->iReqDate;
            
            
        // This call has eleven string arguments followed by the amount and the date. The order
        // must match SendTransferStatus.
        Nest.CNest.GetClientObject().SendTransferStatus(Obj_sToken.Str_AccountId, Obj_sToken.Str_MerchantRefNo, Obj_sToken.Str_BankRefNo, Obj_sToken.Str_Status, Obj_sToken.Str_Comment, Obj_sToken.Str_Exchange, Obj_sToken.Str_BankName, Obj_sToken.Str_ReportType, Obj_sToken.Str_Segment, Obj_sToken.Str_RequestType, Obj_sToken.Str_Text, Obj_sToken.dTransactionAmount, Obj_sToken.iReqDate);
         return 1;
    }

    internal static unsafe int GetTransferStatusStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTransferStatusStart();
        return 1;
    }

    internal static unsafe int GetTransferStatusEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTransferStatusEnd();
        return 1;
    }

    /// <summary>
    /// Converts a large security record. Dates, margins, NAV and amounts arrive as text and stay
    /// text, while the quantities, ranges, tick size and price fractions stay numeric as received.
    /// </summary>
    internal static unsafe int SendSecurityInfoCallBack(Nest.CNestCallBacks* t, NestSpace.sSecurityInfo* pSecurityInfo)
    {
        Nest.sSecurityInfoResp Obj_sToken = new Nest.sSecurityInfoResp();
        Obj_sToken.Str_Symbol = new string(pSecurityInfo->pSymbol);
        Obj_sToken.Str_Exchange = new string(pSecurityInfo->pExchange);
        Obj_sToken.Str_ExchSeg = new string(pSecurityInfo->pExchSeg);
        Obj_sToken.Str_Group = new string(pSecurityInfo->pGroup);
        Obj_sToken.Str_InstName = new string(pSecurityInfo->pInstName);
        Obj_sToken.Str_ExpiryDate = new string(pSecurityInfo->pExpiryDate);
        Obj_sToken.Str_IssueDate = new string(pSecurityInfo->pIssueDate);
        Obj_sToken.Str_MaturityDate = new string(pSecurityInfo->pMaturityDate);
        Obj_sToken.Str_ListingDate = new string(pSecurityInfo->pListingDate);
        Obj_sToken.Str_NoDelStartDate = new string(pSecurityInfo->pNoDelStartDate);
        Obj_sToken.Str_NoDelEndDate = new string(pSecurityInfo->pNoDelEndDate);
        Obj_sToken.Str_BookClsStartDate = new string(pSecurityInfo->pBookClsStartDate);
        Obj_sToken.Str_BookClsEndDate = new string(pSecurityInfo->pBookClsEndDate);
        Obj_sToken.Str_RecordDate = new string(pSecurityInfo->pRecordDate);
        Obj_sToken.Str_CreditRating = new string(pSecurityInfo->pCreditRating);
        Obj_sToken.Str_ReAdminDate = new string(pSecurityInfo->pReAdminDate);
        Obj_sToken.Str_ExpulsionDate = new string(pSecurityInfo->pExpulsionDate);
        Obj_sToken.Str_LocalUpdateTime = new string(pSecurityInfo->pLocalUpdateTime);
        Obj_sToken.Str_DeliveryUnits = new string(pSecurityInfo->pDeliveryUnits);
        Obj_sToken.Str_PriceUnits = new string(pSecurityInfo->pPriceUnits);
        Obj_sToken.Str_LastTradingDate = new string(pSecurityInfo->pLastTradingDate);
        Obj_sToken.Str_TenderPeridEndDate = new string(pSecurityInfo->pTenderPeridEndDate);
        Obj_sToken.Str_TenderPeridStartDate = new string(pSecurityInfo->pTenderPeridStartDate);
        Obj_sToken.Str_SellVarMargin = new string(pSecurityInfo->pSellVarMargin);
        Obj_sToken.Str_BuyVarMargin = new string(pSecurityInfo->pBuyVarMargin);
        Obj_sToken.Str_InstrumentInfo = new string(pSecurityInfo->pInstrumentInfo);
        Obj_sToken.Str_RemarksText = new string(pSecurityInfo->pRemarksText);
        Obj_sToken.iPermittedToTrade = pSecurityInfo->iPermittedToTrade;
        Obj_sToken.iBoardLotQty = pSecurityInfo->iBoardLotQty;
        Obj_sToken.iIssuerate = pSecurityInfo->iIssuerate;
        Obj_sToken.iOpenInterest = pSecurityInfo->iOpenInterest;
        Obj_sToken.iHighPriceRange = pSecurityInfo->iHighPriceRange;
        Obj_sToken.iLowPriceRange = pSecurityInfo->iLowPriceRange;
        Obj_sToken.iTickSize = pSecurityInfo->iTickSize;
        Obj_sToken.dPriceDen = pSecurityInfo->dPriceDen;
        Obj_sToken.dPriceNum = pSecurityInfo->dPriceNum;
        Obj_sToken.dGenDen = pSecurityInfo->dGenDen;
        Obj_sToken.dGenNum = pSecurityInfo->dGenNum;
        Obj_sToken.iPriceQuatation = pSecurityInfo->iPriceQuatation;
        Obj_sToken.dMaxOrderSize = pSecurityInfo->dMaxOrderSize;
        Obj_sToken.dWarningQty = pSecurityInfo->dWarningQty;
        Obj_sToken.dFreezeQty = pSecurityInfo->dFreezeQty;
        Obj_sToken.dIssueCapital = pSecurityInfo->dIssueCapital;
        Obj_sToken.dExposureMargin = pSecurityInfo->dExposureMargin;
        Obj_sToken.Str_MarketSector = new string(pSecurityInfo->pMarketSector);
        Obj_sToken.Str_ExerciseStartDate = new string(pSecurityInfo->pExerciseStartDate);
        Obj_sToken.Str_ExerciseEndDate = new string(pSecurityInfo->pExerciseEndDate);
        Obj_sToken.iLotSize = pSecurityInfo->iLotSize;
        Obj_sToken.Str_Segment = new string(pSecurityInfo->pSegment);
        Obj_sToken.Str_Nav = new string(pSecurityInfo->pNav);
        Obj_sToken.Str_NavDate = new string(pSecurityInfo->pNavDate);
        Obj_sToken.Str_MfAmt = new string(pSecurityInfo->pMfAmt);
        Obj_sToken.Str_SipSecurity = new string(pSecurityInfo->pSipSecurity);
        Obj_sToken.dMinRedemptionQty = pSecurityInfo->dMinRedemptionQty;

        // This call has 54 positional arguments, with the strings and numbers interleaved. Any new
        // field must be added at the same position here and in SendSecurityInfo.
        Nest.CNest.GetClientObject().SendSecurityInfo(Obj_sToken.Str_Symbol, Obj_sToken.Str_Exchange, Obj_sToken.Str_ExchSeg, Obj_sToken.Str_Group, Obj_sToken.Str_InstName, Obj_sToken.Str_ExpiryDate, Obj_sToken.Str_IssueDate, Obj_sToken.Str_MaturityDate, Obj_sToken.Str_ListingDate, Obj_sToken.Str_NoDelStartDate, Obj_sToken.Str_NoDelEndDate, Obj_sToken.Str_BookClsStartDate, Obj_sToken.Str_BookClsEndDate, Obj_sToken.Str_RecordDate, Obj_sToken.Str_CreditRating, Obj_sToken.Str_ReAdminDate, Obj_sToken.Str_ExpulsionDate, Obj_sToken.Str_LocalUpdateTime, Obj_sToken.Str_DeliveryUnits, Obj_sToken.Str_PriceUnits, Obj_sToken.Str_LastTradingDate, Obj_sToken.Str_TenderPeridEndDate, Obj_sToken.Str_TenderPeridStartDate, Obj_sToken.Str_SellVarMargin, Obj_sToken.Str_BuyVarMargin, Obj_sToken.Str_InstrumentInfo, Obj_sToken.Str_RemarksText, Obj_sToken.iPermittedToTrade, Obj_sToken.iBoardLotQty, Obj_sToken.iIssuerate, Obj_sToken.iOpenInterest, Obj_sToken.iHighPriceRange, Obj_sToken.iLowPriceRange, Obj_sToken.iTickSize, Obj_sToken.dPriceDen, Obj_sToken.dPriceNum, Obj_sToken.dGenDen, Obj_sToken.dGenNum, Obj_sToken.iPriceQuatation, Obj_sToken.dMaxOrderSize, Obj_sToken.dWarningQty, Obj_sToken.dFreezeQty, Obj_sToken.dIssueCapital, Obj_sToken.dExposureMargin, Obj_sToken.Str_MarketSector, Obj_sToken.Str_ExerciseStartDate, Obj_sToken.Str_ExerciseEndDate, Obj_sToken.iLotSize, Obj_sToken.Str_Segment, Obj_sToken.Str_Nav, Obj_sToken.Str_NavDate, Obj_sToken.Str_MfAmt, Obj_sToken.Str_SipSecurity, Obj_sToken.dMinRedemptionQty);
        return 1;
    }

    internal static unsafe int GetSecurityInfoStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetSecurityInfoStart();
        return 1;
    }

    internal static unsafe int GetSecurityInfoEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetSecurityInfoEnd();
        return 1;
    }

    internal static unsafe int Reset2FARespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().Reset2FAResp(Strcomments);
               
        return 1;
    }

    internal static unsafe int UnblockAccountRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().UnblockAccountResp(Strcomments);
               
        return 1;
    }

    /// <summary>
    /// Each call delivers one image index. The list as a whole is bounded by GetAllImagesStart and
    /// GetAllImagesEnd.
    /// </summary>
    internal static unsafe int GetAllImagesCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pIndex)
    {
        string StrIndex = new string(pIndex);
        Nest.CNest.GetClientObject().GetAllImages(StrIndex);
        return 1;
    }
    internal static unsafe int GetAllImagesEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllImagesEnd();
        return 1;
    }
    internal static unsafe int GetAllImagesStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetAllImagesStart();
        return 1;
    }

    internal static unsafe int SaveImageRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments= new string(pComments);
        Nest.CNest.GetClientObject().SaveImageResp(Strcomments);
        return 1;
    }

    internal static unsafe int GetImageCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pIndex)
    {
        string StrIndex= new string(pIndex);
        Nest.CNest.GetClientObject().GetImage(StrIndex);
        return 1;
    }

    /// <summary>
    /// Receives one chunk of raw image bytes of length iLen. Unlike the text callbacks, pImageFile
    /// is not read as a terminated string, so embedded zero bytes are kept.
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

        Nest.CNest.GetClientObject().RetrieveImage(cArrImage);
         return 1;
    }
    internal static unsafe int RetrieveImageEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().RetrieveImageEnd();
        return 1;
    }
    internal static unsafe int RetrieveImageStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().RetrieveImageStart();
        return 1;
    }

    internal static unsafe int GetExchMessagesEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExchMessagesEnd();
        return 1;
    }
    internal static unsafe int GetExchMessagesStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExchMessagesStart();
        return 1;
    }

    /// <summary>
    /// The news text and its time come as two separate terminated strings. The time is forwarded as
    /// text, not parsed.
    /// </summary>
    internal static unsafe int SendExchMessagesCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pExchNews, sbyte* strExchNewsTime)
    {
        string StrExchNews = new string(pExchNews);
        string StrExchNewsTime = new string(strExchNewsTime);
        Nest.CNest.GetClientObject().SendExchMessages(StrExchNews, StrExchNewsTime);
        return 1;
    }

    /// <summary>
    /// Converts one exercise order. The quantity and price fields are copied as numbers and the
    /// rest as text, and the argument order below must match GetExerciseOrders.
    /// </summary>
    internal static unsafe int GetExerciseOrdersCallBack(Nest.CNestCallBacks* t, void* pClntData, NestSpace.sExerciseOrderUpdate* pExerciseOrderUpdate)
    {
        Nest.sExerciseOrderUpdateResp Obj_sToken = new Nest.sExerciseOrderUpdateResp();

        Obj_sToken.Str_AccountId = new string(pExerciseOrderUpdate->pAccountId);
        Obj_sToken.Str_CustomerFirm = new string(pExerciseOrderUpdate->pCustomerFirm);
        Obj_sToken.Str_ExchSeg = new string(pExerciseOrderUpdate->pExchSeg);
        Obj_sToken.Str_Product = new string(pExerciseOrderUpdate->pProduct);
        Obj_sToken.Str_TrdSymbol = new string(pExerciseOrderUpdate->pTrdSymbol);
        Obj_sToken.Str_TransType = new string(pExerciseOrderUpdate->pTransType);
        Obj_sToken.Str_ExchOrdId = new string(pExerciseOrderUpdate->pExchOrdId);
        Obj_sToken.Str_ExerciseDelNo = new string(pExerciseOrderUpdate->pExerciseDelNo);
        Obj_sToken.Str_ReqId = new string(pExerciseOrderUpdate->pReqId);
        Obj_sToken.Str_ConfirmedDate = new string(pExerciseOrderUpdate->pConfirmedDate);
        Obj_sToken.Str_ExerciseType = new string(pExerciseOrderUpdate->pExerciseType);
        Obj_sToken.Str_Demat = new string(pExerciseOrderUpdate->pDemat);
        Obj_sToken.Str_Status = new string(pExerciseOrderUpdate->pStatus);
        Obj_sToken.Str_NestUpdateTime = new string(pExerciseOrderUpdate->pNestUpdateTime);
        Obj_sToken.Str_ConfirmedTime = new string(pExerciseOrderUpdate->pConfirmedTime);
        Obj_sToken.Str_WarehouseLoc = new string(pExerciseOrderUpdate->pWarehouseLoc);
        Obj_sToken.Str_Text = new string(pExerciseOrderUpdate->pText);
        Obj_sToken.Str_Token = new string(pExerciseOrderUpdate->pToken);
        Obj_sToken.Str_User = new string(pExerciseOrderUpdate->pUser);
        Obj_sToken.Str_OrderGenType = new string(pExerciseOrderUpdate->pOrderGenType);
        Obj_sToken.lFilledShares = pExerciseOrderUpdate->lFilledShares;
        Obj_sToken.lUnFilledSize = pExerciseOrderUpdate->lUnFilledSize;
        Obj_sToken.dAvgPrice = pExerciseOrderUpdate->dAvgPrice;
        Obj_sToken.dStrikePrice = pExerciseOrderUpdate->dStrikePrice;
        Obj_sToken.dPrice = pExerciseOrderUpdate->dPrice;
        Obj_sToken.lQuantity = pExerciseOrderUpdate->lQuantity;
        Obj_sToken.lDiscQuantity = pExerciseOrderUpdate->lDiscQuantity;
        Obj_sToken.dTriggerPrice = pExerciseOrderUpdate->dTriggerPrice;

        Nest.CNest.GetClientObject().GetExerciseOrders(Obj_sToken.Str_AccountId, Obj_sToken.Str_CustomerFirm, Obj_sToken.Str_ExchSeg, Obj_sToken.Str_Product, Obj_sToken.Str_TrdSymbol, Obj_sToken.Str_TransType, Obj_sToken.Str_ExchOrdId, Obj_sToken.Str_ExerciseDelNo, Obj_sToken.Str_ReqId, Obj_sToken.Str_ConfirmedDate, Obj_sToken.Str_ExerciseType, Obj_sToken.Str_Demat, Obj_sToken.Str_Status, Obj_sToken.Str_NestUpdateTime, Obj_sToken.Str_ConfirmedTime, Obj_sToken.Str_WarehouseLoc, Obj_sToken.Str_Text, Obj_sToken.Str_Token, Obj_sToken.Str_User, Obj_sToken.Str_OrderGenType, Obj_sToken.lFilledShares, Obj_sToken.lUnFilledSize, Obj_sToken.dAvgPrice, Obj_sToken.dStrikePrice, Obj_sToken.dPrice, Obj_sToken.lQuantity, Obj_sToken.lDiscQuantity, Obj_sToken.dTriggerPrice);
        return 1;
    }
    internal static unsafe int GetExerciseOrdersEndCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExerciseOrdersEnd();
        return 1;
    }
    internal static unsafe int GetExerciseOrdersStartCallBack(Nest.CNestCallBacks* t, void* pClntData)
    {
        Nest.CNest.GetClientObject().GetExerciseOrdersStart();
        return 1;
    }

    /// <summary>
    /// The group settings come as one string and are forwarded without splitting.
    /// </summary>
    internal static unsafe int SendGroupSettingsCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pMarketWatch)
    {
        string StrMarketWatch = new string(pMarketWatch);
        Nest.CNest.GetClientObject().SendGroupSettings(StrMarketWatch);
        return 1;  
    }

    internal static unsafe int SetGroupSettingsRespCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pComments)
    {
        string Strcomments = new string(pComments);
        //'Raise an Event to alert the Application of the above response
        Nest.CNest.GetClientObject().SetGroupSettingsResp(Strcomments);
               
        return 1;
    }

    /// <summary>
    /// The criteria and basket are two independent strings, forwarded in that order.
    /// </summary>
    internal static unsafe int SendTopnKeysCallBack(Nest.CNestCallBacks* t, void* pClntData, sbyte* pTopnCriteria, sbyte* pTopnBasket)
    {
        string StrTopnCriteria = new string(pTopnCriteria);
        string StrTopnBasket = new string(pTopnBasket);
        Nest.CNest.GetClientObject().SendTopnKeys(StrTopnCriteria,StrTopnBasket);
        return 1;
    }
    internal static unsafe int GetTopnKeysStartCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTopnKeysStart();
        return 1;
    }
    internal static unsafe int GetTopnKeysEndCallBack(Nest.CNestCallBacks* t)
    {
        Nest.CNest.GetClientObject().GetTopnKeysEnd();
        return 1;
    }
}
