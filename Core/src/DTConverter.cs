using System;
using System.Globalization;

namespace Core
{
    /// <summary>
    /// The feed's times: whole seconds since 1980-01-01 (the "Julian" time of the stream, as in
    /// LoginManager.LastTradeDateTime). A small value, such as the 16-bit times of the tick
    /// downloads, reads as a time of day.
    /// </summary>
    public static class DTConverter
    {
        private static readonly DateTime Base = new DateTime(1980, 1, 1);

        public static DateTime ToDateTime(int seconds)
        {
            return Base.AddSeconds(seconds);
        }

        /// <summary>
        /// The time of day, "HH:mm:ss".
        /// </summary>
        public static string TradeTime(int seconds)
        {
            return ToDateTime(seconds).ToString("HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// "yyyyMMdd HH:mm:ss", the form of LoginManager.LastTradeDate.
        /// </summary>
        public static string DateTimeFromJulian(this int seconds)
        {
            return ToDateTime(seconds).ToString("yyyyMMdd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
