/*
 * Shows one symbol's quote figures in a headerless grid where each row holds two label/value
 * pairs, filled on demand by tbl_PaintCell. Init builds the table from col and sizes it from
 * Functions. Each paint looks up Functions and Index at row*2 plus the pair, then reads the symbol
 * directly, computes from other fields or asks LiveScannerData. The token is shared state:
 * UpdateSym repaints only for it, SymbolChanged replaces it, and the MBP reference taken in OnLoad
 * follows it until OnHandleDestroyed releases it.
 */
using System.Drawing;
using System.Windows.Forms;
using Core;
using Core.Table;
using Data;
using ExData;
using SDlg;
using Strings;
using Symbols;

namespace Prog;

/// <summary>
/// Detailed quote grid: two label/value pairs per row, separated by the "X" spacer column.
/// </summary>
public class FrmCTXDetailedViewCtrl : WndFrame
{
    /// <summary>
    /// Label keys, read in pairs per row: even positions fill the left pair, odd the right. Length
    /// must stay even to match the row count.
    /// </summary>
    private readonly string[] Functions =
    {
        "SYMBOL_TIME", "SYMBOL_BID", "SYMBOL_TPRICE", "SYMBOL_BIDQTY", "SYMBOL_VOLUME", "SYMBOL_ASK", "SYMBOL_CHANGE"
        , "SYMBOL_ASKQTY", "SYMBOL_CHANGEPC", "SYMBOL_TOTBID", "SYMBOL_TOTVOL", "SYMBOL_TOTASK", "SYMBOL_AVG"
        , "SYM_BIDOFFERRATIO", "SYMBOL_HIGH", "SYMBOL_OPEN", "SYMBOL_LOW", "SYMBOL_CLOSE", "UPPERCRT", "LOWERCRT"
        , "SYMBOL_52HIGH", "HDATE", "SYMBOL_52LOW", "LDATE", "ALLTIMEHIGH", "AHDATE", "ALLTIMELOW", "ALDATE"
        , "SYM_RANGE", "SYM_RANGEPERC", "SYM_SPREAD", "SYM_SPREADPERC", "ONE_YER_RET", "YER_TODATE_RET"
        , "SYM_PERATIO", "EPSQTR", "SYM_MARKETCAPCr", ""
    };
    /// <summary>
    /// Value keys aligned with Functions. An empty entry means the value is computed in
    /// tbl_PaintCell instead of read straight from the symbol.
    /// </summary>
    private readonly string[] Index =
    {
        "SYMBOL_TIME", "SYMBOL_BID", "SYMBOL_TPRICE", "SYMBOL_BIDQTY", "SYMBOL_VOLUME", "SYMBOL_ASK", "SYMBOL_CHANGE"
        , "SYMBOL_ASKQTY", "SYMBOL_CHANGEPC", "SYMBOL_TOTBID", "SYMBOL_TOTVOL", "SYMBOL_TOTASK", "SYMBOL_AVG"
        , ""               , "SYMBOL_HIGH"
        , "SYMBOL_OPEN"      , "SYMBOL_LOW"
        , "SYMBOL_CLOSE"     , ""
        , ""                 , ""
        , ""                 , ""
        , ""                 , ""
        , ""                 , ""
        , ""                 , ""
        , ""                 , ""
        , ""                 , ""
        , ""                 , ""
        , ""                 , ""
        , ""
    };
    /// <summary>
    /// Column ids 0-3 encode pair and role: even is a label, odd a value, id/2 picks the left or
    /// right pair.
    /// </summary>
    private readonly TableColumn[] col =
    {
        new TableColumn("0", 120, 0, true, false),
        new TableColumn("1", 60, 1, true, true),
        new TableColumn("X", 20, 2, true, true),
        new TableColumn("2", 120, 3, true, false),
        new TableColumn("3", 60, 4, true, true)
    };
    /// <summary>
    /// Set only by the two-argument constructor. When true, the control listens for
    /// SymbolViewChanged, broadcasts its own picks on it and unsubscribes when its handle is
    /// destroyed.
    /// </summary>
    private readonly bool ISSYMBOLVIEW;
    public int mid;
    public int sid;

