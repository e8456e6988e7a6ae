/*
 * Shows a snap quote for one token: a market-by-price view, a search panel and a quote panel, with
 * up to two product lines of the user's position figures for that token below them. The token
 * comes from Args in SetText and later from the "UpdateMBPDQ" event. Position rows arrive on
 * "ScipwisePositionsUpdate" and are written to labels by GetNetPosition. "UpdateSym" price ticks
 * recompute MTM in CalMtm from the averages and quantities that GetNetPosition cached. OnLoad
 * registers the three handlers and raises the open-window count, OnFormClosing undoes both, and
 * Loaddata builds the controls and restores the More/Less state that SaveControls stores under
 * "Snapquote".
 */
using Core;
using Data;
using Symbols;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using AppLogs;
using Strings;
using Controls;

namespace Prog
{
    /// <summary>
    /// State shared by all handlers is _token plus cached figures for two position rows. Handlers
    /// may run off the UI thread, so every label write goes through Invoke, which waits until the
    /// UI thread has run the delegate.
    /// </summary>
    public class FrmCTXSnapQuote : WSForm
    {
        #region controls
        /// <summary>
        /// Windows key-up message number, compared with Message.Msg in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        /// <summary>
        /// Created in Loaddata, so it is null before the form loads; hidelinklabel_LinkClicked
        /// checks it for that reason.
        /// </summary>
        private SnapQuoteDQ _dq = null;
        private FrmCTXMBP _mbp = null;
        private SearchPanelUC _searchpanel = null;
        /// <summary>
        /// Outer layout with six rows: 0 search panel, 1 More/Less link, 2 quote panel, 3 MBP view,
        /// 4 first product line, 5 second product line. Only row 2's height is switched, between 50
        /// and 250.
        /// </summary>
        private CTableLayoutPanel _tblPanel;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds nothing. Controls are created in Loaddata from OnLoad, so designer fields stay
        /// null until the form loads.
        /// </summary>
        public FrmCTXSnapQuote()
        {
        }
        #endregion

        #region private data
        /// <summary>
        /// Token the form shows. SetText and SymbolChanged set it, UpdateSymbol filters ticks by
        /// it, Accept matches windows against it, and price formatting reads it.
        /// </summary>
        int _token;
        /// <summary>
        /// First-row figures, cached so that CalMtm can reprice MTM on every tick without fresh
        /// position data.
        /// </summary>
        double _netqty = 0;
        double _netval = 0;
        double _mtm = 0;
        double _realisedPl = 0;
        double _buyAvgPrice = 0;
        double _sellAvgPrice = 0;


        /// <summary>
        /// Second-row counterparts. They stay zero until a second row arrives, so CalMtm then gives
        /// a second MTM of 0.
        /// </summary>
        double _netval1 = 0;
        double _mtm1 = 0;
        double _realisedPl1 = 0;
        double _buyAvgPrice1 = 0;
        double _sellAvgPrice1 = 0;
        double _netqty1 = 0;
        #endregion


        /// <summary>
        /// The payload is either an int[] whose first element is the token or a boxed int token.
        /// The cached figures are reset and a zeroed row with an empty product is pushed, so the
        /// old symbol's numbers are cleared before new positions arrive.
        /// </summary>
        private void SymbolChanged(object objt)
        {
            // A payload that is neither an int[] nor a boxed int makes the cast below throw
            // InvalidCastException.
            var arr_symInfo = objt as int[];
            if (arr_symInfo == null)
            {
                _token = (int)objt;
            }
            else
            {
                _token = arr_symInfo[0];
            }
            // In Scripwise mode both product lines are hidden here. OnPositionsUpdate shows the
            // first one again when rows arrive.
            if (LoginManager.IsOMSValid && TradeFactory.OmsVendorInitialized == OmsVendor.Scripwise)
            {
                cTableLayoutPanel1.Visible = false;
                ctablelayoutpanelproduct2.Visible = false;
            }

            // Reset before the empty row is pushed, so a tick for the new token cannot reprice the
            // old symbol's averages and quantities.
            _netval = 0;
            _mtm = 0;
            _realisedPl = 0;
            _buyAvgPrice = 0;
            _sellAvgPrice = 0;
            _netqty = 0;
            _netval1 = 0;
            _mtm1 = 0;
            _realisedPl1 = 0;
            _buyAvgPrice1 = 0;
            _sellAvgPrice1 = 0;
            _netqty1 = 0;
            List<object[]> values = new List<object[]>();
            // Seven cells in the layout GetNetPosition expects. The numbers are double literals
            // because GetNetPosition unboxes with (double); an int zero would throw.
            object[] emptyRow = { 0.00, 0.00, 0.00, 0.00, 0.00, 0.00, "" };
            values.Add(emptyRow);

            // A single row, so GetNetPosition also hides the second product line.
            GetNetPosition(values);

            if (LoginManager.IsOMSValid && TradeFactory.OmsVendorInitialized == OmsVendor.Scripwise)
            {
                // Positions are requested here only while the net position window is closed.
                if (!LoginManager.IsNetPosOpen)
                    TradeFactory.GetScripwisePositions(_token);
            }
        }

