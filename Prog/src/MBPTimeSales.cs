/*
 * Builds a control that stacks a market-by-price view above a time-and-sales view in a horizontal
 * split, with a toolbar row above them. A symbol chosen through the toolbar picker, or passed to
 * ChangeSymbol directly, updates the title and is pushed to both child views. Any exception during
 * construction is logged rather than rethrown.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Core;
using SDlg;

using SymbolsSelectionDialog = SDlg.SymbolsSelectionDialog;

namespace Prog
{
    public partial class MBPTimeSales : UserControl
    {
        private readonly FrmCTXMBP mbp;
       
        private readonly FrmCTXTimeSales symTS;
        private readonly CToolStrip toolStrip;

        public int token;

        public MBPTimeSales()
        {
            InitializeComponent();
            try
            {
                Text = Strings.Strings.Get("MBPTS");

                toolStrip = new CToolStrip();
                // toolStrip must exist before this call, because AddToolBarItems adds the items
                // into it.
                AddToolBarItems(MkToolBar());
                tblPanel.Controls.Add(toolStrip, 0, 0);

                mbp = new FrmCTXMBP(true) { Dock = DockStyle.Fill };
                splitContainer1.Panel1.Controls.Add(mbp);

                symTS = new FrmCTXTimeSales(true) { Dock = DockStyle.Fill };
                splitContainer1.Panel2.Controls.Add(symTS);
            }
            catch (System.Exception e)
            {
                AppLogs.Logs.Write(e); 
            }
        }

        private ToolStripItem[] MkToolBar()
        {
            List<ToolStripItem> tbarItems = new List<ToolStripItem>();

            var btnPicker = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
            btnPicker.Click += SelectSymbol;
            tbarItems.Add(btnPicker);

            return tbarItems.ToArray();
        }

        private void SelectSymbol(object sender, System.EventArgs e)
        {
            var dlg = SymbolsSelectionDialog.Instance(true);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // The dialog's token goes through ChangeSymbol, so a non-positive token leaves the
                // current symbol unchanged.
                ChangeSymbol(dlg.Token);
            }
        }

        private void AddToolBarItems(ToolStripItem[] items)
        {
            for (var i = 0; i < items.Length; i++)
            {
                // A null entry returns before AddRange, so none of the items, not even earlier
                // ones, reach the toolbar.
                if (items[i] == null) return;
                items[i].Alignment = ToolStripItemAlignment.Right;
            }
            toolStrip.Items.AddRange(items);
        }

        public void ChangeSymbol(int t)
        {
            // Zero or negative tokens are ignored, keeping the previous token, title and child
            // views.
            if (t <= 0) return;

            token = t;
            Text = Strings.Strings.Get("MBPTS") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token); 

            mbp.ChangeSymbol(token);
            symTS.ChangeSymbol(token);
        }
       
    }
}
