/*
 * A plain holder that pairs an indicator index with its name.
 */
namespace Charting.Graph
{
    public class IndItem
    {
        public int IndIndex { get; set; }
        public string IndName { get; set; }
    }
}
