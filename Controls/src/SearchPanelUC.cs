/*
 * Lets the user narrow down one tradable instrument through a chain of combo boxes (exchange,
 * segment, instrument, series, symbol, BSE code, expiry, option type, strike) and turns the
 * current choice into an integer token held in _token. Each selection-changed handler reloads the
 * combos after it and ends in SetPriceQty, which looks up the token through Symbols.Symbols.Token.
 * The lists come from a scrip DataTable that Init loads on a background task; they are filtered
 * with DataTable.Select and cached in dictionaries keyed by the filter inputs. Pressing Enter in a
 * combo, or clicking the add button, publishes the token through EventManager under an event name
 * chosen by _isMbpdq and _isOpCal. A separate free-text box builds suggestions from _symbolList,
 * using a leading keyword to pick the filter. PopulateControls detaches the cascade handlers while
 * it fills the combos from a known token and attaches them again afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using AppLogs;
using Core;
using Symbols;
using ConfirmBox = Core.ConfirmBox;

namespace Controls
{
	public partial class SearchPanelUC : UserControl
	{
		#region Members
		/// <summary>
		/// Token of the current selection. Every Enter handler and the add button do nothing when
		/// it is zero or less, and the instrument handler sets it back to 0 when no expiry exists.
		/// </summary>
		private int _token;
		/// <summary>
		/// Row used in _segment, _instrument and the option-calculator tables. Only LoadIndex sets
		/// it: NSE gives 0, BSE gives 1, MCX gives 3, and any other name gives 0.
		/// </summary>
		private int _xchIndex;
		private IEnumerable<DataRow> _scripTable;
		/// <summary>
		/// When true, the Enter handlers raise "UpdateMBPDQ", and this takes precedence over
		/// _isOpCal.
		/// </summary>
		private readonly bool _isMbpdq;
		/// <summary>
		/// Set by the two option-calculator setters. After that, Enter and the add button raise
		/// "UpdateOpCalSymChg" instead of "AddScripToken", unless _isMbpdq is set.
		/// </summary>
		private bool _isOpCal;
		private readonly bool _isViewsearch;
		/// <summary>
		/// Set only by the two-argument constructor. It makes LoadSegment and LoadInstruments read
		/// the option-calculator tables.
		/// </summary>
		private bool _isOptionCalculatorWindow;
		private static SearchPanelUC _instance;
		/// <summary>
		/// Stays null until the background load in Init completes. Until then the populate methods
		/// return without querying.
		/// </summary>
		private DataTable _dataTableScrip;
		private List<string> AutoCompleteList { get; set; }
		/// <summary>
		/// BSE codes from the most recent cache miss in PopulateSymbolsByLamda. cboBseCode_KeyDown
		/// checks typed codes against this list.
		/// </summary>
		private List<int> _bseCode;
		private AutoCompleteEventArgs _args;


		/// <summary>
		/// Built on first read with the view-search constructor (isViewsearch = true) and returned
		/// on every later read.
		/// </summary>
		public static SearchPanelUC Instance => _instance ?? (_instance = new SearchPanelUC(true));

		/// <summary>
		/// Static, so every panel shares it. The key joins the instrument number, exchange, ticker,
		/// option type and expiry with no separator, and nothing here removes entries.
		/// </summary>
		private static readonly Dictionary<string, List<string>> StrikePriceDictionary = new Dictionary<string, List<string>>();
		/// <summary>
		/// Static expiry cache keyed by instrument number, exchange and ticker joined with no
		/// separator.
		/// </summary>
		private static readonly Dictionary<string, List<string>> ExpiryDictionary = new Dictionary<string, List<string>>();
		private const int CustomSelectedIndex = 0;
		private int _oldTok;
		public FrmAdvancedSearch AdvSearch;

		/// <summary>
		/// Indexed first by _xchIndex and then by the position of the segment combo, so each row
		/// must line up with the row of _segment at the same index. Example: NSE (0) with
		/// DERIVATIVES (position 1) gives FUTIDX, FUTSTK, OPTIDX, OPTSTK.
		/// </summary>
		private readonly object[][] _instrument =
		{
			new object[]{
				new [] { "EQUITY" },
				new [] { "FUTIDX", "FUTSTK", "OPTIDX", "OPTSTK"},
				new [] { "FUTCUR", "OPTCUR", "FUTIRD" }
			},
			new object[]{
				new [] { "EQUITY" },
				new [] { "FUTIDX", "FUTSTK", "OPTIDX", "OPTSTK"},
			},
			new object[]{
				new [] { "FUTSTK" },
			},
			new object[]{
				new [] { "FUTCOM", "OPTCOM", "FUTIDX"},
			}
		};
		/// <summary>
		/// Segment names per exchange row. The combo position chosen here is the second index into
		/// _instrument.
		/// </summary>
		private readonly object[] _segment =
		{
			new []{"EQUITY", "DERIVATIVES", "CURRENCIES"},
			new []{"EQUITY","DERIVATIVES"},
			new []{"DERIVATIVES"},
			new []{"COMMODITIES"}
		};

		/// <summary>
		/// Segment lists used for the option-calculator window. Position 0 of every row is
		/// DERIVATIVES or COMMODITIES, which is what SetDefaultOptCal selects.
		/// </summary>
		private readonly object[] _optionsCalculatorSegment =
		{
			new []{ "DERIVATIVES", "CURRENCIES" },
			new []{"DERIVATIVES"},
			new []{"DERIVATIVES"},
			new []{"COMMODITIES"}
		};

		/// <summary>
		/// Option-calculator counterpart of _instrument. Example: row 0 with CURRENCIES (position
		/// 1) gives OPTCUR only.
		/// </summary>
		private readonly object[][] _optionCalculatorInstrument =
		{
			new object[]{
				new [] { "OPTIDX", "OPTSTK" },
				new [] { "OPTCUR" }
			},
			new object[]{
				new [] { "OPTIDX", "OPTSTK" }
			},
			new object[]{ },
			new object[]{
				new [] { "OPTCOM" }
			}
		};

		/// <summary>
		/// A single "XX" list, bound to the series combo whenever a future or option is resolved.
		/// </summary>
		private readonly object[] _series = { new[] { "XX" } };
		private string _originalSeries = "";

		/// <summary>
		/// Per-panel symbol-name cache keyed "exchange_instrumentNumber_series", the same key
		/// format used by _scripCodeDictionary.
		/// </summary>
		private readonly Dictionary<string, List<string>> _symbolDictionary = new Dictionary<string, List<string>>();
		/// <summary>
		/// Sorted BSE codes for the same keys as _symbolDictionary. For exchanges other than BSE
		/// the stored list is empty.
		/// </summary>
		private readonly Dictionary<string, List<int>> _scripCodeDictionary = new Dictionary<string, List<int>>();
		private List<string> _myAutoCompleteList = new List<string>();
		/// <summary>
		/// A first word equal to one of these in the free-text box limits suggestions to that
		/// exchange.
		/// </summary>
		private readonly List<string> _exchangeList = new List<string>() { "NSE", "BSE", "MCX" };
		/// <summary>
		/// A first word equal to one of these limits suggestions to a group of InstType values.
		/// </summary>
		private readonly List<string> _otherOptionsList = new List<string>() { "FUT", "OPT", "CUR", "EQT" };
		private List<MasterSymbol> _symbolList = new List<MasterSymbol>();

		#endregion

		#region Constructors
		/// <summary>
		/// Search Panel constructor
		/// </summary>
		/// <param name="tok">token</param>
		/// <param name="ismbpdq">is MBPDQ</param>
		public SearchPanelUC(int tok, bool ismbpdq)
		{

			// The token is stored before Init so that OnLoad sees it and fills the combos from
			// that instrument.
			_token = tok;
			_isMbpdq = ismbpdq;
			_isOpCal = false;
			Init();
			if (ismbpdq)
			{
				btnQuickSearch.Visible = false;
			}
			// Tokens whose decimal text starts with "27" or "37" get a read-only panel. The early
			// return skips the enabling block below.
			if ((_token.ToString().StartsWith("27") || _token.ToString().StartsWith("37")))
			{
				cboExchange.Enabled = false;
				cboExpirydate.Enabled = false;
				cboInstrument.Enabled = false;
				cboSegment.Enabled = false;
				cboOptionType.Enabled = false;
				cboSeries.Enabled = false;
				cboStrikeprice.Enabled = false;
				cboSymbol.Enabled = false;
				cboBseCode.Enabled = false;
				btnaddsymbol.Visible = false;
				_isMbpdq = ismbpdq;
				return;
			}
			// For other tokens every combo is enabled, but the add button stays hidden.
			cboExchange.Enabled = true;
			cboExpirydate.Enabled = true;
			cboInstrument.Enabled = true;
			cboSegment.Enabled = true;
			cboOptionType.Enabled = true;
			cboSeries.Enabled = true;
			cboStrikeprice.Enabled = true;
			cboSymbol.Enabled = true;
			btnaddsymbol.Visible = false;
		}

		/// <summary>
		/// Default panel with the add button shown.
		/// </summary>
		public SearchPanelUC()
		{
			_isMbpdq = false;
			Init();
			btnaddsymbol.Visible = true;
		}

		/// <summary>
		/// With false, the series combo is disabled and the add button hidden. With true, both are
		/// shown.
		/// </summary>
		public SearchPanelUC(bool isViewsearch)
		{
			_isMbpdq = false;
			Init();
			_isViewsearch = isViewsearch;


			if (!_isViewsearch)
			{
				cboSeries.Enabled = false;
				btnaddsymbol.Visible = false;
			}
			else
			{
				btnaddsymbol.Visible = true;
				cboSeries.Visible = true;
			}
		}

		/// <summary>
		/// The view-search variant relabels the add button as "Submit" and hides the series combo.
		/// Quick search is hidden in both branches.
		/// </summary>
		public SearchPanelUC(bool isViewsearch, string frm)
		{
			_isMbpdq = false;
			Init();
			_isViewsearch = isViewsearch;

			if (!_isViewsearch)
			{
				cboSeries.Enabled = false;
				btnaddsymbol.Visible = false;
				btnQuickSearch.Visible = false;
			}
			else
			{
				btnaddsymbol.Text = "Submit";
				btnaddsymbol.Visible = true;
				cboSeries.Visible = false;
				btnQuickSearch.Visible = false;
			}

			// This flag is set after Init, and it still takes effect because the first LoadSegment
			// call happens later, in OnLoad, once the handlers are attached.
			if (frm == "optioncalculator")
			{
				_isOptionCalculatorWindow = true;
			}
		}

		#endregion

		#region Public Methods
		/// <summary>
		/// Set focus on symbol combo
		/// </summary>
		/// <param name="isfocus">is focused</param>
		public void SetFocus(bool isfocus)
		{
			// Focuses only when asked and when the designer field exists.
			if (isfocus && cboSymbol != null)
			{
				cboSymbol.Focus();
			}
		}

		/// <summary>
		/// Marks the panel as option-calculator mode, selects the first segment when DERIVATIVES or
		/// COMMODITIES is listed, then selects OPTIDX or OPTCOM if the instrument list now has it.
		/// </summary>
		public void SetDefaultOptCal()
		{
			_isOpCal = true;
			if (cboSegment.Items.Contains("DERIVATIVES"))
			{
				cboSegment.SelectedIndex = 0;
			}
			if (cboInstrument.Items.Contains("OPTIDX"))
			{
				cboInstrument.SelectedItem = "OPTIDX";
			}
			if (cboSegment.Items.Contains("COMMODITIES"))
			{
				cboSegment.SelectedIndex = 0;
			}
			if (cboInstrument.Items.Contains("OPTCOM"))
			{
				cboInstrument.SelectedItem = "OPTCOM";
			}

			cboSymbol.SelectAll();
			cboSymbol.Focus();
		}

		/// <summary>
		/// Each value is applied only if the combo already lists it. The order matters because each
		/// assignment can fire a handler that rebuilds the next combo, so later values are checked
		/// against lists produced by earlier ones.
		/// </summary>
		public void SetOptCalFromRightClick(string xch, string seg, string name, string inst, string expiry, string optype, string strike)
		{
			_isOpCal = true;
			if (cboExchange.Items.Contains(xch))
			{
				cboExchange.SelectedItem = xch;
			}
			if (cboSegment.Items.Contains(seg))
			{
				cboSegment.SelectedItem = seg;
			}
			if (cboInstrument.Items.Contains(inst))
			{
				cboInstrument.SelectedItem = inst;
			}
			if (cboSymbol.Items.Contains(name))
			{
				cboSymbol.SelectedItem = name;
			}
			if (cboExpirydate.Items.Contains(expiry))
			{
				cboExpirydate.SelectedItem = expiry;
			}
			if (cboOptionType.Items.Contains(optype))
			{
				cboOptionType.SelectedItem = optype;
			}
			if (cboStrikeprice.Items.Contains(strike))
			{
				cboStrikeprice.SelectedItem = strike;
			}
			cboSymbol.SelectAll();
			cboSymbol.Focus();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Also wired to Click, so clicking the box selects its whole text.
		/// </summary>
		private void txtSymbol_GotFocus(object sender, EventArgs e)
		{
			txtSymbol.SelectAll();
		}

		/// <summary>
		/// Enter runs the lost-focus hook. The key code is then cast to a char, for example Keys.A
		/// (65) gives "A", and that char decides whether suggestions are rebuilt.
		/// </summary>
		private void txtSymbol_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				txtSymbol_LostFocus(sender, e);
			}
			base.OnKeyUp(e);
			ShowOnChar(((char)e.KeyValue).ToString());
		}

		private void ShowOnChar(string c)
		{
			// Only printable characters trigger a new suggestion list.
			if (this.IsPrintChar(c))
			{
				this.ShowAutoComplete();
			}
		}

		private bool IsPrintChar(string c)
		{
			// Matches if the string holds any character other than tab, newline, carriage return,
			// form feed or vertical tab.
			Regex r = new Regex("[^\\t\\n\\r\\f\\v]");
			return r.IsMatch(c);
		}

		/// <summary>
		/// Passes the current list through BeforeDisplayingAutoComplete, keeps whatever list comes
		/// back, and appends it to the box's custom source. Suggestions therefore accumulate across
		/// keystrokes instead of being replaced.
		/// </summary>
		private void ShowAutoComplete()
		{
			_args = new AutoCompleteEventArgs();
			_args.Cancel = false;
			_args.AutoCompleteList = _myAutoCompleteList;
			_args.SelectedIndex = CustomSelectedIndex;
			this.BeforeDisplayingAutoComplete(this, this._args);
			_myAutoCompleteList = _args.AutoCompleteList;
			txtSymbol.AutoCompleteCustomSource.AddRange(_args.AutoCompleteList.ToArray());
			txtSymbol.Width = 120;
		}

		/// <summary>
		/// The upper-cased text's first word acts as a keyword. Example: "NSE REL" gives exchange
		/// "NSE"; its length of 7 is over 4, so the search term is "REL", and NSE names containing
		/// REL are ranked by where REL occurs. "NSE " (length 4) lists every NSE name
		/// alphabetically, while plain "NSE" (length 3) falls through to the general search.
		/// </summary>
		private void BeforeDisplayingAutoComplete(object sender, AutoCompleteEventArgs e)
		{
			string name = txtSymbol.Text.ToUpper();
			// Empty text leaves e unchanged, so the caller keeps its previous list.
			if (string.IsNullOrEmpty(name)) { return; }
			var AutoCompleteList = new List<string>();
			string exchange = name.Split(' ')[0];


			if ((_exchangeList.Contains(exchange)) && (name.Length > 3))
			{
				if (name.Length <= 4)
				{
					AutoCompleteList = _symbolList.Where(s => s.Exchange == exchange).Select(i => i.Name + "  " + i.Exchange).ToList();
					AutoCompleteList = AutoCompleteList.OrderBy(k => k.ToString()).ToList();
				}
				else
				{
					string symbolName = name;
					symbolName = symbolName.Replace((exchange + " "), "");
					// Entries are formatted as name, two spaces, exchange. Ordering by IndexOf
					// puts earlier matches first, and OrderBy keeps ties in their original order.
					AutoCompleteList = _symbolList.Where(s => s.Exchange == exchange)
					.Where(i => i.Name.Contains(symbolName))
					.Select(i => i.Name + "  " + i.Exchange)
					.ToList();
					AutoCompleteList = AutoCompleteList.OrderBy(k => k.ToString().IndexOf(symbolName)).ToList();
				}
			}
			else if (_otherOptionsList.Contains(exchange) && (name.Length > 3))
			{
				if (name.Length <= 4)
				{
					// The short-keyword lists filter by fixed InstType codes. The EQT list shows
					// the Ticker, while the others show the Name.
					switch (exchange)
					{
						case "FUT":
							AutoCompleteList = _symbolList.Where(s => (s.InstType == "2" || s.InstType == "4" || s.InstType == "8")).Select(i => i.Name + " " + i.Exchange).ToList();
							break;
						case "OPT":
							AutoCompleteList = _symbolList.Where(s => (s.InstType == "3" || s.InstType == "5" || s.InstType == "9")).Select(i => i.Name + "  " + i.Exchange).ToList();
							break;
						case "CUR":
							AutoCompleteList = _symbolList.Where(s => (s.InstType == "6" || s.InstType == "7")).Select(i => i.Name + " " + i.Exchange).ToList();
							break;
						case "EQT":
							AutoCompleteList = _symbolList.Where(s => (s.InstType == "1")).Select(i => i.Ticker + "  " + i.Exchange).ToList();
							break;
					}
					AutoCompleteList = AutoCompleteList.OrderBy(k => k.ToString()).ToList();
				}
				else
				{
					string searchName = name;
					searchName = searchName.Replace((exchange + " "), "");
					switch (exchange)
					{
						case "FUT":
							AutoCompleteList = _symbolList.Where(s => s.InstType == "2" || s.InstType == "4" || s.InstType == "8")
								.Where(i => i.Name.Contains(searchName))
								.Select(i => i.Name + "  " + i.Exchange).ToList();
							break;
						case "OPT":
							AutoCompleteList = _symbolList.Where(s => s.InstType == "3" || s.InstType == "5" || s.InstType == "9")
								.Where(i => i.Name.Contains(searchName))
								.Select(i => i.Name + "  " + i.Exchange).ToList();
							break;
						case "CUR":
							AutoCompleteList = _symbolList.Where(s => s.InstType == "6" || s.InstType == "7")
								.Where(i => i.Name.Contains(searchName))
								.Select(i => i.Name + "  " + i.Exchange)
								.ToList();
							break;
						// For EQT the match is made on Ticker, but the Name is what gets shown.
						case "EQT":
							AutoCompleteList = _symbolList.Where(s => s.InstType == "1")
								.Where(i => i.Ticker.Contains(searchName))
								.Select(i => i.Name + "  " + i.Exchange).ToList();
							break;
					}
					AutoCompleteList = AutoCompleteList.OrderBy(k => k.ToString().IndexOf(searchName)).ToList();
				}
			}
			else
			{
				// With two words, both must appear in the name. Example: "BANK NIFTY" matches
				// names containing both BANK and NIFTY, ranked by the position of BANK.
				string[] names = name.Split(' ');
				if (names.Length > 1)
				{
					AutoCompleteList = _symbolList.Where(s => s.Name.Contains(names[0]) && s.Name.Contains(names[1])).Select(i => i.Name + "  " + i.Exchange).ToList();
					AutoCompleteList = AutoCompleteList.OrderBy(k => k.ToString().IndexOf(names[0])).ToList();
				}
				else
				{
					// A single word matches Name for non-equity rows and Ticker for equity rows
					// (InstType "1"). Both are displayed by Name and then merged into one ranking.
					List<string> scripNames = _symbolList.Where(s => s.Name.Contains(name) && s.InstType != "1").Select(i => i.Name + "  " + i.Exchange).ToList();
					List<string> tickerNames = _symbolList.Where(s => s.Ticker.Contains(name) && s.InstType == "1")
					.Select(i => i.Name + "  " + i.Exchange).ToList();

					AutoCompleteList = scripNames;
					AutoCompleteList.AddRange(tickerNames);
					AutoCompleteList = AutoCompleteList.OrderBy(k => k.ToString().IndexOf(name)).ToList();
				}
			}

			e.AutoCompleteList = AutoCompleteList;
			e.SelectedIndex = CustomSelectedIndex;
		}

		private void txtSymbol_LostFocus(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// focus the control 
		/// when the character was pressed
		/// </summary>
		/// <param name="obj"></param>
		private void NavigationFocus(object obj)
		{
			txtSymbol.Focus();
			//focus the searchpanel control when the user press the character 
			txtSymbol.Text = Convert.ToChar(obj).ToString();
			txtSymbol.SelectionStart = txtSymbol.Text.Length;
		}

		private void Init()
		{

			// Has to run first, because every line below touches designer-created controls.
			InitializeComponent();

			txtSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
			txtSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
			txtSymbol.LostFocus += new System.EventHandler(txtSymbol_LostFocus);
			txtSymbol.GotFocus += txtSymbol_GotFocus;
			txtSymbol.Click += new System.EventHandler(txtSymbol_GotFocus);
			txtSymbol.KeyUp += new System.Windows.Forms.KeyEventHandler(txtSymbol_KeyUp);
			cboSymbol.DataSourceChanged += new System.EventHandler(cboSymbol_DataSourceChanged);
			cboSymbol.DropDownWidth = 120;

			// The table loads on a pool thread and nothing waits for it, so early combo changes
			// can see _dataTableScrip as null. The continuation only logs a failed load.
			Task.Factory.StartNew(() => { _dataTableScrip = Symbols.Symbols.ScripTable; })
					.ContinueWith(t =>
					{
						if (t.Status != TaskStatus.RanToCompletion)
						{
							Logs.Write("Exception on scrip table load in order entry screen...");
							return;
						}
					});
			// Runs before any SelectedIndexChanged handlers are attached, so selecting the first
			// exchange here starts no cascade.
			LoadExchangeCombo();
			LoadOptionTypeCombo();
			cboExpirydate.Format += cboExpiryDate_Format;
			EventManager.Add("NavigationFocus", NavigationFocus);
		}

		/// <summary>
		/// Sets the symbol combo back to matching against its list items each time a new list is
		/// bound.
		/// </summary>
		private void cboSymbol_DataSourceChanged(object sender, EventArgs e)
		{
			cboSymbol.AutoCompleteSource = AutoCompleteSource.ListItems;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Combo filling is deferred to load time so the constructor flags set after Init are
			// already in place.
			PopulateControls();
		}

		private void LoadIndex()
		{
			// Requires a selected exchange, since SelectedItem is dereferenced directly.
			switch (cboExchange.SelectedItem.ToString())
			{
				case "NSE":
					_xchIndex = 0;
					break;
				case "BSE":
					_xchIndex = 1;
					break;
				case "MCX":
					_xchIndex = 3;
					break;
				default:
					_xchIndex = 0;
					break;
			}
		}

		/// <summary>
		/// This method populates the control 
		/// when user enters the token
		/// </summary>
		private void PopulateControls()
		{
			// With no token, handlers are attached first so that reloading the exchange list
			// cascades through segment, instrument, series and symbols.
			if (_token <= 0)
			{
				SubscribeEvents();
				LoadExchangeCombo();
				cboSymbol.Focus();
				return;
			}
			// Handlers are detached so that setting each combo's text below does not fire the
			// cascade and overwrite the values just read from the token.
			UnsubscribeEvents();

			var sym = Symbols.Symbols.SymbolDetails(_token);
			if (sym == null) return;
			cboExchange.Text = (string)sym["Exchange"];
			LoadIndex();
			LoadSegment();
			// An ExType of 'C' means EQUITY and anything else DERIVATIVES. A 'D' row is then
			// refined to COMMODITIES for MCX or to CURRENCIES when the segment name is "C".
			cboSegment.Text = ((char)sym["ExType"] == 'C') ? "EQUITY" : "DERIVATIVES";
			if (((char)sym["ExType"] == 'D') && (sym["Exchange"].ToString().ToUpper() == "MCX"))
			{
				cboSegment.Text = "COMMODITIES";
			}

			if (((char)sym["ExType"] == 'D') && Symbols.Symbols.GetSegmentName(_token) == "C")
			{
				cboSegment.Text = "CURRENCIES";
			}

			LoadInstruments();
			// The InstType value is cast to Instrument, and its enum name (for example "OPTIDX")
			// becomes the combo text and the input to the future/option checks.
			string inst = "" + ((Instrument)sym["InstType"]);
			cboInstrument.Text = inst;
			ActivateFutOptControls(inst);
			// The body runs on a pool thread, where InvokeRequired is true, so the text updates
			// are marshalled to the UI thread with BeginInvoke. Handlers are attached again in the
			// last continuation.
			Task.Factory.StartNew(() =>
			{
				if (!InvokeRequired) return;
				BeginInvoke((MethodInvoker)(() => { cboSymbol.Text = (string)sym["Ticker"]; })
					);

			})
				.ContinueWith(task =>
				{

					if (IsFuture(inst) || IsOptions(inst))
					{
						if (InvokeRequired)
							BeginInvoke(
								(MethodInvoker)
								(() => { cboExpirydate.Text = "" + sym["ExpDate"]; }));
					}
					if (IsOptions(inst))
					{
						if (InvokeRequired)
							BeginInvoke(
								(MethodInvoker)
								(() => { cboStrikeprice.Text = "" + sym["StrikePrice"]; }));
					}
				})
				.ContinueWith(task => SubscribeEvents());
			if (IsOptions(inst))
			{
				// Any option type other than "CE" is shown as "PE".
				cboOptionType.Text = ("" + sym["OPType"]) == "CE" ? "CE" : "PE";
			}
			_originalSeries = "" + sym["Series"];
			cboSeries.Text = _originalSeries;
			LoginManager.LastTokenSelected = _token;
		}

		private void SymLoad()
		{
			try
			{
				// Appends every master name to the text box's suggestion source. Errors are logged
				// and not rethrown.
				AutoCompleteList = _symbolList.Select((item) => item.Name).ToList();
				txtSymbol.AutoCompleteCustomSource.AddRange(AutoCompleteList.ToArray());
			}

			catch (Exception ex)
			{
				AppLogs.Logs.Instance.Trace("AllScriptoken list error" + "\r\n" + ex.Message);
			}
		}


		/// <summary>
		/// Load exchange combo
		/// </summary>
		private void LoadExchangeCombo()
		{
			cboExchange.Items.Clear();

			// Adds one entry for each index from 0 up to UC.GetBrokerMktCount(). Setting
			// SelectedIndex to 0 needs at least one entry.
			for (int cnt = 0; cnt < UC.GetBrokerMktCount(); ++cnt)
				cboExchange.Items.Add(UC.GetMarketName(UC.GetBrokerMktID(cnt)));
			cboExchange.SelectedIndex = 0;
			CustomAutoCompleteTextbox1.Load();
			// Refreshes the master list used by the free-text suggestions.
			_symbolList = Symbols.Symbols.AllScripsMasterTokenList;
			SymLoad();
		}



		/// <summary>
		/// Load segment combo
		/// </summary>
		private void LoadSegment()
		{
			// Binding a new list fires cboSegment_SelectedIndexChanged when handlers are attached,
			// which rebuilds series and instruments.
			if (_isOptionCalculatorWindow)
			{
				cboSegment.DataSource = _optionsCalculatorSegment[_xchIndex];
			}
			else
			{
				cboSegment.DataSource = _segment[_xchIndex];
			}
		}

		/// <summary>
		/// Load instruments combo
		/// </summary>
		private void LoadInstruments()
		{
			if (_isOptionCalculatorWindow)
			{
				// The second index is the segment's position, so each table row needs as many
				// entries as the matching segment row.
				cboInstrument.DataSource = _optionCalculatorInstrument[_xchIndex][cboSegment.SelectedIndex];
			}
			else
			{
				cboInstrument.DataSource = _instrument[_xchIndex][cboSegment.SelectedIndex];
			}
			// Selects the first instrument and then recomputes series for it.
			cboInstrument.SelectedIndex = 0;
			LoadSeries();
		}

		/// <summary>
		/// subscribe events
		/// </summary>
		private void SubscribeEvents()
		{
			// Must mirror UnsubscribeEvents so that each detach-attach pair leaves one handler per
			// event.
			cboExchange.SelectedIndexChanged += cboExchange_SelectedIndexChanged;
			cboSegment.SelectedIndexChanged += cboSegment_SelectedIndexChanged;
			cboInstrument.SelectedIndexChanged += cboInstrument_SelectedIndexChanged;
			cboSymbol.SelectedIndexChanged += cboSymbols_SelectedIndexChanged;
			cboExpirydate.SelectedIndexChanged += cboExpiryDate_SelectedIndexChanged;
			cboStrikeprice.SelectedIndexChanged += cboStrikePrice_SelectedIndexChanged;
			cboOptionType.SelectedIndexChanged += cboOptionType_SelectedIndexChanged;
			cboOptionType.KeyDown += cboOptionType_KeyDown;
			cboExpirydate.KeyDown += cboExpirydate_KeyDown;
			cboStrikeprice.KeyDown += cboStrikeprice_KeyDown;
			cboExchange.Leave += cboExchange_Leave;
			cboSegment.Leave += cboSegment_Leave;
			cboInstrument.Leave += cboInstrument_Leave;
			cboSeries.SelectedIndexChanged += cboSeries_SelectedIndexChanged;
			cboSeries.KeyDown += cboSeries_KeyDown;
		}

		/// <summary>
		/// unsubscribe events
		/// </summary>
		private void UnsubscribeEvents()
		{
			cboExchange.SelectedIndexChanged -= cboExchange_SelectedIndexChanged;
			cboSegment.SelectedIndexChanged -= cboSegment_SelectedIndexChanged;
			cboInstrument.SelectedIndexChanged -= cboInstrument_SelectedIndexChanged;
			cboSymbol.SelectedIndexChanged -= cboSymbols_SelectedIndexChanged;
			cboExpirydate.SelectedIndexChanged -= cboExpiryDate_SelectedIndexChanged;
			cboStrikeprice.SelectedIndexChanged -= cboStrikePrice_SelectedIndexChanged;
			cboOptionType.SelectedIndexChanged -= cboOptionType_SelectedIndexChanged;
			cboOptionType.KeyDown -= cboOptionType_KeyDown;
			cboExpirydate.KeyDown -= cboExpirydate_KeyDown;
			cboStrikeprice.KeyDown -= cboStrikeprice_KeyDown;

			cboExchange.Leave -= cboExchange_Leave;
			cboSegment.Leave -= cboSegment_Leave;
			cboInstrument.Leave -= cboInstrument_Leave;
			cboSeries.SelectedIndexChanged -= cboSeries_SelectedIndexChanged;
			cboSeries.KeyDown -= cboSeries_KeyDown;
			// Also drops the navigation hook that Init registered.
			EventManager.Remove("NavigationFocus", NavigationFocus);
		}

		private void cboStrikePrice_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A new strike changes which token the selection resolves to.
			SetPriceQty();
		}

		private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
		{
			SetPriceQty();
		}

		private void cboSymbols_Leave(object sender, EventArgs e)
		{
			// A symbol counts only when its trimmed upper-case text is an item of the current
			// list. Futures and options then reload expiries, which cascades into the token;
			// others resolve the token directly.
			if (cboSymbol.Items.Count == 0) return;

			if (!string.IsNullOrEmpty(cboSymbol.Text.Trim().ToUpper()))
			{
				if (cboSymbol.Items.Contains(cboSymbol.Text.Trim().ToUpper()))
				{
					string inst = "" + cboInstrument.SelectedItem;
					if (string.IsNullOrEmpty(inst)) return;
					if (IsFuture(inst) || IsOptions(inst))
					{
						cboExpirydate.DataSource = PopulateExpiryDates(inst, cboExchange.Text, cboSymbol.Text);
					}
					else
					{
						SetPriceQty();
					}
				}
			}
		}

		private bool IsFuture(string instName)
		{
			// Enum.Parse throws for names that are not Instrument members, which is why callers
			// skip empty instrument text first.
			Instrument instrument = (Instrument)Enum.Parse(typeof(Instrument), instName);
			return instrument == Instrument.FUTSTK || instrument == Instrument.FUTIDX ||
				instrument == Instrument.FUTCUR || instrument == Instrument.FUTIRD ||
				instrument == Instrument.FUTIRT || instrument == Instrument.FUTCOM;
		}

		private bool IsOptions(string instName)
		{
			Instrument instrument = (Instrument)Enum.Parse(typeof(Instrument), instName);
			return instrument == Instrument.OPTSTK || instrument == Instrument.OPTIDX ||
				instrument == Instrument.OPTCUR || instrument == Instrument.OPTIRC ||
				instrument == Instrument.OPTCOM;
		}

		private void LoadOptionTypeCombo()
		{
			cboOptionType.Items.Clear();
			cboOptionType.Items.Add("CE");
			cboOptionType.Items.Add("PE");
			// CE is the default until the user picks otherwise.
			cboOptionType.SelectedIndex = 0;
		}

		/// <summary>
		/// Activate Option Combox
		/// </summary>
		/// <param name="instName">Name of the instrument</param>
		private void ActivateFutOptControls(string instName)
		{
			// Example: FUTSTK enables only expiry, clears the strike text and leaves option type
			// unselected (-1). EQUITY disables all three and clears expiry and strike text.
			cboExpirydate.Enabled = IsFuture(instName) || IsOptions(instName);
			cboOptionType.Enabled = cboStrikeprice.Enabled = IsOptions(instName);
			cboOptionType.SelectedIndex = cboOptionType.Enabled ? 0 : -1;
			if (!cboExpirydate.Enabled) cboExpirydate.Text = "";
			if (!cboStrikeprice.Enabled) cboStrikeprice.Text = "";
		}


		/// <summary>
		/// Exchange combo index changed event
		/// </summary>
		private void cboExchange_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips positions outside the four rows of _segment, such as -1 while the list is
			// being rebound.
			if (cboExchange.SelectedIndex < 0 || cboExchange.SelectedIndex >= _segment.Length) return;

			LoadIndex();
			LoadSegment();
		}
		/// <summary>
		/// Segment combo index changed event
		/// </summary>
		private void cboSegment_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboSegment.SelectedIndex < 0 || cboSegment.SelectedIndex >= _instrument.Length) return;

			// The BSE code combo is shown only for the BSE EQUITY pair.
			if (cboExchange.SelectedItem != null && (cboExchange.SelectedItem.ToString().ToLower().Equals("bse") &&
				cboSegment.SelectedItem.ToString().ToLower().Equals("equity")))
				cboBseCode.Visible = true;
			else
				cboBseCode.Visible = false;

			// Series is loaded before instruments because LoadInstruments and the later steps read
			// the series selection.
			LoadSeries();
			LoadInstruments();
		}
		/// <summary>
		/// Instrument combo index changed event
		/// </summary>
		private void cboInstrument_SelectedIndexChanged(object sender, EventArgs e)
		{
			string inst = "" + cboInstrument.SelectedItem;
			if (string.IsNullOrEmpty(inst))
				return;

			ActivateFutOptControls(inst);
			LoadSeries();
			// Without a series there is nothing to filter symbols by, so the symbol and expiry
			// lists are left as they are.
			if (cboSeries.Items.Count == 0) return;

			cboSymbol.Text = "";
			// Clearing the DataSource first forces the combo to bind the new list even if the same
			// cached list instance comes back.
			cboSymbol.DataSource = null;

			cboSymbol.DataSource = PopulateSymbols(inst, "" + cboExchange.SelectedItem, cboSeries.SelectedItem.ToString());

			if (IsFuture(inst) || IsOptions(inst))
			{
				cboExpirydate.DataSource = PopulateExpiryDates(cboInstrument.Text, cboExchange.Text, cboSymbol.Text);
				// Selecting the first expiry fires the expiry handler, which loads strikes and
				// resolves the token. With no expiries the token is reset to 0 so Enter does
				// nothing.
				if (cboExpirydate.Items.Count > 0)
					cboExpirydate.SelectedIndex = 0;
				else
				{
					cboExpirydate.Text = "";
					cboStrikeprice.Text = "";
					_token = 0;
					cboStrikeprice.DataSource = null;
				}
			}
			else
				SetPriceQty();
		}

		/// <summary>
		/// Symbol combo index changed event
		/// </summary>
		private void cboSymbols_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cboSymbol.SelectedIndex < 0) return;
			var inst = "" + cboInstrument.SelectedItem;
			if (string.IsNullOrEmpty(inst))
				return;
			if (IsFuture(inst) || IsOptions(inst))
			{
				cboExpirydate.DataSource = PopulateExpiryDates(inst, cboExchange.Text, cboSymbol.Text);
			}
			else
			{
				SetPriceQty();
			}

			// Shows the last six digits of the token as left by the calls above, for example
			// 4500325 gives "500325".
			if (cboExchange.SelectedItem != null && cboExchange.SelectedItem.ToString().ToLower().Equals("bse"))
				cboBseCode.Text = (_token % 1000000).ToString();

			cboSymbol.Focus();
		}

		/// <summary>
		/// BSE code combo index changed event
		/// </summary>
		private void cboBseCode_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(cboBseCode.Text.ToString())) return;

			// Requires a numeric selected item, since int.Parse throws otherwise.
			int bseCode = int.Parse(cboBseCode.SelectedItem.ToString());

			// The offset depends on the segment: code 500325 in EQUITY becomes 4500325 and in
			// DERIVATIVES 7500325. Other segments keep the raw code.
			if (cboSegment.SelectedItem.ToString().ToUpper() == "EQUITY")
				bseCode = bseCode + 4000000 /* SCRIP_CODE_OFFSET_BSEEQ */;
			else if (cboSegment.SelectedItem.ToString().ToUpper() == "DERIVATIVES")
				bseCode = bseCode + 7000000 /* SCRIP_CODE_OFFSET_BSEFO */;


			_token = bseCode;
			string newSymbol = Symbols.Symbols.Ticker(bseCode);
			// A code with no ticker empties the symbol text but still leaves _token set to the
			// offset code.
			cboSymbol.Text = (newSymbol ?? "");
		}

		/// <summary>
		/// Expiry date combo index changed event
		/// </summary>
		private void cboExpiryDate_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The token is first resolved with the old strike text. For options the strike list is
			// then rebuilt, and selecting its first entry fires the strike handler, which resolves
			// the token again with the new strike.
			SetPriceQty();

			string inst = "" + cboInstrument.SelectedItem;
			if (string.IsNullOrEmpty(inst))
				return;

			if (!IsOptions(inst)) return;
			cboStrikeprice.DataSource = null;
			cboStrikeprice.Text = "";
			cboStrikeprice.DataSource = PopulateStrikePrice(inst, cboExchange.Text, cboSymbol.Text, cboOptionType.Text, "" + cboExpirydate.SelectedItem);
			if (cboStrikeprice.Items.Count > 0) cboStrikeprice.SelectedIndex = 0;
		}

		private void cboExpiryDate_Format(object sender, ListControlConvertEventArgs e)
		{
			// Items are expected as yyyyMMdd digit strings: the first four characters are the
			// year, the next two the month, the rest the day, and the display form is dd-MMM-yyyy.
			// Text shorter than 8 characters is left unformatted, and parts that fail to parse
			// become 0, which DateTime rejects.
			string dt = "" + e.ListItem;
			if (string.IsNullOrEmpty(dt)) return;
			if (dt.Length < 8) return;
			int a;
			int.TryParse(dt.Substring(0, 4), out a);
			int b;
			int.TryParse(dt.Substring(4, 2), out b);
			int c;
			int.TryParse(dt.Substring(6), out c);
			var date = new DateTime(a, b, c);
			e.Value = date.ToString("dd-MMM-yyyy");
		}

		/// <summary>
		/// Escape a value for use inside a quoted filter expression
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			// Doubles single quotes so a value stays inside its quoted filter literal, for example
			// A'B becomes A''B. Null passes through as null.
			return value == null ? null : value.Replace("'", "''");
		}

		/// <summary>
		/// Populate Strike price combo
		/// </summary>
		private List<string> PopulateStrikePrice(string inst, string exchange, string ticker, string optype, string expiry)
		{
			// Returns null when strikes are disabled or the table is not loaded yet. Binding null
			// leaves the combo empty.
			if (!cboStrikeprice.Enabled) return null;
			int iSym = (int)Enum.Parse(typeof(Instrument), inst);
			string key = string.Format("{0}{1}{2}{3}{4}", iSym, exchange, ticker, optype, expiry);

			List<string> strikeprices;
			if (StrikePriceDictionary.TryGetValue(key, out strikeprices))
				return strikeprices;

			// The expiry and instrument number are inserted unquoted, so they are compared as
			// numbers.
			string strExpression = string.Format("Exchange='{0}' AND Ticker='{1}' AND InstType={2} AND OPType='{3}' AND ExpDate={4}",
				EscapeFilterValue(exchange), EscapeFilterValue(ticker), iSym, EscapeFilterValue(optype), expiry);

			if (_dataTableScrip == null) return null;
			var allDatas = _dataTableScrip.Select(strExpression);
			strikeprices = new List<string>(allDatas.Length);
			foreach (DataRow row in allDatas)
			{
				// Column 5 holds the strike as a float.
				string strike = row.Field<float>(5).ToString();
				if (!strikeprices.Contains(strike)) strikeprices.Add(strike);
			}

			// The strikes are converted to floats and sorted as numbers, so "950" comes before
			// "1000", which a string sort would reverse.
			List<float> list = strikeprices.Select(s => float.Parse(s)).ToList();
			List<float> distinctStrikePrices = list.Select(mci => mci).Distinct().ToList();
			distinctStrikePrices.Sort();
			strikeprices = distinctStrikePrices.Select(s => s.ToString()).ToList();

			// Empty results are cached as well, but only after the table has loaded, because the
			// null-table return comes before this line.
			StrikePriceDictionary[key] = strikeprices;
			return strikeprices;
		}
		/// <summary>
		/// Expiry dates
		/// </summary>
		/// <param name="inst"></param>
		/// <param name="exchange"></param>
		/// <param name="ticker"></param>
		private List<string> PopulateExpiryDates(string inst, string exchange, string ticker)
		{
			// The same null rules as for strikes apply: disabled expiry or an unloaded table gives
			// null.
			if (!cboExpirydate.Enabled) return null;
			int iSym = (int)Enum.Parse(typeof(Instrument), inst);
			string key = string.Format("{0}{1}{2}", iSym, exchange, ticker);

			List<string> expirydates;
			if (ExpiryDictionary.TryGetValue(key, out expirydates))
				return expirydates;

			string strExpression = string.Format("Exchange='{0}' AND Ticker='{1}' AND InstType={2}",
				EscapeFilterValue(exchange), EscapeFilterValue(ticker), iSym);

			if (_dataTableScrip == null) return null;
			var allDatas = _dataTableScrip.Select(strExpression);
			expirydates = new List<string>(allDatas.Length);
			foreach (DataRow row in allDatas)
			{
				// Column 7 holds the expiry as an int. Sorting eight-digit yyyyMMdd strings puts
				// them in date order.
				string expDate = row.Field<int>(7).ToString();
				if (!expirydates.Contains(expDate)) expirydates.Add(expDate);
			}

			expirydates.Sort();
			ExpiryDictionary[key] = expirydates;
			return expirydates;
		}

		/// <summary>
		/// Symbol combo key down event
		/// </summary>
		private void cbpSymbol_KeyDown(object sender, KeyEventArgs e)
		{
			// Needs Enter, a resolved token and a symbol text that is in the list. The token is
			// then published to the MBPDQ handler with a {token, 1} payload, else to the option
			// calculator, else to the watch list.
			if (e.KeyCode != Keys.Return || _token <= 0) return;
			if (!(cboSymbol.Items.Contains(cboSymbol.Text.Trim().ToUpper())))
			{
				cboSymbol.Focus();
				ConfirmBox.Show("Inval id symbol...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
				return;
			}

			if (_isMbpdq)
				EventManager.Invoke("UpdateMBPDQ", new[] { _token, 1 });
			else if (_isOpCal)
				EventManager.Invoke("UpdateOpCalSymChg", _token);
			else
				EventManager.Invoke("AddScripToken", _token);
			LoginManager.LastTokenSelected = _token;
		}

		void cboOptionType_KeyDown(object sender, KeyEventArgs e)
		{
			// Validates the option type text against CE/PE before publishing, using the same
			// routing as the symbol combo.
			if (e.KeyCode != Keys.Return || !cboOptionType.Enabled || _token <= 0) return;
			if (!(cboOptionType.Items.Contains(cboOptionType.Text.Trim())))
			{
				cboOptionType.Focus();
				ConfirmBox.Show("Invalid Optiontype...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
				return;
			}

			if (_isMbpdq)
				EventManager.Invoke("UpdateMBPDQ", new[] { _token, 1 });
			else if (_isOpCal)
				EventManager.Invoke("UpdateOpCalSymChg", _token);
			else
				EventManager.Invoke("AddScripToken", _token);
			LoginManager.LastTokenSelected = _token;
		}

		void cboExpirydate_KeyDown(object sender, KeyEventArgs e)
		{
			// Publishes without checking the expiry text against the list.
			if (e.KeyCode != Keys.Return || _token <= 0) return;

			if (_isMbpdq)
				EventManager.Invoke("UpdateMBPDQ", new[] { _token, 1 });
			else if (_isOpCal)
				EventManager.Invoke("UpdateOpCalSymChg", _token);
			else
				EventManager.Invoke("AddScripToken", _token);
			LoginManager.LastTokenSelected = _token;
		}

		void cboStrikeprice_KeyDown(object sender, KeyEventArgs e)
		{
			// The strike text must match a listed strike exactly after trimming.
			if (e.KeyCode != Keys.Return || !cboStrikeprice.Enabled || _token <= 0) return;
			if (!(cboStrikeprice.Items.Contains(cboStrikeprice.Text.Trim().ToUpper())))
			{
				cboStrikeprice.Focus();
				ConfirmBox.Show("Invalid Strikeprice...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
				return;
			}

			if (_isMbpdq)
				EventManager.Invoke("UpdateMBPDQ", new[] { _token, 1 });
			else if (_isOpCal)
				EventManager.Invoke("UpdateOpCalSymChg", _token);
			else
				EventManager.Invoke("AddScripToken", _token);
			LoginManager.LastTokenSelected = _token;
		}

		/// <summary>
		/// Load Series Combo
		/// </summary>
		private void LoadSeries()
		{
			cboSeries.Enabled = true;

			// Requires a selected exchange and segment. Blank series names are dropped and
			// duplicates removed.
			List<string> series = Symbols.Symbols.AllSeries(cboExchange.SelectedItem.ToString().ToUpper());

			series = series.Where(s => !string.IsNullOrWhiteSpace(s)).Distinct().ToList();

			if (cboExchange.SelectedItem.ToString().ToUpper() == "BSE")
			{
				// For BSE only groups listed in FeatureMaster.BseGroups are kept, and "XX" is
				// always added.
				series = series.Where(s => FeatureMaster.BseGroups.Contains(s)).ToList();
				if (!series.Contains("XX"))
					series.Add("XX");
			}

			cboSeries.DataSource = series;

			// EQUITY selects "EQ". Every other segment selects "XX" and disables the combo, since
			// futures and options are looked up under "XX".
			if (cboSegment.SelectedItem.ToString().ToUpper() == "EQUITY")
			{
				cboSeries.SelectedItem = "EQ";
			}
			else
			{
				cboSeries.SelectedItem = "XX";
				cboSeries.Enabled = false;
			}

			if (cboSeries.Items.Count == 0) cboSeries.Text = "EQ";
		}


		/// <summary>
		/// Set price and qty
		/// </summary>
		private void SetPriceQty()
		{
			string inst = "" + cboInstrument.SelectedItem;
			if (string.IsNullOrEmpty(inst))
				return;

			string rxchg = cboExchange.Text;
			string name = cboSymbol.Text;

			// Options are resolved from exchange, symbol, "XX", expiry, option type and strike,
			// and futures from the same first four. Both bind the single "XX" series list.
			if (IsOptions(inst))
			{
				_token = Symbols.Symbols.Token(rxchg, name, "XX", "" + cboExpirydate.SelectedItem, cboOptionType.Text, cboStrikeprice.Text);
				cboSeries.DataSource = _series[0];
			}
			else if (IsFuture(inst))
			{
				_token = Symbols.Symbols.Token(rxchg, name, "XX", "" + cboExpirydate.SelectedItem, "", "");
				cboSeries.DataSource = _series[0];
			}
			else
			{
				// Equity series are looked up by the symbol and exchange text joined, for example
				// "ABC" and "NSE" give "ABCNSE". A null result leaves _token unchanged.
				var series = Symbols.Symbols.GetSeriesTicker(name + rxchg);

				if (series == null) return;

				Array.Sort(series, StringComparer.InvariantCulture);

				string selSeries = cboSeries.SelectedItem.ToString().ToUpper();

				// If the ticker has no series matching the selected one, the first series in
				// invariant sort order is used.
				if (!series.Contains(selSeries))
					selSeries = series[0];

				_token = Symbols.Symbols.Token(rxchg, name, selSeries, "", "", "");
			}
		}

		/// <summary>
		/// Exchange Combo Leave event
		/// </summary>
		private void cboExchange_Leave(object sender, EventArgs e)
		{
			// Typed exchange text must match a listed item after upper-casing. Focus goes back to
			// the combo after the message so the user can correct it.
			if (!string.IsNullOrEmpty(cboExchange.Text))
			{
				string exchangeName = cboExchange.Text;
				if (!string.IsNullOrEmpty(exchangeName) &&
						!cboExchange.Items.Contains(exchangeName.ToUpper()))
				{
					ConfirmBox.Show("Invalid Exchange......", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
					cboExchange.Focus();
				}
			}
		}
		/// <summary>
		/// Segment Combo Leave event
		/// </summary>
		private void cboSegment_Leave(object sender, EventArgs e)
		{
			// The same check as for exchange, with the text also trimmed.
			if (!string.IsNullOrEmpty(cboSegment.Text))
			{
				string segmentName = cboSegment.Text;
				if (!string.IsNullOrEmpty(segmentName) &&
						!cboSegment.Items.Contains(segmentName.Trim().ToUpper()))
				{
					ConfirmBox.Show("Invalid Segment......", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
					cboSegment.Focus();
				}
			}
		}
		/// <summary>
		/// Instrument Combo Leave event
		/// </summary>
		private void cboInstrument_Leave(object sender, EventArgs e)
		{
			if (!string.IsNullOrEmpty(cboInstrument.Text))
			{
				string instName = cboInstrument.Text;
				if (!string.IsNullOrEmpty(instName) &&
						!cboInstrument.Items.Contains(instName.Trim().ToUpper()))
				{
					ConfirmBox.Show("Invalid Instrument type......", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Information);
					cboInstrument.Focus();
				}
			}
		}

		/// <summary>
		/// Series combo index changed event
		/// </summary>
		private void cboSeries_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The text values read here build the code-cache key, while PopulateSymbols receives
			// the selected items.
			string rxch = cboExchange.Text;
			string ser = cboSeries.Text;

			if (cboInstrument.Items.Count > 0)
			{
				cboSymbol.DataSource = PopulateSymbols(cboInstrument.SelectedItem.ToString(), "" + cboExchange.SelectedItem, cboSeries.SelectedItem.ToString());

				Instrument iSym = (Instrument)Enum.Parse(typeof(Instrument), cboInstrument.SelectedItem.ToString());
				string key = string.Format("{0}_{1}_{2}", rxch, (int)iSym, ser);
				// The codes are read only when PopulateSymbols has filled the key. The key is
				// built from the combo texts.
				List<int> codes;
				if (_scripCodeDictionary.TryGetValue(key, out codes))
					cboBseCode.DataSource = codes;
			}
		}

		/// <summary>
		/// Series combo key down event
		/// </summary>
		private void cboSeries_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return || _token <= 0) return;

			if (_isMbpdq)
				EventManager.Invoke("UpdateMBPDQ", new[] { _token, 1 });
			else if (_isOpCal)
				EventManager.Invoke("UpdateOpCalSymChg", _token);
			else
				EventManager.Invoke("AddScripToken", _token);
			LoginManager.LastTokenSelected = _token;
		}

		private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Upper-cases every typed character so the text matches the upper-case list checks in
			// the Leave and KeyDown handlers.
			e.KeyChar = e.KeyChar.ToString().ToUpper()[0];
		}

		private void cboSymbol_Enter(object sender, EventArgs e)
		{
			// Does nothing unless the current token resolves to symbol details.
			var sym = Symbols.Symbols.SymbolDetails(_token);
			if (sym == null) return;

			var symbols = PopulateSymbols(cboInstrument.SelectedItem.ToString(), cboExchange.SelectedItem.ToString(), cboSeries.SelectedItem.ToString());

			// For BSE the code list is rebound from the cache entry that PopulateSymbols just
			// filled.
			if (cboExchange.SelectedItem.ToString() == "BSE")
			{
				cboBseCode.DataSource = null;
				Instrument iSym = (Instrument)Enum.Parse(typeof(Instrument), cboInstrument.SelectedItem.ToString());
				string key = string.Format("{0}_{1}_{2}", cboExchange.SelectedItem, ((int)iSym), cboSeries.SelectedItem);
				List<int> bseData;
				_scripCodeDictionary.TryGetValue(key, out bseData);
				cboBseCode.DataSource = bseData;
			}
			// Rebinding resets the text, so the token's ticker is restored afterwards.
			cboSymbol.DataSource = null;
			cboSymbol.DataSource = symbols;
			cboSymbol.Text = (string)sym["Ticker"];

			if (cboExchange.SelectedItem.ToString().ToUpper() == "BSE")
				cboBseCode.Text = (((int)sym["Token"]) % 1000000).ToString();

			cboSymbol.Focus();
		}
		/// <summary>
		/// Symbols
		/// </summary>
		/// <param name="inst">Instrument</param>
		/// <param name="exchange">Exchange</param>
		/// <param name="series">Series</param>
		/// <returns>Symbol List</returns>
		private List<string> PopulateSymbols(string inst, string exchange, string series)
		{
			Stopwatch sp = Stopwatch.StartNew();
			// Delegates to the lambda-based lookup.
			return PopulateSymbolsByLamda(inst, exchange, series);
		}

		private List<string> PopulateSymbolsByLamda(string inst, string exchange, string series)
		{
			int iSym = (int)Enum.Parse(typeof(Instrument), inst);
			string key = string.Format("{0}_{1}_{2}", exchange, iSym, series);

			List<string> symbolList;
			// A cached list is reused only if it is non-empty, so empty results are queried again.
			// A cache hit returns before _bseCode is updated.
			if (_symbolDictionary.TryGetValue(key, out symbolList))
			{
				if (symbolList.Count > 0)
					return symbolList;
			}
			if (_scripCodeDictionary.ContainsKey(key))
				_bseCode = _scripCodeDictionary[key];
			// With no table yet this returns the cached empty list or null.
			if (_dataTableScrip == null) return symbolList;
			var allData = _dataTableScrip.Select(string.Format("Exchange='{0}' AND InstType={1} AND ExtSeries='{2}'", EscapeFilterValue(exchange), iSym, EscapeFilterValue(series)));

			symbolList = new List<string>(allData.Length);
			_bseCode = new List<int>(allData.Length);
			foreach (DataRow row in allData)
			{
				// Column 0 is the name, and only the first row for each name is kept.
				string name = row.Field<string>(0);
				if (symbolList.Contains(name)) continue;
				symbolList.Add(name);
				int bseCode = row.Field<int>(8);
				if (exchange.ToUpper() == "BSE")
				{
					// Column 8 is reduced to its last six digits, for example 4500325 gives
					// 500325.
					int code = bseCode % 1000000;
					_bseCode.Add(code);
				}
			}
			// Names and codes are sorted separately, so positions in the two lists do not
			// correspond.
			symbolList.Sort();
			if (exchange.ToUpper() == "BSE")
				_bseCode.Sort();
			_symbolDictionary[key] = symbolList;
			_scripCodeDictionary[key] = _bseCode;
			return symbolList;
		}

		/// <summary>
		/// BSE code combo key down event handler
		/// </summary>
		private void cboBseCode_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode != Keys.Return || _token <= 0) return;
			int typedCode;
			// The typed code must parse as an int and be in the latest _bseCode list.
			if (!Int32.TryParse(cboBseCode.Text.Trim(), out typedCode) || !_bseCode.Contains(typedCode))
			{
				cboBseCode.Focus();
				ConfirmBox.Show("Invalid symbol...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
				return;
			}

			if (_isMbpdq)
				EventManager.Invoke("UpdateMBPDQ", new[] { _token, 1 });
			else if (_isOpCal)
				EventManager.Invoke("UpdateOpCalSymChg", _token);
			else
				EventManager.Invoke("AddScripToken", _token);
			LoginManager.LastTokenSelected = _token;
		}

		private void btnaddsymbol_Click(object sender, EventArgs e)
		{
			// Unlike the Enter handlers, this has no MBPDQ route.
			if (_token > 0)
			{
				if (_isOpCal)
					EventManager.Invoke("UpdateOpCalSymChg", _token);
				else
					EventManager.Invoke("AddScripToken", _token);
			}
			else
				ConfirmBox.Show("There is no symbol for Add to WatchList");
		}

		private void btnQuickSearch_Click(object sender, EventArgs e)
		{
			// One advanced-search form is created per panel and reused on later clicks.
			if (AdvSearch == null)
			{
				AdvSearch = new FrmAdvancedSearch();

			}
			AdvSearch.Show();
			AdvSearch.BringToFront();
		}
		#endregion
	}
}
