using System;
using System.Windows.Forms;
using Controls;
using Core;

namespace Prog
{
    /// <summary>
    /// Only Buyers/Sellers: the scrips of the chosen exchange list that have bids and no offers
    /// (only buyers, as at an upper circuit) in the first table, and offers and no bids (only
    /// sellers) in the second, from the live total bid and ask quantities. Escape on key release
    /// closes it.
    /// </summary>
    public class Frmonlybuyersandsellers : WSForm
    {
        private const int WM_KEYUP = 0x0101;

        public override bool Accept(object args)
        {
            return true;
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Text = Strings.Strings.Get("ONLYBUYORSELL");
            Controls.Add(new OnlyBuyersSellers { Dock = DockStyle.Fill });
        }
    }

    /// <summary>
    /// The scan of Frmonlybuyersandsellers.
    /// </summary>
    public class OnlyBuyersSellers : TwoTableScan
    {
        protected override string TableCaption(int table)
        {
            return table == 0 ? "Only Buyers" : "Only Sellers";
        }

        /// <summary>
        /// A scrip with neither bids nor offers (no quotes yet) is in neither table.
        /// </summary>
        public override int TableOf(int token)
        {
            double bid, ask;
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTBID"), out bid);
            double.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTASK"), out ask);
            if (bid > 0 && ask <= 0) return 0;
            if (ask > 0 && bid <= 0) return 1;
            return -1;
        }

        protected override int TableOf(double open, double high, double low, double ltp)
        {
            return -1;
        }
    }
}
