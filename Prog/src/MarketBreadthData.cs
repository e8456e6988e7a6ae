
namespace Prog
{
    /// <summary>
    /// Breadth figures for one instrument: issue counts, their volumes and values, and the
    /// advance/decline ratios, each held as given with no check that they agree.
    /// </summary>
    public class MarketBreadthData
    {
        public int Token { get; set; }
        public int Advances { get; set; }
        public int Declines { get; set; }
        public int Unchanged { get; set; }
        public long AdvancesVolume { get; set; }
        public long DeclinesVolume { get; set; }
        public long UnchangedVolume { get; set; }
        public long AdvancesValue { get; set; }
        public long DeclinesValue { get; set; }
        public long UnchangedValue { get; set; }
        public int AdRatio { get; set; }
        public int AdRatioVolume { get; set; }
        public int AdRatioValue { get; set; }
        public string Kind { get; set; }
        public string ExchangeName { get; set; }
        public string Ticker { get; set; }
    }
}
