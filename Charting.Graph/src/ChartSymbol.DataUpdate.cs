using Charting.ChartData;

namespace Charting.Graph
{
    /// <summary>
    /// The bars the data source raises, written into the symbol's series. Every reload (new
    /// mode, interval, period or days) sets _compareFactor to 0: the first bar after it replaces
    /// the bars before it.
    /// </summary>
    public partial class ChartSymbol
    {
        private void BaseSymbolDataUpdate(SymbolData data)
        {
            if (_compareFactor == 0)
            {
                ClearSeries();
                // The base is drawn at its own prices.
                _compareFactor = 1;
            }
            double jdate = ToJDate(data.DateTime);
            SetAddEditFunction(jdate);
            _addEditValue(DisplayName + ".open", jdate, data.Open);
            _addEditValue(DisplayName + ".high", jdate, data.High);
            _addEditValue(DisplayName + ".low", jdate, data.Low);
            _addEditValue(DisplayName + ".close", jdate, data.Close);
            _addEditValue(DisplayName + ".volume", jdate, data.Vol);
        }

        /// <summary>
        /// A compared symbol is drawn as its close on the base's scale: the first bar that the base
        /// also has sets the ratio of the two closes, and every close is multiplied by it. Bars
        /// before that one are left out.
        /// </summary>
        private void ComparedSymbolDataUpdate(SymbolData data)
        {
            double jdate = ToJDate(data.DateTime);
            if (_compareFactor == 0)
            {
                double baseClose = BaseClose(jdate);
                if (baseClose == Null || data.Close <= 0)
                    return;
                ClearSeries();
                _compareFactor = baseClose / data.Close;
            }
            SetAddEditFunction(jdate);
            _addEditValue(DisplayName + ".close", jdate, data.Close * _compareFactor);
        }

        /// <summary>
        /// A bar of the chart's last date is that bar again, updated by live ticks, and is edited;
        /// any other is appended.
        /// </summary>
        private void SetAddEditFunction(double jdate)
        {
            int count = _chartX.RecordCount;
            if (count > 0 && _chartX.GetJDate(_chartX.Symbol + ".close", count) == jdate)
                _addEditValue = _chartX.EditValue;
            else
                _addEditValue = _chartX.AppendValue;
        }

        private double BaseClose(double jdate)
        {
            string close = _chartX.Symbol + ".close";
            for (int record = _chartX.RecordCount; record >= 1; record--)
            {
                if (_chartX.GetJDate(close, record) == jdate)
                    return _chartX.GetValue(close, record);
            }
            return Null;
        }
    }
}
