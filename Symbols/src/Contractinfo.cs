/*
 * Holds the specification of one tradable contract in public mutable fields. The constructor
 * copies each of its eighteen arguments straight into the matching field, without parsing or
 * checking any of them.
 */
using System;

namespace Symbols
{
    public class Contractinfo
    {
        /// <summary>
        /// Lot size and freeze quantity are kept as text, so callers must parse them before doing
        /// arithmetic; only PriceTick, Margin, Multiplier and MinLotQty are numeric.
        /// </summary>
        public String MarketLot;
        public float PriceTick;
        public float Margin;
        public String SeriesType;
        public String QtyFreeze;
        public String UnderAsset;
        public String PriceQuatation;
        public String QtyUnit;
        public String DeliverUnit;
        public string Maturity;

        /// <summary>
        /// Contract, tender and delivery start and end dates stay strings in whatever format the
        /// caller supplies, and no ordering between start and end is enforced.
        /// </summary>
        public String ContStartDate;
        public String ContEndDate;
        public String TenderStartDate;
        public String TenderEndDate;
        public String DelStartDate;
        public String DelEndDate;

        public float Multiplier;
        public int MinLotQty;

        /// <summary>
        /// Arguments map by position, for example assetname fills UnderAsset and pricequat fills
        /// PriceQuatation, so swapping two adjacent string arguments still compiles but fills the
        /// wrong fields.
        /// </summary>
        public Contractinfo(String mktlot, float pricetick, float margin, String series, String qtyfreeze,
            String assetname, String pricequat, String qtyunit, String deliverunit, String maturity, String contstartdt,
            String contenddt, String tenderstartdt, String tenderenddt, String delstartdt, String delenddt, float multiplier, int minlotqty)
        {
            MarketLot = mktlot;
            PriceTick = pricetick;
            Margin = margin;
            SeriesType = series;
            QtyFreeze = qtyfreeze;
            UnderAsset = assetname;
            PriceQuatation = pricequat;
            QtyUnit = qtyunit;
            DeliverUnit = deliverunit;
            Maturity = maturity;
            ContStartDate = contstartdt;
            ContEndDate = contenddt;
            TenderStartDate = tenderstartdt;
            TenderEndDate = tenderenddt;
            DelStartDate = delstartdt;
            DelEndDate = delenddt;
            Multiplier = multiplier;
            MinLotQty = minlotqty;
        }
    }
}
