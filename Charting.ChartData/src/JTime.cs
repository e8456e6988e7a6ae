/*
 * Converts calendar dates to integer Julian day numbers and back, and turns a date and time into a
 * second count.
 */
using System;

namespace Charting.ChartData
{
    public class JTime
    {

        /// <summary>
        /// This is ToJulianDate's value for 1 January 1980 (1 + 306 + 722335 + 494 - 19 + 4 +
        /// 1721119), so subtracting it gives days since that date.
        /// </summary>
        public static int DaysSince1980 = 2444240;

        public static double ToJulianDate(DateTime dateTime)
        {
            int month = dateTime.Month;
            int day = dateTime.Day;
            int year = dateTime.Year;
            // January and February become months 13 and 14 of the prior year, so the leap day
            // falls at the end of the counted year.
            if (month < 3)
            {
                month += 12;
                year--;
            }
            return (day + (153 * month - 457) / 5 + 365 * year + year / 4 - year / 100 + year / 400 + 1721119);
        }

        public static double ToJulianDate(int y, int m, int d)
        {
            return ToJulianDate(new DateTime(y, m, d));
        }

        public static double ToJulianDate(int y, int m, int d, int hh, int mm, int ss)
        {
            return (ToJulianDate(y, m, d) * 86400) + (hh * 3600 + mm * 60 + ss);
        }

        //used to convert a given Julian back into its components day-month-year.
        public static DateTime FromJulian(int JulianDate)
        {
            // For 2444240 the steps give Num 68, I 79 and J 11, hence 1 January 1980.
            long Julian = JulianDate + 68569;
            long Num = 4 * Julian / 146097;
            Julian -= (146097 * Num + 3) / 4;
            long I = 4000 * (Julian + 1) / 1461001;
            Julian = Julian - 1461 * I / 4 + 31;
            long J = 80 * Julian / 2447;
            int Day = (int)(Julian - 2447 * J / 80);
            Julian = J / 11;
            int Month = (int)(J + 2 - 12 * Julian);
            int Year = (int)(100 * (Num - 49) + I + Julian);
            return new DateTime(Year, Month, Day);
        }
    }
}
