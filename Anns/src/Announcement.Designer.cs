using System;
using Core;
using Symbols;
using WL;

namespace Anns
{
    partial class Ann
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tableLayoutPanel1 = new Core.CTableLayoutPanel(this.components);
            this._lblheader = new Core.CLabel();
            this._chkfilter = new Core.CCheckBox();
            this._cboxcg = new System.Windows.Forms.ComboBox();
            this._cboindices = new System.Windows.Forms.ComboBox();
            this._btngo = new System.Windows.Forms.Button();
            this._cToolStrip1 = new Core.CToolStrip();
            this._tsbtnpopout = new System.Windows.Forms.ToolStripButton();
            this._cToolStrip2 = new Core.CToolStrip();
            this._tsbtnmore = new System.Windows.Forms.ToolStripButton();
            this._panel1 = new Core.CPanel();
            this._tableLayoutPanel1.SuspendLayout();
            this._cToolStrip1.SuspendLayout();
            this._cToolStrip2.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel1
            // 
            this._tableLayoutPanel1.ColumnCount = 7;
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 78F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 140F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this._tableLayoutPanel1.Controls.Add(this._lblheader, 0, 0);
            this._tableLayoutPanel1.Controls.Add(this._chkfilter, 1, 0);
            this._tableLayoutPanel1.Controls.Add(this._cboxcg, 2, 0);
            this._tableLayoutPanel1.Controls.Add(this._cboindices, 3, 0);
            this._tableLayoutPanel1.Controls.Add(this._btngo, 4, 0);
            this._tableLayoutPanel1.Controls.Add(this._cToolStrip1, 5, 0);
            this._tableLayoutPanel1.Controls.Add(this._cToolStrip2, 6, 0);
            this._tableLayoutPanel1.Controls.Add(this._panel1, 0, 1);
            this._tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this._tableLayoutPanel1.Name = "_tableLayoutPanel1";
            this._tableLayoutPanel1.RowCount = 2;
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel1.Size = new System.Drawing.Size(585, 204);
            this._tableLayoutPanel1.TabIndex = 2;
            // 
            // _lblheader
            // 
            this._lblheader.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._lblheader.AutoSize = true;
            this._lblheader.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._lblheader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this._lblheader.Location = new System.Drawing.Point(3, 5);
            this._lblheader.Name = "_lblheader";
            this._lblheader.Size = new System.Drawing.Size(99, 14);
            this._lblheader.TabIndex = 15;
            this._lblheader.Text = "Announcements";
            // 
            // _chkfilter
            // 
            this._chkfilter.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._chkfilter.AutoSize = true;
            this._chkfilter.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._chkfilter.ForeColor = System.Drawing.Color.Black;
            this._chkfilter.Location = new System.Drawing.Point(196, 3);
            this._chkfilter.Margin = new System.Windows.Forms.Padding(0);
            this._chkfilter.Name = "_chkfilter";
            this._chkfilter.Size = new System.Drawing.Size(54, 18);
            this._chkfilter.TabIndex = 14;
            this._chkfilter.Text = "Filter";
            this._chkfilter.UseVisualStyleBackColor = true;
            this._chkfilter.CheckedChanged += new System.EventHandler(this.chkfilter_CheckedChanged);
            // 
            // _cboxcg
            // 
            this._cboxcg.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._cboxcg.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cboxcg.FormattingEnabled = true;
            this._cboxcg.Location = new System.Drawing.Point(250, 1);
            this._cboxcg.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this._cboxcg.Name = "_cboxcg";
            this._cboxcg.Size = new System.Drawing.Size(80, 22);
            this._cboxcg.TabIndex = 13;
            this._cboxcg.SelectedIndexChanged += new System.EventHandler(this.cboxcg_SelectedIndexChanged);
            // 
            // _cboindices
            // 
            this._cboindices.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._cboindices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._cboindices.FormattingEnabled = true;
            this._cboindices.Location = new System.Drawing.Point(331, 1);
            this._cboindices.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this._cboindices.Name = "_cboindices";
            this._cboindices.Size = new System.Drawing.Size(139, 22);
            this._cboindices.TabIndex = 12;
            this._cboindices.SelectedIndexChanged += new System.EventHandler(this.cboindices_SelectedIndexChanged);
            // 
            // _btngo
            // 
            this._btngo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this._btngo.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._btngo.Location = new System.Drawing.Point(471, 1);
            this._btngo.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this._btngo.Name = "_btngo";
            this._btngo.Size = new System.Drawing.Size(40, 22);
            this._btngo.TabIndex = 11;
            this._btngo.Text = "GO";
            this._btngo.UseVisualStyleBackColor = true;
            this._btngo.Click += new System.EventHandler(this.btngo_Click);
            // 
            // _cToolStrip1
            // 
            this._cToolStrip1.ForeColor = System.Drawing.Color.Black;
            this._cToolStrip1.GripMargin = new System.Windows.Forms.Padding(0);
            this._cToolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._cToolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbtnpopout});
            this._cToolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this._cToolStrip1.Location = new System.Drawing.Point(511, 0);
            this._cToolStrip1.Name = "_cToolStrip1";
            this._cToolStrip1.Size = new System.Drawing.Size(24, 24);
            this._cToolStrip1.TabIndex = 10;
            this._cToolStrip1.Text = "cToolStrip1";
            // 
            // _tsbtnpopout
            // 
            this._tsbtnpopout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this._tsbtnpopout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbtnpopout.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this._tsbtnpopout.Name = "_tsbtnpopout";
            this._tsbtnpopout.Size = new System.Drawing.Size(23, 23);
            this._tsbtnpopout.Text = "toolStripButton1";
            this._tsbtnpopout.Click += new System.EventHandler(this.tsbtnpopout_Click);
            // 
            // _cToolStrip2
            // 
            this._cToolStrip2.ForeColor = System.Drawing.Color.Black;
            this._cToolStrip2.GripMargin = new System.Windows.Forms.Padding(0);
            this._cToolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this._cToolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._tsbtnmore});
            this._cToolStrip2.Location = new System.Drawing.Point(535, 0);
            this._cToolStrip2.Name = "_cToolStrip2";
            this._cToolStrip2.Size = new System.Drawing.Size(50, 24);
            this._cToolStrip2.TabIndex = 16;
            this._cToolStrip2.Text = "cToolStrip2";
            // 
            // _tsbtnmore
            // 
            this._tsbtnmore.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this._tsbtnmore.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._tsbtnmore.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(21)))), ((int)(((byte)(66)))), ((int)(((byte)(139)))));
            this._tsbtnmore.ImageTransparentColor = System.Drawing.Color.Magenta;
            this._tsbtnmore.Name = "_tsbtnmore";
            this._tsbtnmore.Size = new System.Drawing.Size(49, 21);
            this._tsbtnmore.Text = "More...";
            this._tsbtnmore.TextImageRelation = System.Windows.Forms.TextImageRelation.TextAboveImage;
            this._tsbtnmore.Click += new System.EventHandler(this.SelectSymbol);
            // 
            // _panel1
            // 
            this._tableLayoutPanel1.SetColumnSpan(this._panel1, 7);
            this._panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._panel1.Location = new System.Drawing.Point(0, 24);
            this._panel1.Margin = new System.Windows.Forms.Padding(0);
            this._panel1.Name = "_panel1";
            this._panel1.Size = new System.Drawing.Size(585, 180);
            this._panel1.TabIndex = 1;
            // 
            // Ann
            // 
            this.Controls.Add(this._tableLayoutPanel1);
            this.Name = "Ann";
            this.Size = new System.Drawing.Size(585, 204);
            this._tableLayoutPanel1.ResumeLayout(false);
            this._tableLayoutPanel1.PerformLayout();
            this._cToolStrip1.ResumeLayout(false);
            this._cToolStrip1.PerformLayout();
            this._cToolStrip2.ResumeLayout(false);
            this._cToolStrip2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private void cboindices_SelectedIndexChanged(object sender, EventArgs e)
        {

            _selidxname = _cboindices.SelectedItem.ToString();
            _selidx = _cboindices.SelectedIndex;
            if (_selidxname.StartsWith("____"))
            {
                _cboindices.SelectedIndex = _selidx - 1;
            }
            if (_selidxname != "All Markets")
            {
                _idxTokens = _selidxname == "Underlying Fno Scrips"
                                     ? Symbols.Symbols.CashInFO(_mid)
                                     : _mid == 3
                                           ? SIMap.MappedTokensList(_mid, _selidxname, "Cash")
                                           : SIMap.MappedTokensList(_mid, _selidxname);
                
            }

        }

        private void cboxcg_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_cboxcg.SelectedIndex < 0)
            {
                return;
            }
            _selxcg = _cboxcg.SelectedIndex;
            _selxcgname = _cboxcg.SelectedItem.ToString();
            _cboindices.Enabled = true;

            if (_selxcg < marketcount)
            {
                _mid = MarketInfo.GetMarketID(_selxcgname);

                if (!MarketInfo.IsActiveMarket(_mid))
                {
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + _selxcgname + Strings.Strings.Get("XCH"));
                    _cboindices.Items.Clear();
                    _cboindices.Enabled = false;
                    return;
                }
                PopulateIndexSectors();
                Setindices();
            }

            if (_selxcg >= marketcount)
            {
                _mid = 0;
                _cboindices.Items.Clear();
                _cboindices.Items.AddRange(WList.GetWL());
                if (_cboindices.Items.Count > 0)
                    _cboindices.SelectedIndex = 0;
                return;
            }
        }

        private void chkfilter_CheckedChanged(object sender, EventArgs e)
        {
            Chkfiltermethod();

            GetTokens();
            UpdateAnnouncements();
            _r = 0;
            tbl_RowSelectionChanged(0);
        }

        private void Chkfiltermethod()
        {

            if (_chkfilter.Checked)
            {
                _isfilter = true;
                _cboxcg.Enabled = true;
                _cboindices.Enabled = true;
                _btngo.Enabled = true;
            }
            else
            {
                _isfilter = false;
                _cboxcg.Enabled = false;
                _cboindices.Enabled = false;
                _btngo.Enabled = false;
            }
        }

        private void btngo_Click(object sender, EventArgs e)
        {
            GetTokens();
            UpdateAnnouncements();
            _r = 0;
            tbl_RowSelectionChanged(0);
        }


        private void tsbtnpopout_Click(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("ANN"))
            {
                return;
            }

            WorkSpace.Manager.Create("FrmAnnouncements", null, WindowsBound.Get("FrmAnnouncements"));
        }


        private Core.CTableLayoutPanel _tableLayoutPanel1;
        private Core.CPanel _panel1;
        private Core.CToolStrip _cToolStrip1;
        private System.Windows.Forms.ToolStripButton _tsbtnpopout;
        private System.Windows.Forms.Button _btngo;
        private System.Windows.Forms.ComboBox _cboindices;
        private System.Windows.Forms.ComboBox _cboxcg;
        private Core.CCheckBox _chkfilter;
        private Core.CLabel _lblheader;
        private Core.CToolStrip _cToolStrip2;
        private System.Windows.Forms.ToolStripButton _tsbtnmore;
    }
}
