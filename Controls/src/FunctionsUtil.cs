/*
 * Converts a symbol's total volume and open interest into contract counts by dividing by its
 * market lot, and ranks futures by how many months their expiry lies after a reference trade date.
 * The constructor sets that reference date, from the login's last trade date or else today, and
 * the last Thursday of its month. ValidatingDate compares each expiry against these two stored
 * values. GetCashFUT walks an underlying's futures and returns the first one whose GetFUT month
 * index matches the requested value.
 */
using System;

namespace Controls
{
    public class FunctionsUtil
    {
        private DateTime ltdate;
        private DateTime ltddate;
        public FunctionsUtil()
        {
            GetAllDate(ref ltdate, ref ltddate);
        }
        /// <summary>
        /// Integer division truncates, so a volume of 7500 with a lot of 50 gives 150 contracts; a
        /// lot that fails to parse stays 0 and the result is 0.
        /// </summary>
        public int GetContract(int t)
        {
            int vol = 0;
            int.TryParse(Data.Symbol.Value(t, "SYMBOL_TOTVOL"), out vol);
            int lott;
            int.TryParse(Symbols.Symbols.MktLot(t), out lott);
            int contract = 0;
            if (lott != 0)
                contract = vol / lott;
            return contract;
        }
        /// <summary>
        /// Uses the same lot division as GetContract, applied to open interest instead of volume.
        /// </summary>
        public int GetoiContract(int t)
        {
            int oi = 0;
            int.TryParse(Data.Symbol.Value(t, "SYMBOL_OI"), out oi);
            int lott;
            int.TryParse(Symbols.Symbols.MktLot(t), out lott);
            int contract = 0;
            if (lott != 0)
                contract = oi / lott;
            return contract;
        }
        public int GetCashFUT(int ctok, int fu)
        {


            var fut = Symbols.Symbols.UnderlyingFutures(ctok);
            if (fut == null || fut.Count < 1)
                return 0;
            foreach (int x in fut)
            {
                if (GetFUT(x, fu))
                {
                    return x;
                }
            }
            return 0;
        }
        public bool GetFUT(int dtok, int fu)
        {
            string edate = Symbols.Symbols.ExpDate(dtok);
            // The expiry is read as yyyyMMdd, so a value shorter than eight characters is rejected
            // before any parsing.
            if (string.IsNullOrEmpty(edate) || edate.Length < 8) return false;
            int dmonth = int.Parse(edate.Substring(4, 2));
            int dyear = int.Parse(edate.Substring(0, 4));
            int ddate = int.Parse(edate.Substring(6, 2));

            DateTime fexpdate = new DateTime(dyear, dmonth, ddate);
            if (ValidatingDate(fexpdate) == fu)
                return true;
            return false;
        }
        private int ValidatingDate(DateTime expdate)
        {
            // The base is 1 while the reference date is on or before the month's last Thursday;
            // after that day it drops to 0, so the following month's expiry becomes index 1.
            int result = 1;
            if (ltddate > ltdate)
                result = 0;

            int val = expdate.Month;
            //Fut and options is of 2 year
            if (expdate.Year > ltddate.Year)
                val = expdate.Month + 12;
            // Example: with a reference date of 10 March, last Thursday 27 March and an April
            // expiry, this gives 4 - 3 + 1 = 2; on 28 March it gives 1. A January expiry seen from
            // December counts as month 13.
            result = val - ltddate.Month + result;
            return result;
        }
        public bool GetFOMth(int dtok, int fu)
        {
            int month = Symbols.Symbols.FOMonth(dtok);
            if (month == fu)
            {
                return true;
            }
            else if (month > 3 && fu == 3)
            {
                return true;
            }
            return false;
        }
        public void GetAllDate(ref DateTime ltdate, ref DateTime ltddate)
        {
            int month, year, day;
            // LastTradeDate is sliced as yyyyMMdd, and a null or blank value falls back to today's
            // date.
            if (Core.LoginManager.LastTradeDate != null && Core.LoginManager.LastTradeDate.Trim() != "")
            {
                year = int.Parse(Core.LoginManager.LastTradeDate.Substring(0, 4));
                month = int.Parse(Core.LoginManager.LastTradeDate.Substring(4, 2));
                day = int.Parse(Core.LoginManager.LastTradeDate.Substring(6, 2));
            }
            else
            {
                month = DateTime.Today.Month;
                year = DateTime.Today.Year;
                day = DateTime.Today.Date.Day;
            }

            // Fut expdate is Thrusday , so taking last thrusday of contracts month as expdate
            ltdate = getLastThrusday(day, month, year);
            ltddate = new DateTime(year, month, day);
        }

        private DateTime getLastThrusday(int d, int m, int y)
        {
            // To find number of days in a month
            int days = DateTime.DaysInMonth(y, m);

            // Adding in new datatype
            DateTime g = new DateTime(y, m, days);

            // Iterating from last date to first
            // date of the month
            for (; g.DayOfWeek != DayOfWeek.Thursday;
                 g = g.AddDays(-1))
            {
                ;
            }
            // When thrusday is found return
            return g;
        }


    }
}
