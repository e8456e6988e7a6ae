/*
 * Shows the signed-in user's name, package and validity date, then one row for each of the
 * broker's markets with its subscribed segments, in a headerless two-column list. The rows are
 * built once, when the window loads, from LoginManager and UC. Releasing Escape closes the window,
 * and Accept answers true for any event source.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core;

namespace Prog
{
    /// <summary>
    /// File > Subscription Status: what the sign-in granted, for the user to read: the package
    /// (the entitlement level's name), the validity date, and for each of the broker's markets
    /// whether it is subscribed and which segments.
    /// </summary>
    public class SubScriptionStatus : WSForm
    {
        private const int WM_KEYUP = 0x0101;
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, HeaderStyle = ColumnHeaderStyle.None };

        public SubScriptionStatus()
        {
            Text = "Subscription Status";
            ClientSize = new System.Drawing.Size(360, 200);
            _list.Columns.Add("", 130);
            _list.Columns.Add("", 210);
            Controls.Add(_list);
        }

        /// <summary>
        /// The thresholds are tested from highest to lowest and the first one met wins. An
        /// entitlement below UserSilver is shown as its bare number.
        /// </summary>
        private static string Package(int entitlement)
        {
            if (entitlement >= FeatureMaster.UserTitanium) return "TITANIUM";
            if (entitlement >= FeatureMaster.UserPlatinum) return "PLATINUM";
            if (entitlement >= FeatureMaster.UserDiamond) return "DIAMOND";
            if (entitlement >= FeatureMaster.UserGold) return "GOLD";
            if (entitlement >= FeatureMaster.UserSilver) return "SILVER";
            return entitlement.ToString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            _list.Items.Add(new ListViewItem(new[] { "User", LoginManager.UserName }));
            _list.Items.Add(new ListViewItem(new[] { "Package", Package(LoginManager.Entitlement) }));
            // An unset date (DateTime.MinValue) shows as an empty cell instead of a year-one date.
            _list.Items.Add(new ListViewItem(new[] { "Valid till", LoginManager.ExpiryDate == DateTime.MinValue ? "" : LoginManager.ExpiryDate.ToString("dd-MMM-yyyy") }));
            var segments = new Dictionary<Core.Helper.Segment, string>
            {
                { Core.Helper.Segment.NSECASH, "NSE Cash" }, { Core.Helper.Segment.NSEFO, "NSE F&O" }, { Core.Helper.Segment.NSECUR, "NSE Currency" },
                { Core.Helper.Segment.BSECASH, "BSE Cash" }, { Core.Helper.Segment.BSEFO, "BSE F&O" }, { Core.Helper.Segment.MCX, "MCX" }
            };
            for (int i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                int mid = UC.GetBrokerMktID(i);
                string name = UC.GetMarketName(mid);
                var subscribed = new List<string>();
                // A segment belongs to the market when its label starts with the market's name, so
                // a market named NSE would collect "NSE Cash", "NSE F&O" and "NSE Currency". Only
                // the active ones among these are listed.
                foreach (var s in segments)
                    if (s.Value.StartsWith(name) && UC.IsActiveSegment((int)s.Key))
                        subscribed.Add(s.Value);
                // An inactive market shows "Not subscribed" whatever segments are active; an
                // active market with no matching segment shows an empty cell.
                _list.Items.Add(new ListViewItem(new[] { name, UC.IsActiveMarket(mid) ? string.Join(", ", subscribed) : "Not subscribed" }));
            }
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        /// <summary>
        /// Close acts on the key-up of Escape, and the message still goes on to the base handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP && m.WParam.ToInt32() == (int)Keys.Escape)
                Close();
            return base.ProcessKeyPreview(ref m);
        }
    }
}
