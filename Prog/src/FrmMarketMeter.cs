/*
 * Shows a chosen list of symbols in marketMeterCtrl as named elements, each carrying one value for
 * a chosen measure, and refreshes those values on a timer. The market combo picks an exchange or
 * the trailing watchlist entry. Its handler fills cbIndex with indices and sectors through
 * BuildIndexDict, or with watchlists, and picking an item there runs ProcessData and LoadTokenList
 * to copy that list's tokens into idxTokens. cbType then picks a comboitems measure:
 * cbType_SelectedIndexChanged rebuilds the elements, while UpdateSymbol, run from timer1_Tick,
 * only updates elements already added under the same ElementName. With on-demand subscription the
 * last loaded tokens are kept in _oldTokens and released when the list changes or the form closes,
 * and window bounds and combo selections are stored on close and restored in OnLoad.
 */
using AppLogs;
using Core;
using Data;
using ExData;
using Prog.Properties;
using Strings;
using Symbols;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WL;

namespace Prog
{
    public partial class FrmMarketMeter : WSForm
    {
        /// <summary>
        /// Each member's position is its cbType index: SetText and both switch statements turn an
        /// index back into a member with Enum.Parse on the number's string, so index 1 gives
        /// SYMBOL_TPRICE. The member names also serve as the Strings keys for the combo captions
        /// and as the case labels, so reordering or renaming members changes which measure an index
        /// picks.
        /// </summary>
        private enum comboitems
        {
            MKT_CHGPERC,
            SYMBOL_TPRICE,
            SYM_PERATIO,
            SYM_MARKETCAPCr,
            ONE_YER_RET,
            YER_TODATE_RET,
            SYM_RANGE,
            SYM_RANGEPERC,
            SYMBOL_TOTVOLLK,
            SYMBOL_TOTVALCR
        }

        /// <summary>
        /// Win32 key-up message id, compared in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Static, so it is shared by every instance of this form: it is false until the first
        /// index selection has run, and that first selection skips the cbType rebuild. After that,
        /// every index selection in any instance rebuilds at once.
        /// </summary>
        private static bool indexFlag = false;
        /// <summary>
        /// Tokens of the currently loaded list. The field is readonly, so LoadTokenList clears and
        /// refills this one list in place rather than replacing it.
        /// </summary>
        private readonly List<int> idxTokens = new List<int>();
        /// <summary>
        /// Holds 'i' while cbIndex lists an exchange's indices and sectors and 'w' while it lists
        /// watchlists; ProcessData picks its token source from this.
        /// </summary>
        private char listType = 'i';
        /// <summary>
        /// Market id of the selected exchange, read by BuildIndexDict and ProcessData; the
        /// market-cap build case also overwrites it for each token.
        /// </summary>
        private int mid;
        /// <summary>
        /// Both start at -1, so the first successful selection always counts as a change of index
        /// and exchange for on-demand subscription.
        /// </summary>
        private int oldselInd = -1;
        private int oldselXch = -1;
        private int selInd = 0;
        private string selIndName = "";
        /// <summary>
        /// cbType index last chosen; UpdateSymbol maps it to a comboitems member on every tick.
        /// </summary>
        private int selTypeIndex;
        private int selXch = 0;
        private string selXchName = "";
        /// <summary>
        /// Static list of the on-demand tokens last subscribed, released when a different list is
        /// chosen or the form closes.
        /// </summary>
        private static List<int> _oldTokens;

        public FrmMarketMeter()
        {
            InitializeComponent();
            // Because the field is static, this also drops whatever list an earlier instance held.
            _oldTokens = new List<int>();
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Every key message is still passed on to the base handling after the Escape check, so
            // keys keep reaching the focused control.
            if (m.Msg == WM_KEYUP)
            {
                // Releasing Escape closes the window.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            return base.ProcessKeyPreview(ref m);
        }

        public override bool Accept(object args)
        {
            // Accepts any argument offered.
            return true;
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Runs from base.OnLoad inside the OnLoad override, so the combos are filled and the
            // default exchange is chosen before OnLoad applies the stored selection.
            SetText();
            SelectDefaultExchange();

            // Records one use of this feature each time the form loads.
            AppLogs.Logs.WriteFeatureCount("MKTMETER");
        }

        protected override void SetText()
        {
            // Returns at once if the designer controls have not yet been created, so nothing below
            // runs against null controls.
            if (sortToolStripSplitButton == null) return;

            Text = Strings.Strings.Get("MKTMETER");
            sortToolStripSplitButton.Text = Strings.Strings.Get("SORT");
            sortAscendingToolStripMenuItem.Text = Strings.Strings.Get("ASCENDING");
            sortDecendingToolStripMenuItem.Text = Strings.Strings.Get("DESCENDING");
            FlowToolStripSplitButton.Text = Strings.Strings.Get("FLOWDIRECTION");
            leftToRightToolStripMenuItem.Text = Strings.Strings.Get("LEFTTORIGHT");
            topDownToolStripMenuItem.Text = Strings.Strings.Get("TOPDOWN");
            rightToLeftToolStripMenuItem.Text = Strings.Strings.Get("RIGHTTOLEFT");
            bottomUpToolStripMenuItem.Text = Strings.Strings.Get("BOTTOMUP");

            // Market items follow broker order, so item i matches UC.GetBrokerMktID(i). The
            // watchlist entry is added last, at index GetBrokerMktCount(), and
            // cbMarket_SelectedIndexChanged uses that position to tell it apart from the
            // exchanges.
            cbMarket.Items.Clear();
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
                cbMarket.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));

