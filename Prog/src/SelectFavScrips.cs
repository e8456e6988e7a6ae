/*
 * Adds one instrument token, given as an integer string in Args, to the favourites and stores the
 * result. SetText parses the token into addtok. OnLoad hides the form, loads the stored favourites
 * into the static tokList, appends the token, and lists every entry as checked text. It then runs
 * btnOk_Click directly, which rebuilds tokList from the checked texts through the seltoklist map.
 * If the cap allows, btnOk_Click stores the list in WList.wlItems under FAVSCRIPS, raises
 * FavoriteScriptsChanged and closes. SetText must run before OnLoad, and LoadFavScripsList must
 * run before btnOk_Click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using Core;
using WL;
using System.Linq;
using Strings;

namespace Prog
{
    /// <summary>
    /// Dialog that keeps the favourite instrument tokens, capped at ten.
    /// </summary>
    public class SelectFavScrips : WSForm
    {
        /// <summary>
        /// Win32 key-up message number. Escape closes the form only on key release.
        /// </summary>
        const int WM_KEYUP = 0x101;
        /// <summary>
        /// Token to add. It stays 0 when Args is not a string, and 0 is never added.
        /// </summary>
        private int addtok = 0;
        /// <summary>
        /// Static and shared by every instance. AddWlItems stores this list object itself, so later
        /// changes to it also show in WList.wlItems["FAVSCRIPS"].
        /// </summary>
        public static List<int> tokList = new List<int>(); 
        public override bool Accept(object args)
        {
            return true;
        }
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// Maps each displayed text to its token. btnOk_Click turns checked texts back into tokens
        /// through it and skips any text it lacks.
        /// </summary>
        private readonly Dictionary<string, int> seltoklist = new Dictionary<string, int>();
        /// <summary>
        /// Checked texts from the latest btnOk_Click.
        /// </summary>
        private List<string> selList = new List<string>();

        public SelectFavScrips()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The form stays hidden and commits at once: the token from Args is added and the list
            // saved as if Done were pressed.
            Visible = false;
            Size = new Size(264, 250);
            // Must come before btnOk_Click, which reads the filled list box and seltoklist.
            LoadFavScripsList();
            btnOk_Click(null, null);
        }
        protected override void SetText()
        {
            var message = Args as string;
            if (message == null) return;
            // Args must be an integer string, or int.Parse throws.
            addtok = int.Parse(message);
        }
        private void LoadFavScripsList()
        {
            // Replaces the static list with the stored favourites. A null result becomes an empty
            // list so that Contains and Add can run. For example, stored {5, 9} with addtok 12
            // gives {5, 9, 12}, while addtok 9 leaves {5, 9}.
            tokList = FavouriteList.GetFavTokList();
            if (tokList == null) tokList = new List<int>();
            // Zero, negative and already present tokens are not added.
            if ((addtok > 0)&&(!tokList.Contains(addtok)))
                tokList.Add(addtok);
            seltoklist.Clear();
            var i = 0;
            foreach (var e in tokList)
            {
                // Text is "market - name". If two tokens show the same text, only the first is
                // mapped, so the other is dropped on save.
                var name = Symbols.Symbols.MarketName(e) + " - " + Symbols.Symbols.Name(e);
                chkedListBoxScrip.Items.Add(name);
                // Every loaded entry starts checked, so a save with no changes keeps them all. i
                // is the index of the item just added.
                chkedListBoxScrip.SetItemChecked(i, true);
                if (!seltoklist.ContainsKey(name))
                    seltoklist.Add(name, e);
                i++;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Only checked items survive; unchecking an entry removes it from the favourites.
            selList = chkedListBoxScrip.CheckedItems.OfType<string>().ToList();
            // The list is refilled in place, in the order of the checked items in the list box.
            tokList.Clear();
            foreach (var n in selList.Where(n => seltoklist.ContainsKey(n)))
            {
                tokList.Add(seltoklist[n]);
            }
            // With 11 entries, RemoveAt(10) drops the eleventh and leaves 10. The return skips
            // saving, the event and closing.
            if (tokList.Count > 10)
            {
                MessageBox.Show("You have exceeded 10 scrips in the Favourites List\nDelete some to add new scrips");
                tokList.RemoveAt(10);
                return;
            }
            AddWlItems();
            // Raised after the list is stored, so listeners read the new contents.
            EventManager.Invoke("FavoriteScriptsChanged", null);
            Close();
        }
        /// <summary>
        /// Replaces the FAVSCRIPS entry if present and adds it otherwise, so afterwards the key
        /// points at the current tokList.
        /// </summary>
        private static void AddWlItems()
        {
            if (WList.wlItems.ContainsKey("FAVSCRIPS"))
            {
                WList.wlItems["FAVSCRIPS"] = tokList;
            }
            else
            {
                WList.wlItems.Add("FAVSCRIPS", tokList);
            }
        }
        /// <summary>
        /// Closes without storing to WList or raising FavoriteScriptsChanged.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// When disposing is true, the designer container is released before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        private IContainer components;
        private CPanel pnlview;
        private CTableLayoutPanel tableLayoutPanel1;
        private Button btnCancel;
        private Button btnOk;
        private CheckedListBox chkedListBoxScrip;
        /// <summary>
        /// Two-row grid: the list spans both columns of the top row. In the 22-pixel bottom row,
        /// Done sits at the right edge of the wide column and Cancel fills the 60-pixel column.
        /// </summary>
        private void InitializeComponent()
        {
            pnlview = new CPanel();
            chkedListBoxScrip = new CheckedListBox();
            tableLayoutPanel1 = new CTableLayoutPanel();
            btnCancel = new Button();
            btnOk = new Button();
            pnlview.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // pnlview
            // 
            pnlview.Controls.Add(chkedListBoxScrip);
            tableLayoutPanel1.SetColumnSpan(pnlview, 2);
            pnlview.Dock = DockStyle.Fill;
            pnlview.Location = new Point(0, 0);
            pnlview.Margin = new Padding(0);
            pnlview.Name = "pnlview";
            pnlview.Size = new Size(264, 228);
            pnlview.TabIndex = 0;
            // 
            // chkedListBoxScrip
            // 
            chkedListBoxScrip.BorderStyle = BorderStyle.FixedSingle;
            chkedListBoxScrip.CheckOnClick = true;
            chkedListBoxScrip.Dock = DockStyle.Fill;
            chkedListBoxScrip.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            chkedListBoxScrip.FormattingEnabled = true;
            chkedListBoxScrip.Location = new Point(0, 0);
            chkedListBoxScrip.Margin = new Padding(0);
            chkedListBoxScrip.Name = "chkedListBoxScrip";
            chkedListBoxScrip.Size = new Size(264, 228);
            chkedListBoxScrip.TabIndex = 0;
            chkedListBoxScrip.ThreeDCheckBoxes = true;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            tableLayoutPanel1.Controls.Add(pnlview, 0, 0);
            tableLayoutPanel1.Controls.Add(btnCancel, 1, 1);
            tableLayoutPanel1.Controls.Add(btnOk, 0, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 2;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
            tableLayoutPanel1.Size = new Size(264, 250);
            tableLayoutPanel1.TabIndex = 1;
            // 
            // btnCancel
            // 
            btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnCancel.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnCancel.Location = new Point(204, 228);
            btnCancel.Margin = new Padding(0);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(60, 22);
            btnCancel.TabIndex = 1;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btnOk.Font = new Font("Arial", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            btnOk.Location = new Point(154, 228);
            btnOk.Margin = new Padding(0);
            btnOk.Name = "btnOk";
            btnOk.Size = new Size(50, 22);
            btnOk.TabIndex = 2;
            btnOk.Text = "Done";
            btnOk.UseVisualStyleBackColor = true;
            btnOk.Click += btnOk_Click;
            // 
            // SelectFavScrips
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(264, 250);
            Controls.Add(tableLayoutPanel1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SelectFavScrips";
            Text = "Select Favorite Scrips";
            pnlview.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
