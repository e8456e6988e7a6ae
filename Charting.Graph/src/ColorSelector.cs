using System.Drawing;

namespace Charting.Graph
{
    /// <summary>
    /// Hands out the line colours of compared symbols in turn, so each compared close line on a
    /// chart differs from the ones before it; Init starts the round again for a new chart.
    /// </summary>
    public static class ColorSelector
    {
        private static readonly Color[] Colors =
        {
            Color.DodgerBlue, Color.Orange, Color.Magenta, Color.Yellow, Color.Cyan,
            Color.LightGreen, Color.Violet, Color.Coral, Color.Gold, Color.SkyBlue
        };

        private static int _next;

        public static void Init()
        {
            _next = 0;
        }

        /// <summary>
        /// The colour as an OLE colour, the form the chart's SeriesColor takes. After the last
        /// colour the round starts again with the first.
        /// </summary>
        public static int NextColor()
        {
            Color c = Colors[_next];
            _next = (_next + 1) % Colors.Length;
            return ColorTranslator.ToOle(c);
        }
    }
}
