/*
 * Modal picker that lists watchlists in a tree and reports the chosen one through Type, MID and
 * SelectedWLName once it closes with DialogResult.OK. On load, FillIndices builds one root per
 * active market, each with Indices, Sectors and Other Groups children, for entitled users outside
 * watch mode. It then adds a My Watch root of personal watchlists and, when available, a
 * Recommended Watch root. btnOpen_Click, reached by the Open button or Return, turns the selected
 * leaf into a type code from its parent's tag and only then sets OK. Create and Delete change the
 * personal watchlists through CreateWL and WList, and Watchlist() then rebuilds the My Watch
 * children.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Core;
using Strings;
using Symbols;
using WL;
using Convert = System.Convert;

namespace Controls
{
    public class SelectWatchListDialog : WSForm
    {
        /// <summary>
        /// True in watch mode: FillIndices skips the market and recommended trees and expands My
        /// Watch.
        /// </summary>
        readonly bool _uswatch;
        /// <summary>
        /// Win32 key-up message id tested in ProcessKeyPreview.
        /// </summary>
        const int WM_KEYUP = 0x101;

        #region Windows Form Designer generated code
        bool iscreatenew;
        private CTableLayoutPanel _tableLayoutPanel1;
        /// <summary>
        /// Market id of the last accepted selection; 0 for recommended lists and left unchanged for
        /// personal ones.
        /// </summary>
        private int _mid;
        private Button _btnOpen;
        private Button _btnWlCreate;
        private Button _btnDelete;
        Button btnCancel;
        private TreeView _tvIndices;
        private IContainer components;

        /// <summary>
        /// Places the tree in column 0 across all four rows and the buttons in a fixed 70-pixel
        /// column, with Open, Cancel, Create and Delete from top to bottom. Open has DialogResult
        /// None, so the form returns OK only when btnOpen_Click sets it after checking the
        /// selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tableLayoutPanel1 = new CTableLayoutPanel(components);
            this._btnOpen = new System.Windows.Forms.Button();
            this._btnWlCreate = new System.Windows.Forms.Button();
            this._btnDelete = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this._tvIndices = new System.Windows.Forms.TreeView();
            this._tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tableLayoutPanel1
            // 
            this._tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this._tableLayoutPanel1.ColumnCount = 2;
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this._tableLayoutPanel1.Controls.Add(this._btnOpen, 1, 0);
            this._tableLayoutPanel1.Controls.Add(this._btnWlCreate, 1, 2);
            this._tableLayoutPanel1.Controls.Add(this._btnDelete, 1, 3);
            this._tableLayoutPanel1.Controls.Add(this.btnCancel, 1, 1);
            this._tableLayoutPanel1.Controls.Add(this._tvIndices, 0, 0);
            this._tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this._tableLayoutPanel1.Name = "_tableLayoutPanel1";
            this._tableLayoutPanel1.RowCount = 4;
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this._tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this._tableLayoutPanel1.Size = new System.Drawing.Size(284, 267);
            this._tableLayoutPanel1.TabIndex = 1;
            // 
            // _btnOpen
            // 
            this._btnOpen.DialogResult = System.Windows.Forms.DialogResult.None;
            this._btnOpen.Location = new System.Drawing.Point(217, 3);
            this._btnOpen.Name = "_btnOpen";
            this._btnOpen.Size = new System.Drawing.Size(63, 23);
            this._btnOpen.TabIndex = 6;
            this._btnOpen.Text = "Open";
            this._btnOpen.UseVisualStyleBackColor = true;
            this._btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // _btnWlCreate
            // 
            this._btnWlCreate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this._btnWlCreate.Location = new System.Drawing.Point(217, 209);
            this._btnWlCreate.Name = "_btnWlCreate";
            this._btnWlCreate.Size = new System.Drawing.Size(63, 23);
            this._btnWlCreate.TabIndex = 8;
            this._btnWlCreate.Text = "Create";
            this._btnWlCreate.UseVisualStyleBackColor = true;
            this._btnWlCreate.Click += new System.EventHandler(this.btnWLAdd_Click);
            // 
            // _btnDelete
            // 
            this._btnDelete.Location = new System.Drawing.Point(217, 240);
            this._btnDelete.Name = "_btnDelete";
            this._btnDelete.Size = new System.Drawing.Size(63, 23);
            this._btnDelete.TabIndex = 9;
            this._btnDelete.Text = "Delete";
            this._btnDelete.UseVisualStyleBackColor = true;
            this._btnDelete.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnCancel
            // 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(217, 34);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
            // _tvIndices
            // 
            this._tvIndices.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tvIndices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold);
            this._tvIndices.Location = new System.Drawing.Point(3, 3);
            this._tvIndices.Name = "_tvIndices";
            this._tableLayoutPanel1.SetRowSpan(this._tvIndices, 4);
            this._tvIndices.Size = new System.Drawing.Size(208, 261);
            this._tvIndices.TabIndex = 2;
            // 
            // SelectWatchListDialog
            // 
            this.ClientSize = new System.Drawing.Size(284, 267);
            this.Controls.Add(this._tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectWatchListDialog";
            this.ShowInTaskbar = false;
            this._tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        } 
        #endregion

        private string _wlName = "";
        /// <summary>
        /// Standard picker; SetText labels Open and Cancel.
        /// </summary>
        public SelectWatchListDialog(bool watch)
        {
            _uswatch = watch;
            InitializeComponent();
            SetText();
        }
        /// <summary>
        /// Leaves _uswatch false, so entitled users see the market trees.
        /// </summary>
        public SelectWatchListDialog(string wl)
        {
            InitializeComponent();
            SetText();
            _wlName = wl;
        }
        /// <summary>
        /// Add mode: SetControls relabels Open as ADD and hides Create and Delete.
        /// </summary>
        public SelectWatchListDialog(bool watch,bool isrightWl)
        {
            _uswatch = watch;
            InitializeComponent();
            SetControls();
        }
        void SetControls()
        {
            Text = Strings.Strings.Get("PICKWL");
            Icon = Core.Res.Images.AppIcon;
            _btnOpen.Text = Strings.Strings.Get("ADD");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
            _btnDelete.Visible = false;
            _btnWlCreate.Visible = false;

        }
        void SetText()
        {
            Text = Strings.Strings.Get("PICKWL");
            Icon = Core.Res.Images.AppIcon;
            // The guard lets SetText run even if the buttons have not been created yet.
            if (_btnOpen == null) return;
            _btnOpen.Text = Strings.Strings.Get("OPEN");
            btnCancel.Text = Strings.Strings.Get("CANCEL");
        }


        /// <summary>
        /// Escape closes the form on key-up, and Return runs the Open handler, which does not read
        /// its arguments.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            if (m.WParam.ToInt32() == (int)Keys.Return)
            {
                btnOpen_Click(null, null);
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            FillIndices();
            // Nodes[0] is the first market root, or My Watch when no market trees were built.
            _tvIndices.Nodes[0].SelectedImageIndex = 0;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
        }

        void FillIndices()
        {
            try
            {
                // Market trees appear only above the diamond entitlement level and outside watch
                // mode; the same test gates Recommended Watch below.
                if (LoginManager.Entitlement > FeatureMaster.UserDiamond && !_uswatch)
                {
                    for (int i = 0; i < UC.GetActiveMktCount(); i++)
                    {
                        _btnDelete.Enabled = true;
                        var mid = UC.GetAciveMktID(i);
                        var rootNode = new TreeNode(UC.GetMarketName(mid));
                        rootNode.Tag = mid;
                        _tvIndices.Nodes.Add(rootNode);
                        var main = new TreeNode { Name = "nMain", Tag = "M", Text = "Indices" };
                        var sectors = new TreeNode { Name = "nSectors", Tag = "SR", Text = "Sectors" };
                        
                        var others = new TreeNode { Name = "nothergroups", Tag = "OG", Text = "Other Groups" };
                        // The tree is empty when OnLoad calls FillIndices, so Nodes[i] is the root
                        // added in this iteration.
                        _tvIndices.Nodes[i].Nodes.AddRange(new[] { main, sectors, others });
                       
                        for (int j = 0; j < _tvIndices.Nodes[i].Nodes.Count; ++j)
                        {
                            // The three tags set above are never null or empty, so these guards do
                            // not skip them.
                            if (_tvIndices.Nodes[i].Nodes[j].Tag == null) continue;
                            var type = _tvIndices.Nodes[i].Nodes[j].Tag.ToString();
                            if (type == "")
                                continue;
                            bool isScanner = false;
                            var includeFO = false;
                            TreeNode[] scrips;
                            int scripcount = 0;
                            // For Other Groups, room is reserved for the four futures entries
                            // under the same CashInFO test as MakeWL's menu, and the list is
                            // requested with the scanner flag.
                            if (type == "OG")
                            {
                                isScanner = true;
                                var lstofson = Symbols.Symbols.CashInFO(mid);
                                if (lstofson != null && lstofson.Count <= FeatureMaster.TotalSymbol)
                                {
                                    includeFO = true;
                                    scripcount = scripcount + 4;                                 
                                }
                            }
                            var symbols = SIMap.Indices(mid, type, isScanner);
                            if (symbols == null)
                                continue;
                            // The first pass counts the names that will become nodes: non-empty,
                            // with a mapped token list no longer than FeatureMaster.TotalSymbol.
                            // Example: with futures entries and symbols A, null and B, where B
                            // maps to too many tokens, the count is 4 + 1 = 5.
                            Array.ForEach(symbols, s =>
                            {
                                if (string.IsNullOrEmpty(s))
                                {
                                    return;
                                }
                                var tokens = SIMap.MappedTokensList(mid, s);
                                if (tokens == null || tokens.Count > FeatureMaster.TotalSymbol) return;
                                scripcount++;
                            });
                            // The array is sized by the first pass, so the second pass must apply
                            // the same filter; otherwise string_index runs past the end or leaves
                            // null slots.
                            scrips = new TreeNode[scripcount];
                            int q = 0;
                            int string_index = 0;
                            // Futures entries go first, so the names start at string_index 4.
                            if (type == "OG" && includeFO)
                            {
                                     scrips[string_index++] = new TreeNode("Underlying FnO Scrips");
                                     scrips[string_index++] = new TreeNode("Near Futures");
                                     scrips[string_index++] = new TreeNode("Next Futures");
                                     scrips[string_index++] = new TreeNode("Far Futures");                          
                            }
                            for (; q < symbols.Length; q++)
                            {
                                if (string.IsNullOrEmpty(symbols[q]))
                                {
                                    continue;
                                }
                                var tokens = SIMap.MappedTokensList(mid, symbols[q]);
                                if (tokens == null || tokens.Count > FeatureMaster.TotalSymbol) continue;                                  
                                    scrips[string_index++] = new TreeNode(symbols[q]);
                            }
                            _tvIndices.Nodes[i].Nodes[j].Nodes.AddRange(scrips);
                        }
                        rootNode.Expand();
                    }
                }
                // Added after all market roots, which Watchlist() relies on to find this node by
                // index.
                var wlnode = new TreeNode("My Watch");
                wlnode.Tag = "W";
                _tvIndices.Nodes.Add(wlnode);

                Watchlist();
                if (_uswatch) wlnode.Expand();
               
                if (LoginManager.Entitlement > FeatureMaster.UserDiamond && !_uswatch)
                {
                // An exception from this lookup is logged by the catch below, after My Watch is
                // already built.
                var bkr = WList.GetBkrWL();
                if (bkr.Length != 0)
                {
                    var rWl = new TreeNode("Recommended Watch");
                    rWl.Tag = "BR";
                    _tvIndices.Nodes.Add(rWl);
                    foreach (var wl in bkr)
                    {
                        // The last root is rWl, the node just added.
                        _tvIndices.Nodes[_tvIndices.Nodes.Count -1].Nodes.Add(wl);
                    }
                }
                }
            }
            catch (Exception ex)
            {
                // Any failure ends the fill early and is only logged, keeping the nodes already
                // added.
                Logs.Write(ex);
            }

        }

      
        /// <summary>
        /// Type code of the accepted selection (W, BR, D, F1, F2, F3 or I); empty until Open
        /// succeeds.
        /// </summary>
        public string Type
        {
            get { return _type; }
        }
        public int MID
        {
            get { return _mid; }
        }
        /// <summary>
        /// Caption of the selected leaf, that is, the watchlist, index or group name.
        /// </summary>
        public string SelectedWLName
        {
            get { return _name; }
        }
        /// <summary>
        /// Rebuilds the children of the My Watch root from WList, skipping FAVSCRIPS.
        /// </summary>
        private void Watchlist()
        {
            string watch_name = CreateWL.newwlname;
            var val = 0;
            if (_tvIndices.Nodes.Count == 0)
            {
                val = 0;
            }
            else
            {
                // Market roots come first, so with n active markets, My Watch is at index n once
                // the tree holds at least n + 1 roots. Example: with 2 markets, both roots plus My
                // Watch give val 2; without market roots the tree holds only My Watch, 3 <= 1
                // fails, and val stays 0.
                if ((UC.GetActiveMktCount()+1) <= _tvIndices.Nodes.Count)
                {
                    val = UC.GetActiveMktCount();
                }
            }
            _tvIndices.Nodes[val].Nodes.Clear();
                    string[] watches = WList.GetWL();

                    foreach (var varr in watches)
                    {
                        if (varr == "FAVSCRIPS") continue;
                        var tr = new TreeNode(varr);
                        _tvIndices.Nodes[val].Nodes.Add(tr);
                    }
        }
        string _type = "";
        string _name = "";
              
        private void btnOpen_Click(object sender, EventArgs e)
        {
            var nd = _tvIndices.SelectedNode;

           // Root nodes (markets, My Watch, Recommended Watch) cannot be opened.
           if (nd == null || nd.Parent == null)
                return;
            // Personal watchlist: _mid keeps its current value.
            if (nd.Parent.Tag != null && nd.Parent.Tag.ToString() == "W")
            {
                if (nd.Parent.Tag.ToString() == "W")
                {
                    var tr = nd.Text;
                    if (string.IsNullOrEmpty(tr))
                    {
                        return;
                    }

                    _name = tr;
                    _type = "W";
                }
            }
            else if (nd.Parent.Tag != null && nd.Parent.Tag.ToString() == "BR")
            {
                if (nd.Parent.Tag.ToString() == "BR")
                {
                    var tr = nd.Text;
                    if (string.IsNullOrEmpty(tr))
                    {
                        return;
                    }

                    _name = tr;
                    _type = "BR";
                    _mid = 0;
                }
            }
            else
            {
                // The remaining leaves sit under a category node whose parent is a market root
                // tagged with its id; a category node itself has no grandparent and is rejected.
                if (nd.Parent.Parent != null && nd.Parent != null)
                {
                    var tr = nd.Text;
                    int parsedMid;
                    // The int tag is concatenated into a string for TryParse; a failed parse
                    // leaves 0, which the check below rejects along with any id under 1.
                    Int32.TryParse(nd.Parent.Parent.Tag + "", out parsedMid);
                    if (parsedMid < 1 || (string.IsNullOrEmpty(tr)))
                    {
                        return;
                    }

                    _mid = parsedMid;
                    _name = tr;
                    // The four futures captions map to D, F1, F2 and F3; every other name, from
                    // any category, gives I, the code ExgExgfire also sends.
                    switch (tr)
                    {
                        case "Underlying FnO Scrips":
                            _type = "D";
                            break;
                        case "Near Futures":
                            _type = "F1";
                            break;
                        case "Next Futures":
                            _type = "F2";
                            break;
                        case "Far Futures":
                            _type = "F3";
                            break;
                        default:
                            _type = "I";
                            break;
                    }
                }
                else
                    return;
            }
            // Reached only after one branch has filled _name and _type.
            DialogResult = DialogResult.OK;
            Close();
        }
        private void btnWLAdd_Click(object sender, EventArgs e)
        {
            // After CreateWL.CreateNew returns, Watchlist() reloads My Watch so a new list shows
            // up.
            CreateWL.CreateNew();
            iscreatenew = true;
            Watchlist();
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {

            var nd = _tvIndices.SelectedNode;
            if (nd == null) return;
            
            if (nd.Parent == null) return;
            
            // Only personal watchlists, the children of the W root, can be deleted.
            if (nd.Parent.Tag.ToString() != "W") return;
            
            string name = nd.Text;
            
            if (nd.Parent.Tag.ToString() != "W") return;
            
            // The My Watch children are leaves, so a count of 1 means the selection is the last
            // personal watchlist, which is kept.
            if (nd.Parent.GetNodeCount(true) == 1) return;
            
            // The default watchlist My Watch1 is protected by name.
            if (name == "My Watch1")
            {
                ConfirmBox.Show("You are not allowed to delete My Watch1 watchlist", ConfirmBox.Buttons.Ok, ConfirmBox.Icons.Error);
                return;
            }
            var res = ConfirmBox.Show(Strings.Strings.Get("MSG_WLDELCONFIRM") + "\r\nName: " + _tvIndices.SelectedNode.Text, ConfirmBox.Buttons.Yes_No, ConfirmBox.Icons.Question);
            if (res != DialogResult.Yes) return;
                // The name is stored on FrmDeleteWatchList before WLDelete is raised. The list is
                // then removed from WList, WLInActive is raised with the name, and the tree is
                // reloaded.
                FrmDeleteWatchList.DeleteWatchListName = name;
                EventManager.Invoke("WLDelete", null);
                WList.DeleteWL(name);
                EventManager.Invoke("WLInActive", name);
                Watchlist();
            
        }
        /// <summary>
        /// Cancel already carries DialogResult.Cancel from the designer; Close ends the dialog
        /// either way.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close(); 
        }
    }
}
