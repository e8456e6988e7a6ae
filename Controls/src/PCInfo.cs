/*
 * Pairs a put value with a call value; the parameterless constructor leaves both zero.
 */
namespace Controls
{
    public class PCInfo
    {
        public float puts;
        public float calls;
        public PCInfo()
        {
        }
        public PCInfo(float puts, float calls)
        {
            this.puts = puts;
            this.calls = calls;
        }
    }
}
