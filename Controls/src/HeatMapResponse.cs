using System.Collections.Generic;

namespace Controls
{
    /// <summary>
    /// JSON reply of the analytics service's HeatMap endpoint (/api/HeatMap/&lt;exchange&gt;, with
    /// ?groupType=i for indices, sectors otherwise): one entry a group. Only data is read.
    /// </summary>
    public class HeatMapResponse
    {
        public List<HeatMapData> data { get; set; }
    }

    /// <summary>
    /// One index or sector of the exchange: its name as the symbol master's index and sector lists
    /// name it, the scrip count, the day's advances, declines and unchanged scrips, their average %
    /// change and the total market capital.
    /// </summary>
    public class HeatMapData
    {
        public string SectorName { get; set; }
        public int NumberOfScripts { get; set; }
        public int Advances { get; set; }
        public int Declines { get; set; }
        public int Unchanged { get; set; }
        public float AvgChange { get; set; }
        public double MarketCapital { get; set; }
    }
}
