/*
 * Declares response classes that hold managed copies of data from native structures in NestSpace,
 * along with several plain field holders. A class with a CopyData method takes a pointer to a
 * native structure, or separate sbyte pointers, and fills its string fields one after another. It
 * reads each zero-terminated byte string either with the string(sbyte*) constructor or through
 * Module1.AnsiToString. Each CopyData returns 1 after its last read, or 0 from the first check
 * that fails, leaving later fields untouched. CopyData never sets a numeric field, so whatever
 * builds these objects must assign those fields separately.
 */
namespace Nest {
	using System.Runtime.CompilerServices;
	
    /// <summary>
    /// Carries one market data record as plain public fields with no copy method, so the code that
    /// builds it must assign every field, string and numeric alike. Prices and implied volatilities
    /// are double, while volumes, quantities and the yearly extremes are int.
    /// </summary>
    public class sMktDataResp
    {
        public string Str_ExchSeg;
        public string Str_Symbol;
        /// <summary>
        /// Both times are kept as strings, so this class does no parsing or time zone handling.
        /// </summary>
        public string Str_TradeTime;
        public string Str_ExchFeedTime;
        public double dOpenPrice;
        public double dHighPrice;
        public double dLowPrice;
        public double dClosePrice;
        public double dTradePrice;
        public double dPrevClose;
        public double dLowPriceRange;
        public double dHighPriceRange;
        public double dAvgPrice;
        /// <summary>
        /// The volume and quantity fields below are int, not double like the price fields above.
        /// </summary>
        public int lTradeVolume;
        public int lTotBuyQuan;
        public int lTotSellQuan;
        public int lLastTradeQty;
        /// <summary>
        /// The yearly high and low are int here, while the open, high, low and close prices above
        /// are double.
        /// </summary>
        public int lYearlyHigh;
        public int lYearlyLow;
        public double dImpVolCM;
        public double dImpVolFO;
        public double dImpVolBuyCM;
        public double dImpVolBuyFO;
        public double dImpVolSellCM;
        public double dImpVolSellFO;
        public double dOpnInterest;
    }
	/// <summary>
	/// Holds three strings read from a native sDealerDetails. CopyData is the only code in this
	/// class that writes them.
	/// </summary>
	public class sDealerDetailsResp
	{
		
		public string Str_FirmId;
		
		public string Str_FirmOrdEnb;
		
		public string Str_OrderTypes;
		
		/// <summary>
		/// Copies each native zero-terminated field in turn into its Str_ field and returns 1 only
		/// when every read gets through. A 0 return means the method stopped at the first field
		/// that failed, and the fields after it were not read.
		/// </summary>
		public unsafe int CopyData(NestSpace.sDealerDetails* pDealerDetails)
		{
			// The field is assigned inside the condition, so it is written before the null test
			// runs.
			if ((Str_FirmId = new string(pDealerDetails->szFirmId)) == null) {
				return 0;
			}
			if ((Str_FirmOrdEnb = new string(pDealerDetails->szFirmOrdEnb)) == null) {
				return 0;
			}
			if ((Str_OrderTypes = new string(pDealerDetails->szOrderTypes)) == null) {
				return 0;
			}
			return 1;
		}
		
		/// <summary>
		/// Has an empty body, so calling it leaves the Str_ fields as they are.
		/// </summary>
		public void ReleaseResources()
		{
		}
		
		/// <summary>
		/// Leaves every field null until CopyData runs.
		/// </summary>
		public sDealerDetailsResp()
		{
		}
	}
	/// <summary>
	/// Holds index values with no copy method. Every value field is int, unlike the double prices
	/// of sMktDataResp, and the building code must set everything.
	/// </summary>
	public class sIndexDataResp
	{
		
		public string Str_ExchSeg;
		
		public string Str_IndexName;
		
		public string Str_ExchTimeStamp;
		
		public int lValue;
		
		public int lLowValue;
		
		public int lHighValue;
		
		public int lOpenValue;
		
		public int lCloseValue;
		
		public int lYearlyHigh;
		
		public int lYearlyLow;
		
	}
	/// <summary>
	/// Pairs an exchange segment and an index name with one double, and has no method that fills
	/// them.
	/// </summary>
	public class sIndexNameResp
	{
		
		public string Str_ExchSeg;
		
		public string Str_IndexName;
		
		public double dFreeFloatCapt;
		
	}

	    /// <summary>
	    /// Holds position data: five strings that CopyData fills from a native sPosData, and eight
	    /// doubles that CopyData leaves untouched. The Cf-prefixed doubles sit alongside the plain
	    /// buy and sell ones.
	    /// </summary>
	    public class sPosDataResp
	    {
	        public string Str_ExchSeg;
	        public string Str_Symbol;
	        public string Str_AccId;
	        public string Str_Product;
	        public string Str_TrdSymbol;
	        public double dBuyQty;
	        public double dSellQty;
	        public double dBuyAmount;
	        public double dSellAmount;
	        public double dCfBuyQty;
	        public double dCfSellQty;
	        public double dCfBuyAmount;
	        public double dCfSellAmount;

