/*
 * Collects last prices for the put and call options of one underlying token into a map keyed by
 * strike, then builds a table with one column per strike. The constructor sets the token, and
 * PCProcess walks the underlying's option contracts to fill NiftyPC before calling CreateTable.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Symbols;
using Core;
using Core.Table;

namespace Controls
{
    public class NiftyPCAnalysis : UserControl
    {
        private IContainer components = null;
        private int token;
        List<int> Unlytok;
        Dictionary<int, PCInfo> NiftyPC;
        TableColumn[] subcol = new TableColumn[]
        {
            new TableColumn("PUTS",65, 0,true),
            new TableColumn("CALLS",65, 1,true)
        };

        Core.Table.TableManager tm;
        Core.Table.Table tbl;

        public NiftyPCAnalysis()
        {
            InitializeComponent();
            // The token must be set before PCProcess, which reads it to find the options.
            token = 26000;
            NiftyPC = new Dictionary<int, PCInfo>();
            PCProcess();
        }

        private void PCProcess()
        {
            Unlytok = Symbols.Symbols.UnderlyingOptions(token);

            foreach (int iToken in Unlytok)
            {
                // An unparsable strike becomes 0 and an unparsable price becomes 0.
                int.TryParse(Symbols.Symbols.StrikePrice(iToken), out int strike);
                float.TryParse(Data.Symbol.Value(iToken, "SYMBOL_TPRICE"), out float ltp);
                var m = Symbols.Symbols.OPType(iToken);

                // Types starting with "C" set the call price and types starting with "P" set the
                // put price; other types are skipped. The first contract at a strike creates its
                // entry with the other side 0, and a later one overwrites only its own side.
                if (m.StartsWith("C"))
                {
                    if (!NiftyPC.ContainsKey(strike))
                    { NiftyPC.Add(strike, new PCInfo(0, ltp)); }
                    else
                    {
                        PCInfo pC = new PCInfo();
                        NiftyPC[strike].calls = ltp;
                    }
                }
                else if (m.StartsWith("P"))
                {
                    if (!NiftyPC.ContainsKey(strike))
                    { NiftyPC.Add(strike, new PCInfo(ltp, 0)); }
                    else
                    {
                        PCInfo pC = new PCInfo();
                        NiftyPC[strike].puts = ltp;
                    }
                }
            }

            CreateTable();
        }

        private void CreateTable()
        {
            if (NiftyPC == null) return;
            int l = 0;
            // Columns are named by strike, 130 wide, in the dictionary's enumeration order, which
            // need not be sorted by strike.
            Core.Table.TableColumn[] qcol = new Core.Table.TableColumn[NiftyPC.Count];
            foreach (var key in NiftyPC.Keys)
            {
                qcol[l] = new Core.Table.TableColumn((key).ToString(), 130, l, true);
                l++;
            }
            // This manager is fetched without a name, unlike the one keyed by type name in Ipo.
            tm = Core.Table.TableManagers.Get();
            tbl = new Core.Table.Table(tm, qcol);

            tbl.PaintCell += new Core.Table.Table.OnPaintCell(tbl_PaintCell);
            this.Controls.Add(tbl.Grid);
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            if (NiftyPC != null && NiftyPC.Count > 0)
            {
                int r = e.Row;
                int key = NiftyPC.Count;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) { components.Dispose(); }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
