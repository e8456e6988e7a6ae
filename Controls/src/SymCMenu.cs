/*
 * Builds a right-click context menu for one instrument token and routes each item's click to a
 * workspace window, an application event, an order action or a web page for that token. MkMenu
 * adds most items only when FeatureMaster.AcceptedSilent passes for a feature key, gives each item
 * a Name key, and hooks menu_Opening, which enables or disables items by those keys according to
 * the token's series and market. The handlers read selectedToken when the item is clicked, so the
 * caller must set it before the menu shows. Most handlers recheck the feature with
 * FeatureMaster.Accepted and then call WorkSpace.Manager.Create with a form name, the token and
 * bounds from WindowsBound. Two static flags shared by every instance choose the double-click
 * action and whether one item opens its page or shows a not-subscribed message.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Symbols;
using Core;
using AppLogs;
using Strings;
using Anns;
using Images;
using Data;

namespace Controls
{
    /// <summary>
    /// Each instance holds one selected token and the menu it built most recently. The static flags
    /// are shared across all instances, so setting them on one instance changes the behaviour of
    /// every other.
    /// </summary>
    public class SymCMenu
    {
        /// <summary>
        /// Written only through IsReuters. NewsFromReuters reads it when clicked: true opens the
        /// built page, false shows the not-subscribed message instead.
        /// </summary>
        static bool _isReuters;
        /// <summary>
        /// Backs IsDoubleClickChart. DoubleClickEvent and DoubleClickEventIndex read it to choose
        /// between raising MAINCHART and opening a detailed-quote window.
        /// </summary>
        static bool _isChart;
        /// <summary>
        /// The token that every click handler and menu_Opening act on. It is read at click or open
        /// time, not when the menu is built, so one menu can serve many rows as long as the caller
        /// updates it before the menu opens. It defaults to 0, which menu_Opening treats as below
        /// 1000 and cancels.
        /// </summary>
        private int _seltok;
        /// <summary>
        /// Replaced on each MkMenu call; an instance keeps a reference only to the latest menu it
        /// built.
        /// </summary>
        private CCMenu _menu;

        /// <summary>
        /// Write-only; nothing in this class exposes the flag for reading except through
        /// NewsFromReuters' behaviour.
        /// </summary>
        public static bool IsReuters { set { _isReuters = value; } }

        public int selectedToken { get { return _seltok; } set { _seltok = value; } }

        public static bool IsDoubleClickChart { get { return _isChart; } set { _isChart = value; } }

        /// <summary>
        /// Each call builds a fresh CCMenu with new items and handlers bound to this instance. The
        /// ischart argument only decides whether the CHART item is added, and only when MAINCHART
        /// is also accepted. The Name given to each item is the key menu_Opening looks up with
        /// ContainsKey, so renaming a Name changes which items the opening logic can enable or
        /// disable.
        /// </summary>
        public ContextMenuStrip MkMenu(bool ischart=true)
        {
            _menu = new CCMenu();
            ToolStripMenuItem mitem;

            // Buy and sell entries appear only while the OMS login is valid at build time; their
            // handlers do not check it again on click.
            if (LoginManager.IsOMSValid) 
            {  
                mitem = new ToolStripMenuItem(Strings.Strings.Get("BUYORD")) { Name = "Buy Order" };
                mitem.Click += new EventHandler(this.BuyOrd);
                _menu.Items.Add(mitem);
            }
            if (LoginManager.IsOMSValid) 
            {  
                mitem = new ToolStripMenuItem(Strings.Strings.Get("SELLORD")) { Name = "Sell Order" };
                mitem.Click += new EventHandler(this.SellOrd);
                _menu.Items.Add(mitem);
            }
            // Separators are added without conditions, dividing order entries, symbol-related
            // windows, workspaces and news sources.
            _menu.Items.Add(new ToolStripSeparator());

            // The favourites item is gated by the HomePage feature key, not by a key matching its
            // Name ATF.
            if (FeatureMaster.AcceptedSilent("HomePage"))
            { 
                mitem = new ToolStripMenuItem(Strings.Strings.Get("ADDTOFAVOURITES")) { Name = "ATF" };
                mitem.Click += new EventHandler(this.OnAddToFavourites);
                _menu.Items.Add(mitem);
            }
            if (FeatureMaster.AcceptedSilent("ADDTOWATCHLIST"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("ADDTOWATCHLIST")) { Name = "ATW" };
                mitem.Click += new EventHandler(OnAddToWatchlist);
                _menu.Items.Add(mitem);
            }
            if (FeatureMaster.AcceptedSilent("FU"))
            { 
                mitem = new ToolStripMenuItem(Strings.Strings.Get("UNDERLYINGFUT")) { Name = "FUT" };
                mitem.Click += new EventHandler(OnUnderlyingFut);
                _menu.Items.Add(mitem);
            }
            if (FeatureMaster.AcceptedSilent("OP"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("UNDERLYINGOPT")) { Name = "OPT" };
                mitem.Click += new EventHandler(OnUnderlyingOpt);
                _menu.Items.Add(mitem);
            }

            // Always added with no feature check. menu_Opening disables it for series XX and
            // enables it for every other series.
            mitem = new ToolStripMenuItem(Strings.Strings.Get("ADDDERIVATIES")) { Name = "ADDDER" };
            mitem.Click += new EventHandler(OnAddDerivaties);
            _menu.Items.Add(mitem);

            _menu.Items.Add(new ToolStripSeparator());

            if (FeatureMaster.AcceptedSilent("OPTIONSCALC"))
            { 
                mitem = new ToolStripMenuItem(Strings.Strings.Get("OPTIONSCALC")) { Name = "OPTCALC" };
                mitem.Click += new EventHandler(OptionCalculator);
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("CONTRACTINFO"))
            { 
                // The contract-info item takes its image from the AUTOTRADING key. menu_Opening
                // enables it only for series XX on market 3.
                mitem = new ToolStripMenuItem(Strings.Strings.Get("CONTRACTINFO"),Images.Images.Get("AUTOTRADING")) { Name = "CTINFO" };
                mitem.Click += new EventHandler(ContractInfo);
                _menu.Items.Add(mitem);
            }


            if (FeatureMaster.AcceptedSilent("SECURITYINFORMATION"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("SECURITYINFORMATION")) { Name = "Security Information" };
                mitem.Click += new EventHandler(SecurityInfo);
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("DPR"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("DPR")) { Name = "DPR" };
                mitem.Click += new EventHandler(DPRInfo);
                _menu.Items.Add(mitem);
            }    
            

            if (FeatureMaster.AcceptedSilent("DETAILEDQUOTE")) 
            {  
                mitem = new ToolStripMenuItem(Strings.Strings.Get("DETAILEDVIEW"), Images.Images.Get("DETAILEDVIEW")) { Name = "DET" };
                mitem.Click += new EventHandler(this.Detailquote);
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("RSL"))
            { 
                mitem = new ToolStripMenuItem(Strings.Strings.Get("RSLM"), Images.Images.Get("TBRSLEVELS")) { Name = "RSL" };
                mitem.Click += new EventHandler(this.SymRS);
                _menu.Items.Add(mitem);
            }

            // The item displays F6 as its shortcut. Its handler opens the same FrmCTXSnapQuote
            // form that SymSnapQuote opens, but gated on the MBP feature.
            if (FeatureMaster.AcceptedSilent("MBP"))
            {   
            mitem = new ToolStripMenuItem(Strings.Strings.Get("MBP"), Images.Images.Get("MBP")) { Name = "MBP" };
            mitem.Click += new EventHandler(this.SymMBP);
            mitem.ShortcutKeys = Keys.F6;
            _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("TSSYMBOL"))
            {  
                mitem = new ToolStripMenuItem(Strings.Strings.Get("TIMESALES"), Images.Images.Get("TSSYMBOL")) { Name = "TIMESALES" };
                mitem.Click += new EventHandler(this.SymTS);
                _menu.Items.Add(mitem);
             }

            if (FeatureMaster.AcceptedSilent("TSFILTER"))
              {  
                mitem = new ToolStripMenuItem(Strings.Strings.Get("TBTSFILTER"), Images.Images.Get("TSFILTER")) { Name = "TBTSFILTER" };
                // Subscribes through a method group conversion, which has the same effect as
                // wrapping the method in new EventHandler.
                mitem.Click += this.SymTSFilter;
                _menu.Items.Add(mitem);
              }   

            if (FeatureMaster.AcceptedSilent("TSSUMMARY"))
              { 
                mitem = new ToolStripMenuItem(Strings.Strings.Get("TBTSSUMMARY"), Images.Images.Get("TSSUMMARY")) { Name = "TBTSSUMMARY" };
                mitem.Click += this.SymTSSummary;
                _menu.Items.Add(mitem);
              }

            if (FeatureMaster.AcceptedSilent("SYMBOLMOVEMENT"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("SYMBOLMOVEMENT"), Images.Images.Get("SYMBOLMOVEMENT")) { Name = "SYMBOLMOVEMENT" };
                mitem.Click += this.SymMovement;
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("ORDERCAL"))
              {  
                mitem = new ToolStripMenuItem(Strings.Strings.Get("ORDERCAL"), Images.Images.Get("ORDERCAL")) { Name = "ORDERCAL" };
                mitem.Click += this.SymOrderCalc;
                _menu.Items.Add(mitem);
              }

            // Both conditions must hold: the MAINCHART feature is accepted and the caller passed
            // ischart as true, which is the default.
            if (FeatureMaster.AcceptedSilent("MAINCHART"))
            {
                if (ischart)
                { 
                    mitem = new ToolStripMenuItem(Strings.Strings.Get("CHART"), Images.Images.Get("CHART")) { Name = "CHART" };
                    mitem.Click += new EventHandler(this.SymCharts);
                    _menu.Items.Add(mitem);
                }
            }

            if (FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("SETALERT"), Images.Images.Get("SETALERT")) { Name = "SETALERT" };
                mitem.Click += new EventHandler(this.SymAlert);
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("YRMETER"))  
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("ONEYRTAP"), Images.Images.Get("METER")) { Name = "ONEYRTAP" };
                mitem.Click += new EventHandler(this.Yrtap);
                _menu.Items.Add(mitem);
            }

            _menu.Items.Add(new ToolStripSeparator());

            // This item and the next two are also left out when the login is in safe mode.
            if (FeatureMaster.AcceptedSilent("SYMVW") && !LoginManager.IsSafeMode) 
            {      
                mitem = new ToolStripMenuItem(Strings.Strings.Get("SYMVIEW"), Images.Images.Get("SYMBOLVIEW")) { Name = "SYMVW" };
                mitem.Click += new EventHandler(Sview);
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("PEERGPVIEW") && !LoginManager.IsSafeMode) 
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("SYMBOLWORKSPACE"), Images.Images.Get("PEERVIEW")) { Name = "PEERVIEW" };
                mitem.Click += new EventHandler(Peerview);
                _menu.Items.Add(mitem);
            }
            if (FeatureMaster.AcceptedSilent("OPTIONWORKSPACE") && !LoginManager.IsSafeMode)
            {
                // The Name OPRTIONSTRATEGY is not one that menu_Opening looks up, so this item
                // keeps its default enabled state for every token.
                mitem = new ToolStripMenuItem(Strings.Strings.Get("OPTIONSTRATEGYWS"), Images.Images.Get("PEERVIEW")) { Name = "OPRTIONSTRATEGY" };
                mitem.Click += new EventHandler(OptionStrategy);
                _menu.Items.Add(mitem);
            }

            _menu.Items.Add(new ToolStripSeparator());

            if (FeatureMaster.AcceptedSilent("ANN") && !LoginManager.IsSafeMode) 
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("SYMBOLANNOUNCEMENT")) { Name = "ANNOUNCEMENTS" };
                mitem.Click += new EventHandler(OnAnnouncement);
                _menu.Items.Add(mitem);
            }

            // Added with no feature check. Its handler still returns without action when the token
            // has no scrip code.
            mitem = new ToolStripMenuItem(Strings.Strings.Get("NEWSFROMGOOGLE")) {Name = "NEWSFROMGOOGLE" };
            mitem.Click += new EventHandler(NewsFromGoogle);
            _menu.Items.Add(mitem);

            if (FeatureMaster.AcceptedSilent("REUTERSINFO"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("REUTERSINFO")) { Name = "REUTERSINFO" };
                mitem.Click += new EventHandler(NewsFromReuters);
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("FUNDAMENTALINFO"))
            {
                mitem = new ToolStripMenuItem(Strings.Strings.Get("FUNDAMENTALINFO")) { Name = "FUNDAMENTALINFO" };
                mitem.Click += new EventHandler(CompanyInfo);
                _menu.Items.Add(mitem);
            }

            if (FeatureMaster.AcceptedSilent("DJNEWS") && !LoginManager.IsSafeMode) 
            { 
                mitem = new ToolStripMenuItem(Strings.Strings.Get("NEWSFROMDOWJONES")) {Name = "NEWSFROMDOWJONES" };
                mitem.Click += new EventHandler(NewsFromDowJones);
                _menu.Items.Add(mitem);
            }

            // Attached once per built menu. It runs every time the menu is about to show, so
            // enabled states follow the token current at that moment.
            _menu.Opening += menu_Opening;

            return _menu;
        }

        /// <summary>
        /// Opens FrmCTXDprval for the token. There is no click-time feature recheck; the item
        /// exists only if DPR was accepted when the menu was built.
        /// </summary>
        void DPRInfo(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmCTXDprval", selectedToken, WindowsBound.Get("FrmCTXDprval"));
        }

        /// <summary>
        /// Sets enabled states right before the menu shows. sender is cast to CCMenu, so this
        /// handler fits only menus built by MkMenu. Any exception is logged and swallowed, and the
        /// menu then opens with whatever states were set before the failure.
        /// </summary>
        void menu_Opening(object sender, CancelEventArgs e)
        {
            try
            {
                // A token below 1000 cancels the opening, so no menu appears. For example, the
                // default selectedToken of 0 is cancelled here.
                if (selectedToken < 1000)
                {
                    e.Cancel = true;
                    return;
                }
                string series = Data.Symbol.Value(selectedToken, "Series");
                string symbol = Symbols.Symbols.Ticker(selectedToken);
                
                int market = Symbols.Symbols.MarketID(selectedToken);
                int scrip;
                // TryParse leaves scrip at 0 when the returned code is empty or not numeric, so no
                // exception comes from this step.
                int.TryParse(Symbols.Symbols.BSEScripCode(market,symbol), out scrip);

                ToolStripItemCollection col = ((CCMenu)sender).Items;
                // Enabled states persist between openings. Items not named in the XX branch, such
                // as FUT, OPT and CHART, keep the state set by the previous opening. For example,
                // after a non-XX token enabled them, they stay enabled for an XX token.
                if (series == "XX")
                {
                    if (col.ContainsKey("ADDDER"))
                    {
                        col["ADDDER"].Enabled = false;
                    }
                    if (col.ContainsKey("OPTCALC"))
                    {
                        col["OPTCALC"].Enabled = true;
                    }
                    if (col.ContainsKey("ONEYRTAP"))
                        col["ONEYRTAP"].Enabled = false;
                    // For series XX, contract info is enabled only when the market ID is 3; any
                    // other market disables it.
                    if (market == 3)
                    {
                        if (col.ContainsKey("CTINFO"))
                            col["CTINFO"].Enabled = true;
                    }
                    else
                    {
                        if (col.ContainsKey("CTINFO"))
                            col["CTINFO"].Enabled = false;
                    }
                    if (col.ContainsKey("SYMVW"))
                        col["SYMVW"].Enabled = false;
                }
                else
                {
                    // Every series other than XX re-enables the listed items, restoring any that
                    // an earlier XX opening disabled. CTINFO and OPTCALC are switched off here.
                    if (col.ContainsKey("ONEYRTAP"))
                        col["ONEYRTAP"].Enabled = true;
                    if (col.ContainsKey("CTINFO"))
                        col["CTINFO"].Enabled = false;
                    if (col.ContainsKey("FUT"))
                        col["FUT"].Enabled = true;
                    if (col.ContainsKey("PEERVIEW"))
                        col["PEERVIEW"].Enabled = true;
                    if (col.ContainsKey("ADDDER"))
                        col["ADDDER"].Enabled = true;
                    if (col.ContainsKey("OPT"))
                        col["OPT"].Enabled = true;
                    if (col.ContainsKey("OPTCALC"))
                        col["OPTCALC"].Enabled = false;
                    if (col.ContainsKey("SETALERT"))
                        col["SETALERT"].Enabled = true;
                    if (col.ContainsKey("CHART"))
                        col["CHART"].Enabled = true;
                    if (col.ContainsKey("SNAPQUOTE"))
                        col["SNAPQUOTE"].Enabled = true;
                    if (col.ContainsKey("ORDERCAL"))
                        col["ORDERCAL"].Enabled = true;
                    if (col.ContainsKey("SYMBOLMOVEMENT"))
                        col["SYMBOLMOVEMENT"].Enabled = true;
                    if (col.ContainsKey("TBTSSUMMARY"))
                        col["TBTSSUMMARY"].Enabled = true;
                    if (col.ContainsKey("TBTSFILTER"))
                        col["TBTSFILTER"].Enabled = true;
                    if (col.ContainsKey("TIMESALES"))
                        col["TIMESALES"].Enabled = true;
                    if (col.ContainsKey("MBP"))
                        col["MBP"].Enabled = true;
                    if (col.ContainsKey("RSL"))
                        col["RSL"].Enabled = true;
                    if (col.ContainsKey("SYMVW"))
                        col["SYMVW"].Enabled = true;
                }
                // Runs for every series. The announcements item is enabled only when the token has
                // announcements.
                if (col.ContainsKey("ANNOUNCEMENTS"))
                {
                    col["ANNOUNCEMENTS"].Enabled = Announcements.IsAnnouncement(selectedToken);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
       
        /// <summary>
        /// Shows the watchlist picker. On OK with a non-empty name, passes a one-element token list
        /// and that name to a new SymbolsSelection, which is not kept. Cancel or an empty name does
        /// nothing.
        /// </summary>
        void OnAddToWatchlist(object sender, EventArgs e)
        {
            SelectWatchListDialog watchListDialog = new SelectWatchListDialog(true, true);
            if (watchListDialog.ShowDialog() == DialogResult.OK)
            {
                string selectedWl = watchListDialog.SelectedWLName;
                if (string.IsNullOrEmpty(selectedWl)) return;
                new SymbolsSelection(new System.Collections.Generic.List<int> { selectedToken }, selectedWl, true);
            }
        }

        void OnAddToFavourites(object sender, EventArgs e)
        {
            // Passes the token as a string rather than an int, unlike most other Create calls
            // here.
            WorkSpace.Manager.Create("SelectFavScrips", selectedToken.ToString(), WindowsBound.Get("SelectFavScrips"));
        }

        void OnAddDerivaties(object sender, EventArgs e)
        {
            // The token is copied before the modal dialog, so the selection uses the value as it
            // was on click even if selectedToken changes while the dialog is open.
            SelectWatchListDialog watchListDialog = new SelectWatchListDialog(true);
            int tkn = selectedToken;
            if (watchListDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen watchlist name is passed without an empty check, and the selection
                // window is shown modally.
                SymbolsSelection symsel = new SymbolsSelection(tkn, watchListDialog.SelectedWLName);
                symsel.ShowDialog();
            }
        }

        void OnAnnouncement(object sender, EventArgs e)
        {
            // Uses the non-silent Accepted check at click time, then creates the window before
            // raising UpdateSymAnn with the same token.
            if (FeatureMaster.Accepted("ANN"))
            {
                WorkSpace.Manager.Create("FrmAnnouncements", selectedToken, WindowsBound.Get("FrmAnnouncements"));
                EventManager.Invoke("UpdateSymAnn", selectedToken);
            }
        }

        void CompanyInfo(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("FUNDAMENTALINFO"))
            {
                // Uses the Create overload that takes "Controls" as an extra first argument.
                WorkSpace.Manager.Create("Controls", "FrmFundamentalInfo", selectedToken, WindowsBound.Get("FrmFundamentalInfo"));
            }
        }

        void NewsFromDowJones(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("DJNEWS"))
                return;
                // Creates the news window and then raises UpdateDJSymNews with the token, in that
                // order.
                WorkSpace.Manager.Create("DJNews", "FrmSymNews", selectedToken, WindowsBound.Get("FrmSymNews"));
                EventManager.Invoke("UpdateDJSymNews", selectedToken);
        }

        void OptionCalculator(object sender, EventArgs e)
        {
            // Rechecks the feature on click and returns quietly if it is not accepted.
            if (!FeatureMaster.Accepted("OPTIONSCALC"))
                return;
            WorkSpace.Manager.Create("FrmOptionsCalculator", selectedToken, WindowsBound.Get("FrmOptionsCalculator"));
        }

        void OnUnderlyingFut(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("FU"))
                return;
            string symbol = Symbols.Symbols.Ticker(selectedToken);
            // Passes the token, "0" and the ticker as a string array, with bounds from the
            // FrmAllMarketFUT key. The options handler below passes "1" instead.
            WorkSpace.Manager.Create("FrmFuture", new string[] { selectedToken.ToString(), "0", symbol }, WindowsBound.Get("FrmAllMarketFUT"));
        }

        void OnUnderlyingOpt(object sender, EventArgs e)
        {
            if (!FeatureMaster.Accepted("OP"))
                return;
            string symbol = Symbols.Symbols.Ticker(selectedToken);
            // Same shape as OnUnderlyingFut, but with "1" as the middle element and bounds from
            // the FrmAllMarket key.
            WorkSpace.Manager.Create("FrmOption", new string[] { selectedToken.ToString(), "1", symbol }, WindowsBound.Get("FrmAllMarket"));
        }


        /// <summary>
        /// Builds a web address from the token's market. For market 2 it uses the scrip code and
        /// returns silently if there is none; any other market puts the ticker in the query. The
        /// address is opened with Process.Start. A failure is logged, and the ANNARCHIVE feature
        /// count is written only when the start does not throw.
        /// </summary>
        void OnAnnouncementArchive(object sender, EventArgs e)
        {
            string symbol = Symbols.Symbols.Ticker(selectedToken);
            string atype;
            int exg = Symbols.Symbols.MarketID(selectedToken);
            if (exg == 2)
            {
                string scripCode = Symbols.Symbols.BSEScripCode(exg, symbol);
                if (string.IsNullOrEmpty(scripCode)) return;
                atype = "http://www.bseindia.com/corporates/ann.aspx?curpg=1&annflag=1&dt=&dur=A&dtto=&cat=&scrip=" + scripCode;
            }
            else
            {
                atype = "http://www.nseindia.com/corporates/corporateHome.html?id=eqCorpAnnouncements&radio_btn=company&param=" + symbol;
            }
            try
            {
                Process.Start(atype);
                Logs.WriteFeatureCount("ANNARCHIVE");
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Follows the same pattern as OnAnnouncementArchive: a scrip code for market 2, with a
        /// silent return if it is missing, or the ticker otherwise. It writes the CAHISTORY count
        /// only after a start that does not throw.
        /// </summary>
        void OnCAHistory(object sender, EventArgs e)
        {
            string symbol = Symbols.Symbols.Ticker(selectedToken);
            string atype;
            int exg = Symbols.Symbols.MarketID(selectedToken);
            if (exg == 2)
            {
                string scripCode = Symbols.Symbols.BSEScripCode(exg, symbol);
                if (string.IsNullOrEmpty(scripCode)) return;
                atype = "http://www.bseindia.com/corporates/ScripWiseCorpAction.aspx?scrip_cd=" + scripCode;
            }
            else
            {
                atype = "http://www.nseindia.com/corporates/corporateHome.html?id=eqCorpActions&radio_btn=company&param=" + symbol;
            }
            try
            {
                Process.Start(atype);
                Logs.WriteFeatureCount("CAHISTORY");
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }


        /// <summary>
        /// Looks up the scrip code for the token's own market whatever that market is. If the
        /// lookup returns null or empty, the method returns without opening anything or writing the
        /// count.
        /// </summary>
        void NewsFromGoogle(object sender, EventArgs e)
        {
            string Symbolname = Symbols.Symbols.Ticker(selectedToken);
            string sct = Symbols.Symbols.BSEScripCode(Symbols.Symbols.MarketID(selectedToken), Symbolname);
            if (string.IsNullOrEmpty(sct)) return;
            string g = "http://www.google.com/finance?morenews=10&rating=1&q=BOM:" + sct;
            try
            {
                Process.Start(g);
                Logs.WriteFeatureCount("NEWSFROMGOOGLE");
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Both branches build the page address from the code ReusterCode returns for the market
        /// and ticker.
        /// </summary>
        void NewsFromReuters(object sender, EventArgs e)
        {
            string Symbolname = Symbols.Symbols.Ticker(selectedToken);
            int market = Symbols.Symbols.MarketID(selectedToken);
            string symbolorg, rn3;
            if (market == 2)
            {
                symbolorg = Symbols.Symbols.ReusterCode(market, Symbolname);
                rn3 = "http://www.reuters.com/finance/stocks/financialHighlights?rpc=66&symbol=" + symbolorg;
            }
            else 
            { 
                symbolorg = Symbols.Symbols.ReusterCode(market, Symbolname);
                rn3 = "http://www.reuters.com/finance/stocks/financialHighlights?rpc=66&symbol=" + symbolorg;
            }
            try
            {
                // The REUTERSINFO feature count is written whether the page opened or the
                // not-subscribed message was shown. Only an exception from either call skips it.
                if (_isReuters) Process.Start(rn3);
                else Core.ConfirmBox.Show("You have not Subscribed to Financial Highlights", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Information);
                Logs.WriteFeatureCount("REUTERSINFO");
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        void SymAlert(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("ALERTSMANAGER"))
                WorkSpace.Manager.Create("FrmAlert", selectedToken, WindowsBound.Get("FrmAlert"));
        }

        void SymCharts(object sender, EventArgs e)
        {
            // Copies the token before the feature check, then raises MAINCHART with a
            // ChartSelection built from that copy.
            int tmp = selectedToken;
            if (FeatureMaster.Accepted("MAINCHART"))
                EventManager.Invoke("MAINCHART", new ChartSelection(tmp));
        }

        void SymSnapQuote(object sender, EventArgs e)
        {
            // Gated on the SNAPQUOTE feature; it opens the same form that SymMBP opens.
            if (FeatureMaster.Accepted("SNAPQUOTE"))
                WorkSpace.Manager.Create("FrmCTXSnapQuote", selectedToken, WindowsBound.Get("FrmCTXSnapQuote"));
        }

        void SymOrderCalc(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("ORDERCAL"))
                WorkSpace.Manager.Create("FrmCTXOrderCalculator", selectedToken, WindowsBound.Get("FrmCTXOrderCalculator"));
        }

        void SymMovement(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("SYMBOLMOVEMENT"))
                WorkSpace.Manager.Create("FrmSymlMovement", selectedToken, WindowsBound.Get("FrmSymlMovement"));
        }

        void SymTSSummary(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("TSSUMMARY"))
                WorkSpace.Manager.Create("FrmCTXTSSummary", selectedToken, WindowsBound.Get("FrmCTXTSSummary"));
        }

        void SymTSFilter(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("TSFILTER"))
                WorkSpace.Manager.Create("FrmCTXTSFilter", selectedToken, WindowsBound.Get("FrmCTXTSFilter"));
        }

        void SymTS(object sender, EventArgs e)
        {
            // Opens only when the feature is accepted and the open trade views number fewer than
            // the limit. For example, with a limit of 5: a count of 4 opens the window, while a
            // count of 5 shows the limit message. If the feature is refused while under the limit,
            // nothing further happens.
            if (FeatureMaster.Accepted("TSSYMBOL") && FeatureMaster.TsScripsData.Count < FeatureMaster.TotalBackLogTrades)
                WorkSpace.Manager.Create("FrmSymTS", selectedToken, WindowsBound.Get("FrmSymTS"));
            else if (FeatureMaster.TsScripsData.Count >= FeatureMaster.TotalBackLogTrades)
                ConfirmBox.Show("You have exceeded maximum number of Trade views");
        }
        /// <summary>
        /// Opens FrmCTXSnapQuote under the MBP feature, with bounds from the FrmCTXSnapQuote key.
        /// </summary>
        void SymMBP(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("MBP"))
                WorkSpace.Manager.Create("FrmCTXSnapQuote", selectedToken, WindowsBound.Get("FrmCTXSnapQuote"));
        }

        void Detailquote(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("DETAILEDQUOTE"))
                WorkSpace.Manager.Create("FrmCTXDetailedView", selectedToken, WindowsBound.Get("FrmCTXDetailedView"));
        }

        void ContractInfo(object sender, EventArgs e)
        {
            // Opens FrmCTXContractInfo using bounds looked up under the FrmCTXDetailedView key.
            if (FeatureMaster.Accepted("CONTRACTINFO"))
                WorkSpace.Manager.Create("FrmCTXContractInfo", selectedToken, WindowsBound.Get("FrmCTXDetailedView"));
        }

        void SymRS(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("RSL"))
                WorkSpace.Manager.Create("FrmSymRS", selectedToken, WindowsBound.Get("FrmSymRS"));
        }

        void Yrtap(object sender, EventArgs e)
        {
            // Uses the "Controls" overload with a string array of the token and "1".
            if (FeatureMaster.Accepted("YRMETER"))
                WorkSpace.Manager.Create("Controls", "Frmyrtap", new string[] { selectedToken.ToString(), "1" }, WindowsBound.Get("Frmyrtap"));
        }

        void Sview(object sender, System.EventArgs e)
        {
            if (FeatureMaster.Accepted("SYMVW"))
            {
                // After creating the window, raises SymbolViewChanged with the token. Peerview and
                // OptionStrategy raise the same event.
                WorkSpace.Manager.Create("Frmsymview", selectedToken, WindowsBound.Get("Frmsymview"));
                EventManager.Invoke("SymbolViewChanged", selectedToken);
            }
        }

        void Peerview(object sender, EventArgs e)
        {
            if (FeatureMaster.Accepted("PEERGPVIEW"))
            {
                WorkSpace.Manager.Create("Frmpeervw", selectedToken, WindowsBound.Get("Frmpeervw"));
                EventManager.Invoke("SymbolViewChanged", selectedToken);
            }
        }

        /// <summary>
        /// There is no click-time feature recheck here; the item exists only when OPTIONWORKSPACE
        /// passed at build time and safe mode was off. Bounds come from the Frmpeervw key.
        /// </summary>
        void OptionStrategy(object sender, EventArgs e)
        {
            WorkSpace.Manager.Create("FrmOptionStrategy", selectedToken, WindowsBound.Get("Frmpeervw"));
            EventManager.Invoke("SymbolViewChanged", selectedToken);
        }

        /// <summary>
        /// Takes the token as an argument instead of using selectedToken, so callers can use it
        /// without building or opening a menu. The static IsDoubleClickChart flag decides the
        /// action for every instance.
        /// </summary>
        public void DoubleClickEvent(int tk)
        {
            if (IsDoubleClickChart)
            {
                if (FeatureMaster.Accepted("MAINCHART"))
                {
                    EventManager.Invoke("MAINCHART", new ChartSelection(tk));
                }
            }
            else
            {
                if (FeatureMaster.Accepted("DETAILEDQUOTE"))
                    WorkSpace.Manager.Create("FrmCTXDetailedView", tk, WindowsBound.Get("FrmCTXDetailedView"));
            }
        }
        /// <summary>
        /// The index counterpart of DoubleClickEvent: ChartSelection is built from the index name,
        /// and the detailed view is FrmIndexDQ, opened through the "Controls" overload.
        /// </summary>
        public void DoubleClickEventIndex(string idxname)
        {
            if (IsDoubleClickChart)
            {
                if (FeatureMaster.Accepted("MAINCHART"))
                {
                    EventManager.Invoke("MAINCHART", new ChartSelection(idxname));
                }
            }
            else
            {
                if (FeatureMaster.Accepted("DETAILEDQUOTE"))
                    WorkSpace.Manager.Create("Controls", "FrmIndexDQ", idxname, WindowsBound.Get("FrmIndexDQ"));
            }
        }

        /// <summary>
        /// Hands the token to TradeFactory. The OMS login is not rechecked here; the item exists
        /// only if it was valid when the menu was built.
        /// </summary>
        void BuyOrd(object sender, EventArgs e)
        {
            TradeFactory.BuyOrder(selectedToken);
        }
        void SellOrd(object sender, EventArgs e)
        {
            TradeFactory.SellOrder(selectedToken);
        }
        /// <summary>
        /// Delegates to TradeFactory with the token; there is no feature check in this method.
        /// </summary>
        void SecurityInfo(object sender, EventArgs e)
        {
            TradeFactory.SecurityInfo(selectedToken);
        }

    }
}
