using System.Drawing;
using System.Windows.Forms;
using Core;
using Newtonsoft.Json.Linq;

namespace MeltaLor
{
    /// <summary>
    /// The "My Profile" window that OmsApi.MyProfile opens: the broker's profile of the signed-in
    /// user, one field a line.
    /// </summary>
    public class FrmMyProfile : WSForm
    {
        private readonly ListView _profile = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public FrmMyProfile()
        {
            Text = "My Profile";
            ClientSize = new Size(360, 220);
            _profile.Columns.Add("Field", 120);
            _profile.Columns.Add("Value", 220);
            Controls.Add(_profile);
        }

        /// <summary>
        /// Asks the broker for the profile and lists what it answered; lists, such as the
        /// exchanges, show comma-separated.
        /// </summary>
        public void SetUserProfile()
        {
            _profile.Items.Clear();
            var profile = UserApiBridge.Instance.GetProfile(TradeFactory.apiVersion)?.Data;
            if (profile == null)
                return;
            foreach (var field in profile.Properties())
            {
                string value = field.Value is JArray list ? string.Join(", ", list) : field.Value.ToString();
                _profile.Items.Add(new ListViewItem(new[] { field.Name, value }));
            }
        }
    }
}
