/*
 * Enumerations naming the chart's look-back periods and bar intervals for daily history and
 * intraday views; every member carries a Description attribute holding its short display label.
 */
using System.ComponentModel;

namespace Charting.ChartData
{
    /// <summary>
    /// Members take implicit values 0 to 12 in the listed order, from one week up to MoreYears,
    /// labelled Max.
    /// </summary>
    public enum ChartPeriodHistory
    {
        [Description("1W")]
        OneWeek,
        [Description("2W")]

        TwoWeeks,
        [Description("1M")]

        OneMonth,
        [Description("3M")]
        ThreeMonths,
        [Description("6M")]

        SixMonths,
        [Description("1Y")]

        OneYear,
        [Description("2Y")]

        TwoYears,
        [Description("3Y")]

        ThreeYears,
        [Description("5Y")]

        FiveYears,
        [Description("7Y")]
        SevenYears,
        [Description("9Y")]

        NineYears,
        [Description("10Y")]

        TenYears,
        [Description("Max")]
        MoreYears
    }
    /// <summary>
    /// Explicit values equal the number of days, so casting a member to int gives its day count;
    /// IntraDay is 0.
    /// </summary>
    public enum ChartPeriodIntraDay
    {
        [Description("Intraday")]

        IntraDay = 0,
        [Description("1D")]

        OneDay = 1,
        [Description("2D")]

        TwoDays = 2,
        [Description("5D")]

        FiveDays = 5,
        [Description("10D")]

        TenDays = 10
    }
    /// <summary>
    /// Each value is the bar length in minutes, with Tick as 0, so casting gives minutes per bar.
    /// </summary>
    public enum ChartPlotIntervalIntraDay
    {
        [Description("Tick")]
        Tick = 0,
        [Description("1 Min")]

        OneMinute = 1,
        [Description("5 Mins")]

        FiveMinutes = 5,
        [Description("10 Mins")]

        TenMinutes = 10,
        [Description("15 Mins")]

        FifteenMinutes = 15,
        [Description("30 Mins")]

        ThirtyMinutes = 30,
        [Description("60 Mins")]

        SixtyMinuties = 60
    }
    public enum ChartPlotInterval
    {
        [Description("Daily")]

        Daily,
        [Description("Weekly")]

        Weekly,
        [Description("Monthly")]

        Monthly,
        [Description("Quarterly")]

        Quarterly,
        [Description("Halfyearly")]

        Halfyearly
    }

}
