// Stand-in for the native library's NestSpace records: only the fields the wrapper reads, typed from
// that use. Records the wrapper reads at raw offsets only are left empty.
namespace NestSpace
{
	public enum ErrorCode
	{
	}

	public unsafe struct sAlertInfo
	{
		public sbyte* Str_AlertId;
		public uint Str_AlertValidity;
		public uint Str_CellAddr;
		public uint Str_EmailAddr;
		public uint Str_ExchSeg;
		public sbyte* Str_ModeOfIntimation;
		public uint Str_NestOrderNo;
		public sbyte* Str_Operation;
		public sbyte* Str_Source;
		public uint Str_Symbol;
		public sbyte* Str_TargetId;
		public uint Str_User;
	}

	public unsafe struct sAlgoData
	{
		public double dMaxPOV;
		public double dPOV;
		public int lBasketIndicator;
		public int lBlockQuan;
		public int lInterval;
		public int lLotSize;
		public int lMaxBlockQuan;
		public int lMaxQuan;
		public int lPrice;
		public int lQuantity;
		public sbyte* pStrAlgoType;
		public sbyte* pStrBasketId;
		public sbyte* pStrClient;
		public sbyte* pStrCustFirm;
		public sbyte* pStrEndTime;
		public sbyte* pStrExchSeg;
		public sbyte* pStrFixTag;
		public sbyte* pStrFixTag2;
		public sbyte* pStrLineId;
		public sbyte* pStrOrdDur;
		public sbyte* pStrPriceType;
		public sbyte* pStrProduct;
		public sbyte* pStrRemarks;
		public sbyte* pStrScripRefKey;
		public sbyte* pStrStartTime;
		public sbyte* pStrStatus;
		public sbyte* pStrSymbol;
		public sbyte* pStrTransType;
		public sbyte* pStrTrdSym;
		public sbyte* pStrUser;
		public sbyte* pStrWaveId;
	}

	public unsafe struct sBasketHistory
	{
		public double dPercentage;
		public int lDiscQuan;
		public int lInterval;
		public int lPrice;
		public int lQuanToFill;
		public sbyte* pStrAccId;
		public sbyte* pStrBasketId;
		public sbyte* pStrCustomerFirm;
		public sbyte* pStrEndTime;
		public sbyte* pStrExchOrdId;
		public sbyte* pStrExchOrdUpdateTime;
		public sbyte* pStrExchSeg;
		public sbyte* pStrExchTime;
		public sbyte* pStrLineId;
		public sbyte* pStrNestOrdNo;
		public sbyte* pStrOrdDuration;
		public sbyte* pStrOrdStatus;
		public sbyte* pStrPriceType;
		public sbyte* pStrProduct;
		public sbyte* pStrReportType;
		public sbyte* pStrStartTime;
		public sbyte* pStrStatus;
		public sbyte* pStrSymbol;
		public sbyte* pStrTrdSymbol;
		public sbyte* pStrUser;
		public sbyte* pStrWaveId;
	}

	public unsafe struct sBWLUpdate
	{
		public double dAvgPrice;
		public int lFilledQuan;
		public int lPrice;
		public int lQuantity;
		public int lUnFilledSize;
		public int lUnPlacedQuan;
		public sbyte* StrAccId;
		public sbyte* StrBasketId;
		public sbyte* StrBasketType;
		public sbyte* StrLineId;
		public sbyte* StrMsgId;
		public sbyte* StrSourceUserId;
		public sbyte* StrStatus;
		public sbyte* StrStrategyType;
		public sbyte* StrText;
		public sbyte* StrUser;
		public sbyte* StrWaveId;
	}

	public struct sClientData
	{
	}

	public unsafe struct sCompanyResp
	{
		public sbyte* StrAddrCity;
		public sbyte* StrAddrCountry;
		public sbyte* StrAddress;
		public sbyte* StrAddrState;
		public sbyte* StrAddrStreet1;
		public sbyte* StrAddrStreet2;
		public sbyte* StrAddrZip;
		public sbyte* StrCellAddr;
		public sbyte* StrCompanyId;
		public sbyte* StrCompanyName;
		public sbyte* StrComplOfficer;
		public sbyte* StrCustRef;
		public sbyte* StrEmailAddr;
		public sbyte* StrPhoneRes;
		public sbyte* StrStatusInd;
	}

	public unsafe struct sDealerDetails
	{
		public sbyte* FirmId;
		public sbyte* FirmOrdEnb;
		public sbyte* OrderTypes;
		public sbyte* szFirmId;
		public sbyte* szFirmOrdEnb;
		public sbyte* szOrderTypes;
	}

