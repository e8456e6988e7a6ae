/*
 * Turns the trade ticks of one symbol into rows of fixed-minute intervals, and shows a symbol's
 * change percent as a meter item. SymbolMovement is started with a token and an interval length
 * and reads any trades already held for it. It then subscribes to "TickQuery", and on each tick
 * for its token it reads only the rows it has not yet seen. Consecutive rows in the same interval
 * are grouped by index, and each group becomes a SymbolMovementData row of prices, volume, value,
 * open interest and percent changes against the previous interval. The interval still open is
 * rebuilt on each update by replacing the last row, and each change raises "UpdateSymbolMovement".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Xml.Serialization;
using Charting;
using AppLogs;

namespace Prog
{
    /// <summary>
    /// Holds a market id, a symbol id and a token; the token is used to read the symbol's current
    /// change percent.
    /// </summary>
    [Serializable]
    public struct SymbolMeterItem
    {
        public int mid;
        public string sid;
        public int token;

        public SymbolMeterItem(int tok, string SymId, int mktID)
        {
            mid = mktID;
            sid = SymId;
            token = tok;
        }

        /// <summary>
        /// Parses "SYMBOL_CHANGEPC" for the token on every read, so text that does not parse throws
        /// here.
        /// </summary>
        public double value
        {
            get { return double.Parse(Data.Symbol.Value(token, "SYMBOL_CHANGEPC")); }
        }

        /// <summary>
        /// Shows the ticker, the change percent and "%". Any failure is logged, and the default
        /// struct text is returned instead.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return Symbols.Symbols.Ticker(token) + " " + Data.Symbol.Value(token, "SYMBOL_CHANGEPC") +
                       "%";
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                return base.ToString();
            }
        }
    }

    public class SymbolMovement
    {
        /// <summary>
        /// Held while GetRows walks and groups the rows.
        /// </summary>
        private readonly object _obj = new object();
        /// <summary>
        /// Row indexes of the interval being collected. They are kept across updates so the open
        /// interval keeps growing.
        /// </summary>
        private readonly List<int> _rVal = new List<int>();
        /// <summary>
        /// Interval rows in time order. The last one may be the still-open interval, which gets
        /// replaced.
        /// </summary>
        private readonly List<SymbolMovementData> _fData = new List<SymbolMovementData>();
        /// <summary>
        /// True until a baseline interval has been read from row 0.
        /// </summary>
        private bool _isFirstUpdate = true;
        /// <summary>
        /// Start time text of the interval last written to _fData. It tells a new interval apart
        /// from a rebuild of the same one.
        /// </summary>
        private string _lt;
        /// <summary>
        /// Interval index of the group held in _rVal.
        /// </summary>
        private int _mOld;
        /// <summary>
        /// Row count last read from the trade store; _rows counts the rows already grouped, so
        /// updates resume there.
        /// </summary>
        private int _rCount;
        private int _rows;
        /// <summary>
        /// Interval length in minutes.
        /// </summary>
        private int _tRange;
        private int _token;

        /// <summary>
        /// tRan must parse as an integer minute count. If trades already exist, row 0 sets the
        /// baseline interval and all rows are grouped now. Otherwise the first tick does this in
        /// UpdateSTS.
        /// </summary>
        public void StartProcess(int tok, string tRan)
        {
            _token = tok;
            _tRange = int.Parse(tRan);
            TQData.Trades.InitToken(_token);
            TQData.Trades.AddTqToken(_token + "");
            _rCount = TQData.Trades.Count(_token);
            if (_rCount != 0)
            {
                _mOld = int.Parse(GetTimeRange(0, false));
                _lt = GetTimeRange(0, true);
                _isFirstUpdate = false;
                ClearValues();
                GetRows();
            }
            Core.EventManager.Add("TickQuery", UpdateSTS);
        }

        private string GetTimeRange(int pos, bool isString)
        {
            try
            {
                string[] strArr = TQData.Trades.Value(_token, pos, "SYMBOL_TIME").Split(':');
                int key = int.Parse(strArr[0]);
                int min = int.Parse(strArr[1]);
                // Integer division puts the minute of the day into its interval: 10:37 with
                // 15-minute intervals is 637/15 = 42.
                int rangMinute = (key*60 + min)/_tRange;
                if (!isString)
                {
                    return rangMinute.ToString(CultureInfo.InvariantCulture);
                }
                // Maps the index back to the interval's start: 42*15 = 630 minutes gives "10:30".
                // Minutes are not zero-padded, so 9:05 with 5-minute intervals gives "9:5".
                int startHour = rangMinute * _tRange / 60;
                int startMin = (rangMinute * _tRange) % 60;
                return startHour + ":" + startMin;
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
                return "0";
            }
        }

        /// <summary>
        /// Returns the internal list itself, so its contents change as updates add or replace rows.
        /// </summary>
        public List<SymbolMovementData> Symdata
        {
            get { return _fData; }
        }

        private void ClearValues()
        {
            _rows = 0;
            _rVal.Clear();
            _fData.Clear();
        }

        /// <summary>
        /// Handles "TickQuery"; the argument's text is a token. Ticks for other tokens, and
        /// non-numeric or non-positive ones, are ignored.
        /// </summary>
        private void UpdateSTS(object objt)
        {
            int tr;
            int.TryParse(objt.ToString(), out tr);
            if (_token != tr || tr <= 0)
                return;
            _token = tr;
            _rCount = TQData.Trades.Count(_token);
            if (_rCount < 1)
            {
                return;
            }
            // When StartProcess found no trades, the first tick sets the baseline interval from
            // row 0.
            if (_isFirstUpdate)
            {
                _mOld = int.Parse(GetTimeRange(0, false));
                _lt = GetTimeRange(0, true);
                _isFirstUpdate = false;
            }
            GetRows();
        }

        private void GetRows()
        {
            lock (_obj)
            {
                int loop = _rows;
                while (loop < _rCount)
                {
                    // Each new row either joins the current group or, on crossing into a new
                    // interval, the finished group is flushed under the start time of its first
                    // row and this row starts the next group.
                    int timKey = int.Parse(GetTimeRange(loop, false));
                    if (_mOld == timKey)
                    {
                        _rVal.Add(loop);
                    }
                    else
                    {
                        string sTim = GetTimeRange(_rVal[0], true);
                        GetValues(_rVal, sTim);
                        _mOld = timKey;
                        _rVal.Clear();
                        _rVal.Add(loop);
                    }
                    loop++;
                    _rows++;
                }
                // The open interval is flushed too, so partial data is shown. A later flush of the
                // same interval replaces that row because its time still matches _lt.
                if (_rVal.Count > 0)
                {
                    string sTim = GetTimeRange(_rVal[0], true);
                    GetValues(_rVal, sTim);
                }
            }
        }

        /// <summary>
        /// Only a start time that differs from the last written one adds a row; a matching time
        /// rebuilds the last row. Because _lt starts at row 0's interval, the first flush takes the
        /// rebuild path and, with _fData empty, simply adds.
        /// </summary>
        private void GetValues(List<int> rVal, string ft)
        {
            if (GetTime(_lt) != GetTime(ft))
            {
                _lt = ft;
                GetFValues(rVal, ft, true);
                return;
            }
            GetFValues(rVal, ft, false);
        }

        /// <summary>
        /// Open is the first row's price, close is the last row's, high and low are scanned over
        /// the group, and open interest is the last row's. Exceptions are logged, and then no event
        /// is raised.
        /// </summary>
        private void GetFValues(List<int> rVal, string ft, bool isAdd)
        {
            double tq = 0, tv = 0, rv, cp;
            try
            {
                // The label runs from the interval start to the start plus _tRange, for example
                // "10:30 - 10:45".
                string clTime = GetTime(ft).ToString("HH:mm") + " - " + GetTime(ft).AddMinutes(Convert.ToDouble(_tRange)).ToString("HH:mm");
                cp = 0;
                double diffTicks = 0, diffVol = 0, diffValue = 0;
                double rows = double.Parse(TQData.Trades.Value(_token, rVal[0], "SYMBOL_TPRICE"));
                double fopen = rows, fLow = rows, fHigh = rows, fClose = double.Parse(TQData.Trades.Value(_token, rVal[rVal.Count - 1], "SYMBOL_TPRICE"));
                int curInt = int.Parse(TQData.Trades.Value(_token, rVal[rVal.Count - 1], "SYMBOL_OI"));
                for (int qj = 0; qj < rVal.Count; qj++)
                {
                    double cv = double.Parse(TQData.Trades.Value(_token, rVal[qj], "SYMBOL_TPRICE"));
                    double fOpen = cv;
                    double fHigh1 = cv;
                    double fLow1 = cv;
                    if (fHigh1 > fHigh)
                    {
                        fHigh = fHigh1;
                    }
                    if (fLow1 < fLow)
                    {
                        fLow = fLow1;
                    }
                    rv = double.Parse(TQData.Trades.Value(_token, rVal[qj], "SYMBOL_VOLUME"));
                    tq += rv;
                    // Value is volume times price, rounded to a whole number after each trade.
                    // Trades of 100 at 10.5 and 300 at 11 give 4350, and an average of 4350/400 =
                    // 10.875.
                    tv += (rv * fOpen);
                    tv = Math.Round(tv, 0);
                }

                var fmt = Symbols.Symbols.PriceFormatString(_token);
                // Passing the average through the symbol's price format rounds it to display
                // precision before it is stored.
                cp = double.Parse((tv / tq).ToString(fmt));

                var mCount = _fData.Count;
                double diffClose = fClose - fopen;
                double preCloseDiff = 0;
                double oIntDiff = 0;
                int oIntChgPc = 0;

                decimal oIntDiffPC = 0;
                if (isAdd)
                {
                    if (_fData.Count > 0)
                    {
                        var symMovData = _fData[_fData.Count - 1];
                        var oinInt = symMovData.Openint;
                        double preopcl = double.Parse(symMovData.Close);
                        // Open interest is stored as "n0" text with group separators, which are
                        // removed before parsing; text that cannot be parsed counts as 0.
                        oinInt = oinInt.Replace(",", "");
                        int preInt = 0;
                        int.TryParse(oinInt, out preInt);
                        oIntDiff = curInt - preInt;

                        // Percent change of this close against the previous interval's close, so
                        // 100 then 102 gives 2.
                        preCloseDiff = (fClose - preopcl)/preopcl*100;

                        if (mCount > 0)
                        {
                            var symMovDataP = _fData[_fData.Count - 1];
                            rows = Convert.ToDouble(symMovDataP.TVol);
                            // Percent changes of volume, value and average price against the
                            // previous interval. They end up in ChgAQty, ChgAValue and ChgAPrice
                            // of the new row.
                            diffTicks = (tq - rows)/rows*100;

                            rows = Convert.ToDouble(symMovDataP.TVal);
                            diffVol = (tv - rows)/rows*100;

                            rows = Convert.ToDouble(symMovDataP.AvgPrice);
                            diffValue = (cp - rows)/rows*100;

                            rows = Convert.ToDouble(symMovDataP.OpenintChg);

                            if (((oIntDiff > 0) || (oIntDiff < 0)) && preInt != 0)
                            {
                                // Open interest change as a percent of the previous value, stored
                                // in ChgOIChg; 1000 then 1100 gives 10.
                                oIntDiffPC = ((decimal)oIntDiff/preInt)*100;
                            }
                        }
                    }
                    // Opcl receives close minus open of this interval. TVol is stored as plain
                    // text, while TVal and Openint use "n0" grouping and are parsed back by the
                    // next interval's comparison.
                    _fData.Add(new SymbolMovementData(_token, clTime, fopen.ToString(fmt), fClose.ToString(fmt), fHigh.ToString(fmt), fLow.ToString(fmt), tq.ToString(), tv.ToString("n0"), cp.ToString(fmt),
                                                      diffClose.ToString(fmt), curInt.ToString("n0"), oIntDiff.ToString("n0"), oIntChgPc.ToString("n0"), preCloseDiff.ToString(fmt), diffTicks.ToString(fmt),
                                                      diffVol.ToString(fmt), diffValue.ToString(fmt), oIntDiffPC.ToString(fmt)));
                }
                else
                {
                    if (_fData.Count > 0)
                    {
                        // Compares against the interval before the stale row for the open
                        // interval, not against itself; that row is replaced once totals are ready.
                        var symMovddata = _fData.Count > 1 ? _fData[_fData.Count - 2] : null;
                        if (symMovddata != null)
                        {
                            var oinInt = symMovddata.Openint;
                            double preopcl = double.Parse(symMovddata.Close);
                            oinInt = oinInt.Replace(",", "");
                            int preInt = 0;
                            int.TryParse(oinInt, out preInt);
                            oIntDiff = curInt - preInt;
                            // Like the new-row path, a rise or a fall in OI yields a percent here
                            // when the earlier OI is not zero.
                            if (oIntDiff != 0 && preInt != 0)
                            {
                                oIntDiffPC = ((decimal)oIntDiff / preInt) * 100;
                            }
                            preCloseDiff = (fClose - preopcl)/preopcl*100;
                            rows = Convert.ToDouble(symMovddata.TVol);
                            diffTicks = (tq - rows)/rows*100;

                            rows = Convert.ToDouble(symMovddata.TVal);
                            diffVol = (tv - rows)/rows*100;

                            rows = Convert.ToDouble(symMovddata.AvgPrice);
                            diffValue = (cp - rows)/rows*100;
                        }
                    }
                    if (_fData.Count > 0)
                    {
                        // Drops the stale version of this interval before the rebuilt one is
                        // added.
                        _fData.RemoveAt(_fData.Count - 1);
                    }
                    _fData.Add(new SymbolMovementData(_token, clTime, fopen.ToString(fmt), fClose.ToString(fmt), fHigh.ToString(fmt), fLow.ToString(fmt), tq.ToString(), tv.ToString("n0"), cp.ToString(fmt),
                                                      diffClose.ToString(fmt), curInt.ToString("n0"), oIntDiff.ToString("n0"), oIntChgPc.ToString("n0"), preCloseDiff.ToString(fmt), diffTicks.ToString(fmt),
                                    diffVol.ToString(fmt), diffValue.ToString(fmt), oIntDiffPC.ToString(fmt)));
                }
                // Raised after every add or rebuild, with no argument. Listeners then re-read the
                // rows through Count and MovementData.
                Core.EventManager.Invoke("UpdateSymbolMovement", null);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        public int Count()
        {
            return _fData.Count;
        }

        /// <summary>
        /// Returns null for an index past the end.
        /// </summary>
        public SymbolMovementData MovementData(int rowIndex)
        {
            if (rowIndex >= _fData.Count)
            {
                return null;
            }
            return _fData[rowIndex];
        }

        /// <summary>
        /// Resetting the flag makes a later start or tick take a fresh baseline. The token is also
        /// removed from the trade store and all rows are cleared.
        /// </summary>
        public void StopProcess()
        {
            _isFirstUpdate = true;
            Core.EventManager.Remove("TickQuery", UpdateSTS);
            TQData.Trades.RemoveToken(_token);
            ClearValues();
        }

        /// <summary>
        /// Only hour and minute matter; the fixed date just gives a DateTime to compare and format.
        /// Parts that fail to parse count as 0.
        /// </summary>
        private DateTime GetTime(string time)
        {
            string[] clTime = time.Split(':');
            int hr;
            int.TryParse(clTime[0], out hr);
            int min;
            int.TryParse(clTime[1], out min);
            return new DateTime(2009, 9, 1, hr, min, 0);
        }
    }

    /// <summary>
    /// One interval row. Every value is display text except Token.
    /// </summary>
    public class SymbolMovementData
    {
        public readonly string AvgPrice;
        public readonly string Close;
        public readonly string High;
        public readonly string Low;
        public readonly string Opcl;
        public readonly string Open;
        public readonly string TVal;
        public readonly string TVol;
        public readonly string Time;
        public readonly string Openint;
        public readonly string OpenintChg, OpenintChgPC;
        public readonly string ChgPC, ChgAQty, ChgAValue, ChgAPrice, ChgOIChg;
        public int Token;

        public SymbolMovementData(int tok, string ti, string o, string c, string h, string l, string vo, string vl, string agPri, string diffco, string oi, string oichg, string oichgpc, string chgpc, string chgAqty, string chgAvalue, string chgAprice, string chgOichg)
        {
            Token = tok;
            Time = ti;
            Open = o;
            Close = c;
            High = h;
            Low = l;
            TVol = vo;
            TVal = vl;
            AvgPrice = agPri;
            Opcl = diffco;
            Openint = oi;
            OpenintChg = oichg;
            OpenintChgPC = oichgpc;
            ChgPC = chgpc;
            ChgAQty = chgAqty;
            ChgAValue = chgAvalue;
            ChgAPrice = chgAprice;
            ChgOIChg = chgOichg;
        }
    }
}
