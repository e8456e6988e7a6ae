/*
 * Shows every alert held in the shared AlertManager.Alerts list as rows of a virtual table, and
 * lets the user create, edit, delete, purge and export them. The table never stores cell text:
 * RowCount is kept equal to the alert count, and tbl_PaintCell builds each cell's text on demand
 * from the alert at that row plus live symbol or index quotes. Alert events, the "UpdateSymbol"
 * broadcast and row focus all end in a RowCount update or a table invalidate, so the grid repaints
 * from the list as it stands. Sorting reorders AlertManager.Alerts itself through SortNumber,
 * which reads the column and direction that tbl_SortColumn stores in _sc and _so just before
 * sorting. These subscriptions are made in the constructor and removed in OnHandleDestroyed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AppLogs;
using Controls;
using Core;
using Core.Table;
using Data;
using Images;
using Strings;
using Symbols;
using WorkSpace = Core.WorkSpace;

namespace Prog.Alertmanager
{
    public partial class FrmAlertManager : UserControl
    {
        /// <summary>
        /// Virtual grid over AlertManager.Alerts; row N always paints Alerts[N], so its RowCount
        /// must follow the list count after any add or remove.
        /// </summary>
        private readonly Table _tbl;
        /// <summary>
        /// Row context menu built in the constructor; its selectedToken is kept in step with the
        /// selected alert.
        /// </summary>
        readonly SymCMenu _cMenuSym = new SymCMenu();
        readonly TableManager _tblMgr;
        /// <summary>
        /// Id of the column being sorted, set in tbl_SortColumn and read by SortNumber, which as a
        /// comparison delegate has no other way to receive it.
        /// </summary>
        private string _sc = "";
        /// <summary>
        /// Sort direction from the table; SortNumber sorts ascending when this is negative and
        /// descending otherwise.
        /// </summary>
        private int _so;
        /// <summary>
        /// Used only to ask whether a token's volume is unusual, which turns the volume cell blue.
        /// </summary>
        private readonly SecCmenu _cMenuInd = new SecCmenu();
        /// <summary>
        /// Column ids here are the keys matched in tbl_PaintCell and SortNumber and are also looked
        /// up with Strings.Get to build the export header, so renaming one means changing all three
        /// places; export lines follow this same column order.
        /// </summary>
        private readonly TableColumn[] _tblcol = new[]
            {
                new TableColumn("Exchange", 15, 0, true),
                new TableColumn("SYMBOL_LDESC", 100, 1, true),
                new TableColumn("SYMBOL_TPRICE", 50, 2, true, true),
                new TableColumn("SYMBOL_CHANGEPC", 50, 3, true, true),
                new TableColumn("SYMBOL_TOTVOL", 70, 4, true),
                new TableColumn("TYPE", 130, 5, true),
                new TableColumn("CRITERIA", 120, 6, true),
                new TableColumn("VALUE", 60, 7, true),
                new TableColumn("SETDATE", 110, 8, true),
                new TableColumn("STATUS", 70, 9, true),
                new TableColumn("TRIGDATE", 110, 10, true),
                new TableColumn("TRIGVAL", 100, 11, true),
                new TableColumn("EXPIRY", 70, 12, true),
                new TableColumn("ORDERPOPUP", 70, 13, true),
                new TableColumn("PERSONALMSG", 350, 14, true),

            };

        public FrmAlertManager()
        {
            InitializeComponent();

            // The table is created with the shared manager and the column set before any event is
            // wired, since the handlers below use _tbl.
            _tblMgr = TableManagers.Get();
            _tbl = new Table(_tblMgr, _tblcol);
            _tbl.Grid.Dock = DockStyle.Fill;
            _tbl.ContextMenuStripRow = this.contextMenuStrip1;
            _tbl.FillLastColumn = false;
            panelBody.Controls.Add(_tbl.Grid);
            _tbl.PaintCell += tbl_PaintCell;
            _tbl.RowSelectionChanged += tbl_RowSelectionChanged; 
            _tbl.AllowRowSelect = true;
            _tbl.Grid.GotFocus += tbl_gotfocus;
            _tbl.SortColumn += new Table.OnSortColumn(tbl_SortColumn);
            // This assignment replaces the contextMenuStrip1 assignment a few lines up, so rows
            // show the menu built by _cMenuSym.
            _tbl.ContextMenuStripRow = _cMenuSym.MkMenu(true);
            // Called once directly to set the starting row count from alerts that already exist,
            // before subscribing for later changes.
            AlertManager_OnAlertsRaised();
            AlertManager.OnAlertsRaised += AlertManager_OnAlertsRaised;
            // Adding and modifying alerts both lead to the same refresh of the row count and
            // repaint.
            AlertManager.AlertModified += AlertManager_OnAlertsRaised;   
            // Quote updates only need a repaint, since price, change and volume cells are read
            // live while painting.
            EventManager.Add("UpdateSymbol", UpdateSymbol);

        }
        /// <summary>
        /// Last row reported by tbl_RowSelectionChanged, or -1 before any selection; used to
        /// restore the highlight when the grid regains focus.
        /// </summary>
        int RowIndex=-1;
        /// <summary>
        /// On focus, selection is cleared and one row is highlighted again: the remembered row if
        /// it is still within range (the list may have shrunk), otherwise row 0.
        /// </summary>
        void tbl_gotfocus(object sender, EventArgs e)
        {
            _tbl.ClearSelection(_tbl);
            if(_tbl.Grid.Rows.Count>0)
            {
                if (RowIndex >= 0 && RowIndex < _tbl.Grid.Rows.Count)
                    _tbl.Grid.Rows[RowIndex].Selected = true;
                else
                    _tbl.Grid.Rows[0].Selected = true;
            }
            else
            {
                // With no rows there is nothing to select, so the table's and the login manager's
                // selected token are both reset to 0.
                _tbl.selectedToken = 0;
                LoginManager.LastTokenSelected = 0;
            }
        }

        /// <summary>
        /// The broadcast can arrive from a non-UI thread; Invoke moves the invalidate onto the UI
        /// thread when needed, otherwise it runs directly.
        /// </summary>
        void UpdateSymbol(object obj)
        {
            if (InvokeRequired)
            {
                Invoke(new MethodInvoker(() =>
                {
                    _tbl.InvalidateTable();
                }));
            }
            else
            {
                _tbl.InvalidateTable();
            }      
        }

        /// <summary>
        /// Writes all alerts as tab-separated text, one line per alert, after a header line, using
        /// the same text rules as the grid except that numeric values use N2 or plain formatting
        /// instead of the symbol's price format.
        /// </summary>
        private void OnCopyExcel()
        {
            // The whole export is gated by the COPYTOEXCEL feature; when not accepted, no dialog
            // is shown.
            if (!FeatureMaster.Accepted("COPYTOEXCEL")) return;
            var sfd = new SaveFileDialog()
            {
                AddExtension = true,
                Filter = "CSV Files (*.csv)|*.csv|Text Files (*.txt)|*.txt"
            };
            if (sfd.ShowDialog() != DialogResult.OK) return;

            var fileName = sfd.FileName;
            // A blank or whitespace-only file name ends the export without writing.
            if (fileName.Trim() == "") return;

            string allLines = "";
            var header = "";
            // Header is the localized name of each column id, each followed by a tab, so it
            // carries a trailing tab before the line break.
            header = _tblcol.Aggregate(header, (current, t) => current + (Strings.Strings.Get(t.ID) + "\t"));
            // With no alerts the method returns here, after the file was chosen, so no file is
            // created or overwritten.
            if (AlertManager.Alerts.Count <= 0) return;

            string state;
            string criteria,
                typeString,
                lastMatchedDate,
                cellValue;
            foreach (var oP in AlertManager.Alerts)
            {
                string price = "";
                string change = "";
                // Stays "NA" for index alerts, which have no volume lookup below.
                string volume = "NA";
                state = "";
                criteria = "";
                lastMatchedDate = "";
                string market = "";
                string symbolname = "";
                // Tokens with more than three digits are read as symbols, shorter ones as indices;
                // for example token 26 ("26", length 2) takes the index branch and token 1234
                // takes the symbol branch.
                if (oP.Token.ToString().Length > 3)
                {
                    price = Symbol.Value(oP.Token, "SYMBOL_TPRICE");
                    change = Symbol.Value(oP.Token, "SYMBOL_CHANGEPC");
                    volume = Symbol.Value(oP.Token, "SYMBOL_TOTVOL");
                    symbolname = Symbols.Symbols.Name(oP.Token);
                    market = Symbols.Symbols.MarketName(oP.Token);
                }
                else
                {
                    price = Index.Value(oP.Token, "INDEX_CURRENTVALUE");
                    change = Index.Value(oP.Token, "INDEX_CHANGE_PERCENT");
                    symbolname = Index.Value(oP.Token, "INDEX_NAME");
                    // The index's market comes from its name: ids 1, 2 and 3 map to NSE, BSE and
                    // MCX, and any other id leaves market empty.
                    var indexMarketID = SIMap.IndexMarketID(symbolname);
                    if (indexMarketID == 1) market = "NSE";
                    if (indexMarketID == 2) market = "BSE";
                    if (indexMarketID == 3) market = "MCX";
                }


                // A triggered alert shows as triggered whatever its expiry; otherwise the yyyyMMdd
                // strings are compared, which sorts like the dates because the width is fixed, and
                // the alert is active only if its expiry day is strictly after today, so an expiry
                // of today shows as expired.
                if (oP.HasDisplayed)
                    state = Strings.Strings.Get("TRIGGERED");
                else
                    state = (oP.Expiry.ToString("yyyyMMdd").CompareTo(DateTime.Now.ToString("yyyyMMdd")) > 0)
                        ? Strings.Strings.Get("ACTIVE")
                        : Strings.Strings.Get("EXPIRED");

                // The shown expiry is one day before the stored Expiry; a stored expiry on the
                // 11th is exported as the 10th.
                string expiry =
                oP.Alertexpiry != AlertExpiry.Never ? oP.Expiry.AddDays(-1).ToString("MMM dd") : "Never";

                // Despite its name this holds the last triggered value (volume alerts unformatted,
                // others with two decimals) and fills the TRIGVAL column; it stays empty until the
                // alert has triggered.
                if (oP.Type == AlertType.TargetVolumn)
                    lastMatchedDate = oP.HasDisplayed ? oP.LastTriggeredValue.ToString() : "";
                else
                    lastMatchedDate = oP.HasDisplayed ? oP.LastTriggeredValue.ToString("N2") : "";

                // Despite its name this holds the trigger time and fills the TRIGDATE column; the
                // set time is in cellValue.
                string setDate =
                    oP.HasDisplayed
                        ? oP.LastTriggeredDate.ToString("MMM dd, HH:mm:ss")
                        : "";


                cellValue = oP.SetDate.ToString("MMM dd, HH:mm:ss");
                string cellValue2 = oP.Type == AlertType.TargetVolumn
                    ? oP.Value.ToString()
                    : oP.Value.ToString("N2");
                switch (oP.Type)
                {
                    case AlertType.BidPrice:
                        typeString = "Best Bid Price";
                        break;
                    case AlertType.AskPrice:
                        typeString = "Best Ask Price";
                        break;
                    case AlertType.TargetPrice:
                        typeString = Strings.Strings.Get("TARGETPRICE");
                        break;
                    case AlertType.TargetVolumn:
                        typeString = Strings.Strings.Get("TARGETVOL");
                        break;
                    case AlertType.PriceGainPc:
                        typeString = Strings.Strings.Get("PRICEGAINPERCLASTCLOSE");
                        break;
                    case AlertType.PriceLossPc:
                        typeString = Strings.Strings.Get("PRICELOSSPERCLASTCLOSE");
                        break;
                    case AlertType.TotalValue:
                        typeString = Strings.Strings.Get("TARGETAMOUNT");
                        break;
                    default:
                        typeString = oP.Type.ToString();
                        break;

                }
                // Only the three price types carry a comparison criterion; all other types export
                // an empty criteria field.
                if (oP.Type == AlertType.BidPrice || oP.Type == AlertType.AskPrice || oP.Type == AlertType.TargetPrice)
                {
                    switch (oP.Criteria)
                    {
                        case AlertCriteria.GreaterThan:
                            criteria = Strings.Strings.Get("GREATERTHAN");
                            break;
                        case AlertCriteria.GreaterThanOrEqual:
                            criteria = Strings.Strings.Get("GREATERTHANEQUAL");
                            break;
                        case AlertCriteria.Equal:
                            criteria = Strings.Strings.Get("EQUALTO");
                            break;
                        case AlertCriteria.LessThanOrEqual:
                            criteria = Strings.Strings.Get("LESSTHANEQUAL");
                            break;
                        case AlertCriteria.LessThan:
                            criteria = Strings.Strings.Get("LESSERTHAN");
                            break;
                        default:
                            criteria = oP.Criteria.ToString();
                            break;

                    }
                }
                else criteria = "";

                var personalizedMsg = oP.PersonalizeMsg;
                var orderpopup = oP.OrderPopUp;

                // Field order must match _tblcol so values line up under the header: value comes
                // before set date, and trigger date before trigger value.
                allLines = allLines + market + "\t" + symbolname + "\t" + price + "\t" + change + "\t" + volume + "\t" +
                           typeString + "\t" + criteria + "\t" + cellValue2 + "\t" + cellValue + "\t" + state + "\t" + setDate + "\t" +
      lastMatchedDate + "\t" + expiry + "\t" + orderpopup + "\t" + personalizedMsg + "\r\n";
            }
            var str = header + "\r\n" + allLines;
            try
            {
                // FileMode.Create replaces any existing file; Encoding.Unicode writes UTF-16 text.
                using (
                    var sw =
                        new StreamWriter(new FileStream(fileName, FileMode.Create, FileAccess.ReadWrite),
                            Encoding.Unicode))
                {
                    sw.Write(str);
                }
            }
            catch (Exception ex)
            {
                // A write failure is only logged; the user gets no message.
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Handles a row selection: refreshes the row count and repaint, remembers the row, then
        /// publishes the alert's token to the menu, the table, the login manager and the
        /// "SymbolChanged" event.
        /// </summary>
        void tbl_RowSelectionChanged(int rowIndex)
        {
            _tbl.RowCount = AlertManager.Alerts.Count;
            _tbl.InvalidateTable();
            RowIndex = rowIndex;
            // A negative index means no row; only the remembered index is updated in that case.
            if (rowIndex < 0) return;
            // Edit is allowed only while the alert's Status is true, for both the toolbar button
            // and the menu item.
            editAlertToolStripMenuItem.Enabled = toolStripEdit.Enabled = AlertManager.Alerts[rowIndex].Status;
            var token = AlertManager.Alerts[rowIndex].Token;
            _cMenuSym.selectedToken = token;
            _tbl.selectedToken = token;
            if (rowIndex >= 0) _tbl.ClearSelection(_tbl);
            LoginManager.LastTokenSelected = token;
            EventManager.Invoke("SymbolChanged", token);
        }

        /// <summary>
        /// Replaces the designer images and texts with the application's image and string tables;
        /// the Reactivate items are left as designed.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            toolStripSetAlert.Image = Images.Images.Get("SETALERT");
            toolStripEdit.Image = Images.Images.Get("EDITALERT");
            toolStripDelete.Image = Images.Images.Get("DELETEALERT");
            toolStripPurge.Image = Images.Images.Get("PURGEALERT");
            toolStripexcel.Image = Images.Images.Get("COPYTOEXCEL");
            setAlertToolStripMenuItem.Image = Images.Images.Get("SETALERT");
            editAlertToolStripMenuItem.Image = Images.Images.Get("EDITALERT");
            deleteAlertToolStripMenuItem.Image = Images.Images.Get("DELETEALERT");
            purgeAlertsToolStripMenuItem.Image = Images.Images.Get("PURGEALERT");
            toolStripSetAlert.Text = Strings.Strings.Get("SETALERT");
            toolStripEdit.Text = Strings.Strings.Get("EDITALERT");
            toolStripDelete.Text = Strings.Strings.Get("DELETEALERT");
            toolStripPurge.Text = Strings.Strings.Get("PURGEALERT");
            toolStripexcel.Text = Strings.Strings.Get("COPYTOEXCEL");
            setAlertToolStripMenuItem.Text = Strings.Strings.Get("SETALERT");
            editAlertToolStripMenuItem.Text = Strings.Strings.Get("EDITALERT");
            deleteAlertToolStripMenuItem.Text = Strings.Strings.Get("DELETEALERT");
            purgeAlertsToolStripMenuItem.Text = Strings.Strings.Get("PURGEALERT");
            Logs.WriteFeatureCount("ALERTSMANAGER");
        }

        /// <summary>
        /// Shared handler for alert events: matches the row count to the list and forces a repaint.
        /// </summary>
        private void AlertManager_OnAlertsRaised()
        {
            _tbl.RowCount = AlertManager.Alerts.Count;
            _tbl.InvalidateTable();
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // The table registration, the UpdateSymbol handler and the alert handlers are removed
            // when the handle goes away, so later broadcasts stop reaching this control.
            if (_tbl != null) _tbl.RemoveTableList(_tbl);
            base.OnHandleDestroyed(e);
            EventManager.Remove("UpdateSymbol", UpdateSymbol);
            AlertManager.OnAlertsRaised -= AlertManager_OnAlertsRaised;
            AlertManager.AlertModified -= AlertManager_OnAlertsRaised;
        }

        /// <summary>
        /// Fills one cell of row e.Row from Alerts[e.Row]; ids not listed here keep the table's
        /// default value, and any exception is logged so one failing cell does not stop painting.
        /// </summary>
        private void tbl_PaintCell(PaintCellArgs e)
        {
            try
            {
            switch (e.ID)
            {
                case "Exchange":
                    // Same symbol-or-index split on token length as the export: more than three
                    // digits is a symbol.
                    if (AlertManager.Alerts[e.Row].Token.ToString().Length > 3)
                    {
                        e.CellValue = Symbols.Symbols.MarketName(AlertManager.Alerts[e.Row].Token);

                    }
                    else
                    {
                        var indexMarketID = SIMap.IndexMarketID(Index.Value(AlertManager.Alerts[e.Row].Token, "INDEX_NAME"));
                        // Index markets map 1, 2, 3 to NSE, BSE, MCX; any other id leaves the cell
                        // value unchanged.
                        if (indexMarketID == 1) e.CellValue = "NSE";
                        if (indexMarketID == 2) e.CellValue = "BSE";
                        if (indexMarketID == 3) e.CellValue = "MCX";
                    }
                    break;
                case "SYMBOL_LDESC":
                    if (AlertManager.Alerts[e.Row].Token.ToString().Length > 3)
                    {
                        e.CellValue = Symbols.Symbols.Name(AlertManager.Alerts[e.Row].Token);
                    }
                    else
                    {
                        e.CellValue = Index.Value(AlertManager.Alerts[e.Row].Token, "INDEX_NAME");
                    }
                    break;
                case "TYPE":
                    switch (AlertManager.Alerts[e.Row].Type)
                    {
                        case AlertType.BidPrice:
                            e.CellValue = "Best Bid Price";
                            break;
                        case AlertType.AskPrice:
                            e.CellValue = "Best Ask Price";
                            break;
                        case AlertType.TargetPrice:
                            e.CellValue = Strings.Strings.Get("TARGETPRICE");
                            break;
                        case AlertType.TargetVolumn:
                            e.CellValue = Strings.Strings.Get("TARGETVOL");
                            break;
                        case AlertType.PriceGainPc:
                            e.CellValue = Strings.Strings.Get("PRICEGAINPERCLASTCLOSE");
                            break;
                        case AlertType.PriceLossPc:
                            e.CellValue = Strings.Strings.Get("PRICELOSSPERCLASTCLOSE");
                            break;
                        case AlertType.TotalValue:
                            e.CellValue = Strings.Strings.Get("TARGETAMOUNT");
                            break;
                        default:
                            e.CellValue = AlertManager.Alerts[e.Row].Type.ToString();
                            break;

                    }
                    break;
                case "CRITERIA":
                    // Criteria only means something for price-based types, so the cell is blank
                    // for the rest.
                    if (AlertManager.Alerts[e.Row].Type == AlertType.BidPrice || AlertManager.Alerts[e.Row].Type == AlertType.AskPrice ||
                        AlertManager.Alerts[e.Row].Type == AlertType.TargetPrice)
                    {
                        switch (AlertManager.Alerts[e.Row].Criteria)
                        {
                            case AlertCriteria.GreaterThan:
                                e.CellValue = Strings.Strings.Get("GREATERTHAN");
                                break;
                            case AlertCriteria.GreaterThanOrEqual:
                                e.CellValue = Strings.Strings.Get("GREATERTHANEQUAL");
                                break;
                            case AlertCriteria.Equal:
                                e.CellValue = Strings.Strings.Get("EQUALTO");
                                break;
                            case AlertCriteria.LessThanOrEqual:
                                e.CellValue = Strings.Strings.Get("LESSTHANEQUAL");
                                break;
                            case AlertCriteria.LessThan:
                                e.CellValue = Strings.Strings.Get("LESSERTHAN");
                                break;
                            default:
                                e.CellValue = AlertManager.Alerts[e.Row].Criteria.ToString();
                                break;

                        }
                    }
                    else e.CellValue = "";
                    break;
                case "VALUE":
                    // Both branches format with the symbol's price format string, so volume and
                    // price alerts display alike here.
                    e.CellValue = AlertManager.Alerts[e.Row].Type == AlertType.TargetVolumn ? AlertManager.Alerts[e.Row].Value.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token)) : AlertManager.Alerts[e.Row].Value.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token));
                    break;
                case "SETDATE":
                    e.CellValue = AlertManager.Alerts[e.Row].SetDate.ToString("MMM dd, HH:mm:ss");
                    break;
                case "TRIGDATE":
                    // The trigger time is shown only once the alert has triggered; before that the
                    // cell is left as given.
                    if (AlertManager.Alerts[e.Row].HasDisplayed)
                    {
                        e.CellValue = AlertManager.Alerts[e.Row].LastTriggeredDate.ToString("MMM dd, HH:mm:ss");
                    }
                    break;
                case "TRIGVAL":
                    if (AlertManager.Alerts[e.Row].Type == AlertType.TargetVolumn)
                    {
                        if (AlertManager.Alerts[e.Row].HasDisplayed)
                        {
                            e.CellValue = AlertManager.Alerts[e.Row].LastTriggeredValue.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token));
                        }
                    }
                    else
                    {
                        if (AlertManager.Alerts[e.Row].HasDisplayed)
                        {
                            e.CellValue = AlertManager.Alerts[e.Row].LastTriggeredValue.ToString(Symbols.Symbols.PriceFormatString(AlertManager.Alerts[e.Row].Token));
                        }
                    }
                    break;
                case "EXPIRY":
                    // Shows the day before the stored Expiry, as in the export; Never alerts show
                    // the word instead.
                    e.CellValue = AlertManager.Alerts[e.Row].Alertexpiry != AlertExpiry.Never ? AlertManager.Alerts[e.Row].Expiry.AddDays(-1).ToString("MMM dd") : "Never";
                    break;
                case "STATUS":
                    // Same rule as the export: triggered wins, otherwise active only when expiry
                    // is after today's date.
                    if (AlertManager.Alerts[e.Row].HasDisplayed)
                        e.CellValue = Strings.Strings.Get("TRIGGERED");
                    else
                        e.CellValue = (AlertManager.Alerts[e.Row].Expiry.ToString("yyyyMMdd").CompareTo(DateTime.Now.ToString("yyyyMMdd")) > 0)
                            ? Strings.Strings.Get("ACTIVE")
                            : Strings.Strings.Get("EXPIRED");
                    break;
                case "PERSONALMSG":
                    e.CellValue = AlertManager.Alerts[e.Row].PersonalizeMsg;
                    break;
                case "ORDERPOPUP":
                    e.CellValue = AlertManager.Alerts[e.Row].OrderPopUp;
                    // A missing order popup shows "NA"; BUY and SELL take the up and down colors.
                    if (e.CellValue == null) e.CellValue = "NA";
                    else if (e.CellValue == "BUY") e.TextColor = TableDefaults.ChangeUpColor;
                    else if (e.CellValue == "SELL") e.TextColor = TableDefaults.ChangeDownColor;
                    break;
                case "SYMBOL_TPRICE":
                    if (AlertManager.Alerts[e.Row].Token.ToString().Length > 3)
                    {
                        e.CellValue = Symbol.Value(AlertManager.Alerts[e.Row].Token, "SYMBOL_TPRICE");
                    }
                    else
                    {
                        e.CellValue = Index.Value(AlertManager.Alerts[e.Row].Token, "INDEX_CURRENTVALUE");
                    }
                    break;
                case "SYMBOL_CHANGEPC":
                  if (AlertManager.Alerts[e.Row].Token.ToString().Length > 3)
                    {
                        e.CellValue = Symbol.Value(AlertManager.Alerts[e.Row].Token, "SYMBOL_CHANGEPC");
                    }
                    else
                    {
                        e.CellValue = Index.Value(AlertManager.Alerts[e.Row].Token, "INDEX_CHANGE_PERCENT");
                    }

                    // A leading minus gets the down color, any other value except exactly "0.00"
                    // gets the up color, and "0.00" keeps the default.
                    if (e.CellValue.StartsWith("-")) e.TextColor = TableDefaults.ChangeDownColor;
                    else if(e.CellValue != "0.00") e.TextColor = TableDefaults.ChangeUpColor;
                    break;
                case "SYMBOL_TOTVOL":
                    // Volume is read through Symbol.Value for every token, including short index
                    // tokens.
                    e.CellValue = Symbol.Value(AlertManager.Alerts[e.Row].Token, "SYMBOL_TOTVOL");
                    if (_cMenuInd.isunusual(AlertManager.Alerts[e.Row].Token))
                    {
                        e.TextColor = Color.Blue;
                    }
                    // Values other than "NA" are reformatted with thousand separators, so
                    // "1234567" becomes "1,234,567" in a culture using commas; a value that does
                    // not parse shows as "0".
                    if (e.CellValue != "NA")
                    {
                        long.TryParse(e.CellValue, out var myLong);
                        e.CellValue = myLong.ToString("N0");
                    }
                    break;
            }


            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        private void toolStripSetAlert_Click(object sender, EventArgs e)
        {
           // Opens a new alert window through the workspace manager, placed by the saved bounds
           // for "FrmAlert".
           WorkSpace.Manager.Create("FrmAlert", 0, WindowsBound.Get("FrmAlert"));
        }

        /// <summary>
        /// Entering the control resyncs the row count in case the list changed while it was not
        /// focused.
        /// </summary>
        private void FrmAlertManager_Enter(object sender, EventArgs e)
        {
            _tbl.RowCount = AlertManager.Alerts.Count;
        }

        /// <summary>
        /// Opens the alert at the selected row for editing; nothing happens without a selected row.
        /// </summary>
        private void toolStripEdit_Click(object sender, EventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count == 0) return;
            FrmAlert.ShowFrm(AlertManager.Alerts[_tbl.SelectedRowIndex],true);
        }

        private void toolStripDelete_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if (_tbl.Grid.SelectedRows.Count == 0) return;
            // The row index is read before the dialog, and that alert is removed from the shared
            // list only on Yes.
            var index = _tbl.SelectedRowIndex;
            // Arabic text uses a right-aligned, right-to-left message box; otherwise the same
            // question is shown normally.
            if (Strings.Strings.IsArabic) result = MessageBox.Show(Strings.Strings.Get("MSG_DELALERT"),
              Strings.Strings.Get("ALERT"),
              MessageBoxButtons.YesNo, MessageBoxIcon.Question,
              MessageBoxDefaultButton.Button1,
              MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            else result = MessageBox.Show(Strings.Strings.Get("MSG_DELALERT"),
               Strings.Strings.Get("ALERT"),
               MessageBoxButtons.YesNo, MessageBoxIcon.Question,
               MessageBoxDefaultButton.Button1);

            if (result == DialogResult.Yes)
            {
                AlertManager.Alerts.RemoveAt(index);
                // The row count must follow the removal, since painting indexes Alerts by row.
                _tbl.RowCount = AlertManager.Alerts.Count;
            }
        }

        /// <summary>
        /// After confirmation, removes every alert that has already triggered and keeps the rest.
        /// </summary>
        private void toolStripPurge_Click(object sender, EventArgs e)
        {
            DialogResult result;
            if (Strings.Strings.IsArabic) result = MessageBox.Show(Strings.Strings.Get("MSG_PURGEALERT"),
              Strings.Strings.Get("ALERT"),
              MessageBoxButtons.YesNo, MessageBoxIcon.Question,
              MessageBoxDefaultButton.Button1,
              MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
            else result = MessageBox.Show(Strings.Strings.Get("MSG_PURGEALERT"),
               Strings.Strings.Get("ALERT"),
               MessageBoxButtons.YesNo, MessageBoxIcon.Question,
               MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                for (int i = 0; i < AlertManager.Alerts.Count; i++)
                {
                    if (AlertManager.Alerts[i].HasDisplayed)
                    {
                        AlertManager.Alerts.RemoveAt(i);
                        // Removing at i shifts the next alert down into i, so i is stepped back to
                        // check that slot again; with two triggered alerts at 0 and 1, both are
                        // removed.
                        i--;
                    }
                }
                _tbl.RowCount = AlertManager.Alerts.Count;

            }
        }

        /// <summary>
        /// Paints the toolbar background with a vertical gradient between the two theme colors
        /// across its client area.
        /// </summary>
        private void toolStripMain_Paint(object sender, PaintEventArgs e)
        {
            var graphics = e.Graphics;
            var bounds = ((Control)sender).ClientRectangle;
            var gradientBrush = new LinearGradientBrush(bounds, Themes.Color1, Themes.Color2, LinearGradientMode.Vertical);
            graphics.FillRectangle(gradientBrush, bounds);
        }

        /// <summary>
        /// Before the menu opens, delete is allowed whenever a row is selected and edit only when
        /// that alert's Status is true; with no selection both are disabled.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            if (_tbl.Grid.SelectedRows.Count > 0)
            {
                editAlertToolStripMenuItem.Enabled =
                    AlertManager.Alerts[_tbl.SelectedRowIndex].Status;
                deleteAlertToolStripMenuItem.Enabled = true;
            }
            else
            {
                editAlertToolStripMenuItem.Enabled = false;
                deleteAlertToolStripMenuItem.Enabled = false;

            }

        }

        private void toolStripReactivate_Click(object sender, EventArgs e)
        {

        }

        private void toolStripexcel_Click(object sender, EventArgs e)
        {
            OnCopyExcel();
        }

        /// <summary>
        /// Stores the clicked column and direction in fields, then sorts the shared alert list in
        /// place; with no sort column nothing happens.
        /// </summary>
        private void tbl_SortColumn()
        {
            var s = new Sorter();
            _sc = _tbl.SortColumnId;
            if (_sc == null) return;
            _so = _tbl.SortOrderColumn;
            // The list itself is reordered, so row indexes and the remembered RowIndex now refer
            // to alerts in the new order.
            s.InsertionSort(AlertManager.Alerts, SortNumber);
        }

        /// <summary>
        /// Comparison used by the sort: each column fills either the string pair or the number
        /// pair, and the last lines choose which pair to compare and in which direction.
        /// </summary>
        private int SortNumber(Alert x, Alert y)
        {
            string strA = "", strB = "";
            var numA = 0.0;
            var numB = 0.0;
            var a = x;
            var b = y;
            switch(_sc)
            {
                case "Exchange":
                    strA = Symbols.Symbols.MarketName(a.Token);
                    strB = Symbols.Symbols.MarketName(b.Token);
                    break;
                case "SYMBOL_LDESC":
                    strA = Symbols.Symbols.Name(a.Token);
                    strB = Symbols.Symbols.Name(b.Token);
                    break;
                case "TYPE":
                    strA = a.Type.ToString();
                    strB = b.Type.ToString();
                    break;
                case "CRITERIA":
                    strA = a.Criteria.ToString();
                    strB = b.Criteria.ToString();
                    break;
                case "VALUE":   
                    numA = a.Value;
                    numB = b.Value;
                    break;
                case "SETDATE":
                    // Fixed-width yyyyMMddHHmmss strings compare in the same order as the times,
                    // so a string compare gives a chronological sort.
                    strA = a.SetDate.ToString("yyyyMMddHHmmss");
                    strB = b.SetDate.ToString("yyyyMMddHHmmss");
                    break;
                case "TRIGDATE":
                    strA = a.LastTriggeredDate.ToString("yyyyMMddHHmmss");
                    strB = b.LastTriggeredDate.ToString("yyyyMMddHHmmss");
                    break;
                case "TRIGVAL":
                    numA = a.LastTriggeredValue;
                    numB = b.LastTriggeredValue;
                    break;
                case "STATUS":
                    // Triggered state compares as the strings "False" and "True", so untriggered
                    // alerts come first in ascending order.
                    strA = a.HasDisplayed.ToString();
                    strB = b.HasDisplayed.ToString();
                    break;
                case "EXPIRY":
                    strA = a.Expiry.ToString("yyyyMMdd");
                    strB = b.Expiry.ToString("yyyyMMdd");
                    break;
                case "PERSONALMSG":
                    strA = a.PersonalizeMsg;
                    strB = b.PersonalizeMsg;
                    break;
                case "ORDERPOPUP":
                    strA = a.OrderPopUp;
                    strB = b.OrderPopUp;
                    break;

            }
                // Only these two columns are numeric; all others use the strings, and columns with
                // no case above compare as two empty strings, so every pair counts as equal.
                if (_sc == "TRIGVAL" || _sc == "VALUE")
                {
                    // A negative _so compares A to B for ascending order; otherwise the operands
                    // are swapped for descending.
                    return _so < 0 ? numA.CompareTo(numB) : numB.CompareTo(numA);
                }
                return _so < 0 ? string.Compare(strA, strB) : string.Compare(strB, strA);
        }
    }
}
