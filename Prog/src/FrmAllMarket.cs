/*
 * Shows a market-watch window whose rows are instrument tokens, loaded either from a saved user
 * watchlist or from a generated list (index members, F&O cash, futures by month, spreads, or "BR"
 * lists), and shown as a grid or as a symbol tile layout. The tokens live in _rowVector, and
 * tbl_PaintCell reads each cell's live value from Symbol and related stores on every repaint.
 * Trade data is subscribed for the whole list, while best-price data is subscribed only for the
 * rows on screen; GetVisibleCells keeps _visibleToks in step as the view scrolls or changes. Init
 * registers the app-wide event handlers and OnHandleDestroyed removes them. The static
 * WorkspaceRowIndex lets every instance restore the last selected row, keyed by workspace name or
 * by list name, and a row selection is broadcast to other windows through EventManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using Anns;
using AppLogs;
using Controls;
using Core;
using static Core.AppFrame;
using Core.Table;
using static Core.WorkSpace;
using Data;
using DDEServer;
using ExData;
using Images;
using Prog.Properties;
using SDlg;
using Symbols;
using WL;
using Index = Data.Index;

namespace Prog
{
	public class FrmAllMarket : WndFrame
	{
		/// <summary>
		/// Static, so all market-watch windows share it. tbl_RowSelectionChanged writes the
		/// selected row under the list name, and also under the workspace name when a workspace is
		/// set and the token is a real symbol. OnRowSelection and tbl_gotfocus read the workspace
		/// key first, then the list key.
		/// </summary>
		private static readonly Dictionary<string, int> WorkspaceRowIndex = new Dictionary<string, int>();
		/// <summary>
		/// Set only by the token-list constructor. When true, trade subscriptions are skipped, and
		/// the AddScripToken and CHANGEWL events are neither registered nor acted on.
		/// </summary>
		private readonly bool _isUnderlying;
		private readonly bool _disableWlSelect;
		public bool IsCustomWatchList;
		private readonly Timer _autoScrollTimer = new Timer();
		private CToolButton _addSymbolButton;
		private CToolButton _deleteAllButton;
		private CToolButton _deleteButton;
		private CToolButton _highslowsbutton;
		private CToolButton _rolloverbutton;
		private CToolButton _futarbitragebutton;
		private CToolButton _heatmapbutton;
		private CToolButton _movingavgbutton;
		private CToolButton _rslevelbutton;
		private CToolButton _onlybuysellbutton;
		private CToolButton _hisreturnbutton;
		private CToolButton _unusualbutton;
		private CToolButton _openhlbutton;
		private CToolButton _showHideSnapbutton;
		private CToolButton _addEmptyRowbutton;
		private CToolButton _favWatchlistIconButton;
		private readonly SecCmenu _cMenuInd = new SecCmenu();
		private readonly SymCMenu _cMenuSym = new SymCMenu();
		private bool _showSnap;
		/// <summary>
		/// Token to counter table that is seeded with 4 for each loaded token. It is always reached
		/// through the Flash property and locked on its SyncRoot, because lists are filled from
		/// several paths.
		/// </summary>
		private readonly Hashtable _flash = new Hashtable();
		private readonly Timer _flashTimer = new Timer();
		/// <summary>
		/// Name and type of the list shown before a switch. They are used to restore state when a
		/// new list is rejected, and StoreWatchList saves the rows under _oldWl.
		/// </summary>
		private string _oldWl = "";
		private string _oldWlType = "";
		/// <summary>
		/// Last traded, high and low price seen per token. UpdateHigh, UpdateLow and the
		/// SYMBOL_TPRICE paint compare a new value against these to decide whether to flash, and
		/// then overwrite them.
		/// </summary>
		private readonly Dictionary<int, float> _pPrice = new Dictionary<int, float>();
		private readonly Dictionary<int, float> _hPrice = new Dictionary<int, float>();
		private readonly Dictionary<int, float> _lPrice = new Dictionary<int, float>();
		/// <summary>
		/// Market id of the loaded list. It is 0 for user watchlists, is passed to the
		/// generated-list builders, is folded into Typemid, and when nonzero SetCaption prefixes
		/// the market name.
		/// </summary>
		private int _mid;
		private string _searchKey = "";
		/// <summary>
		/// Row cursor of the auto-scroll timer. OnAutoScrollClick resets it to 0.
		/// </summary>
		private int _selectedIndex;
		/// <summary>
		/// Token of the last handled selection. tbl_RowSelectionChanged returns early when the same
		/// token is selected again, and additions to a user list are anchored to it.
		/// </summary>
		private int _selectedToken;
		private double _iv;
		/// <summary>
		/// Row index of the last handled selection. It is restored by OnActivated and
		/// tbl_SortColumn, and used by AddNewSymbol and OnAddEmptyRow as the insert position.
		/// </summary>
		private int _pSelectedRowIndex;
		private Panel _pnlSnap;
		/// <summary>
		/// Cache of token to implied volatility formatted with two decimals. GetIv writes it under
		/// a lock on the dictionary itself, from both the paint path and the background pass
		/// started in OnLoad.
		/// </summary>
		public readonly Dictionary<int, string> ImpliedVolatility = new Dictionary<int, string>();
		private readonly SymbolLayoutHost _symbolLayout = new SymbolLayoutHost();
		private RowVector _rowVector;
		private CToolStrip _tsSnap;
		private ToolStripLabel _tslblSnapTitle;
		private ToolStripLabel _favWatchlistLabel;
		/// <summary>
		/// Combination of list type, market id and name, e.g. "W1My Watch1". LoadMkt sets it to the
		/// raw name it was given; the switch methods rebuild it as type + mid + name.
		/// </summary>
		public string Typemid = "W1My Watch1";
		public string WatchName = "";
		/// <summary>
		/// Raw list name given to the constructor, or the name chosen later. The values "FO" and
		/// "OP" change the layout: Ticker is hidden and Name shown, most analysis buttons are
		/// hidden, the favourites label is not built, and view subscriptions are skipped.
		/// </summary>
		private string _wlNameTm = "";
		/// <summary>
		/// Readonly and set only in constructors, before LoadMkt runs, so InitializeTable fetches
		/// the matching table manager. An empty string means no workspace; selections are then not
		/// sent to a workspace event.
		/// </summary>
		private readonly string _workSpace = "";
		private string _wlType = "";
		/// <summary>
		/// Chooses between the grid and the symbol tile layout. It is read from the
		/// "WorkspacePrefernces" store, where "1" means grid, and saved again by OnSwitchView.
		/// </summary>
		private bool _isGridView = true;
		/// <summary>
		/// While true, the next tbl_PaintCell queues a GetVisibleCells call and clears the flag.
		/// Adding symbols sets it again so the new rows get best-price subscriptions.
		/// </summary>
		private bool _isfirstload = true;
		private Point _snapLocation;
		private SnapQuoteDQ _snapQuote;
		public Table Tbl;
		private TableManager _tm;
		/// <summary>
		/// Column definitions; the third argument matches each column's position, 0 through 47.
		/// InitializeTable replaces the table manager's column list whenever its length differs
		/// from this array, so adding a column here resets any saved column set.
		/// </summary>
		private readonly TableColumn[] _col = new TableColumn[]
		{
			new TableColumn("FLAG", 40, 0, true, true),
			new TableColumn("Ticker", 130, 1, true, false),
			new TableColumn("Token", 65, 2, false, false),
			new TableColumn("Name", 150, 3, false, false),
			new TableColumn("Series", 25, 4, false, false),
			new TableColumn("Exchange", 15, 5, true, false),
			new TableColumn("SYMBOL_TIME", 65, 6, false),
			new TableColumn("SYMBOL_TPRICE", 65, 7, true),
			new TableColumn("SYMBOL_VOLUME", 65, 8, true),
			new TableColumn("SYMBOL_TICK", 30, 9, true),
			new TableColumn("SYMBOL_CHANGE", 65, 10, true, true),
			new TableColumn("SYMBOL_CHANGEPC", 65, 11, true, true),
			new TableColumn("SYMBOL_BIDQTY", 65, 12, true, true),
			new TableColumn("SYMBOL_BID", 65, 13, true, true),
			new TableColumn("SYMBOL_ASK", 65, 14, true, true),
			new TableColumn("SYMBOL_ASKQTY", 65, 15, true, true),
			new TableColumn("SYMBOL_TOTBID", 75, 16, true, true),
			new TableColumn("SYMBOL_TOTASK", 75, 17, true, true),
			new TableColumn("SYMBOL_OPEN", 65, 18, true, true), new TableColumn("SYMBOL_CLOSE", 65, 19, true, true),
			new TableColumn("SYMBOL_LOW", 65, 20, true, true), new TableColumn("SYMBOL_HIGH", 65, 21, true, true),
			new TableColumn("SYMBOL_AVG", 65, 22, true, true), new TableColumn("SYMBOL_TOTVOL", 75, 23, true, true),
			new TableColumn("SYMBOL_TOTVAL", 115, 24, true, true),
			new TableColumn("SYMBOL_OI", 80, 25, true, true), new TableColumn("NO_CONTRACT", 65, 26, true),
			new TableColumn("StrikePrice", 70, 27, true, true), new TableColumn("ExpDate", 80, 28, true, true),
			new TableColumn("OPTIONTYPE", 43, 29, false, false), new TableColumn("MKTLOT", 70, 30, false, true),
			new TableColumn("SYMBOL_CHANGEOI", 85, 31, false, true),
			new TableColumn("SYMBOL_CHANGEPCOI", 70, 32, false, true),
			new TableColumn("SYMBOL_ISINNUM", 110, 33, false, false),
			new TableColumn("IMPVOL", 65, 34, false, Color.FromArgb(255, 187, 119), Color.FromArgb(255, 169, 83))
			,
			new TableColumn("ONE_YER_RET", 65, 35, false, true), new TableColumn("YER_TODATE_RET", 65, 36, false, true),
			new TableColumn("MON_ONE_RET", 65, 37, false, true), new TableColumn("DAY_FIVE_RET", 65, 38, false, true),
			new TableColumn("SBLBRPHIGH", 65, 39, false, true), new TableColumn("BLBRPLOW", 65, 40, false, true),
			new TableColumn("SYMBOL_POPEN", 65, 41, true, true),
			new TableColumn("CombinedFutOI", 65, 42, true, true),
			new TableColumn("5Days_Avg_Vol", 65, 43, true, true),
			new TableColumn("CombinedFutOIChg", 65, 44, false, true),
			new TableColumn("CombinedFutOIChgPer", 65, 45, false, true),
			new TableColumn("PerAvgVol", 65, 46, false, true),
			new TableColumn("SYMBOL_PREVOI", 85, 47, true, true)
		};
		/// <summary>
		/// Tokens that currently hold a best-price view subscription. GetVisibleCells subscribes
		/// what is newly shown and unsubscribes what left, by comparing against this list.
		/// </summary>
		private List<int> _visibleToks = new List<int>();
		/// <summary>
		/// Two-second timer whose tick clears the type-ahead search key.
		/// </summary>
		private readonly Timer _watch = new Timer();
		/// <summary>
		/// Accumulated vertical scroll distance in rows since the last subscription refresh.
		/// </summary>
		private int _inCnt;

		public List<int> RowVectorTokens
		{
			get { return _rowVector.Tokens; }
		}

		/// <summary>
		/// Builds an empty window: the table, toolbar and event handlers are set up, but no list is
		/// loaded.
		/// </summary>
		public FrmAllMarket()
		{
			Init();
		}

		/// <summary>
		/// Loads the list encoded in the name (see LoadMkt) and announces it as active.
		/// </summary>
		public FrmAllMarket(string watchListName)
		{
			_wlNameTm = watchListName;
			LoadMkt(watchListName);
			EventManager.Invoke("WLActive", WatchName);
		}

		/// <summary>
		/// Stores the workspace before LoadMkt so InitializeTable picks the workspace's table
		/// manager; otherwise it behaves like the name-only constructor.
		/// </summary>
		public FrmAllMarket(string wspace, string watchListName, bool duwl)
		{
			_wlNameTm = watchListName;
			_workSpace = wspace;
			LoadMkt(watchListName);
			EventManager.Invoke("WLActive", WatchName);
		}


		/// <summary>
		/// Same as the other workspace constructor, but it moves keyboard focus to the grid instead
		/// of raising WLActive again; LoadMkt already raises it once.
		/// </summary>
		public FrmAllMarket(string wSpace, string watchListName)
		{
			_wlNameTm = watchListName;
			_workSpace = wSpace;
			LoadMkt(watchListName);
			Tbl.Grid.Focus();
		}

		/// <summary>
		/// Shows a caller-supplied token list. _wlNameTm and _isUnderlying must be set before Init,
		/// because InitializeTable and MkToolBar read the name for the "FO"/"OP" layout and Init
		/// checks the flag to skip list-switch events. The empty-row button is hidden again,
		/// because AddWLItems(List) does not touch the edit buttons.
		/// </summary>
		public FrmAllMarket(List<int> wi, int option, string type)
		{
			_wlNameTm = type;
			_isUnderlying = true;
			_disableWlSelect = true;
			Init();
			AddWLItems(wi);
			_addEmptyRowbutton.Visible = false;
		}

		/// <summary>
		/// Returns a fresh synchronized wrapper over _flash on every access; the lock blocks that
		/// use it take the wrapper's SyncRoot.
		/// </summary>
		private Hashtable Flash
		{
			get { return Hashtable.Synchronized(_flash); }
		}

		/// <summary>
		/// Handles the CHANGEWL event. Its payload is a string array of {market id, name, type}.
		/// Only the window that is the current instance reacts, so one event switches one window.
		/// If the id does not parse, _mid becomes 0. Example: {"1", "Next Futures", "FnO"} gives
		/// _mid 1 and type "F2", which loads second-month futures, and Typemid becomes "F21Next
		/// Futures".
		/// </summary>
		private async void OnChangeWl(object obj)
		{
			var str = obj as string[];

			if (str == null || str.Length < 3)
			{
				return;
			}
			if (Helper.CurrentFrmAllMarketInstance != this)
			{
				return;
			}
			_oldWl = WatchName;
			var oldMid = _mid;
			// The old rows' trade subscriptions are dropped only once the new list has loaded.
			var tempTokList = _rowVector.Tokens.ToList();

			int.TryParse(str[0].Trim(), out _mid);
			_wlNameTm = str[1].Trim();
			WatchName = _wlNameTm;
			_wlType = str[2].Trim();

			// The "FnO" type is narrowed by display name to a futures month code; any other F&O
			// name loads the F&O cash list ("D").
			if (_wlType == "FnO")
			{
				switch (WatchName)
				{
					case "Near Futures":
						_wlType = "F1";
						break;
					case "Next Futures":
						_wlType = "F2";
						break;
					case "Far Futures":
						_wlType = "F3";
						break;
					default:
						_wlType = "D";
						break;
				}
			}

			bool retVal;
			// User lists always load with market id 0; every other type goes through AddIndexItem
			// with the parsed id.
			if (_wlType == "W")
			{
				_mid = 0;
				retVal = AddWLItems(_wlNameTm);
			}
			else
			{
				retVal = AddIndexItem(_mid, _wlNameTm, _wlType);
			}
			// When the new list is rejected for size, the previous name, market and type are
			// restored and the current rows are left unchanged.
			if (!retVal)
			{
				_wlNameTm = WatchName = _oldWl;
				_mid = oldMid;
				_wlType = _oldWlType;
				ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				return;
			}
			// The subscription swap is awaited here, so the visible-row refresh and the caption
			// update run after the new trade tokens are requested.
			await BList.RemoveTradeFnOToken(tempTokList);
			await DataParseSnap.AddOnDemandFnOTokens(_rowVector.Tokens);
			GetVisibleCells(Tbl.Grid);
			Typemid = _wlType + _mid + WatchName;
			SetCaption(WatchName);
			_oldWl = WatchName;
			_oldWlType = _wlType;
		}

		/// <summary>
		/// Decodes a list name whose leading characters carry the type and market id, then loads
		/// it. Examples: "W1My Watch1" gives type "W", name "My Watch1" and mid 0; "I3Name" gives
		/// index type with mid 3; "BR2Name" and "F12Name" carry a two-character type and take the
		/// mid from the third character. Where a digit is expected, int.Parse throws if the
		/// character is not one. "Default 30" is excluded from the "D" branch and loads as a plain
		/// user list, and so does any name matching no prefix.
		/// </summary>
		private void LoadMkt(string watchListName)
		{
			Init();
			if (watchListName.StartsWith("W"))
			{
				_wlType = watchListName.Substring(0, 1);
				WatchName = watchListName.Substring(2);
				_mid = 0;
				AddWLItems(WatchName);
			}
			else if (watchListName.StartsWith("I"))
			{
				_mid = int.Parse(watchListName.Substring(1, 1));
				_wlType = watchListName.Substring(0, 1);
				WatchName = watchListName.Substring(2);
				AddIndexItem(_mid, WatchName, _wlType);
			}
			else if (watchListName.StartsWith("BR"))
			{
				_mid = int.Parse(watchListName.Substring(2, 1));
				_wlType = watchListName.Substring(0, 2);
				WatchName = watchListName.Substring(3);
				AddIndexItem(_mid, WatchName, _wlType);
			}
			else if (watchListName.StartsWith("F"))
			{
				// Futures
				_mid = int.Parse(watchListName.Substring(2, 1));
				_wlType = watchListName.Substring(0, 2);
				WatchName = watchListName.Substring(3);
				AddIndexItem(_mid, WatchName, _wlType);
			}
			else if (watchListName.StartsWith("D") && watchListName != "Default 30")
			{
				// Deriv
				_mid = int.Parse(watchListName.Substring(1, 1));
				_wlType = watchListName.Substring(0, 1);
				WatchName = watchListName.Substring(2);
				AddIndexItem(_mid, WatchName, _wlType);
			}
			else if (watchListName.StartsWith("S"))
			{
				// Spread
				_mid = int.Parse(watchListName.Substring(1, 1));
				_wlType = watchListName.Substring(0, 1);
				WatchName = watchListName.Substring(2);
				AddIndexItem(_mid, WatchName, _wlType);
			}
			else
			{
				WatchName = watchListName;
				_wlType = "W";
				AddWLItems(WatchName);
				_mid = 0;
			}

			SetCaption(WatchName);
			// Typemid keeps the undecoded name here, while the switch methods rebuild it from its
			// parts.
			Typemid = watchListName;
			_oldWlType = _wlType;
			// Must run after the list is loaded, because it subscribes the tokens then in
			// _rowVector.
			SubscribeTradesValue();
			EventManager.Invoke("WLActive", WatchName);
		}

		/// <summary>
		/// Requests trade data for every row without awaiting it, so the caller continues before
		/// the request completes. Windows built from an underlying token list never subscribe.
		/// </summary>
		private void SubscribeTradesValue()
		{
			if (!_isUnderlying)
			{
				DataParseSnap.AddOnDemandFnOTokens(_rowVector.Tokens).ConfigureAwait(false);
			}
		}

		private async void UnSubscribeTradesValue()
		{
			if (!_isUnderlying)
			{
				await BList.RemoveTradeFnOToken(_rowVector.Tokens);
			}
		}
		/// <summary>
		/// Only in tile view: hands the full token list to the layout, subscribes best price for
		/// all of it, drops the previous visible set, and then treats every token as visible. In
		/// grid view, GetVisibleCells manages subscriptions instead.
		/// </summary>
		private void PopulateSymbolLayoutTokens()
		{
			if (_isGridView)
			{
				return;
			}
			_symbolLayout.TokenList = _rowVector.Tokens;
			_symbolLayout.Invalidate(true);
			DataParseSnap.BestAddTokens(_rowVector.Tokens).ConfigureAwait(false);
			BList.RemoveViewToken(_visibleToks).ConfigureAwait(false);
			_visibleToks = _rowVector.Tokens.ToList();
		}
		/// <summary>
		/// Replaces the rows with the given tokens. A null or empty list just sets zero rows. Each
		/// token gets a flash entry and a starting traded price only the first time it is seen, so
		/// a token's earlier price history is kept. The rows are then re-sorted by the current sort
		/// column before repainting.
		/// </summary>
		public void AddWLItems(List<int> wi)
		{
			_rowVector.ClearTokens();
			if (wi == null || wi.Count == 0)
			{
				Tbl.RowCount = 0;
				return;
			}
			wi.ForEach(i =>
				{
					_rowVector.Add(i);
					lock (Flash.SyncRoot)
					{
						if (!Flash.ContainsKey(i))
						{
							Flash.Add(i, 4);
						}
					}
					if (!_pPrice.ContainsKey(i))
					{
						float f;
						float.TryParse(Symbol.Value(i, "SYMBOL_TPRICE"), out f);
						_pPrice.Add(i, f);
					}
				});
			Tbl.RowCount = _rowVector.TokenCount();
			tbl_SortColumn();
			Tbl.InvalidateTable();
			PopulateSymbolLayoutTokens();
		}

		/// <summary>
		/// The order matters: the row vector must exist before the table binds to it, and the view
		/// preference must be read before InitializeTable picks the grid or tile control. At the
		/// end this window becomes Helper.CurrentFrmAllMarketInstance, which OnChangeWl checks.
		/// </summary>
		private void Init()
		{
			_rowVector = new RowVector();
			LoadWorkspacePrefernces();
			InitializeTable();
			EventManager.Add("UpdateSymbol", UpdateSymbol);
			EventManager.Add("UpdateSym", UpdateSym);
			EventManager.Add("WLUpdated", OnWlUpdated);
			EventManager.Add("WLDelete", OnWlDelete);
			EventManager.Add("HighLightColor", UpdateSymbol);
			EventManager.Add("UpdateAnnouncements", UpdateSymbol);
			EventManager.Add("GlobalFontChanged", CustFontChanged);
		
			EventManager.Add("UpdateHigh", UpdateHigh);
			EventManager.Add("UpdateLow", UpdateLow);
			EventManager.Add("RowSelection", OnRowSelection);
			EventManager.Add("ThemeChanged", ThemeChanged);
			EventManager.Add("UpdateFutCombinedOI", UpdateCombinedFutOi);
			EventManager.Add("Holdingqtyupdate", Holdingupdate);
			EventManager.Add("ClearPositionPersistance", ClearPositionPersistance);
			// Windows built from a fixed token list do not accept added scrips or list switches.
			if (!_isUnderlying)
			{
				EventManager.Add("AddScripToken", AddScripSearchToken);
				EventManager.Add("CHANGEWL", OnChangeWl);
			}
			Tbl.Grid.Focus();
			Helper.CurrentFrmAllMarketInstance = this;
		}

		/// <summary>
		/// Reacts to combined-futures open-interest updates only for positive tokens shown in this
		/// window; any other token is ignored. The cast throws if the payload is not an int.
		/// </summary>
		private void UpdateCombinedFutOi(object obj)
		{
			var tok = (int)obj;
			if (tok <= 0 || !_rowVector.Tokens.Contains(tok))
			{
				return;
			}
			GetTotalTradeOI(tok);
		}

		private void ThemeChanged(object obj)
		{
			// A futures or options list ("FO"/"OP") has no favourites label and button to recolour.
			if (_favWatchlistLabel == null) return;
			string img = Themes.CurrentThemeId() == ThemeId.Light ? "ARROWUP" : "ARROWUPDARK";
			_favWatchlistIconButton.Image = Images.Images.Get(img);
			_favWatchlistLabel.ForeColor = Themes.CurrentThemeId() == ThemeId.Light ? Color.Black : Color.White;
		}


		/// <summary>
		/// Restores the remembered selection. The workspace key is checked first, then the
		/// list-name key, and otherwise the first row is used. A remembered index past the end of a
		/// shorter list falls back to row 0, and an empty grid is left alone.
		/// </summary>
		private void OnRowSelection(object obj)
		{
			if (WorkspaceRowIndex.ContainsKey(_workSpace) && _workSpace != "")
			{
				var rowindex = WorkspaceRowIndex[_workSpace];
				if (Tbl.Grid.Rows.Count <= 0)
				{
					return;
				}
				if (Tbl.Grid.Rows.Count > rowindex)
				{
					Tbl.Grid.Rows[rowindex].Selected = true;
				}
				else
				{
					Tbl.Grid.Rows[0].Selected = true;
				}
			}
			else if (WorkspaceRowIndex.ContainsKey(_wlNameTm) && _wlNameTm != "")
			{
				var rowindex = WorkspaceRowIndex[_wlNameTm];
				if (Tbl.Grid.Rows.Count <= 0)
				{
					return;
				}
				if (Tbl.Grid.Rows.Count > rowindex)
				{
					Tbl.Grid.Rows[rowindex].Selected = true;
				}
				else
				{
					Tbl.Grid.Rows[0].Selected = true;
				}
			}

			else if (Tbl.Grid.Rows.Count > 0)
			{
				Tbl.Grid.Rows[0].Selected = true;
			}
		}

		/// <summary>
		/// Flashes a row up only when a new session high beats a previously recorded positive high.
		/// The first event for a token only records the value. Example: recorded 101.5, new 102 →
		/// flash; recorded 0, new 102 → stored only.
		/// </summary>
		private void UpdateHigh(object obj)
		{
			var tok = (int)obj;
			if (tok <= 0 || !_rowVector.Tokens.Contains(tok))
			{
				return;
			}
			float liveHigh;
			var oldLiveHigh = 0f;
			float.TryParse(Symbol.Value(tok, "SYMBOL_HIGH"), out liveHigh);
			if (_hPrice.ContainsKey(tok))
			{
				oldLiveHigh = _hPrice[tok];
				_hPrice[tok] = liveHigh;
			}
			else
			{
				_hPrice.Add(tok, liveHigh);
			}
			if (oldLiveHigh > 0 && liveHigh > oldLiveHigh)
			{
				_rowVector.UpdateFlash(tok, true);
			}
		}

		/// <summary>
		/// Mirror of UpdateHigh: the row flashes down only when a new low falls under a previously
		/// recorded positive low.
		/// </summary>
		private void UpdateLow(object obj)
		{
			var tok = (int)obj;
			if (tok <= 0 || !_rowVector.Tokens.Contains(tok))
			{
				return;
			}
			float liveLow;
			var oldLiveLow = 0f;
			float.TryParse(Symbol.Value(tok, "SYMBOL_LOW"), out liveLow);
			if (_lPrice.ContainsKey(tok))
			{
				oldLiveLow = _lPrice[tok];
				_lPrice[tok] = liveLow;
			}
			else
			{
				_lPrice.Add(tok, liveLow);
			}
			if (oldLiveLow > 0 && liveLow < oldLiveLow)
			{
				_rowVector.UpdateFlash(tok, false);
			}
		}

		/// <summary>
		/// Reads the stored view choice: "1" selects the grid and any other stored text selects the
		/// tile layout. A missing value keeps the grid default, and a read error is logged and
		/// forces the grid.
		/// </summary>
		private void LoadWorkspacePrefernces()
		{
			try
			{
				var f = Store.Get("WorkspacePrefernces");

				if (string.IsNullOrEmpty(f))
				{
					return;
				}
				_isGridView = f.Trim() == "1";
			}
			catch (Exception ex)
			{
				Logs.Write(ex.Message);
				_isGridView = true;
			}
		}

		/// <summary>
		/// Tears the window down. It detaches the table, drops trade and view subscriptions, and
		/// saves the rows under the current name (_oldWl is set first because StoreWatchList writes
		/// under that name). For "FO"/"OP" windows it clears the shared last-selected token. It
		/// then removes the same event handlers Init registered.
		/// </summary>
		protected override async void OnHandleDestroyed(EventArgs e)
		{
			if (Tbl != null)
			{
				Tbl.RemoveTableList(Tbl);
				Tbl.selectedToken = 1001;
			}
			UnSubscribeTradesValue();
			// "FO"/"OP" windows skip this because GetVisibleCells never subscribes for them.
			if (_wlNameTm != "FO" && _wlNameTm != "OP")
			{
				await BList.RemoveViewToken(_visibleToks);
			}
			_oldWl = WatchName;
			StoreWatchList();
			if (_wlNameTm == "FO" || _wlNameTm == "OP")
			{
				LoginManager.LastTokenSelected = 0;
				Table.ClearSelection();
				Tbl.selectedToken = 1001;
			}
			EventManager.Remove("UpdateSymbol", UpdateSymbol);
			EventManager.Remove("UpdateSym", UpdateSym);
			EventManager.Remove("WLUpdated", OnWlUpdated);
			EventManager.Remove("WLDelete", OnWlDelete);
			EventManager.Remove("HighLightColor", UpdateSymbol);
			EventManager.Remove("UpdateAnnouncements", UpdateSymbol);
			EventManager.Remove("CHANGEWL", OnChangeWl);
			EventManager.Remove("GlobalFontChanged", CustFontChanged);
			EventManager.Remove("UpdateHigh", UpdateHigh);
			EventManager.Remove("UpdateLow", UpdateLow);
			EventManager.Remove("RowSelection", OnRowSelection);
			EventManager.Remove("ThemeChanged", ThemeChanged);
			EventManager.Remove("UpdateFutCombinedOI", UpdateCombinedFutOi);
			EventManager.Remove("Holdingqtyupdate", Holdingupdate);
			EventManager.Remove("ClearPositionPersistance", ClearPositionPersistance);
			if (!_isUnderlying)
			{
				EventManager.Remove("AddScripToken", AddScripSearchToken);
			}
			base.OnHandleDestroyed(e);
		}

		/// <summary>
		/// Resets every persisted application setting to its default value.
		/// </summary>
		private void ClearPositionPersistance(object obj)
		{
			Settings.Default.Reset();
		}

		/// <summary>
		/// Adds a token chosen in the scrip search to the list shown, but only for user lists. The
		/// current row order is saved first, because WList.AddWLItems places the new token relative
		/// to _selectedToken in the stored list. If nothing new comes back (the token is already
		/// listed), the existing row is selected and scrolled into view instead.
		/// </summary>
		private async void AddScripSearchToken(object obj)
		{
			if (obj == null)
			{
				return;
			}
			var tk = new List<int>();
			var tkn = (int)obj;
			if (_wlType.StartsWith("W"))
			{
				tk.Add(tkn);
				WList.UpdateWLItems(WatchName, _rowVector.Tokens);
				var new_wi = WList.AddWLItems(WatchName, tk, _selectedToken);
				if (new_wi.Count <= 0 && tk.Count > 0)
				{
					var iindex = _rowVector.Tokens.FindIndex(a => a == tk[0]);
					if (iindex >= 0 && Tbl.Grid.RowCount > iindex)
					{
						Tbl.AllowRowSelect = true;
						Tbl.Grid.Rows[iindex].Selected = true;
						Tbl.Grid.FirstDisplayedScrollingRowIndex = iindex;
					}
				}
				await DataParseSnap.AddOnDemandFnOTokens(new_wi);
				// Makes the next paint recompute visible-row subscriptions, so the new row gets
				// best-price data.
				_isfirstload = true;
			}
			else
			{
				ConfirmBox.Show("You cannot add scrips to predefined watchlist. \r\nPlease switch to user created watchlist", ConfirmBox.Buttons.OK,
								ConfirmBox.Icons.Information);
			}
		}

		/// <summary>
		/// Builds the grid for this window. The table manager is per workspace, and its column set
		/// is replaced when it does not have exactly the columns in _col. "FO"/"OP" windows swap
		/// the Ticker column for Name. The default sort is strike price for "OP" and expiry
		/// otherwise, with SortOrderColumn set to -1.
		/// </summary>
		private void InitializeTable()
		{
			_tm = TableManagers.Get(_workSpace);
			_symbolLayout.WorkspaceName = _workSpace;
			if (_tm.ColumnsList != null && _tm.ColumnsList.Length != _col.Length)
			{
				_tm.ColumnsList = _col;
			}
			if (_wlNameTm == "FO" || _wlNameTm == "OP")
			{
				_col[1].Visible = false;
				_col[3].Visible = true;
			}
			Tbl = new Table(_tm, _col) { IsDragDropEnable = true };
			Tbl.PaintCell += tbl_PaintCell;
			Tbl.SortColumn += tbl_SortColumn;
			Tbl.RowSelectionChanged += tbl_RowSelectionChanged;
			Tbl.Grid.MouseMove += Grid_MouseMove;
			Tbl.Grid.DragDrop += Grid_DragDrop;
			Tbl.Grid.Scroll += Grid_Scroll;
			Tbl.MouseEntered += tbl_MouseEntered;
			Tbl.MouseLeaved += tbl_MouseLeaved;
			//adding double click 
			Tbl.DoubleClick += tbl_DoubleClick;
			Tbl.PreviewKey += tbl_PreviewKey;
			Tbl.Grid.LostFocus += tbl_lostfocus;
			Tbl.Grid.GotFocus += tbl_gotfocus;
			Tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
			Tbl.FillLastColumn = false;
			// Only one of the two views is placed in the window; OnSwitchView swaps them later.
			if (_isGridView)
			{
				AddTableControl(Tbl.Grid);
			}
			else
			{
				AddSymbolLayoutControl(_symbolLayout);
			}
			AddToolBarItems(MkToolBar());
			InitSnapQuate();
			Tbl.SortOrderColumn = -1;
			Tbl.SortColumnId = _wlNameTm == "OP" ? "StrikePrice" : "ExpDate";
			Tbl.Grid.Focus();
		}

		/// <summary>
		/// On focus, clears selections in other tables, restores this window's remembered row with
		/// the same precedence as OnRowSelection, and publishes that row's token as the last
		/// selected one. OnActivated then runs the full selection path. If the grid has no rows and
		/// nothing is remembered, the published token stays 0.
		/// </summary>
		private void tbl_gotfocus(object sender, EventArgs e)
		{
			Table.ClearSelection();
			int tok = 0;
			if (WorkspaceRowIndex.ContainsKey(_workSpace) && _workSpace != "")
			{
				var rowindex = WorkspaceRowIndex[_workSpace];
				if (Tbl.Grid.Rows.Count > 0 && Tbl.Grid.Rows.Count > rowindex)
				{
					Tbl.Grid.Rows[rowindex].Selected = true;
				}
				else
				{
					if (Tbl.Grid.Rows.Count > 0)
					{
						rowindex = 0;
						Tbl.Grid.Rows[rowindex].Selected = true;
					}
				}
				tok = _rowVector.Token(rowindex);
			}
			else if (WorkspaceRowIndex.ContainsKey(_wlNameTm) && _wlNameTm != "")
			{
				var rowindex = WorkspaceRowIndex[_wlNameTm];
				if (Tbl.Grid.Rows.Count > 0 && Tbl.Grid.Rows.Count > rowindex)
				{
					Tbl.Grid.Rows[rowindex].Selected = true;
				}
				else
				{
					if (Tbl.Grid.Rows.Count > 0)
					{
						rowindex = 0;
						Tbl.Grid.Rows[0].Selected = true;
					}
					
				}
				tok = _rowVector.Token(rowindex);
			}
			else if (Tbl.Grid.Rows.Count > 0)
			{
				Tbl.Grid.Rows[0].Selected = true;
				tok = _rowVector.Token(0);
			}

			LoginManager.LastTokenSelected = tok;
			OnActivated(null);
		}

		private void tbl_lostfocus(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Refreshes best-price subscriptions only after the view has moved more than five rows in
		/// total, in either direction, since the last refresh. Example: scrolling down 3 and then 3
		/// more gives 6, which triggers a refresh and resets the count; scrolling 3 down and 3 up
		/// nets 0 and never triggers. Horizontal scrolls and "FO"/"OP" windows are ignored.
		/// </summary>
		private void Grid_Scroll(object sender, ScrollEventArgs e)
		{
			if (_wlNameTm == "FO" || _wlNameTm == "OP")
			{
				return;
			}
			if (e == null || e.ScrollOrientation != ScrollOrientation.VerticalScroll)
			{
				return;
			}
			_inCnt += (e.NewValue - e.OldValue);
			if (_inCnt > 5 || _inCnt < -5)
			{
				GetVisibleCells(Tbl.Grid);
				_inCnt = 0;
			}
		}

		/// <summary>
		/// Works out which tokens should hold best-price subscriptions and applies only the
		/// difference from _visibleToks. The first time, when nothing is subscribed yet, the whole
		/// set is subscribed. If the computed set is empty, subscriptions and _visibleToks are left
		/// as they are.
		/// </summary>
		private async void GetVisibleCells(DataGridView dgv)
		{
			if (_wlNameTm == "FO" || _wlNameTm == "OP")
			{
				return;
			}
			var btoks = new List<int>();
			List<int> addTokens;
			if (_isGridView)
			{
				var dcount = dgv.DisplayedRowCount(true);
				if (dcount <= 0)
				{
					return;
				}
				// Subscribes to best-price data only for the displayed rows plus five rows of
				// margin above and below. For example, first=10 and 20 rows shown give rows 5
				// through 34, with the end capped at the row count.
				// Mono's grid leaves FirstDisplayedCell null; the first scrolling row is the same row here.
				var first = dgv.FirstDisplayedScrollingRowIndex;
				var last = first + dcount - 1;
				var firstp = 0;
				if (first > 5)
				{
					firstp = first - 5;
				}
				var lastp = last + 5;
				if (lastp >= _rowVector.Count)
				{
					lastp = _rowVector.Count;
				}
				for (int i = firstp; i < lastp; i++)
				{
					btoks.Add(_rowVector.Token(i));
				}
			}
			else
			{
				btoks = _symbolLayout.TokenList.ToList();
			}

			addTokens = btoks.Where(t => !_visibleToks.Contains(t)).ToList();
			var remToks = _visibleToks.Where(t => !btoks.Contains(t)).ToList();
			if (btoks.Count > 0)
			{
				if (_visibleToks.Count > 0)
				{
					await DataParseSnap.BestAddTokens(addTokens).ConfigureAwait(false);
					await BList.RemoveViewToken(remToks).ConfigureAwait(false);
				}
				else
				{
					await DataParseSnap.BestAddTokens(btoks).ConfigureAwait(false);
				}
				_visibleToks = btoks;
			}
		}

		/// <summary>
		/// Reorders rows after a drag and drop within the grid. Placeholder rows carry their own
		/// row index as a token below 1000, so those numbers are shifted to stay equal to their new
		/// positions. Example: rows [A, 1, B, C], dragging row 1 to target 3 gives targetindex 2
		/// (one is subtracted because removing the source shifts later rows up). The list becomes
		/// [A, B, C], the placeholder is renumbered 2 and inserted, giving [A, B, 2, C]. The new
		/// order is saved to the stored watchlist.
		/// </summary>
		private void Grid_DragDrop(object sender, DragEventArgs e)
		{
			if (Tbl.DragDropTargetIndex <= -1)
			{
				return;
			}
			if (e.Effect == DragDropEffects.Move)
			{
				var sourceindextoken = _rowVector.Token(Tbl.DragDropSourceIndex);
				var targetindex = Tbl.DragDropTargetIndex;
				if (Tbl.DragDropTargetIndex > Tbl.DragDropSourceIndex)
				{
					targetindex--;
				}
				var items = new List<int>();
				for (int i = 0; i < _rowVector.TokenCount(); i++)
				{
					items.Add(_rowVector.Token(i));
				}
				items.RemoveAt(Tbl.DragDropSourceIndex);
				for (int i = 0; i < items.Count; i++)
				{
					// Placeholders after the removed row move up one position, so their stored
					// index drops by one.
					if (items[i] >= Tbl.DragDropSourceIndex && items[i] < 1000)
					{
						items[i] = items[i] - 1;
					}
				}
				if (sourceindextoken < 1000)
				{
					sourceindextoken = targetindex;
				}
				items.Insert(targetindex, sourceindextoken);
				// Placeholders at or after the insert point, other than the moved one, move down
				// one position.
				for (int i = 0; i < items.Count; i++)
				{
					if (items[i] < 1000 && items[i] != sourceindextoken && items[i] >= targetindex)
					{
						items[i] = items[i] + 1;
					}
				}
				_rowVector.ClearTokens();
				foreach (var t in items)
				{
					_rowVector.Add(t);
				}
				tbl_RowSelectionChanged(targetindex);
				WList.UpdateWLItems(WatchName, _rowVector.Tokens);
			}
			Tbl.InvalidateTable();
			PopulateSymbolLayoutTokens();
		}

		/// <summary>
		/// Keyboard handling. Ctrl+W opens the list selector. Ctrl+Insert, Insert and Delete are
		/// used only on user lists, to focus scrip search, add symbols, and remove the selected
		/// row. Unmodified letters A–Z, digits D1–D9 and keypad keys NumPad1–NumPad8 feed the
		/// type-ahead search.
		/// </summary>
		private void tbl_PreviewKey(PreviewKeyDownEventArgs e)
		{
			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.W)
			{
				OnSelectWlClick(null, null);
			}

			if (e.Modifiers == Keys.Control && e.KeyCode == Keys.Insert && _wlType.StartsWith("W"))
			{
				EventManager.Invoke("SetScripFocus", null);
			}
			else if (e.KeyCode == Keys.Insert && _wlType.StartsWith("W"))
			{
				AddNewSymbol();
			}
			else if (e.KeyCode == Keys.Delete && _wlType.StartsWith("W"))
			{
				RemoveWlItem(WatchName);
				SetCaption(WatchName);
			}
			if (e.Modifiers == Keys.None)
			{
				if ((e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z) ||
					(e.KeyCode > Keys.D0 && e.KeyCode <= Keys.D9) ||
					(e.KeyCode > Keys.NumPad0 && e.KeyCode < Keys.NumPad9))
				{
					SearchWatchlistText(e);
				}
			}
		}

		/// <summary>
		/// Type-ahead search: the pressed key's name is appended to the search key, and the next
		/// tick of the two-second timer clears it. A top-row digit replaces the whole key with that
		/// digit; e.g. Keys.D5 gives "D5" and then "5". The first row whose Name or Ticker starts
		/// with the key is scrolled to, and its Name cell is focused, or the Ticker cell if Name is
		/// hidden. Example: typing R then E within the interval searches for "RE".
		/// </summary>
		private void SearchWatchlistText(PreviewKeyDownEventArgs e)
		{
			if (_searchKey == "")
			{
				_watch.Enabled = true;
			}
			_searchKey = _searchKey + e.KeyCode.ToString();
			if (e.KeyCode > Keys.D0 && e.KeyCode <= Keys.D9)
			{
				_searchKey = e.KeyCode.ToString().Substring(1, 1);
			}
			var tokens = _rowVector.Tokens;
			for (var i = 0; i < tokens.Count; i++)
			{
				var name = Symbols.Symbols.Name(tokens[i]);
				var ticker = Symbols.Symbols.Ticker(tokens[i]);
				if (!name.StartsWith(_searchKey) && !ticker.StartsWith(_searchKey))
				{
					continue;
				}
				var cell = Tbl.Grid.Rows[i].Cells["Name"];
				cell = cell.Displayed ? cell : Tbl.Grid.Rows[i].Cells["Ticker"];
				if (cell.Displayed)
				{
					Tbl.CurrentCell = cell;
				}
				Tbl.SetScrollIndex(i);
				break;
			}
		}

		private void watch_Tick(object sender, EventArgs e)
		{
			_searchKey = "";
			_watch.Enabled = false;
		}

		/// <summary>
		/// Re-selects the remembered row and runs it through tbl_RowSelectionChanged, which
		/// republishes the token even when the row is already selected.
		/// </summary>
		protected void OnActivated(EventArgs e)
		{
			// A row index left from a longer list falls back to the first row, as in tbl_gotfocus.
			if (_pSelectedRowIndex >= Tbl.Grid.Rows.Count)
			{
				_pSelectedRowIndex = 0;
			}
			if (Tbl.Grid.Rows.Count > 0 && !Tbl.Grid.Rows[_pSelectedRowIndex].Selected)
			{
				Tbl.Grid.Rows[_pSelectedRowIndex].Selected = true;
			}
			tbl_RowSelectionChanged(_pSelectedRowIndex);
		}

		/// <summary>
		/// Starts the search-clear timer, the auto-scroll and flash timers, selects the first row,
		/// and computes implied volatility for all tokens on a worker thread so the first paint
		/// does not have to.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			_watch.Tick += watch_Tick;
			_watch.Interval = 2000;
			_watch.Start();

			InitTimer();
			if (Tbl.RowCount > 0)
			{
				tbl_RowSelectionChanged(0);
				Task.Factory.StartNew(() => CalculateImpliedVolatity(_rowVector.Tokens));
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// Tells other windows whether this list is usable, based on whether the parent form is
		/// enabled.
		/// </summary>
		protected override void OnParentEnabledChanged(EventArgs e)
		{
			EventManager.Invoke(Parent.Enabled ? "WLActive" : "WLInActive", WatchName);
			base.OnParentEnabledChanged(e);
		}

		/// <summary>
		/// Reloads the rows when the stored list changed elsewhere, but only if this window shows a
		/// list of that name.
		/// </summary>
		private void OnWlUpdated(object o)
		{
			var wname = o.ToString();
			if (WatchName != wname)
			{
				return;
			}
			AddWLItems(wname);
			SetCaption(wname);
		}

		/// <summary>
		/// Empties this window and hides the edit buttons when the list it shows is the one named
		/// for deletion.
		/// </summary>
		private void OnWlDelete(object o)
		{
			if (FrmDeleteWatchList.DeleteWatchListName != WatchName)
			{
				return;
			}
			_rowVector.ClearTokens();
			Tbl.RowCount = 0;
			SetCaption("");
			_addSymbolButton.Visible = false;
			_deleteButton.Visible = false;
			_deleteAllButton.Visible = false;
			_addEmptyRowbutton.Visible = false;
			Tbl.InvalidateTable();
		}

		/// <summary>
		/// Repaints so the holding-quantity display, whose drawing lives in the table code, picks
		/// up new quantities.
		/// </summary>
		private void Holdingupdate(object o)
		{
			Tbl.InvalidateTable();
		}

		/// <summary>
		/// Central selection handler. When row selection is off, or the row is negative, it only
		/// publishes 1001 as the last token. Reselecting the same token only republishes it.
		/// Otherwise it makes this window current, records the row under the list name (and under
		/// the workspace for real tokens), and for tokens above 1000 raises SymbolChanged and
		/// ChartSymbolChanged, whose payload is "token\tworkspace". Placeholder rows update the
		/// stored index but raise no symbol events. Any exception is logged.
		/// </summary>
		private void tbl_RowSelectionChanged(int rowIndex)
		{
			try
			{
				if (!Tbl.AllowRowSelect)
				{
					Table.ClearSelection();
					LoginManager.LastTokenSelected = 1001;
					return;
				}
				if (rowIndex < 0)
				{
					LoginManager.LastTokenSelected = 1001;
					return;
				}
				var tok = _rowVector.Token(rowIndex);
				if (_selectedToken == tok)
				{
					LoginManager.LastTokenSelected = tok;
					return;
				}
				if (Helper.CurrentFrmAllMarketInstance != this)
				{
					Helper.CurrentFrmAllMarketInstance = this;
				}
				LoginManager.LastTokenSelected = tok;
				_selectedToken = tok;
				Tbl.ClearSelection(Tbl);
				if (Tbl.Grid.Rows.Count > rowIndex)
				{
					Tbl.Grid.Rows[rowIndex].Selected = true;
				}

				_pSelectedRowIndex = rowIndex;
				_cMenuSym.selectedToken = tok;
				Tbl.selectedToken = tok;
				LoginManager.TradingQty = 0;

				if (WorkspaceRowIndex.ContainsKey(_wlNameTm))
				{
					WorkspaceRowIndex[_wlNameTm] = rowIndex;
				}
				else
				{
					WorkspaceRowIndex.Add(_wlNameTm, rowIndex);
				}
				// The workspace gets its own event, named after the workspace, carrying the token,
				// plus a "WSForm" entry in LoginManager.FormLastToken.
				if (_workSpace != "" && tok > 1000)
				{
					EventManager.Invoke(_workSpace, tok);
					if (!LoginManager.FormLastToken.ContainsKey("WSForm"))
					{
						LoginManager.FormLastToken.Add("WSForm", tok);
					}
					else
					{
						LoginManager.FormLastToken["WSForm"] = tok;
					}
					if (WorkspaceRowIndex.ContainsKey(_workSpace))
					{
						WorkspaceRowIndex[_workSpace] = rowIndex;
					}
					else
					{
						WorkspaceRowIndex.Add(_workSpace, rowIndex);
					}
				}

				if (tok > 1000)
				{
					EventManager.Invoke("SymbolChanged", tok);
					// Only plain lists in the "StandardAndFO" workspace also notify the linked F&O
					// view.
					if ((_wlNameTm != "FO" && _wlNameTm != "OP") && _workSpace == "StandardAndFO")
					{
						EventManager.Invoke("StandardwithFO", tok);
					}
					EventManager.Invoke("ChartSymbolChanged", tok.ToString() + '\t' + _workSpace);
				}
			}
			catch (Exception ex)
			{
				Logs.Write(ex);
			}
		}

		/// <summary>
		/// Sums SYMBOL_OI over all futures of the token's underlying. Example: two futures with OI
		/// 1200 and 800 give 2000. double.Parse throws on a non-numeric value; in the paint path
		/// that is caught and logged.
		/// </summary>
		private double GetTotalTradeOI(int tok)
		{
			double sum = 0;
			var list = Symbols.Symbols.UnderlyingFutures(tok);
			foreach (var t in list)
			{
				sum += double.Parse(Symbol.Value(t, "SYMBOL_OI"));
			}
			return sum;
		}


		/// <summary>
		/// Builds the caption label and the favourites button. For "FO"/"OP", compared without
		/// regard to case, neither is built and _favWatchlistLabel stays null, which ThemeChanged
		/// checks for.
		/// </summary>
		private ToolStripItem[] MkToolBarLeft(string captiontext)
		{
			var lbuttons = new List<ToolStripItem>();
			if (captiontext.ToUpper() != "FO" && captiontext.ToUpper() != "OP")
			{
				_favWatchlistLabel = new ToolStripLabel(captiontext);
				_favWatchlistLabel.ForeColor = Themes.CurrentThemeId() == ThemeId.Light ? Color.Black : Color.White;
				lbuttons.Add(_favWatchlistLabel);

				string img = Themes.CurrentThemeId() == ThemeId.Light ? "ARROWUP" : "ARROWUPDARK";
				_favWatchlistIconButton = new CToolButton("", img, NullEventSource.Source, false);
				_favWatchlistIconButton.Click += OnFavClick;
				lbuttons.Add(_favWatchlistIconButton);
			}
			return lbuttons.ToArray();
		}

		/// <summary>
		/// Builds the toolbar. The left caption items are added here directly; the right-side
		/// buttons are returned to the caller, reversed from the order in which they are built
		/// below. The add, remove, clear and empty-row buttons start hidden: AddWLItems shows them
		/// for user lists and AddIndexItem hides them for generated lists. Buttons behind a
		/// FeatureMaster check are created only when that feature is accepted at build time.
		/// </summary>
		private ToolStripItem[] MkToolBar()
		{
			AddToolBarItems(MkToolBarLeft(_wlNameTm), ToolStripItemAlignment.Left);

			var buttons = new List<ToolStripItem>();

			var b = new CToolButton("SYMBOLLAYOUT", "SYMBOLLAYOUT", NullEventSource.Source);
			b.Click += OnSwitchView;
			buttons.Add(b);
			buttons.Add(new ToolStripSeparator());

			b = new CToolButton("WATCH", "ALLMKT", NullEventSource.Source, false);
			b.ForeColor = Themes.CurrentThemeId() == ThemeId.Light ? Color.Black : Color.White;
			b.Click += OnSelectWlClick;
			buttons.Add(b);
			if (_disableWlSelect)
			{
				b.Visible = false;
			}

			b = new CToolButton("ADDSCRIP", "ADD", NullEventSource.Source);
			b.Click += OnAddSymbol;
			buttons.Add(b);
			b.Visible = false;
			_addSymbolButton = b;

			b = new CToolButton("REMOVESCRIP", "REMOVESYMBOL", NullEventSource.Source);
			b.Click += OnRemoveSymbol;
			buttons.Add(b);
			b.Visible = false;
			_deleteButton = b;

			b = new CToolButton("REMOVEALLSCRIP", "DELETE", NullEventSource.Source);
			b.Click += OnRemoveSymbolAll;
			buttons.Add(b);
			b.Visible = false;
			_deleteAllButton = b;

			b = new CToolButton("ADDEMPTYROW", "ADDTABLEINSERT", NullEventSource.Source);
			b.Click += OnAddEmptyRow;
			buttons.Add(b);
			b.Visible = false;
			_addEmptyRowbutton = b;

			if (_wlNameTm != "FO" && _wlNameTm != "OP")
			{
				buttons.Add(new ToolStripSeparator());
			}

			if (FeatureMaster.AcceptedSilent("LINKTOEXCEL"))
			{
				b = new CToolButton("LINKTOEXCEL", "LINKTOEXCEL", NullEventSource.Source);
				b.Click += OnLinkExcel;
				buttons.Add(b);
			}

			if (FeatureMaster.AcceptedSilent("COPYTOEXCEL"))
			{
				b = new CToolButton("COPYTOEXCEL", "COPYTOEXCEL", NullEventSource.Source);
				b.Click += OnCopyExcel;
				buttons.Add(b);
			}
			buttons.Add(new ToolStripSeparator());

			b = new CToolButton("RSLEVELS", "TBRSLEVELS", NullEventSource.Source);
			b.Click += OnRsLevelsClick;
			buttons.Add(b);
			_rslevelbutton = b;

			b = new CToolButton("FUTARBITRAGE", "ARBITRAGE", NullEventSource.Source);
			b.Click += FutureArbitrageClick;
			buttons.Add(b);
			_futarbitragebutton = b;

			b = new CToolButton("ROLLOVER", "ROLLOVERPC", NullEventSource.Source);
			b.Click += OnRollOverClick;
			buttons.Add(b);
			_rolloverbutton = b;

			if (FeatureMaster.AcceptedSilent("HIGHSANDLOWS"))
			{
				b = new CToolButton("HIGHSANDLOWS", "HIGHSANDLOWS", NullEventSource.Source);
				b.Click += OnHighLow;
				buttons.Add(b);
				_highslowsbutton = b;
			}


			b = new CToolButton("MOVINGAVERAGE", "MOVINGAVERAGE", NullEventSource.Source);
			b.Click += OnMovingAverage;
			buttons.Add(b);
			_movingavgbutton = b;

			b = new CToolButton("HEATMAP", "HEATMAP", NullEventSource.Source);
			b.Click += OnHeatMap;
			buttons.Add(b);
			_heatmapbutton = b;

			if (FeatureMaster.AcceptedSilent("ONLYBUYORSELL"))
			{
				b = new CToolButton("ONLYBUYORSELL", "ONLYBUYORSELL", NullEventSource.Source);
				b.Click += OnOnlyBuySell;
				buttons.Add(b);
				_onlybuysellbutton = b;
			}

			if (FeatureMaster.AcceptedSilent("UNUSUALVOL"))
			{
				b = new CToolButton("UNUSUALVOL", "UNUSUALVOL", NullEventSource.Source);
				b.Click += OnUnusualVolume;
				buttons.Add(b);
				_unusualbutton = b;
			}
			if (FeatureMaster.AcceptedSilent("OHLWATCH"))
			{
				b = new CToolButton("OHLWATCH", "OHLWATCH", NullEventSource.Source);
				b.Click += OnOpenVsHl;
				buttons.Add(b);
				_openhlbutton = b;
			}
			
			b = new CToolButton("HISTORYRETURNS", "EXECUTIONSUMMARY", NullEventSource.Source);
			b.Click += OnHistoryRet;
			buttons.Add(b);
			_hisreturnbutton = b;

			if ((_wlNameTm != "FO" && _wlNameTm != "OP"))
			{
				buttons.Add(new ToolStripSeparator());
			}

			if (FeatureMaster.AcceptedSilent("SHOWHIDESNAPQUOTE"))
			{
				b = new CToolButton("SHOWHIDESNAPQUOTE", "SHOWHIDESNAPQUOTE", NullEventSource.Source) { CheckOnClick = true };
				b.Click += OnShowHideSnap;
				buttons.Add(b);
				_showHideSnapbutton = b;
			}

			if (FeatureMaster.AcceptedSilent("AUTOSCROLL"))
			{
				b = new CToolButton("AUTOSCROLL", "AUTOSCROLL", NullEventSource.Source) {CheckOnClick = true};
				b.Click += OnAutoScrollClick;
				buttons.Add(b);
			}

			if (FeatureMaster.AcceptedSilent("CUSTOMIZATION"))
			{
				b = new CToolButton("CUSTOMIZE", "CUSTOMIZE", NullEventSource.Source);
				b.Click += OnCustomizeClick;
				buttons.Add(b);
			}
			
			// "FO"/"OP" windows hide most analysis tools but keep the empty-row button visible.
			if (_wlNameTm == "FO" || _wlNameTm == "OP")
			{
				_rslevelbutton.Visible = false;
				if (FeatureMaster.AcceptedSilent("ARBITRAGE"))
				{
					_futarbitragebutton.Visible = false;
				}
				if (FeatureMaster.AcceptedSilent("SPREADROLLOVER"))
				{
					_rolloverbutton.Visible = false;
				}
				if (FeatureMaster.AcceptedSilent("HIGHSANDLOWS"))
				{
					_highslowsbutton.Visible = false;
				}
				if (FeatureMaster.AcceptedSilent("ONLYBUYORSELL"))
				{
					_onlybuysellbutton.Visible = false;
				}
				_movingavgbutton.Visible = false;
				_heatmapbutton.Visible = false;
				_hisreturnbutton.Visible = false;
				_unusualbutton.Visible = false;
				_showHideSnapbutton.Visible = false;
				_addEmptyRowbutton.Visible = true;
			}
			buttons.Reverse();
			return buttons.ToArray();
		}

		/// <summary>
		/// Pops up all user lists except "FAVSCRIPS", 15 px to the right of the cursor. Picking one
		/// switches this window to it through ChangeWL as a user list with market id 0.
		/// </summary>
		private void OnFavClick(object sender, EventArgs e)
		{
			var wllist = new List<string>();
			foreach (var wl in WList.GetWL())
			{
				if (wl != "FAVSCRIPS")
				{
					wllist.Add(wl);
				}
			}
			var contextMenu = new ContextMenuStrip();
			foreach (var str in wllist)
			{
				contextMenu.Items.Add(str);
			}
			contextMenu.ItemClicked += contextMenu_ItemClicked;
			var p = new Point(MousePosition.X + 15, MousePosition.Y);
			contextMenu.Show(p);
		}

		private void contextMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			var selText = e.ClickedItem;
			if (string.IsNullOrWhiteSpace(selText.Text))
			{
				return;
			}
			ChangeWL(selText.Text, "W", 0);
		}

		/// <summary>
		/// Switches to another list. An outgoing user list is saved first, and WLInActive is raised
		/// for it. Picking the list already shown (same market id and name) does nothing more. On
		/// success, trade subscriptions move from the old tokens to the new ones without awaiting.
		/// On rejection (over the symbol limit or missing), name, market and type are restored and
		/// the limit message shown. Typemid is rebuilt from the arguments, e.g. "W0" + name.
		/// </summary>
		private void ChangeWL(string watchname, string watchtype, int mid)
		{
			_oldWl = WatchName;
			var oldMid = _mid;
			if (_oldWlType == "W" && !string.IsNullOrEmpty(_oldWl))
			{
				StoreWatchList();
			}
			EventManager.Invoke("WLInActive", WatchName);

			WatchName = watchname;
			if (string.IsNullOrEmpty(WatchName))
			{
				return;
			}
			_mid = mid;
			if (oldMid == _mid && _oldWl == WatchName)
			{
				return;
			}

			var type = watchtype;
			var retVal = false;
			var tempTokList = _rowVector.Tokens.ToList();
			if (type == "W")// Watch List 
			{
				_mid = 0;
				retVal = AddWLItems(WatchName);
			}
			else if (type == "I" || type == "D" || type.StartsWith("F")) // Index
			{
				retVal = AddIndexItem(_mid, watchname, watchtype);
			}
			else if (type == "BR")// Brooker
			{
				retVal = AddIndexItem(_mid, watchname, watchtype);
			}

			var oldwlname = _oldWl;
			if (retVal)
			{
				oldwlname = WatchName;
				BList.RemoveTradeFnOToken(tempTokList);
			
				DataParseSnap.AddOnDemandFnOTokens(_rowVector.Tokens);
			}
			else
			{
				WatchName = oldwlname;
				_mid = oldMid;
				_wlType = _oldWlType;
				ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				return;
			}
			if (oldwlname == "")
			{
				return;
			}

			SetCaption(WatchName);
			GetVisibleCells(Tbl.Grid);

			Typemid = watchtype + mid + WatchName;
			_oldWl = oldwlname;
			_oldWlType = _wlType = type;
			EventManager.Invoke("WLActive", WatchName);
		}

		/// <summary>
		/// Empties the token list in place and the grid rows; the stored watchlist is not touched.
		/// </summary>
		public void ClearTable()
		{
			_rowVector.Tokens.Clear();
			Tbl.Grid.Rows.Clear();
			PopulateSymbolLayoutTokens();
		}

		private void OnRemoveSymbol(object sender, EventArgs e)
		{
			RemoveWlItem(WatchName);
			SetCaption(WatchName);
		}

		/// <summary>
		/// Clears the whole stored list only after the user confirms with Yes.
		/// </summary>
		private void OnRemoveSymbolAll(object sender, EventArgs e)
		{
			var res = ConfirmBox.Show("Are you sure you want clear this watch list?", ConfirmBox.Buttons.YesNo,
				ConfirmBox.Icons.Question);
			if (res != DialogResult.Yes)
			{
				return;
			}
			RemoveAll(WatchName);
			SetCaption(WatchName);
		}

		private void OnAddSymbol(object sender, EventArgs e)
		{
			AddNewSymbol();
		}

		/// <summary>
		/// Opens the scrip picker and handles its result in a callback. The count of newly picked
		/// tokens is added to placeholders at or after the selected row, because that many rows are
		/// inserted ahead of them. Example: 2 new symbols, selected row 3, placeholder 5 becomes 7.
		/// The reordered rows are saved before WList.AddWLItems places the new tokens relative to
		/// _selectedToken. If nothing new results, the picker closes and the first picked symbol's
		/// row is selected and scrolled into view.
		/// </summary>
		private void AddNewSymbol()
		{
			var sf = SymbolsSelectionDialog.Instance(WatchName);
			sf.OnScripSelectionDone = async () =>
			{
				var count = sf.Tokens.Except(_rowVector.Tokens).Count();
				if (count > 0)
				{
					var tempNewNameTokens = new List<int>();
					for (int i = 0; i < _rowVector.TokenCount(); i++)
					{
						tempNewNameTokens.Add(_rowVector.Token(i));
					}
					for (int i = 0; i < tempNewNameTokens.Count; i++)
					{
						if (tempNewNameTokens[i] >= _pSelectedRowIndex && tempNewNameTokens[i] < 1000)
						{
							tempNewNameTokens[i] = tempNewNameTokens[i] + count;
						}
					}
					_rowVector.ClearTokens();
					foreach (var t in tempNewNameTokens)
					{
						_rowVector.Add(t);
					}
				}

				// Re-reads the token at the selected row after renumbering, so the new symbols are
				// anchored to what is shown there now.
				if (_rowVector.Count > _pSelectedRowIndex)
				{
					_selectedToken = _rowVector.Tokens[_pSelectedRowIndex];
				}
				WList.UpdateWLItems(WatchName, _rowVector.Tokens);
				var new_wi = WList.AddWLItems(WatchName, sf.Tokens, _selectedToken);
				if (new_wi.Count <= 0 && sf.Tokens.Count > 0)
				{
					sf.Close();
					var iindex = _rowVector.Tokens.FindIndex(a => a == sf.Tokens[0]);
					if (iindex >= 0 && Tbl.Grid.Rows.Count > iindex)
					{
						Tbl.AllowRowSelect = true;
						Tbl.Grid.Rows[iindex].Selected = true;
						Tbl.Grid.FirstDisplayedScrollingRowIndex = iindex;
					}
				}
				await DataParseSnap.AddOnDemandFnOTokens(new_wi);
				_isfirstload = true;
				SetCaption(WatchName);
			};
			sf.ShowDialog();
		}

		/// <summary>
		/// Inserts a placeholder row whose token is its row index. It uses the selected row's
		/// index, or the next one if a placeholder with that value already exists. Placeholders at
		/// or after that index are bumped by one first. Example: selected row 2 with existing
		/// placeholder 4 gives 4 → 5 and a new placeholder 2. The renumbered rows are saved, and
		/// the placeholder is added to the stored list anchored at _selectedToken.
		/// </summary>
		private void OnAddEmptyRow(object sender, EventArgs e)
		{
			var ti = _pSelectedRowIndex;
			if (_rowVector.Tokens.Contains(ti))
			{
				ti = ti + 1;
			}
			var tempNewNameTokens = new List<int>();
			for (int i = 0; i < _rowVector.TokenCount(); i++)
			{
				tempNewNameTokens.Add(_rowVector.Token(i));
			}
			for (int i = 0; i < tempNewNameTokens.Count; i++)
			{
				if (tempNewNameTokens[i] >= ti && tempNewNameTokens[i] < 1000)
				{
					tempNewNameTokens[i] = tempNewNameTokens[i] + 1;
				}
			}
			_rowVector.ClearTokens();
			foreach (var t in tempNewNameTokens)
			{
				_rowVector.Add(t);
			}
			var tk = new List<int>() { ti };
			WList.UpdateWLItems(WatchName, _rowVector.Tokens);
			WList.AddWLItems(WatchName, tk, _selectedToken);
		}

		/// <summary>
		/// Same switch logic as ChangeWL, but the target comes from the list selection dialog, the
		/// "WK" type is accepted, and the subscription swap is awaited before the caption and
		/// visible-row refresh.
		/// </summary>
		private async void OnSelectWlClick(object sender, EventArgs e)
		{
			var dlg = new SelectWatchListDialog(WatchName);
			if (dlg.ShowDialog() != DialogResult.OK)
			{
				return;
			}

			_oldWl = WatchName;
			var oldMid = _mid;
			if (_oldWlType == "W" && !string.IsNullOrEmpty(_oldWl))
			{
				StoreWatchList();
			}
			EventManager.Invoke("WLInActive", WatchName);

			WatchName = dlg.SelectedWLName;
			if (string.IsNullOrEmpty(WatchName))
			{
				return;
			}
			_mid = dlg.MID;
			if (oldMid == _mid && _oldWl == WatchName)
			{
				return;
			}

			var type = dlg.Type;
			var retVal = false;
			var tempTokList = _rowVector.Tokens.ToList();
			if (type == "W")// Watch List 
			{
				_mid = 0;
				WatchName = dlg.SelectedWLName;
				retVal = AddWLItems(WatchName);
			}
			else if (type == "I" || type == "D" || type.StartsWith("F") || type == "WK") // Index
			{
				retVal = AddIndexItem(_mid, dlg.SelectedWLName, dlg.Type);
			}
			else if (type == "BR")// Brooker
			{
				retVal = AddIndexItem(_mid, dlg.SelectedWLName, dlg.Type);
			}


			var oldwlname = _oldWl;
			if (retVal)
			{
				oldwlname = WatchName;
				await BList.RemoveTradeFnOToken(tempTokList);
				await DataParseSnap.AddOnDemandFnOTokens(_rowVector.Tokens);
			}
			else
			{
				WatchName = oldwlname;
				_mid = oldMid;
				_wlType = _oldWlType;
				ConfirmBox.Show("You have exceeded maximum permissible scrips for a watchlist");
				return;
			}

			if (oldwlname == "")
			{
				return;
			}

			SetCaption(WatchName);
			GetVisibleCells(Tbl.Grid);

			Typemid = dlg.Type + dlg.MID + WatchName;
			_oldWl = oldwlname;
			_oldWlType = _wlType = type;
			EventManager.Invoke("WLActive", WatchName);
		}

		/// <summary>
		/// Saves the rows in their current order, placeholders included, under _oldWl. Callers set
		/// _oldWl to the outgoing list name first.
		/// </summary>
		private void StoreWatchList()
		{
			var items = new List<int>();
			for (int i = 0; i < _rowVector.TokenCount(); i++)
			{
				items.Add(_rowVector.Token(i));
			}
			WList.StoreWLItems(_oldWl, items);
		}

		/// <summary>
		/// Loads a generated list by type. For "I", a one-character name is resolved through
		/// Groups.BSEGroupList and any other name through SIMap.MappedTokensList, and a null result
		/// becomes an empty list. "D" loads F&amp;O cash tokens, "F1"/"F2"/"F3" load the futures of
		/// that month, "WK" passes 99 as the month, "BR" loads a stored "BR" list, and "S" loads
		/// spreads. An unknown type loads an empty list. It returns false, leaving the rows
		/// unchanged, for a null result or more tokens than FeatureMaster.TotalSymbol; spread lists
		/// are exempt from the limit.
		/// </summary>
		private bool AddIndexItem(int mid, string ind, string type)
		{
			var wi = new List<int>();
			switch (type)
			{
				case "I":
					wi = ind.Length == 1 ? Groups.BSEGroupList(mid, ind) : SIMap.MappedTokensList(mid, ind);
					if (wi == null)
					{
						wi = new List<int>();
					}
					break;
				case "D":
					wi = Symbols.Symbols.CashInFO(mid);
					break;
				case "F1":
					wi = Symbols.Symbols.FutMonthToks(mid, 1);
					break;
				case "F2":
					wi = Symbols.Symbols.FutMonthToks(mid, 2);
					break;
				case "F3":
					wi = Symbols.Symbols.FutMonthToks(mid, 3);
					break;
				case "WK":
					wi = Symbols.Symbols.FutMonthToks(mid, 99);
					break;
				case "BR":
					wi = WList.GetBrWLItems(ind);
					break;
				case "S":
					wi = Symbols.Symbols.SpreadTokens();
					break;
			}

			if (wi == null)
			{
				return false;
			}
			if (wi.Count > FeatureMaster.TotalSymbol && type != "S")
			{
				return false;
			}
			Tbl.RowCount = 0;
			_rowVector.ClearTokens();
			wi.ForEach(t =>
				{
					// Tokens unknown to the symbol master are skipped, except in spread lists.
					if (!Symbols.Symbols.Exist(t) && type != "S")
					{
						return;
					}
					_rowVector.Add(t);
					lock (Flash.SyncRoot)
					{
						if (!Flash.ContainsKey(t))
						{
							Flash.Add(t, 4);
						}
					}
					if (!_pPrice.ContainsKey(t))
					{
						float f;
						float.TryParse(Symbol.Value(t, "SYMBOL_TPRICE"), out f);
						_pPrice.Add(t, f);
					}
				});
			// Generated lists are read-only here, so the edit buttons are hidden.
			_addSymbolButton.Visible = false;
			_deleteButton.Visible = false;
			_deleteAllButton.Visible = false;
			_addEmptyRowbutton.Visible = false;
			Tbl.RowCount = _rowVector.TokenCount();
			Tbl.InvalidateTable();
			PopulateSymbolLayoutTokens();
			return true;
		}

		/// <summary>
		/// Loads a saved user list. It returns false, leaving the rows unchanged, when the list is
		/// missing or longer than FeatureMaster.TotalSymbol. Real tokens no longer in the symbol
		/// master are removed from the stored list and from view subscriptions. Placeholders are
		/// put back at their own index in ascending order. Example: stored [A, 2, B, C] gives
		/// symbols [A, B, C] and placeholders [2]; inserting at 2 gives [A, B, 2, C]. A placeholder
		/// whose index is past the end is dropped.
		/// </summary>
		private bool AddWLItems(string wlName)
		{
			var wl = WList.GetWLItems(wlName);
			if (wl == null)
			{
				return false;
			}
			if (wl.Count > FeatureMaster.TotalSymbol)
			{
				return false;
			}
			_rowVector.ClearTokens();
			var tempWitems = new List<int>();
			var emptywItems = new List<int>();
			wl.ToList().ForEach(i =>
				{
					if (i > 1000 && !Symbols.Symbols.Exist(i))
					{
						WList.RemoveItem(wlName, i);
						if (!_visibleToks.Contains(i))
						{
							return;
						}
						_visibleToks.Remove(i);
						BList.RemoveViewToken(i);
						return;
					}
					if (i < 1000)
					{
						emptywItems.Add(i);
					}
					else
					{
						tempWitems.Add(i);
					}
					lock (Flash.SyncRoot)
					{
						if (!Flash.ContainsKey(i) && i > 1000)
						{
							Flash.Add(i, 4);
						}
					}
					if (!_pPrice.ContainsKey(i) && i > 1000)
					{
						float f;
						float.TryParse(Symbol.Value(i, "SYMBOL_TPRICE"), out f);
						_pPrice.Add(i, f);
					}
				});

			//adding deleted rows
			emptywItems.Sort();
			if (emptywItems.Count > 0)
			{
				foreach (var et in emptywItems)
				{
					if (et <= tempWitems.Count)
					{
						tempWitems.Insert(et, et);
					}
				}
			}
			foreach (var t in tempWitems)
			{
				_rowVector.Add(t);
			}

			Tbl.RowCount = _rowVector.TokenCount();
			_addSymbolButton.Visible = true;
			_deleteButton.Visible = true;
			_deleteAllButton.Visible = true;
			_addEmptyRowbutton.Visible = true;

			PopulateSymbolLayoutTokens();
			// Selection is re-applied only when the grid has a current cell.
			if (Tbl.CurrentCell == null)
			{
				return true;
			}
			tbl_RowSelectionChanged(Tbl.CurrentCell.RowIndex);
			Tbl.InvalidateTable();

			return true;
		}

		/// <summary>
		/// Removes the selected row from the stored list and from view subscriptions, then from the
		/// rows, and saves the new order. Afterwards the same row index is selected again, which is
		/// the next row, unless the removed row was the last one.
		/// </summary>
		private void RemoveWlItem(string wlName)
		{
			var selectedIndex = Tbl.SelectedRowIndex;
			if (selectedIndex < 0)
			{
				return;
			}
			var tok = _rowVector.Token(selectedIndex);
			WList.RemoveItem(wlName, tok);
			if (_visibleToks.Contains(tok))
			{
				_visibleToks.Remove(tok);
				BList.RemoveViewToken(tok);
			}
			var tempNewNameTokens = new List<int>();
			for (int i = 0; i < _rowVector.TokenCount(); i++)
			{
				tempNewNameTokens.Add(_rowVector.Token(i));
			}
			_rowVector.ClearTokens();
			foreach (var t in tempNewNameTokens)
			{
				_rowVector.Add(t);
			}
			_rowVector.Remove(tok);

			for (int i = 0; i < tempNewNameTokens.Count; i++)
			{
				if (tempNewNameTokens[i] >= selectedIndex && tempNewNameTokens[i] < 1000)
				{
					tempNewNameTokens[i] = tempNewNameTokens[i] - 1;
				}
			}

			WList.UpdateWLItems(WatchName, _rowVector.Tokens);
			Tbl.RowCount = _rowVector.Count;
			Tbl.InvalidateTable();
			PopulateSymbolLayoutTokens();
			if (selectedIndex != Tbl.RowCount)
			{
				tbl_RowSelectionChanged(selectedIndex);
			}
		}

		/// <summary>
		/// Clears the stored list, drops every best-price subscription, and empties the rows.
		/// </summary>
		private async void RemoveAll(string wlName)
		{
			Tbl.RowCount = 0;
			WList.RemoveAll(wlName);
			await BList.RemoveViewToken(_visibleToks);
			_visibleToks.Clear();
			_rowVector.ClearTokens();
			Tbl.InvalidateTable();
			PopulateSymbolLayoutTokens();
		}

		/// <summary>
		/// Swaps the grid and tile views. The tile view populates its own tokens and subscriptions;
		/// the grid only needs a repaint. The choice is saved as "1" or "0" for
		/// LoadWorkspacePrefernces.
		/// </summary>
		private void OnSwitchView(object sender, EventArgs e)
		{
			if (_isGridView)
			{
				_isGridView = !_isGridView;
				AddSymbolLayoutControl(_symbolLayout);
				PopulateSymbolLayoutTokens();
			}
			else
			{
				_isGridView = !_isGridView;
				AddTableControl(Tbl.Grid);
				Tbl.InvalidateTable();
			}
			Store.Insert("WorkspacePrefernces", _isGridView ? "1" : "0");
		}

		/// <summary>
		/// The snap-quote popup follows the button's checked state; tbl_MouseEntered reads
		/// _showSnap.
		/// </summary>
		private void OnShowHideSnap(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("SHOWHIDESNAPQUOTE"))
			{
				_showSnap = ((CToolButton)sender).Checked;
			}
		}

		/// <summary>
		/// These click handlers check the feature with FeatureMaster.Accepted at click time, while
		/// the toolbar used the silent check when building the buttons.
		/// </summary>
		private void OnCustomizeClick(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("CUSTOMIZATION"))
			{
				Tbl.Customize(_tm.CustomizeTable());
			}
		}


		/// <summary>
		/// Reapplies the table manager's settings so a new global font takes effect.
		/// </summary>
		private void CustFontChanged(object obj)
		{
			Tbl.Customize(_tm);
			Tbl.InvalidateTable();
		}

		private void OnLinkExcel(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("LINKTOEXCEL"))
			{
				ExcelProcess.LinkToExcel(Tbl, _rowVector, false);
			}
		}

		private void OnCopyExcel(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("COPYTOEXCEL"))
			{
				ExcelProcess.CopyToExcel(Tbl, _rowVector, false);
			}
		}

		/// <summary>
		/// The analysis windows below receive the live token list and the list name. Most return
		/// without opening anything when the list is empty.
		/// </summary>
		private void OnRsLevelsClick(object sender, EventArgs e)
		{
			if (_rowVector.Tokens == null || _rowVector.Tokens.Count <= 0)
			{
				return;
			}
			Manager.Create("FrmRSLevels", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmRSLevels"));
		}

		private void FutureArbitrageClick(object sender, EventArgs e)
		{
			if (_rowVector.Tokens == null || _rowVector.Tokens.Count <= 0)
			{
				return;
			}
			Manager.Create("FrmArbitrage", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmArbitrage"));
		}

		private void OnMovingAverage(object sender, EventArgs e)
		{
			if (_rowVector.Tokens == null || _rowVector.Tokens.Count <= 0)
			{
				return;
			}
			Manager.Create("FrmMovingAverage", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmMovingAverage"));
		}

		private void OnHeatMap(object sender, EventArgs e)
		{
			Manager.Create("Controls", "FrmHeatMap", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmHeatMap"));
		}

		private void OnOnlyBuySell(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("ONLYBUYORSELL"))
			{
				Manager.Create("Frmonlybuyersandsellers", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("Frmonlybuyersandsellers"));
			}
		}

		private void OnUnusualVolume(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("UNUSUALVOL"))
			{
				Manager.Create("FrmUnusualVol", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmUnusualVol"));
			}
		}

		private void OnOpenVsHl(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("OHLWATCH"))
			{
				Manager.Create("Controls", "FrmOhlWatch", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmOhlWatch"));
			}
		}

		private void OnHistoryRet(object sender, EventArgs e)
		{
			Manager.Create("FrmHistoryRtn", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmHistoryRtn"));

		}
		

		private void OnHighLow(object sender, EventArgs e)
		{
			if (FeatureMaster.Accepted("HIGHSANDLOWS"))
			{
				if (_rowVector.Tokens == null || _rowVector.Tokens.Count <= 0)
				{
					return;
				}
				Manager.Create("FrmHL", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmHighLow"));
			}
		}

		private void OnRollOverClick(object sender, EventArgs e)
		{
			if (_rowVector.Tokens == null || _rowVector.Tokens.Count <= 0)
			{
				return;
			}
			Manager.Create("FrmRollOver", new object[] { _rowVector.Tokens, WatchName }, WindowsBound.Get("FrmRollOver"));
		}

		/// <summary>
		/// Starts or stops cycling through the rows every five seconds, always restarting from the
		/// top.
		/// </summary>
		private void OnAutoScrollClick(object sender, EventArgs e)
		{
			if (!FeatureMaster.Accepted("AUTOSCROLL"))
			{
				return;
			}
			var tBttn = sender as CToolButton;

			if (tBttn != null)
			{
				_autoScrollTimer.Enabled = tBttn.Checked;
			}

			_selectedIndex = 0;
			Tbl.InvalidateTable();
		}

		/// <summary>
		/// The auto-scroll timer is started and then disabled at once, so it runs only after the
		/// toggle is checked. The flash timer runs every 500 ms for the window's life, lowering the
		/// flash counters so highlights fade.
		/// </summary>
		private void InitTimer()
		{
			_autoScrollTimer.Interval = 5000; /* five seconds */
			_autoScrollTimer.Tick += autoScrollTimer_Tick;
			_autoScrollTimer.Start();
			_autoScrollTimer.Enabled = false;
			_flashTimer.Interval = 500;
			_flashTimer.Tick += timer_Tick;
			_flashTimer.Start();
		}

		/// <summary>
		/// Builds "Name [row count]", prefixed with the market name and a dash when _mid is
		/// nonzero. Example: mid 0, "Swing", 12 rows gives "Swing [12]". It needs the caption
		/// label, which "FO"/"OP" windows do not build.
		/// </summary>
		private void SetCaption(string wlname)
		{
			var cap = wlname + " [" + Tbl.RowCount + "]";

			if (_mid != 0)
			{
				cap = UC.GetMarketName(_mid) + "-" + wlname + " [" + Tbl.RowCount + "]";
			}

			_favWatchlistLabel.Text = cap;
		}

		/// <summary>
		/// Only the "FO" type sets the window's caption text; any other type is ignored.
		/// </summary>
		public void SetCaption(string content, string type)
		{
			if (type == "FO")
			{
				CaptionText = content;

			}
		}

		/// <summary>
		/// Advances the selection one row per tick and wraps to row 0. Example: with 3 rows the
		/// cursor goes 1, 2, 0. An empty grid does nothing.
		/// </summary>
		private void autoScrollTimer_Tick(object sender, EventArgs e)
		{
			if (Tbl.RowCount == 0)
			{
				return;
			}
			_selectedIndex++;

			if (_selectedIndex == Tbl.RowCount)
			{
				_selectedIndex = 0;
			}
			Tbl.SetScrollIndex(_selectedIndex);
			tbl_RowSelectionChanged(_selectedIndex);
		}

		private void timer_Tick(object sender, EventArgs e)
		{
			_rowVector.DecrementFlash();
		}

		/// <summary>
		/// Sorts by the chosen column. "OP" windows sort SYMBOL_TOTVAL by a separate
		/// "SYMBOL_TOTVALOP" key. Placeholder rows are first removed from the rows and from the
		/// stored list, because a position-based placeholder has no meaning once rows are sorted.
		/// The five text columns use ASort and every other column uses NSort. Visible subscriptions
		/// and the selection are then refreshed.
		/// </summary>
		private void tbl_SortColumn()
		{
			var sortid = Tbl.SortColumnId;
			if (sortid == null)
			{
				return;
			}
			if (_wlNameTm == "OP" && sortid == "SYMBOL_TOTVAL")
			{
				sortid = sortid + _wlNameTm;
			}
			var tempNewNameTokens = new List<int>();
			var clearitemlist = false;
			for (int i = 0; i < _rowVector.TokenCount(); i++)
			{
				var tok = _rowVector.Token(i);
				if (tok < 1000)
				{
					WList.RemoveItem(WatchName, tok);
					clearitemlist = true;
				}
				else
				{
					tempNewNameTokens.Add(tok);
				}
			}
			if (clearitemlist)
			{
				_rowVector.ClearTokens();
				foreach (var tok in tempNewNameTokens)
				{
					_rowVector.Add(tok);
				}
				Tbl.RowCount = _rowVector.Count;
				Tbl.InvalidateTable();
				SetCaption(WatchName);
			}
			var sortOrder = Tbl.SortOrderColumn;
			if (sortid == "Ticker" || sortid == "Name" || sortid == "Series" ||
				sortid == "Exchange" || sortid == "SYMBOL_TIME")
			{
				_rowVector.ASort(sortid, sortOrder);
			}
			else
			{
				_rowVector.NSort(sortid, sortOrder);
			}

			Tbl.InvalidateTable();
			GetVisibleCells(Tbl.Grid);
			tbl_RowSelectionChanged(_pSelectedRowIndex);
		}

		/// <summary>
		/// Runs on a worker thread from OnLoad. It fills the IV cache for every token whose option
		/// type is not "XX", and only when the IMPVOL feature is accepted.
		/// </summary>
		private void CalculateImpliedVolatity(List<int> toks)
		{
			if (toks.Count <= 0)
			{
				return;
			}
			if (!FeatureMaster.AcceptedSilent("IMPVOL"))
			{
				return;
			}
			foreach (var token in toks.Where(t1 => Symbols.Symbols.OPType(t1) != "XX"))
			{
				GetIv(token);
			}
		}

		/// <summary>
		/// Computes a token's implied volatility from its underlying's spot value. An index
		/// underlying uses the index's current value; a "CUR" underlying uses the RBIRate spot if
		/// one is held, else the last traded price; anything else uses the last traded price. Only
		/// values above 0.001 are cached. Any exception, including a non-numeric underlying id,
		/// returns 0.
		/// </summary>
		private double GetIv(int t)
		{
			try
			{
				var s = Symbols.Symbols.UnderLyingToken(t);
				if (string.IsNullOrWhiteSpace(s))
				{
					return 0;
				}
				var k = int.Parse(s);
				string d;
				if (ExData.IndexTokenList.IsIndexAvailable(k))
				{
					d = Index.Value(ExData.IndexTokenList.GetIndexPosition(k), "INDEX_CURRENTVALUE");
				}
				else if (Symbols.Symbols.AssetClass(k) == "CUR")
				{
					d = RBIRate.CurSpotPrice.ContainsKey(k) ? RBIRate.CurSpotPrice[k] : Symbol.Value(k, "SYMBOL_TPRICE");
				}
				else
				{
					d = Symbol.Value(k, "SYMBOL_TPRICE");
				}
				// The paint and the background pass share _iv and the cache, so one holds them at a time.
				lock (ImpliedVolatility)
				{
					_iv = OptionVolatility.GetOptionVolatity(t, d);
					if (_iv != 0 && _iv > 0.001)
					{
						if (!ImpliedVolatility.ContainsKey(t))
						{
							ImpliedVolatility.Add(t, _iv.ToString("N2"));
						}
						else
						{
							ImpliedVolatility[t] = _iv.ToString("N2");
						}
					}
					return _iv;
				}
			}
			catch (Exception)
			{
			}
			return 0;
		}

		/// <summary>
		/// Supplies each cell's text and colours on every repaint, reading live values by column
		/// id. Later rules can override earlier colours, so the order of the blocks decides which
		/// highlight wins. Exceptions are logged so one bad cell does not stop painting.
		/// </summary>
		private void tbl_PaintCell(PaintCellArgs e)
		{
			try
			{
				var value = "";
				var rwIndx = e.Row;
				var tok = _rowVector.Token(rwIndx);
				// On the first paint, and after symbols are added, visible-row subscriptions are
				// started off the paint path, on the UI thread that owns the grid.
				if (_isfirstload)
				{
					BeginInvoke(new MethodInvoker(() => GetVisibleCells(Tbl.Grid)));
					_isfirstload = false;
				}
				// Placeholder rows paint as a blank grey band (darker in the dark theme) with no
				// value.
				if (tok < 1000)
				{
					e.FillColor = LoginManager.ThemeId == ThemeId.Dark ? Color.Gray : Color.FromArgb(234, 237, 237);
					e.TextColor = Color.White;
					e.CellValue = "";
					return;
				}
				// Session high/low flashes set by UpdateHigh and UpdateLow colour the whole row
				// until the flash timer runs them down.
				if (_rowVector.HighLowFlash(rwIndx, true) > 0)
				{
					e.FillColor = TableDefaults.TickUp;
					e.TextColor = Color.White;
				}
				else if (_rowVector.HighLowFlash(rwIndx, false) > 0)
				{
					e.FillColor = TableDefaults.TickDown;
					e.TextColor = Color.White;
				}

				float change;
				float.TryParse(Symbol.Value(tok, "SYMBOL_CHANGEPC"), out change);
				string ex;
				double f;
				if (e.ID == "Ticker" || e.ID == "Name")
				{
					if (change != 0 && change != -100)
					{
						// Non-option rows colour the Ticker and Name cells by change percent
						// against user thresholds; the order of checks makes the outer high and
						// outer low levels win. Example with high levels 5 and 2: a change of 3
						// gets ChgHighColor2 and a change of 6 gets ChgHighColor.
						if (Symbols.Symbols.OPType(tok) == "XX") //Option color not change
						{
							if (change >= double.Parse(LoginManager.ChgPerHigh))
							{
								e.FillColor = LoginManager.ChgHighColor;
							}
							else if (change >= double.Parse(LoginManager.ChgPerHigh2))
							{
								e.FillColor = LoginManager.ChgHighColor2;
							}
							else if (change <= double.Parse(LoginManager.ChgPerLow2))
							{
								e.FillColor = LoginManager.ChgLowColor2;
							}
							else if (change <= double.Parse(LoginManager.ChgPerLow))
							{
								e.FillColor = LoginManager.ChgLowColor;
							}
						}
						// A price band of "0" counts as none. Otherwise a change at or beyond the
						// band paints bright green or red over any threshold colour. Example: band
						// 10, change 10.0 gives green and -10.5 gives red.
						var pBand = LiveScannerData.GetPriceBand(tok);
						if (pBand == "0")
						{
							pBand = "-";
						}
						if (pBand != "-" && pBand != "")
						{
							if (double.TryParse(pBand, out f))
							{
								var f11 = -1 * f;
								if (change >= f)
								{
									e.FillColor = Color.FromArgb(0, 221, 0);
								}
								else if (change <= f11)
								{
									e.FillColor = Color.FromArgb(255, 62, 62);
								}
							}
						}
					}
				}
				// Label text for the row, used later only to blank a zero change when both ticker
				// and series are empty.
				if (Symbols.Symbols.ExType(tok) == "C")
				{
					ex = Symbols.Symbols.Ticker(tok) + " " + Symbols.Symbols.Series(tok);
				}
				else
				{
					ex = Symbols.Symbols.Name(tok) + " " + Symbols.Symbols.Series(tok);
				}
				switch (e.ID)
				{
					case "StrikePrice":

						double s;
						double.TryParse(Symbols.Symbols.StrikePrice(tok), out s);
						value = s.ToString();
						break;

					// Previous-day values come by token. A row whose option type and series are
					// both "XX" is looked up by name, and CE/PE options use the option lookup by
					// name.
					case "SYMBOL_POPEN":
						double p;
						p = EODDatas.GetPDayOpen(tok);
						var type = Symbols.Symbols.OPType(tok);
						var ss = Symbols.Symbols.Series(tok);
						if (type == "XX" && ss == "XX")
						{
							p = EODDatas.GetPDayOpen(Symbols.Symbols.Name(tok));
						}
						else
						{
							if (type.ToUpper() == "CE" || type.ToUpper() == "PE")
							{
								p = EODDatas.GetOptPDayOpen(Symbols.Symbols.Name(tok));
							}
						}
						value = p.ToString(Symbols.Symbols.PriceFormatString(tok));
						break;

					case "SBLBRPHIGH":
						double m;
						m = EODDatas.GetPDayHigh(tok);
						var type1 = Symbols.Symbols.OPType(tok);
						var ss1 = Symbols.Symbols.Series(tok);
						if (type1 == "XX" && ss1 == "XX")
						{
							m = EODDatas.GetPDayHigh(Symbols.Symbols.Name(tok));
						}
						else
						{
							if (type1.ToUpper() == "CE" || type1.ToUpper() == "PE")
							{
								m = EODDatas.GetOptPDayHigh(Symbols.Symbols.Name(tok));
							}
						}
						value = m.ToString(Symbols.Symbols.PriceFormatString(tok));
						break;

					case "BLBRPLOW":
						double n;
						n = EODDatas.GetPDayLow(tok);
						var type2 = Symbols.Symbols.OPType(tok);
						var ss2 = Symbols.Symbols.Series(tok);
						if (type2 == "XX" && ss2 == "XX")
						{
							n = EODDatas.GetPDayLow(Symbols.Symbols.Name(tok));
						}
						else
						{
							if (type2.ToUpper() == "CE" || type2.ToUpper() == "PE")
							{
								n = EODDatas.GetOptPDayLow(Symbols.Symbols.Name(tok));
							}
						}
						value = n.ToString(Symbols.Symbols.PriceFormatString(tok));
						break;

					case "CombinedFutOI":
						value = Symbols.Symbols.IsUnderlyingFutures(tok) ? (GetTotalTradeOI(tok)).ToString("N0") : "NA";
						break;

					case "CombinedFutOIChg":
						if (!FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOI"))
						{
							break;
						}
						// Change against the stored EOD open interest. Example: combined 1100
						// against EOD 1000 gives a change of 100 and a percent of 10.00. The
						// percent is "NA" when the EOD value is not positive.
						double cFOI = Symbols.Symbols.IsUnderlyingFutures(tok) ? GetTotalTradeOI(tok) : 0;
						double oOI = Symbols.Symbols.IsUnderlyingFutures(tok) ? EODDatas.GetOpenint(tok) : 0;
						double chgVal = cFOI - oOI;
						value = chgVal.ToString("N2");
						break;

					case "CombinedFutOIChgPer":
						if (!FeatureMaster.AcceptedSilent("COMBINEDFUTCHGOIPER"))
						{
							break;
						}
						double cFOI1 = Symbols.Symbols.IsUnderlyingFutures(tok) ? GetTotalTradeOI(tok) : 0;
						double oOI1 = Symbols.Symbols.IsUnderlyingFutures(tok) ? EODDatas.GetOpenint(tok) : 0;
						double chgVal1 = cFOI1 - oOI1;
						if (oOI1 > 0)
						{
							var chgPer = (chgVal1/oOI1)*100;
							value = chgPer.ToString("N2");
						}
						else
						{
							value = "NA";
						}
						break;


					case "IMPVOL":
						var sOPType = Symbols.Symbols.OPType(tok);
						if ((sOPType.StartsWith("C") || sOPType.StartsWith("P")) && FeatureMaster.AcceptedSilent("IMPVOL"))
						{
							// IV is computed on every paint of this column, which also refreshes
							// the cache.
							var iv = GetIv(tok);
							value = iv > 0 ? iv.ToString("N2") : "-";
						}
						else
						{
							value = "NA";
						}
						break;

					case "ExpDate":
						// Reorders an expiry of at least eight characters from year, month, day
						// order into "dd-mm-yyyy"; shorter values show "0".
						var dt = Symbols.Symbols.ExpDate(tok);
						if (dt.Length > 7)
						{
							var year = dt.Substring(0, 4);
							var mmm = dt.Substring(4, 2);
							var dd = dt.Substring(6, 2);
							value = dd + "-" + mmm + "-" + year;
						}
						else
						{
							value = "0";
						}
						break;
					case "FLAG":
						e.DrawAnnNewsImage = false;
						if (FeatureMaster.AcceptedSilent("DJNEWS"))
						{
							if (Announcements.IsAnnouncement(tok))
							{
								e.DrawAnnNewsImage = true;
							}
							else if (Announcements.IsAnnouncement(tok))
							{
								e.DrawAnnImage = true;
							}
						}
						else
						{
							if (Announcements.IsAnnouncement(tok))
							{
								e.DrawAnnImage = true;
							}
						}
						break;
					case "OPTIONTYPE":
						value = Symbols.Symbols.OPType(tok);
						break;
					case "MKTLOT":
						value = Symbols.Symbols.MktLot(tok);
						break;
					case "SYMBOL_ISINNUM":
						value = Symbols.Symbols.GetISINByToken(tok);
						break;

					case "SYMBOL_TOTVOL":
						value = Symbol.Value(tok, e.ID);
						long lval;
						long.TryParse(value, out lval);
						// Volume of a token flagged as unusual by the context menu is drawn in
						// blue.
						if (_cMenuInd.isunusual(tok))
						{
							e.TextColor = Color.FromArgb(0, 175, 240);
						}
						value = lval.ToString("N0");
						break;
					case "SYMBOL_TOTVAL":
						value = Symbol.Value(tok, e.ID);
						double ld;
						double.TryParse(value, out ld);
						value = ld.ToString("N0");
						break;

					case "SYMBOL_OI":
						value = Symbol.Value(tok, e.ID);
						double.TryParse(value, out ld);
						value = ld.ToString("N0");
						break;

					case "SYMBOL_CHANGEOI":
						value = Symbol.Value(tok, e.ID);
						double.TryParse(value, out ld);
						value = ld.ToString("N0");
						break;

					case "SYMBOL_CHANGEPCOI":
						value = Symbol.Value(tok, e.ID) + "%";
						break;

					case "ONE_YER_RET":
						float m11;
						float.TryParse(LiveScannerData.GetOYReturn(tok), out m11);
						value = m11.ToString("N2") + "%";
						break;

					case "DAY_FIVE_RET":
						float mk;
						float.TryParse(LiveScannerData.GetD5Return(tok), out mk);
						value = mk.ToString("N2") + "%";
						break;

					case "MON_ONE_RET":
						float mkk;
						float.TryParse(LiveScannerData.GetMonth1Return(tok), out mkk);
						value = mkk.ToString("N2") + "%";
						break;

					case "YER_TODATE_RET":
						float mkkk;
						float.TryParse(LiveScannerData.GetYTDReturn(tok), out mkkk);
						value = mkkk.ToString("N2") + "%";
						break;

					case "5Days_Avg_Vol":
						int avgvol = LiveScannerData.GetAvgDailyVol5(tok);
						value = avgvol.ToString("N0");
						break;
					case "PerAvgVol":
						if (!FeatureMaster.AcceptedSilent("PERAVGVOL"))
						{
							break;
						}
						int avgvol1 = LiveScannerData.GetAvgDailyVol5(tok);
						double totalvolval = 0;
						var typee = Symbols.Symbols.OPType(tok);
						// For options, traded value is (average price + strike) × volume; other
						// instruments use total volume. The result is shown as a percent of the
						// five-day average volume. Example: volume 15000 against an average of
						// 10000 gives 150.
						if (typee == "CA" || typee == "CE" || typee == "PA" || typee == "PE")
						{
							double av;
							float vol, sp;
							double.TryParse(Symbol.Value(tok, "SYMBOL_AVG"), out av);
							float.TryParse(Symbol.Value(tok, "SYMBOL_TOTVOL"), out vol);
							float.TryParse(Symbols.Symbols.StrikePrice(tok), out sp);
							var totalval = (av + sp)*vol;
							totalvolval = double.Parse(totalval.ToString());
						}
						else
						{
							totalvolval = double.Parse(Symbol.Value(tok, "SYMBOL_TOTVOL").ToString());
						}
						var ra = (totalvolval/avgvol1)*100;
						value = ra.ToString(Symbols.Symbols.PriceFormatString(tok));
						break;
					case "SYMBOL_OPEN":
						float op, hg, lw;
						float.TryParse(Symbol.Value(tok, "SYMBOL_OPEN"), out op);
						float.TryParse(Symbol.Value(tok, "SYMBOL_HIGH"), out hg);
						float.TryParse(Symbol.Value(tok, "SYMBOL_LOW"), out lw);

						// Open equal to high paints red and open equal to low paints green; when
						// all three are equal, green wins because it is checked last.
						if (op == hg && op > 0)
						{
							e.FillColor = Color.FromArgb(255, 62, 62);
						}
						if (op == lw && op > 0)
						{
							e.FillColor = Color.FromArgb(0, 221, 0);
						}
						value = Symbol.Value(tok, "SYMBOL_OPEN");
						break;
					default:
						var ser = Symbols.Symbols.Series(tok);
						value = Symbol.Value(tok, e.ID);
						switch (e.ID)
						{
							// For rows whose series is "XX", the Ticker cell shows the name
							// instead.
							case "Ticker":
								if (ser == "XX")
								{
									value = Symbol.Value(tok, "Name");
								}
								break;
							case "Token":
								value = tok.ToString();
								break;
						}
						break;
				}
				// Change columns show "0.00" when there is no positive last price, and are
				// coloured by sign.
				if (e.ID.StartsWith("SYMBOL_CHANGE") && e.ID != "SYMBOL_CHANGEOI")
				{
					float ltp;
					float.TryParse(Symbol.Value(tok, "SYMBOL_TPRICE"), out ltp);
					if (ltp <= 0)
					{
						value = "0.00";
					}
					if (ex.Equals(" ") && value == "0.00")
					{
						value = "";
					}
					float chg;
					float.TryParse(value, out chg);
					if (chg < 0)
					{
						e.TextColor = TableDefaults.ChangeDownColor;
					}
					if (chg > 0)
					{
						e.TextColor = TableDefaults.ChangeUpColor;
					}
				}
				if (e.ID.Contains("_RET") || e.ID == "SYMBOL_CHANGEOI" || e.ID == "SYMBOL_CHANGEPCOI" || e.ID == "CombinedFutOIChgPer" || e.ID == "CombinedFutOIChg")
				{
					float cv;
					float.TryParse(value.Replace("%", ""), out cv);
					if (cv < 0)
					{
						e.TextColor = TableDefaults.ChangeDownColor;
					}
					if (cv > 0)
					{
						e.TextColor = TableDefaults.ChangeUpColor;
					}
				}
				// Return columns are not shown for derivatives ("D").
				if (e.ID.Contains("_RET") && Symbols.Symbols.ExType(tok) == "D")
				{
					value = "NA";
				}
				// While the row flashes, the last price is compared with the value seen on the
				// previous paint and coloured by direction. Example: previous 250.5 and now 251
				// gives TickUp. The stored price is then replaced.
				if (e.ID == "SYMBOL_TPRICE" && _rowVector.Flash(rwIndx) > 0) {
					float v;
					var iv = 0f;
					float.TryParse(value, out v);
					if (_pPrice.ContainsKey(tok))
					{
						iv = _pPrice[tok];
						_pPrice[tok] = v;
					}
					else
					{
						_pPrice.Add(tok, v);
					}
					if (iv > 0 && v > iv)
					{
						e.FillColor = TableDefaults.TickUp;
						e.TextColor = Color.White;
					}
					else if (iv > 0 && v < iv)
					{
						e.FillColor = TableDefaults.TickDown;
						e.TextColor = Color.White;
					}
				}
				if (e.ID == "SYMBOL_BID")
				{
					var q = Symbol.Value(tok, "SYMBOL_BPF");
					GetTickColor(e, q);
				}
				if (e.ID == "SYMBOL_ASK")
				{
					var q = Symbol.Value(tok, "SYMBOL_APF");
					GetTickColor(e, q);
				}

				// A one-sided book overrides the tick colour: bid quantity without ask quantity
				// marks the bid up, and ask quantity without bid quantity marks the ask down.
				if (e.ID == "SYMBOL_BID" && CheckBidValue(tok, true))
				{
					e.FillColor = TableDefaults.TickUp;
					e.TextColor = Color.White;
				}

				if (e.ID == "SYMBOL_ASK" && CheckBidValue(tok, false))
				{
					e.FillColor = TableDefaults.TickDown;
					e.TextColor = Color.White;
				}

				e.CellValue = value;
			}
			catch (Exception exx)
			{
				Logs.Write(exx, "Market watch painting");
			}
		}

		/// <summary>
		/// Colours a bid or ask cell from its "+" or "-" flag; any other flag leaves the colours as
		/// they are.
		/// </summary>
		private static void GetTickColor(PaintCellArgs e, string f)
		{
			switch (f)
			{
				case "+":
					e.FillColor = TableDefaults.TickUp;
					e.TextColor = Color.White;
					return;
				case "-":
					e.FillColor = TableDefaults.TickDown;
					e.TextColor = Color.White;
					break;
			}
		}

		/// <summary>
		/// Returns true for the bid side when only bid quantity is present, and for the ask side
		/// when only ask quantity is present.
		/// </summary>
		private static bool CheckBidValue(int tb, bool isBidQty)
		{
			double qty;
			double.TryParse(Symbol.Value(tb, "SYMBOL_BIDQTY"), out qty);
			double qty1;
			double.TryParse(Symbol.Value(tb, "SYMBOL_ASKQTY"), out qty1);
			if (isBidQty)
			{
				return qty > 0 && qty1 == 0;
			}
			return qty == 0 && qty1 > 0;
		}

		/// <summary>
		/// Repaints both views. Calls from other threads are marshalled with a blocking Invoke,
		/// because the controls must only be touched on their own thread.
		/// </summary>
		private void UpdateSymbol(object obj)
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(() =>
				{
					Tbl.InvalidateTable();
					_symbolLayout.Invalidate(true);
				}));
				return;
			}
			Tbl.InvalidateTable();
			_symbolLayout.Invalidate(true);
		}



		/// <summary>
		/// Starts the row's tick flash for a symbol update; a null payload is ignored.
		/// </summary>
		private void UpdateSym(object obj)
		{
			if (obj == null)
			{
				return;
			}

			var tok = (int)obj;
			_rowVector.UpdateFlash(tok);
		}

		/// <summary>
		/// Builds the hidden snap-quote popup, 500×270 with its width then matched to the quote
		/// control, and hosts it on the main application form so it can float over the grid.
		/// </summary>
		private void InitSnapQuate()
		{
			_pnlSnap = new Panel
			{
				BorderStyle = BorderStyle.FixedSingle,
				Size = new Size(500, 270)
			};
			_tsSnap = new CToolStrip
			{
				GripStyle = ToolStripGripStyle.Hidden,
				Dock = DockStyle.Top
			};

			_tslblSnapTitle = new ToolStripLabel();
			_tsSnap.Items.Add(_tslblSnapTitle);
			_snapQuote = new SnapQuoteDQ
			{
				Dock = DockStyle.Fill
			};
			_pnlSnap.Controls.Add(_snapQuote);
			_pnlSnap.Controls.Add(_tsSnap);
			_pnlSnap.Width = _snapQuote.Width;
			_pnlSnap.Visible = false;
			AppForm.Controls.Add(_pnlSnap);
		}

		private void Grid_MouseMove(object sender, MouseEventArgs e)
		{
			// Last cursor position in grid coordinates, used to place the snap-quote popup.
			_snapLocation = e.Location;
		}

		private void tbl_MouseLeaved(int rowIndex, int colIndex)
		{
			_pnlSnap.Visible = false;
		}

		/// <summary>
		/// Placeholder rows and header clicks are ignored; real rows trigger the symbol menu's
		/// double-click action.
		/// </summary>
		private void tbl_DoubleClick(int rowIndex)
		{
			if (rowIndex < 0)
			{
				return;
			}
			var tok = _rowVector.Token(rowIndex);
			if (tok < 1000)
			{
				return;
			}
			_cMenuSym.DoubleClickEvent(tok);
		}



		/// <summary>
		/// Shows the snap quote for the hovered row, but only over the Ticker, Token or Name
		/// columns, on real rows, and while the toggle is on. The popup opens below the cursor and
		/// is moved above it when it would reach within 22 px of the working area's bottom.
		/// Example: working height 1040, cursor at 900, panel 270: 1170 exceeds 1018, so y becomes
		/// 900 − 295 = 605.
		/// </summary>
		private void tbl_MouseEntered(int rowIndex, int colIndex)
		{
			if (!_showSnap)
			{
				_pnlSnap.Visible = false;
				return;
			}
			if (rowIndex < 0)
			{
				return;
			}
			if (_snapQuote == null)
			{
				return;
			}
			var tok = _rowVector.Token(rowIndex);
			if (tok < 1000)
			{
				return;
			}
			if (Tbl.GetColumnID(colIndex) == "Ticker" || Tbl.GetColumnID(colIndex) == "Token"
				|| Tbl.GetColumnID(colIndex) == "Name")
			{
				_tslblSnapTitle.Text = " " + Strings.Strings.Get("SNAPQUOTE") + " - " + Symbols.Symbols.Name(tok);
				_snapQuote.ChangeSymbol(tok);

				var p = Tbl.Grid.PointToScreen(_snapLocation);
				if (p.Y + _pnlSnap.Height > Screen.PrimaryScreen.WorkingArea.Height - 22)
				{
					p.Y = p.Y - (_pnlSnap.Height + 25);
				}
				_pnlSnap.Location = AppForm.PointToClient(p);
				_pnlSnap.Visible = true;
				_pnlSnap.BringToFront();
			}
		}
	}
}