	public unsafe struct sExerciseOrderUpdate
	{
		public double dAvgPrice;
		public double dPrice;
		public double dStrikePrice;
		public double dTriggerPrice;
		public int lDiscQuantity;
		public int lFilledShares;
		public int lQuantity;
		public int lUnFilledSize;
		public sbyte* pAccountId;
		public sbyte* pConfirmedDate;
		public sbyte* pConfirmedTime;
		public sbyte* pCustomerFirm;
		public sbyte* pDemat;
		public sbyte* pExchOrdId;
		public sbyte* pExchSeg;
		public sbyte* pExerciseDelNo;
		public sbyte* pExerciseType;
		public sbyte* pNestUpdateTime;
		public sbyte* pOrderGenType;
		public sbyte* pProduct;
		public sbyte* pReqId;
		public sbyte* pStatus;
		public sbyte* pText;
		public sbyte* pToken;
		public sbyte* pTransType;
		public sbyte* pTrdSymbol;
		public sbyte* pUser;
		public sbyte* pWarehouseLoc;
	}

	public unsafe struct sFillReport
	{
		public sbyte* AccountId;
		public sbyte* Basket;
		public sbyte* CustomerFirm;
		public double dFillPrice;
		public sbyte* ExchOrdId;
		public sbyte* ExchSeg;
		public sbyte* ExchTime;
		public sbyte* FillDate;
		public sbyte* FillId;
		public sbyte* FillStatus;
		public sbyte* FillTime;
		public sbyte* FromAccId;
		public sbyte* GuiOrdId;
		public sbyte* GuiOrgOrdId;
		public int lFillSize;
		public sbyte* Line;
		public sbyte* NestOrdNum;
		public sbyte* OrderGenType;
		public sbyte* PanNo;
		public sbyte* PriceType;
		public sbyte* Product;
		public sbyte* ReportType;
		public short siFillLeg;
		public sbyte* Status;
		public sbyte* StrategyCategory;
		public sbyte* StrategyCode;
		public sbyte* StrategyId;
		public sbyte* Symbol;
		public sbyte* SyomOrderId;
		public sbyte* TransType;
		public sbyte* TrdSymbol;
		public sbyte* User;
		public sbyte* WarehouseLoc;
		public sbyte* wave;
	}

	public struct sGetCompanyIssueResp
	{
	}

	public unsafe struct sGetEqSipOrderResp
	{
		public sbyte* Str_AcctId;
		public sbyte* Str_AlwaysOk;
		public sbyte* Str_AvgPrice;
		public sbyte* Str_BranchId;
		public sbyte* Str_Broker;
		public sbyte* Str_CustomFirm;
		public sbyte* Str_Date;
		public sbyte* Str_ExchSeg;
		public sbyte* Str_FillShare;
		public sbyte* Str_FirmId;
		public sbyte* Str_FixPriceType;
		public sbyte* Str_GuiValidation;
		public sbyte* Str_NestOrdNo;
		public sbyte* Str_NestOrdReqid;
		public sbyte* Str_OrdAuthStatus;
		public sbyte* Str_OrdDiscQty;
		public sbyte* Str_OrdDuration;
		public sbyte* Str_OrdStatus;
		public sbyte* Str_OrgAcctId;
		public sbyte* Str_OrgPriceType;
		public sbyte* Str_PriceToFill;
		public sbyte* Str_PriceType;
		public sbyte* Str_Product;
		public sbyte* Str_QtyToFill;
		public sbyte* Str_RejectionBy;
		public sbyte* Str_ReportType;
		public sbyte* Str_SequenceId;
		public sbyte* Str_SequenceNo;
		public sbyte* Str_SipSequenceNo;
		public sbyte* Str_SipTrancheno;
		public sbyte* Str_Status;
		public sbyte* Str_StgCode;
		public sbyte* Str_Symbol;
		public sbyte* Str_Text;
		public sbyte* Str_TomRcptTime;
		public sbyte* Str_TransType;
		public sbyte* Str_TrdSymbol;
		public sbyte* Str_UnfilledSize;
		public sbyte* Str_Usecs;
		public sbyte* Str_User;
		public sbyte* Str_UserTarget;
	}

	public struct sIndexConstituents
	{
	}

	public unsafe struct sIndexData
	{
		public int lIntegerClose;
		public int lIntegerHigh;
		public int lIntegerHigh_52_Wk;
		public int lIntegerLow;
		public int lIntegerLow_52_Wk;
		public int lIntegerOpen;
		public int lIntegerValue;
		public sbyte* uc_LUT;
		public sbyte* ucName;
		public sbyte* utSegment;
	}

