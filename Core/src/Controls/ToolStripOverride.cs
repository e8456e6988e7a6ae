using System.Windows.Forms;

namespace Core
{
    /// <summary>
    /// Renderer of the windows' tool strips: the professional look without the border line that
    /// the system draws under a strip.
    /// </summary>
    public class ToolStripOverride : ToolStripProfessionalRenderer
    {
        public ToolStripOverride()
        {
            RoundedEdges = false;
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
