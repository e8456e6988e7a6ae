/*
 * A WinForms dialog lists symbol tokens as a checked list and sends the checked ones to the list
 * named by wlName, through WList.AddWLItems and then DataParseSnap. It can be built in three ways:
 * from a given token list with the type choice hidden; from the same list but confirmed at once;
 * or from one underlying token, where the combo box loads its futures or options sorted by expiry.
 * Field t holds the tokens in the same order as the list items. GetSymbols copies the checked
 * tokens from t into FTokens before they are added.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Symbols;
using WL;
using Core;
using AppLogs;
using Data;

namespace Controls
{
    public class SymbolsSelection : WSForm
    {
        Sorter st = new Sorter();
        int utok = 0;
        string wlName;
        /// <summary>
        /// Collects the tokens picked by GetSymbols. It is created in OnLoad, and also in the
        /// auto-confirming constructor, because that one runs btnOK_Click before the form ever
        /// loads.
        /// </summary>
        List<int> FTokens;
        /// <summary>
        /// After ItemsAdd, position i here matches item i in lstSymbols.
        /// </summary>
        List<int> t;
        // Capture ESC KeyUp directly from Windows 
        const int WM_KEYUP = 0x0101;

        private IContainer components;
        private ComboBox cboType;
        private Button btnOK;
        private Button btnCancel;
        private CheckedListBox lstSymbols;
        private TextBox txtUTicker;
        private CPanel pnlHeader;
        private CPanel pnlBooter;
        private CPanel pnlBody;
        private CCheckBox chkAll;

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Escape closes the dialog on key release, which is caught through key preview before
            // any child control handles it.
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        public SymbolsSelection()
        {
            InitializeComponent();
        }

        public SymbolsSelection(List<int> toks, string wl)
        {
            InitializeComponent();
            cboType.Visible = false;
            t = toks;
            wlName = wl;
            ItemsAdd();

            // There is no type choice here, so the header shrinks to a thin strip.
            pnlHeader.Height = 4;
        }

        public SymbolsSelection(List<int> toks, string wl, bool IsRightWL)
        {
            InitializeComponent();
            cboType.Visible = false;
            t = toks;
            wlName = wl;
            FTokens = new List<int>();
            ItemsAdd();
            // ItemsAdd checks every named item, so this confirms all of them without user input;
            // the count limit in btnOK_Click still applies.
            btnOK_Click(null, null);
        }
        public SymbolsSelection(int t, string wl)
        {
            InitializeComponent();
            utok = t;
            wlName = wl;
            // Setting SelectedIndex to 0 raises cboType_SelectedIndexChanged, which loads the
            // futures for utok.
            LoadComboBox();

            txtUTicker.Text = Symbols.Symbols.Ticker(utok);
        }

        void CheckProcess(CheckState cs)
        {
            if (lstSymbols.Items.Count == 0) return;
            for (int i = 0; i < lstSymbols.Items.Count; i++)
            {
                lstSymbols.SetItemCheckState(i, cs);
            }
        }
       
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            FTokens = new List<int>();
        }

        #region LoadComboBox
        void LoadComboBox()
        {
            cboType.Items.Clear();

            cboType.Items.Add("Future");
            cboType.Items.Add("Option");
            cboType.SelectedIndex = 0;
        }
        #endregion

        #region LoadDerivaties
        void LoadDerivaties(int type)
        {
            lstSymbols.Items.Clear();
            // Type 0 loads futures and 1 loads options; any other value keeps the current t.
            if (type == 0)
            {
                t = Symbols.Symbols.UnderlyingFutures(utok);
            }
            else if (type == 1)
            {
                t = Symbols.Symbols.UnderlyingOptions(utok);
            }
            Sort();
            ItemsAdd();
        }
        void ItemsAdd()
        {
            // Drops tokens with blank names so t stays aligned with the list. For example, t = [A,
            // B, C] where B has no name: A becomes item 0, B's index 1 is recorded, and C becomes
            // item 2 - 1 = 1; then t becomes [A, C].
            if (t == null || t.Count == 0) return;

            int[] tokenNullValue = new int[t.Count];
            int index = 0;

            for (int i = 0; i < t.Count; i++)
            {
                string name = Symbols.Symbols.Name(t[i]).Trim();
                if (name == "")
                {
                    tokenNullValue[index] = i;
                    index++;
                }
                else
                {
                    lstSymbols.Items.Add(name);
                    lstSymbols.SetItemChecked(i - index, true);
                }
            }

            // Removal runs from the last recorded index backwards, so each removal leaves the
            // earlier recorded indices valid.
            for (int i = index - 1; i >= 0; i--)
            {
                t.RemoveAt(tokenNullValue[i]);
            }
        }
        #endregion

        #region btn OK close events
        void btnOK_Click(object sender, EventArgs e)
        {
            if (lstSymbols.Items.Count <= 0) return;

            int count = WList.GetWLItemsCount(wlName);

            int enteringItems = lstSymbols.CheckedItems.Count;

            if (enteringItems == 0)
            {
                ConfirmBox.Show("Please select atleast one value");
                return;
            }

            // Existing items plus the checked ones must not exceed the limit. For example, with a
            // limit of 50, 45 existing and 6 checked, 50 < 51 blocks the add.
            if (FeatureMaster.TotalSymbol < (count + enteringItems))
            {
                ConfirmBox.Show("You have exceeded maximum permissible Symbol(s)");
                return;
            }

            GetSymbols();
            DialogResult = DialogResult.OK;

            // With an empty list name, the dialog still returns OK with FTokens filled, so the
            // caller can read the selection.
            if (wlName != "")
            {
                List<int> toks = WList.AddWLItems(wlName, FTokens, 0);
                DataParseSnap.AddOnDemandFnOTokens(toks);
				DataParseSnap.BestAddTokens(toks);
            }
            this.Close();
        }
        void GetSymbols()
        {
            try
            {
                if (lstSymbols.Items.Count <= 0)
                    return;
                foreach (object index in lstSymbols.CheckedIndices)
                {
                    // Each checked position indexes straight into t because ItemsAdd keeps the two
                    // aligned.
                    int tok = t[int.Parse(index.ToString())];
                    FTokens.Add(tok);
                }
            }
            catch (Exception ex) { Logs.Write(ex); }
        }
        void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }
        #endregion

        void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboType.SelectedIndex < 0) return;

            LoadDerivaties(cboType.SelectedIndex);
            // Checks every item again after a reload. If the box was already checked, no
            // CheckedChanged fires, but ItemsAdd has already checked each item.
            chkAll.Checked = true;
        }

        void chkAll_CheckedChanged(object sender, EventArgs e)
        {
            CheckState checkStatus = this.chkAll.CheckState;
            CheckProcess(checkStatus);
        }

        #region Sort
        void Sort()
        {
            if (t == null || t.Count == 0) return;
            // Sorts ascending by expiry date, with each date string parsed as an integer.
            st.InsertionSort(t, SortDerivative);
        }
        private int SortDerivative(int x, int y)
        {
            int date_x = int.Parse(Symbols.Symbols.ExpDate(x));
            int date_y = int.Parse(Symbols.Symbols.ExpDate(y));
            return date_x.CompareTo(date_y);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        private void InitializeComponent()
        {
            this.cboType = new ComboBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.lstSymbols = new CheckedListBox();
            this.txtUTicker = new TextBox();
            this.pnlHeader = new CPanel();
            this.pnlBooter = new CPanel();
            this.chkAll = new CCheckBox();
            this.pnlBody = new CPanel();
            this.pnlHeader.SuspendLayout();
            this.pnlBooter.SuspendLayout();
            this.pnlBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboType.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.cboType.FormattingEnabled = true;
            this.cboType.Location = new Point(126, 5);
            this.cboType.Name = "cboType";
            this.cboType.Size = new Size(82, 21);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(104, 1);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(49, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(159, 1);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(49, 24);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // lstSymbols
            // 
            this.lstSymbols.CheckOnClick = true;
            this.lstSymbols.Dock = DockStyle.Fill;
            this.lstSymbols.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lstSymbols.FormattingEnabled = true;
            this.lstSymbols.Location = new Point(5, 0);
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.Size = new Size(203, 213);
            this.lstSymbols.TabIndex = 0;
            // 
            // txtUTicker
            // 
            this.txtUTicker.Enabled = false;
            this.txtUTicker.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.txtUTicker.Location = new Point(3, 5);
            this.txtUTicker.Name = "txtUTicker";
            this.txtUTicker.ReadOnly = true;
            this.txtUTicker.Size = new Size(117, 21);
            this.txtUTicker.TabIndex = 5;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BackColor = Color.FromArgb(250, 250, 250);
            this.pnlHeader.Controls.Add(this.txtUTicker);
            this.pnlHeader.Controls.Add(this.cboType);
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Location = new Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(213, 30);
            this.pnlHeader.TabIndex = 6;
            // 
            // pnlBooter
            // 
            this.pnlBooter.BackColor = Color.FromArgb(250, 250, 250);
            this.pnlBooter.Controls.Add(this.chkAll);
            this.pnlBooter.Controls.Add(this.btnOK);
            this.pnlBooter.Controls.Add(this.btnCancel);
            this.pnlBooter.Dock = DockStyle.Bottom;
            this.pnlBooter.Location = new Point(0, 243);
            this.pnlBooter.Name = "pnlBooter";
            this.pnlBooter.Size = new Size(213, 27);
            this.pnlBooter.TabIndex = 8;
            // 
            // chkAll
            // 
            this.chkAll.AutoSize = true;
            this.chkAll.BackColor = Color.FromArgb(250, 250, 250);
            this.chkAll.Checked = true;
            this.chkAll.CheckState = CheckState.Checked;
            this.chkAll.ForeColor = Color.Black;
            this.chkAll.Location = new Point(5, 6);
            this.chkAll.Name = "chkAll";
            this.chkAll.Size = new Size(71, 17);
            this.chkAll.TabIndex = 3;
            this.chkAll.Text = "Check All";
            this.chkAll.UseVisualStyleBackColor = true;
            this.chkAll.CheckedChanged += new EventHandler(this.chkAll_CheckedChanged);
            // 
            // pnlBody
            // 
            this.pnlBody.BackColor = Color.FromArgb(250, 250, 250);
            this.pnlBody.Controls.Add(this.lstSymbols);
            this.pnlBody.Dock = DockStyle.Fill;
            this.pnlBody.Location = new Point(0, 30);
            this.pnlBody.Name = "pnlBody";
            this.pnlBody.Padding = new Padding(5, 0, 5, 0);
            this.pnlBody.Size = new Size(213, 213);
            this.pnlBody.TabIndex = 9;
            // 
            // SymbolsSelection
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(213, 270);
            this.Controls.Add(this.pnlBody);
            this.Controls.Add(this.pnlBooter);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "SymbolsSelection";
            this.Text = "Symbols Add";
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.pnlBooter.ResumeLayout(false);
            this.pnlBooter.PerformLayout();
            this.pnlBody.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }//end of class
    
}