	public unsafe struct sIpoHistoryResp
	{
		public sbyte* Str_AcctId;
		public sbyte* Str_AcctName;
		public sbyte* Str_AppNum;
		public sbyte* Str_AppNum2;
		public sbyte* Str_AvmFlag;
		public sbyte* Str_BankAcctNo;
		public sbyte* Str_BankAddrs;
		public sbyte* Str_BankBranchName;
		public sbyte* Str_BankName;
		public sbyte* Str_BeneficiaryId;
		public sbyte* Str_BidNo;
		public sbyte* Str_Broker;
		public sbyte* Str_Category;
		public sbyte* Str_CompanyName;
		public sbyte* Str_CompMultiplier;
		public sbyte* Str_CustomFirm;
		public sbyte* Str_CutOff;
		public sbyte* Str_Date;
		public sbyte* Str_DpId;
		public sbyte* Str_DpName;
		public sbyte* Str_DpType;
		public sbyte* Str_ExchOrdId;
		public sbyte* Str_ExchSeg;
		public sbyte* Str_ExchUser;
		public sbyte* Str_Group;
		public sbyte* Str_HighPriceRange;
		public sbyte* Str_IpoPrice;
		public sbyte* Str_IssueDate;
		public sbyte* Str_IssueId;
		public sbyte* Str_LocationId;
		public sbyte* Str_LotSize;
		public sbyte* Str_LowPriceRange;
		public sbyte* Str_MarginRate;
		public sbyte* Str_MinAddAmt;
		public sbyte* Str_MisEndDate;
		public sbyte* Str_MisStartDate;
		public sbyte* Str_NestOrdNo;
		public sbyte* Str_OrdDuration;
		public sbyte* Str_PriceToFill;
		public sbyte* Str_QtyToFill;
		public sbyte* Str_RefundType;
		public sbyte* Str_ReportLevel;
		public sbyte* Str_RmsValidate;
		public sbyte* Str_RoutetRms;
		public sbyte* Str_Status;
		public sbyte* Str_StatusInd;
		public sbyte* Str_Symbol;
		public sbyte* Str_SymbolName;
		public sbyte* Str_Text;
		public sbyte* Str_TransType;
		public sbyte* Str_TxnDate;
		public sbyte* Str_User;
	}

	public unsafe struct sIpoList
	{
		public double dTickSize;
		public int lLotSize;
		public int lMisEndDate;
		public int lMisStartDate;
		public int lMultiplier;
		public sbyte* Str_Address;
		public sbyte* Str_Comments;
		public sbyte* Str_CompanyId;
		public sbyte* Str_FaceValue;
		public sbyte* Str_Group;
		public sbyte* Str_InstType;
		public sbyte* Str_IssueDate;
		public sbyte* Str_IssueId;
		public sbyte* Str_IssueType;
		public sbyte* Str_Percent;
		public sbyte* Str_Premium;
		public sbyte* Str_ReleaseAmt;
		public sbyte* Str_Sequenceinfo;
		public sbyte* Str_Status;
		public sbyte* Str_StatusInd;
		public sbyte* Str_SymbolName;
		public sbyte* Str_Symbols;
	}

	public unsafe struct sIpoOrdBookResp
	{
		public sbyte* Str_AcctId;
		public sbyte* Str_AcctName;
		public sbyte* Str_AppNum;
		public sbyte* Str_AppNum2;
		public sbyte* Str_AvmFlag;
		public sbyte* Str_BankAcctNo;
		public sbyte* Str_BankAddrs;
		public sbyte* Str_BankBranchName;
		public sbyte* Str_BankName;
		public sbyte* Str_BeneficiaryId;
		public sbyte* Str_BidNo;
		public sbyte* Str_Broker;
		public sbyte* Str_BuyQty;
		public sbyte* Str_Category;
		public sbyte* Str_CompanyId;
		public sbyte* Str_CompanyName;
		public sbyte* Str_CompMultiplier;
		public sbyte* Str_CustomFirm;
		public sbyte* Str_CutOff;
		public sbyte* Str_Date;
		public sbyte* Str_DpAccNo;
		public sbyte* Str_DpId;
		public sbyte* Str_DpName;
		public sbyte* Str_DpType;
		public sbyte* Str_ExchOrdId;
		public sbyte* Str_ExchSeg;
		public sbyte* Str_ExchUser;
		public sbyte* Str_FillDate;
		public sbyte* Str_FillTime;
		public sbyte* Str_Group;
		public sbyte* Str_HighPriceRange;
		public sbyte* Str_IpoPrice;
		public sbyte* Str_IssueDate;
		public sbyte* Str_IssueId;
		public sbyte* Str_IssueType;
		public sbyte* Str_LocationId;
		public sbyte* Str_LotSize;
		public sbyte* Str_LowPriceRange;
		public sbyte* Str_MarginRate;
		public sbyte* Str_MinAddAmt;
		public sbyte* Str_MisEndDate;
		public sbyte* Str_MisStartDate;
		public sbyte* Str_NestOrdNo;
		public sbyte* Str_OrdDuration;
		public sbyte* Str_OrdGenType;
		public sbyte* Str_PriceToFill;
		public sbyte* Str_QtyToFill;
		public sbyte* Str_RefundType;
		public sbyte* Str_ReleaseAmt;
		public sbyte* Str_ReportLevel;
		public sbyte* Str_RmsValidate;
		public sbyte* Str_RoutetRms;
		public sbyte* Str_Status;
		public sbyte* Str_StatusInd;
		public sbyte* Str_Symbol;
		public sbyte* Str_SymbolName;
		public sbyte* Str_Text;
		public sbyte* Str_TransType;
		public sbyte* Str_TxnDate;
		public sbyte* Str_User;
	}

