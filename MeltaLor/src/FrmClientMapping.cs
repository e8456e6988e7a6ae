using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Core;
using Newtonsoft.Json.Linq;

namespace MeltaLor
{
    /// <summary>
    /// The client mapping that OmsApi.ClientMappingScreen opens: the accounts the broker maps to
    /// this sign-in (AccountMaster, from the broker's profile), those whose id holds the filter
    /// id in Args when one is given. One window serves every request.
    /// </summary>
    public class FrmClientMapping : WSForm
    {
        private readonly CDataGridView _clients = new CDataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false };

        public FrmClientMapping()
        {
            Text = "Client Mapping";
            _clients.SetGridProperty();
            _clients.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Controls.Add(_clients);
        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override void OnLoad(System.EventArgs e)
        {
            string filterId = (Args as string[])?.FirstOrDefault() ?? "";
            _clients.DataSource = Accounts().Where(a => a.AccountId.Contains(filterId)).ToList();
            base.OnLoad(e);
        }

        private static IEnumerable<AccountMaster> Accounts()
        {
            var profile = UserApiBridge.Instance.GetProfile(TradeFactory.apiVersion)?.Data;
            if (profile == null)
                yield break;
            yield return new AccountMaster
            {
                AccountId = (string) profile["user_id"],
                AccountName = (string) profile["user_name"],
                ClientStatus = (bool?) profile["is_active"] == true ? "Active" : "Inactive",
                ClientContext = (string) profile["user_type"]
            };
        }
    }
}