    private Core.Table.Table tbl;
    private Core.Table.TableManager tm;
    /// <summary>
    /// The shown symbol. PaintCell reads it for every cell, so changing it and invalidating the
    /// table is enough to show another symbol.
    /// </summary>
    public int token;
    /// <summary>
    /// False until OnLoad takes the MBP reference. A SymbolChanged before load only moves token,
    /// and OnLoad then references the new token.
    /// </summary>
    private bool refAdded;

    public FrmCTXDetailedViewCtrl()
    {
        Init();
        CaptionText = Strings.Strings.Get("DETAILEDQUOTE");
    }

    public FrmCTXDetailedViewCtrl(int tok)
    {
        token = tok;

        Init();
        SymbolChanged(token);
        CaptionText = "Detailed Quote - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
    }

    public FrmCTXDetailedViewCtrl(bool isSymView, int tok)
    {
        ISSYMBOLVIEW = isSymView;
        token        = tok;

        Init();
        SymbolChanged(token);
        CaptionText = "Detailed Quote - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
        // Only this constructor subscribes, which is why OnHandleDestroyed removes the handler
        // under the same ISSYMBOLVIEW test.
        EventManager.Add("SymbolViewChanged", SymbolViewChanged);
    }

    private void SymbolViewChanged(object obj)
    {
        // The event payload is passed on as is. SymbolChanged unboxes it, so senders must supply a
        // boxed int token, as SelectSymbol does.
        SymbolChanged(obj);
    }

    private void Init()
    {
        tm = TableManagers.Get();

        // The five columns in col decide the layout. With the header and grid hidden, cell text
        // comes only from tbl_PaintCell.
        tbl = new Core.Table.Table(tm, col);
        tbl.ShowGrid = false;
        tbl.HeaderVisible = false;
        tbl.ItemsFont = new Font("Arial", 10, FontStyle.Bold);
        tbl.PaintCell += tbl_PaintCell;
        // 38 entries give 19 rows.
        tbl.RowCount = Functions.Length / 2;

        AddTableControl(tbl.Grid);
        AddToolBarItems(MkToolBar());
        // Every instance hears every UpdateSym. UpdateSym filters on the payload token, and
        // OnHandleDestroyed removes the handler.
        EventManager.Add("UpdateSym", UpdateSym);
    }

    protected override void OnHandleDestroyed(System.EventArgs e)
    {


        // Balances the AddRef in OnLoad.
        MBP.ReleaseRef(token);
        // Handlers added in Init and in the two-argument constructor are removed here so the event
        // manager stops calling a destroyed control.
        EventManager.Remove("UpdateSym", UpdateSym);
        if (ISSYMBOLVIEW)
            EventManager.Remove("SymbolViewChanged", SymbolViewChanged);
        base.OnHandleDestroyed(e);
    }

    public void ChangeSymbol(int t)
    {
        SymbolChanged(t);
    }


    private ToolStripItem[] MkToolBar()
    {
        var b0 = new CToolButton("PICKER", "SYMBOLSELECTOR", NullEventSource.Source);
        b0.Click += SelectSymbol;
        return new ToolStripItem[] { b0 };
    }

    private void SymbolChanged(object obj)
    {
        if (obj == null)
            return;

        // Unboxing: a payload that is not a boxed int throws here rather than being ignored.
        var tok = (int)obj;
        // Ignores invalid tokens and repeats of the current one.
        if (tok < 1 || tok == token)
            return;

        // Moves the single MBP reference from the old token to the new one. Before OnLoad nothing
        // is held yet, so nothing is swapped.
        if (refAdded)
        {
            MBP.ReleaseRef(token);
            MBP.AddRef(tok);
        }
        token = tok;
        if (!ISSYMBOLVIEW)
            CaptionText = "Detailed Quote - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
        else
            CaptionText = "Detailed Quote - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Name(token);
        // Forces a repaint so every cell is redrawn from the new token.
        tbl.InvalidateTable();
    }