	public unsafe struct sMarketData
	{
		public double dAvgPrice;
		public double dClosePrice;
		public double dHighPrice;
		public double dHighPriceRange;
		public double dImpVolBuyCM;
		public double dImpVolBuyFO;
		public double dImpVolCM;
		public double dImpVolFO;
		public double dImpVolSellCM;
		public double dImpVolSellFO;
		public double dLowPrice;
		public double dLowPriceRange;
		public double dOpenPrice;
		public double dOpnInterest;
		public double dPrevClose;
		public double dTradePrice;
		public int lHigh_52_Wk;
		public int lLastTradeQty;
		public int lLow_52_Wk;
		public int lTotBuyQuantity;
		public int lTotQtyTraded;
		public int lTotSellQuantity;
		public sbyte* ucExchFeedTime;
		public sbyte* ucExchSegment;
		public sbyte* ucLastTradeTime;
		public sbyte* ucSymbol;
	}

	public unsafe struct sMultiLegParams
	{
		public double dAvgPrice_Leg2;
		public double dAvgPrice_Leg3;
		public double dPrice_Leg2;
		public double dPrice_Leg3;
		public int lDisclosedQty_Leg2;
		public int lDisclosedQty_Leg3;
		public int lFilledShares_Leg2;
		public int lFilledShares_Leg3;
		public int lQuantity_Leg2;
		public int lQuantity_Leg3;
		public int lUnfilledSize_Leg2;
		public int lUnfilledSize_Leg3;
		public sbyte* TransType_Leg2;
		public sbyte* TransType_Leg3;
		public sbyte* TrdSymbol_Leg2;
		public sbyte* TrdSymbol_Leg3;
	}

	public unsafe struct sMultiLegUpdate
	{
		public double dAvgPrice_Leg2;
		public double dAvgPrice_Leg3;
		public double dPrice_Leg2;
		public double dPrice_Leg3;
		public int lDisclosedQty_Leg2;
		public int lDisclosedQty_Leg3;
		public int lFilledShares_Leg2;
		public int lFilledShares_Leg3;
		public int lQuantity_Leg2;
		public int lQuantity_Leg3;
		public int lUnfilledSize_Leg2;
		public int lUnfilledSize_Leg3;
		public sbyte* utToken_Leg2;
		public sbyte* utToken_Leg3;
		public sbyte* utTransType_Leg2;
		public sbyte* utTransType_Leg3;
		public sbyte* utTrdSymbol_Leg2;
		public sbyte* utTrdSymbol_Leg3;
	}

	public struct sNexusEodVwap
	{
	}

	public unsafe struct sOrderHistory
	{
		public sbyte* AccountId;
		public sbyte* Basket;
		public sbyte* CustomerFirm;
		public double dAvgPrice;
		public double dPrice;
		public double dTriggerPrice;
		public sbyte* ExchOrdId;
		public sbyte* ExchOrdUpdateTime;
		public sbyte* ExchSeg;
		public sbyte* ExchTime;
		public sbyte* FillId;
		public sbyte* FillTime;
		public sbyte* GTDValidity;
		public sbyte* GuiOrdId;
		public sbyte* GuiOrgOrdId;
		public int lDisclosedQty;
		public int lFilledShares;
		public sbyte* Line;
		public int lQuantity;
		public int lUnfilledSize;
		public sMultiLegUpdate MultiLegUpdate;
		public sbyte* NestOrdNum;
		public sbyte* NestUpdateTime;
		public sbyte* OrdDuration;
		public sbyte* OrderGenType;
		public sbyte* OrderType;
		public sbyte* OrdStatus;
		public sbyte* PanNo;
		public sbyte* PCode;
		public sbyte* Product;
		public sbyte* RejectionBy;
		public sbyte* ReqId;
		public sMultiLegParams sMLOrdRespParams;
		public sbyte* Status;
		public sbyte* Str_GTDValidity;
		public sbyte* Str_StrategyCategory;
		public sbyte* StrategyCategory;
		public sbyte* StrategyCode;
		public sbyte* StrategyId;
		public sbyte* StrTrgSeqNo;
		public sbyte* Symbol;
		public sbyte* SyomOrderId;
		public sbyte* Text;
		public sbyte* TransType;
		public sbyte* TrdSymbol;
		public sbyte* User;
		public sbyte* utAccountId;
		public sbyte* utBasketID;
		public sbyte* utCustomerFirm;
		public sbyte* utExchOrderId;
		public sbyte* utExchOrderUpdateTime;
		public sbyte* utExchSegment;
		public sbyte* utExchTime;
		public sbyte* utFillId;
		public sbyte* utFillTime;
		public sbyte* utGUIOrderID;
		public sbyte* utLineID;
		public sbyte* utNestOrderNumber;
		public sbyte* utNestUpdateTime;
		public sbyte* utOrdDuration;
		public sbyte* utOrderGenType;
		public sbyte* utOrderStatus;
		public sbyte* utOrderType;
		public sbyte* utOriGUIOrderID;
		public sbyte* utPanNo;
		public sbyte* utPCode;
		public sbyte* utProduct;
		public sbyte* utRejectedBy;
		public sbyte* utRequestID;
		public sbyte* utStatus;
		public sbyte* utStrategyCode;
		public sbyte* utStrategyID;
		public sbyte* utStrTriggerSeqNo;
		public sbyte* utSymbol;
		public sbyte* utSyomOrderId;
		public sbyte* utText;
		public sbyte* utTransType;
		public sbyte* utTrdSymbol;
		public sbyte* utUser;
		public sbyte* utWarehouseLoc;
		public sbyte* utWaveID;
		public sbyte* WarehouseLoc;
		public sbyte* wave;
	}