            cbMarket.Items.Add(Strings.Strings.Get("WATCHLIST"));

            cbType.Items.Clear();
            // Adds one type item per comboitems member, in declared order, with a caption looked
            // up by member name; for example i = 0 parses to MKT_CHGPERC.
            for (var i = 0; i < Enum.GetNames(typeof (comboitems)).Length; i++)
            {
                string val = Enum.Parse(typeof (comboitems), i.ToString()).ToString();
                cbType.Items.Add(Strings.Strings.Get(val));
            }
        }

        private void SaveControls()
        {
            // Stores market, index and type captions joined by commas under MarketMeter; nothing
            // is written unless all three combos have a selection.
            if (cbMarket.SelectedItem != null && cbIndex.SelectedItem != null && cbType.SelectedItem != null)
                Store.Insert("MarketMeter", cbMarket.SelectedItem + "," + cbIndex.SelectedItem + "," + cbType.SelectedItem);
        }

        private void SetControls()
        {
            // Reads back the MarketMeter value. Fewer than two non-empty parts leaves the combos
            // untouched, and the type part is never applied. An item caption that contains a comma
            // splits into extra parts and shifts those after it.
            string msa = Store.Get("MarketMeter");
            if (String.IsNullOrEmpty(msa)) return;

            string[] vals = msa.Split(new[] { ","},StringSplitOptions.RemoveEmptyEntries);
            if (vals.Length < 2) return;

            // The market is set first because its change handler rebuilds cbIndex; the index is
            // then applied only if the rebuilt list contains it.
            cbMarket.SelectedItem = vals[0];
            if (cbIndex.Items.Contains(vals[1]))
                cbIndex.SelectedItem = vals[1];
        }

        private void SelectDefaultExchange()
        {
            // Selects the login's default exchange index only when the combo has more items than
            // that index; otherwise the current selection is left alone.
            if (cbMarket.Items.Count > LoginManager.SetDefaultExchangeID)
                cbMarket.SelectedIndex = LoginManager.SetDefaultExchangeID;
        }

        private void cbMarket_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the meter, records the new exchange and reloads cbIndex. Setting
            // cbIndex.SelectedIndex fires cbIndex_SelectedIndexChanged, which loads the tokens,
            // and setting cbType.SelectedIndex to 0 at the end fires cbType_SelectedIndexChanged,
            // which builds the elements.
            marketMeterCtrl.Clear();
            selXch = cbMarket.SelectedIndex;
            selXchName = cbMarket.SelectedItem.ToString();

            //Watchlist
            if (cbIndex != null && LoginManager.Entitlement <= FeatureMaster.UserDiamond)
            {
                // For entitlements at or below UserDiamond the exchange path is never taken: the
                // market combo is disabled and reduced to a single Watchlist item, and cbIndex
                // gets the watchlists with the first one and the first type selected. With no
                // watchlists, only listType changes before returning.
                cbMarket.Enabled = false;
                listType = 'w';
                string[] watchlist = WL.WList.GetWL();
                if (watchlist != null && watchlist.Length > 0)
                {
                    cbIndex.Items.AddRange(watchlist);
                    cbMarket.Items.Clear();
                    cbMarket.Items.Add("Watchlist");
                    cbIndex.SelectedIndex = 0;
                    if (cbType != null && cbType.Items.Count > 0)
                        cbType.SelectedIndex = 0;
                }
                return;
            }

