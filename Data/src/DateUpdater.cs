/*
 * Turns server time values into LoginManager state. A twelve-digit text stamp becomes
 * ServerDateTime[0] and raises the "UpdateDateTime" event. A seconds-based trade date value
 * becomes LastTradeDate and JDTime and is posted as UpdateLastTradedDate.
 */
using System;
using AppLogs;
using Core;

namespace Data
{
    public class DateUpdater
    {
        /// <summary>
        /// A null or empty argument returns at once, without an event. Otherwise the digits are
        /// read in pairs as year (plus 2000), month, day, hour, minute and second. Short text,
        /// non-digits or an impossible date fall back to local DateTime.Now with a log entry. In
        /// every non-empty case the event is raised with the raw string.
        /// </summary>
        public static void UpdateDateTime(string dt)
        {
            if (string.IsNullOrEmpty(dt))
                return;

            var serverDateTime = dt;

            if (serverDateTime == "") LoginManager.ServerDateTime[0] = DateTime.Now;
            else
            {
                try
                {
                    var year = Convert.ToInt32(serverDateTime.Substring(0, 2)) + 2000;
                    var month = Convert.ToInt32(serverDateTime.Substring(2, 2));
                    var day = Convert.ToInt32(serverDateTime.Substring(4, 2));
                    var hour = Convert.ToInt32(serverDateTime.Substring(6, 2));
                    var minute = Convert.ToInt32(serverDateTime.Substring(8, 2));
                    var second = Convert.ToInt32(serverDateTime.Substring(10, 2));
                    LoginManager.ServerDateTime[0] = new DateTime(year, month, day, hour, minute, second);
                }
                catch (Exception x)
                {
                    LoginManager.ServerDateTime[0] = DateTime.Now;
                    Logs.Write(x, "Data Updater");
                }
            }
            EventManager.Invoke("UpdateDateTime", dt);
        }

        /// <summary>
        /// Called from DataReq's snapshot-start handling. The DateTimeFromJulian extension converts
        /// the value, and the raw number is kept in JDTime.
        /// </summary>
        public static void UpdateLTDate(int lastdate)
        {
            LoginManager.LastTradeDate = lastdate.DateTimeFromJulian();
            LoginManager.JDTime = lastdate;
            UpCalls.Post((int)UpId.UpdateLastTradedDate, lastdate);
        }
    }
}