        /// <summary>
        /// Receives position rows pushed for Scripwise. A null payload is ignored. The first
        /// product line becomes visible on any update.
        /// </summary>
        private void OnPositionsUpdate(Object obj)
        {
            if (obj == null) return;

            // Invoke blocks until the UI thread has shown the line, so it is visible before the
            // labels are filled.
            this.Invoke(new MethodInvoker(delegate ()
            {
                cTableLayoutPanel1.Visible = true;
            }));

            // The payload must be a List<object[]> with at least one row. Any other type gives
            // null here, and GetNetPosition indexes into it.
            var values = obj as List<object[]>;

            GetNetPosition(values);

        }

        /// <summary>
        /// Mirrors the link's state; SaveControls persists this value when the form closes.
        /// </summary>
        private string textlinklabel = "Less";
        /// <summary>
        /// The link text names what the next click does: "Less" while expanded, "More" while
        /// collapsed. Lowercasing lets text restored from storage match in any case.
        /// </summary>
        private void hidelinklabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (hidelinklabel.Text.ToLower() == "less")
            {
                hidelinklabel.Text = "More";
                textlinklabel = "More";
                // Row 2 holds the quote panel, so collapsing shrinks that panel and leaves the MBP
                // row, sized by percent, to take the space.
                _tblPanel.RowStyles[2].Height = 50;
                _tblPanel.VerticalScroll.Visible = false;
                if (_dq != null)
                {
                    _dq.VerticalScroll.Visible = false;
                }

                // Collapsed height. The detail row shrinks to 50 from 250, and the form shrinks by
                // the same 200 pixels, 540 to 340.
                this.Size = new Size(this.Width, 340);
            }
            else
            {
                hidelinklabel.Text = "Less";
                textlinklabel = "Less";
                // Expanding restores the 250 row and the 540 height, mirroring the collapse
                // branch.
                _tblPanel.RowStyles[2].Height = 250;
                this.Size = new Size(this.Width, 540);
            }
        }