	public unsafe struct sOrderUpdate
	{
		public sbyte* AccountId;
		public sbyte* Basket;
		public sbyte* CustomerFirm;
		public double dAvgPrice;
		public double dPrice;
		public double dTriggerPrice;
		public sbyte* ExchOrdId;
		public sbyte* ExchOrdUpdateTime;
		public sbyte* ExchSeg;
		public sbyte* ExchTime;
		public sbyte* GTDValidity;
		public sbyte* GuiOrdId;
		public sbyte* GuiOrgOrdId;
		public int iMktProtectionPrice;
		public int lCancelledSize;
		public int lDisclosedQty;
		public int lFilledShares;
		public sbyte* Line;
		public sbyte* LoginSrc;
		public int lQuantity;
		public int lQuanToFill;
		public int lUnfilledSize;
		public sbyte* ModifiedBy;
		public sbyte* NestOrdNum;
		public sbyte* NestUpdateTime;
		public sbyte* OrdDuration;
		public sbyte* OrderType;
		public sbyte* OrdStatus;
		public sbyte* PanNo;
		public sbyte* PCode;
		public sbyte* PlacedBy;
		public sbyte* Product;
		public sbyte* RejectionBy;
		public sbyte* ReqId;
		public sbyte* Status;
		public sbyte* StrategyCategory;
		public sbyte* StrategyCode;
		public sbyte* StrategyId;
		public sbyte* StrTrgSeqNo;
		public sbyte* SyomOrderId;
		public sbyte* Text;
		public sbyte* Token;
		public sbyte* TransType;
		public sbyte* TrdSymbol;
		public sbyte* User;
		public sbyte* utAccountId;
		public sbyte* utCustomerFirm;
		public sbyte* utExchOrderId;
		public sbyte* utExchOrderUpdateTime;
		public sbyte* utExchSegment;
		public sbyte* utExchTime;
		public sbyte* utGUIOrderID;
		public sbyte* utNestOrderNumber;
		public sbyte* utNestUpdateTime;
		public sbyte* utOrdDuration;
		public sbyte* utOrderStatus;
		public sbyte* utOrderType;
		public sbyte* utOriGUIOrderID;
		public sbyte* utPCode;
		public sbyte* utProduct;
		public sbyte* utRejectedBy;
		public sbyte* utRequestID;
		public sbyte* utStatus;
		public sbyte* utStrategyCode;
		public sbyte* utText;
		public sbyte* utToken;
		public sbyte* utTransType;
		public sbyte* utTrdSymbol;
		public sbyte* utWarehouseLoc;
		public sbyte* WarehouseLoc;
		public sbyte* wave;
	}

	public unsafe struct sPosData
	{
		public double d_SellAmount_CF;
		public sbyte* szAccId;
		public sbyte* szExchSeg;
		public sbyte* szProduct;
		public sbyte* szSymbol;
		public sbyte* szTrdSymbol;
		public sbyte* uc_AccountId;
		public sbyte* uc_ExchangeSegment;
		public sbyte* uc_Product;
		public sbyte* uc_Symbol;
		public sbyte* uc_TrdSymbol;
		public double ucBuyAmount;
		public double ucBuyAmount_CF;
		public double ucBuyQuantity;
		public double ucBuyQuantity_CF;
		public double ucSellAmount;
		public double ucSellQuantity;
		public double ucSellQuantity_CF;
	}

	public unsafe struct sRmsLimits
	{
		public sbyte* Category;
		public double dAdhocMargin;
		public double dAmountUtilizedPrsnt;
		public double dCdsSpreadBenefit;
		public double dCollateral;
		public double dCollateralValue;
		public double dExposureMarginPrsnt;
		public double dMarginScripBasketPrsnt;
		public double dMarginUsed;
		public double dMarginVarPrsnt;
		public double dMarginWarningPrcntPrsnt;
		public double dMtomSquareOffWarningPrcntPrsnt;
		public double dMtomWarningPrcntPrsnt;
		public double dNet;
		public double dNfospreadBenefit;
		public double dNotionalCash;
		public double dPremiumPrsnt;
		public double dRealizedMtomPrsnt;
		public double dRmsCollateral;
		public double dRmsPayInAmt;
		public double dRmsPayOutAmt;
		public double dSpanMarginPrsnt;
		public double dUnrealizedMtomPrsnt;
		public int lBoardLotLimit;
		public sbyte* szCategory;
	}

