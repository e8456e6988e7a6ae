/*
 * A Windows Forms window that lists live trend-scanner signals in four tabs: bullish, bearish,
 * open-interest ("others"), and an All tab that merges the other three. Each tab's apply checks
 * the ticked conditions, stores them and the chosen exchange and index in TrendProcess's static
 * settings, loads that tab's token list, and rescans the matching TrendProcess feed from its first
 * entry. Table rows hold feed indexes and are shown newest first. The UpdateLTDateTime and
 * UpdateOI events rerun the filters, which resume from each tab's count of entries already
 * examined. The All tab reuses the other tabs' token lists and condition codes, so their applies
 * must run first; the first visit to the All tab runs all three.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Strings;
using Symbols;
using WL;

namespace Prog
{
	public partial class FrmTrendScanner : WndFrame
	{
		/// <summary>
		/// Support and resistance levels for the daily period, including the pivot point; BtnBear
		/// loads this list when the support period is 'D'.
		/// </summary>
		private readonly object[] _resSupRange = { "Level 3", "Level 2", "Level 1", "Pivot Point" };
		/// <summary>
		/// Levels for the weekly and monthly periods, which have no pivot point.
		/// </summary>
		private readonly object[] _WMresSupRange = { "Level 3", "Level 2", "Level 1" };
		/// <summary>
		/// Moving-average day counts as text; LoadConditions selects the saved count by its string
		/// and falls back to the first entry when it is not found.
		/// </summary>
		private static readonly object[] _maDays = { "14", "50", "100", "200" };
		/// <summary>
		/// Period names whose positions match the characters in "DWM", so a saved period of 'W'
		/// selects index 1, "Weekly".
		/// </summary>
		private static readonly object[] _periods = { "Daily", "Weekly", "Monthly" };

		/// <summary>
		/// What each condition code of TrendProcess means, by code.
		/// </summary>
		private static readonly string[] _conditions = { "", "Open gap up", "Open gap down", "Crossing above P.Day's high", "Crossing below P.Day's low",
			"Crossing above P.Day's close", "Crossing below P.Day's close", "Crossing above Moving Avg", "Crossing below Moving Avg",
			"Breached daily Res level", "Breached daily Sup level", "OI Change Above", "OI Change Below", "Crossing above open and Avg. price",
			"Crossing below open and Avg. price", "Breached weekly Res level", "Breached weekly Sup level", "Breached monthly Res level", "Breached monthly Sup level" };

		/// <summary>
		/// Columns of the bullish, bearish and All tables; the first argument is the ID that
		/// PaintRow switches on to fill each cell.
		/// </summary>
		private readonly TableColumn[] _cols =
		{
			new TableColumn("APPTIME", 70, 0, true, false),
			new TableColumn("Ticker", 110, 1, true, false),
			new TableColumn("SYMBOL_TPRICE", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_CHANGEPC", 55, 3, true, true),
			new TableColumn("SYMBOL_TOTVOL", 80, 4, true, true),
			new TableColumn("SCANCONDITION", 220, 5, true, false),
		};
		/// <summary>
		/// Columns of the open-interest table; OICHGPER takes the place of the volume column and
		/// the condition column is narrower.
		/// </summary>
		private readonly TableColumn[] _otCols =
		{
			new TableColumn("APPTIME", 70, 0, true, false),
			new TableColumn("Ticker", 130, 1, true, false),
			new TableColumn("SYMBOL_TPRICE", 65, 2, true, true, TableDefaults.PriceLight, TableDefaults.PriceDark),
			new TableColumn("SYMBOL_CHANGEPC", 55, 3, true, true),
			new TableColumn("OICHGPER", 65, 4, true, true),
			new TableColumn("SCANCONDITION", 150, 5, true, false),
		};

		/// <summary>
		/// A single symbol menu serves all four tables, so RowSelected copies each newly selected
		/// token into it.
		/// </summary>
		private readonly SymCMenu _cMenuSym = new SymCMenu();
		/// <summary>
		/// One table per tab, made by MkTable in the constructor.
		/// </summary>
		private Table _tblBullish, _tblBearish, _tblOthers, _tblAll;
		/// <summary>
		/// Layout managers fetched by name in the constructor and stored back under the same names
		/// in OnHandleDestroyed.
		/// </summary>
		private TableManager _tmBull, _tmBear, _tmOther, _tmAll;

		// The tokens each tab scans, and the All tab's three lists by tab (1 bullish, 2 bearish, 3 others).
		private readonly List<int> _wlBullToks = new List<int>();
		private readonly List<int> _wlBearToks = new List<int>();
		private readonly List<int> _wlOtToks = new List<int>();
		/// <summary>
		/// AllData stores the three list fields themselves in this dictionary, so later loads into
		/// those lists are seen by the All tab without rebuilding it.
		/// </summary>
		private readonly Dictionary<int, List<int>> _wlAllTokDictionary = new Dictionary<int, List<int>>();

		// The All tab's rows: indexes into TrendProcess's AllTrend list.
		private readonly List<int> _allitems = new List<int>();

		// Show-once state of each token, by tab.
		private readonly Dictionary<int, TrendScannerSingleEvent> _bullScanData = new Dictionary<int, TrendScannerSingleEvent>();
		/// <summary>
		/// The bearish show-once record is its own type; the bullish, others and All tabs use
		/// TrendScannerSingleEvent.
		/// </summary>
		private readonly Dictionary<int, Trendscannerbearishsingle> _bearScanData = new Dictionary<int, Trendscannerbearishsingle>();
		/// <summary>
		/// Keyed by underlying token, so every derivative of one underlying shares a single record.
		/// </summary>
		private readonly Dictionary<int, TrendScannerSingleEvent> _otherScanData = new Dictionary<int, TrendScannerSingleEvent>();
		/// <summary>
		/// One record per token for all eighteen codes; a token that sits in more than one tab's
		/// list keeps a single record here.
		/// </summary>
		private readonly Dictionary<int, TrendScannerSingleEvent> _allScanData = new Dictionary<int, TrendScannerSingleEvent>();

		// Feed entries already examined, by tab.
		private int _bullCount, _bearCount, _otcount, _allCount;

		// The condition codes each tab keeps; -1 where the condition is off.
		private int _oh = -1, _rch = -1, _fph = -1, _maBull = -1, _bualtpao = -1, _resBullD = -1, _resBullW = -1, _resBullM = -1;
		/// <summary>
		/// Bearish codes are even: 2, 4, 6, 8, 14, plus 10, 16 or 18 for support. Each is set by
		/// BtnBear.
		/// </summary>
		private int _ol = -1, _rcl = -1, _fpl = -1, _maBear = -1, _bebltpao = -1, _supBearD = -1, _supBearW = -1, _supBearM = -1;
		/// <summary>
		/// Open-interest codes: 11 for the change above the threshold, 12 for the change below it.
		/// </summary>
		private int _oih = -1, _oil = -1;

		// The exchange and index chosen in the combos, and each tab's own.
		private int _selXch, _selInd;
		/// <summary>
		/// Trimmed text of the chosen exchange entry and the chosen index name, kept by the combo
		/// handlers.
		/// </summary>
		private string _selXchName = "", _selIndName = "";
		/// <summary>
		/// Market IDs each tab passes to the symbol lookups; 0 when an apply takes neither
		/// entitlement branch.
		/// </summary>
		private int _midbull, _midbear, _midOt;
		private int _bullSelXch, _bullSelInd, _bearSelXch, _bearSelInd, _otSelXch, _otSelInd;
		private string _bullSelIndName = "", _bearSelIndName = "", _otSelIndName = "";
		/// <summary>
		/// The selection of the last successful token load, which an over-limit list restores
		/// before applying again.
		/// </summary>
		private int _oldbullSelXch, _oldBullSelInd, _oldbearSelXch, _oldBearSelInd, _oldotSelInd;
		private bool _isBullActiveMarket, _isBearActiveMarket, _isOtActiveMarket;
		/// <summary>
		/// False until the first successful load, so an over-limit list met on the first apply
		/// shows no message and does not restore or reapply.
		/// </summary>
		private bool _isbullMsg, _isbearMsg;
		/// <summary>
		/// Set until the All tab is first shown; that first visit applies all three tabs so their
		/// lists and codes are loaded.
		/// </summary>
		private bool _isallselfirst = true;
		/// <summary>
		/// Show-once mode, copied from LoginManager at the start of every apply.
		/// </summary>
		private bool _firstsingleevent;
		private bool _nonNumber;
		/// <summary>
		/// Period characters 'D', 'W' or 'M' for resistance and support; they select codes 9, 15,
		/// 17 and 10, 16, 18.
		/// </summary>
		private char _selResprd = 'D', _selSupPrd = 'D';

		/// <summary>
		/// Opens with the last column of each table filling the width.
		/// </summary>
		public FrmTrendScanner() : this(true)
		{
		}

		/// <summary>
		/// selectedindex opens that tab (2, the open interest one, for F&amp;O).
		/// </summary>
		public FrmTrendScanner(bool colfill, string selectedindex) : this(colfill)
		{
			// Text that is not a number, or an index outside the tab range, is ignored. Because
			// this runs after the main constructor, a valid index replaces the saved tab.
			int tab;
			if (int.TryParse(selectedindex, out tab) && tab >= 0 && tab < tabCtrlTS.TabCount)
				tabCtrlTS.SelectedIndex = tab;
		}

		/// <summary>
		/// The four tabs' tables fill their last column when colfill is set; the conditions and
		/// selections start from TrendProcess's saved ones.
		/// </summary>
		public FrmTrendScanner(bool colfill)
		{
			// Work happens in this order: tables are built, combo lists are filled, and saved
			// conditions are loaded. Then the exchange and per-tab selections are restored, feed
			// events are subscribed, and the first tab is applied.
			InitializeComponent();
			CaptionText = Strings.Strings.Get("TRENDSCANNER");
			// OnHandleDestroyed stores these managers back under the same names, so column layout
			// changes carry over to the next window.
			_tmBull = TableManagers.Get("TrendBull");
			_tmBear = TableManagers.Get("TrendBear");
			_tmOther = TableManagers.Get("TrendOther");
			_tmAll = TableManagers.Get("TrendAll");
			// Each table gets its own row lookup, which maps a display row to a feed entry.
			_tblBullish = MkTable(_tmBull, _cols, pnlBullResult, colfill, BullishRow);
			_tblBearish = MkTable(_tmBear, _cols, pnlBearResult, colfill, BearishRow);
			_tblOthers = MkTable(_tmOther, _otCols, pnlOthersRes, colfill, OthersRow);
			_tblAll = MkTable(_tmAll, _cols, pnlAllresult, colfill, AllRow);
			// The lists are filled before LoadConditions, which selects saved values by item.
			cboBullDays.Items.AddRange(_maDays);
			cboBeardays.Items.AddRange(_maDays);
			cboResPrd.Items.AddRange(_periods);
			cboSupPrd.Items.AddRange(_periods);
			// The check boxes and inputs take the saved conditions; the code fields stay -1 until
			// an apply sets them.
			LoadConditions();
			// One entry per broker market in broker order, so combo index i is broker market index
			// i. The watch list entry follows at index GetBrokerMktCount().
			for (int i = 0; i < UC.GetBrokerMktCount(); i++)
				cboXch.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(i)));
			cboXch.Items.Add("Watch List");
			if (LoginManager.Entitlement <= FeatureMaster.UserGold)
			{
				// Below gold the scanner works on watch lists only.
				cboXch.SelectedIndex = cboXch.Items.Count - 1;
				cboXch.Enabled = false;
			}
			else
			{
				// A saved index outside the list falls back to the first market.
				cboXch.SelectedIndex = TrendProcess.BUSelWL >= 0 && TrendProcess.BUSelWL < cboXch.Items.Count ? TrendProcess.BUSelWL : 0;
			}
			// ValidXch forces every tab onto the watch list entry when the exchange combo is
			// disabled.
			_bullSelXch = ValidXch(TrendProcess.BUSelWL);
			_bearSelXch = ValidXch(TrendProcess.BESelWL);
			_otSelXch = ValidXch(TrendProcess.OTSelWL);
			// A negative saved index becomes 0, the first entry.
			_bullSelInd = Math.Max(0, TrendProcess.BUSelInd);
			_bearSelInd = Math.Max(0, TrendProcess.BESelInd);
			_otSelInd = Math.Max(0, TrendProcess.OTSelInd);
			chkHide.Checked = TrendProcess.Hide;
			// OnHandleDestroyed removes these handlers with new delegates built from the same
			// methods.
			EventManager.Add("UpdateLTDateTime", new EventManager.CommandEventHandler(UpdateLtDateTime));
			EventManager.Add("MarketOpenclr", new EventManager.CommandEventHandler(MarketOpen));
			EventManager.Add("UpdateOI", new EventManager.CommandEventHandler(UpdateOi));
			EventManager.Add("GlobalFontChanged", new EventManager.CommandEventHandler(CustFontChanged));
			// The tab shown first is the one last used.
			int tab = TrendProcess.TabBearish ? 1 : TrendProcess.TabOthers ? 2 : TrendProcess.TabAll ? 3 : 0;
			// Setting SelectedIndex to the index it already has raises no change, so the handler
			// is called directly to make sure the first tab is applied.
			if (tabCtrlTS.SelectedIndex != tab)
				tabCtrlTS.SelectedIndex = tab;
			else
				tabCtrlTS_SelectedIndexChanged(null, null);
			// Records one use of the trend scanner feature.
			Logs.WriteFeatureCount("TRENDSCANNER");
		}

		/// <summary>
		/// Example: with five entries and an enabled combo, a saved 7 becomes 0 and a saved 3 stays
		/// 3. With the combo disabled, every value becomes 4, the watch list entry.
		/// </summary>
		private int ValidXch(int xch)
		{
			if (!cboXch.Enabled) return cboXch.Items.Count - 1;
			return xch >= 0 && xch < cboXch.Items.Count ? xch : 0;
		}

		/// <summary>
		/// Builds a table in the given panel and wires painting, row selection and double-click
		/// through row. Row returns null for rows outside the tab's list, and the handlers then do
		/// nothing.
		/// </summary>
		private Table MkTable(TableManager tm, TableColumn[] cols, Control panel, bool colfill, Func<int, TrendData> row)
		{
			var tbl = new Table(tm, cols) { FillLastColumn = colfill };
			// The lambdas capture tbl, so PaintRow and RowSelected act on the table that raised
			// the event.
			tbl.PaintCell += e => PaintRow(tbl, row(e.Row), e);
			tbl.RowSelectionChanged += r => RowSelected(tbl, row(r));
			tbl.DoubleClick += r =>
			{
				var data = row(r);
				if (data != null) _cMenuSym.DoubleClickEvent(data.token);
			};
			// Every table shares the one symbol menu.
			tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			panel.Controls.Add(tbl.Grid);
			return tbl;
		}

		/// <summary>
		/// The conditions as TrendProcess keeps them, on the check boxes and inputs.
		/// </summary>
		private void LoadConditions()
		{
			// Chained assignment ticks the box and enables its input from the same saved flag,
			// keeping them in step until the next change.
			chkOpenHigh.Checked = txtOGUP.Enabled = TrendProcess.BUOPGAP;
			txtOGUP.Text = TrendProcess.BUGapUp.ToString();
			chkRCPDHigh.Checked = TrendProcess.BURCPDAYHIGH;
			chkPDayFPHigh.Checked = txtRCAbovePDayClose.Enabled = TrendProcess.BURCPDAYCLOSE;
			txtRCAbovePDayClose.Text = TrendProcess.BURCPClose.ToString();
			chkBullMA.Checked = txtBullPrice.Enabled = cboBullDays.Enabled = TrendProcess.BUMA;
			txtBullPrice.Text = TrendProcess.BUMAPrice.ToString();
			// The day count is matched as text, such as "50". A count that is not in the list
			// leaves SelectedIndex at -1, which the next line resets to 0.
			cboBullDays.SelectedItem = TrendProcess.BUMADay.ToString();
			if (cboBullDays.SelectedIndex < 0) cboBullDays.SelectedIndex = 0;
			chkLtpAopavg.Checked = TrendProcess.BUALOAVG;
			chkResLevel.Checked = cboResLevel.Enabled = cboResPrd.Enabled = TrendProcess.BURES;
			// The saved period character is found in "DWM". For example, 'M' gives 2, and a
			// character not in the string gives 0 (daily).
			cboResPrd.SelectedIndex = "DWM".IndexOf(TrendProcess.BURESPeriod) < 0 ? 0 : "DWM".IndexOf(TrendProcess.BURESPeriod);
			cboResLevel.SelectedItem = TrendProcess.BURESLevel;
			chkOpenLow.Checked = txtOGDown.Enabled = TrendProcess.BEOPGAP;
			txtOGDown.Text = TrendProcess.BEGapDown.ToString();
			chkRCPDLow.Checked = TrendProcess.BERCPDAYLOW;
			chkPDayFPLow.Checked = txtRCBelowPDClose.Enabled = TrendProcess.BERCPDAYCLOSE;
			txtRCBelowPDClose.Text = TrendProcess.BERCPClose.ToString();
			chkBearMA.Checked = txtBearPrice.Enabled = cboBeardays.Enabled = TrendProcess.BEMA;
			txtBearPrice.Text = TrendProcess.BEMAPrice.ToString();
			cboBeardays.SelectedItem = TrendProcess.BEMADay.ToString();
			if (cboBeardays.SelectedIndex < 0) cboBeardays.SelectedIndex = 0;
			chkLtpBopavg.Checked = TrendProcess.BEBLOAVG;
			chkSupLevel.Checked = cboSuplevel.Enabled = cboSupPrd.Enabled = TrendProcess.BESUP;
			cboSupPrd.SelectedIndex = "DWM".IndexOf(TrendProcess.BESUPPeriod) < 0 ? 0 : "DWM".IndexOf(TrendProcess.BESUPPeriod);
			cboSuplevel.SelectedItem = TrendProcess.BESUPLevel;
			chkGreaterper.Checked = txtOIHigh.Enabled = TrendProcess.OTOIHigh;
			txtOIHigh.Text = TrendProcess.OTOIUp.ToString();
			chkLowper.Checked = txtOILow.Enabled = TrendProcess.OTOILow;
			txtOILow.Text = TrendProcess.OTOIDown.ToString();
		}

		/// <summary>
		/// Used only in show-once mode. Gives every others token a fresh record. It uses Add, which
		/// relies on BtnOthers clearing the dictionary just before.
		/// </summary>
		private void CheckOthersingleEvent()
		{
			if (!this._firstsingleevent)
			{
				return;
			}
			this._wlOtToks.ForEach(delegate(int tok)
			{
				TrendScannerSingleEvent value = new TrendScannerSingleEvent(-1, -1);
				this._otherScanData.Add(tok, value);
			});
		}

		/// <summary>
		/// Used only in show-once mode. Gives every token of the three lists a record with all
		/// eighteen fields at -1. It reads keys 1 to 3, which AllData always adds, and overwrites a
		/// token already seen in an earlier list.
		/// </summary>
		private void CheckAllsingleEvent()
		{
			if (!this._firstsingleevent)
			{
				return;
			}
			for (int i = 1; i <= 3; i++)
			{
				this._wlAllTokDictionary[i].ForEach(delegate(int tok)
				{
					TrendScannerSingleEvent value = new TrendScannerSingleEvent(-1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1, -1);
					if (!this._allScanData.ContainsKey(tok))
					{
						this._allScanData.Add(tok, value);
						return;
					}
					this._allScanData[tok] = value;
				});
			}
		}

		/// <summary>
		/// A null list empties the tab and returns false. A list longer than
		/// FeatureMaster.TotalSymbol also empties it. After a first successful load, it shows a
		/// message and, when the exchange has not changed, restores the last good index and applies
		/// again.
		/// </summary>
		private bool LoadBullTokenList(List<int> t)
		{
			if (t == null)
			{
				this._wlBullToks.Clear();
				this._tblBullish.RowCount = 0;
				this._tblBullish.InvalidateTable();
				return false;
			}
			if (t.Count > FeatureMaster.TotalSymbol)
			{
				if (this._isbullMsg)
				{
					ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				}
				this._wlBullToks.Clear();
				this._tblBullish.RowCount = 0;
				this._tblBullish.InvalidateTable();
				if (this._isbullMsg && this._bullSelXch == this._oldbullSelXch)
				{
					this.cboIndices.SelectedIndex = this._oldBullSelInd;
					this.btnApply_Click(null, null);
				}
				return false;
			}
			// The list is refilled in place, not replaced, because the All tab's dictionary holds
			// this same list object.
			this._wlBullToks.Clear();
			foreach (int current in t)
			{
				this._wlBullToks.Add(current);
			}
			// From here on, an over-limit list shows the message and restores the last good
			// selection.
			this._isbullMsg = true;
			return true;
		}

		/// <summary>
		/// Points keys 1, 2 and 3 at the bullish, bearish and others token lists. Clearing first
		/// means Add never meets an existing key.
		/// </summary>
		private bool AllData()
		{
			try
			{
				this._wlAllTokDictionary.Clear();
				this._wlAllTokDictionary.Add(1, this._wlBullToks);
				this._wlAllTokDictionary.Add(2, this._wlBearToks);
				this._wlAllTokDictionary.Add(3, this._wlOtToks);
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return false;
			}
			return true;
		}

		/// <summary>
		/// Resets the All tab and scans the combined feed from its first entry. AllData must run
		/// before CheckAllsingleEvent, which reads keys 1 to 3, and both must run before
		/// AllFilterData.
		/// </summary>
		private void BtnAllTrend()
		{
			this._allCount = 0;
			this._allitems.Clear();
			this._allScanData.Clear();
			this._firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
			this.AllData();
			this.CheckAllsingleEvent();
			this.AllFilterData();
		}

		/// <summary>
		/// Examines the bullish feed from _bullCount up to its current count. Each kept entry's
		/// feed index goes into _bullish, and the count moves past every entry examined, so the
		/// next call sees only new ones.
		/// </summary>
		private void BullishFilterData()
		{
			try
			{
				if (this._wlBullToks != null)
				{
					int bullishCount = TrendProcess.GetBullishCount();
					// A count of 0 clears the table; a count equal to _bullCount leaves it as it
					// is.
					if (bullishCount == 0)
					{
						this._tblBullish.RowCount = 0;
						this._tblBullish.InvalidateTable();
					}
					if (bullishCount != this._bullCount)
					{
						int feedIndex = this._bullCount;
						while (feedIndex < bullishCount)
						{
							TrendData bullishData = TrendProcess.GetBullishData(feedIndex);
							// An entry is kept when five tests pass. Its token is in the list.
							// Show-once is off, or this token and code have not been shown. Its
							// code is one of the enabled codes, which are -1 when off. And a
							// gap-up entry (code 1) with the gap condition on has a price of at
							// least the gap value: with 1.5 entered, 1.2 is dropped and 2.0 is
							// kept.
							if (bullishData != null && this._wlBullToks.Contains(bullishData.token) && (!this._firstsingleevent || !this.CheckBullSingleevent(bullishData.token, bullishData.con)) && (bullishData.con == this._oh || bullishData.con == this._rch || bullishData.con == this._fph || bullishData.con == this._maBull || bullishData.con == this._resBullD || bullishData.con == this._bualtpao || bullishData.con == this._resBullW || bullishData.con == this._resBullM) && (bullishData.con != 1 || !TrendProcess.BUOPGAP || !(bullishData.price < this.txtOGUP.Price)))
							{
								if (this._firstsingleevent)
								{
									// Marks this token and code as shown, so later entries with
									// the same pair are dropped.
									this.AddBullSingleScandata(bullishData.token, bullishData.con);
								}
								_bullish.Add(feedIndex);
							}
							feedIndex++;
							this._bullCount++;
						}
						// Rows equal the indexes kept; BullishRow reads them newest first.
						this._tblBullish.RowCount = _bullish.Count;
						this._tblBullish.InvalidateTable();
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Returns true when the token's record already holds this code. A token with no record, or
		/// a code outside the bullish set, gets false because -2 never matches.
		/// </summary>
		private bool CheckBullSingleevent(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			if (!this._bullScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return false;
			}
			int firedCode = -2;
			switch (code)
			{
			case 1:
				firedCode = trendScannerSingleEvent.BullOpenGapUp;
				break;
			case 3:
				firedCode = trendScannerSingleEvent.BullPDHigh;
				break;
			case 5:
				firedCode = trendScannerSingleEvent.BullAbovePDClose;
				break;
			case 7:
				firedCode = trendScannerSingleEvent.BullTradeAboveDMA;
				break;
			case 9:
				firedCode = trendScannerSingleEvent.BullResLevelDaily;
				break;
			case 13:
				firedCode = trendScannerSingleEvent.BullAboveAverage;
				break;
			case 15:
				firedCode = trendScannerSingleEvent.BullResLevelweekly;
				break;
			case 17:
				firedCode = trendScannerSingleEvent.BullResLevelMontly;
				break;
			}
			return firedCode == code;
		}

		/// <summary>
		/// Sets the field for the code to the code itself, the value that CheckBullSingleevent
		/// treats as shown. A token with no record or an unknown code changes nothing.
		/// </summary>
		private void AddBullSingleScandata(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			if (!this._bullScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return;
			}
			switch (code)
			{
			case 1:
				trendScannerSingleEvent.BullOpenGapUp = 1;
				break;
			case 3:
				trendScannerSingleEvent.BullPDHigh = 3;
				break;
			case 5:
				trendScannerSingleEvent.BullAbovePDClose = 5;
				break;
			case 7:
				trendScannerSingleEvent.BullTradeAboveDMA = 7;
				break;
			case 9:
				trendScannerSingleEvent.BullResLevelDaily = 9;
				break;
			case 13:
				trendScannerSingleEvent.BullAboveAverage = 13;
				break;
			case 15:
				trendScannerSingleEvent.BullResLevelweekly = 15;
				break;
			case 17:
				trendScannerSingleEvent.BullResLevelMontly = 17;
				break;
			}
		}

		/// <summary>
		/// Bearish apply, working like BullApply. Above diamond entitlement with a broker market
		/// chosen, an unsubscribed market empties the table and stops. Otherwise the combo
		/// selection becomes the tab's own. When neither branch runs, the market ID is 0 and the
		/// tab's earlier selection is kept.
		/// </summary>
		private void BtnBear()
		{
			this.epBearish.Clear();
			if (LoginManager.Entitlement > FeatureMaster.UserDiamond && this._selXch < UC.GetBrokerMktCount())
			{
				if (!UC.IsActiveMarket(UC.GetMarketID(this._selXchName)))
				{
					this._tblBearish.RowCount = 0;
					this._isBearActiveMarket = false;
					ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + this._selXchName + " " + Strings.Strings.Get("XCH"));
					return;
				}
				this._midbear = UC.GetBrokerMktID(this._selXch);
				this._bearSelXch = this._selXch;
				this._bearSelInd = this._selInd;
				this._bearSelIndName = this._selIndName;
				this._isBearActiveMarket = true;
			}
			else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || this._selXch >= UC.GetActiveMktCount())
			{
				this._midbear = UC.GetBrokerMktID(this._selXch);
				this._bearSelXch = this._selXch;
				this._bearSelInd = this._selInd;
				this._bearSelIndName = this._selIndName;
				this._isBearActiveMarket = true;
			}
			else
			{
				this._midbear = 0;
			}
			if (this.chkOpenLow.Checked)
			{
				// The gap value may be zero but not negative, while the close and moving-average
				// values below must be above zero.
				if (this.txtOGDown.Text.Trim() == "" || this.txtOGDown.Price < 0.0)
				{
					this.epBearish.SetError(this.txtOGDown, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BEGapDown = this.txtOGDown.Price;
				this._ol = 2;
			}
			else
			{
				this._ol = -1;
			}
			if (this.chkRCPDLow.Checked)
			{
				this._rcl = 4;
			}
			else
			{
				this._rcl = -1;
			}
			if (this.chkLtpBopavg.Checked)
			{
				this._bebltpao = 14;
			}
			else
			{
				this._bebltpao = -1;
			}
			if (this.chkPDayFPLow.Checked)
			{
				if (this.txtRCBelowPDClose.Text.Trim() == "" || this.txtRCBelowPDClose.Price <= 0.0)
				{
					this.epBearish.SetError(this.txtRCBelowPDClose, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BERCPClose = this.txtRCBelowPDClose.Price;
				this._fpl = 6;
			}
			else
			{
				this._fpl = -1;
			}
			if (this.chkBearMA.Checked)
			{
				if (this.txtBearPrice.Text.Trim() == "" || this.txtBearPrice.Price <= 0.0)
				{
					this.epBearish.SetError(this.txtBearPrice, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BEMAPrice = this.txtBearPrice.Price;
				// A day count that fails to parse leaves BEMADay at 0.
				int.TryParse(this.cboBeardays.SelectedItem.ToString(), out TrendProcess.BEMADay);
				this._maBear = 8;
			}
			else
			{
				this._maBear = -1;
			}
			// The period sets the code, 10 daily, 16 weekly or 18 monthly, and all three are
			// stored in _supBearD. The level list is then refilled for that period and the saved
			// level is selected again.
			if (this.chkSupLevel.Checked)
			{
				TrendProcess.BESUPLevel = this.cboSuplevel.SelectedItem.ToString();
				TrendProcess.BESUPPeriod = this._selSupPrd;
				char selSupPrd = this._selSupPrd;
				if (selSupPrd != 'D')
				{
					if (selSupPrd != 'W')
					{
						if (selSupPrd == 'M')
						{
							this.cboSuplevel.Items.Clear();
							this.cboSuplevel.Items.AddRange(this._WMresSupRange);
							this._supBearD = 18;
						}
					}
					else
					{
						this.cboSuplevel.Items.Clear();
						this.cboSuplevel.Items.AddRange(this._WMresSupRange);
						this._supBearD = 16;
					}
				}
				else
				{
					this.cboSuplevel.Items.Clear();
					this.cboSuplevel.Items.AddRange(this._resSupRange);
					this._supBearD = 10;
				}
				this.cboSuplevel.SelectedItem = TrendProcess.BESUPLevel;
			}
			else
			{
				this._supBearD = -1;
				this._supBearW = -1;
				this._supBearM = -1;
			}
			// The settings are stored before SetFilterValue runs and before the scan restarts.
			TrendProcess.BEOPGAP = this.chkOpenLow.Checked;
			TrendProcess.BERCPDAYLOW = this.chkRCPDLow.Checked;
			TrendProcess.BERCPDAYCLOSE = this.chkPDayFPLow.Checked;
			TrendProcess.BESUP = this.chkSupLevel.Checked;
			TrendProcess.BESelWL = this._selXch;
			TrendProcess.BESelInd = this._bearSelInd;
			TrendProcess.BESelIndName = this._bearSelIndName;
			TrendProcess.BEMA = this.chkBearMA.Checked;
			TrendProcess.BEBLOAVG = this.chkLtpBopavg.Checked;
			TrendProcess.Hide = this.chkHide.Checked;
			TrendProcess.SetFilterValue();
			// Clearing the count, the rows and the show-once records makes BearishFilterData
			// examine the feed from its first entry.
			this._bearCount = 0;
			_bearish.Clear();
			this._bearScanData.Clear();
			this._firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
			// The selection is kept for a later restore only when the token list loaded.
			if (this.BearishData())
			{
				this._oldbearSelXch = this._bearSelXch;
				this._oldBearSelInd = this._bearSelInd;
			}
			// Records are built from the list just loaded, before filtering reads them.
			this.CheckBearishsingleEvent();
			this.BearishFilterData();
		}

		/// <summary>
		/// Picks the bearish tab's token source. A disabled combo or the watch list entry gives a
		/// watch list by name; index 0 named "All Markets" gives the market's cash tokens;
		/// "Underlying FnO Scrips" gives its F&amp;O underlyings; any other name gives the index or
		/// sector members. Exceptions are logged and return false.
		/// </summary>
		private bool BearishData()
		{
			try
			{
				List<int> list;
				if (this.cboXch.Enabled)
				{
					if (this._bearSelXch < UC.GetBrokerMktCount())
					{
						if (this._bearSelInd == 0 && this._bearSelIndName == "All Markets")
						{
							list = Symbols.Symbols.CashTokens(this._midbear);
							return this.LoadBearTokenList(list);
						}
						if (this._bearSelIndName == "Underlying FnO Scrips")
						{
							list = Symbols.Symbols.CashInFO(this._midbear);
							return this.LoadBearTokenList(list);
						}
						list = SIMap.MappedTokensList(this._midbear, this._bearSelIndName);
						return this.LoadBearTokenList(list);
					}
					else if (this._bearSelXch >= UC.GetBrokerMktCount())
					{
						list = WList.GetWLItems(this._bearSelIndName);
						return this.LoadBearTokenList(list);
					}
				}
				else
				{
					list = WList.GetWLItems(this._bearSelIndName);
					return this.LoadBearTokenList(list);
				}
				return true;
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return false;
			}
		}

		/// <summary>
		/// Works like LoadBullTokenList for the bearish list: null or over-limit lists empty the
		/// table and return false, and a good list is copied into the existing list object.
		/// </summary>
		private bool LoadBearTokenList(List<int> t)
		{
			if (t == null)
			{
				this._wlBearToks.Clear();
				this._tblBearish.RowCount = 0;
				this._tblBearish.InvalidateTable();
				return false;
			}
			if (t.Count > FeatureMaster.TotalSymbol)
			{
				if (this._isbearMsg)
				{
					ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				}
				this._wlBearToks.Clear();
				this._tblBearish.RowCount = 0;
				this._tblBearish.InvalidateTable();
				if (this._isbearMsg && this._bearSelXch == this._oldbearSelXch)
				{
					this.cboIndices.SelectedIndex = this._oldBearSelInd;
					this.btnApply_Click(null, null);
				}
				return false;
			}
			this._wlBearToks.Clear();
			foreach (int current in t)
			{
				this._wlBearToks.Add(current);
			}
			this._isbearMsg = true;
			return true;
		}

		/// <summary>
		/// Bearish form of BullishFilterData, resuming from _bearCount and storing kept feed
		/// indexes in _bearish.
		/// </summary>
		private void BearishFilterData()
		{
			try
			{
				if (this._wlBearToks != null)
				{
					int bearishCount = TrendProcess.GetBearishCount();
					int feedIndex;
					if (bearishCount == 0)
					{
						this._tblBearish.RowCount = 0;
						this._tblBearish.InvalidateTable();
					}
					if (bearishCount != this._bearCount)
					{
						feedIndex = this._bearCount;
						while (feedIndex < bearishCount)
						{
							TrendData bearishData = TrendProcess.GetBearishData(feedIndex);
							if (bearishData != null)
							{
								if (this._wlBearToks.Contains(bearishData.token))
								{
									if (!this._firstsingleevent || !this.CheckBearSingleevent(bearishData.token, bearishData.con))
									{
										if (bearishData.con == this._ol || bearishData.con == this._rcl || bearishData.con == this._fpl || bearishData.con == this._maBear || bearishData.con == this._supBearD || bearishData.con == this._bebltpao || bearishData.con == this._supBearW || bearishData.con == this._supBearM)
										{
											// Bearish gap prices are compared with the negated gap
											// value. With 1.5 entered, a price of -1.2 is dropped
											// and -2.0 is kept.
											if (bearishData.con != 2 || !TrendProcess.BEOPGAP || !(bearishData.price > -this.txtOGDown.Price))
											{
												if (this._firstsingleevent)
												{
													this.AddBearSingleScandata(bearishData.token, bearishData.con);
												}
												_bearish.Add(feedIndex);
											}
										}
									}
								}
							}
							feedIndex++;
							this._bearCount++;
						}
						this._tblBearish.RowCount = _bearish.Count;
						this._tblBearish.InvalidateTable();
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Returns true when the token's bearish record already holds this even code; no record or
		/// an unknown code gives false.
		/// </summary>
		private bool CheckBearSingleevent(int token, int code)
		{
			Trendscannerbearishsingle trendscannerbearishsingle;
			if (!this._bearScanData.TryGetValue(token, out trendscannerbearishsingle))
			{
				return false;
			}
			int firedCode = -2;
			switch (code)
			{
			case 2:
				firedCode = trendscannerbearishsingle.BearOpenGapDown;
				break;
			case 4:
				firedCode = trendscannerbearishsingle.BearPDLow;
				break;
			case 6:
				firedCode = trendscannerbearishsingle.BearBelowPDClose;
				break;
			case 8:
				firedCode = trendscannerbearishsingle.BearTradeBelowDMA;
				break;
			case 10:
				firedCode = trendscannerbearishsingle.BearSupLevelDaily;
				break;
			case 14:
				firedCode = trendscannerbearishsingle.BearBelowAverage;
				break;
			case 16:
				firedCode = trendscannerbearishsingle.BearSupLevelweekly;
				break;
			case 18:
				firedCode = trendscannerbearishsingle.BearSupLevelMontly;
				break;
			}
			return firedCode == code;
		}

		/// <summary>
		/// Sets the code's field to the code, marking that token and condition as shown on the
		/// bearish tab.
		/// </summary>
		private void AddBearSingleScandata(int token, int code)
		{
			Trendscannerbearishsingle trendscannerbearishsingle;
			if (!this._bearScanData.TryGetValue(token, out trendscannerbearishsingle))
			{
				return;
			}
			switch (code)
			{
			case 2:
				trendscannerbearishsingle.BearOpenGapDown = 2;
				break;
			case 4:
				trendscannerbearishsingle.BearPDLow = 4;
				break;
			case 6:
				trendscannerbearishsingle.BearBelowPDClose = 6;
				break;
			case 8:
				trendscannerbearishsingle.BearTradeBelowDMA = 8;
				break;
			case 10:
				trendscannerbearishsingle.BearSupLevelDaily = 10;
				break;
			case 14:
				trendscannerbearishsingle.BearBelowAverage = 14;
				break;
			case 16:
				trendscannerbearishsingle.BearSupLevelweekly = 16;
				break;
			case 18:
				trendscannerbearishsingle.BearSupLevelMontly = 18;
				break;
			}
		}

		/// <summary>
		/// Stores the shown tab as four flags in TrendProcess, which the constructor reads to
		/// reopen it, and then applies that tab through SelectTab.
		/// </summary>
		private void tabCtrlTS_SelectedIndexChanged(object sender, EventArgs e)
		{
			switch (this.tabCtrlTS.SelectedIndex)
			{
			case 0:
				TrendProcess.TabBullish = true;
				TrendProcess.TabBearish = false;
				TrendProcess.TabOthers = false;
				TrendProcess.TabAll = false;
				this.ComboEnable(true);
				break;
			case 1:
				TrendProcess.TabBullish = false;
				TrendProcess.TabBearish = true;
				TrendProcess.TabOthers = false;
				TrendProcess.TabAll = false;
				this.ComboEnable(true);
				break;
			case 2:
				TrendProcess.TabBullish = false;
				TrendProcess.TabBearish = false;
				TrendProcess.TabOthers = true;
				TrendProcess.TabAll = false;
				this.ComboEnable(true);
				break;
			case 3:
				TrendProcess.TabBullish = false;
				TrendProcess.TabBearish = false;
				TrendProcess.TabOthers = false;
				TrendProcess.TabAll = true;
				// The first visit applies each tab in turn with its own saved exchange and index.
				// This leaves the lists, codes and market IDs that AllFilterData reads.
				if (this._isallselfirst)
				{
					if (this.cboXch.Items.Count > 0)
					{
						this.cboXch.SelectedIndex = this._bullSelXch;
					}
					if (TrendProcess.BUSelInd >= 0 && this.cboIndices.Items.Count > this._bullSelInd)
					{
						this.cboIndices.SelectedIndex = this._bullSelInd;
					}
					this.BullApply();
					if (this.cboXch.Items.Count > 0)
					{
						this.cboXch.SelectedIndex = this._bearSelXch;
					}
					if (TrendProcess.BESelInd >= 0 && this.cboIndices.Items.Count > this._bearSelInd)
					{
						this.cboIndices.SelectedIndex = this._bearSelInd;
					}
					this.BtnBear();
					if (this.cboXch.Items.Count > 0)
					{
						this.cboXch.SelectedIndex = this._otSelXch;
					}
					if (TrendProcess.OTSelInd >= 0 && this.cboIndices.Items.Count > this._otSelInd)
					{
						this.cboIndices.SelectedIndex = this._otSelInd;
					}
					this.BtnOthers();
					this._isallselfirst = false;
				}
				// The All tab has no selection of its own, so its selection controls are hidden.
				this.ComboEnable(false);
				break;
			default:
				TrendProcess.TabBullish = TrendProcess.TabBearish;
				TrendProcess.TabBearish = !TrendProcess.TabBullish;
				this.ComboEnable(true);
				break;
			}
			this.SelectTab();
		}

		/// <summary>
		/// Shows or hides the exchange and index combos, Apply, Add to Watchlist, the symbol list
		/// button and Hide together.
		/// </summary>
		private void ComboEnable(bool isenable)
		{
			this.cboIndices.Visible = isenable;
			this.cboXch.Visible = isenable;
			this.btnApply.Visible = isenable;
			this.btnAddtoWatchlist.Visible = isenable;
			this.btnSymList.Visible = isenable;
			this.chkHide.Visible = isenable;
		}

		/// <summary>
		/// Puts the tab's own exchange and index back into the combos, then applies the tab. An
		/// index beyond the list now shown is left as the combo has it.
		/// </summary>
		private void SelectTab()
		{
			switch (this.tabCtrlTS.SelectedIndex)
			{
			case 0:
				if (this.cboXch.Items.Count > 0)
				{
					this.cboXch.SelectedIndex = this._bullSelXch;
				}
				if (TrendProcess.BUSelInd >= 0 && this.cboIndices.Items.Count > this._bullSelInd)
				{
					this.cboIndices.SelectedIndex = this._bullSelInd;
				}
				this.BullApply();
				return;
			case 1:
				if (this.cboXch.Items.Count > 0)
				{
					this.cboXch.SelectedIndex = this._bearSelXch;
				}
				if (TrendProcess.BESelInd >= 0 && this.cboIndices.Items.Count > this._bearSelInd)
				{
					this.cboIndices.SelectedIndex = this._bearSelInd;
				}
				this.BtnBear();
				return;
			case 2:
				if (this.cboXch.Items.Count > 0)
				{
					this.cboXch.SelectedIndex = this._otSelXch;
				}
				if (TrendProcess.OTSelInd >= 0 && this.cboIndices.Items.Count > this._otSelInd)
				{
					this.cboIndices.SelectedIndex = this._otSelInd;
				}
				this.BtnOthers();
				return;
			case 3:
				this.BtnAllTrend();
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Others apply, choosing the market like BullApply. Each ticked threshold must parse as a
		/// number; zero and negative values are accepted.
		/// </summary>
		private void BtnOthers()
		{
			if (LoginManager.Entitlement > FeatureMaster.UserDiamond && this._selXch < UC.GetBrokerMktCount())
			{
				if (!UC.IsActiveMarket(UC.GetMarketID(this._selXchName)))
				{
					this._isOtActiveMarket = false;
					this._tblOthers.RowCount = 0;
					ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + this._selXchName + " " + Strings.Strings.Get("XCH"));
					return;
				}
				this._midOt = UC.GetBrokerMktID(this._selXch);
				this._otSelXch = this._selXch;
				this._otSelInd = this._selInd;
				this._otSelIndName = this._selIndName;
				this._isOtActiveMarket = true;
			}
			else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || this._selXch >= UC.GetActiveMktCount())
			{
				this._midOt = UC.GetBrokerMktID(this._selXch);
				this._otSelXch = this._selXch;
				this._otSelInd = this._selInd;
				this._otSelIndName = this._selIndName;
				this._isOtActiveMarket = true;
			}
			else
			{
				this._midOt = 0;
			}
			if (this.chkGreaterper.Checked)
			{
				// Empty or non-numeric text shows a message and stops the apply.
				double oiUp;
				if (!double.TryParse(this.txtOIHigh.Text.Trim(), out oiUp))
				{
					ConfirmBox.Show("Please enter a valid number");
					return;
				}
				TrendProcess.OTOIUp = oiUp;
				this._oih = 11;
			}
			else
			{
				this._oih = -1;
			}
			if (this.chkLowper.Checked)
			{
				double oiDown;
				if (!double.TryParse(this.txtOILow.Text.Trim(), out oiDown))
				{
					ConfirmBox.Show("Please enter a valid number");
					return;
				}
				TrendProcess.OTOIDown = oiDown;
				this._oil = 12;
			}
			else
			{
				this._oil = -1;
			}
			// Unlike the other applies, SetFilterValue is not called here.
			TrendProcess.OTOIHigh = this.chkGreaterper.Checked;
			TrendProcess.OTOILow = this.chkLowper.Checked;
			TrendProcess.OTSelWL = this._selXch;
			TrendProcess.OTSelInd = this._otSelInd;
			TrendProcess.OTSelIndName = this._otSelIndName;
			TrendProcess.Hide = this.chkHide.Checked;
			// The scan restarts from the first open-interest entry with fresh show-once records.
			this._otcount = 0;
			_others.Clear();
			this._otherScanData.Clear();
			this._firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
			if (this.OthersData())
			{
				this._oldbullSelXch = this._otSelXch;
				this._oldotSelInd = this._otSelInd;
			}
			this.CheckOthersingleEvent();
			this.OthersFilterData();
		}

		/// <summary>
		/// Examines the open-interest feed from _otcount; the loop moves i and _otcount together.
		/// </summary>
		private void OthersFilterData()
		{
			try
			{
				if (this._wlOtToks != null)
				{
					int oICount = TrendProcess.GetOICount();
					if (oICount == 0)
					{
						this._tblOthers.RowCount = 0;
						this._tblOthers.InvalidateTable();
					}
					if (oICount != this._otcount)
					{
						for (int i = this._otcount; i < oICount; i++, this._otcount++)
						{
							TrendData oIData = TrendProcess.GetOIData(i);
							if (oIData != null)
							{
								// Both thresholds are tested whichever boxes are ticked; the code
								// check below decides which entries show. With up 5 and down -3,
								// changes of 6 and -4 pass and 2 is skipped.
								double oiChangePer = double.Parse(oIData.oichgPer);
								if (oiChangePer >= TrendProcess.OTOIUp || oiChangePer < TrendProcess.OTOIDown)
								{
									// A value that fails to parse throws, ending this pass; the
									// catch logs it.
									int underlyingToken = int.Parse(Symbols.Symbols.UnderLyingToken(oIData.token));
									string marketName = Symbols.Symbols.MarketName(oIData.token);
									string symbolType = Symbols.Symbols.SType(oIData.token);
									// For the chosen market, only stock-type ("S") entries must
									// have their underlying or themselves in the list, and other
									// types pass. For other markets, every entry must.
									if (marketName == this._selXchName)
									{
										if (symbolType == "S" && !this._wlOtToks.Contains(underlyingToken) && !this._wlOtToks.Contains(oIData.token))
										{
											continue;
										}
									}
									else if (!this._wlOtToks.Contains(underlyingToken) && !this._wlOtToks.Contains(oIData.token))
									{
										continue;
									}
									// Show-once is tracked by underlying token, so one
									// underlying's derivatives share a code.
									if (!this._firstsingleevent || !this.CheckOthersSingleevent(underlyingToken, oIData.con))
									{
										if (oIData.con == this._oih || oIData.con == this._oil)
										{
											if (this._firstsingleevent)
											{
												this.AddOthersSingleScandata(underlyingToken, oIData.con);
											}
											_others.Add(i);
										}
									}
								}
							}
						}
						this._tblOthers.RowCount = _others.Count;
						this._tblOthers.InvalidateTable();
					}
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Returns true when the underlying's record already holds code 11 or 12.
		/// </summary>
		private bool CheckOthersSingleevent(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			if (!this._otherScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return false;
			}
			int firedCode = -2;
			switch (code)
			{
			case 11:
				firedCode = trendScannerSingleEvent.OIAbove;
				break;
			case 12:
				firedCode = trendScannerSingleEvent.OIBelow;
				break;
			}
			return firedCode == code;
		}

		/// <summary>
		/// Marks code 11 or 12 as shown for the underlying; other codes change nothing.
		/// </summary>
		private void AddOthersSingleScandata(int token, int code)
		{
			TrendScannerSingleEvent trendScannerSingleEvent;
			if (!this._otherScanData.TryGetValue(token, out trendScannerSingleEvent))
			{
				return;
			}
			switch (code)
			{
			case 11:
				trendScannerSingleEvent.OIAbove = 11;
				return;
			case 12:
				trendScannerSingleEvent.OIBelow = 12;
				return;
			default:
				return;
			}
		}

		/// <summary>
		/// Same source choice as BearishData, using the others tab's selection and market ID.
		/// </summary>
		private bool OthersData()
		{
			try
			{
				List<int> list;
				if (this.cboXch.Enabled)
				{
					if (this._otSelXch < UC.GetBrokerMktCount())
					{
						if (this._otSelInd == 0 && this._otSelIndName == "All Markets")
						{
							list = Symbols.Symbols.CashTokens(this._midOt);
							return this.LoadOtTokenList(list);
						}
						if (this._otSelIndName == "Underlying FnO Scrips")
						{
							list = Symbols.Symbols.CashInFO(this._midOt);
							return this.LoadOtTokenList(list);
						}
						list = SIMap.MappedTokensList(this._midOt, this._otSelIndName);
						return this.LoadOtTokenList(list);
					}
					else if (this._otSelXch >= UC.GetBrokerMktCount())
					{
						list = WList.GetWLItems(this._otSelIndName);
						return this.LoadOtTokenList(list);
					}
				}
				else
				{
					list = WList.GetWLItems(this._otSelIndName);
					return this.LoadOtTokenList(list);
				}
				return true;
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return false;
			}
		}

		/// <summary>
		/// A list within the limit is copied in place and returns true. Over the limit, the table
		/// is emptied without a message. When the tab's exchange index is 0, it restores the last
		/// good index and applies again.
		/// </summary>
		private bool LoadOtTokenList(List<int> t)
		{
			if (t == null)
			{
				this._wlOtToks.Clear();
				this._tblOthers.RowCount = 0;
				this._tblOthers.InvalidateTable();
				return false;
			}
			if (t.Count <= FeatureMaster.TotalSymbol)
			{
				this._wlOtToks.Clear();
				foreach (int current in t)
				{
					this._wlOtToks.Add(current);
				}
				return true;
			}
			this._wlOtToks.Clear();
			this._tblOthers.RowCount = 0;
			this._tblOthers.InvalidateTable();
			if (this._otSelXch == 0)
			{
				this.cboIndices.SelectedIndex = this._oldotSelInd;
				this.btnApply_Click(null, null);
			}
			return false;
		}

		/// <summary>
		/// Detaches the four tables, removes the event handlers, stores the layout managers and
		/// saves the settings before the handle goes.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (this._tblAll != null)
			{
				this._tblAll.RemoveTableList(this._tblAll);
			}
			if (this._tblBearish != null)
			{
				this._tblBearish.RemoveTableList(this._tblBearish);
			}
			if (this._tblBullish != null)
			{
				this._tblBullish.RemoveTableList(this._tblBullish);
			}
			if (this._tblOthers != null)
			{
				this._tblOthers.RemoveTableList(this._tblOthers);
			}
			EventManager.Remove("UpdateLTDateTime", new EventManager.CommandEventHandler(this.UpdateLtDateTime));
			EventManager.Remove("MarketOpenclr", new EventManager.CommandEventHandler(this.MarketOpen));
			EventManager.Remove("UpdateOI", new EventManager.CommandEventHandler(this.UpdateOi));
			EventManager.Remove("GlobalFontChanged", new EventManager.CommandEventHandler(this.CustFontChanged));
			TableManagers.Set("TrendBear", this._tmBear);
			TableManagers.Set("TrendBull", this._tmBull);
			TableManagers.Set("TrendOther", this._tmOther);
			TableManagers.Set("TrendAll", this._tmAll);
			TrendProcess.Saveinfo();
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// On market open, the shown tab is applied again, so its scan restarts from the first
		/// entry.
		/// </summary>
		private void MarketOpen(object obj)
		{
			this.tabCtrlTS_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Collects the unique symbols shown on the current tab and, once a watch list is chosen,
		/// opens a symbol selection with them for that list. An empty list name stops.
		/// </summary>
		private void btnAddtoWatchlist_Click(object sender, EventArgs e)
		{
			List<int> uniqueData = this.LoadUniqueSymbolList();
			SelectWatchListDialog selectWatchListDialog = new SelectWatchListDialog(true);
			if (selectWatchListDialog.ShowDialog() == DialogResult.OK)
			{
				string selectedWLName = selectWatchListDialog.SelectedWLName;
				if (selectedWLName == "")
				{
					return;
				}
				SymbolsSelection symbolsSelection = new SymbolsSelection(uniqueData, selectedWLName);
				symbolsSelection.ShowDialog();
			}
		}

		/// <summary>
		/// Returns the current tab's shown symbols, newest first, each only once. The loop runs to
		/// the feed count but reads only indexes within the tab's rows. The All tab adds nothing.
		/// UniToks is cleared and returned each call, so callers get the same list object.
		/// </summary>
		public List<int> LoadUniqueSymbolList()
		{
			UniToks.Clear();
			int count;
			if (this.tabCtrlTS != null && this.tabCtrlTS.SelectedIndex == 0)
			{
				count = TrendProcess.GetBullishCount();
				if (count <= 0)
				{
					ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
					return UniToks;
				}
				for (int i = 0; i < count; i++)
				{
					if (_bullish.Count > 0 && i < _bullish.Count)
					{
						TrendData bullishData = TrendProcess.GetBullishData(_bullish[_bullish.Count - 1 - i]);
						if (bullishData != null && !UniToks.Contains(bullishData.token))
						{
							UniToks.Add(bullishData.token);
						}
					}
				}
			}
			else if (this.tabCtrlTS != null && this.tabCtrlTS.SelectedIndex == 1)
			{
				count = TrendProcess.GetBearishCount();
				if (count <= 0)
				{
					ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
					return UniToks;
				}
				for (int j = 0; j < count; j++)
				{
					if (_bearish.Count > 0 && j < _bearish.Count)
					{
						TrendData bearishData = TrendProcess.GetBearishData(_bearish[_bearish.Count - 1 - j]);
						if (bearishData != null && !UniToks.Contains(bearishData.token))
						{
							UniToks.Add(bearishData.token);
						}
					}
				}
			}
			else if (this.tabCtrlTS != null && this.tabCtrlTS.SelectedIndex == 2)
			{
				count = TrendProcess.GetOICount();
				if (count <= 0)
				{
					ConfirmBox.Show(Strings.Strings.Get("NOSYMBOLTOWL"));
					return UniToks;
				}
				for (int k = 0; k < count; k++)
				{
					if (_others.Count > 0 && k < _others.Count)
					{
						TrendData oIData = TrendProcess.GetOIData(_others[_others.Count - 1 - k]);
						if (oIData != null && !UniToks.Contains(oIData.token))
						{
							UniToks.Add(oIData.token);
						}
					}
				}
			}
			return UniToks;
		}

		/// <summary>
		/// Raises the tab's update event before opening its symbol list window; the All tab opens
		/// nothing.
		/// </summary>
		private void btnSymList_Click(object sender, EventArgs e)
		{
			if (this.tabCtrlTS == null)
			{
				return;
			}
			switch (this.tabCtrlTS.SelectedIndex)
			{
			case 0:
				EventManager.Invoke("UpdateTSBUScrips", null);
				Core.WorkSpace.Manager.Create("FrmTrendScanBullSymList", null, WindowsBound.Get("FrmScripSymList"));
				break;
			case 1:
				EventManager.Invoke("UpdateTSBEScrips", null);
				Core.WorkSpace.Manager.Create("FrmTrendScanBearSymList", null, WindowsBound.Get("FrmScripSymList"));
				break;
			case 2:
				EventManager.Invoke("UpdateTSOIScrips", null);
				Core.WorkSpace.Manager.Create("FrmTrendScanOISymList", null, WindowsBound.Get("FrmScripSymList"));
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// The gap input is usable only while its condition is ticked.
		/// </summary>
		private void chkOpenHigh_CheckedChanged(object sender, EventArgs e)
		{
			this.txtOGUP.Enabled = this.chkOpenHigh.Checked;
		}
	

		/// <summary>
		/// Display row r reads the kept list from its end, so row 0 is the newest. With _bullish
		/// holding 4, 9 and 12, row 0 gives feed entry 12 and row 2 gives entry 4. Other rows give
		/// null.
		/// </summary>
		private TrendData BullishRow(int r)
		{
			return r >= 0 && r < _bullish.Count ? TrendProcess.GetBullishData(_bullish[_bullish.Count - 1 - r]) : null;
		}

		/// <summary>
		/// Bearish rows, newest first, mapped the same way.
		/// </summary>
		private TrendData BearishRow(int r)
		{
			return r >= 0 && r < _bearish.Count ? TrendProcess.GetBearishData(_bearish[_bearish.Count - 1 - r]) : null;
		}

		/// <summary>
		/// Open-interest rows, newest first.
		/// </summary>
		private TrendData OthersRow(int r)
		{
			return r >= 0 && r < _others.Count ? TrendProcess.GetOIData(_others[_others.Count - 1 - r]) : null;
		}

		/// <summary>
		/// All tab rows, newest first, read from the combined feed.
		/// </summary>
		private TrendData AllRow(int r)
		{
			return r >= 0 && r < _allitems.Count ? TrendProcess.GetAllTrendData(_allitems[_allitems.Count - 1 - r]) : null;
		}

		/// <summary>
		/// A signal as it stood when it fired: its time, the symbol, the price and change then,
		/// the day's volume, and the condition met (with the percentage or the moving average's days
		/// where the condition has one).
		/// </summary>
		private void PaintRow(Table tbl, TrendData data, PaintCellArgs e)
		{
			if (data == null) return;
			// A row is highlighted when its token is the table's selected token, so all rows of
			// that symbol are highlighted together.
			e.Selected = tbl.selectedToken == data.token;
			switch (e.ID)
			{
				case "APPTIME":
					e.CellValue = data.time;
					break;
				case "Ticker":
					e.CellValue = Symbols.Symbols.Series(data.token) == "XX" ? Symbols.Symbols.Name(data.token) : Symbols.Symbols.Ticker(data.token);
					// Odd codes are bullish and get the up color. Code 11 is odd but an
					// open-interest code, so it and code 12 get the down color with the bearish
					// codes.
					e.TextColor = data.con % 2 == 1 && data.con != 11 ? TableDefaults.ChangeUpColor : TableDefaults.ChangeDownColor;
					break;
				case "SYMBOL_TPRICE":
					e.CellValue = data.ltPrice;
					break;
				case "SYMBOL_CHANGEPC":
					e.CellValue = data.chgPer;
					// The color comes from the text: a leading "-" gives down, a leading "0.00"
					// keeps the default, and anything else gives up.
					if (data.chgPer != null && data.chgPer.StartsWith("-"))
						e.TextColor = TableDefaults.ChangeDownColor;
					else if (data.chgPer != null && !data.chgPer.StartsWith("0.00"))
						e.TextColor = TableDefaults.ChangeUpColor;
					break;
				case "SYMBOL_TOTVOL":
					// Volume is shown with group separators and no decimals.
					e.CellValue = data.totalvalue.ToString("n0");
					break;
				case "OICHGPER":
					e.CellValue = data.oichgPer;
					break;
				case "SCANCONDITION":
					// A code outside the conditions table shows an empty condition.
					string condition = data.con > 0 && data.con < _conditions.Length ? _conditions[data.con] : "";
					// Code 7 with day 50 and price 1.234 shows "Crossing above Moving Avg (50 DMA)
					// 1.23%". Code 1 with price 2.5 shows "Open gap up 2.50%". Codes 1 to 6 with a
					// price of 0 get no percentage.
					if (data.con == 7 || data.con == 8)
						condition += " (" + data.day + " DMA) " + data.price.ToString("N2") + "%";
					else if (data.con >= 1 && data.con <= 6 && data.price != 0)
						condition += " " + data.price.ToString("N2") + "%";
					e.CellValue = condition;
					break;
			}
		}

		/// <summary>
		/// The chosen signal's symbol becomes the selected one, and the scan-and-chart workspace's
		/// chart shows it.
		/// </summary>
		private void RowSelected(Table tbl, TrendData data)
		{
			if (data == null) return;
			tbl.selectedToken = data.token;
			_cMenuSym.selectedToken = data.token;
			LoginManager.LastTokenSelected = data.token;
			// The table is redrawn so every row of the newly selected token is highlighted.
			tbl.InvalidateTable();
			EventManager.Invoke("ScanAndChart", data.token);
		}

		/// <summary>
		/// The bullish tab's Apply: the checked conditions (each with its input, which must be above
		/// zero, the gap at least zero) go to TrendProcess, whose levels are worked out again, and
		/// the chosen list is scanned from the first signal.
		/// </summary>
		private void BullApply()
		{
			this.epBullish.Clear();
			// Above diamond entitlement with a broker market chosen, an unsubscribed market
			// empties the table, shows a message and stops. At or below diamond, or for entries
			// beyond the active market count, the combo selection becomes the tab's own. Otherwise
			// the market ID is 0 and the tab's earlier selection stays.
			if (LoginManager.Entitlement > FeatureMaster.UserDiamond && this._selXch < UC.GetBrokerMktCount())
			{
				if (!UC.IsActiveMarket(UC.GetMarketID(this._selXchName)))
				{
					this._tblBullish.RowCount = 0;
					this._isBullActiveMarket = false;
					ConfirmBox.Show(Strings.Strings.Get("XCHNOSUBSC") + " " + this._selXchName + " " + Strings.Strings.Get("XCH"));
					return;
				}
				this._midbull = UC.GetBrokerMktID(this._selXch);
				this._bullSelXch = this._selXch;
				this._bullSelInd = this._selInd;
				this._bullSelIndName = this._selIndName;
				this._isBullActiveMarket = true;
			}
			else if (LoginManager.Entitlement <= FeatureMaster.UserDiamond || this._selXch >= UC.GetActiveMktCount())
			{
				this._midbull = UC.GetBrokerMktID(this._selXch);
				this._bullSelXch = this._selXch;
				this._bullSelInd = this._selInd;
				this._bullSelIndName = this._selIndName;
				this._isBullActiveMarket = true;
			}
			else
			{
				this._midbull = 0;
			}
			if (this.chkOpenHigh.Checked)
			{
				if (this.txtOGUP.Text.Trim() == "" || this.txtOGUP.Price < 0.0)
				{
					this.epBullish.SetError(this.txtOGUP, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BUGapUp = this.txtOGUP.Price;
				this._oh = 1;
			}
			else
			{
				this._oh = -1;
			}
			// These two conditions have no input, so ticking the box is enough.
			this._rch = this.chkRCPDHigh.Checked ? 3 : -1;
			this._bualtpao = this.chkLtpAopavg.Checked ? 13 : -1;
			if (this.chkPDayFPHigh.Checked)
			{
				if (this.txtRCAbovePDayClose.Text.Trim() == "" || this.txtRCAbovePDayClose.Price <= 0.0)
				{
					this.epBullish.SetError(this.txtRCAbovePDayClose, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BURCPClose = this.txtRCAbovePDayClose.Price;
				this._fph = 5;
			}
			else
			{
				this._fph = -1;
			}
			if (this.chkBullMA.Checked)
			{
				if (this.txtBullPrice.Text.Trim() == "" || this.txtBullPrice.Price <= 0.0)
				{
					this.epBullish.SetError(this.txtBullPrice, Strings.Strings.Get("VALUEGREATERZERO"));
					return;
				}
				TrendProcess.BUMAPrice = this.txtBullPrice.Price;
				// Appending "" turns a null selection into empty text, which fails to parse and
				// leaves BUMADay at 0.
				int.TryParse(this.cboBullDays.SelectedItem + "", out TrendProcess.BUMADay);
				this._maBull = 7;
			}
			else
			{
				this._maBull = -1;
			}
			if (this.chkResLevel.Checked)
			{
				TrendProcess.BURESLevel = this.cboResLevel.SelectedItem + "";
				TrendProcess.BURESPeriod = this._selResprd;
				// The period picks the code: 9 daily, 15 weekly, 17 monthly.
				this._resBullD = this._selResprd == 'W' ? 15 : this._selResprd == 'M' ? 17 : 9;
			}
			else
			{
				this._resBullD = -1;
				this._resBullW = -1;
				this._resBullM = -1;
			}
			TrendProcess.BUOPGAP = this.chkOpenHigh.Checked;
			TrendProcess.BURCPDAYHIGH = this.chkRCPDHigh.Checked;
			TrendProcess.BURCPDAYCLOSE = this.chkPDayFPHigh.Checked;
			TrendProcess.BURES = this.chkResLevel.Checked;
			TrendProcess.BUSelWL = this._selXch;
			TrendProcess.BUSelInd = this._bullSelInd;
			TrendProcess.BUSelIndname = this._bullSelIndName;
			TrendProcess.BUMA = this.chkBullMA.Checked;
			TrendProcess.BUALOAVG = this.chkLtpAopavg.Checked;
			TrendProcess.Hide = this.chkHide.Checked;
			// All settings are stored before SetFilterValue runs and the scan restarts.
			TrendProcess.SetFilterValue();
			// Clearing the count, rows and records makes BullishFilterData examine the bullish
			// feed from its first entry.
			this._bullCount = 0;
			_bullish.Clear();
			this._bullScanData.Clear();
			this._firstsingleevent = LoginManager.IsSingleTimeeventTSScanner;
			// The selection is kept for a later restore only when the list loaded.
			if (this.BullishData())
			{
				this._oldbullSelXch = this._bullSelXch;
				this._oldBullSelInd = this._bullSelInd;
			}
			// Records must exist before filtering, or CheckBullSingleevent finds none and nothing
			// is held back.
			this.CheckBullishsingleEvent();
			this.BullishFilterData();
		}

		/// <summary>
		/// Loads the bullish tab's tokens from TokenList; an exception is logged and returns false.
		/// </summary>
		private bool BullishData()
		{
			try
			{
				return this.LoadBullTokenList(this.TokenList(this._bullSelXch, this._bullSelInd, this._bullSelIndName, this._midbull));
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
				return false;
			}
		}

		/// <summary>
		/// A tab's symbols: the market's cash symbols ("All Markets"), its F&amp;O underlyings, an
		/// index's or sector's members, or a watch list.
		/// </summary>
		private List<int> TokenList(int selXch, int selInd, string selIndName, int mid)
		{
			// A disabled exchange combo, or the watch list entry placed after the broker markets,
			// means the index name is a watch list name.
			if (!this.cboXch.Enabled || selXch >= UC.GetBrokerMktCount())
				return WList.GetWLItems(selIndName);
			if (selInd == 0 && selIndName == "All Markets")
				return Symbols.Symbols.CashTokens(mid);
			if (selIndName == "Underlying FnO Scrips")
				return Symbols.Symbols.CashInFO(mid);
			return SIMap.MappedTokensList(mid, selIndName);
		}

		/// <summary>
		/// Used only in show-once mode. Gives every bullish token a record with all eight fields at
		/// -1. The indexer lets a repeated token simply overwrite its record.
		/// </summary>
		private void CheckBullishsingleEvent()
		{
			if (!this._firstsingleevent)
			{
				return;
			}
			this._wlBullToks.ForEach(delegate(int tok)
			{
				this._bullScanData[tok] = new TrendScannerSingleEvent(-1, -1, -1, -1, -1, -1, -1, -1);
			});
		}

		/// <summary>
		/// Used only in show-once mode. Gives every bearish token a fresh record with all eight
		/// fields at -1.
		/// </summary>
		private void CheckBearishsingleEvent()
		{
			if (!this._firstsingleevent)
			{
				return;
			}
			this._wlBearToks.ForEach(delegate(int tok)
			{
				this._bearScanData[tok] = new Trendscannerbearishsingle(-1, -1, -1, -1, -1, -1, -1, -1);
			});
		}

		/// <summary>
		/// Target of SingleEventField for unknown codes. It is reset to -2 on every use, so it
		/// never equals a code and anything written to it is lost on the next call.
		/// </summary>
		private static int _noCondition;

		/// <summary>
		/// The show-once field of a condition code.
		/// </summary>
		private static ref int SingleEventField(TrendScannerSingleEvent ev, int code)
		{
			// Lets AllFilterData test and mark any of the eighteen codes on one record through a
			// single reference, without a switch per tab.
			switch (code)
			{
				case 1: return ref ev.BullOpenGapUp;
				case 3: return ref ev.BullPDHigh;
				case 5: return ref ev.BullAbovePDClose;
				case 7: return ref ev.BullTradeAboveDMA;
				case 9: return ref ev.BullResLevelDaily;
				case 13: return ref ev.BullAboveAverage;
				case 15: return ref ev.BullResLevelweekly;
				case 17: return ref ev.BullResLevelMontly;
				case 2: return ref ev.BearOpenGapDown;
				case 4: return ref ev.BearPDLow;
				case 6: return ref ev.BearBelowPDClose;
				case 8: return ref ev.BearTradeBelowDMA;
				case 10: return ref ev.BearSupLevelDaily;
				case 14: return ref ev.BearBelowAverage;
				case 16: return ref ev.BearSupLevelweekly;
				case 18: return ref ev.BearSupLevelMontly;
				case 11: return ref ev.OIAbove;
				case 12: return ref ev.OIBelow;
				default:
					_noCondition = -2;
					return ref _noCondition;
			}
		}

		/// <summary>
		/// The All tab: every signal, in the order they fired, that the tab it belongs to would
		/// show: a bullish one for a symbol of the bullish tab's list under a bullish condition that
		/// is on, a bearish one likewise, an open interest one for a derivative whose underlying (or
		/// itself) is in the others list; shown once per symbol and condition when show-once is on.
		/// </summary>
		private void AllFilterData()
		{
			try
			{
				int count = TrendProcess.GetAllTrendCount();
				if (count == 0)
				{
					this._tblAll.RowCount = 0;
					this._tblAll.InvalidateTable();
				}
				for (int i = this._allCount; i < count; i++, this._allCount++)
				{
					TrendData data = TrendProcess.GetAllTrendData(i);
					if (data == null) continue;
					// The tab a signal belongs to: codes 11 and 12 go to 3 (others), other odd
					// codes to 1 (bullish), and even codes to 2 (bearish). For example, 5 goes to
					// 1, 8 goes to 2 and 11 goes to 3.
					int key = data.con == 11 || data.con == 12 ? 3 : data.con % 2 == 1 ? 1 : 2;
					List<int> toks;
					if (!this._wlAllTokDictionary.TryGetValue(key, out toks)) continue;
					int token = data.token;
					if (key == 3)
					{
						int underlying;
						// An underlying that fails to parse becomes 0. The entry then passes only
						// when its own token is in the list.
						int.TryParse(Symbols.Symbols.UnderLyingToken(data.token), out underlying);
						if (!toks.Contains(underlying) && !toks.Contains(data.token)) continue;
						// Open-interest signals are tracked for show-once by underlying, like
						// OthersFilterData.
						token = underlying;
					}
					else if (!toks.Contains(data.token))
					{
						continue;
					}
					// The enabled codes of the signal's tab, with -1 for those switched off, as
					// that tab's last apply left them.
					int[] on = key == 1 ? new[] { _oh, _rch, _fph, _maBull, _resBullD, _bualtpao, _resBullW, _resBullM }
						: key == 2 ? new[] { _ol, _rcl, _fpl, _maBear, _supBearD, _bebltpao, _supBearW, _supBearM }
						: new[] { _oih, _oil };
					if (Array.IndexOf(on, data.con) < 0) continue;
					// The same gap rules as the bullish and bearish filters: with 1.5 entered, an
					// up gap of 1.2 is dropped, and a down gap of -1.2 is dropped.
					if (data.con == 1 && TrendProcess.BUOPGAP && data.price < this.txtOGUP.Price) continue;
					if (data.con == 2 && TrendProcess.BEOPGAP && data.price > -this.txtOGDown.Price) continue;
					TrendScannerSingleEvent ev;
					// A token without a record is always shown. One with a record is shown once
					// per code, and then that code is marked.
					if (this._firstsingleevent && this._allScanData.TryGetValue(token, out ev))
					{
						ref int shown = ref SingleEventField(ev, data.con);
						if (shown == data.con) continue;
						shown = data.con;
					}
					this._allitems.Add(i);
				}
				this._tblAll.RowCount = this._allitems.Count;
				this._tblAll.InvalidateTable();
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// New signals come in as the day's trades do: the tab shown takes them in.
		/// </summary>
		private void UpdateLtDateTime(object obj)
		{
			// The others tab is left to UpdateOi; the All tab takes its new entries here as well.
			OnUiThread(() =>
			{
				switch (this.tabCtrlTS.SelectedIndex)
				{
					case 0:
						this.BullishFilterData();
						break;
					case 1:
						this.BearishFilterData();
						break;
					case 3:
						this.AllFilterData();
						break;
				}
			});
		}

		/// <summary>
		/// New open-interest entries go to the others tab, or to the All tab when it is shown.
		/// </summary>
		private void UpdateOi(object obj)
		{
			OnUiThread(() =>
			{
				if (this.tabCtrlTS.SelectedIndex == 2)
					this.OthersFilterData();
				else if (this.tabCtrlTS.SelectedIndex == 3)
					this.AllFilterData();
			});
		}

		/// <summary>
		/// Before the handle exists, the action runs at once unless the form is disposed. After
		/// that, calls from another thread are queued to the UI thread with BeginInvoke and calls
		/// on it run directly.
		/// </summary>
		private void OnUiThread(MethodInvoker action)
		{
			if (IsDisposed || !IsHandleCreated)
			{
				if (!IsDisposed) action();
				return;
			}
			if (InvokeRequired)
				BeginInvoke(action);
			else
				action();
		}

		/// <summary>
		/// Reapplies each table's layout manager after the global font changes.
		/// </summary>
		private void CustFontChanged(object obj)
		{
			this._tblBullish.Customize(this._tmBull);
			this._tblBearish.Customize(this._tmBear);
			this._tblOthers.Customize(this._tmOther);
			this._tblAll.Customize(this._tmAll);
		}

		/// <summary>
		/// A market lists "All Markets", its indices, its F&amp;O underlyings and its sectors; the
		/// last entry lists the watch lists.
		/// </summary>
		private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cboXch.SelectedIndex < 0) return;
			this._selXch = this.cboXch.SelectedIndex;
			this._selXchName = this.cboXch.SelectedItem.ToString().Trim();
			this.cboIndices.Items.Clear();
			// A broker market lists "All Markets" first, then its indices in SIMap order, then its
			// F&O entry, then its sectors sorted by name.
			if (this._selXch < UC.GetBrokerMktCount())
			{
				int mid = UC.GetBrokerMktID(this._selXch);
				this.cboIndices.Items.Add("All Markets");
				var indices = SIMap.Indices(mid, "M");
				if (indices != null)
				{
					foreach (var i in indices)
					{
						var toks = SIMap.MappedTokensList(mid, i);
						// An index with no token list, or with more members than
						// FeatureMaster.TotalSymbol, is left out, so a list chosen here stays
						// within the token loaders' limit.
						if (toks != null && toks.Count <= FeatureMaster.TotalSymbol)
							this.cboIndices.Items.Add(i);
					}
				}
				if (Symbols.Symbols.CashInFO(mid) != null)
					this.cboIndices.Items.Add("Underlying FnO Scrips");
				var sectors = SIMap.Indices(mid, "SR");
				if (sectors != null && sectors.Length > 0)
				{
					Array.Sort(sectors);
					foreach (var s in sectors)
					{
						var toks = SIMap.MappedTokensList(mid, s);
						if (toks != null && toks.Count <= FeatureMaster.TotalSymbol)
							this.cboIndices.Items.Add(s);
					}
				}
			}
			else
			{
				var names = WList.GetWL();
				if (names != null) this.cboIndices.Items.AddRange(names);
			}
			// The first entry is selected, so an index is chosen whenever the list has any
			// entries.
			if (this.cboIndices.Items.Count > 0)
				this.cboIndices.SelectedIndex = 0;
		}

		/// <summary>
		/// Keeps the chosen index's position and name; an apply copies them into the shown tab's
		/// own selection.
		/// </summary>
		private void cboIndices_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cboIndices.SelectedIndex < 0) return;
			this._selInd = this.cboIndices.SelectedIndex;
			this._selIndName = this.cboIndices.SelectedItem.ToString();
		}

		/// <summary>
		/// Applies the shown tab's conditions to the exchange and index chosen.
		/// </summary>
		private void btnApply_Click(object sender, EventArgs e)
		{
			switch (this.tabCtrlTS.SelectedIndex)
			{
				case 0:
					this.BullApply();
					break;
				case 1:
					this.BtnBear();
					break;
				case 2:
					this.BtnOthers();
					break;
				case 3:
					this.BtnAllTrend();
					break;
			}
			// The settings are saved after every apply.
			TrendProcess.Saveinfo();
		}

		/// <summary>
		/// Hide folds the conditions away, leaving the results.
		/// </summary>
		private void chkHide_CheckedChanged(object sender, EventArgs e)
		{
			// The flag is stored at once, and each apply stores it again.
			TrendProcess.Hide = this.chkHide.Checked;
			this.tblLayPnlBullCond.Visible = !this.chkHide.Checked;
			this.tblLayPnlBearCond.Visible = !this.chkHide.Checked;
			this.tblLayPnlOTcond.Visible = !this.chkHide.Checked;
		}
	}
}