        /// <summary>
        /// Row layout: [0] buy average, [1] sell average, [2] net quantity, [3] net value, [4]
        /// realised G/L, [5] unrealised amount, [6] product. Row 0 must exist. A second row, if
        /// present, fills the second product line. Labels are set through Invoke because updates
        /// can arrive off the UI thread.
        /// </summary>
        private void GetNetPosition(List<object[]> positionsValues)
        {
            // Each cell is unboxed with (double). A cell that holds an int, a float or null throws
            // before any label changes.
            _buyAvgPrice = (double)positionsValues[0][0];
            _sellAvgPrice = (double)positionsValues[0][1];
            // Each field is assigned on the caller's thread before its delegate reads it. Invoke
            // is synchronous, so the value cannot change between assignment and display within one
            // call.
            this.Invoke(new MethodInvoker(delegate ()
            {
                lblbuysellavgprice.Text = "BAP/SAP:" + _buyAvgPrice.ToString(Symbols.Symbols.PriceFormatString(_token)) + "/" + _sellAvgPrice.ToString(Symbols.Symbols.PriceFormatString(_token));
            }));
            _netqty = (double)positionsValues[0][2];
            this.Invoke(new MethodInvoker(delegate ()
            {
                // Quantity uses default double formatting, not the token's price format, so 10
                // shows as "Qty:10".
                lblqty.Text = "Qty:" + _netqty;
            }));
            _netval = (double)positionsValues[0][3];
            this.Invoke(new MethodInvoker(delegate ()
            {
                lblnetvalue.Text = "Val:" + _netval.ToString(Symbols.Symbols.PriceFormatString(_token));
            }));
            _realisedPl = (double)positionsValues[0][4];
            this.Invoke(new MethodInvoker(delegate ()
            {
                lblgainloss.Text = "G/L:" + _realisedPl.ToString(Symbols.Symbols.PriceFormatString(_token));
            }));
            // MTM shown is realised plus the unrealised amount supplied with the row.
            _mtm = _realisedPl + (double)positionsValues[0][5];

            this.Invoke(new MethodInvoker(delegate ()
            {
                // The colour is chosen from the formatted text, not the raw double, so it matches
                // what is displayed. A tiny value that rounds to zero shows black, not red or
                // green.
                string tempmtm = _mtm.ToString(Symbols.Symbols.PriceFormatString(_token));
                lblmtm.Text = "MTM:" + tempmtm;
                double tempmtmval;
                // A failed parse leaves tempmtmval at 0, which shows black.
                double.TryParse(tempmtm, out tempmtmval);
                if (tempmtmval < 0)
                    lblmtm.ForeColor = Color.Red;
                else if (tempmtmval > 0)
                    lblmtm.ForeColor = Color.Green;
                else
                    lblmtm.ForeColor = Color.Black;
            }));
            // ToString on a null product cell throws. The text is copied to a local so the
            // delegate reads a fixed value.
            var product = positionsValues[0][6].ToString();
            this.Invoke(new MethodInvoker(delegate ()
            {
                lblproduct.Text = product.ToString();
            }));
            this.Invoke(new MethodInvoker(delegate ()
            {
                // Invalidate marks the line dirty and Refresh repaints it at once, so the new
                // figures show without waiting for the message loop.
                cTableLayoutPanel1.Invalidate();
                cTableLayoutPanel1.Refresh();
            }));


            this.Invoke(new MethodInvoker(delegate ()
            {
                // Hidden first so a single-row update clears a second line left over from an
                // earlier symbol.
                ctablelayoutpanelproduct2.Visible = false;
            }));

            // Only the first two rows are shown. A third or later row is ignored and leaves no
            // cached figures.
            if (positionsValues.Count > 1)
            {
                this.Invoke(new MethodInvoker(delegate ()
                {
                    ctablelayoutpanelproduct2.Visible = true;
                }));
                _buyAvgPrice1 = (double)positionsValues[1][0];
                _sellAvgPrice1 = (double)positionsValues[1][1];
                this.Invoke(new MethodInvoker(delegate ()
                {
                    lblbuysellavgprice2.Text = "BAP/SAP:" + _buyAvgPrice1.ToString(Symbols.Symbols.PriceFormatString(_token)) + "/" + _sellAvgPrice1.ToString(Symbols.Symbols.PriceFormatString(_token));
                }));
                _netqty1 = (double)positionsValues[1][2];
                this.Invoke(new MethodInvoker(delegate ()
                {
                    lblqty2.Text = "Qty:" + _netqty1;
                }));
                _netval1 = (double)positionsValues[1][3];
                this.Invoke(new MethodInvoker(delegate ()
                {
                    lblvalue2.Text = "Val:" + _netval1.ToString(Symbols.Symbols.PriceFormatString(_token));
                }));
                _realisedPl1 = (double)positionsValues[1][4];
                this.Invoke(new MethodInvoker(delegate ()
                {
                    lblgainloss2.Text = "G/L:" + _realisedPl1.ToString(Symbols.Symbols.PriceFormatString(_token));
                }));
                // Same rule as the first row: MTM is realised G/L plus the unrealised cell, e.g.
                // 20 + (-5) = 15.
                _mtm1 = _realisedPl1 + (double)positionsValues[1][5];

                this.Invoke(new MethodInvoker(delegate ()
                {
                    string tempmtm = _mtm1.ToString(Symbols.Symbols.PriceFormatString(_token));
                    lblmtm2.Text = "MTM:" + tempmtm;
                    double tempmtmval;
                    double.TryParse(tempmtm, out tempmtmval);
                    if (tempmtmval < 0)
                        lblmtm2.ForeColor = Color.Red;
                    else if (tempmtmval > 0)
                        lblmtm2.ForeColor = Color.Green;
                    else
                        lblmtm2.ForeColor = Color.Black;
                }));

                // The product local is reused. Because the earlier Invoke has already finished,
                // lblproduct keeps row 0's text.
                product = positionsValues[1][6].ToString();
                this.Invoke(new MethodInvoker(delegate ()
                {
                    lblpdt2.Text = product;
                }));

            }
        }