	public unsafe struct sSecurityInfo
	{
		public double dExposureMargin;
		public double dFreezeQty;
		public double dGenDen;
		public double dGenNum;
		public double dIssueCapital;
		public double dMaxOrderSize;
		public double dMinRedemptionQty;
		public double dPriceDen;
		public double dPriceNum;
		public double dWarningQty;
		public int iBoardLotQty;
		public int iHighPriceRange;
		public int iIssuerate;
		public int iLotSize;
		public int iLowPriceRange;
		public int iOpenInterest;
		public int iPermittedToTrade;
		public int iPriceQuatation;
		public int iTickSize;
		public sbyte* pBookClsEndDate;
		public sbyte* pBookClsStartDate;
		public sbyte* pBuyVarMargin;
		public sbyte* pCreditRating;
		public sbyte* pDeliveryUnits;
		public sbyte* pExchange;
		public sbyte* pExchSeg;
		public sbyte* pExerciseEndDate;
		public sbyte* pExerciseStartDate;
		public sbyte* pExpiryDate;
		public sbyte* pExpulsionDate;
		public sbyte* pGroup;
		public sbyte* pInstName;
		public sbyte* pInstrumentInfo;
		public sbyte* pIssueDate;
		public sbyte* pLastTradingDate;
		public sbyte* pListingDate;
		public sbyte* pLocalUpdateTime;
		public sbyte* pMarketSector;
		public sbyte* pMaturityDate;
		public sbyte* pMfAmt;
		public sbyte* pNav;
		public sbyte* pNavDate;
		public sbyte* pNoDelEndDate;
		public sbyte* pNoDelStartDate;
		public sbyte* pPriceUnits;
		public sbyte* pReAdminDate;
		public sbyte* pRecordDate;
		public sbyte* pRemarksText;
		public sbyte* pSegment;
		public sbyte* pSellVarMargin;
		public sbyte* pSipSecurity;
		public sbyte* pSymbol;
		public sbyte* pszBuyVarMargin;
		public sbyte* pszInstrumentInfo;
		public sbyte* pszLastTradingDate;
		public sbyte* pszPriceUnits;
		public sbyte* pszRemarksText;
		public sbyte* pszSellVarMargin;
		public sbyte* pszTenderPeridEndDate;
		public sbyte* pszTenderPeridStartDate;
		public sbyte* pTenderPeridEndDate;
		public sbyte* pTenderPeridStartDate;
		public sbyte* szBookClsEndDate;
		public sbyte* szBookClsStartDate;
		public sbyte* szCreditRating;
		public sbyte* szDeliveryUnits;
		public sbyte* szExchange;
		public sbyte* szExchSeg;
		public sbyte* szExerciseEndDate;
		public sbyte* szExerciseStartDate;
		public sbyte* szExpiryDate;
		public sbyte* szExpulsionDate;
		public sbyte* szGroup;
		public sbyte* szInstName;
		public sbyte* szIssueDate;
		public sbyte* szListingDate;
		public sbyte* szLocalUpdateTime;
		public sbyte* szMarketSector;
		public sbyte* szMaturityDate;
		public sbyte* szNoDelEndDate;
		public sbyte* szNoDelStartDate;
		public sbyte* szReAdminDate;
		public sbyte* szRecordDate;
		public sbyte* szSymbol;
	}

	public unsafe struct sSipEnquiryResp
	{
		public sbyte* Str_AcctId;
		public sbyte* Str_AcctId2;
		public sbyte* Str_AcctId3;
		public sbyte* Str_AcctName;
		public sbyte* Str_AcctName2;
		public sbyte* Str_AcctName3;
		public sbyte* Str_AcctOPeMode;
		public sbyte* Str_AmcCode;
		public sbyte* Str_DayInd;
		public sbyte* Str_Desc;
		public sbyte* Str_DpSettlement;
		public sbyte* Str_ExchSeg;
		public sbyte* Str_FolioNo;
		public sbyte* Str_Group;
		public sbyte* Str_Kyc;
		public sbyte* Str_Kyc2;
		public sbyte* Str_Kyc3;
		public sbyte* Str_PanNo;
		public sbyte* Str_PanNo2;
		public sbyte* Str_PanNo3;
		public sbyte* Str_Qaunttofill;
		public sbyte* Str_ReportType;
		public sbyte* Str_SipDay;
		public sbyte* Str_SipEndDate;
		public sbyte* Str_SipFreqNo;
		public sbyte* Str_SipMonth;
		public sbyte* Str_SipNextInst;
		public sbyte* Str_SipPeriod;
		public sbyte* Str_SipRegDate;
		public sbyte* Str_SipRegNo;
		public sbyte* Str_SipTrachieNo;
		public sbyte* Str_Status;
		public sbyte* Str_StatusInd;
		public sbyte* Str_SymbolName;
		public sbyte* Str_TransactionType;
		public sbyte* Str_Value;
	}

