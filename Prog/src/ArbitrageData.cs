/*
 * Holds display strings for one token: spot, near and next values with their volumes and three
 * combined values, each starting as a dash.
 */
namespace Prog
{
    internal class ArbitrageData
    {
        public readonly int Tok;
        public string Spot = "-";
        public string SpotVol = "-";
        public string Near = "-";
        public string NearVol = "-";
        public string Next = "-";
        public string Nextvol = "-";
        public string Nearspot="-";
        public string Nextspot="-";
        public string Nextnear = "-";
        
        public ArbitrageData(int t)
        {
            Tok = t;
        }
    }
}
