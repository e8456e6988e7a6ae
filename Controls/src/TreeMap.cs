using System.Collections.Generic;

namespace Controls
{
    /// <summary>
    /// One rectangle of the heat map: a sector (token 0, with its scrips in SymList and its
    /// advance/decline counts) or a scrip (its token). Size is the market cap or turnover in crore
    /// and change the % change; the tmp_ fields are the working copies that HeatMap.CalcMap scales
    /// into area and colour, and X, Y, Width, Height the laid-out rectangle.
    /// </summary>
    public class TreeMap
    {
        public readonly int mid;
        public readonly int token;
        public readonly string Name;
        public readonly double Size;
        public readonly double change;
        public readonly List<int> SymList;
        public readonly int adv, dec, unchg;

        public double tmp_Size, tmp_change, tmp_wi, tmp_hei;
        public double X, Y, Width, Height;
        public int r, g, b;

        public TreeMap(int mid, int token, string name, double size, double change, List<int> symList, int adv, int dec, int unchg)
        {
            this.mid = mid;
            this.token = token;
            Name = name;
            Size = tmp_Size = size;
            this.change = tmp_change = change;
            SymList = symList ?? new List<int>();
            this.adv = adv;
            this.dec = dec;
            this.unchg = unchg;
        }
    }
}
