/*
 * One form instance is shared. Each Instance call resets the mode, the results, the callback, the
 * title and the button text, then refilters using whatever filter text is still in the box. Each
 * change to the text runs Filter again. OK, a double-click or Enter turns the selected display
 * names back into tokens through AllScripsTokenList. In single mode DialogResult.OK closes the
 * form; in multi mode the callback runs and the form stays open for more picks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace SDlg
{
    /// <summary>
    /// Picks symbols from the full scrip list ("NAME.SERIES-EXCHANGE"), narrowed by the typed text.
    /// Instance(true) picks one symbol and closes with OK; Instance() and Instance(watchName) pick
    /// several at a time, handing each pick to OnScripSelectionDone as Tokens while the dialog
    /// stays open. One dialog is shared by all callers.
    /// </summary>
    public class SymbolsSelectionDialog : Form
    {
        /// <summary>
        /// Limits the list to the first 200 matches, in the order of AllScripsTokenList's keys.
        /// </summary>
        private const int MaxRows = 200;
        /// <summary>
        /// A new form is created when there is none or the last one was disposed.
        /// </summary>
        private static SymbolsSelectionDialog _instance;
        private bool _single;
        private TextBox txtFilter;
        private ListBox lstSymbols;
        private FlowLayoutPanel pnlButtons;
        private Button btnOK;
        private Button btnCancel;

        public int Token { get; private set; }
        /// <summary>
        /// Each pick replaces this list; picks are not added to it.
        /// </summary>
        public List<int> Tokens { get; private set; } = new List<int>();
        public Action OnScripSelectionDone { get; set; }

        /// <summary>
        /// These read Token at call time, so they describe the latest pick.
        /// </summary>
        public string Ticker => Symbols.Symbols.Ticker(Token);
        public string TickerName => Symbols.Symbols.Name(Token);
        public string OPType => Symbols.Symbols.OPType(Token);
        public string ExType => Symbols.Symbols.ExType(Token);

        private SymbolsSelectionDialog()
        {
            InitializeComponent();
        }

        public static SymbolsSelectionDialog Instance(bool single)
        {
            if (_instance == null || _instance.IsDisposed)
                _instance = new SymbolsSelectionDialog();
            _instance._single = single;
            _instance.Token = 0;
            _instance.Tokens = new List<int>();
            // The callback is cleared so that one caller's handler never receives another caller's
            // picks.
            _instance.OnScripSelectionDone = null;
            _instance.Text = Strings.Strings.Get("SELECTSYMBOL");
            _instance.lstSymbols.SelectionMode = single ? SelectionMode.One : SelectionMode.MultiExtended;
            _instance.btnOK.Text = single ? Strings.Strings.Get("OK") : Strings.Strings.Get("ADD");
            _instance.Filter();
            return _instance;
        }

        public static SymbolsSelectionDialog Instance()
        {
            return Instance(false);
        }

        /// <summary>
        /// The watch list's name only titles the dialog; the caller adds the picked tokens to it.
        /// </summary>
        public static SymbolsSelectionDialog Instance(string watchName)
        {
            var dlg = Instance(false);
            dlg.Text = Strings.Strings.Get("SELECTSYMBOL") + " - " + watchName;
            return dlg;
        }

        /// <summary>
        /// Lists the first MaxRows names holding every typed word, e.g. "rel nse" keeps
        /// "RELIANCE.EQ-NSE".
        /// </summary>
        private void Filter()
        {
            var all = Symbols.Symbols.AllScripsTokenList;
            // Empty text gives no words, so every name matches and the first MaxRows are listed.
            var words = txtFilter.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            lstSymbols.BeginUpdate();
            lstSymbols.Items.Clear();
            if (all != null)
                lstSymbols.Items.AddRange(all.Keys.Where(k => words.All(w => k.IndexOf(w, StringComparison.OrdinalIgnoreCase) >= 0)).Take(MaxRows).ToArray<object>());
            lstSymbols.EndUpdate();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var all = Symbols.Symbols.AllScripsTokenList;
            // With nothing selected, OK does nothing.
            if (all == null || lstSymbols.SelectedItems.Count == 0) return;
            Tokens = lstSymbols.SelectedItems.Cast<string>().Select(k => all[k]).ToList();
            // Token is the first selected name in list order.
            Token = Tokens[0];
            if (_single)
                DialogResult = DialogResult.OK;
            else
                OnScripSelectionDone?.Invoke();
        }

        private void txtFilter_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter takes the first listed name when none is selected yet.
            if (e.KeyCode != Keys.Enter) return;
            // Setting SelectedIndex selects that single row, so Enter adds the first match even in
            // multi mode.
            if (lstSymbols.SelectedIndex < 0 && lstSymbols.Items.Count > 0) lstSymbols.SelectedIndex = 0;
            // SuppressKeyPress stops the Enter key from reaching the text box.
            btnOK_Click(sender, e);
            e.SuppressKeyPress = true;
        }

        /// <summary>
        /// A double-click on the list goes to btnOK_Click as well, so it picks exactly like OK.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.lstSymbols = new System.Windows.Forms.ListBox();
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtFilter
            // 
            this.txtFilter.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.TabIndex = 0;
            this.txtFilter.TextChanged += (s, e) => this.Filter();
            this.txtFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtFilter_KeyDown);
            // 
            // lstSymbols
            // 
            this.lstSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstSymbols.IntegralHeight = false;
            this.lstSymbols.Name = "lstSymbols";
            this.lstSymbols.TabIndex = 1;
            this.lstSymbols.DoubleClick += new System.EventHandler(this.btnOK_Click);
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnOK);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(300, 30);
            // 
            // btnOK
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = Strings.Strings.Get("CANCEL");
            // 
            // SymbolsSelectionDialog
            // 
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(300, 360);
            this.Controls.Add(this.lstSymbols);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.pnlButtons);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SymbolsSelectionDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