            // Indices below the broker market count are exchanges; the trailing watchlist item is
            // handled by the next block.
            if (selXch < UC.GetBrokerMktCount())
            {
                mid = UC.GetBrokerMktID(selXch);
                // cbIndex is emptied before the subscription check, so an unsubscribed market
                // leaves it empty unless reselecting the default exchange fires this handler
                // again.
                if (cbIndex != null)
                    cbIndex.Items.Clear();

                // Checking whether market is subscribed; display message if not
                if (!UC.IsActiveMarket(mid))
                {
                    // The user is told the market is not subscribed, the meter stays empty and the
                    // default exchange is selected again.
                    ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + selXchName + " " + Strings.Strings.Get("XCH"));
                    marketMeterCtrl.Clear();
                    SelectDefaultExchange();
                    return;
                }

                cbMarket.Enabled = true;

                //Indicies
                listType = 'i';

                // BuildIndexDict fills cbIndex, and its default selection loads the tokens through
                // cbIndex_SelectedIndexChanged.
                BuildIndexDict();
            }

            //Watchlist
            if (cbIndex != null && selXch >= UC.GetBrokerMktCount())
            {
                // This is the watchlist entry: cbIndex lists the saved watchlists, and selecting
                // the first one loads its tokens.
                listType = 'w';
                cbIndex.Items.Clear();
                cbIndex.Items.AddRange(WList.GetWL());
                if (cbIndex.Items.Count > 0)
                    cbIndex.SelectedIndex = 0;
            }

            // Selecting the first type, MKT_CHGPERC, builds the elements for the tokens just
            // loaded.
            if (cbType != null && cbType.Items.Count > 0)
                cbType.SelectedIndex = 0;
        }

        private void BuildIndexDict()
        {
            // Fills cbIndex for the market in mid with index names, then a separator line, then
            // sorted sector names. A name is listed only when its mapped token list exists and
            // holds no more than FeatureMaster.TotalSymbol tokens; with a limit of 50, an index of
            // 30 tokens is listed and one of 200 is left out.
            if (cbIndex == null)
                return;
            
            cbIndex.Items.Clear();

            // Index names come from the "M" mapping and sector names from the "SR" mapping of the
            // same market.
            string[] idxList = SIMap.Indices(mid, "M");
            string[] sectList = SIMap.Indices(mid, "SR");

            if (idxList != null && idxList.Length > 0)
            {
                foreach (string idx in idxList)
                {
                    List<int> tokenList = SIMap.MappedTokensList(mid, idx);
                    if (tokenList != null && tokenList.Count <= FeatureMaster.TotalSymbol)
                    {
                        cbIndex.Items.Add(idx);
                    }
                }

                // The Underlying FnO Scrips entry is offered only when the market has indices and
                // its cash-in-FO list is within the same limit; ProcessData maps this name back to
                // Symbols.CashInFO.
                List<int> fno17 = Symbols.Symbols.CashInFO(mid);

                if (fno17 != null && fno17.Count <= FeatureMaster.TotalSymbol)
                    cbIndex.Items.Add("Underlying FnO Scrips");
            }

            if (sectList != null && sectList.Length > 0)
            {
                // Only the sector names are sorted; index names keep the order SIMap returns.
                Array.Sort(sectList);

                // The separator goes in only when more than one item is already present.
                // cbIndex_SelectedIndexChanged moves off it to the item above whenever it is
                // picked.
                if (cbIndex.Items.Count > 1)
                    cbIndex.Items.Add("__________________________");

                foreach (string sect in sectList)
                {
                    List<int> tokenList = SIMap.MappedTokensList(mid, sect);
                    if (tokenList != null && tokenList.Count <= FeatureMaster.TotalSymbol)
                    {
                        cbIndex.Items.Add(sect);
                    }
                }
            }

            if (cbIndex.Items.Count > 0)
            {
                // Default selection by market id: for 1, the Underlying FnO Scrips entry if
                // present and the first item otherwise; for 2, the SENSEX item, where IndexOf
                // gives -1 and so no selection if it is absent; the first item for any other id.
                // Setting the index fires cbIndex_SelectedIndexChanged.
                switch (mid)
                {
                    case 1:
                        cbIndex.SelectedIndex = cbIndex.Items.Contains("Underlying FnO Scrips") ? cbIndex.Items.IndexOf("Underlying FnO Scrips") : 0;
                        break;

                    case 2:
                        cbIndex.SelectedIndex = cbIndex.Items.IndexOf("SENSEX");
                        break;

                    default:
                        cbIndex.SelectedIndex = 0;
                        break;
                }   
            }
        }

        private void cbIndex_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the tokens of the chosen list, then rebuilds the elements for the current
            // type. oldselInd and oldselXch advance only when loading succeeds, so a failed load
            // is compared later against the last good selection.
            marketMeterCtrl.Clear();
            selInd = cbIndex.SelectedIndex;
            selIndName = cbIndex.SelectedItem.ToString();

            // The on-demand tokens of the previous selection are released only when the index
            // position or the exchange has actually changed and something was subscribed.
            if (LoginManager.IsOnDemandSubscribe && (oldselInd != selInd || oldselXch != selXch) && _oldTokens.Count > 0)
                BList.RemoveTradeFnOToken(_oldTokens);

            // The new list is subscribed on demand only when loading succeeded and the selection
            // differs from the last good one.
            if (ProcessData())
            {
                if (LoginManager.IsOnDemandSubscribe && (oldselInd != selInd || oldselXch != selXch))
                {
                    DataParseSnap.AddOnDemandFnOTokens(idxTokens);
                    // _oldTokens now refers to the same list object as idxTokens, so later refills
                    // of idxTokens show through it.
                    _oldTokens = idxTokens;
                }
                oldselXch = selXch;
                oldselInd = selInd;
            }
            // Blocks the thread running this handler for one second before the elements are
            // rebuilt.
            Thread.Sleep(1000);

            // The very first index selection skips this rebuild; on that path
            // cbMarket_SelectedIndexChanged still builds the elements through its cbType
            // selection.
            if (indexFlag)
                cbType_SelectedIndexChanged(cbIndex, e);

            indexFlag = true;

            // Picking the separator line moves the selection to the item above, which re-enters
            // this handler for that item.
            if(selIndName.StartsWith("____"))
                cbIndex.SelectedIndex = selInd - 1;
        }

        private bool ProcessData()
        {
            // Returns true when idxTokens now holds the chosen list. Any exception from the
            // lookups is logged and reported as false, leaving idxTokens as it was.
            bool retVal;
                try
                {
                    if (listType == 'w')
                    {
                        // Watchlists are looked up by their displayed name.
                        var t = WList.GetWLItems(selIndName);
                        retVal = LoadTokenList(t);
                    }
                    else
                    {
                        List<int> t = SIMap.MappedTokensList(mid, selIndName);
                        // This entry has no mapping of its own; it takes the market's cash-in-FO
                        // tokens instead.
                        if (selIndName == "Underlying FnO Scrips")
                            t = Symbols.Symbols.CashInFO(mid);

                        retVal = LoadTokenList(t);
                    }
                }
                catch (Exception ex)
                {
                    AppLogs.Logs.Write(ex);
                    retVal = false;
                }

            return retVal;
        }

        private bool LoadTokenList(List<int> t)
        {
            // Copies t into idxTokens. A null list leaves idxTokens empty and returns false, with
            // no message shown.
            if (t == null)
            {
                idxTokens.Clear();
                return false;
            }

            // With a limit of 50, a list of 51 tokens is refused and one of 50 accepted. A refused
            // list on the same exchange reselects the previous index, which fires
            // cbIndex_SelectedIndexChanged again.
            if (t.Count > FeatureMaster.TotalSymbol)
            {
                ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
                idxTokens.Clear();
                if (selXch == oldselXch)
                    cbIndex.SelectedIndex = oldselInd;
                return false;
            }
            idxTokens.Clear();
            foreach (int tkn in t)
            {
                idxTokens.Add(tkn);
            }
            return true;
        }


        private void cbType_SelectedIndexChanged(Object sender, EventArgs e)
        {
            // Rebuilds the meter for the chosen measure. Each case clears the control, sets the
            // value suffix and decimal flag where it needs them, computes one float per token,
            // adds an element only when that value is nonzero, then redraws. Exceptions from any
            // case are logged rather than thrown.
            if (cbIndex == null || marketMeterCtrl == null)
                return;

            try
            {
                // Nothing is built while cbIndex has no items.
                if (cbIndex.Items.Count <= 0)
                    return;

                marketMeterCtrl.Clear();

                selTypeIndex = cbType.SelectedIndex;
                
                if (idxTokens == null)
                {
                    marketMeterCtrl.Clear();
                    
                    marketMeterCtrl.Suffix = "%";
                    marketMeterCtrl.FlagDecimal = false;
                    return;
                }

                const string index = "SYMBOL_TPRICE";
                // Maps the type index to its member name; for example index 7 gives SYM_RANGEPERC.
                string val = Enum.Parse(typeof (comboitems), selTypeIndex.ToString()).ToString();
                
                switch (val)
                {
                    case index:
                        
                        marketMeterCtrl.Clear();

                        // Uses the SYMBOL_TPRICE value; a token whose value fails to parse gets 0
                        // and is left out.
                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out float ltp);
                            if (ltp != 0f)
                                marketMeterCtrl.AddElementToken(symName, ltp, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "MKT_CHGPERC":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.Suffix = "%";
                        marketMeterCtrl.FlagDecimal = false;

                        // Uses the SYMBOL_CHANGEPC value; a zero or unparsable change leaves the
                        // token out.
                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            string chgP = Symbol.Value(token, "SYMBOL_CHANGEPC");
                            float changePrice = 0;
                            try
                            {
                                float.TryParse(chgP, out changePrice);
                            }
                            catch 
                            {
                                chgP = chgP.Replace("--","-");
                                changePrice = float.Parse(chgP);
                            }
                            if (changePrice != 0)
                                marketMeterCtrl.AddElementToken(symName, changePrice, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "SYMBOL_TOTVOLLK":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.FlagDecimal = true;

                        // Uses the raw SYMBOL_TOTVOL value, with no scaling applied.
                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            string chgP = Symbol.Value(token, "SYMBOL_TOTVOL");
                            float changePrice = 0;
                            try
                            {
                                float.TryParse(chgP, out changePrice);
                            }
                            catch
                            {
                                chgP = chgP.Replace("--", "-");
                                changePrice = float.Parse(chgP);
                            }
                            if (changePrice != 0)
                                marketMeterCtrl.AddElementToken(symName, changePrice, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;


                    case "SYM_RANGE":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.FlagDecimal = false;

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_HIGH"), out float h);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_LOW"), out float l);
                            // High minus low, so 110 and 100 give 10. A zero range, including both
                            // values missing, leaves the token out.
                            float range = h - l;
                            if (range != 0)
                                marketMeterCtrl.AddElementToken(symName, range, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "SYM_RANGEPERC":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.Suffix = "%";
                        marketMeterCtrl.FlagDecimal = false;

                        idxTokens.ForEach( token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_HIGH"), out float h);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_LOW"), out float l);
                            float range = h - l;
                            // Range as a percent of the low: high 110 and low 100 give 10 / 100 *
                            // 100 = 10. When both are 0 the result is NaN, which is set to 0, so
                            // the token is left out.
                            float rangePc = (range / l * 100);
                            if (rangePc.Equals(Single.NaN))
                                rangePc = 0;
                            if (rangePc != 0)
                                marketMeterCtrl.AddElementToken(symName, rangePc, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "SYM_SPREAD":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.FlagDecimal = false;

                        idxTokens.ForEach( token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_ASK"), out float ask);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_BID"), out float bid);
                            // Ask minus bid, so 100 and 99 give 1; a zero spread leaves the token
                            // out.
                            float spread = ask - bid;
                            if (spread != 0)
                                marketMeterCtrl.AddElementToken(symName, spread, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "SYM_SPREADPERC":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.Suffix = "%";
                        marketMeterCtrl.FlagDecimal = false;

                        idxTokens.ForEach( token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_ASK"), out float ask);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_BID"), out float bid);
                            float s = ask - bid;
                            // Spread as a percent of the ask: ask 100 and bid 99 give 1. NaN, when
                            // both are zero, becomes 0 and is left out; an infinite result, from a
                            // zero ask and nonzero bid, is replaced by -100.
                            float sp = (s / ask * 100);
                            if (sp.Equals(Single.NaN))
                                sp = 0;
                            if (Single.IsInfinity(sp))
                                sp = -100;
                            if (sp != 0)
                                marketMeterCtrl.AddElementToken(symName, sp, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;
                    
                    case "SYM_PERATIO":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.FlagDecimal = false;

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            // Takes the value from LiveScannerData.GetPERatio and parses it as a
                            // float.
                            float.TryParse(LiveScannerData.GetPERatio(token), out float sp);
                            if (sp != 0)
                                marketMeterCtrl.AddElementToken(symName, sp, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "SYM_MARKETCAPCr":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.FlagDecimal = false;

                        marketMeterCtrl.Suffix = " cr";

                        idxTokens.ForEach(token =>
                        {
                            // The try is per token, so a failing lookup only drops that one
                            // element and the loop continues.
                            try
                            {
                                double mktCap = 0;
                                float mktCapCr = 0;
                                string symName = ElementName(token);
                                float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out float pri);
                                // Assigns the form's mid field, so after this loop mid holds the
                                // market of the last token, and later ProcessData and UpdateSymbol
                                // calls read that value.
                                mid = Symbols.Symbols.MarketID(token);
                                // Total shares times price, divided by 10,000,000 to give crores:
                                // 5,000,000 shares at 200 give 1,000,000,000, shown as 100 cr.
                                mktCap = (Symbols.Groups.GetTotalShares(mid, symName) * pri);
                                mktCapCr = (float)(mktCap / 10000000);
                                if (mktCap != 0)
                                    marketMeterCtrl.AddElementToken(symName, mktCapCr, token);
                            }
                            catch (Exception ex)
                            {
                                Logs.Write(ex);
                            }
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "ONE_YER_RET":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.Suffix = "%";

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            
                            // Takes the one-year return from LiveScannerData; a zero or unparsable
                            // value leaves the token out.
                            float.TryParse(LiveScannerData.GetOYReturn(token), out float ret);
                            if (ret != 0)
                                marketMeterCtrl.AddElementToken(symName, ret, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "YER_TODATE_RET":

                        marketMeterCtrl.MainPanel.Controls.Clear();
                        marketMeterCtrl.Suffix = "%";

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            
                            float.TryParse(LiveScannerData.GetYTDReturn(token), out float ret);
                            if (ret != 0)
                                marketMeterCtrl.AddElementToken(symName, ret, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "SYMBOL_TOTVALCR":

                        marketMeterCtrl.Clear();

                        marketMeterCtrl.Suffix = " cr";

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVAL"), out float totVal);

                            // SYMBOL_TOTVAL scaled to crores, so 250,000,000 becomes 25.
                            float total = ((float)totVal / 10000000);
                            if (total != 0)
                                marketMeterCtrl.AddElementToken(symName, total, token);
                        });
                        marketMeterCtrl.ReDraw();
                        break;

                    case "SYM_BIDOFFERRATIO":
                        marketMeterCtrl.Clear();

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTBID"), out float totalBid);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTASK"), out float totalAsk);
                            var total = 0f;
                            // Total bid over total ask, so 3000 and 1500 give 2. A zero ask leaves
                            // the ratio at 0, and the token is left out.
                            if (totalAsk > 0)
                                total = (float)totalBid / (float)totalAsk;
                            if (total != 0)
                                marketMeterCtrl.AddElementToken(symName, total, token);
                        });

                        marketMeterCtrl.ReDraw();
                        break;

                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// The name an element is added and matched under: the full name for series XX, else the
        /// ticker.
        /// </summary>
        private static string ElementName(int token)
        {
            return Symbols.Symbols.Series(token) == "XX" ? Symbols.Symbols.Name(token) : Symbols.Symbols.Ticker(token);
        }

        /// <summary>
        /// This is called every 10 seconds by timer1. It refreshes the values of elements that
        /// already exist and builds nothing new. Elements are matched by ElementName, the name
        /// they were added under.
        /// </summary>
        private void UpdateSymbol(object obj)
        {
            try
            {
                if (cbIndex == null)
                    return;

                if (cbIndex.Items.Count <= 0)
                    return;

                if (marketMeterCtrl == null)
                    return;

                if (idxTokens == null)
                    return;

                // Captured by the range lambdas and overwritten for each token.
                float range = 0;

                // Passed to every UpdateElement call; only the volume case sets it to true, inside
                // its loop.
                bool noDecimal = false;

                const string index = "SYMBOL_TPRICE";
                // Uses the same index-to-member mapping as cbType_SelectedIndexChanged, so each
                // tick refreshes the measure that was last built.
                string val = Enum.Parse(typeof(comboitems), selTypeIndex.ToString()).ToString();

                switch (val)
                {
                    case index:

                        // Except in the two return cases, update cases pass zero values to
                        // UpdateElement as well, whereas the build step left zero-valued tokens
                        // out.
                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out float ltp);

                            marketMeterCtrl.UpdateElement(symName, ltp, noDecimal);
                        });
                        break;

                    case "MKT_CHGPERC":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Symbol.Value(token, "SYMBOL_CHANGEPC"), out float changePrice);
                            marketMeterCtrl.UpdateElement(symName, changePrice, noDecimal);
                        });
                        break;

                    case "SYMBOL_TOTVOLLK":

                        idxTokens.ForEach(token =>
                        {
                            noDecimal = true;
                            string symName = ElementName(token);
                            float.TryParse(Symbol.Value(token, "SYMBOL_TOTVOL"), out float changePrice);
                            marketMeterCtrl.UpdateElement(symName, changePrice, noDecimal);
                        });
                        break;


                    case "SYM_RANGE":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_HIGH"), out float h);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_LOW"), out float l);
                            range = h - l;
                            marketMeterCtrl.UpdateElement(symName, range, noDecimal);
                        });
                        break;

                    case "SYM_RANGEPERC":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_HIGH"), out float h);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_LOW"), out float l);
                            range = h - l;
                            // Same percent-of-low formula as the build step: high 110 and low 100
                            // give 10, and NaN becomes 0.
                            float rangePc = (range / l * 100);
                            if (rangePc.Equals(Single.NaN))
                                rangePc = 0;
                            marketMeterCtrl.UpdateElement(symName, rangePc, noDecimal);
                        });
                        break;

                    case "SYM_SPREAD":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_ASK"), out float ask);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_BID"), out float bid);
                            float spread = ask - bid;
                            marketMeterCtrl.UpdateElement(symName, spread, noDecimal);
                        });
                        break;

                    case "SYM_SPREADPERC":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_ASK"), out float ask);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_BID"), out float bid);
                            float s = ask - bid;
                            // Same as the build step: NaN becomes 0 and an infinite result becomes
                            // -100.
                            float sp = ( s / ask * 100);
                            if (sp.Equals(Single.NaN))
                                sp = 0;
                            if (Single.IsInfinity(sp))
                                sp = -100;
                            marketMeterCtrl.UpdateElement(symName, sp, noDecimal);
                        });
                        break;

                    case "SYM_PERATIO":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(LiveScannerData.GetPERatio(token), out float changePrice);
                            marketMeterCtrl.UpdateElement(symName, changePrice, noDecimal);
                        });
                        break;

                    case "SYM_MARKETCAPCr":

                        idxTokens.ForEach(token =>
                        {
                            try
                            {
                                double mktCap = 0;
                                float mktCapCr = 0;
                                string symName = ElementName(token);
                                float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out float pri);
                                // Uses the form's mid field for every token, not each token's own
                                // market as the build step does; the field holds whatever the
                                // build loop last assigned.
                                mktCap = (Symbols.Groups.GetTotalShares(mid, symName) * pri);
                                mktCapCr = (float)(mktCap / 10000000);
                                if (mktCap != 0)
                                    marketMeterCtrl.UpdateElement(symName, mktCapCr, noDecimal);
                            }
                            catch (Exception ex)
                            {
                                Logs.Write(ex);
                            }
                        });
                        break;

                    case "ONE_YER_RET":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(LiveScannerData.GetOYReturn(token), out float ret);
                            // The return cases skip zero values here too, so the element keeps its
                            // last shown value.
                            if(ret != 0)
                                marketMeterCtrl.UpdateElement(symName, ret, noDecimal);
                        });
                        break;

                    case "YER_TODATE_RET":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(LiveScannerData.GetYTDReturn(token), out float ret);
                            if (ret != 0)
                                marketMeterCtrl.UpdateElement(symName, ret, noDecimal);
                        });
                        break;

                    case "SYMBOL_TOTVALCR":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTVAL"), out float totVal);

                            // Scaled to crores exactly as in the build step.
                            float total = ((float)totVal / 10000000);
                            marketMeterCtrl.UpdateElement(symName, total, noDecimal);
                        });
                        break;

                    case "SYM_BIDOFFERRATIO":

                        idxTokens.ForEach(token =>
                        {
                            string symName = ElementName(token);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTBID"), out float totalBid);
                            float.TryParse(Data.Symbol.Value(token, "SYMBOL_TOTASK"), out float totalAsk);
                            var total = 0f;
                            // A zero ask gives 0 here, and that 0 is passed on as the new value.
                            if (totalAsk > 0)
                                total = (float)totalBid / (float)totalAsk;
                            marketMeterCtrl.UpdateElement(symName, total, noDecimal);
                        });

                        break;

                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        //Sort menu handlers
        private void sortDecendingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only one of the two sort items is checked at a time. The control's sort order is
            // switched, and it is redrawn so the new order shows at once.
            sortDecendingToolStripMenuItem.CheckState = CheckState.Checked;
            sortAscendingToolStripMenuItem.CheckState = CheckState.Unchecked;
            marketMeterCtrl.IsSortAscending = false;
            marketMeterCtrl.ReDraw();
        }

        private void sortAscendingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            sortAscendingToolStripMenuItem.CheckState = CheckState.Checked;
            sortDecendingToolStripMenuItem.CheckState = CheckState.Unchecked;
            marketMeterCtrl.IsSortAscending = true;
            marketMeterCtrl.ReDraw();
        }

        private void sortToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part opens the drop-down, so the button and its arrow do the
            // same thing.
            sortToolStripSplitButton.ShowDropDown();
        }

        private void leftToRightToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The four flow items act as one group: the chosen item is checked, the other three
            // are cleared, and the panel's FlowDirection is set to match. No redraw is requested.
            leftToRightToolStripMenuItem.CheckState = CheckState.Checked;
            topDownToolStripMenuItem.CheckState = CheckState.Unchecked;
            rightToLeftToolStripMenuItem.CheckState = CheckState.Unchecked;
            bottomUpToolStripMenuItem.CheckState = CheckState.Unchecked;
            marketMeterCtrl.MainPanel.FlowDirection = FlowDirection.LeftToRight;
        }

        private void topDownToolStripMenuItem_Click(object sender, EventArgs e)
        {
            leftToRightToolStripMenuItem.CheckState = CheckState.Unchecked;
            topDownToolStripMenuItem.CheckState = CheckState.Checked;
            rightToLeftToolStripMenuItem.CheckState = CheckState.Unchecked;
            bottomUpToolStripMenuItem.CheckState = CheckState.Unchecked;
            marketMeterCtrl.MainPanel.FlowDirection = FlowDirection.TopDown;
        }

        private void rightToLeftToolStripMenuItem_Click(object sender, EventArgs e)
        {
            leftToRightToolStripMenuItem.CheckState = CheckState.Unchecked;
            topDownToolStripMenuItem.CheckState = CheckState.Unchecked;
            rightToLeftToolStripMenuItem.CheckState = CheckState.Checked;
            bottomUpToolStripMenuItem.CheckState = CheckState.Unchecked;
            marketMeterCtrl.MainPanel.FlowDirection = FlowDirection.RightToLeft;
        }

        private void bottomUpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            leftToRightToolStripMenuItem.CheckState = CheckState.Unchecked;
            topDownToolStripMenuItem.CheckState = CheckState.Unchecked;
            rightToLeftToolStripMenuItem.CheckState = CheckState.Unchecked;
            bottomUpToolStripMenuItem.CheckState = CheckState.Checked;
            marketMeterCtrl.MainPanel.FlowDirection = FlowDirection.BottomUp;
        }

        //Flow menu handlers


        private void FlowToolStripSplitButton_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part opens the flow drop-down, as with the sort button.
            FlowToolStripSplitButton.ShowDropDown();
        }

        private void FrmMarketMeter_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Records the normal-state bounds, taken from RestoreBounds when maximized or
            // minimized and from the live Location and Size otherwise, together with which state
            // OnLoad should restore.
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.MarketMeterWinLocation = RestoreBounds.Location;
                Settings.Default.MarketMeterWinSize = RestoreBounds.Size;
                Settings.Default.MarketMeterMaximised = true;
                Settings.Default.MarketMeterMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.MarketMeterWinLocation = Location;
                Settings.Default.MarketMeterWinSize = Size;
                Settings.Default.MarketMeterMaximised = false;
                Settings.Default.MarketMeterMinimised = false;
            }
            else
            {
                Settings.Default.MarketMeterWinLocation = RestoreBounds.Location;
                Settings.Default.MarketMeterWinSize = RestoreBounds.Size;
                Settings.Default.MarketMeterMaximised = false;
                Settings.Default.MarketMeterMinimised = true;
            }


            // Settings are saved first; then any tokens still held in _oldTokens are released.
            Settings.Default.Save();
            if (_oldTokens.Count > 0)
                BList.RemoveTradeFnOToken(_oldTokens);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Each tick refreshes the existing elements for the current type.
            UpdateSymbol(sender);
        }

        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so Form1_Load fills the combos first. The default exchange
            // is then selected and the stored selection applied over it, before the saved window
            // state, location and size are restored.
            base.OnLoad(e);

            SelectDefaultExchange();
            SetControls();

            if (Settings.Default.MarketMeterMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.MarketMeterWinLocation;
                Size = Settings.Default.MarketMeterWinSize;
            }
            else if (Settings.Default.MarketMeterMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.MarketMeterWinLocation;
                Size = Settings.Default.MarketMeterWinSize;
            }
            else
            {
                Location = Settings.Default.MarketMeterWinLocation;
                Size = Settings.Default.MarketMeterWinSize;
            }

            //If application's window has moved to secondary screen and secondary screen not available then lets start on the primary screen 
            Screen[] screens = Screen.AllScreens;
            // Checks the saved location against each screen. If it lies on none,
            // Settings.Default.Reset() restores every setting to its default value, not only the
            // window ones, and the bounds already applied to this form stay as they are. With no
            // screens, the loop does not run.
            for (var i = 0; i < screens.Length; i++)
            {
                if (screens[i].Bounds.Contains(Settings.Default.MarketMeterWinLocation))
                    break;

                else if (i == screens.Length - 1)
                {
                    Settings.Default.Reset();
                    return;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container, which holds timer1, so ticks stop once the form
            // is disposed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // SaveControls runs on every Dispose call, whether disposing is true or not, and
            // before base.Dispose, so the combos still hold their selections when they are stored.
            SaveControls();
            base.Dispose(disposing);
        }
    }
}
