using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The Market Galaxy window: the MktGalaxy panel. One is open at a time.
    /// </summary>
    public class FrmMktGalaxy : WSForm
    {
        public FrmMktGalaxy()
        {
            var view = new MktGalaxy { Dock = DockStyle.Fill };
            Controls.Add(view);
            Text = Strings.Strings.Get("MKTGALAXY");
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }
    }
}