	public unsafe struct sSpanCalcResp
	{
		public double dAddMrgPrsnt;
		public double dAddPreExpMrgPrsnt;
		public double dDelMrgPrsnt;
		public double dExpMargTradeAcrPrdPrsnt;
		public double dExposureMrgPrsnt;
		public double dSpanMrgTradeAcrPrdPrsnt;
		public double dSpanReq;
		public double dSpecialMrgPrsnt;
		public double dSpreadBenefit;
		public double dSpreadBenefitAcrPrd;
		public double dTenderMrgPrsnt;
		public double dTotalReq;
	}

	public unsafe struct sStgPosData
	{
		public double dCfBuyAmount;
		public double dCfBuyQty;
		public double dCfSellAmount;
		public double dCfSellQty;
		public double dFillBuyAmount;
		public double dFillBuyQty;
		public double dFillSellAmount;
		public double dFillSellQty;
		public sbyte* pStrAccId;
		public sbyte* pStrExchSeg;
		public sbyte* pStrProduct;
		public sbyte* pStrStgType;
		public sbyte* pStrSymbol;
		public sbyte* pStrTrdSymbol;
	}

	public unsafe struct sStrategyData
	{
		public sbyte* StrategyCategory;
		public sbyte* StrategyName;
		public sbyte* szStrategyCode;
		public sbyte* szStrategyName;
	}

	public struct sSymbolData
	{
	}

	public unsafe struct sSymbolDetails
	{
		public sbyte* AssetToken;
		public sbyte* CALevel;
		public double dFreezePercent;
		public double dGenDen;
		public double dGenNum;
		public double dIssueCapital;
		public double dPriceDen;
		public double dPriceNum;
		public sbyte* ExchSeg;
		public int lBookClosureEndDate;
		public int lBookClosureStartDate;
		public int lExDate;
		public int lIssueStartDate;
		public int lMinimumLotQuantity;
		public int lNoDeliveryEndDate;
		public int lNoDeliveryStartDate;
		public int lRecordDate;
		public sbyte* ScripRefKey;
		public sbyte* szAssetToken;
		public sbyte* szCALevel;
		public sbyte* szExchSeg;
		public sbyte* szToken;
		public sbyte* Token;
	}

	public unsafe struct sTickInfo
	{
		public int lBestBuyPrice;
		public int lBestBuySize;
		public int lBestSellPrice;
		public int lBestSellSize;
		public int lNestTimeStamp;
		public sbyte* pStrExchFeedTime;
		public sbyte* pStrExchSeg;
		public sbyte* pStrSymbol;
	}

	public unsafe struct sTopnValues
	{
		public double dPrevCloseBotn1;
		public double dPrevCloseBotn10;
		public double dPrevCloseBotn2;
		public double dPrevCloseBotn3;
		public double dPrevCloseBotn4;
		public double dPrevCloseBotn5;
		public double dPrevCloseBotn6;
		public double dPrevCloseBotn7;
		public double dPrevCloseBotn8;
		public double dPrevCloseBotn9;
		public double dPrevCloseTopn1;
		public double dPrevCloseTopn10;
		public double dPrevCloseTopn2;
		public double dPrevCloseTopn3;
		public double dPrevCloseTopn4;
		public double dPrevCloseTopn5;
		public double dPrevCloseTopn6;
		public double dPrevCloseTopn7;
		public double dPrevCloseTopn8;
		public double dPrevCloseTopn9;
		public double dValueBotn1;
		public double dValueBotn10;
		public double dValueBotn2;
		public double dValueBotn3;
		public double dValueBotn4;
		public double dValueBotn5;
		public double dValueBotn6;
		public double dValueBotn7;
		public double dValueBotn8;
		public double dValueBotn9;
		public double dValueTopn1;
		public double dValueTopn10;
		public double dValueTopn2;
		public double dValueTopn3;
		public double dValueTopn4;
		public double dValueTopn5;
		public double dValueTopn6;
		public double dValueTopn7;
		public double dValueTopn8;
		public double dValueTopn9;
		public uint Str_ExchangeBotn1;
		public uint Str_ExchangeBotn10;
		public uint Str_ExchangeBotn2;
		public uint Str_ExchangeBotn3;
		public uint Str_ExchangeBotn4;
		public uint Str_ExchangeBotn5;
		public uint Str_ExchangeBotn6;
		public uint Str_ExchangeBotn7;
		public uint Str_ExchangeBotn8;
		public uint Str_ExchangeBotn9;
		public uint Str_ExchangeTopn1;
		public uint Str_ExchangeTopn10;
		public uint Str_ExchangeTopn2;
		public uint Str_ExchangeTopn3;
		public uint Str_ExchangeTopn4;
		public uint Str_ExchangeTopn5;
		public uint Str_ExchangeTopn6;
		public uint Str_ExchangeTopn7;
		public uint Str_ExchangeTopn8;
		public uint Str_ExchangeTopn9;
		public uint Str_SymbolBotn1;
		public uint Str_SymbolBotn10;
		public uint Str_SymbolBotn2;
		public uint Str_SymbolBotn3;
		public uint Str_SymbolBotn4;
		public uint Str_SymbolBotn5;
		public uint Str_SymbolBotn6;
		public uint Str_SymbolBotn7;
		public uint Str_SymbolBotn8;
		public uint Str_SymbolBotn9;
		public uint Str_SymbolTopn1;
		public uint Str_SymbolTopn10;
		public uint Str_SymbolTopn2;
		public uint Str_SymbolTopn3;
		public uint Str_SymbolTopn4;
		public uint Str_SymbolTopn5;
		public uint Str_SymbolTopn6;
		public uint Str_SymbolTopn7;
		public uint Str_SymbolTopn8;
		public uint Str_SymbolTopn9;
		public uint Str_TopnBasket;
		public uint Str_TopnCriteria;
	}

