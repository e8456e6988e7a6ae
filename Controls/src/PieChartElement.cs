/*
 * Pairs a label with a float value for one pie chart slice.
 */
namespace Controls
{
    public struct PieChartElement
    {
        public string Name;
        public float Value;
        public PieChartElement(string name, float val) { this.Name = name; this.Value = val; }
    };
}
