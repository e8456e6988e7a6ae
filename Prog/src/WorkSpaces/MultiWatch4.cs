/*
 * Shows four FrmAllMarket watchlists in a grid of nested split containers and remembers which list
 * each slot shows, using the Store key "MultiWatch4". The constructor builds the containers, then
 * LoadComponent reads the saved names, creates the four lists and docks them into the panels. When
 * the handle is destroyed, each list's current Typemid is written back to the same key.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using AppLogs;
using Core;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Four watchlists in a two-by-two grid: sptWatch1 holds _am[0] and _am[1] on top, and
    /// sptWatch2 holds _am[2] and _am[3] below.
    /// </summary>
    public class MultiWatch4 : UserControl
    {
        #region Data Member
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private Container components = null;
        /// <summary>
        /// Slots stay null until LoadComponent fills them, and OnHandleDestroyed saves only when
        /// none is null.
        /// </summary>
        private readonly FrmAllMarket[] _am = new FrmAllMarket[4];
        /// <summary>
        /// Replaced by the Split result, so its length follows the stored string. For example,
        /// "A|B" gives two entries, so building _am[2] throws.
        /// </summary>
        private string[] _wp = new string[4];
        private CSplitContainer sptMain;
        private CSplitContainer sptWatch2;
        private CSplitContainer sptWatch1;
        #endregion Data Member
        #region Public Event
        #region ComponentInitializer
        public MultiWatch4()
        {
            // Must run first, because LoadComponent adds the lists into the split containers
            // created here.
            InitializeComponent();
            LoadComponent();
            Logs.WriteFeatureCount("MultiWatch4");
            Core.LoginManager.LastTokenSelected = 0;
        }
        #endregion ComponentInitializer

        #region OnDestroy
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Stored as the four watchlist names joined by '|' in _am index order. LoadComponent
            // splits this string back into _wp in the same order.
            if (Array.IndexOf(_am, null) < 0)
                Store.Insert("MultiWatch4", _am[0].Typemid + "|" +
                                            _am[1].Typemid + "|" +
                                            _am[2].Typemid + "|" +
                                            _am[3].Typemid);
            base.OnHandleDestroyed(e);
        }

        #endregion OnDestroy
        #endregion Public Event

        #region Public Methods
        private void LoadComponent()
        {
            try
            {
                string defaultMarketData = Store.Get("MultiWatch4");
                // An empty stored value or "Default 30" puts "My Watch1" in all four slots.
                if (defaultMarketData == "" || defaultMarketData == "Default 30")
                    _wp[0] = _wp[1] = _wp[2] = _wp[3] = "My Watch1";
                else
                    _wp = defaultMarketData.Split('|');
                _am[0] = new FrmAllMarket("MultiWatch4", _wp[0]) { Dock = DockStyle.Fill };
                // Forces the list's handle to be created before it is placed in a panel.
                _am[0].CreateControl();
                // Only _am[0] is built without the extra true argument.
                _am[1] = new FrmAllMarket("MultiWatch4", _wp[1], true) { Dock = DockStyle.Fill };
                _am[1].CreateControl();
                _am[2] = new FrmAllMarket("MultiWatch4", _wp[2], true) { Dock = DockStyle.Fill };
                _am[2].CreateControl();
                _am[3] = new FrmAllMarket("MultiWatch4", _wp[3], true) { Dock = DockStyle.Fill };
                _am[3].CreateControl();
                // Panels are filled only after all four lists are built, so an exception in an
                // earlier step leaves every panel empty.
                sptWatch1.Panel1.Controls.Add(_am[0]);
                sptWatch1.Panel2.Controls.Add(_am[1]);
                sptWatch2.Panel1.Controls.Add(_am[2]);
                sptWatch2.Panel2.Controls.Add(_am[3]);
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so construction still completes. Any
                // unfilled slot then blocks the save on destroy.
                Logs.Write(ex, "Multi Watch 4");
            }
        }
        #endregion Public Methods
        #region Windows Forms Designer
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// sptMain is split horizontally, stacking sptWatch1 above sptWatch2. The inner containers
        /// keep their default orientation.
        /// </summary>
        private void InitializeComponent()
        {
            this.sptMain = new Core.CSplitContainer();
            this.sptWatch1 = new Core.CSplitContainer();
            this.sptWatch2 = new Core.CSplitContainer();
            this.sptMain.Panel1.SuspendLayout();
            this.sptMain.Panel2.SuspendLayout();
            this.sptMain.SuspendLayout();
            this.sptWatch1.SuspendLayout();
            this.sptWatch2.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptMain
            // 
            this.sptMain.AllowDrop = true;
            this.sptMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptMain.Location = new System.Drawing.Point(0, 0);
            this.sptMain.Name = "sptMain";
            this.sptMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // sptMain.Panel1
            // 
            this.sptMain.Panel1.Controls.Add(this.sptWatch1);
            // 
            // sptMain.Panel2
            // 
            this.sptMain.Panel2.Controls.Add(this.sptWatch2);
            this.sptMain.Size = new System.Drawing.Size(700, 500);
            this.sptMain.SplitterDistance = 247;
            this.sptMain.SplitterWidth = 5;
            this.sptMain.TabIndex = 3;
            // 
            // sptWatch1
            // 
            this.sptWatch1.AllowDrop = true;
            this.sptWatch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptWatch1.Location = new System.Drawing.Point(0, 0);
            this.sptWatch1.Name = "sptWatch1";
            this.sptWatch1.Size = new System.Drawing.Size(700, 247);
            this.sptWatch1.SplitterDistance = 350;
            this.sptWatch1.SplitterWidth = 5;
            this.sptWatch1.TabIndex = 0;
            // 
            // sptWatch2
            // 
            this.sptWatch2.AllowDrop = true;
            this.sptWatch2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptWatch2.Location = new System.Drawing.Point(0, 0);
            this.sptWatch2.Name = "sptWatch2";
            this.sptWatch2.Size = new System.Drawing.Size(700, 248);
            this.sptWatch2.SplitterDistance = 351;
            this.sptWatch2.SplitterWidth = 5;
            this.sptWatch2.TabIndex = 0;
            // 
            // MultiWatch4
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptMain);
            this.Name = "MultiWatch4";
            this.Size = new System.Drawing.Size(700, 500);
            this.Tag = "MULTIWATCH4";
            this.sptMain.Panel1.ResumeLayout(false);
            this.sptMain.Panel2.ResumeLayout(false);
            this.sptMain.ResumeLayout(false);
            this.sptWatch1.ResumeLayout(false);
            this.sptWatch2.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Forms Designer
    }
}
