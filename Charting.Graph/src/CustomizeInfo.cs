/*
 * Holds chart appearance settings as plain properties with no logic of their own. They cover
 * background and foreground colors, colors for rising and falling bars and their outlines, and
 * gradient, grid, separator, tooltip, volume and price colors. They also include flags for up/down
 * coloring of volume and lines and for a 3D style.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Newtonsoft.Json;
namespace Charting.Graph
{
    /// <summary>
    /// Marked serializable so that binary serialization can save and restore a whole instance.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Maintainability", "CA1711")]
    [SuppressMessage("Microsoft.Design", "CA1041")]
    public class CustomizeInfo
    {
        public Color ChartBackColor { get; set; }

        public Color ChartForeColor { get; set; }

        public Color UpColor { get; set; }

        public Color DownColor { get; set; }

        public Color GradientTopColor { get; set; }

        public Color GradientBottomColor { get; set; }

        public Color GridColor { get; set; }

        public Color PanelSeparatorColor { get; set; }

        public Color ToolTipColor { get; set; }

        public Color VolumeColor { get; set; }

        public Color PriceColor { get; set; }

        public Color DownOutline { get; set; }

        public Color UpOutline { get; set; }

        public bool UseVolumeUpDownColor { get; set; }

        public bool UseLineUpDownColor { get; set; }

        public bool Is3DStyle { get; set; }
    }
}
