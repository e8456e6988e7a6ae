/*
 * Sets up and drives the chart user control: restores the saved interval and aggregation choice,
 * applies default look, and fills the indicator list and the symbol autocomplete. It also handles
 * toolbar and menu clicks for indicators, line drawings and chart styles. `DoInitIntra` and
 * `DoInitIntraIndex` switch the base symbol: each sets `_name`, `Token`, `_scripType` and the
 * sector state, then hands them to `_chart.SetSymbolCompare`. Line-study drawing records
 * `_objectName`, which the extend-left/right handlers read later. Menu and button captions come
 * from `Strings.Strings` keys.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AppLogs;
using Core;
using Core.Table;
using STOCKCHARTXLib;
using Strings;
using Symbols;
using TQData;
using Data;
using AxSTOCKCHARTXLib;

#endregion

namespace Charting.Graph
{
    public partial class Chart : UserControl
    {
        /// <summary>
        /// The preference text is a list of booleans split on comma or tab. Each position stands
        /// for one choice: 0–5 are intraday intervals, 6–8 are day, week and month, and 9–10 set
        /// the aggregation mode. Nothing changes if the setting is missing or empty.
        /// </summary>
        private void LoadChartPreferences()
        {
            try
            {
                string chartprefstr = Store.Get("ChartPreferences");
                if (!string.IsNullOrEmpty(chartprefstr))
                {
                    string[] lines = chartprefstr.Split(new[] { ",", "\t" }, System.StringSplitOptions.None);
                    // The 5-minute button is unchecked first, so it stays on only if the stored
                    // text selects position 1.
                    tsbtn5Min.Checked = false;
                    for (int ci = 0; ci < lines.Length; ci++)
                    {
                        bool b;
                        // Anything that is not "True"/"False" parses as false and that position is
                        // skipped. Because every true position runs its case in order, a later
                        // true interval overwrites the chart fields set by an earlier one.
                        bool.TryParse(lines[ci], out b);

                        if (!b)
                            continue;

                        switch (ci)
                        {
                            // Intraday cases set `TimeFactor` to the interval times 60 (1 → 60, 5
                            // → 300, … 60 → 3600), a history-days count that grows with the
                            // interval (2, 2, 10, 10, 20, 20), and `_selInterval` to the minute
                            // count as text.
                            case 0:
                                _chart.IntraHistoryDays = 2;
                                _chart.TimeFactor = 60;
                                _chart.ChartType = ChartingType.Intra;
                                tsbtn1Min.Checked = true;
                                _selInterval = "1";
                                break;
                            case 1:
                                _chart.IntraHistoryDays = 2;
                                _chart.TimeFactor = 300;
                                _chart.ChartType = ChartingType.Intra;
                                tsbtn5Min.Checked = true;
                                _selInterval = "5";
                                break;
                            case 2:
                                _chart.IntraHistoryDays = 10;
                                _chart.TimeFactor = 600;
                                _chart.ChartType = ChartingType.Intra;
                                tsbtn10Min.Checked = true;
                                _selInterval = "10";
                                break;
                            case 3:
                                _chart.IntraHistoryDays = 10;
                                _chart.TimeFactor = 900;
                                _chart.ChartType = ChartingType.Intra;
                                _selInterval = "15";
                                tsbtn15Min.Checked = true;
                                break;
                            case 4:
                                _chart.IntraHistoryDays = 20;
                                _chart.TimeFactor = 1800;
                                _chart.ChartType = ChartingType.Intra;
                                _selInterval = "30";
                                tsbtn30Min.Checked = true;
                                break;
                            case 5:
                                _chart.IntraHistoryDays = 20;
                                _chart.TimeFactor = 3600;
                                _chart.ChartType = ChartingType.Intra;
                                _selInterval = "60";
                                tsbtn60Min.Checked = true;
                                break;
                            // History cases reset `HistoryPeriod` to 0 and set `TimeFactorEod` to
                            // 1, 7 or 30 for day, week or month. `_selInterval` becomes "D", "W"
                            // or "M".
                            case 6:
                                _chart.HistoryPeriod = 0;
                                _chart.TimeFactorEod = 1;
                                _chart.IsHistory = true;
                                _chart.ChartType = ChartingType.History;
                                _selInterval = "D";
                                tsbtnDayChart.Checked = true;
                                break;
                            case 7:
                                _chart.HistoryPeriod = 0;
                                _chart.TimeFactorEod = 7;
                                _chart.IsHistory = true;
                                _chart.ChartType = ChartingType.History;
                                _selInterval = "W";
                                tsbtnWeekChart.Checked = true;
                                break;
                            case 8:
                                _chart.HistoryPeriod = 0;
                                _chart.TimeFactorEod = 30;
                                _chart.IsHistory = true;
                                _chart.ChartType = ChartingType.History;
                                _selInterval = "M";
                                tsbtnMonthChart.Checked = true;
                                break;
                            // Positions 9 and 10 only matter when true. If both are true, position
                            // 10 wins and aggregation from start ends up on.
                            case 9:
                                IsAggreagteFromStart = false;
                                break;
                            case 10:
                                IsAggreagteFromStart = true;
                                break;
                        }
                    }

                    // Records the chart type that results from the loop; it is not updated if the
                    // setting was empty or an exception was thrown.
                    _oldtype = _chart.ChartType;
                }
            }
            catch(System.Exception ex)
            {
                Logs.Write(ex);
            }
        }
        /// <summary>
        /// Gives the chart control its fixed default colours, grid and title options. It clears the
        /// record counters and caps the display at 130 records. `ThemeChanged(null)` runs after the
        /// fixed colours, so whatever it sets is applied last.
        /// </summary>
        private void InitChart()
        {
            _chart.Control.ThreeDStyle = false;
            _chart.Control.UpColor = Color.LimeGreen;
            _chart.Control.DownColor = Color.FromArgb(255, 80, 80);
            _chart.Control.CandleDownOutlineColor = Color.FromArgb(255, 80, 80);
            _chart.Control.CandleUpOutlineColor = Color.LimeGreen;

            _chart.Control.DisplayTitles = true;
            _chart.Control.DisplayTitleBorder = false;
            _chart.Control.HorizontalSeparators = true;
            _chart.Control.XGrid = true;
            _chart.Control.YGrid = true;
            _chart.Control.RightDrawingSpacePixels = 60;
            _chart.Control.VisibleRecordCount = 0;
            _chart.Control.RecordCount = 0;
            _chart.Control.FirstVisibleRecord = 1;
            _chart.Control.LastVisibleRecord = 0;
            _chart.Control.MaxDisplayRecords = 130;
            _chart.Control.PanelMargin(1, 20);

            ThemeChanged(null);
            SetPriceStyleLableName(0);

            lblRemainSecs.Text = "";
        }
        /// <summary>
        /// `_indicatorList` is replaced with an empty list first. If the combo box is missing, or
        /// anything throws, `GetIndicatorsList` then returns an empty list rather than the previous
        /// one.
        /// </summary>
        private void LoadIndicators()
        {
            try
            {
                _indicatorList = new List<IndItem>();
                List<IndItem> Indicator = _chart.GetIndicatorsList();
                ComboBox cb = tscIndicators.ComboBox;
                if (cb == null)
                    return;

                // The combo box is bound to the list in the order `_chart` returned it.
                // `_indicatorList` is then replaced by a separately sorted copy, so the two can
                // differ in order.
                cb.DataSource = Indicator;
                _indicatorList = Indicator;
                _indicatorList = _indicatorList.OrderBy(o => o.IndName).ToList();
                cb.DisplayMember = "IndName";
                // Setting index 0 throws when the list is empty; the catch below swallows that
                // along with any other error.
                cb.SelectedIndex = 0;
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Returns the name-sorted indicator list built by `LoadIndicators`, or an empty list if it
        /// failed before that point.
        /// </summary>
        internal List<IndItem> GetIndicatorsList()
        {
            return _indicatorList;
        }

        /// <summary>
        /// Builds the autocomplete list for the symbol box. Only tickers whose series is EQ, BE or
        /// BZ, or whose instrument is a stock, index, currency or commodity future, are taken from
        /// the master list. Duplicates are skipped. Index names from `SIMap` are then added and the
        /// whole list is sorted before being appended to the text box's custom source.
        /// </summary>
        private void AutoFillSymbols()
        {
            Dictionary<string, int> tickerTokenList = Symbols.Symbols.AllScripsMasterTickerTokenList;
            foreach (string ticker in tickerTokenList.Keys)
            {
                string series = Symbols.Symbols.Series(tickerTokenList[ticker]);
                string instType = Symbols.Symbols.GetInstrumentName(tickerTokenList[ticker]);

                if (series == "EQ" || series == "BE" || instType == "FUTSTK" || instType == "FUTIDX" ||
                    instType == "FUTCUR" || instType == "FUTCOM" || series == "BZ")
                    if (!_allSymList.ContainsKey(ticker))
                        _allSymList.Add(ticker, tickerTokenList[ticker]);
            }


            // If no ticker passed the filter, the method returns here, so index names are not
            // added either.
            if (_allSymList == null || _allSymList.Count == 0)
                return;

            var list = new List<string>();
            foreach (var sym in _allSymList.Keys)
                list.Add(sym);

            string[] idx = SIMap.Indices();
            list.AddRange(idx);
            list.Sort();

            txtBaseSymbol.AutoCompleteCustomSource.AddRange(list.ToArray());
        }

        #region Event Binding

        /// <summary>
        /// Selecting all text on focus lets a new symbol be typed over the old one.
        /// </summary>
        private void txtBaseSymbol_GotFocus(object sender, System.EventArgs e)
        {
            txtBaseSymbol.SelectAll();
        }
        /// <summary>
        /// Puts a "-" placeholder in the symbol box; any exception from setting the text is
        /// ignored.
        /// </summary>
        private void SetSymText()
        {
            try
            {
                txtBaseSymbol.Text = "-";
            }
            catch (System.Exception)
            { }

        }
        /// <summary>
        /// Enter in the indicator combo applies the selected indicator, the same as clicking the
        /// apply button.
        /// </summary>
        private void tscIndicators_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                tsbtnInd_Click(null, null);
        }
        private void tsbtnInd_Click(object sender, System.EventArgs e)
        {
            if (tscIndicators.ComboBox == null)
                return;

            var item = tscIndicators.ComboBox.SelectedItem as IndItem;
            if (item == null)
                return;

            AddIndicator(item.IndName, item.IndIndex);
        }

        /// <summary>
        /// A symbol must be loaded (`_name` set), or a warning is shown and nothing is added.
        /// Indicators whose name starts with "Volume" are silently ignored when the chart shows a
        /// sector.
        /// </summary>
        internal void AddIndicator(string indname, int indidx)
        {
            if (string.IsNullOrEmpty(_name))
            {
                ConfirmBox.Show("Please load the symbol to apply the indicators...", ConfirmBox.Buttons.OK,
                    ConfirmBox.Icons.Warning);
                return;
            }

            if (indname.StartsWith("Volume") && IsSector)
                return;


            _chart.IsIndApplyClick = true;
            _chart.AddIndicator(indname, indidx);
            // Adding an indicator clears the default template name.
            _defaultTemplate = "";

            // Restores saved line widths. If more than one saved key contains the indicator name,
            // every key starting with that name gets its width. Otherwise only the exact key is
            // used.
            if (_seriesWidth.Count > 0 && _seriesWidth.ContainsKey(indname))
            {
                if (_seriesWidth.Count(kv => kv.Key.Contains(indname)) > 1)
                {
                    foreach (var kv in _seriesWidth)
                    {
                        if (kv.Key.StartsWith(indname))
                        {
                            _chart.Control.set_SeriesWeight(kv.Key, kv.Value);
                        }
                    }
                }
                else
                {
                    _chart.Control.set_SeriesWeight(indname, _seriesWidth[indname]);
                }
            }

        }

        private void OnTrendLine_Click(object sender, System.EventArgs e)
        {
            DrawTrendLine();
        }
        /// <summary>
        /// Turns off crosshairs and enters user-drawing mode with the timer running. The new trend
        /// line is named with the current date-time text.
        /// </summary>
        internal void DrawTrendLine()
        {
            _chart.Control.CrossHairs = false;
            _chart.IsUserDrawing = true;
            timer1.Enabled = true;
            _chart.Control.AddUserTrendLine(System.DateTime.Now.ToString());
            _chart.Control.LineColor = Core.Table.TableDefaults.ItemsColor;
        }

        private void OnExtendTrendLineFwd_Click(object sender, System.EventArgs e)
        {
            // `StudiesDraw` names each study with its numeric type, so these names mean the last
            // object drawn was one of those study types. Extension is skipped for them. Other
            // names, such as time-named trend lines or "2", are extended.
            if(!new string[] {"1","3", "4", "5","6","7","8","9","10" }.Contains(_objectName))
                ExtendTrendLineRight();
        }
        private void ExtendTrendLineRight()
        {
            _chart.Control.set_ExtendTrendLineRight(_objectName, true);
            _chart.UpdateChart();
        }
        private void OnExtendTrendLineBwd_Click(object sender, System.EventArgs e)
        {
            if (!new string[] { "1", "3", "4", "5", "6", "7", "8", "9", "10" }.Contains(_objectName))
                ExtendTrendLineLeft();
        }
        private void ExtendTrendLineLeft()
        {
            _chart.Control.set_ExtendTrendLineLeft(_objectName, true);
            _chart.UpdateChart();
        }

        private void OnStudy_Click(object sender, System.EventArgs e)
        {
            var ts = sender as ToolStripItem;
            if (ts == null)
                return;

            // The menu item's `Tag` must hold an integer; `int.Parse` throws otherwise.
            int stype = int.Parse("" + ts.Tag);
            StudiesDraw(stype);
        }

        /// <summary>
        /// The object name is the study type as text, e.g. type 5 gives "5". This is what the
        /// extend handlers compare against.
        /// </summary>
        internal void StudiesDraw(int stype)
        {
            _chart.Control.CrossHairs = false;
            _chart.IsUserDrawing = true;
            timer1.Enabled = true;
            _objectName = "" + stype;
            _chart.Control.DrawLineStudy((StudyType)stype, _objectName);
            _chart.Control.LineColor = Core.Table.TableDefaults.ItemsColor;
        }

        private void OnChartingStyle_Click(object sender, System.EventArgs e)
        {
            var ts = sender as ToolStripItem;
            if (ts == null)
                return;

            // The style number from the `Tag` is also stored in `_cstyle` before the style is
            // applied.
            _cstyle = int.Parse("" + ts.Tag);
            ChartStyleChange(_cstyle);
        }


        /// <summary>
        /// Point-and-figure uses price style 1, Renko 2 and standard 0.
        /// </summary>
        private void OnPricePointFig_Click(object sender, System.EventArgs e)
        {
            SetPriceStyle(1);

        }

        private void OnRenko_Click(object sender, System.EventArgs e)
        {
            SetPriceStyle(2);
        }

        private void OnStandard_Click(object sender, System.EventArgs e)
        {
            SetPriceStyle(0);
        }

        internal void ChartStyleChange(int cstyle)
        {
            _selStyle = (ChartingStyle)cstyle;
            _chart.ChangeStyle(_selStyle);
        }
        /// <summary>
        /// The base symbol cannot change while more than one symbol is compared. A cancelled dialog
        /// or a token of 0 or less leaves the chart unchanged.
        /// </summary>
        private void OnSelectSymbol_Click(object sender, System.EventArgs e)
        {
            if (_chart.CompareCount > 1)
            {
                ConfirmBox.Show("Cannot change the base symbol while in compare mode...", ConfirmBox.Buttons.OK,
                    ConfirmBox.Icons.Warning);
                return;
            }
            var d = SDlg.SymbolsSelectionDialog.Instance(true);
            if (d.ShowDialog() != DialogResult.OK)
                return;


            int tok = d.Token;
            if (tok <= 0)
                return;


            _scripType = UpdateSymType(tok, d.ExType);
            DoInitIntra(tok, d.Ticker, d.TickerName);
        }

        /// <summary>
        /// Changes are refused while chart data is loading. The old symbol is removed from the
        /// comparison by `Token` when `_idxNo` is 0, and by name otherwise.
        /// </summary>
        public void DoInitIntra(int tk, string tkr, string name)
        {
            _isDefaultTemplateLoaded = false;

            if (_chartLoading || _chart.DataLoading)
            {
                ConfirmBox.Show(
                    "Cannot change the symbol in chart to " + tkr + " while loading " + _name +
                    " data...\r\n\r\nPlease Drag Drop the desired symbol to chart if required...",
                    ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }

            if (_idxNo == 0)
                _chart.RemoveSymbolCompare(Token);
            else
                _chart.RemoveSymbolCompare(_name);

            // Sectors and tickers with a known series keep the ticker text. A token whose series
            // is "XX" shows `DisplayName` instead.
            _name = IsSector ? tkr : Symbols.Symbols.Series(tk) != "XX" ? tkr : Symbols.Symbols.DisplayName(tk);
            Token = tk;
            // Index position and sector status are recomputed only for entitlements above gold;
            // otherwise `IsSector` keeps its previous value.
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                _idxNo = Index.IndexPosition(_name);
                IsSector = _idxNo != 0;
            }

            SetSymText();

            // Script type: "CM" for sectors, "OP" when the token has an option type, otherwise
            // derived from the exchange type by `UpdateSymType`.
            if (!IsSector)
            {
                if (Symbols.Symbols.OPType(tk) != "XX")
                    _scripType = "OP";
                else
                {
                    string exType = Symbols.Symbols.ExType(tk);
                    _scripType = UpdateSymType(tk, exType);
                }
            }
            else
                _scripType = "CM";

            // Keeps the current visible count as the display limit when it is above 25; otherwise
            // resets to 130.
            _chart.Control.MaxDisplayRecords = _chart.Control.VisibleRecordCount > 25 ? _chart.Control.VisibleRecordCount : 130;

            // Intraday intervals get an "M" suffix (e.g. "5" shows as "5M"), while "D", "W" and
            // "M" are shown as they are.
            if (_chart.ChartType == ChartingType.Intra)
                SetText(_selInterval + "M");
            else
                SetText(_selInterval);
            _chart.SetSymbolCompare(IsSector, Token, _name, _scripType, _selStyle);
        }

        /// <summary>
        /// Index variant of `DoInitIntra`. The script type is always "CM". The old name is removed
        /// from trades and from the comparison only for entitlements above gold. The display limit
        /// keeps any positive visible count instead of requiring more than 25.
        /// </summary>
        public void DoInitIntraIndex(int tk, string tkr, string name)
        {
            _isDefaultTemplateLoaded = false;

            if (_chartLoading || _chart.DataLoading)
            {
                ConfirmBox.Show(
                    "Cannot change the symbol in chart to " + tkr + " while loading " + _name +
                    " data...\r\n\r\nPlease Drag Drop the desired symbol to chart if required...",
                    ConfirmBox.Buttons.OK, ConfirmBox.Icons.Warning);
                return;
            }
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                TQData.Trades.RemoveToken(_name);
                _chart.RemoveSymbolCompare(_name);
            }

            _name = tkr;
            Token = tk;
            _scripType = "CM";
            if (LoginManager.Entitlement > FeatureMaster.UserGold)
            {
                _idxNo = Index.IndexPosition(_name);
                IsSector = _idxNo != 0;
            }
            SetSymText();


            _chart.Control.MaxDisplayRecords = _chart.Control.VisibleRecordCount > 0 ? _chart.Control.VisibleRecordCount : 130;

            if (_chart.ChartType == ChartingType.Intra)
                SetText(_selInterval + "M");
            else
                SetText(_selInterval);
            _chart.SetSymbolCompare(IsSector, Token, _name, _scripType, _selStyle);
        }
        /// <summary>
        /// "C" exchange type gives "CM". Otherwise the F&amp;O month number is used, capped at 12.
        /// For example, month 3 gives "F3", while 12 or more gives "F12".
        /// </summary>
        private static string UpdateSymType(int tok, string exType)
        {
            string type;
            if (exType == "C")
                type = "CM";
            else
            {
                int foMonth = Symbols.Symbols.FOMonth(tok);
                type = foMonth < 12 ? "" + 'F' + foMonth : "F12";
            }
            return type;
        }
        #endregion

        #region Initialize Text

        /// <summary>
        /// Sets captions for menus and toolbar buttons from `Strings.Strings` keys. Several menu
        /// items and their matching toolbar buttons share one assignment so they show the same
        /// text. A few captions are fixed English text. The template and price-style labels are
        /// cleared before their tooltips are attached.
        /// </summary>
        private void InitText()
        {
            tsmiFile.Text = Strings.Strings.Get("FILE");
            tsmiChartType.Text = Strings.Strings.Get("TYPE");
            tsmiView.Text = Strings.Strings.Get("VIEW");
            tsmiStudiesMain.Text = Strings.Strings.Get("LineStudies");
            tsmiToolsMain.Text = Strings.Strings.Get("er_options");



            tsmiPrint.Text = Strings.Strings.Get("er_print");
            tsmiExit.Text = Strings.Strings.Get("er_exit");
            tsmiBarMain.Text = Strings.Strings.Get("er_stockbarcharts");
            tsmiCandleMain.Text = Strings.Strings.Get("er_candlestickcharts");
            tsmiLineChartMain.Text = Strings.Strings.Get("er_linechart");
            tsmiHLCMain.Text = Strings.Strings.Get("er_hlcchart");
            tsmiOHLCChartMain.Text = Strings.Strings.Get("er_ohlcchart");
            tsmiTrendLineMain.Text = Strings.Strings.Get("er_trendline");

            tsmiEllipseMain.Text = Strings.Strings.Get("er_ellipse");
            tsmiRectangleMain.Text = Strings.Strings.Get("er_rectangle");
            tsmiSpeedLineMain.Text = Strings.Strings.Get("er_speedlines");

            tsmiGannFan.Text = Strings.Strings.Get("er_gannfan");
            tsmiFibArcs.Text = Strings.Strings.Get("er_fibarcs");
            tsmiFibRetr.Text = Strings.Strings.Get("er_fibretr");
            tsmiFibTimeZones.Text = Strings.Strings.Get("er_fibtimezones");
            tsmiTironeLevelsMain.Text = Strings.Strings.Get("er_tironelevels");
            tsmiRaffRegr.Text = Strings.Strings.Get("er_raffregr");
            tsmiQuadLinesMain.Text = Strings.Strings.Get("er_quadlines");
            tsmiErrorChanelMain.Text = Strings.Strings.Get("er_errorchanel");

            tsmiIncSeriesWeightMain.Text = Strings.Strings.Get("er_increaseserieswidth");
            tsmiDecSeriesWeightMain.Text = Strings.Strings.Get("er_decreaseserieswidth");

            tsmiZoomOutMain.Text = Strings.Strings.Get("er_zoomout");
            tsmiZoomInMain.Text = Strings.Strings.Get("er_zoomin");
            tsmiSelectiveZoomMain.Text = Strings.Strings.Get("Selective_zoom");
            tsmidragandzoomyaxis.Text = Strings.Strings.Get("DRAGZOOMYAXIS");
            tsmiResetZoomMain.Text = Strings.Strings.Get("er_resetzoom");
            tsmiCrossHairMain.Text = Strings.Strings.Get("er_crosshair");
            tsmiDisplayTitleMain.Text = Strings.Strings.Get("er_disp_titles");
            tsmiAddAnnotionMain.Text = Strings.Strings.Get("er_addtext");

            tsbtnTrendLine.Text = Strings.Strings.Get("er_trendline");
            tsbtnDrawEllipse.Text = Strings.Strings.Get("er_ellipse");
            tsbtnDrawRectangle.Text = Strings.Strings.Get("er_rectangle");
            tsbtnSpeedLine.Text = Strings.Strings.Get("er_speedlines");

            tsbtnGannFan.Text = Strings.Strings.Get("er_gannfan");
            tsbtnFibArcs.Text = Strings.Strings.Get("er_fibarcs");
            tsbtnFibRetr.Text = Strings.Strings.Get("er_fibretr");
            tsbtnFibTimeZones.Text = Strings.Strings.Get("er_fibtimezones");
            tsbtnTironeLevels.Text = Strings.Strings.Get("er_tironelevels");
            tsbtnRaffRegr.Text = Strings.Strings.Get("er_raffregr");
            tsbtnQuadLines.Text = Strings.Strings.Get("er_quadlines");
            tsbtnErrorChanel.Text = Strings.Strings.Get("er_errorchanel");


            tsbBar.Text = Strings.Strings.Get("er_stockbarcharts");
            tsbCandle.Text = Strings.Strings.Get("er_candlestickcharts");
            tsbpp.Text = Strings.Strings.Get("POINTFIG");
            tsbrenko.Text = Strings.Strings.Get("RENKO");
            tsbStandard.Text = Strings.Strings.Get("STANDARD");

            tsbLine.Text = Strings.Strings.Get("er_linechart");
            tsbHLC.Text = Strings.Strings.Get("er_hlcchart");
            tsbOHLC.Text = Strings.Strings.Get("er_ohlcchart");

            tsbIncSeriesWeight.Text = Strings.Strings.Get("er_increaseserieswidth");
            tsbDecSeriesWeight.Text = Strings.Strings.Get("er_decreaseserieswidth");

            tsbZoomOut.Text = Strings.Strings.Get("er_zoomout");
            tsbZoomIn.Text = Strings.Strings.Get("er_zoomin");
            tsbtnSelectiveZoom.Text = Strings.Strings.Get("Selective_zoom");
            tsbtnResetZoom.Text = Strings.Strings.Get("er_resetzoom");
            tsbtndragandzoomyaxis.Text = Strings.Strings.Get("DRAGZOOMYAXIS");
            tsbtnCrossHair.Text = Strings.Strings.Get("er_crosshair");

            tsbtnDisplayTitles.Text = Strings.Strings.Get("er_disp_titles");
            tsbtnAddText.Text = Strings.Strings.Get("er_addtext");
            tsbtnLastClose.Text = Strings.Strings.Get("er_lastcloseline");
            tsbtnReloadData.Text = Strings.Strings.Get("Reload_Data");

            tsbtnDelete.Text = Strings.Strings.Get("er_delete");
            tsbtnDataView.Text = Strings.Strings.Get("DATAVIEW");
            tsbtnShowRSILevels.Text = Strings.Strings.Get("SHOWRSILEVELS");
            tsbtnBaseSymbol.Text = "Select Symbol...";
            tsbtnCompareSymbol.Text = Strings.Strings.Get("er_comparedsymbol");

            tsbtnAlerts.Text = Strings.Strings.Get("SETALERT");

            tsmiGrid.Text = Strings.Strings.Get("er_grid");
            tsmiGridHorizontal.Text = tsbtnHGrid.Text = Strings.Strings.Get("er_horizontal");
            tsmiGridVertical.Text = tsbtnVGrid.Text = Strings.Strings.Get("er_vertical");

            tsmiScale.Text = Strings.Strings.Get("er_scale");
            tsmiScaleAlign.Text = Strings.Strings.Get("er_scalealignment");
            tsmiScaleLeftAlign.Text = tsbtnScaleLeftAlign.Text = Strings.Strings.Get("er_scalealignleft");
            tsmiScaleRightAlign.Text = tsbtnScaleRightAlign.Text = Strings.Strings.Get("er_scalealignright");
            tsmiScaleType.Text = Strings.Strings.Get("er_scaletype");
            tsmiSemilogScale.Text = tsbtnSemilogScale.Text = Strings.Strings.Get("er_scaletypesemilog");
            tsmiLinearScale.Text = tsbtnLinearScale.Text = Strings.Strings.Get("er_scaletypelinear");
            tsmiScalePrecision.Text = Strings.Strings.Get("er_precision");

            tsmiDisplayTitleMain.Text = tsbtnDisplayTitles.Text = Strings.Strings.Get("er_disp_titles");
            tsmiTitleBorders.Text = tsbtnTitleBorders.Text = Strings.Strings.Get("er_titleborder");
            tsmiPanelSeparators.Text = tsbtnPanelSeparator.Text = Strings.Strings.Get("er_panelseparator");
            tsmiDarvaBoxes.Text = tsbtnDarvaBoxes.Text = Strings.Strings.Get("er_darvaboxes");
            tsmiVolumePanel.Text = tsbtnVolPanel.Text = Strings.Strings.Get("er_showvolume");
            tsmiCustomizeColors.Text = tsbtnCustomizeColors.Text = Strings.Strings.Get("er_colors");

            tsbtnHL.Text = "Horizontal Line";
            tsbtnVL.Text = "Vertical Line";
            tsbtnSignals.Text = "Signals";

            tsbtnClearAll.Text = "Clear All Drawings";

            tsbtnDwldHis.Text = "Download History";  

            lblTemplate.Text = "";
            lblPriceStyle.Text = "";
            SetToolTipText();
        }

        /// <summary>
        /// A separate `ToolTip` is created for each of the three labels.
        /// </summary>
        private void SetToolTipText()
        {
            var t1 = new ToolTip();
            t1.SetToolTip(lblTemplate, "Template");

            var t2 = new ToolTip();
            t2.SetToolTip(lblPriceStyle, "Price Style");

            var t3 = new ToolTip();
            t3.SetToolTip(lblRemainSecs, "Remaining Tick time");
        }

        #endregion
    }
}
