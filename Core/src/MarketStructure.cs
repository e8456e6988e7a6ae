/*
 * Holds one market's name, which UC builds from the second field of an exchange line.
 */
namespace Core
{
    class MarketStructure
    {
        public string mktName = "";
        
        public MarketStructure(string mname)
        {
            mktName = mname; 
        }
    }
}