        #region Band
        /// <summary>
        /// Scale factor that turns a price difference times quantity into money. CUR uses a flat
        /// 1000. COM uses the symbol's commodity multiplier divided by its market lot, e.g. 100 /
        /// 10 = 10. Any other asset class uses 1.
        /// </summary>
        private static double GetMultiplier(int tok, string assetclass)
        {
            // Stays 1 for any class not listed, including a null assetclass, since a switch on a
            // null string falls to default.
            double multipler = 1;

            switch (assetclass)
            {
                case "CUR":
                    multipler = 1000;
                    break;
                case "COM":
                    {
                        // A market lot that parses to 0 makes the division give infinity, or NaN
                        // if the multiplier is also 0.
                        string mktlot = Symbols.Symbols.MktLot(tok);
                        multipler = Symbols.Symbols.CommodityMultiplier(tok);
                        // double.Parse throws if the market lot text is not numeric.
                        multipler /= double.Parse(mktlot);
                    }
                    break;

                default:
                    break;
            }

            return multipler;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Price ticks for other tokens are ignored. MTM is recomputed only when OMS is valid.
        /// </summary>
        private void UpdateSymbol(Object obj)
        {
            if (obj == null) return;

            // The payload must be a boxed int; only ticks whose token equals _token go on.
            int token = (int)obj;
            if (token != _token) return;
            if (LoginManager.IsOMSValid)
            {
                CalMtm(token);
            }

        }
        /// <summary>
        /// Recomputes live MTM from the last traded price. A price that is missing or unparsable
        /// leaves ltp at 0, so the unrealised part is 0 and MTM equals realised G/L. Both rows use
        /// the same multiplier because they share the token.
        /// </summary>
        private void CalMtm(int token)
        {
            double ltp;
            // The price comes back as text and is parsed here. Display formatting uses
            // PriceFormatString separately.
            double.TryParse(Symbol.Value(token, "SYMBOL_TPRICE"), out ltp);

            var assetClass = Symbols.Symbols.AssetClass(token);
            var multipler = GetMultiplier(token, assetClass);
            // Long example: netQty 10, buyAvg 100, ltp 105, multiplier 1 gives (10*105 - 10*100)*1
            // = 50. With realised G/L 20, MTM becomes 70.
            var mtm = ltp > 0 ? CalculateUnRealizeMtm(ltp, _netqty, _buyAvgPrice, _sellAvgPrice, multipler) : 0;
            var mtm1 = ltp > 0 ? CalculateUnRealizeMtm(ltp, _netqty1, _buyAvgPrice1, _sellAvgPrice1, multipler) : 0;
            // Realised G/L comes from the cached position rows; only the unrealised part changes
            // with the price.
            _mtm = _realisedPl + mtm;
            _mtm1 = _realisedPl1 + mtm1;

            this.Invoke(new MethodInvoker(delegate ()
            {
                string strmtm = _mtm.ToString(Symbols.Symbols.PriceFormatString(_token));
                // The tick path writes "MTM : " with spaces, while GetNetPosition writes "MTM:".
                // The label text therefore changes form between a position update and the next
                // tick.
                lblmtm.Text = "MTM : " + strmtm;
                double mtmval;
                double.TryParse(strmtm, out mtmval);
                if (mtmval < 0)
                    lblmtm.ForeColor = Color.Red;
                else if (mtmval > 0)
                    lblmtm.ForeColor = Color.Green;
                else
                    lblmtm.ForeColor = Color.Black;
            }));
            this.Invoke(new MethodInvoker(delegate ()
            {
                string strmtm = _mtm1.ToString(Symbols.Symbols.PriceFormatString(_token));
                lblmtm2.Text = "MTM : " + strmtm;
                double mtmval;
                double.TryParse(strmtm, out mtmval);
                if (mtmval < 0)
                    lblmtm2.ForeColor = Color.Red;
                else if (mtmval > 0)
                    lblmtm2.ForeColor = Color.Green;
                else
                    lblmtm2.ForeColor = Color.Black;
            }));
        }
        /// <summary>
        /// Returns unrealised profit or loss for one position row. The quantity's sign picks the
        /// side: positive is long, priced against the buy average; zero or negative is short,
        /// priced against the sell average. Example, short: netQty -10, sellAvg 100, ltp 105,
        /// multiplier 1 gives (10*100 - 10*105)*1 = -50.
        /// </summary>
        private double CalculateUnRealizeMtm(double ltp, double netQty, double buyAvgPrice, double sellAvgPrice, double multipler)
        {
            // Size of the position without its sign, read as an int from the quantity's text. Text
            // that does not parse as an int leaves it 0, and the result is then 0.
            int length;
            // Example: -10 formats as "-10", the dash is removed and 10 is parsed. A fractional
            // quantity such as 2.5 gives "2.5", which is not an int, so length is 0.
            if (netQty.ToString().Contains("-"))
                int.TryParse(netQty.ToString().Replace("-", ""), out length);
            else
                int.TryParse(netQty.ToString(), out length);
            // When netQty is 0 the else branch runs with length 0, so the result is 0.
            if (netQty > 0)
            {
                // Long side: the gain per unit is ltp minus the buy average, scaled by size and
                // multiplier.
                return (length * ltp - length * buyAvgPrice) * multipler;
            }
            else
            {
                return (length * sellAvgPrice - length * ltp) * multipler;
            }
        }
        #endregion

        /// <summary>
        /// Args carries the token the form opens on; null keeps the current token.
        /// </summary>
        protected override void SetText()
        {
            if (Args == null) return;
            // Args must be a boxed int here; any other type throws on the cast.
            _token = (int)Args;
        }
        #region EventHandlers
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Loaddata later assigns Size with width 540 or 510, so this width does not last past
            // load.
            this.Width = 600;
         
            // These event names must match the ones passed to EventManager.Remove in
            // OnFormClosing, or the handlers stay registered.
            EventManager.Add("ScipwisePositionsUpdate", OnPositionsUpdate);

            EventManager.Add("UpdateSym", UpdateSymbol);
            EventManager.Add("UpdateMBPDQ", SymbolChanged);
            // Balanced by the decrement in OnFormClosing.
            FeatureMaster.MBPCount++;

            // Runs after base.OnLoad and after the handlers are added, so an event can arrive
            // while the controls are still being built.
            Loaddata();
        }

