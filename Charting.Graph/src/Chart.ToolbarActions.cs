/*
 * Toolbar, menu and keyboard handlers for the chart control. They pass user actions to the wrapped
 * _chart object (removing indicator series, comparing symbols, drawing and moving lines,
 * scrolling), open related windows and place orders. The toggles for RSI levels, previous close,
 * the top panel and the left bar each update a field and then call SaveSet. The internal Show
 * methods let other code replay saved state, and they act only when the TECHNICALINDICATORS
 * feature check passes. Orders are appended to a per-user daily file when LoginManager.IsOMSValid
 * is false; otherwise they go through TradeFactory at a tick-rounded price.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Charting.ChartData;
using Charting.Graph;
using Controls;
using Core;
using Data;
using Newtonsoft.Json;
using SDlg;
using STOCKCHARTXLib;
using Strings;
using Symbols;
using Timer = System.Windows.Forms.Timer;
// ReSharper disable InconsistentlySynchronizedField

namespace Charting.Graph
{
    public partial class Chart : UserControl
    {
        #region Private methods

        /// <summary>
        /// This method removes a particular indicator series at one go
        /// </summary>
        private void DeleteSeries()
        {
            // The text before the first dot of the selected object's name is treated as a symbol
            // name; a name with no dot is used whole. A base symbol stops the method before
            // anything is removed.
            var nameParts = _objectName.Split(new[] {'.'});
            var sn = nameParts[0];
            if (_chart.IsSymbolBase(sn))
            {
                ConfirmBox.Show("Base symbol cannot be removed...", ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            // Runs for every non-base name, indicator names included, before any series is
            // removed.
            _chart.RemoveSymbolCompare(sn);

            // The matched prefix picks the companion series to remove by fixed names. The removal
            // of _objectName itself after this chain still runs in every case, including when no
            // prefix matches.
            if (_objectName.StartsWith("Bollinger Bands"))
            {
                _chart.Control.RemoveSeries("Bollinger Bands Top");
                _chart.Control.RemoveSeries("Bollinger Bands");
                _chart.Control.RemoveSeries("Bollinger Bands Bottom");
            }
            else if (_objectName.StartsWith("Aroon"))
            {
                _chart.Control.RemoveSeries("Aroon");
                _chart.Control.RemoveSeries("Aroon Down");
            }
            else if (_objectName.StartsWith("Directional Movement System"))
            {
                _chart.Control.RemoveSeries("Directional Movement System DI+");
                _chart.Control.RemoveSeries("Directional Movement System");
                _chart.Control.RemoveSeries("Directional Movement System DI-");
            }
            else if (_objectName.StartsWith("Fractal Chaos Bands"))
            {
                _chart.Control.RemoveSeries("Fractal Chaos Bands High");
                _chart.Control.RemoveSeries("Fractal Chaos Bands");
            }
            else if (_objectName.StartsWith("High/Low Bands"))
            {
                _chart.Control.RemoveSeries("High/Low Bands");
                _chart.Control.RemoveSeries("High/Low Bands Top");
                _chart.Control.RemoveSeries("High/Low Bands Bottom");
            }
            else if (_objectName.StartsWith("Moving Average Envelope"))
            {
                _chart.Control.RemoveSeries("Moving Average Envelope Top");
                _chart.Control.RemoveSeries("Moving Average Envelope");
            }
            else if (_objectName.StartsWith("Ichimoku"))
            {
                _chart.Control.RemoveSeries("Ichimoku Kijun");
                _chart.Control.RemoveSeries("Ichimoku LeadingSpan_A");
                _chart.Control.RemoveSeries("Ichimoku LeadingSpan_B");
                _chart.Control.RemoveSeries("Ichimoku ChinkouSpan");
                _chart.Control.RemoveSeries("Ichimoku");
            }
            else if (_objectName.StartsWith("Super Trend"))
            {
                _chart.Control.RemoveSeries("Super Trend");
                _chart.Control.RemoveSeries("Super TrendLow");
            }
            else if (_objectName.StartsWith("MACD"))
            {
                _chart.Control.RemoveSeries("MACD Signal");
                _chart.Control.RemoveSeries("MACD");
            }
            else if (_objectName.StartsWith("Keltner Channel"))
            {
                _chart.Control.RemoveSeries("Keltner Channel Bottom");
                _chart.Control.RemoveSeries("Keltner Channel");
            }


            _chart.Control.RemoveSeries(_objectName);
            ChartUpdate();
        }

        private void tsbtnShowRSILevels_Click(object sender, EventArgs e)
        {
            // The chained assignment stores the button state in IsRsLevel as well. IsRsLevel is
            // set even if ShowRsLevel then skips drawing because the feature check fails.
            var rsiChk = IsRsLevel = tsbtnShowRSILevels.Checked;
            ShowRsLevel(rsiChk);
            SaveSet();
        }

        internal void ShowRsLevel(bool btnChk)
        {
            // Drawing and syncing the button both happen only inside the feature check, so a saved
            // value replayed through here leaves the button unchanged when the feature is refused.
            if (FeatureMaster.AcceptedSilent("TECHNICALINDICATORS"))
            {
                _chart.DrawRSI(Token, _name, IsSector, btnChk);
                tsbtnShowRSILevels.Checked = btnChk;
            }
        }

        /// <summary>
        /// Reads the button itself rather than IsRsLevel, so it reports what is actually shown.
        /// </summary>
        internal bool GetRSbtnChked()
        {
            return tsbtnShowRSILevels.Checked;
        }
 
        private void tsbtnSnapQuote_Click(object sender, EventArgs e)
        {
            ShowMbp();            
        }

        internal void ShowMbp()
        {
            if (FeatureMaster.Accepted("MBP"))
            {
                // Opens the snap quote window for this chart's Token, using the bounds stored for
                // that window name.
                WorkSpace.Manager.Create("FrmCTXSnapQuote", Token, WindowsBound.Get("FrmCTXSnapQuote"));
            }
        }

        private void tsmnuCompareIndices_Click(object sender, EventArgs e)
        {
            var indSym = SelectIndicesDialog.Show();
            // A null or empty result is treated as a cancelled dialog. Index comparisons pass
            // true, token 0 and the type "CM".
            if (String.IsNullOrEmpty(indSym)) return;
            _chart.SetSymbolCompare(true, 0, indSym, "CM", _selStyle);
        }

        private void tsmnuCompareSymbol_Click(object sender, EventArgs e)
        {
            var dlg = SymbolsSelectionDialog.Instance(true);
            // Each guard below ends the method without comparing: a cancelled dialog, an OPType
            // other than "XX", an empty ticker or a token of zero or less.
            if (dlg.ShowDialog() != DialogResult.OK) return;

            if (dlg.OPType != "XX") return;

            if (dlg.Ticker == "") return;

            var entToken = dlg.Token;
            if (entToken <= 0) return;
            var symType = UpdateSymType(entToken, dlg.ExType);
            _chart.SetSymbolCompare(false, dlg.Token, dlg.Ticker, symType, _selStyle);
        }

        private void tsmnuShowInfoWindow_Click(object sender, EventArgs e)
        {
            ShowInfoPanel();
        }

        internal void ShowInfoPanel()
        {
            // Sector charts are identified by _name; symbol charts look up their ticker from
            // Token.
            if (IsSector)
                _chart.ShowInfoWindow(ParentForm, _name);
            else
            {
                var tickerName = Symbols.Symbols.Ticker(Token);
                _chart.ShowInfoWindow(ParentForm, tickerName);
            }
        }

        private void tsmiObjectColor_Click(object sender, EventArgs e)
        {
            var dlg = new ColorDialog {AllowFullOpen = true};
            if (dlg.ShowDialog() != DialogResult.OK) return;
            // ColorTranslator.ToOle yields an OLE color integer, which is cast to uint for the
            // control. The color applies to the object picked by _objectType and _objectName.
            _chart.Control.set_ObjectColor(_objectType, _objectName, (uint)ColorTranslator.ToOle(dlg.Color));
            _chart.UpdateChart();
        }

        private void tsmiHLinePosition_Click(object sender, EventArgs e)
        {

            // Prefills the prompt with the line's current value in fixed-point form.
            var ht = _chart.Control.GetObjectEndValue(ObjectType.cOBJECT_HORZ_LINE, _objectName);

            var htstr = ht.ToString("F");

            if (_chart.InputBox("Enter Price", "Enter price :", ref htstr) == DialogResult.OK)
            {
                float value;
                // A failed parse leaves value at 0, so text that is not a number, zero and
                // negative prices all leave the line where it was.
                float.TryParse(htstr, out value);

                if (value <= 0) return;

                // Start and end are both set to the same price, which keeps the line horizontal.
                _chart.Control.SetObjectPosition(ObjectType.cOBJECT_HORZ_LINE, _objectName,
                    0, value,
                    0, value);
                _chart.UpdateChart();
            }
        }

        private void tsbtnHideShow_Click(object sender, EventArgs e)
        {
            // _isHide tracks whether the top panel of splitContainer1 is collapsed. Both the
            // collapse flag and the panel visibility are flipped together, and SaveSet persists
            // the new state.
            if (_isHide == false)
            {
                splitContainer1.Panel1Collapsed = true;
                splitContainer1.Panel1.Hide();
                _isHide = true;
            }
            else
            {
                splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel1.Show();
                _isHide = false;
            }
            SaveSet();
        }

        private void tsbtnShowPreClose_Click(object sender, EventArgs e)
        {
            // Follows the same pattern as the RSI toggle: field, draw, then persist.
            var pCloseChk = IsPCls = tsbtnShowPreClose.Checked;
            ShowPreClose(pCloseChk);
            SaveSet();
        }

        internal void ShowPreClose(bool btnChk)
        {
            if (FeatureMaster.AcceptedSilent("TECHNICALINDICATORS"))
            {
                _chart.DrawPreviousClose(Token, _name, IsSector, btnChk);
                tsbtnShowPreClose.Checked = btnChk;
            }
        }

        internal bool GetPClsBtnChk()
        {
            return tsbtnShowPreClose.Checked;
        }

        private void tsbtnFiboExpansion_Click(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disables itself first, so each enabling produces one tick. Clearing the selection
            // and drawing flags lets ProcessCmdKey handle shortcut keys again.
            timer1.Enabled = false;
            _chart.IsSelIndicator = false;
            _chart.IsUserDrawing = false;
        }

        public void ActivateToolbarMenu(bool enable)
        {
            // The chained assignment enables or disables all five toolbar areas at once. On
            // enable, focus goes back to the symbol list only if it is visible and has items.
            tspnlBottom.Enabled = tblSymbol.Enabled = tspnlRight.Enabled = tspnlLeft.Enabled = tspnlTop.Enabled = enable;
            if (!enable) return;
            if (clbSymbols.Visible && clbSymbols.Items.Count > 0) clbSymbols.Focus();
        }

        private void tsbtnHL_Click(object sender, EventArgs e)
        {
            _chart.DrawHorizontalLine();
        }

        private void tsbtnVL_Click(object sender, EventArgs e)
        {
            _chart.DrawVerticalLine();
        }

        private void tsbtnSignals_Click(object sender, EventArgs e)
        {
            SelectSignal();
        }

        internal void SelectSignal()
        {
            // One signal form is kept in _frmSigMenuForm. It is created and shown, owned by
            // ParentForm, only on the first call; later calls just reposition and activate it.
            if (_frmSigMenuForm == null)
            {
                _frmSigMenuForm = new FrmSigMenuItems(this) {Chart = _chart};
                _frmSigMenuForm.Show(ParentForm);
            }
            if (ParentForm != null)
            {
                // Centers horizontally over the parent. For example, a parent at X 100 with width
                // 800 and a form width of 300 gives 100 + 400 - 150 = 350. Y is half the height
                // difference and does not include the parent's Y.
                var pnt = new Point(ParentForm.Bounds.X + ((ParentForm.Width / 2) - (_frmSigMenuForm.Width / 2)),
                    (ParentForm.Height / 2) - (_frmSigMenuForm.Height / 2));
                _frmSigMenuForm.Location = pnt;
            }
            _frmSigMenuForm.Activate();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Keys go to the base handler while a text box has focus, while drawing, a dialog,
            // indicator selection or text entry is active, or while data loads; shortcuts fire
            // only when none of these applies.
            if (tscIndicators.Focused || txtBaseSymbol.Focused || _chart.IsUserDrawing || _chart.IsDialogShown || _chart.IsSelIndicator || _isUserTextAdd) return base.ProcessCmdKey(ref msg, keyData);
            if (_chartLoading || _chart.DataLoading) return base.ProcessCmdKey(ref msg, keyData);
            switch (keyData)
            {
                case Keys.I:
                    // Letter keys pass fixed interval strings to ChartTypeChange. Returning true
                    // marks the key handled so it goes no further.
                    ChartTypeChange("5");
                    return true;
                case Keys.D:
                    ChartTypeChange("D");
                    return true;
                case Keys.W:
                    ChartTypeChange("W");
                    return true;
                case Keys.M:
                    ChartTypeChange("M");
                    return true;
                case Keys.None:
                    OnPopout(null, null);
                    return true;
                case Keys.Left:
                    // Left moves back one record unless the first visible record is already 1 or
                    // less. Right moves forward one record unless the last visible record has
                    // reached RecordCount.
                    if (_chart.Control.FirstVisibleRecord <= 1) return true;
                    _chart.Control.ScrollRight(-1);
                    ChartUpdate();
                    return true;
                case Keys.Right:
                    if (_chart.Control.LastVisibleRecord >= _chart.Control.RecordCount) return true;
                    _chart.Control.ScrollRight(1);
                    ChartUpdate();
                    return true;
                case Keys.Home:
                    // Home scrolls forward by the gap to the last record: RecordCount 500 with
                    // LastVisibleRecord 420 gives ScrollRight(80).
                    if (_chart.Control.LastVisibleRecord >= _chart.Control.RecordCount) return true;
                    _chart.Control.ScrollRight(_chart.Control.RecordCount - _chart.Control.LastVisibleRecord);
                    ChartUpdate();
                    return true;
                case Keys.End:
                    if (_chart.Control.FirstVisibleRecord <= 1) return true;
                    // End scrolls back so record 1 is first: FirstVisibleRecord 50 gives
                    // ScrollRight(-49).
                    _chart.Control.ScrollRight(1 - _chart.Control.FirstVisibleRecord);
                    ChartUpdate();
                    return true;
                case Keys.Space:
                    OnZoomReset(null, null);
                    return true;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        private void tsbtnDwldHis_Click(object sender, EventArgs e)
        {
            DwldHistory();
        }

        internal void DwldHistory()
        {
            // Answering No cancels. Sector charts resolve their market through SIMap from _name;
            // symbol charts resolve it from Token. The result is kept in _mid.
            if (MessageBox.Show("Are you sure you want to download the full history of  " + (IsSector ? _name : Symbols.Symbols.Ticker(Token)) + "?", Strings.Strings.Get("APPTITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            if (!IsSector)
            {
                _mid = Symbols.Symbols.MarketID(Token);
                DwdHistbySymbol.ProcessSymbol(_mid, Token);
            }
            else
            {
                _mid = SIMap.IndexMarketID(_name);
                DwdHistbySymbol.ProcessSymbol(_mid, _name);
            }
        }

        private void tsbtnClearAll_Click(object sender, EventArgs e)
        {
            // Clears all drawn objects from the chart, then redraws it.
            _chart.Control.ClearDrawings();
            _chart.UpdateChart();
        }

        private void tsbtnApplyCA_Click(object sender, EventArgs e)
        {
            ApplyCa();
        }

        internal void ApplyCa()
        {
            if (MessageBox.Show("Are you sure you want to Apply CA to Intraday History data of " + (IsSector ? _name : Symbols.Symbols.Ticker(Token)) + "?", Strings.Strings.Get("APPTITLE"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No) return;

            // For sector charts, nothing happens after the confirmation.
            if (!IsSector)
            {
                // The UI is locked before the background download starts. It is unlocked in the
                // continuation, which runs whether the task ends normally or faults. A fault is
                // logged there.
                AnimationLoading(true);
                ActivateToolbarMenu(false);
                try
                {
                    var result = System.Threading.Tasks.Task.Factory.StartNew(() =>
                    {
                        IntrdayCAApply.Instance.IntradayDownload(Token);
                    }).ContinueWith(task =>
                    {
                        if (task.IsFaulted) AppLogs.Logs.Instance.Error(task.Exception);
                        // change ui
                        this.BeginInvoke((MethodInvoker)delegate
                        {
                            AnimationLoading(false);
                            ActivateToolbarMenu(true);
                            if (!task.IsFaulted) ChartTypeChange("5");
                        });
                    });
                }
                catch (AggregateException aggEx)
                {
                    AppLogs.Logs.Instance.Error(aggEx);
                }
            }
        }    

        private void txtEditInterval_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace (char 8) and Enter. Every other key is marked handled
            // so it is not typed.
            e.Handled = !char.IsNumber(e.KeyChar) && e.KeyChar != (char)8 && e.KeyChar != '\r';
            if (e.KeyChar != '\r') return;

            int value;
            // On Enter, a failed parse gives 0. That and anything above 240 is rejected and the
            // box is cleared. "015" passes as 15, so ChartTypeChange receives "15" after the
            // template is saved.
            int.TryParse(txtEditInterval.Text, out value);
            if (value <= 0 || value > 240)
            {
                MessageBox.Show(this, "Input should be between 1 and 240", Strings.Strings.Get("APPTITLE"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                txtEditInterval.Text = "";
                return;
            }
            _chart.SaveTemplate(false);
            ChartTypeChange(value.ToString());
        }

        private void tsbtnBuyOrder_Click(object sender, EventArgs e)
        {
            // Records this chart's Token as the last selected token before the order window opens.
            LoginManager.LastTokenSelected = Token;
            TradeFactory.BuyOrder(Token);
        }

        private void tsbtnSellOrder_Click(object sender, EventArgs e)
        {
            LoginManager.LastTokenSelected = Token;
            TradeFactory.SellOrder(Token);
        }

        private void tsbtnHideLeftBar_Click(object sender, EventArgs e)
        {
            // Flips the left toolbar's visibility, and _isleftpnl mirrors the new value before it
            // is saved.
            _isleftpnl = tspnlLeft.Visible = !tspnlLeft.Visible;
            SaveSet();
        }

        private void tsbtnRightClickMenu_Click(object sender, EventArgs e)
        {
            // The context menu reads the static selectedToken, so it is set to this chart's Token
            // before the menu opens at the cursor.
            CMenuSym.selectedToken = Token;
            _ctxRightClickMenuStrip.Show(MousePosition);
        }

        internal void OnBuyOrder()
        {
            var currPrice = _chart.GetCurrentRecordClose();
            if (!LoginManager.IsOMSValid)
            {
                string usrname = LoginManager.UserName;
                string filePath = LoginManager.AllUsersPath + @"\" + usrname;
                string filename = filePath + @"\Orders\" + usrname + "_Orders_" + LoginManager.CurrentDate.ToString("yyyyMMdd") + ".txt";

                if (!Directory.Exists(filePath + @"\Orders")) Directory.CreateDirectory(filePath + @"\Orders");
                var symOpType = Symbols.Symbols.Series(Token);

                var seg = Symbols.Symbols.GetSegmentName(Token);
                if (currPrice < 0)
                    currPrice = 0;
                // Segment "C" prices get four decimals, others two. The # placeholders drop a
                // leading zero, so 0.5 becomes ".5000" or ".50", while 12.5 becomes "12.5000".
                var finalPrice = currPrice.ToString(seg == "C" ? "####.0000" : "#####.00");


                var symExCahnge = Symbols.Symbols.MarketName(Token);


                // Nothing is written for sector charts or for a price that was zero or negative
                // (already clamped to 0). Series "XX" uses the symbol's Name; any other series
                // uses its Ticker.
                if (IsSector || currPrice <= 0) return;
                var symName = symOpType == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
                // Offline order line: time, side, exchange, name, price, quantity 1. Each line
                // ends with a newline, so lines appended on the same day stay separate.
                string strBuyOrder = DateTime.Now.ToString("yyyyMMdd hh:mm:ss tt") + ",Buy," + symExCahnge + "," + symName + "," + finalPrice + ",1";

                if (ConfirmBox.Show(
                        "You have placed an order to buy 1 share of " + symName + " @ " + finalPrice,
                        ConfirmBox.Buttons.OKCancel, ConfirmBox.Icons.Info) != DialogResult.OK) return;
                // The file is opened in append mode, so every confirmed order of the day adds a
                // line; cancelling the confirmation writes nothing.
                using (var writer = new StreamWriter(filename, true))
                    writer.WriteLine(strBuyOrder);
            }
            else
            {
                // With a valid OMS login, the close is rounded up to the symbol's tick size and
                // handed to TradeFactory instead of being written to a file.
                var tickSize = Symbols.Symbols.Ticksize(Token);
                var roundPrice = RoundToTickSizeUp(currPrice, tickSize);
                TradeFactory.ChartBuyOrder(Token, roundPrice);
            }
        }

        private static double RoundToTickSizeUp(double price, double tickSize)
        {
            // Rounds up to the next tick multiple. A price already on a tick is kept: 100.00 with
            // tick 0.05 gives 100.00, and 100.02 gives 100.05. A zero tick size makes the
            // remainder NaN, so the result is NaN.
            if (tickSize != 0 && (decimal)price % (decimal)tickSize == 0m) return price;
            // The on-tick test uses decimal because double remainders drift. 0.3 % 0.1 as double
            // is about 0.09999999999999998, so this line alone would turn 0.3 into about 0.4.
            // Decimal gives exactly 0, and the check above returns 0.3 unchanged.
            return price + (tickSize - price % tickSize);
        }

        internal void OnSellOrder()
        {
            // Mirrors OnBuyOrder with the Sell side, the same file and confirmation flow, and
            // TradeFactory.ChartSellOrder on the online path.
            var currPrice = _chart.GetCurrentRecordClose();
            if (!LoginManager.IsOMSValid)
            {
                string usrname = LoginManager.UserName;
                string filePath = LoginManager.AllUsersPath + @"\" + usrname;
                string filename = filePath + @"\Orders\" + usrname + "_Orders_" + LoginManager.CurrentDate.ToString("yyyyMMdd") + ".txt";

                if (!Directory.Exists(filePath + @"\Orders")) Directory.CreateDirectory(filePath + @"\Orders");
                var symOpType = Symbols.Symbols.Series(Token);

                var symExCahnge = Symbols.Symbols.MarketName(Token);
                var seg = Symbols.Symbols.GetSegmentName(Token);
                if (currPrice < 0)
                    currPrice = 0;
                // Non-"C" segments use "####.00" here, so 0.5 becomes ".50" and 12.5 becomes
                // "12.50".
                var finalPrice = currPrice.ToString(seg == "C" ? "####.0000" : "####.00");

                if (IsSector || currPrice <= 0) return;
                var symName = symOpType == "XX" ? Symbols.Symbols.Name(Token) : Symbols.Symbols.Ticker(Token);
                string strSellOrder = DateTime.Now.ToString("yyyyMMdd hh:mm:ss tt") + ",Sell," + symExCahnge + "," + symName + "," + finalPrice + ",1";

                if (
                    ConfirmBox.Show("You have placed an order to sell 1 share of " + symName + " @ " + finalPrice,
                        ConfirmBox.Buttons.OKCancel, ConfirmBox.Icons.Info) != DialogResult.OK) return;
                // Appends only after the user confirms, so that day's buy and sell lines share one
                // file.
                using (var writer = new StreamWriter(filename, true))
                    writer.WriteLine(strSellOrder);
            }
            else
            {
                var tickSize = Symbols.Symbols.Ticksize(Token);
                var roundPrice = RoundToTickSizeUp(currPrice, tickSize);
                TradeFactory.ChartSellOrder(Token, roundPrice);
            }

        }
        #endregion

        private void tsbtnSaveImg_Click(object sender, EventArgs e)
        {
            // Delegates to SaveAsImage, which is not in this file.
            SaveAsImage();
        }
    }
}