	public unsafe struct sTransferStatus
	{
		public double dTransactionAmount;
		public int iReqDate;
		public sbyte* pAccountId;
		public sbyte* pBankName;
		public sbyte* pBankRefNo;
		public sbyte* pComment;
		public sbyte* pExchange;
		public sbyte* pMerchantRefNo;
		public sbyte* pReportType;
		public sbyte* pRequestType;
		public sbyte* pSegment;
		public sbyte* pStatus;
		public sbyte* pszRequestType;
		public sbyte* pszSegment;
		public sbyte* pText;
		public sbyte* szAccountId;
		public sbyte* szBankName;
		public sbyte* szBankRefNo;
		public sbyte* szComment;
		public sbyte* szExchange;
		public sbyte* szMerchantRefNo;
		public sbyte* szReportType;
		public sbyte* szStatus;
	}

	public unsafe struct sUserDetails
	{
		public sbyte* pBranch;
		public sbyte* pBroker;
		public sbyte* pProduct;
		public sbyte* pUserType;
		public sbyte* szBranch;
		public sbyte* szBroker;
		public sbyte* szProduct;
		public sbyte* szUserType;
	}

	public unsafe struct sUserProfile
	{
		public sbyte* pAccountId;
		public sbyte* pBankAcctNo;
		public sbyte* pBankAcctNo2;
		public sbyte* pBankAcctNo3;
		public sbyte* pBankAcctNo4;
		public sbyte* pBankAcctNo5;
		public sbyte* pBankAcctNo6;
		public sbyte* pBankBranchName;
		public sbyte* pBankBranchName2;
		public sbyte* pBankBranchName3;
		public sbyte* pBankBranchName4;
		public sbyte* pBankBranchName5;
		public sbyte* pBankBranchName6;
		public sbyte* pBankName;
		public sbyte* pBankName2;
		public sbyte* pBankName3;
		public sbyte* pBankName4;
		public sbyte* pBankName5;
		public sbyte* pBankName6;
		public sbyte* pBroker;
		public sbyte* pCellNo;
		public sbyte* pDpAcctNo;
		public sbyte* pDpAcctNo2;
		public sbyte* pDpAcctNo3;
		public sbyte* pEmailAddr;
		public sbyte* pPan;
		public sbyte* pszBankAcctNo;
		public sbyte* pszBankAcctNo2;
		public sbyte* pszBankAcctNo3;
		public sbyte* pszBankAcctNo4;
		public sbyte* pszBankAcctNo5;
		public sbyte* pszBankAcctNo6;
		public sbyte* pszBankBranchName;
		public sbyte* pszDpAcctNo;
		public sbyte* pszDpAcctNo2;
		public sbyte* pszDpAcctNo3;
		public sbyte* szAccountId;
		public sbyte* szBankBranchName2;
		public sbyte* szBankBranchName3;
		public sbyte* szBankBranchName4;
		public sbyte* szBankBranchName5;
		public sbyte* szBankBranchName6;
		public sbyte* szBankName;
		public sbyte* szBankName2;
		public sbyte* szBankName3;
		public sbyte* szBankName4;
		public sbyte* szBankName5;
		public sbyte* szBankName6;
		public sbyte* szBroker;
		public sbyte* szCellAddress;
		public sbyte* szEmailAddress;
		public sbyte* szPanNo;
	}

	public struct sViewHoldings
	{
	}

	public unsafe struct sVwapData
	{
		public double dHigh;
		public double dLow;
		public double dOpen;
		public double dOpenInterest;
		public double dPrice;
		public double dVolume;
		public double dVwap;
		public double dVwapCloseRate;
		public int iPeriodicity;
		public int lDateTime;
		public sbyte* pEcho;
		public sbyte* pExchCode;
		public sbyte* pSymbol;
		public sbyte* szEcho;
		public sbyte* szExchange;
		public sbyte* szSymbol;
	}
}