        /// <summary>
        /// Escape is acted on at key-up, so the key-down has already gone to the focused control.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    // The form closes on Escape only when it can take focus.
                    if (this.CanFocus) this.Close();
                }
            }
            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The count falls, link state is saved and all three handlers are removed before base
            // closing runs, so later events do not reach this form.
            FeatureMaster.MBPCount--;
            SaveControls();

            EventManager.Remove("ScipwisePositionsUpdate", OnPositionsUpdate);

            EventManager.Remove("UpdateSym", UpdateSymbol);
            EventManager.Remove("UpdateMBPDQ", SymbolChanged);
            base.OnFormClosing(e);
        }
        #endregion

        #region LayoutView Support
        /// <summary>
        /// Returns true when the limit of open MBP windows is reached, after showing a message.
        /// Otherwise this window matches only its own token; the count rises when a window loads.
        /// </summary>
        public override bool Accept(object args)
        {
            // Checked before any token match, so at the limit every request is reported as
            // accepted and the message is shown.
            if (FeatureMaster.MBPCount >= FeatureMaster.TotalMBP)
            {
                ConfirmBox.Show("You have exceeded maximum number of MBP's");
                return true;
            }
                       
            // Null or a boxed int converts; any other type throws. A null tok makes the comparison
            // below true, so null never matches.
            int? tok = (int?)args;
            if (_token != tok) return false;
            return tok.HasValue;
        }

        /// <summary>
        /// InitializeComponent runs here, not in the constructor. SetControls must follow it,
        /// because it writes the link text. That text must be set before the branches below read it
        /// to pick the collapsed or expanded size.
        /// </summary>
        private void Loaddata()
        {

            // Creates every designer control. SetControls then overwrites the designer's "More"
            // link text with the stored state.
            InitializeComponent();
            SetControls();
            try
            {
                // The three branches differ only in sizes. With OMS the width is 540, without it
                // 510. The collapsed height is 300 for Scripwise and 340 otherwise.
                if (LoginManager.IsOMSValid)
                {
                    if (TradeFactory.OmsVendorInitialized == OmsVendor.Scripwise)
                    {
                        this.Size = new Size(540, 540);
                        if (hidelinklabel.Text.ToLower() == "more")
                        {
                            textlinklabel = "More";
                            _tblPanel.RowStyles[2].Height = 50;
                            // The collapsed height is measured from the width just set to 540.
                            this.Size = new Size(this.Width, 300);
                        }
                        else
                        {
                            _tblPanel.RowStyles[2].Height = 250;
                        }
                    }
                    else
                    {
                        this.Size = new Size(540, 540);
                        if (hidelinklabel.Text.ToLower() == "more")
                        {
                            textlinklabel = "More";
                            _tblPanel.RowStyles[2].Height = 50;
                            this.Size = new Size(this.Width, 340);
                        }
                        else
                        {
                            _tblPanel.RowStyles[2].Height = 250;
                        }
                    }
                }
                else
                {
                    this.Size = new Size(510, 540);
                    if (hidelinklabel.Text.ToLower() == "more")
                    {
                        textlinklabel = "More";
                        _tblPanel.RowStyles[2].Height = 50;
                        this.Size = new Size(this.Width, 340);
                    }
                    else
                    {
                        _tblPanel.RowStyles[2].Height = 250;
                    }
                    // Without OMS there are no positions, so both product lines take no height.
                    cTableLayoutPanel1.Height = 0;
                    ctablelayoutpanelproduct2.Height = 0;
                }

                // Title is the "MBP" string, the market name, a dot, then the symbol name when the
                // series is "XX" and the ticker otherwise.
                this.Text = Strings.Strings.Get("MBP") + " - " + Symbols.Symbols.MarketName(_token) + "." + (Symbols.Symbols.Series(_token) == "XX" ? Symbols.Symbols.Name(_token) : Symbols.Symbols.Ticker(_token));

                //Build the  form
                _mbp = new FrmCTXMBP(_token, true, this);
                // The MBP view goes in row 3, the percent row, so it takes whatever height the
                // fixed rows leave.
                _mbp.ToolBarVisible = false;
                _mbp.Dock = DockStyle.Fill;
                _tblPanel.Controls.Add(_mbp, 0, 3);


                _searchpanel = new SearchPanelUC(_token, true);
                // Search panel in row 0, focused so typing goes there first.
                _tblPanel.Controls.Add(_searchpanel, 0, 0);
                _searchpanel.SetFocus(true);

                _dq = new SnapQuoteDQ(_token, true);
                // Quote panel in row 2, the row the More/Less link resizes.
                _tblPanel.Controls.Add(_dq, 0, 2);

                // Product lines stay hidden until position data arrives.
                cTableLayoutPanel1.Visible = false;
                ctablelayoutpanelproduct2.Visible = false;
            }
            catch (Exception ex)
            {
                // A failure while building is logged and not rethrown, so the form stays open with
                // the controls built so far.
                Logs.Write(ex, "Symbol SnapQuote");
            }
        }

        private void SaveControls()
        {
            String str;

            // Only the link text is stored. SetControls reads the first comma-separated field, so
            // this single value round-trips.
            str = textlinklabel;
            Store.Insert("Snapquote", str);
        }

        /// <summary>
        /// Restores the More/Less state from the first comma-separated field of the stored value.
        /// An empty or missing value keeps the designer text.
        /// </summary>
        private void SetControls()
        {
            String str = Store.Get("Snapquote");

            if (String.IsNullOrEmpty(str)) return;
            // RemoveEmptyEntries drops blank fields, so ",More" yields "More".
            string[] parts = str.Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);

            if (parts.Length < 1) return;

            hidelinklabel.Text = parts[0].ToString().Trim();
        }

        #endregion


        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._tblPanel = new CTableLayoutPanel(this.components);
            this.ctablelayoutpanelproduct2 = new CTableLayoutPanel(this.components);
            this.lblpdt2 = new System.Windows.Forms.Label();
            this.lblmtm2 = new System.Windows.Forms.Label();
            this.lblgainloss2 = new System.Windows.Forms.Label();
            this.lblvalue2 = new System.Windows.Forms.Label();
            this.lblbuysellavgprice2 = new System.Windows.Forms.Label();
            this.lblqty2 = new System.Windows.Forms.Label();
            this.cTableLayoutPanel1 = new CTableLayoutPanel(this.components);
            this.lblproduct = new System.Windows.Forms.Label();
            this.lblmtm = new System.Windows.Forms.Label();
            this.lblgainloss = new System.Windows.Forms.Label();
            this.lblnetvalue = new System.Windows.Forms.Label();
            this.lblbuysellavgprice = new System.Windows.Forms.Label();
            this.lblqty = new System.Windows.Forms.Label();
            this.hidelinklabel = new System.Windows.Forms.LinkLabel();
            this._tblPanel.SuspendLayout();
            this.ctablelayoutpanelproduct2.SuspendLayout();
            this.cTableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _tblPanel
            // 
            this._tblPanel.BackColor = System.Drawing.SystemColors.Control;
            this._tblPanel.ColumnCount = 1;
            this._tblPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tblPanel.Controls.Add(this.ctablelayoutpanelproduct2, 0, 5);
            this._tblPanel.Controls.Add(this.cTableLayoutPanel1, 0, 4);
            this._tblPanel.Controls.Add(this.hidelinklabel, 0, 1);
            this._tblPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this._tblPanel.Location = new System.Drawing.Point(0, 0);
            this._tblPanel.Margin = new System.Windows.Forms.Padding(1);
            this._tblPanel.MinimumSize = new System.Drawing.Size(400, 300);
            this._tblPanel.Name = "_tblPanel";
            this._tblPanel.RowCount = 6;
            this._tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this._tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this._tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 252F));
            this._tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 21F));
            this._tblPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this._tblPanel.Size = new System.Drawing.Size(534, 475);
            this._tblPanel.TabIndex = 0;
            // 
            // ctablelayoutpanelproduct2
            // 
            this.ctablelayoutpanelproduct2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.ctablelayoutpanelproduct2.ColumnCount = 6;
            this.ctablelayoutpanelproduct2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.ctablelayoutpanelproduct2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.ctablelayoutpanelproduct2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.ctablelayoutpanelproduct2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.ctablelayoutpanelproduct2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.ctablelayoutpanelproduct2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ctablelayoutpanelproduct2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ctablelayoutpanelproduct2.Controls.Add(this.lblpdt2, 0, 0);
            this.ctablelayoutpanelproduct2.Controls.Add(this.lblmtm2, 5, 0);
            this.ctablelayoutpanelproduct2.Controls.Add(this.lblgainloss2, 4, 0);
            this.ctablelayoutpanelproduct2.Controls.Add(this.lblvalue2, 3, 0);
            this.ctablelayoutpanelproduct2.Controls.Add(this.lblbuysellavgprice2, 2, 0);
            this.ctablelayoutpanelproduct2.Controls.Add(this.lblqty2, 1, 0);
            this.ctablelayoutpanelproduct2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ctablelayoutpanelproduct2.Location = new System.Drawing.Point(3, 458);
            this.ctablelayoutpanelproduct2.Name = "ctablelayoutpanelproduct2";
            this.ctablelayoutpanelproduct2.RowCount = 1;
            this.ctablelayoutpanelproduct2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ctablelayoutpanelproduct2.Size = new System.Drawing.Size(528, 14);
            this.ctablelayoutpanelproduct2.TabIndex = 1;
            // 
            // lblpdt2
            // 
            this.lblpdt2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblpdt2.AutoSize = true;
            this.lblpdt2.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblpdt2.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblpdt2.Location = new System.Drawing.Point(1, 0);
            this.lblpdt2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblpdt2.Name = "lblpdt2";
            this.lblpdt2.Size = new System.Drawing.Size(40, 14);
            this.lblpdt2.TabIndex = 6;
            this.lblpdt2.Text = "Product : ";
            // 
            // lblmtm2
            // 
            this.lblmtm2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblmtm2.AutoSize = true;
            this.lblmtm2.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmtm2.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblmtm2.Location = new System.Drawing.Point(390, 0);
            this.lblmtm2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblmtm2.Name = "lblmtm2";
            this.lblmtm2.Size = new System.Drawing.Size(43, 14);
            this.lblmtm2.TabIndex = 5;
            this.lblmtm2.Text = "MTM : ";
            // 
            // lblgainloss2
            // 
            this.lblgainloss2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblgainloss2.AutoSize = true;
            this.lblgainloss2.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblgainloss2.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblgainloss2.Location = new System.Drawing.Point(300, 0);
            this.lblgainloss2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblgainloss2.Name = "lblgainloss2";
            this.lblgainloss2.Size = new System.Drawing.Size(40, 14);
            this.lblgainloss2.TabIndex = 4;
            this.lblgainloss2.Text = "G / L : ";
            // 
            // lblvalue2
            // 
            this.lblvalue2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblvalue2.AutoSize = true;
            this.lblvalue2.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblvalue2.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblvalue2.Location = new System.Drawing.Point(224, 0);
            this.lblvalue2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblvalue2.Name = "lblvalue2";
            this.lblvalue2.Size = new System.Drawing.Size(26, 14);
            this.lblvalue2.TabIndex = 3;
            this.lblvalue2.Text = "Val:";
            // 
            // lblbuysellavgprice2
            // 
            this.lblbuysellavgprice2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblbuysellavgprice2.AutoSize = true;
            this.lblbuysellavgprice2.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblbuysellavgprice2.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblbuysellavgprice2.Location = new System.Drawing.Point(103, 0);
            this.lblbuysellavgprice2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblbuysellavgprice2.Name = "lblbuysellavgprice2";
            this.lblbuysellavgprice2.Size = new System.Drawing.Size(63, 14);
            this.lblbuysellavgprice2.TabIndex = 1;
            this.lblbuysellavgprice2.Text = "BAP/SAP : ";
            // 
            // lblqty2
            // 
            this.lblqty2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblqty2.AutoSize = true;
            this.lblqty2.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblqty2.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblqty2.Location = new System.Drawing.Point(45, 0);
            this.lblqty2.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblqty2.Name = "lblqty2";
            this.lblqty2.Size = new System.Drawing.Size(34, 14);
            this.lblqty2.TabIndex = 0;
            this.lblqty2.Text = "Qty : ";
            // 
            // cTableLayoutPanel1
            // 
            this.cTableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.cTableLayoutPanel1.ColumnCount = 6;
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 44F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 121F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 91F));
            this.cTableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Controls.Add(this.lblproduct, 0, 0);
            this.cTableLayoutPanel1.Controls.Add(this.lblmtm, 5, 0);
            this.cTableLayoutPanel1.Controls.Add(this.lblgainloss, 4, 0);
            this.cTableLayoutPanel1.Controls.Add(this.lblnetvalue, 3, 0);
            this.cTableLayoutPanel1.Controls.Add(this.lblbuysellavgprice, 2, 0);
            this.cTableLayoutPanel1.Controls.Add(this.lblqty, 1, 0);
            this.cTableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cTableLayoutPanel1.Location = new System.Drawing.Point(3, 437);
            this.cTableLayoutPanel1.Name = "cTableLayoutPanel1";
            this.cTableLayoutPanel1.RowCount = 1;
            this.cTableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.cTableLayoutPanel1.Size = new System.Drawing.Size(528, 15);
            this.cTableLayoutPanel1.TabIndex = 0;
            // 
            // lblproduct
            // 
            this.lblproduct.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblproduct.AutoSize = true;
            this.lblproduct.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblproduct.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblproduct.Location = new System.Drawing.Point(2, 0);
            this.lblproduct.Margin = new System.Windows.Forms.Padding(2, 0, 0, 0);
            this.lblproduct.Name = "lblproduct";
            this.lblproduct.Size = new System.Drawing.Size(40, 15);
            this.lblproduct.TabIndex = 6;
            this.lblproduct.Text = "Product : ";
            // 
            // lblmtm
            // 
            this.lblmtm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblmtm.AutoSize = true;
            this.lblmtm.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblmtm.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblmtm.Location = new System.Drawing.Point(391, 0);
            this.lblmtm.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblmtm.Name = "lblmtm";
            this.lblmtm.Size = new System.Drawing.Size(43, 14);
            this.lblmtm.TabIndex = 5;
            this.lblmtm.Text = "MTM : ";
            // 
            // lblgainloss
            // 
            this.lblgainloss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblgainloss.AutoSize = true;
            this.lblgainloss.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblgainloss.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblgainloss.Location = new System.Drawing.Point(300, 0);
            this.lblgainloss.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblgainloss.Name = "lblgainloss";
            this.lblgainloss.Size = new System.Drawing.Size(40, 14);
            this.lblgainloss.TabIndex = 4;
            this.lblgainloss.Text = "G / L : ";
            // 
            // lblnetvalue
            // 
            this.lblnetvalue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblnetvalue.AutoSize = true;
            this.lblnetvalue.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblnetvalue.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblnetvalue.Location = new System.Drawing.Point(224, 0);
            this.lblnetvalue.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblnetvalue.Name = "lblnetvalue";
            this.lblnetvalue.Size = new System.Drawing.Size(26, 14);
            this.lblnetvalue.TabIndex = 3;
            this.lblnetvalue.Text = "Val:";
            // 
            // lblbuysellavgprice
            // 
            this.lblbuysellavgprice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblbuysellavgprice.AutoSize = true;
            this.lblbuysellavgprice.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblbuysellavgprice.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblbuysellavgprice.Location = new System.Drawing.Point(103, 0);
            this.lblbuysellavgprice.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblbuysellavgprice.Name = "lblbuysellavgprice";
            this.lblbuysellavgprice.Size = new System.Drawing.Size(69, 14);
            this.lblbuysellavgprice.TabIndex = 1;
            this.lblbuysellavgprice.Text = "BAP / SAP : ";
            // 
            // lblqty
            // 
            this.lblqty.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left)));
            this.lblqty.AutoSize = true;
            this.lblqty.Font = new System.Drawing.Font("Arial", 8.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblqty.ForeColor = System.Drawing.Color.SteelBlue;
            this.lblqty.Location = new System.Drawing.Point(45, 0);
            this.lblqty.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
            this.lblqty.Name = "lblqty";
            this.lblqty.Size = new System.Drawing.Size(34, 14);
            this.lblqty.TabIndex = 0;
            this.lblqty.Text = "Qty : ";
            // 
            // hidelinklabel
            // 
            this.hidelinklabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.hidelinklabel.AutoSize = true;
            this.hidelinklabel.Location = new System.Drawing.Point(500, 37);
            this.hidelinklabel.Name = "hidelinklabel";
            this.hidelinklabel.Size = new System.Drawing.Size(31, 14);
            this.hidelinklabel.TabIndex = 2;
            this.hidelinklabel.TabStop = true;
            this.hidelinklabel.Text = "More";
            this.hidelinklabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.hidelinklabel_LinkClicked);
            // 
            // FrmCTXSnapQuote
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(534, 475);
            this.Controls.Add(this._tblPanel);
            this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaximizeBox = false;
            this.Name = "FrmCTXSnapQuote";
            this._tblPanel.ResumeLayout(false);
            this._tblPanel.PerformLayout();
            this.ctablelayoutpanelproduct2.ResumeLayout(false);
            this.ctablelayoutpanelproduct2.PerformLayout();
            this.cTableLayoutPanel1.ResumeLayout(false);
            this.cTableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Second product line in outer row 5, shown only when a position update carries a second
        /// row.
        /// </summary>
        private CTableLayoutPanel ctablelayoutpanelproduct2;
        private Label lblpdt2;
        private Label lblmtm2;
        private Label lblgainloss2;
        private Label lblvalue2;
        private Label lblbuysellavgprice2;
        private Label lblqty2;
        /// <summary>
        /// First product line in outer row 4, filled from row 0 of each position update.
        /// </summary>
        private CTableLayoutPanel cTableLayoutPanel1;
        private Label lblproduct;
        private Label lblmtm;
        private Label lblgainloss;
        private Label lblnetvalue;
        private Label lblbuysellavgprice;
        private Label lblqty;
        /// <summary>
        /// Its text, "More" or "Less", holds the collapse state that Loaddata and
        /// hidelinklabel_LinkClicked read.
        /// </summary>
        private LinkLabel hidelinklabel;
        #endregion
    }
}
