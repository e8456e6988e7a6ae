/*
 * Builds the right-click menu for an index and sends each item's click to a view, a dialog or an
 * app-wide event keyed on the index name. MkMenu adds the items in a fixed order and skips any
 * whose feature code FeatureMaster rejects. It also hooks menu_Opening, which turns the ALL item
 * on or off depending on how many tokens the index maps to. The handlers read the public idxname
 * and selectedToken fields, so callers must set these before the menu is shown. Separately,
 * isunusual compares today's total volume with a five-day average taken from LiveScannerData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using AppLogs;
using Core;
using Data;
using Strings;
using Symbols;
using ExData;

namespace Controls
{
    public class SecCmenu
    {
        /// <summary>
        /// Static backing for IdxName, shared by every instance. It is separate from the instance
        /// field idxname that the handlers read.
        /// </summary>
        private static string _indname;
        
        public static string IdxName
        {
            get { return _indname; }
            set { _indname = value; }
        }

        /// <summary>
        /// Token passed as text to the one-year meter view and as the SymbolViewChanged event
        /// payload.
        /// </summary>
        public int selectedToken;
        /// <summary>
        /// Index name every handler works from. The chart, detailed view and all-scrips handlers
        /// return early when it is empty.
        /// </summary>
        public string idxname;
        public string Fiivalues;
        private CCMenu _menu;

        /// <summary>
        /// Builds a new menu on each call, so a repeat call replaces _menu. Item Names such as ALL
        /// are the keys menu_Opening looks up later.
        /// </summary>
        public ContextMenuStrip MkMenu()
        {
            _menu = new CCMenu();

            ToolStripMenuItem it;

            #region Underlyings

            // AcceptedSilent decides only whether an item is shown when the menu is built. Several
            // click handlers check again with Accepted before opening anything.
            if (FeatureMaster.AcceptedSilent("FU"))
            {
                it = new ToolStripMenuItem(Strings.Strings.Get("UNDERLYINGFUT")) {Name = "FUT"};
                it.Click += OnUnderlyingFut;
                _menu.Items.Add(it);
            }
            if (FeatureMaster.AcceptedSilent("OP"))
            {
                it = new ToolStripMenuItem(Strings.Strings.Get("UNDERLYINGOPT")) {Name = "OPT"};
                it.Click += OnUnderlyingOpt;
                _menu.Items.Add(it);
            }
            #endregion

            #region Add Derivaties
            // The add derivatives, load watchlist, all scrips and detailed view items are added
            // without any feature check.
            it = new ToolStripMenuItem(Strings.Strings.Get("ADDDERIVATIES")) { Name = "ADDDER" };
            it.Click += OnAddDerivaties;
            _menu.Items.Add(it);

            #endregion

            #region Load Scrips
            it = new ToolStripMenuItem("Load Watchlist") { Name = "LOADWL" };
            it.Click += LoadWatchList;
            _menu.Items.Add(it);
            #endregion

            #region Charting

            if (FeatureMaster.AcceptedSilent("MAINCHART"))
            {
                it = new ToolStripMenuItem(Strings.Strings.Get("CHART"), Images.Images.Get("CHART")) {Name = "CHART"};
                it.Click += OnChartClick;
                _menu.Items.Add(it);
            }

            #endregion
            if (FeatureMaster.AcceptedSilent("YRMETER"))
            { it = new ToolStripMenuItem(Strings.Strings.Get("ONEYRTAP"), Images.Images.Get("METER")) { Name = "ONEYRTAP" };
            it.Click += Yrtap;
            _menu.Items.Add(it);
            
           }

            #region AllScrips
            it = new ToolStripMenuItem(Strings.Strings.Get("ALLSCRIPS"), Images.Images.Get("ALLSCRIPS")) { Name = "ALL" };
            it.Click += Allscrips;
            _menu.Items.Add(it);

            #endregion
            it = new ToolStripMenuItem(Strings.Strings.Get("DETAILEDVIEW"), Images.Images.Get("DETAILEDVIEW")) { Name = "DET" };
            it.Click += Detailquote;
            _menu.Items.Add(it);

            #region optionworkspace

            // This item is also left out while LoginManager reports safe mode.
            if (FeatureMaster.AcceptedSilent("OPTIONWORKSPACE") && !LoginManager.IsSafeMode)
            {
                it = new ToolStripMenuItem(Strings.Strings.Get("OPTIONSTRATEGYWS"), Images.Images.Get("PEERVIEW")) { Name = "OPRTIONSTRATEGY" };
                it.Click += OptionStrategy;
                _menu.Items.Add(it);
            }

            #endregion

            #region Trade
            if (FeatureMaster.AcceptedSilent("TSSYMBOL"))
            {
                it = new ToolStripMenuItem(Strings.Strings.Get("TIMESALESINDEX"), Images.Images.Get("TSSYMBOL")) { Name = "TIMESALES" };
                it.Click += IndexTicks;
                _menu.Items.Add(it);
            }
            #endregion

            #region setalert
            if (FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
            {
                it = new ToolStripMenuItem(Strings.Strings.Get("SETALERT"), Images.Images.Get("SETALERT")) { Name = "SETALERT" };
                it.Click += SymAlert;
                _menu.Items.Add(it);
            }
            #endregion

            #region index

            if (FeatureMaster.AcceptedSilent("INDICES"))
            {
               // The index submenu comes ready-made from Indices.MakeMenu instead of from a
               // handler in this class.
               _menu.Items.Add(Indices.MakeMenu("INDICE"));
            }
            #endregion

            // Hooked after all items are added, so the ALL item exists whenever the handler runs.
            _menu.Opening += new CancelEventHandler(menu_Opening);
            return _menu;
        }

        private void SymAlert(object sender, EventArgs e)
        {
            // The index's position from Index.IndexPosition is what the alert form receives, not
            // its market id or token.
            int mktid = Index.IndexPosition(idxname);
            if (FeatureMaster.Accepted("ALERTSMANAGER"))
            {
                WorkSpace.Manager.Create("FrmAlert", mktid, WindowsBound.Get("FrmAlert"));
            }
        }

        /// <summary>
        /// Runs each time the menu opens, so the ALL item follows the current token mapping.
        /// </summary>
        private void menu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                int mktid = SIMap.IndexMarketID(idxname);
                // For an index with no market id, ALL keeps whatever state the previous opening
                // left it in.
                if (mktid <= 0)
                {
                   return;
                }
                List<int> list = SIMap.MappedTokensList(mktid, idxname);

                ToolStripItemCollection itms = ((CCMenu)sender).Items;

                // For example, with TotalSymbol at 50, an index mapping 60 tokens disables ALL,
                // while 50 tokens or a null list enables it.
                if (list != null && list.Count > FeatureMaster.TotalSymbol)
                {
                    if (itms.ContainsKey("ALL"))
                    {
                        itms["ALL"].Enabled = false;
                    }
                }

                else
                {
                    if (itms.ContainsKey("ALL"))
                    {
                        itms["ALL"].Enabled = true;
                    }
                }
               
            }
            catch (Exception ew)
            {
                // A failed lookup is only logged, so the menu still opens.
                Logs.Write(ew);
            }
        }

        /// <summary>
        /// Returns true only when today's total volume is above the five-day average. Volume text
        /// that fails to parse counts as zero, and an average of zero or less gives false.
        /// </summary>
        public bool isunusual(int tok)
        {
            double todayvol;
            double.TryParse(Symbol.Value(tok, "SYMBOL_TOTVOL"), out todayvol);
            float avgvol = GetAvgDailyVolume(tok);
            if (avgvol <= 0)
            {
                return false;
            }
            else
            {
                return (todayvol > avgvol);
            } 
        }

        private float GetAvgDailyVolume(int tok)
        {
            float avgvol5;
            // The value is turned into a string and parsed back. If parsing fails, avgvol5 stays
            // zero.
            float.TryParse(LiveScannerData.GetAvgDailyVol5(tok).ToString(), out avgvol5);
            return avgvol5;
        }


        /// <summary>
        /// This handles the Adding of derivaties
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnAddDerivaties(object sender, EventArgs e)
        {
            // The index token is looked up first so it can be handed to the symbol picker together
            // with the chosen watchlist name.
            int idxtoken = IndexTokenList.GetIdxToken(idxname);
            SelectWatchListDialog wlname = new SelectWatchListDialog(true);

            // Cancelling the watchlist choice ends the action before the symbol picker opens.
            if (wlname.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            string tempwlname = wlname.SelectedWLName;

            SymbolsSelection symsel = new SymbolsSelection(idxtoken, tempwlname);

            symsel.ShowDialog();
        }


        /// <summary>
        /// This handles the Loading of Scrips
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LoadWatchList(object sender, EventArgs e)
        {
            int marketid = SIMap.IndexMarketID(idxname);
            // The event payload is the market id, the index name and the literal "I", in that
            // order.
            string[] mktdetails = new string[]{marketid.ToString(), idxname, "I"};
            EventManager.Invoke("CHANGEWL", mktdetails);
        }

        /// <summary>
        /// This calls the chart view from the current symbol
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnChartClick(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("MAINCHART")) return;
            if (idxname == "") return;
            // The chart receives the index name in upper case.
            EventManager.Invoke("MAINCHART", new ChartSelection(idxname.ToUpper()));
        }


        /// <summary>
        /// This calls the detail view from the detail view session
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Detailquote(object sender, EventArgs e)
        {
            if (idxname == "") return;
            WorkSpace.Manager.Create("Controls", "FrmIndexDQ", idxname, WindowsBound.Get("FrmIndexDQ"));
        }


        /// <summary>
        /// This handles the Option strategy workspace
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OptionStrategy(object sender, EventArgs e)
        {
            int idxtoken = IndexTokenList.GetIdxToken(idxname);
            // The window bounds are read under the Frmpeervw key.
            WorkSpace.Manager.Create("FrmOptionStrategy", idxtoken, WindowsBound.Get("Frmpeervw"));
            // After the workspace opens, the event announces selectedToken, not the index token.
            EventManager.Invoke("SymbolViewChanged", selectedToken);
        }

        /// <summary>
        /// This handles the Index timesales
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndexTicks(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("TSSYMBOL"))
            {
                // A new time-sales view opens only while TsScripsData holds fewer entries than
                // TotalBackLogTrades. For example, with a limit of 5 and 5 entries already held,
                // the message box is shown instead.
                if (FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
                {
                    WorkSpace.Manager.Create("FrmIndexTimeSales", idxname,WindowsBound.Get("FrmIndexTimeSales"));
                }
                else
                {
                    ConfirmBox.Show("You have exceeded maximum number of Trade views");
                }
            }
        }

        /// <summary>
        /// This calls The allScrips session form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Allscrips(object sender, EventArgs e)
        {
            if (idxname == "") return;
            int indexMktmappedID = SIMap.IndexMarketID(idxname);

            if (indexMktmappedID <= 0)
            {
                ConfirmBox.Show("There is no scrips for : " + idxname);
            }

            List<int> alltokenlist = SIMap.MappedTokensList(indexMktmappedID, idxname);

            // A null mapping stops here, but an empty list still opens the form.
            if (alltokenlist == null)
            {
                return;
            }

            // The shared SList is filled before the form is created, and the update event is
            // raised afterwards with the "All-" label and the index name.
            SList.DisplayScripList(alltokenlist);
            string[] fromFrm = {"All-", idxname};

            WorkSpace.Manager.Create("Controls", "FrmScripList", (IEventSource)null, WindowsBound.Get("FrmScripList"));

            EventManager.Invoke("UpdateScripList", fromFrm);
        }

        /// <summary>
        /// This opens the one year meter view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Yrtap(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("YRMETER"))
            {
                // The arguments are the index name, "0" and selectedToken as text.
                WorkSpace.Manager.Create("Controls", "Frmyrtap", new[] { idxname, "0", selectedToken.ToString() }, WindowsBound.Get("Frmyrtap"));
            }
        }

        private void OnUnderlyingFut(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("FU")) return;

            int token = IndexTokenList.GetIdxToken(idxname);
            // The futures and options views each get the index token as text, a flag ("0" here,
            // "1" in OnUnderlyingOpt) and the index name. Each view reads its own bounds key.
            WorkSpace.Manager.Create("FrmFuture", new[] { token.ToString(), "0", idxname }, WindowsBound.Get("FrmAllMarketFUT"));
        }

        private void OnUnderlyingOpt(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("OP")) return;

            int token = IndexTokenList.GetIdxToken(idxname);
            WorkSpace.Manager.Create("FrmOption", new[] { token.ToString(), "1", idxname }, WindowsBound.Get("FrmAllMarket"));
        }
    }
}
