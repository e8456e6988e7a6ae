/*
 * Builds a user control where the user picks up to five option contracts through linked exchange,
 * symbol, expiry, strike and call/put combo boxes, lists them in a table with their live premiums,
 * and saves them with a name and a value as one options alert. Choosing an exchange reloads the
 * symbols, a symbol reloads the expiries, and an expiry reloads the strikes; each handler stores
 * its pick in a field that btnAdd_Click later combines into a token. Expiry and strike lists are
 * cached per key in dictionaries. The table reads _addedTokenList through tbl_PaintCell, and a
 * five-second timer repaints it and recomputes the premium sum off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Timers;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using Data;
using Symbols;
using WL;
using ConfirmBox = Core.ConfirmBox;
using Timer = System.Timers.Timer;

namespace Prog.Alertmanager
{
    public partial class OptionComboAlert : UserControl
    {
        /// <summary>
        /// Cache of sorted expiry strings, keyed by instrument number, exchange and ticker
        /// concatenated, filled by PopulateExpiryDates.
        /// </summary>
        private readonly Dictionary<string, List<string>> _expiryDictionary = new Dictionary<string, List<string>>();
        /// <summary>
        /// All option contracts of the current underlying and expiry month, of both option types;
        /// refilled only when GetStrikePrices misses its cache.
        /// </summary>
        private readonly List<int> _tokenList = new List<int>();
        private int _mid;
        private Table _tbl;
        private TableManager _tm;
        /// <summary>
        /// Tokens shown in the table, one row each in order; the third constructor replaces this
        /// with the list from an existing alert, so edits here change that same list object.
        /// </summary>
        private readonly List<int> _addedTokenList = new List<int>();
        /// <summary>
        /// The string IDs here must match the case labels in tbl_PaintCell, or those columns stay
        /// blank.
        /// </summary>
        private readonly TableColumn[] _col = new[] {
            new TableColumn("Exchange", 65, 0, true, false),
            new TableColumn("OPTIONTYPE",85,1,true,false),
            new TableColumn("Name",150,2,true,false),
            new TableColumn("ExpDate",85,3,true,true),
            new TableColumn("StrikePrice",85,4,true,true),
            new TableColumn("Premium",85,5,true,true),
        };
        private string _optType;
        private string _strike;
        private string _selectXch;
        private string _oldSymbol;
        private string _oldExpiry;
        private string _ticker;
        private string _expiryDateStr;
        private List<int> _oldTokenList = new List<int>();
        private int _underlyingToken;
        private readonly DataTable _dataTableScrip;
        private readonly Dictionary<string, List<float>> _strikeDictionary = new Dictionary<string, List<float>>();
        /// <summary>
        /// Starts at 0 before any selection event, so Remove acts on the first row until a row is
        /// selected; -1 means no valid selection.
        /// </summary>
        private int _selectedRow;

        public OptionComboAlert()
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            // Setting the exchange index here raises the chain of SelectedIndexChanged handlers
            // wired in InitializeComponent, which fills symbols, expiries and strikes before the
            // table exists.
            ExchangeComboLoad();
            InitTable();
        }
      
        public OptionComboAlert(string Name, string Strikeprice, string Expdate)
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            ExchangeComboLoad();
            InitTable();
            cboSymbolName.SelectedItem = Name;
            // FindString matches by prefix and returns -1 when nothing matches, which leaves the
            // expiry combo without a selection.
            var result=cboExpiry.FindString(Expdate);
            cboExpiry.SelectedIndex = result;
            // Called directly so the strike list is rebuilt for this expiry; if no expiry was
            // found the handler returns early.
            cboExpiry_SelectedIndexChanged(null, null);
            var result1 = cboStrike.FindString(Strikeprice);
            cboStrike.SelectedIndex = result1;
        }

        public OptionComboAlert(string name, OptionsAlert alerts)
        {
            InitializeComponent();
            _dataTableScrip = Symbols.Symbols.ScripTable;
            ExchangeComboLoad();
            InitTable();
            // Assigned after InitTable and the combo chain, so the loaded tokens appear at the
            // first RefreshTable.
            _addedTokenList = alerts.Tokens;
            txtValue.Text = alerts.AlertValue.ToString();
            txtAlertName.Text = name;
            LoadAlerts();
        }


        private void InitTable()
        {
            _tm = TableManagers.Get();
            _tbl = new Table(_tm, _col)
            {
                ItemsFont = new Font(TableDefaults.ItemsFont.Name, 8.25f, TableDefaults.ItemsFont.Style),
                RowHeight = 20
            };
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged;
            pnlTbl.Controls.Add(_tbl.Grid);

            //Timer to refresh the table and the sum of premiums;
            var alertTimer = new Timer(5000);
            alertTimer.Elapsed += alertTimer_Elapsed;
            alertTimer.Enabled = true;
            // Ties the timer's lifetime to the control so it stops firing after the control is
            // disposed.
            Disposed += (s, a) => alertTimer.Dispose();
        }

        private void alertTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
               RefreshTable();
               CalculateSumPremium();
            }
            catch
            {
                //Must not stop the alert timer even if above throws to refresh table....
            }
            
        }

        private void LoadAlerts()
        {
            RefreshTable();
        }


        private void ExchangeComboLoad()
        {
            cboXch.Items.Clear();
            for (var i = 0; i < UC.GetBrokerMktCount(); i++)
            {
                var mktId = UC.GetBrokerMktID(i);
                cboXch.Items.Add(UC.GetMarketName(mktId));
            }
            // The default exchange index is used only if it is a valid index; for example, with 3
            // exchanges a default of 2 is kept but a default of 3 falls back to 0.
            cboXch.SelectedIndex = cboXch.Items.Count > LoginManager.SetDefaultExchangeID ? LoginManager.SetDefaultExchangeID : 0;
            cboOptionType.Items.Clear();
            cboOptionType.Items.Add("CE");
            cboOptionType.Items.Add("PE");
            cboOptionType.SelectedIndex = 0;
        }

        private void SymbolComboLoad()
        {
            cboSymbolName.DataSource = null;
            var list = Symbols.Symbols.CashInFoWithIndexTickerLists(_mid);
            cboSymbolName.DataSource = list;
            cboSymbolName.SelectedIndex = 0;
        }

        private List<string> PopulateExpiryDates(string inst, string exchange, string ticker)
        {
            // inst only shapes the cache key; the row filter below does not use it.
            var instInt = (int)Enum.Parse(typeof(Instrument), inst);
            var key = string.Format("{0}{1}{2}", instInt, exchange, ticker);
           
            List<string> expiryList;
            if(_expiryDictionary.TryGetValue(key, out expiryList))
            {
                return expiryList;
            }

            // Selects rows of this exchange and ticker with series "XX" whose OPType is anything
            // other than "XX".
            var filter = string.Format("Exchange='{0}' AND Ticker='{1}' AND Series='{2}' and OPType<>'{3}'", exchange, ticker, "XX", "XX");

            var foundRows = _dataTableScrip.Select(filter);

            expiryList = new List<string>(foundRows.Length);
            foreach (var row in foundRows)
            {
                // Column 7 is read as an integer and kept as its decimal text, with duplicates
                // skipped.
                var expDate = row.Field<int>(7).ToString();
                if (!expiryList.Contains(expDate))
                {
                    expiryList.Add(expDate);
                }
            }

            // Sorts as strings, so numeric order holds only when all values have the same number
            // of digits; "10" sorts before "9".
            expiryList.Sort();

            _expiryDictionary[key] = expiryList;

            return expiryList;
        }

        private void RefreshTable()
        {
            // Only the row count is set; cell text is pulled row by row through tbl_PaintCell when
            // the grid repaints.
            _tbl.RowCount = _addedTokenList.Count;
            _tbl.InvalidateTable();
        }

        private void tbl_RowSelectionChanged(int rowIndex)
        {
            if (rowIndex < 0 || _addedTokenList == null || _addedTokenList.Count <= 0 || _addedTokenList.Count <= rowIndex)
            {
                _selectedRow = -1;
                return;
            }
            _selectedRow = rowIndex;
        }

        private void tbl_PaintCell(PaintCellArgs e)
        {
            // Rows beyond the list, which can occur while the count is changing, are left
            // unpainted.
            if (_addedTokenList == null || _addedTokenList.Count <= 0 || _addedTokenList.Count <= e.Row) return;
            var token = _addedTokenList[e.Row];
            var str = "";
            switch (e.ID)
            {
                case "Name":
                    {
                        str = Symbols.Symbols.Name(token);
                        break;
                    }
                case "Exchange":
                    {
                        str = Symbols.Symbols.MarketName(token);
                        break;
                    }
                case "ExpDate":
                    {
                        str = Symbols.Symbols.ExpDate(token);
                       break;
                    }
                case "OPTIONTYPE":
                    {
                        str = Symbols.Symbols.OPType(token);
                        break;
                    }
                case "StrikePrice":
                    {
                        str =Symbols.Symbols.StrikePrice(token);
                        break;
                    }
                case "Premium":
                    {
                        float ltp;
                        // A missing or unparsable price leaves ltp at 0, so the cell shows zero
                        // rather than failing.
                        float.TryParse(Data.Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);
                        str = ltp.ToString(Symbols.Symbols.PriceFormatString(token));
                        break;
                    }
            }
            e.CellValue = str;
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Only an exact count of five blocks the add.
            if (_addedTokenList != null && _addedTokenList.Count == 5)
            {
                ConfirmBox.Show("You are allowed a maximum of 5 Symbols in one Options Combo Alert...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;
            }
            // Combines the exchange, ticker, expiry, option type and strike last stored by the
            // combo handlers.
            var token = Symbols.Symbols.Token(_selectXch, _ticker, "XX", _expiryDateStr, _optType, _strike);
            if (_addedTokenList.Contains(token))
            {
                ConfirmBox.Show("Selected symbol already exists...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Error);
                return;

            }
            Logs.Instance.Trace("Option Combo Alert subscription: " + token);
            // Subscribes the new contract to on-demand data so its premium gets a price;
            // btnRemove_Click later calls BList.RemoveTradeFnOToken on the same token.
            DataParseSnap.AddOnDemandFnOTokens(new List<int>() { token });
            _addedTokenList.Add(token);
            RefreshTable();
            CalculateSumPremium();
        }

        private void CalculateSumPremium()
        {
            // Adds the last traded price of every listed token, counting unparsable values as 0;
            // for example 12.5 and 3.25 show as "Premium Sum : 15.75".
            double sumPermium = 0;
            var isCurrency = false;
            foreach (var t in _addedTokenList)
            {
                float ltpVal;
                float.TryParse(Data.Symbol.Value(t, "SYMBOL_TPRICE"), out ltpVal);

                // One currency contract is enough to switch the whole sum to four decimals, so
                // 0.1234 plus 0.5 shows as 0.6234.
                if (Symbols.Symbols.AssetClass(t).ToUpper() == "CUR")
                    isCurrency = true;
                sumPermium = sumPermium + ltpVal;
            }
            if (isCurrency)
            {
                // The timer calls this off the UI thread, so the label is updated through
                // BeginInvoke there and directly when called from a button click.
                if (lblPremiumSum.InvokeRequired)
                {
                    lblPremiumSum.BeginInvoke(new MethodInvoker(()=> { lblPremiumSum.Text = "Premium Sum : " + sumPermium.ToString("N4"); }));
                }
                else { lblPremiumSum.Text = "Premium Sum : " + sumPermium.ToString("N4"); }
                

            }
            else
            {
                if (lblPremiumSum.InvokeRequired)
                {
                    lblPremiumSum.BeginInvoke(new MethodInvoker(()=> { lblPremiumSum.Text = "Premium Sum : " + sumPermium.ToString("N2"); }));
                }
                else { lblPremiumSum.Text = "Premium Sum : " + sumPermium.ToString("N2"); }
            }

        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            var token = 0;
            // _selectedRow is not reset after a removal, so a second click removes the row that
            // moved into the same position.
            if (_selectedRow >= 0 && _addedTokenList.Count > _selectedRow)
            {
                token = _addedTokenList[_selectedRow];
                _addedTokenList.RemoveAt(_selectedRow);
            }
            
            // A token of 0 means no row was removed, so no unsubscription is sent.
            if (token > 0)
            {
                Logs.Instance.Trace("Option Combo Alert un-subscription: " + token);
                BList.RemoveTradeFnOToken(new List<int>() { token });
            }

            RefreshTable();
            CalculateSumPremium();
        }

        private void cboOptionType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboOptionType.SelectedItem != null) _optType = cboOptionType.SelectedItem.ToString();
        }

        private void cboSymbolName_SelectedIndexChanged(object sender, EventArgs e)
        {
            _ticker = cboSymbolName.SelectedItem?.ToString();
            _ticker = _ticker?.Trim();
            // Market ID 3 looks up the underlying with series "XX" and then replaces the ticker
            // with that token's own ticker; other markets use the "EQ" series and keep the
            // selected text.
            var series = _mid == 3 ? "XX" : "EQ";
            _underlyingToken = Symbols.Symbols.Token(_mid, _ticker, series);

            // Clearing both data sources first drops the previous symbol's expiries and strikes
            // before the new list is bound.
            cboExpiry.DataSource = null;
            _ticker = _mid == 3 ? Symbols.Symbols.Ticker(_underlyingToken) : _ticker;
            cboStrike.DataSource = null;

            // OPTSTK is always passed, and it only affects the cache key.
            cboExpiry.DataSource = PopulateExpiryDates(Instrument.OPTSTK.ToString(), _selectXch, _ticker);

            if (cboExpiry.Items.Count > 0)
            {
                cboExpiry.SelectedIndex = 0;
            }
        }

        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExpiry.SelectedItem == null)
            {
                return;
            }
            _expiryDateStr = cboExpiry.SelectedItem.ToString();

            cboStrike.DataSource = null;
            cboStrike.DataSource = GetStrikePrices();
            if (cboStrike.Items.Count > 0)
            {
                cboStrike.SelectedIndex = 0;
            }

            // Every expiry change resets the option type to its first entry, "CE".
            if (cboOptionType.Items.Count > 0)
            {
                cboOptionType.SelectedIndex = 0;
            }

            // Best-price tokens are added only when the ticker or expiry differs from the last
            // pair seen, so picking the same pair again sends nothing.
            if (_oldSymbol != _ticker || _oldExpiry != _expiryDateStr)
            {
                DataParseSnap.BestAddTokens(_tokenList);
                // This stores the same list object as _tokenList, not a copy.
                _oldTokenList = _tokenList;
                _oldSymbol = _ticker;
                _oldExpiry = _expiryDateStr;
            }
        }

        private List<float> GetStrikePrices()
        {
            // The key has no exchange part, so the same ticker and expiry on two exchanges share
            // one entry.
            var key = _ticker + _expiryDateStr;
            List<float> strikeList;
            if (_strikeDictionary.TryGetValue(key, out strikeList))
            {
                return strikeList;
            }

            var foMonth = Symbols.Symbols.FOMonth(_selectXch, _ticker, _expiryDateStr);
            // A month of 0 from the lookup is treated as month 1.
            foMonth = foMonth == 0 ? 1 : foMonth;

            // Keeps only the underlying's option contracts whose month matches the chosen expiry's
            // month.
            var callOptionList = Symbols.Symbols.UnderlyingOptions(_underlyingToken).Where(t => Symbols.Symbols.FOMonth(t) == foMonth).ToList();

            strikeList = new List<float>();
            foreach (var t in callOptionList)
            {
                // Strikes come only from call contracts, and put-only strikes are not offered;
                // unparsable strikes become 0.
                if (Symbols.Symbols.OPType(t) != "CE")
                    continue;

                float strike;
                float.TryParse(Symbols.Symbols.StrikePrice(t), out strike);
                if (!strikeList.Contains(strike))
                {
                    strikeList.Add(strike);
                }
            }

            // Sorted as numbers, unlike the expiry strings.
            strikeList.Sort();

            // Replaced here only, so on a cache hit above this list keeps the contracts from the
            // last miss.
            _tokenList.Clear();
            _tokenList.AddRange(callOptionList);

            if (!_strikeDictionary.ContainsKey(key))
            {
                _strikeDictionary.Add(key, strikeList);
            }
            else
            {
                _strikeDictionary[key] = strikeList;
            }

            return strikeList;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // ParentForm is null when the control is not hosted in a form, and then nothing
            // closes.
            var frm = ParentForm;
            frm?.Close();
        }

        private void btnSetAlert_Click(object sender, EventArgs e)
        {
            // Whitespace-only text passes these checks. The name is trimmed when saved, a value
            // that does not parse is rejected, and an empty contract list is not rejected.
            if (string.IsNullOrEmpty(txtAlertName.Text) && string.IsNullOrEmpty(txtValue.Text))
            {
                ConfirmBox.Show("Alert Name and Value should not be empty....");
                return;
            }
            if (string.IsNullOrEmpty(txtAlertName.Text))
            {
                ConfirmBox.Show("Alert Name should not be empty.... ...");
                return;
            }
            if (string.IsNullOrEmpty(txtValue.Text))
            {
                ConfirmBox.Show("Value should not be empty....");
                return;
            }
            double val;
            if (!double.TryParse(txtValue.Text, out val))
            {
                ConfirmBox.Show("Value should be numeric....");
                return;
            }
            // The token list is handed over as the same object the table shows, and the control
            // stays open afterward.
            AlertManager.AddOptionsAlerts(txtAlertName.Text.Trim(), val, _addedTokenList);
        }

        private void cboXch_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection converts to an empty string rather than throwing.
            _selectXch=Convert.ToString(cboXch.SelectedItem);
           _mid =UC.GetMarketID(_selectXch);
            // Reloading symbols cascades into new expiry and strike lists for this market.
            SymbolComboLoad();
        }

        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboStrike.SelectedItem != null) _strike = cboStrike.SelectedItem.ToString();
        }
    }

    /// <summary>
    /// Pairs a returns value, which can be changed later, with a payoff fixed when the object is
    /// built.
    /// </summary>
    internal class OptionContracts
    {

        public float Returns;
        public readonly float PayOff;
        public OptionContracts(float returns, float payoff)
        {
            Returns = returns;
            PayOff = payoff;
        }
    }
}
