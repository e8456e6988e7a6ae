/*
 * Holds one OHLC bar with volume and open interest, and grows it either from single ticks or by
 * merging finer bars into it.
 */
using System;

namespace Charting.ChartData
{
    public class SymbolData
    {


        /// <summary>
        /// True until the first update, which seeds all prices. The copy constructor does not copy
        /// it, so a copy is seeded again on its next update.
        /// </summary>
        private bool _isFirst = true;
        public string SymbolName { get; set; }
        public DateTime DateTime { get; set; }
        public string Date;
        public double Open;
        public double High;
        public double Low;
        public double Close;
        public double Vol;
        public int OpenInt;
        public SymbolData(SymbolData symbolData)
        {
            SymbolName = symbolData.SymbolName;
            DateTime = symbolData.DateTime;
            Date = symbolData.Date;
            Open = symbolData.Open;
            High = symbolData.High;
            Low = symbolData.Low;
            Close = symbolData.Close;
            Vol = symbolData.Vol;
            OpenInt = symbolData.OpenInt;
        }
        public SymbolData() { }
        public void SetPriceTick(double price, int vol)
        {
            // Example: prices 10, 12, 9, 11 give open 10, high 12, low 9 and close 11, with
            // volumes summed.
            if (_isFirst)
            {
                Open = High = Low = Close = price;
                _isFirst = false;
            }
            if (price > High)
                High = price;
            else if (price < Low) Low = price;
            Close = price;
            Vol += vol;
        }


        /// <summary>
        /// Merges a bar. The first call copies it; later calls keep the open, take the new close,
        /// add the volume, and widen the high and low.
        /// </summary>
        public void SetPrice(SymbolData hd)
        {
            if (_isFirst)
            {
                _isFirst = false;
                Open = hd.Open;
                Close = hd.Close;
                High = hd.High;
                Low = hd.Low;
                Vol = hd.Vol;
            }
            else
            {
                Close = hd.Close;
                Vol += hd.Vol;
            }
            if (hd.High > High) High = hd.High;
            if (hd.Low < Low) Low = hd.Low;
        }
    }
}