    private void SelectSymbol(object sender, System.EventArgs e)
    {
        var dlg = SymbolsSelectionDialog.Instance(true);
        // A cancelled dialog leaves the symbol unchanged and sends no broadcast.
        if (dlg.ShowDialog() != DialogResult.OK)
            return;
        SymbolChanged(dlg.Token);
        // The broadcast comes after the local change. If this control hears its own event, the
        // token already matches and SymbolChanged returns early.
        if (ISSYMBOLVIEW)
            EventManager.Invoke("SymbolViewChanged", dlg.Token);
    }

    protected override void OnLoad(System.EventArgs e)
    {
        base.OnLoad(e);
        // Taken once per load and released in OnHandleDestroyed. SymbolChanged moves it whenever
        // the token changes in between.
        MBP.AddRef(token);
        refAdded = true;
    }

    private void UpdateSym(object obj)
    {
        if (obj == null)
            return;
        // Updates for other symbols are ignored. A match repaints the whole table rather than
        // single cells.
        if ((int)obj != token)
            return;
        tbl.InvalidateTable();
    }

    private string GetDateFormat(string date)
    {
        // Input is yyyyMMdd; output is dd-MM-yyyy, e.g. 20240315 gives 15-03-2024.
        if (date == "" || date.Length < 8)
            return "-";

        var year  = date.Substring(0, 4);
        var month = date.Substring(4, 2);
        var day   = date.Substring(6, 2);

        // Only the length is checked, so any text of eight or more characters is cut up by
        // position.
        return day + "-" + month + "-" + year;
    }

    private void SetCaption()
    {
        var sz = Strings.Strings.Get("DETAILEDQUOTE") + " - ";
        sz += Symbols.Symbols.MarketName(token) + ".";
        sz += Symbols.Symbols.Name(token);
        Text = sz;
    }

