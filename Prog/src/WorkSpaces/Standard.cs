using Core;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// The "Standard" workspace that the workspace menu, the favourites and the pop-out create by
    /// name, the one the Standard-with-… workspaces build on: the watch list on the left, the
    /// resistance and support levels of its selected symbol (RSI) in the fixed right pane.
    /// </summary>
    public class Standard : UserControl
    {
        CSplitContainer _sptMain;
        FrmAllMarket _al;
        const string Ws = "Standard";
        public Standard()
        {
            InitializeComponent();
            LoadComponent();
            AppLogs.Logs.WriteFeatureCount(Ws);
            LoginManager.LastTokenSelected = 0;
        }
        void LoadComponent()
        {
            try
            {
                String mid = Store.Get(Ws);
                if ((mid == "") || (mid == "Default 30"))
                {
                    mid = "My Watch1";
                }
                _al = new FrmAllMarket(Ws, mid) { Dock = DockStyle.Fill };
                _al.CreateControl();
                var rsi = new RSI(Ws) { Dock = DockStyle.Fill };
                rsi.CreateControl();
                _sptMain.Panel1.Controls.Add(_al);
                _sptMain.Panel2.Controls.Add(rsi);
            }
            catch (Exception e)
            {
                AppLogs.Logs.Write(e, "Standard Workspace");
            }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The watch list chosen in this session opens the next one.
            if (_al != null)
            {
                Store.Insert(Ws, _al.Typemid);
            }
            base.OnHandleDestroyed(e);
        }
        private void InitializeComponent()
        {
            _sptMain = new Core.CSplitContainer();
            ((System.ComponentModel.ISupportInitialize)(_sptMain)).BeginInit();
            _sptMain.SuspendLayout();
            SuspendLayout();
            // 
            // _sptMain
            // 
            _sptMain.AllowDrop = true;
            _sptMain.Dock = DockStyle.Fill;
            _sptMain.FixedPanel = FixedPanel.Panel2;
            _sptMain.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            _sptMain.Location = new Point(0, 0);
            _sptMain.Margin = new Padding(0);
            _sptMain.Name = "_sptMain";
            _sptMain.Size = new Size(882, 525);
            _sptMain.SplitterDistance = 612;
            _sptMain.SplitterWidth = 5;
            _sptMain.TabIndex = 0;
            // 
            // Standard
            // 
            Controls.Add(_sptMain);
            Name = Ws;
            Size = new Size(882, 525);
            this.Tag = "STANDARD";
            ((System.ComponentModel.ISupportInitialize)(_sptMain)).EndInit();
            _sptMain.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
