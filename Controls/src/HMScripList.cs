/*
 * Shows a three-column table (name, price, percent change) for a list of symbol tokens, where row
 * i reads token i of the list passed to the constructor. Cells are filled on demand in PaintCell
 * from Data.Symbol. Selecting a row points the context menu at its token and raises
 * "SymbolChanged". Double-clicking a row opens a detailed view for its token.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Core.Table;
using Core;
#endregion

namespace Controls
{
    public class HMScripList : UserControl
    {
        /// <summary>
        /// The column ids double as field keys: PaintCell passes each id to Data.Symbol.Value, and
        /// ids starting with "SYMBOL_CHANGE" also get colouring and a percent sign.
        /// </summary>
        TableColumn[] col = new TableColumn[]
        {
		
            new TableColumn("Name", 150, 0, true,false),
			new TableColumn("SYMBOL_TPRICE", 65, 1, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
            new TableColumn("SYMBOL_CHANGEPC", 60, 2, true,true),
        };

        Table tbl;
        TableManager tm;
        private List<int> Tokens;
        SymCMenu cMenuSym;
        private System.ComponentModel.IContainer components;

        public HMScripList(List<int> toks)
        {
            this.Tokens = toks;
            InitializeComponent();
            TableCreation();
        }

        private void TableCreation()
        {
            tm = TableManagers.Get();
            tbl = new Table(tm, col);
            tbl.PaintCell += tbl_PaintCell;
            tbl.DoubleClick += tbl_DoubleClick; ;
            tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            cMenuSym = new SymCMenu();
            tbl.ContextMenuStripRow = cMenuSym.MkMenu(true);
            this.Controls.Add(tbl.Grid);
        }

        /// <summary>
        /// Rows outside the token list are ignored, as are tokens of zero or less. The menu token
        /// is set before the event is raised.
        /// </summary>
        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || Tokens == null || Tokens.Count <= 0 || rowIndex >= Tokens.Count) return;
            int tok = Tokens[rowIndex];
            if (tok <= 0) return;
            cMenuSym.selectedToken = tok;
            EventManager.Invoke("SymbolChanged", tok);
        }
        private void tbl_DoubleClick(int rowIndex)
        {
            if (rowIndex < 0 || Tokens == null || Tokens.Count <= 0 || rowIndex >= Tokens.Count) return;
            int tok = Tokens[rowIndex];
            ShowDetailQuote(tok);
        }

        /// <summary>
        /// Does nothing unless the DETAILEDQUOTE feature is accepted. The view is created with the
        /// token as its argument and the bounds saved for that window name.
        /// </summary>
        private void ShowDetailQuote(int t)
        {
            if (!FeatureMaster.Accepted("DETAILEDQUOTE")) return;
            Core.WorkSpace.Manager.Create("FrmCTXDetailedView", t, WindowsBound.Get("FrmCTXDetailedView"));
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (e.Row < 0 || Tokens == null || Tokens.Count <= 0 || e.Row >= Tokens.Count) return;
            string value = "";
            value = Data.Symbol.Value(Tokens[e.Row], e.ID);
            // A value starting with "-" gets the down colour, and one starting with "0.00" or "NA"
            // keeps the default colour; anything else gets the up colour. For example, "1.25" is
            // painted in the up colour as "1.25%".
            if (e.ID.StartsWith("SYMBOL_CHANGE"))
            {
                if (value.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else if (!(value.StartsWith("0.00") || value.StartsWith("NA")))
                    e.TextColor = TableDefaults.ChangeUpColor;
                value += "%";
            }
            e.CellValue = value;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Tokens must be non-null by this point, since its Count sets the row count.
            tbl.RowCount = Tokens.Count;
            tbl.InvalidateTable();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