    private void tbl_PaintCell(PaintCellArgs e)
    {
        // Clears selection on every cell so no row is ever drawn highlighted.
        e.Selected = false;
        // The spacer column stays blank and is skipped before int.Parse, which would throw on "X".
        if (e.ID == "X")
            return;

        // The remaining column ids are "0" to "3", so id is always 0 to 3 here.
        var id = int.Parse(e.ID);
        var row = e.Row;
        // id 0,1 give i=0 and id 2,3 give i=1, so entry = row*2 + i.
        var i = id / 2;
        //if this is evenly divisible then this is odd column
        if ((id & 1) == 0)
        {
            // Even ids are labels translated from the Functions key. For example, row 3's right
            // pair reads entry 7, SYMBOL_ASKQTY.
            e.CellValue = Strings.Strings.Get(Functions[row * 2 + i]);
            return;
        }

        // Odd ids are values, and a non-empty Index key is read straight from the symbol. For
        // example, row 6 left is entry 12, SYMBOL_AVG, while row 6 right is entry 13, which is
        // empty and computed below as SYM_BIDOFFERRATIO.
        var sf = Index[row * 2 + i];
        if (sf.Length > 0)
        {
            var strValue = Symbol.Value(token, sf);
            double.TryParse(strValue, out var value);
            if (sf == "SYMBOL_CHANGE" || sf == "SYMBOL_CHANGEPC")
            {
                // Colour follows the sign of the text, so zero shows in the up colour.
                if (strValue.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else
                    e.TextColor = TableDefaults.ChangeUpColor;
            }

            if (sf == "SYMBOL_CHANGEPC")
                strValue += "%";
            e.CellValue = strValue;
        }
        else
        {
            // The Functions key at the same entry picks the computation, so the two arrays must
            // stay aligned entry for entry. A key that matches no branch, such as the trailing
            // empty one, assigns no value.
            var sz = Functions[row * 2 + i];

            // A failed parse leaves 0, which sends the range cells to NA.
            float.TryParse(Symbol.Value(token, "SYMBOL_HIGH"), out var high);
            float.TryParse(Symbol.Value(token, "SYMBOL_LOW"), out var low);

            // High and low are parsed for every computed cell; a zero in either shows NA.
            if (sz.Equals("SYM_RANGE"))
            {
                if (high != 0 && low != 0)
                {
                    var range = high - low;
                    e.CellValue = range.ToString("N2");
                }
                else
                {
                    e.CellValue = "NA";
                }

                return;
            }

            if (sz.Equals("SYM_RANGEPERC"))
            {
                if (high != 0 && low != 0)
                {
                    // Range % is relative to low: high 110, low 100 gives 10.00%.
                    var range = ((high - low) / low) * 100;
                    e.CellValue = range.ToString("N2") + "%";
                }
                else
                {
                    e.CellValue = "NA";
                }

                return;
            }

            // Reached only by keys other than the two range ones. A failed parse leaves 0, and the
            // spread cells then show NA.
            float.TryParse(Symbol.Value(token, "SYMBOL_ASK"), out var ask);
            float.TryParse(Symbol.Value(token, "SYMBOL_BID"), out var bid);

            if (sz.Equals("SYM_SPREAD"))
            {
                if (ask != 0 && bid != 0)
                {
                    var spread = ask - bid;
                    e.CellValue = spread.ToString("N2");
                }
                else
                {
                    e.CellValue = "NA";
                }

                return;
            }

            if (sz.Equals("SYM_SPREADPERC"))
            {
                if (ask != 0 && bid != 0)
                {
                    // Spread % is relative to ask: ask 101, bid 100 gives about 0.99%.
                    var spread = ((ask - bid) / ask) * 100;
                    e.CellValue = spread.ToString("N2") + "%";
                }
                else
                {
                    e.CellValue = "NA";
                }

                return;
            }

            if (sz.Equals("SYM_BIDOFFERRATIO"))
            {
                // int.TryParse leaves 0 for text that is not a whole number. For example, totals
                // of 300 and 200 give 1.50.
                int.TryParse(Symbol.Value(token, "SYMBOL_TOTBID"), out var TotBid);
                int.TryParse(Symbol.Value(token, "SYMBOL_TOTASK"), out var TotAsk);
                float bidOfferRatio = 0;
                // No asks leaves the ratio at 0.00 rather than dividing by zero.
                if (TotAsk > 0)
                    bidOfferRatio = (float)TotBid / TotAsk;

                e.CellValue = bidOfferRatio.ToString("N2");
                return;
            }

            if (sz.Equals("SYMBOL_52HIGH"))
            {
                // The scanner's "-" placeholder is shown as NA, and any other text passes through
                // unchanged.
                var high52 = LiveScannerData.GetW52High(token);
                if (high52 == "-")
                    e.CellValue = "NA";
                else
                    e.CellValue = high52;
                return;
            }

            if (sz.Equals("SYMBOL_52LOW"))
            {
                var low52 = LiveScannerData.GetW52Low(token);
                if (low52 == "-")
                    e.CellValue = "NA";
                else
                    e.CellValue = low52;
                return;
            }

            if (sz.Equals("UPPERCRT") || sz.Equals("LOWERCRT"))
            {
                // Both circuit limits share one calculation in UppLowCircuit, told apart by the
                // key.
                UppLowCircuit(e, sz);
                return;
            }

            if (sz.Equals("SYM_MARKETCAPCr"))
            {
                var ticker = Symbol.Value(token, "Ticker");
                // A zero share count shows NA instead of a zero market cap.
                var totShare = Groups.GetTotalShares(Symbols.Symbols.MarketID(token), ticker);
                if (totShare == 0)
                    e.CellValue = "NA";
                else
                {
                    var strltp = Symbol.Value(token, "SYMBOL_TPRICE");
                    float.TryParse(strltp, out var ltp);
                    var marketCap = (totShare * ltp);
                    // Shown in crores: 1e7 shares at 250 gives 2.5e9, i.e. 250.00.
                    e.CellValue = (marketCap / 10000000).ToString("F2");
                }
            }

            if (sz.Equals("HDATE"))
            {
                // The 52-week dates arrive as yyyyMMdd text and are reformatted. Short or empty
                // text shows "-".
                e.CellValue = GetDateFormat(LiveScannerData.GetW52HighDate(token));
                return;
            }

            if (sz.Equals("LDATE"))
            {
                e.CellValue = GetDateFormat(LiveScannerData.GetW52LowDate(token));
                return;
            }

            if (sz.Equals("ALLTIMEHIGH"))
            {
                // All-time high and low are shown as returned, with no mapping of "-" to NA.
                e.CellValue = LiveScannerData.GetAllTimeHigh(token);
                return;
            }

            if (sz.Equals("ALLTIMELOW"))
            {
                e.CellValue = LiveScannerData.GetAllTimeLow(token);
                return;
            }

            if (sz.Equals("AHDATE"))
            {
                e.CellValue = GetDateFormat(LiveScannerData.GetAllTimeHighDate(token));
                return;
            }

            if (sz.Equals("ALDATE"))
            {
                e.CellValue = GetDateFormat(LiveScannerData.GetAllTimeLowDate(token));
                return;
            }

            if (sz.Equals("ONE_YER_RET"))
            {
                // Coloured by the leading minus like the change cells. The percent sign is
                // appended to whatever text comes back.
                var oyR = LiveScannerData.GetOYReturn(token);
                if (oyR.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else
                    e.TextColor = TableDefaults.ChangeUpColor;
                e.CellValue = oyR + "%";
                return;
            }

            if (sz.Equals("YER_TODATE_RET"))
            {
                var ytdR = LiveScannerData.GetYTDReturn(token);
                if (ytdR.StartsWith("-"))
                    e.TextColor = TableDefaults.ChangeDownColor;
                else
                    e.TextColor = TableDefaults.ChangeUpColor;
                e.CellValue = ytdR + "%";
                return;
            }

            if (sz.Equals("SYM_PERATIO"))
            {
                var pe = LiveScannerData.GetPERatio(token);
                if (pe == "-")
                    e.CellValue = "NA";
                else
                    e.CellValue = pe;
                return;
            }

            if (sz.Equals("EPSQTR"))
            {
                var eps = LiveScannerData.GetEPSValue(token);
                if (eps == "-")
                    e.CellValue = "NA";
                else
                    e.CellValue = eps;
                return;
            }
        }
    }

    /// <summary>
    /// Circuit limits are previous close plus or minus the band percent: close 200, band 10 gives
    /// 220.00 and 180.00.
    /// </summary>
    private void UppLowCircuit(PaintCellArgs e, string s)
    {
        // The band is parsed as a whole number, so text such as 2.5 fails to parse, leaves 0 and
        // shows NA.
        int.TryParse(LiveScannerData.GetPriceBand(token), out var pb);
        if (pb == 0)
        {
            e.CellValue = "NA";
            return;
        }

        float.TryParse(Symbol.Value(token, "SYMBOL_CLOSE"), out var close);

        // close is a float, so close * pb / 100 keeps fractions. For example, close 150 with band
        // 5 gives 157.50 upper and 142.50 lower.
        var circuit = (float)0.0;
        if (s.Equals("UPPERCRT"))
            circuit = close + (close * pb / 100);
        else if (s.Equals("LOWERCRT"))
            circuit = close - (close * pb / 100);

        // A zero close yields 0, which shows NA.
        if (circuit == 0)
        {
            e.CellValue = "NA";
            return;
        }

        e.CellValue = circuit.ToString("F2");
    }
}
