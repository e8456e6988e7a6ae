using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// The Index Meter window (INDEXMETER), opened by name as FrmSectorMeter: the sector meter's
    /// bar of each index's change. It shows every index, so an open one takes any request.
    /// </summary>
    public class FrmSectorMeter : WSForm
    {
        public FrmSectorMeter()
        {
            Text = Strings.Strings.Get("INDEXMETER");
            Controls.Add(new SectorMeter.SectorMeter { Dock = DockStyle.Fill });
        }

        public override bool Accept(object args)
        {
            return true;
        }
    }
}
