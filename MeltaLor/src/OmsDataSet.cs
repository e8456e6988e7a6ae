using System.Data;

namespace MeltaLor
{
    /// <summary>
    /// The tables the bridges fill from the broker's replies and hand to the books' callbacks.
    /// Every column is text: the books format, filter (GetValues.GetFiltervalue) and sort
    /// (double.Parse of Field&lt;string&gt;) them as text. Each table holds the reply's fields by
    /// their JSON names, then the columns the books work out themselves (Token, Segment, ...).
    /// </summary>
    public class OmsDataSet : DataSet
    {
        private const string OrderFields = "order_id,exchange_order_id,parent_order_id,exchange,tradingsymbol,instrument_token,"
            + "product,order_type,validity,variety,transaction_type,price,trigger_price,quantity,disclosed_quantity,"
            + "average_price,filled_quantity,pending_quantity,status,status_message,status_message_raw,tag,placed_by,"
            + "is_amo,order_request_id,order_ref_id,order_timestamp,exchange_timestamp";

        private const string Derived = ",Token,ExpiryDate,OptionType,Instrument,Segment";

        public OmsDataSet()
        {
            DataSetName = "OmsDataSet";
            OrderHistory = Add("OrderHistory", OrderFields + Derived);
            OrderDetails = Add("OrderDetails", OrderFields);
            TradeHistory = Add("TradeHistory", "trade_id,order_id,exchange_order_id,exchange,tradingsymbol,instrument_token,"
                + "product,order_type,transaction_type,quantity,average_price,order_ref_id,order_timestamp,exchange_timestamp" + Derived);
            NetPosition = Add("NetPosition", "exchange,tradingsymbol,instrument_token,product,multiplier,quantity,overnight_qty,"
                + "average_price,last_price,value,buy_value,sell_value,day_buy_value,day_buy_price,day_buy_quantity,"
                + "day_sell_value,day_sell_price,day_sell_quantity,overnight_buy_amount,overnight_buy_quantity,"
                + "overnight_sell_amount,overnight_sell_quantity,unrealised,realised,dayaverageprice,CFAverageprice,"
                + "TdyNetQty,CFNetQty,CurrentValue,avgPriceusedcomputation,dBuyAvgPricePC,dSellAvgPricePC,dMtm,"
                + "PositionType,dNetQty" + Derived);
            ViewHolding = Add("ViewHolding", "exchange,tradingsymbol,company_name,isin,instrument_token,product,quantity,"
                + "t1_quantity,cnc_used_quantity,collateral_quantity,collateral_update_quantity,collateral_type,haircut,"
                + "average_price,last_price,close_price,pnl,day_change,day_change_percentage,Token,NetQty,currentvalue,PNLPer");
            RmsLimits = Add("RmsLimits", "StrCategory,used_margin,payin_amount,span_margin,adhoc_margin,notional_cash,"
                + "available_margin,exposure_margin");
            // FrmSecurityInfo lists the first row a field a line and puts the spot price in the
            // 48th (dSpotPrice); the fields before it are those its default layout names.
            SecurityInformation = Add("SecurityInformation", "StrSymbol,StrExchange,StrExchSeg,StrGroup,StrInstName,"
                + "StrExpiryDate,StrIssueDate,StrMaturityDate,StrListingDate,StrNoDelStartDate,StrNoDelEndDate,"
                + "StrBookClsStartDate,StrBookClsEndDate,StrRecordDate,StrCreditRating,StrReAdminDate,StrExpulsionDate,"
                + "StrLocalUpdateTime,StrDeliveryUnits,StrPriceUnits,StrLastTradingDate,StrTenderPeridEndDate,"
                + "StrTenderPeridStartDate,StrSellVarMargin,StrBuyVarMargin,StrInstrumentInfo,StrRemarksText,"
                + "iPermittedToTrade,iBoardLotQty,iIssuerate,iOpenInterest,iHighPriceRange,iLowPriceRange,iTickSize,"
                + "iPriceDen,iPriceNum,iGenDen,iGenNum,iPriceQuatation,iMaxOrderSize,dWarningQty,dFreezeQty,"
                + "dIssueCapital,dExposureMargin,dLastPrice,iVolume,dAveragePrice,dSpotPrice");
        }

        public DataTable OrderHistory { get; private set; }
        public DataTable OrderDetails { get; private set; }
        public DataTable TradeHistory { get; private set; }
        public DataTable NetPosition { get; private set; }
        public DataTable ViewHolding { get; private set; }
        public DataTable RmsLimits { get; private set; }
        public DataTable SecurityInformation { get; private set; }

        private DataTable Add(string name, string columns)
        {
            var table = Tables.Add(name);
            foreach (var column in columns.Split(','))
                table.Columns.Add(column, typeof(string));
            return table;
        }
    }
}
