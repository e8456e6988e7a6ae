/*
 * Associates an integer index with a string value.
 */
namespace Controls
{
    class PItems
    {
        public int Index;
        public string Val;
        public PItems(int idx, string val)
        {
            Index = idx;
            Val = val;
        }

    }
}
