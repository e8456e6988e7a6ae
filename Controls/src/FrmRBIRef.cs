/*
 * Downloads the key rates on a worker thread as the window loads, then lists each name and value
 * pair from RBIRate.KeyRt in a two-column list on the UI thread.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Core;

namespace Controls
{
    /// <summary>
    /// The news flash's key rates window: the central bank's policy rates, reserve ratios,
    /// reference exchange rates and deposit rates, downloaded by RBIRate when the window opens.
    /// One is open at a time.
    /// </summary>
    public class FrmRBIRef : WSForm
    {
        private ListView lvRates;

        public FrmRBIRef()
        {
            InitializeComponent();
        }

        public override bool Accept(IEventSource eventSrc)
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The continuation runs on the UI thread's synchronization context, so ShowRates may
            // touch the list. Without options it also runs when the download throws.
            Task.Run(() => RBIRate.RBIRefRate()).ContinueWith(t => ShowRates(), TaskScheduler.FromCurrentSynchronizationContext());
        }

        private void ShowRates()
        {
            // The window may be closed before the download ends. A null KeyRt leaves the list as
            // it was.
            if (IsDisposed || RBIRate.KeyRt == null) return;
            lvRates.Items.Clear();
            foreach (var rate in RBIRate.KeyRt)
                lvRates.Items.Add(new ListViewItem(new[] { rate.Key, rate.Value }));
        }

        private void InitializeComponent()
        {
            this.lvRates = new System.Windows.Forms.ListView();
            this.SuspendLayout();
            // 
            // lvRates
            // 
            this.lvRates.Columns.Add("Rate", 190);
            this.lvRates.Columns.Add("Value", 100, System.Windows.Forms.HorizontalAlignment.Right);
            this.lvRates.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvRates.FullRowSelect = true;
            this.lvRates.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvRates.Name = "lvRates";
            this.lvRates.View = System.Windows.Forms.View.Details;
            // 
            // FrmRBIRef
            // 
            this.ClientSize = new System.Drawing.Size(305, 283);
            this.Controls.Add(this.lvRates);
            this.Name = "FrmRBIRef";
            this.Text = "RBI Reference Rates";
            this.ResumeLayout(false);
        }
    }
}
