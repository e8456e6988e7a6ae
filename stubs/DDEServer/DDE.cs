// Stand-in for the DDE server library (DDEServer), none of the 25 parts, through which Excel's links
// ("=DARTSCRDE|COL!'ROW_IsSec'", as Controls' ExcelProcess writes them) read the live quotes. DDE is
// a Windows message protocol with no counterpart under Mono, so this plain stand-in serves nothing:
// the program starts and runs as it does without Excel links.
namespace DDEServer
{
    public static class DDE
    {
        /// <summary>Would register the DDE service; the stand-in registers none.</summary>
        public static void Init()
        {
        }
    }
}
