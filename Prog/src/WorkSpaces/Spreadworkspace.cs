/*
 * Builds a four-pane layout. sptWatch1 splits left from right, TopWatch stacks a SpreadWatchWspace
 * over an FrmAllMarket, and rightwatch stacks a titled snap quote over an FrmCTXMBP. LoadComponent
 * creates each child with Fill docking and CreateControl, adds each to its pane, and last
 * subscribes SymbolViewChanged to the "SymbolChanged" event. Incoming events pass through
 * SymbolChanged, which parses the payload as a token and records it in _oldtok. Dispose removes
 * the subscription. The market watch's view name is read from Store under "SpreadWorkspace".
 */
using Core;
using Data;
using Symbols;
using Strings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Evviro;

namespace Prog.WorkSpaces
{
    /// <summary>
    /// A spread watch above a market watch on the left. A snap quote above a market-depth panel on
    /// the right.
    /// </summary>
    public class Spreadworkspace : UserControl
    {
        /// <summary>
        /// The market watch's view name, set by LoadComponent from the store or from its default.
        /// </summary>
        private string _wp = "";
        FrmAllMarket _am;
        IContainer components;
        /// <summary>
        /// The last token that SymbolChanged accepted. It starts at 0, which no accepted token can
        /// equal because only positive tokens get through.
        /// </summary>
        private int _oldtok;
        private Controls.SnapQuoteDQ _snapquote;
        private Core.CSplitContainer sptWatch1;
        private Core.CSplitContainer TopWatch;
        private Core.CSplitContainer rightwatch;
        private Core.CTableLayoutPanel cTableLayoutPanel1;
        private Core.CLabel cLabel1;
        private Core.CPanel pnlsq;

        public Spreadworkspace()
        {
            InitializeComponent();
            LoadComponent();
            AppLogs.Logs.WriteFeatureCount("SpreadWorkspace");
            LoginManager.LastTokenSelected = 0;
        }
       

        private void LoadComponent()
        {
            try
            {
                string wp = Store.Get("SpreadWorkspace");
                // An empty value and "Default 30" both open "My Watch1". Any other name is used as
                // stored.
                if (wp == "" || wp == "Default 30")
                {
                    this._wp = "My Watch1";
                }
                else
                {
                    this._wp = wp;
                }



                // Every child built here receives "SpreadWorkspace" as its first argument.
                this._am = new FrmAllMarket("SpreadWorkspace", this._wp);
                _am.Dock = DockStyle.Fill;
                // Rows cannot be dragged out of the market watch in this workspace.
                _am.Tbl.IsDragDropEnable = false;
                _am.CreateControl();

                // The spread watch always opens "S1SpreadWatch", whatever view is stored.
                SpreadWatchWspace Mywatchspread = new SpreadWatchWspace("SpreadWorkspace", "S1SpreadWatch");
                Mywatchspread.Dock = DockStyle.Fill;
                Mywatchspread.CreateControl();


               

                // FrmCTXMBP takes only the workspace key and goes into the lower pane of
                // rightwatch.
                FrmCTXMBP _CTX = new FrmCTXMBP("SpreadWorkspace");

                _CTX.Dock = DockStyle.Fill;
                _CTX.CreateControl();

                _snapquote = new Controls.SnapQuoteDQ("SpreadWorkspace")
                {
                    Dock = DockStyle.Fill
                };
                _snapquote.CreateControl();

                TopWatch.Panel1.Controls.Add(Mywatchspread);
                TopWatch.Panel2.Controls.Add(_am);

                // The snap quote goes into pnlsq, the lower row of cTableLayoutPanel1 under the
                // "Snap Quote" label, not straight into rightwatch.
                pnlsq.Controls.Add(_snapquote);

                
                rightwatch.Panel2.Controls.Add(_CTX);

                // The subscription comes last, so it is only made once every child control has
                // been built and placed.
                EventManager.Add("SymbolChanged", SymbolViewChanged);
            }
            catch (Exception ex)
            {
                // A failure keeps the controls added so far and makes no symbol subscription.
                AppLogs.Logs.Write(ex, "SpreadWorkspace");
            }
        }

        
        private void SymbolViewChanged(object obj)
        {
                // EventManager holds SymbolViewChanged, and Dispose removes that same method, so
                // both places must name it alike.
                SymbolChanged(obj);

        }

        

        private void SymbolChanged(object obj)
        {
            // If the snap quote was never built, symbol events are ignored.
            if (obj == null || _snapquote == null) return;

            // The ToString of the event payload must parse as an integer token.
            int token = int.Parse(obj.ToString());
            if (token <= 0)
                return;
            // Zero, negative and repeated tokens are dropped. Only a new positive token replaces
            // _oldtok.
            if (_oldtok == token) return;
            
            // A payload of "1234" gives token 1234. A first event stores it, a second "1234"
            // returns early, and "0" or "-5" return at the check above.
            _oldtok = token;                  
        }

