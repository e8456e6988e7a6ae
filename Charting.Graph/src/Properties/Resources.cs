namespace Charting.Graph.Properties
{
    /// <summary>
    /// The chart's resources, as the designer's Resources class gives them; the picture (a blank
    /// placeholder) is embedded beside this type's namespace.
    /// </summary>
    internal class Resources
    {
        internal static System.Drawing.Bitmap Loader_128
        {
            get
            {
                return new System.Drawing.Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("Charting.Graph.Properties.Loader_128.png"));
            }
        }
    }
}