	        /// <summary>
	        /// Copies the five native strings into their Str_ fields. Returns 1 when all five can be
	        /// read and 0 at the first one that fails. The reads follow the field order of sPosData,
	        /// so a failure on szSymbol means szAccId and the later fields were not reached.
	        /// </summary>
	        public unsafe int CopyData(NestSpace.sPosData* pPosData)
	        {
	            // First of five reads. A 0 from this check has written only Str_ExchSeg and left
	            // the other four string fields as they were before the call.
	            if ((Str_ExchSeg = new string(pPosData->szExchSeg)) == null) {
	                return 0;
	            }
	            if ((Str_Symbol = new string(pPosData->szSymbol)) == null) {
	                return 0;
	            }
	            if ((Str_AccId = new string(pPosData->szAccId)) == null) {
	                return 0;
	            }
	            if ((Str_Product = new string(pPosData->szProduct)) == null) {
	                return 0;
	            }
	            if ((Str_TrdSymbol = new string(pPosData->szTrdSymbol)) == null) {
	                return 0;
	            }
	            // Reached only when all five reads pass their checks.
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Two time strings with no method. Nothing in this class converts or checks them.
	    /// </summary>
	    public class sRefreshTime
	    {
	        public string Str_IntRefreshTime;
	        public string Str_BcastRefreshTime;
	    }

	    /// <summary>
	    /// Holds a strategy name and code read from a native sStrategyData.
	    /// </summary>
	    public class sStrategyDataResp
	    {
	        public string Str_StrategyName;
	        public string Str_StrategyCode;

	        /// <summary>
	        /// Reads the name before the code and returns 1 only after both. A 0 at the name check
	        /// leaves Str_StrategyCode unchanged.
	        /// </summary>
	        public unsafe int CopyData(NestSpace.sStrategyData* pStrategyData)
	        {
	            if ((Str_StrategyName = new string(pStrategyData->szStrategyName)) == null) {
	                return 0;
	            }
	            if ((Str_StrategyCode = new string(pStrategyData->szStrategyCode)) == null) {
	                return 0;
	            }
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Holds symbol details. CopyData fills four of its five strings. Str_ScripRefKey and every
	    /// numeric field, including the int date fields and the doubles, are left for other code to
	    /// set.
	    /// </summary>
	    public class sSymbolDetailsResp
	    {
	        public string Str_Token;
	        public string Str_ExchSeg;
	        public string Str_AssetToken;
	        public string Str_CALevel;
	        public string Str_ScripRefKey;
	        public double dFreezePercent;
	        public double dIssueCapital;
	        public int lNoDeliveryStartDate;
	        public int lNoDeliveryEndDate;
	        public int lBookClosureStartDate;
	        public int lBookClosureEndDate;
	        public int lIssueStartDate;
	        public int lExDate;
	        public int lRecordDate;
	        public int lMinimumLotQuantity;
	        public double dGenNum;
	        public double dGenDen;
	        public double dPriceNum;
	        public double dPriceDen;

	        /// <summary>
	        /// Reads in the order token, exchange segment, asset token and CA level, and stops at
	        /// the first failing check.
	        /// </summary>
	        public unsafe int CopyData(NestSpace.sSymbolDetails* pSymbolDetails)
	        {
	            if ((Str_Token = new string(pSymbolDetails->szToken)) == null) {
	                return 0;
	            }
	            if ((Str_ExchSeg = new string(pSymbolDetails->szExchSeg)) == null) {
	                return 0;
	            }
	            if ((Str_AssetToken = new string(pSymbolDetails->szAssetToken)) == null) {
	                return 0;
	            }
	            if ((Str_CALevel = new string(pSymbolDetails->szCALevel)) == null) {
	                return 0;
	            }
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Holds risk limit figures: one string and many numeric fields. CopyData copies only
	    /// Str_Category, so on a new instance the int and double fields stay zero until other code
	    /// assigns them.
	    /// </summary>
	    public class sRmsLimitsResp
	    {
	        public string Str_Category;
	        public int lBoardLotLimit;
	        public double dCollateralValue;
	        public double dCollateral;
	        public double dRmsCollateral;
	        public double dAdhocMargin;
	        public double dNotionalCash;
	        public double dCdsSpreadBenefit;
	        public double dAmountUtilizedPrsnt;
	        public double dUnrealizedMtomPrsnt;
	        public double dRealizedMtomPrsnt;
	        public double dExposureMarginPrsnt;
	        public double dSpanMarginPrsnt;
	        public double dNfospreadBenefit;
	        public double dPremiumPrsnt;
	        public double dMarginVarPrsnt;
	        public double dMarginScripBasketPrsnt;
	        public double dMtomWarningPrcntPrsnt;
	        public double dMarginWarningPrcntPrsnt;
	        public double dMtomSquareOffWarningPrcntPrsnt;
	        public double dMarginUsed;
	        public double dRmsPayInAmt;
	        public double dRmsPayOutAmt;
	        public double dNet;

	        /// <summary>
	        /// Has a single check, so it returns 0 only when the szCategory read fails and 1
	        /// otherwise.
	        /// </summary>
	        public unsafe int CopyData(NestSpace.sRmsLimits* pRmsLimits)
	        {
	            if ((Str_Category = new string(pRmsLimits->szCategory)) == null) {
	                return 0;
	            }
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Field holder with no methods. Its string fields use the Str prefix without an
	    /// underscore. Price and quantity are int, while the average price is double.
	    /// </summary>
	    public class sBWLUpdateResp
	    {
	        public string StrBasketId;
	        public string StrWaveId;
	        public string StrLineId;
	        public string StrStatus;
	        public string StrSourceUserId;
	        public string StrUser;
	        public string StrAccId;
	        public string StrBasketType;
	        public string StrStrategyType;
	        public string StrText;
	        public int lPrice;
	        public int lQuantity;
	        public string StrMsgId;
	        /// <summary>
	        /// The filled, unfilled and unplaced quantities are separate ints. Nothing here keeps
	        /// them consistent with lQuantity.
	        /// </summary>
	        public int lFilledQuan;
	        public int lUnFilledSize;
	        public int lUnPlacedQuan;
	        public double dAvgPrice;
	    }

	    /// <summary>
	    /// Field holder with no methods. The strings cover ids, times and text, the price, quantity
	    /// and block limits are int, and the two POV values are double.
	    /// </summary>
	    public class sAlgoDataResp
	    {
	        public string StrBasketId;
	        public string StrWaveId;
	        public string StrLineId;
	        public string StrClient;
	        public string StrExchSeg;
	        public string StrScripRefKey;
	        public string StrSymbol;
	        public string StrPriceType;
	        public string StrStatus;
	        public string StrStartTime;
	        public string StrEndTime;
	        public string StrTransType;
	        public string StrUser;
	        public string StrTrdSym;
	        public string StrOrdDur;
	        public string StrProduct;
	        public string StrCustFirm;
	        public string StrAlgoType;
	        public string StrRemarks;
	        public string StrFixTag;
	        public string StrFixTag2;
	        public int lPrice;
	        public int lQuantity;
	        public int lInterval;
	        public int lLotSize;
	        public int lBlockQuan;
	        public int lMaxBlockQuan;
	        public int lMaxQuan;
	        public double dMaxPOV;
	        public double dPOV;
	        public int lBasketIndicator;

	    }

	    /// <summary>
	    /// Field holder with no methods. Its first field is spelled strBasketId with a lowercase s,
	    /// unlike StrBasketId in the other basket classes, so code that copies between them must
	    /// use both spellings.
	    /// </summary>
	    public class sBsktHistoryResp
	    {
	        public string strBasketId;
	        public string StrWaveId;
	        public string StrLineId;
	        public string StrNestOrdNo;
	        public string StrOrdStatus;
	        public string StrStatus;
	        public string StrOrdDuration;
	        public string StrReportType;
	        public string StrPriceType;
	        public string StrTrdSymbol;
	        public string StrSymbol;
	        public string StrProduct;
	        public string StrUser;
	        public string StrCustomerFirm;
	        public string StrAccId;
	        public string StrExchSeg;
	        public string StrExchOrdId;
	        public string StrExchTime;
	        public string StrExchOrdUpdateTime;
	        public string StrStartTime;
	        public string StrEndTime;
	        public int lDiscQuan;
	        public int lQuanToFill;
	        public int lInterval;
	        public int lPrice;
	        public double dPercentage;
	    }

	    /// <summary>
	    /// Field holder for tick data. The timestamp and the best buy and sell prices and sizes are
	    /// all int.
	    /// </summary>
	    public class sTickInfoResp
	    {
	        public string StrExchFeedTime;
	        public string StrSymbol;
	        public string StrExchSeg;
	        public int lNestTimeStamp;
	        public int lBestBuySize;
	        public int lBestBuyPrice;
	        public int lBestSellPrice;
	        public int lBestSellSize;
	    }

	    /// <summary>
	    /// Pairs a message text with its exchange segment. Nothing in this class fills either
	    /// field.
	    /// </summary>
	    public class sBroadcastMessage
	    {
	        public string StrExchSeg;
	        public string StrMessage;
	    }

	    /// <summary>
	    /// Has the same kind of string and double fields as sPosDataResp, adds a strategy type and
	    /// uses Fill-prefixed quantities. It has no CopyData, so every field must be assigned
	    /// directly.
	    /// </summary>
	    public class sStgPosData
	    {
	        public string StrAccId;
	        public string StrSymbol;
	        public string StrExchSeg;
	        public string StrStgType;
	        public string StrTrdSymbol;
	        public string StrProduct;
	        public double dFillBuyQty;
	        public double dFillSellQty;
	        public double dFillBuyAmount;
	        public double dFillSellAmount;
	        public double dCfBuyQty;
	        public double dCfSellQty;
	        public double dCfBuyAmount;
	        public double dCfSellAmount;
	    }
    
    /// <summary>
    /// Holds the reply to a two-factor login: a short status and five strings. CopyData takes the
    /// five strings as separate pointers rather than a structure.
    /// </summary>
    public class sLoginTwoFactorResponse
    {
        /// <summary>
        /// CopyData never sets this status, so the caller assigns it.
        /// </summary>
        public short siLoginStatus;
        public string Str_Text;
        public string Str_QuestionOne;
        public string Str_QuestionTwo;
        public string Str_IndexOne;
        public string Str_IndexTwo;
        
        /// <summary>
        /// Reads text, question one, question two, index one and index two in that order. All five
        /// arguments share the sbyte* type, so the compiler cannot catch two swapped pointers.
        /// </summary>
        public unsafe int CopyData(sbyte* pText, sbyte* pQuestionOne, sbyte* pQuestionTwo, sbyte* pIndexOne, sbyte* pIndexTwo)
        {
            // The field is assigned inside the condition, so a 0 from a later check still leaves
            // this and every earlier field written.
            if ((Str_Text = new string(pText)) == null) {
                return 0;
            }
            if ((Str_QuestionOne = new string(pQuestionOne)) == null) {
                return 0;
            }
            if ((Str_QuestionTwo = new string(pQuestionTwo)) == null) {
                return 0;
            }
            if ((Str_IndexOne = new string(pIndexOne)) == null) {
                return 0;
            }
            if ((Str_IndexTwo = new string(pIndexTwo)) == null) {
                return 0;
            }
            return 1;
        }
        
        public void ReleaseResources()
        {
        }
    }
    
    /// <summary>
    /// Twenty-question variant of the login reply: a status, a text, twenty questions and twenty
    /// indexes. CopyData fills every string, and siLoginStatus is left for the caller.
    /// </summary>
    public class sLoginTwentyQuestionResponse
    {
        public short siLoginStatus;
        
        public string Str_Text;
        
        public string Str_Question1;
        
        public string Str_Question2;
        
        public string Str_Question3;
        
        public string Str_Question4;
        
        public string Str_Question5;
        
        public string Str_Question6;
        
        public string Str_Question7;
        
        public string Str_Question8;
        
        public string Str_Question9;
        
        public string Str_Question10;
        
        public string Str_Question11;
        
        public string Str_Question12;
        
        public string Str_Question13;
        
        public string Str_Question14;
        
        public string Str_Question15;
        
        public string Str_Question16;
        
        public string Str_Question17;
        
        public string Str_Question18;

        public string Str_Question19;

        public string Str_Question20;

        public string Str_Index1;

        public string Str_Index2;

        public string Str_Index3;

        public string Str_Index4;

        public string Str_Index5;

        public string Str_Index6;

        public string Str_Index7;

        public string Str_Index8;

        public string Str_Index9;

        public string Str_Index10;

        public string Str_Index11;

        public string Str_Index12;

        public string Str_Index13;

        public string Str_Index14;

        public string Str_Index15;

        public string Str_Index16;

        public string Str_Index17;

        public string Str_Index18;

        public string Str_Index19;

        public string Str_Index20;
        
        /// <summary>
        /// Each pointer is passed to Module1.AnsiToString together with the field of the same number. A zero
        /// result from any call returns 0 at once and skips every later pair.
        /// </summary>
        public unsafe int CopyData(sbyte* pText, sbyte* pQuestion1, sbyte* pQuestion2, sbyte* pQuestion3, sbyte* pQuestion4, sbyte* pQuestion5, sbyte* pQuestion6, sbyte* pQuestion7, sbyte* pQuestion8, sbyte* pQuestion9, sbyte* pQuestion10, sbyte* pQuestion11, sbyte* pQuestion12, sbyte* pQuestion13, sbyte* pQuestion14, sbyte* pQuestion15, sbyte* pQuestion16, sbyte* pQuestion17, sbyte* pQuestion18, sbyte* pQuestion19, sbyte* pQuestion20, sbyte* pIndex1, sbyte* pIndex2, sbyte* pIndex3, sbyte* pIndex4, sbyte* pIndex5, sbyte* pIndex6, sbyte* pIndex7, sbyte* pIndex8, sbyte* pIndex9, sbyte* pIndex10, sbyte* pIndex11, sbyte* pIndex12, sbyte* pIndex13, sbyte* pIndex14, sbyte* pIndex15, sbyte* pIndex16, sbyte* pIndex17, sbyte* pIndex18, sbyte* pIndex19, sbyte* pIndex20)
        {
            // Unlike the two-factor version, this passes each field by ref to Module1.AnsiToString
            // and tests only the int that call returns against 0.
            if ((Module1.AnsiToString(pText, ref Str_Text) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion1, ref Str_Question1) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion2, ref Str_Question2) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion3, ref Str_Question3) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion4, ref Str_Question4) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion5, ref Str_Question5) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion6, ref Str_Question6) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion7, ref Str_Question7) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion8, ref Str_Question8) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion9, ref Str_Question9) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion10, ref Str_Question10) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion11, ref Str_Question11) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion12, ref Str_Question12) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion13, ref Str_Question13) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion14, ref Str_Question14) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion15, ref Str_Question15) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion16, ref Str_Question16) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion17, ref Str_Question17) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion18, ref Str_Question18) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion19, ref Str_Question19) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pQuestion20, ref Str_Question20) == 0)) {
                return 0;
            }
            // The index calls start only after all twenty question calls pass. A zero here leaves
            // the question fields as the calls left them and the remaining index fields unchanged.
            if ((Module1.AnsiToString(pIndex1, ref Str_Index1) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex2, ref Str_Index2) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex3, ref Str_Index3) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex4, ref Str_Index4) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex5, ref Str_Index5) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex6, ref Str_Index6) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex7, ref Str_Index7) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex8, ref Str_Index8) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex9, ref Str_Index9) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex10, ref Str_Index10) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex11, ref Str_Index11) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex12, ref Str_Index12) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex13, ref Str_Index13) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex14, ref Str_Index14) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex15, ref Str_Index15) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex16, ref Str_Index16) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex17, ref Str_Index17) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex18, ref Str_Index18) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex19, ref Str_Index19) == 0)) {
                return 0;
            }
            if ((Module1.AnsiToString(pIndex20, ref Str_Index20) == 0)) {
                return 0;
            }
            // Reached only when all forty-one calls, for one text, twenty questions and twenty
            // indexes, return nonzero.
            return 1;
        }
        
        public void ReleaseResources()
        {
        }
    }

	    /// <summary>
	    /// Holds one VWAP data point. CopyData fills the three strings. The int date-time and
	    /// periodicity and the double price fields stay for other code.
	    /// </summary>
	    public class sVwapResp
	    {
	        public string Str_Exchange;
	        public string Str_Symbol;
	        public string Str_Echo;
	        public int lDateTime;
	        public double dPrice;
	        public double dOpen;
	        public double dHigh;
	        public double dLow;
	        public double dVolume;
	        public double dOpenInterest;
	        public int iPeriodicity;
	        public double dVwapCloseRate;
	        public double dVwap;

	        public unsafe int CopyData(NestSpace.sVwapData* pVwapData)
	        {
	            // Reads szEcho before the exchange and symbol, which is not the declaration order.
	            // A failing echo read leaves Str_Exchange and Str_Symbol unchanged.
	            if ((Str_Echo = new string(pVwapData->szEcho)) == null) {
	                return 0;
	            }
	            if ((Str_Exchange = new string(pVwapData->szExchange)) == null) {
	                return 0;
	            }
	            if ((Str_Symbol = new string(pVwapData->szSymbol)) == null) {
	                return 0;
	            }
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Holds a user profile as strings only: contact and account ids, six bank entries, three
	    /// DP accounts, the broker and the PAN number, all filled by CopyData.
	    /// </summary>
	    public class sUserProfileResp
	    {
	        public string Str_EmailAddress;
	        public string Str_CellAddress;
	        public string Str_AccountId;
	        public string Str_BankName;
	        public string Str_BankAcctNo;
	        public string Str_BankBranchName;
	        public string Str_BankName2;
	        public string Str_BankAcctNo2;
	        public string Str_BankBranchName2;
	        public string Str_BankName3;
	        public string Str_BankAcctNo3;
	        public string Str_BankBranchName3;
	        public string Str_BankName4;
	        public string Str_BankAcctNo4;
	        public string Str_BankBranchName4;
	        public string Str_BankName5;
	        public string Str_BankAcctNo5;
	        public string Str_BankBranchName5;
	        public string Str_BankName6;
	        public string Str_BankAcctNo6;
	        public string Str_BankBranchName6;
	        public string Str_DpAcctNo;
	        public string Str_DpAcctNo2;
	        public string Str_DpAcctNo3;
	        public string Str_Broker;
	        public string Str_PanNo;

	        /// <summary>
	        /// Works in two phases. First it copies native strings directly into their Str_ fields,
	        /// then it passes the remaining pointers and their fields to Module1.AnsiToString. Either
	        /// phase returns 0 at the first failure, so a failure in the first phase means
	        /// Module1.AnsiToString is never called.
	        /// </summary>
	        public unsafe int CopyData(NestSpace.sUserProfile* pUserProfile)
	        {
	            // The first bank entry reads only its name in this phase. Its account number and
	            // branch name go through Module1.AnsiToString below.
	            if ((Str_EmailAddress = new string(pUserProfile->szEmailAddress)) == null) {
	                return 0;
	            }
	            if ((Str_CellAddress = new string(pUserProfile->szCellAddress)) == null) {
	                return 0;
	            }
	            if ((Str_AccountId = new string(pUserProfile->szAccountId)) == null) {
	                return 0;
	            }
	            if ((Str_BankName = new string(pUserProfile->szBankName)) == null) {
	                return 0;
	            }
	            // Banks two to six each read name, account number and branch name in that order.
	            // The account number comes from a psz-prefixed member and the other two from
	            // sz-prefixed ones.
	            if ((Str_BankName2 = new string(pUserProfile->szBankName2)) == null) {
	                return 0;
	            }
	            if ((Str_BankAcctNo2 = new string(pUserProfile->pszBankAcctNo2)) == null) {
	                return 0;
	            }
	            if ((Str_BankBranchName2 = new string(pUserProfile->szBankBranchName2)) == null) {
	                return 0;
	            }
	            if ((Str_BankName3 = new string(pUserProfile->szBankName3)) == null) {
	                return 0;
	            }
	            if ((Str_BankAcctNo3 = new string(pUserProfile->pszBankAcctNo3)) == null) {
	                return 0;
	            }
	            if ((Str_BankBranchName3 = new string(pUserProfile->szBankBranchName3)) == null) {
	                return 0;
	            }
	            if ((Str_BankName4 = new string(pUserProfile->szBankName4)) == null) {
	                return 0;
	            }
	            if ((Str_BankAcctNo4 = new string(pUserProfile->pszBankAcctNo4)) == null) {
	                return 0;
	            }
	            if ((Str_BankBranchName4 = new string(pUserProfile->szBankBranchName4)) == null) {
	                return 0;
	            }
	            if ((Str_BankName5 = new string(pUserProfile->szBankName5)) == null) {
	                return 0;
	            }
	            if ((Str_BankAcctNo5 = new string(pUserProfile->pszBankAcctNo5)) == null) {
	                return 0;
	            }
	            if ((Str_BankBranchName5 = new string(pUserProfile->szBankBranchName5)) == null) {
	                return 0;
	            }
	            if ((Str_BankName6 = new string(pUserProfile->szBankName6)) == null) {
	                return 0;
	            }
	            if ((Str_BankAcctNo6 = new string(pUserProfile->pszBankAcctNo6)) == null) {
	                return 0;
	            }
	            if ((Str_BankBranchName6 = new string(pUserProfile->szBankBranchName6)) == null) {
	                return 0;
	            }
	            // From here on, a zero result from Module1.AnsiToString ends the method with 0. The DP
	            // account calls come before the broker and PAN calls.
	            if (Module1.AnsiToString(pUserProfile->pszBankAcctNo, ref Str_BankAcctNo) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pUserProfile->pszBankBranchName, ref Str_BankBranchName) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pUserProfile->pszDpAcctNo, ref Str_DpAcctNo) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pUserProfile->pszDpAcctNo2, ref Str_DpAcctNo2) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pUserProfile->pszDpAcctNo3, ref Str_DpAcctNo3) == 0) {
	                return 0;
	            }
	            // Str_Broker and Str_PanNo come from sz-prefixed members, but they still go
	            // through Module1.AnsiToString rather than the direct read used in the first
	            // phase.
	            if (Module1.AnsiToString(pUserProfile->szBroker, ref Str_Broker) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pUserProfile->szPanNo, ref Str_PanNo) == 0) {
	                return 0;
	            }
	            // Reached only after nineteen direct reads and seven Module1.AnsiToString calls
	            // all pass.
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Holds four strings read from a native sUserDetails.
	    /// </summary>
	    public class sUserDetailsResp
	    {
	        public string Str_Branch;
	        public string Str_Broker;
	        public string Str_UserType;
	        public string Str_Product;

	        /// <summary>
	        /// Reads the broker before the branch, the reverse of the declaration order, so a
	        /// failing broker read leaves Str_Branch, Str_UserType and Str_Product unchanged.
	        /// </summary>
	        public unsafe int CopyData(NestSpace.sUserDetails* pUserDetails)
	        {
	            if ((Str_Broker = new string(pUserDetails->szBroker)) == null) {
	                return 0;
	            }
	            if ((Str_Branch = new string(pUserDetails->szBranch)) == null) {
	                return 0;
	            }
	            if ((Str_UserType = new string(pUserDetails->szUserType)) == null) {
	                return 0;
	            }
	            if ((Str_Product = new string(pUserDetails->szProduct)) == null) {
	                return 0;
	            }
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Holds a transfer status record. CopyData fills ten of its strings and does not write
	    /// StrRequestType, Str_Text, dTransactionAmount or iReqDate.
	    /// </summary>
	    public class sTransferStatusResp
	    {
	        public string Str_AccountId;
	        public double dTransactionAmount;
	        public string Str_MerchantRefNo;
	        public string Str_BankRefNo;
	        public string Str_Status;
	        public string Str_Comment;
	        public string Str_Exchange;
	        public string Str_BankName;
	        public string Str_ReportType;
	        public string Str_Segment;
	        public string Str_RequestType;
	        /// <summary>
	        /// A separate field from Str_RequestType above. Only the underscored one is written by
	        /// CopyData.
	        /// </summary>
	        public string StrRequestType;
	        public string Str_Text;
	        public int iReqDate;

	        public unsafe int CopyData(NestSpace.sTransferStatus* pTransferStatus)
	        {
	            if ((Str_AccountId = new string(pTransferStatus->szAccountId)) == null) {
	                return 0;
	            }
	            if ((Str_MerchantRefNo = new string(pTransferStatus->szMerchantRefNo)) == null) {
	                return 0;
	            }
	            if ((Str_BankRefNo = new string(pTransferStatus->szBankRefNo)) == null) {
	                return 0;
	            }
	            if ((Str_Status = new string(pTransferStatus->szStatus)) == null) {
	                return 0;
	            }
	            if ((Str_Comment = new string(pTransferStatus->szComment)) == null) {
	                return 0;
	            }
	            if ((Str_Exchange = new string(pTransferStatus->szExchange)) == null) {
	                return 0;
	            }
	            if ((Str_BankName = new string(pTransferStatus->szBankName)) == null) {
	                return 0;
	            }
	            if ((Str_ReportType = new string(pTransferStatus->szReportType)) == null) {
	                return 0;
	            }
	            // The segment and request type come from psz-prefixed members, after the eight
	            // sz-prefixed reads.
	            if ((Str_Segment = new string(pTransferStatus->pszSegment)) == null) {
	                return 0;
	            }
	            if (new string(pTransferStatus->pszSegment) == null) {
	                return 0;
	            }
	            // Last read. Returning 1 after it means all ten assigned fields were written.
	            if ((Str_RequestType = new string(pTransferStatus->pszRequestType)) == null) {
	                return 0;
	            }
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
	    }

	    /// <summary>
	    /// Holds security master details. CopyData fills all thirty strings declared before
	    /// Str_Segment, and the int and double fields are left for other code.
	    /// </summary>
	    public class sSecurityInfoResp
	    {
	        public string Str_Symbol;
	        public string Str_Exchange;
	        public string Str_ExchSeg;
	        public string Str_Group;
	        public string Str_InstName;
	        public string Str_ExpiryDate;
	        public string Str_IssueDate;
	        public string Str_MaturityDate;
	        public string Str_ListingDate;
	        public string Str_NoDelStartDate;
	        public string Str_NoDelEndDate;
	        public string Str_BookClsStartDate;
	        public string Str_BookClsEndDate;
	        public string Str_RecordDate;
	        public string Str_CreditRating;
	        public string Str_ReAdminDate;
	        public string Str_ExpulsionDate;
	        public string Str_LocalUpdateTime;
	        public string Str_DeliveryUnits;
	        public string Str_PriceUnits;
	        public string Str_LastTradingDate;
	        public string Str_TenderPeridEndDate;
	        public string Str_TenderPeridStartDate;
	        public string Str_SellVarMargin;
	        public string Str_BuyVarMargin;
	        public string Str_InstrumentInfo;
	        public string Str_RemarksText;
	        public int iPermittedToTrade;
	        public int iBoardLotQty;
	        public int iIssuerate;
	        public int iOpenInterest;
	        public int iHighPriceRange;
	        public int iLowPriceRange;
	        public int iTickSize;
	        public int iPriceQuatation;
	        public double dMaxOrderSize;
	        public double dPriceDen;
	        public double dPriceNum;
	        public double dGenDen;
	        public double dGenNum;
	        public double dWarningQty;
	        public double dFreezeQty;
	        public double dIssueCapital;
	        public double dExposureMargin;
	        /// <summary>
	        /// Declared after the numeric block, but CopyData still fills it, reading an
	        /// sz-prefixed member through Module1.AnsiToString.
	        /// </summary>
	        public string Str_MarketSector;
	        public string Str_ExerciseStartDate;
	        public string Str_ExerciseEndDate;
	        public int iLotSize;
	        public string Str_Segment;
	        public string Str_Nav;
	        public string Str_NavDate;
	        public string Str_MfAmt;
	        public string Str_SipSecurity;
	        public double dMinRedemptionQty;

	        /// <summary>
	        /// Copies nineteen sz fields directly into their Str_ fields, from szSymbol to
	        /// szDeliveryUnits. The later fields then go through Module1.AnsiToString with the
	        /// matching class field.
	        /// </summary>
	        public unsafe int CopyData(NestSpace.sSecurityInfo* pSecurityInfo)
	        {
	            if ((Str_Symbol = new string(pSecurityInfo->szSymbol)) == null) {
	                return 0;
	            }
	            if ((Str_Exchange = new string(pSecurityInfo->szExchange)) == null) {
	                return 0;
	            }
	            if ((Str_ExchSeg = new string(pSecurityInfo->szExchSeg)) == null) {
	                return 0;
	            }
	            if ((Str_Group = new string(pSecurityInfo->szGroup)) == null) {
	                return 0;
	            }
	            if ((Str_InstName = new string(pSecurityInfo->szInstName)) == null) {
	                return 0;
	            }
	            if ((Str_ExpiryDate = new string(pSecurityInfo->szExpiryDate)) == null) {
	                return 0;
	            }
	            if ((Str_IssueDate = new string(pSecurityInfo->szIssueDate)) == null) {
	                return 0;
	            }
	            if ((Str_MaturityDate = new string(pSecurityInfo->szMaturityDate)) == null) {
	                return 0;
	            }
	            if ((Str_ListingDate = new string(pSecurityInfo->szListingDate)) == null) {
	                return 0;
	            }
	            if ((Str_NoDelStartDate = new string(pSecurityInfo->szNoDelStartDate)) == null) {
	                return 0;
	            }
	            if ((Str_NoDelEndDate = new string(pSecurityInfo->szNoDelEndDate)) == null) {
	                return 0;
	            }
	            if ((Str_BookClsStartDate = new string(pSecurityInfo->szBookClsStartDate)) == null) {
	                return 0;
	            }
	            if ((Str_BookClsEndDate = new string(pSecurityInfo->szBookClsEndDate)) == null) {
	                return 0;
	            }
	            if ((Str_RecordDate = new string(pSecurityInfo->szRecordDate)) == null) {
	                return 0;
	            }
	            if ((Str_CreditRating = new string(pSecurityInfo->szCreditRating)) == null) {
	                return 0;
	            }
	            if ((Str_ReAdminDate = new string(pSecurityInfo->szReAdminDate)) == null) {
	                return 0;
	            }
	            if ((Str_ExpulsionDate = new string(pSecurityInfo->szExpulsionDate)) == null) {
	                return 0;
	            }
	            if ((Str_LocalUpdateTime = new string(pSecurityInfo->szLocalUpdateTime)) == null) {
	                return 0;
	            }
	            if ((Str_DeliveryUnits = new string(pSecurityInfo->szDeliveryUnits)) == null) {
	                return 0;
	            }
	            // From here a zero from Module1.AnsiToString returns 0. None of the class fields after
	            // Str_ExerciseEndDate, such as Str_Nav, appear in this method.
	            if (Module1.AnsiToString(pSecurityInfo->pszPriceUnits, ref Str_PriceUnits) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->pszLastTradingDate, ref Str_LastTradingDate) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->pszTenderPeridEndDate, ref Str_TenderPeridEndDate) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->pszTenderPeridStartDate, ref Str_TenderPeridStartDate) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->pszSellVarMargin, ref Str_SellVarMargin) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->pszBuyVarMargin, ref Str_BuyVarMargin) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->pszInstrumentInfo, ref Str_InstrumentInfo) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->pszRemarksText, ref Str_RemarksText) == 0) {
	                return 0;
	            }
	            // These last three members are sz-prefixed yet go through Module1.AnsiToString,
	            // unlike the sz reads in the first phase.
	            if (Module1.AnsiToString(pSecurityInfo->szMarketSector, ref Str_MarketSector) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->szExerciseStartDate, ref Str_ExerciseStartDate) == 0) {
	                return 0;
	            }
	            if (Module1.AnsiToString(pSecurityInfo->szExerciseEndDate, ref Str_ExerciseEndDate) == 0) {
	                return 0;
	            }
	            // Reached after thirty reads in total: nineteen direct and eleven through
	            // Module1.AnsiToString.
	            return 1;
	        }

	        public void ReleaseResources()
	        {
	        }
    }

    /// <summary>
    /// Field holder for an exercise order update, with no methods. Quantities are int, prices are
    /// double, and every field must be assigned directly.
    /// </summary>
    public class sExerciseOrderUpdateResp
    {
        public string Str_AccountId;
        public string Str_CustomerFirm;
        public string Str_ExchSeg;
        public string Str_Product;
        public string Str_TrdSymbol;
        public string Str_TransType;
        public string Str_ExchOrdId;
        public string Str_ExerciseDelNo;
        public string Str_ReqId;
        public string Str_ConfirmedDate;
        public string Str_ExerciseType;
        public string Str_Demat;
        public string Str_Status;
        public string Str_NestUpdateTime;
        public string Str_ConfirmedTime;
        public string Str_WarehouseLoc;
        public string Str_Text;
        public string Str_Token;
        public string Str_User;
        public string Str_OrderGenType;
        /// <summary>
        /// The filled and unfilled sizes are separate ints. Nothing in this class keeps them
        /// consistent with lQuantity or lDiscQuantity.
        /// </summary>
        public int lFilledShares;
        public int lUnFilledSize;
        public double dAvgPrice;
        public double dStrikePrice;
        public double dPrice;
        public int lQuantity;
        public int lDiscQuantity;
        public double dTriggerPrice;
    }

}