        /// <summary>
        /// This override and OnHandleDestroyed only call their base methods.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        #region Component Designer generated code
        /// <summary>
        /// Removal runs only when disposing is true. It undoes the subscription that LoadComponent
        /// makes as its last step.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                EventManager.Remove("SymbolChanged", SymbolViewChanged);
            }
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The snap quote rows split 11.76% and 88.24% (2/17 and 15/17). In the 170 px pane that
        /// gives about 20 px for the label and 150 px for pnlsq.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.sptWatch1 = new Core.CSplitContainer();
            this.TopWatch = new Core.CSplitContainer();
            this.rightwatch = new Core.CSplitContainer();
            this.cTableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this.cLabel1 = new Core.CLabel();
            this.pnlsq = new Core.CPanel();
            ((System.ComponentModel.ISupportInitialize)(this.sptWatch1)).BeginInit();
            this.sptWatch1.Panel1.SuspendLayout();
            this.sptWatch1.Panel2.SuspendLayout();
            this.sptWatch1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.TopWatch)).BeginInit();
            this.TopWatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rightwatch)).BeginInit();
            this.rightwatch.Panel1.SuspendLayout();
            this.rightwatch.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sptWatch1
            // 
            this.sptWatch1.AllowDrop = true;
            this.sptWatch1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sptWatch1.Location = new System.Drawing.Point(0, 0);
            this.sptWatch1.Name = "sptWatch1";
            // 
            // sptWatch1.Panel1
            // 
            this.sptWatch1.Panel1.Controls.Add(this.TopWatch);
            // 
            // sptWatch1.Panel2
            // 
            this.sptWatch1.Panel2.Controls.Add(this.rightwatch);
            this.sptWatch1.Size = new System.Drawing.Size(543, 269);
            this.sptWatch1.SplitterDistance = 350;
            this.sptWatch1.SplitterWidth = 5;
            this.sptWatch1.TabIndex = 0;
            this.sptWatch1.Tag = "MultiWatch2";
            // 
            // TopWatch
            // 
            this.TopWatch.AllowDrop = true;
            this.TopWatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TopWatch.Location = new System.Drawing.Point(0, 0);
            this.TopWatch.Name = "TopWatch";
            this.TopWatch.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopWatch.Size = new System.Drawing.Size(350, 269);
            this.TopWatch.SplitterDistance = 170;
            this.TopWatch.SplitterWidth = 5;
            this.TopWatch.TabIndex = 0;
            // 
            // rightwatch
            // 
            this.rightwatch.AllowDrop = true;
            this.rightwatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rightwatch.Location = new System.Drawing.Point(0, 0);
            this.rightwatch.Name = "rightwatch";
            this.rightwatch.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // rightwatch.Panel1
            // 
            this.rightwatch.Panel1.Controls.Add(this.cTableLayoutPanel1);
            this.rightwatch.Size = new System.Drawing.Size(188, 269);
            this.rightwatch.SplitterDistance = 170;
            this.rightwatch.SplitterWidth = 5;
            this.rightwatch.TabIndex = 1;
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.ColumnCount = 1;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.cTableLayoutPanel1.Controls.Add(this.cLabel1, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.pnlsq, 0, 1);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 2;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.76471F));
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 88.23529F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(188, 170);
            this.cTableLayoutPanel1.TabIndex = 0;
            // 
            // cLabel1
            // 
            this.cLabel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.cLabel1.AutoSize = true;
            this.cLabel1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cLabel1.Location = new System.Drawing.Point(3, 2);
            this.cLabel1.Name = "cLabel1";
            this.cLabel1.Size = new System.Drawing.Size(73, 15);
            this.cLabel1.TabIndex = 0;
            this.cLabel1.Text = "Snap Quote";
            // 
            // pnlsq
            // 
            this.pnlsq.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlsq.Location = new System.Drawing.Point(3, 23);
            this.pnlsq.Name = "pnlsq";
            this.pnlsq.Size = new System.Drawing.Size(182, 144);
            this.pnlsq.TabIndex = 1;
            // 
            // Spreadworkspace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.sptWatch1);
            this.Name = "Spreadworkspace";
            this.Size = new System.Drawing.Size(543, 269);
            this.Tag = "SPREADWORKSPACE";
            this.sptWatch1.Panel1.ResumeLayout(false);
            this.sptWatch1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.sptWatch1)).EndInit();
            this.sptWatch1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.TopWatch)).EndInit();
            this.TopWatch.ResumeLayout(false);
            this.rightwatch.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rightwatch)).EndInit();
            this.rightwatch.ResumeLayout(false);
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

       
        #endregion
    }
}
