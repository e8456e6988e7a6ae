/*
 * Handles the chart's events from its host application, the user and the chart control, and
 * funnels symbol changes into DoInitIntra or SetSymbolCompare. Broadcast events (theme, ticks,
 * symbol and index updates, market reset) are matched against this chart's Token or sector _name
 * and then restyle, signal or reload the chart. Most data-changing paths first check _chartLoading
 * and _chart.DataLoading, which AnimationLoading sets while data loads. Click and selection
 * handlers store the chosen chart object in _objectType and _objectName, and the context-menu
 * handlers read that pair later. Display settings are written to files under _path when the handle
 * is destroyed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AppLogs;
using Charting.ChartData;
using Controls;
using Core;
using Newtonsoft.Json;
using NLog;
using TQData;
using WL;

namespace Charting.Graph
{
    public partial class Chart : UserControl
    {
        /// <summary>
        /// Applies the current LoginManager.ThemeId to the chart control and to the shared
        /// Customize price and volume colors. It is registered under "ThemeChanged"; the argument
        /// is ignored.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            try
            {
                // Ids 0 and 2 share one palette and differ only in volume color and back color. Id
                // 1 has its own palette. Any other id skips the switch and gets only the common
                // settings below.
                switch (LoginManager.ThemeId)
                {
                    case 0:
                    case 2:
                        Customize.CustomizeInfoInstance.PriceColor = Color.FromArgb(224, 224, 224);
                        // Id 2 gets a lighter volume color than id 0; every other property in this
                        // branch is the same for both ids.
                        Customize.CustomizeInfoInstance.VolumeColor = (LoginManager.ThemeId == 2)
                            ? Color.FromArgb(132, 132, 255)
                            : Color.FromArgb(0, 0, 255);

                        _chart.Control.ChartBackColor = (LoginManager.ThemeId == 2)
                            ? Core.Table.Themes.Color1
                            : Color.Black;
                        _chart.Control.ChartForeColor = Core.Table.TableDefaults.ItemsColor;

                        _chart.Control.Gridcolor = Color.FromArgb(32, 32, 32);
                        _chart.Control.HorizontalSeparatorColor = Color.FromArgb(64, 64, 64);
                        // Series keys are the symbol followed by ".volume" or ".close". The
                        // control takes OLE color integers, so the Color values are converted with
                        // ColorTranslator.ToOle.
                        _chart.Control.set_SeriesColor(_chart.Control.Symbol + ".volume",
                            ColorTranslator.ToOle(Customize.CustomizeInfoInstance.VolumeColor));
                        _chart.Control.set_SeriesColor(_chart.Control.Symbol + ".close",
                            ColorTranslator.ToOle(Customize.CustomizeInfoInstance.PriceColor));
                        _chart.Control.CrossHairsScaleBackColor = Color.FromArgb(100, 100, 100);
                        break;
                    case 1:
                        // Only this branch sets ValuePanelColor, so moving to id 0 or 2 keeps
                        // whatever value panel color was set before.
                        Customize.CustomizeInfoInstance.PriceColor = Color.FromArgb(0, 0, 0);
                        Customize.CustomizeInfoInstance.VolumeColor = Color.FromArgb(71, 139, 227);

                        _chart.Control.ChartBackColor = Color.FromArgb(250, 250, 250);
                        _chart.Control.ChartForeColor = Color.Black;

                        _chart.Control.Gridcolor = Color.FromArgb(225, 225, 225);
                        _chart.Control.HorizontalSeparatorColor = Color.Black;

                        _chart.Control.ValuePanelColor = Color.FromArgb(225, 225, 225);
                        _chart.Control.set_SeriesColor(_chart.Control.Symbol + ".volume",
                            ColorTranslator.ToOle(Customize.CustomizeInfoInstance.VolumeColor));
                        _chart.Control.set_SeriesColor(_chart.Control.Symbol + ".close",
                            ColorTranslator.ToOle(Customize.CustomizeInfoInstance.PriceColor));
                        _chart.Control.CrossHairsScaleBackColor = Color.FromArgb(225, 225, 225);
                        break;
                }
                // Candle and volume up/down colors are set the same way for every theme, including
                // ids the switch does not handle.
                _chart.Control.ThreeDStyle = false;
                _chart.Control.UseVolumeUpDownColors = true;
                _chart.Control.UpColor = Color.FromArgb(50, 205, 50);
                _chart.Control.DownColor = Color.FromArgb(255, 99, 71);
                _chart.Control.CandleDownOutlineColor = Color.FromArgb(255, 99, 71);
                _chart.Control.CandleUpOutlineColor = Color.FromArgb(50, 205, 50);

                // Horizontal and vertical line keys tracked in HorizontalVerticalLines are redrawn
                // in the new price color. OnObjectDelete_Click removes deleted keys from this
                // list.
                foreach (string key in _chart.HorizontalVerticalLines)
                {
                    _chart.Control.set_ObjectColor(STOCKCHARTXLib.ObjectType.scObjectTrendLine, key,
                        (uint) ColorTranslator.ToOle(Customize.CustomizeInfoInstance.PriceColor));
                }
                // Redraws the control so the new colors show without waiting for the next data
                // update.
                _chart.Control.Update();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. A failure partway through leaves some colors
                // changed and others unchanged.
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Handles "TickQuery" broadcasts. It ignores history charts and charts that are loading,
        /// refreshes the countdown label, and calls DoSignal on every tenth tick addressed to this
        /// chart. Both the sector path and the token path use the same _tick counter.
        /// </summary>
        private void OnTickQuery(object obj)
        {
            if (_chart.ChartType == ChartingType.History || _chartLoading || _chart.DataLoading) return;
            // The countdown label is refreshed for every tick that gets past the guard, even when
            // the tick belongs to another symbol.
            UpdateRemainingTickTimeValue();
            if (IsSector)
            {
                // Sector charts match the payload as text against _name. Other charts parse the
                // payload as a token below.
                if (obj.ToString() == _name)
                {
                    _tick++;
                    // Example: matching ticks 1 to 9 return here; on the 10th, DoSignal runs and
                    // _tick goes back to 0.
                    if (_tick < 10) return;

                    // Invoke is synchronous, so _tick is reset only after DoSignal has finished on
                    // the UI thread.
                    Invoke((MethodInvoker) delegate { _chart.DoSignal(); });
                    _tick = 0;
                }
            }
            else
            {
                int token = 0;
                // A payload that does not parse leaves token at 0, and the next check drops it.
                int.TryParse(obj.ToString(), out token);
                if (token <= 0)
                    return;
                if (Token == token)
                {
                    _tick++;
                    if (_tick < 10) return;

                    Invoke((MethodInvoker) delegate { _chart.DoSignal(); });
                    _tick = 0;
                }
            }
        }

        /// <summary>
        /// Writes RemainingTickSeconds into the label as "&lt;seconds&gt; s". The value is read on
        /// the calling thread, then written through BeginInvoke, which does not wait, when called
        /// off the UI thread.
        /// </summary>
        private void UpdateRemainingTickTimeValue()
        {
            double remainingSeconds = ChartData.Data.RemainingTickSeconds;
            if (lblRemainSecs.InvokeRequired)
            {
                lblRemainSecs.BeginInvoke((MethodInvoker) delegate { lblRemainSecs.Text = remainingSeconds + " s"; });
            }
            else
            {
                lblRemainSecs.Text = remainingSeconds + " s";
            }
        }

        /// <summary>
        /// Handles "ResetCharts". It empties this chart's tick data and the shared
        /// LoginManager.TradingDates list, then rebuilds the chart for the current interval.
        /// </summary>
        private void MarketOpen(object obj)
        {
            try
            {
                _chart.ClearTicksData();
                LoginManager.TradingDates.Clear();
                // Runs after both clears, so the rebuild starts from empty tick data and an empty
                // trading-date list. The trading-date list lives on LoginManager, so every other
                // user of it sees it emptied.
                ChartTypeChange(_selInterval);
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Shows or hides the loading picture on the UI thread and records the loading state in
        /// this chart and in LoginManager. Invoke waits, so when show is false the finishing work
        /// in AnimationLoad runs while _chartLoading is still true. The flags are updated only
        /// afterwards, on the calling thread.
        /// </summary>
        public void AnimationLoading(bool show)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker) delegate { AnimationLoad(show); });
            }
            else
            {
                AnimationLoad(show);
            }
            _chartLoading = show;
            LoginManager.ChartLoading = show;
        }

        /// <summary>
        /// Toggles the loading picture. When loading ends, it reapplies chart state that a reload
        /// resets, then enumerates series and redraws.
        /// </summary>
        private void AnimationLoad(bool show)
        {
            picLoad.Visible = show;
            if (!show)
            {
                // _initialLoad is cleared after use, so the default template loads only on the
                // first completed load of this instance.
                if (_initialLoad)
                {
                    LoadDefaultTemplate();
                    _initialLoad = false;
                }
                // Previous close, level lines and crosshairs are turned on again only if their
                // flags were set before the reload.
                if (IsPCls)
                {
                    ShowPreClose(true);
                }
                if (IsRsLevel)
                {
                    ShowRsLevel(true);
                }
                if (_isShowCrosshair)
                {
                    _chart.Control.CrossHairs = true;
                }
            }

            // While loading is shown, nothing beyond the picture changes. Series enumeration and
            // redraw happen only when loading ends.
            if (show) return;
            _chart.Control.EnumSeries();
            _chart.UpdateChart();
            // The countdown label is set directly here because this method already runs on the UI
            // thread.
            if (_chart.ChartType == ChartingType.Intra)
                lblRemainSecs.Text = ChartData.Data.RemainingTickSeconds + " s";
        }

        /// <summary>
        /// Saves settings before disposing _chart. SaveSet reads control and field state, so it
        /// must run first.
        /// </summary>
        private void Chart_HandleDestroyed(object sender, EventArgs e)
        {
            SaveSet();
            _chart.Dispose();
        }

        /// <summary>
        /// A positive wheel delta zooms in. A zero or negative delta zooms out.
        /// </summary>
        private void Chart_MouseWheel(object sender, MouseEventArgs e)
        {
            if (e.Delta > 0)
            {
                OnZoomIn(null, null);
            }
            else
            {
                OnZoomOut(null, null);
            }
        }


        /// <summary>
        /// Refuses drops while data is loading, using the same two flags that DragDrop checks
        /// again.
        /// </summary>
        private void Chart_DragEnter(object sender, DragEventArgs e)
        {
            if (_chartLoading || _chart.DataLoading)
            {
                e.Effect = DragDropEffects.None;
            }
            else
            {
                e.Effect = DragDropEffects.All;
            }
        }

        /// <summary>
        /// Changes the base symbol on drop. The symbol comes from LoginManager.LastTokenSelected or
        /// SecCmenu.IdxName, not from the drag data.
        /// </summary>
        private void Chart_DragDrop(object sender, DragEventArgs e)
        {
            // The default-template flag is cleared before any check, so even a refused drop resets
            // it.
            _isDefaultTemplateLoaded = false;
            if (_chartLoading || _chart.DataLoading)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            // The subscription check also runs when the token is 0 or below, so the index-by-name
            // path below is reached only if that check passes.
            if (!IsTokenValid(LoginManager.LastTokenSelected)) return;
            // A count above 1 means other symbols are compared against the base symbol, and the
            // base cannot be swapped then.
            if (_chart.CompareCount > 1)
            {
                Core.ConfirmBox.Show("Cannot change the base symbol while in compare mode...",
                    Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Info);
                return;
            }

            // The current base symbol is removed from the compare set before the new one loads: by
            // name for sectors, by token otherwise.
            if (IsSector)
            {
                _chart.RemoveSymbolCompare(_name);
            }
            else
            {
                _chart.RemoveSymbolCompare(Token);
            }

            // With no positive token but a non-empty SecCmenu.IdxName, the drop loads that index
            // by name with token 0, using the name as both ticker and description.
            if (LoginManager.LastTokenSelected <= 0 && !string.IsNullOrEmpty(SecCmenu.IdxName))
            {
                var name = SecCmenu.IdxName;
                DoInitIntra(0, name, name);
            }
            else
            {
                // Token is assigned here, before DoInitIntra runs, so the reload and later tick
                // matching use the new token.
                var token = Token = LoginManager.LastTokenSelected;
                var tiker = Symbols.Symbols.Ticker(token);
                var desc = Symbols.Symbols.Name(token);
                DoInitIntra(token, tiker, desc);
            }
        }

        /// <summary>
        /// Looks up the segment of the token and asks UC whether the user has a subscription to
        /// that segment.
        /// </summary>
        private bool IsTokenValid(int tok)
        {
            return UC.SegmentSubscription(Symbols.Symbols.Segment(tok));
        }


        /// <summary>
        /// Ends a user drawing: it clears the drawing and selection flags and stops timer1. When
        /// the object just drawn is named "7" or "15" and its point list is not empty, the matching
        /// list goes to DrawFibonacciRetracement.
        /// </summary>
        private void Control_UserDrawingComplete(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_UserDrawingCompleteEvent e)
        {
            _chart.IsSelIndicator = _chart.IsUserDrawing = false;
            timer1.Enabled = false;
            if (_fibonaccilines.Count > 0 && _objectName == "7")
            {
                DrawFibonacciRetracement(_fibonaccilines, _objectName);
            }

            if (_fibonacciexpansionlines.Count > 0 && _objectName == "15")
            {
                DrawFibonacciRetracement(_fibonacciexpansionlines, _objectName);
            }
        }


        /// <summary>
        /// Handles "UpdateSTS" broadcasts for this chart's Token. A payload that does not parse
        /// becomes 0.
        /// </summary>
        private void OnUpdateSts(object obj)
        {
            int token = 0;
            int.TryParse(obj.ToString(), out token);
            if (Token == token)
            {
                UpdateChart();
            }
        }

        private void OnUpdateIndex(object obj)
        {
            UpdateChart();
        }

        /// <summary>
        /// Builds the index tree. For each active market there is a root tagged with its market id
        /// and three category children tagged "M", "SR" and "OG". Each category lists the group
        /// names whose mapped token lists exist and hold no more than FeatureMaster.TotalSymbol
        /// tokens. A "My Watch" root tagged "W" comes last. Users whose entitlement is not above
        /// UserDiamond get an empty tree.
        /// </summary>
        private void FillIndices()
        {
            try
            {
                if (LoginManager.Entitlement <= FeatureMaster.UserDiamond) return;
                for (var k = 0; k < UC.GetActiveMktCount(); k++)
                {
                    var mktId = UC.GetAciveMktID(k);
                    var node = new TreeNode(UC.GetMarketName(mktId))
                    {
                        Tag = mktId
                    };
                    // The code below reaches this root as tvIndices.Nodes[k]. That holds only when
                    // the tree was empty on entry.
                    tvIndices.Nodes.Add(node);
                    TreeNode tni = new TreeNode
                    {
                        Name = "nMain", Tag = "M", Text = @"Indices"
                    };
                    TreeNode tns = new TreeNode
                    {
                        Name = "nSectors", Tag = "SR", Text = @"Sectors"
                    };
                    TreeNode tnother = new TreeNode
                    {
                        Name = "nothergroup", Tag = "OG", Text = @"Other Groups"
                    };

                    tvIndices.Nodes[k].Nodes.AddRange(new[] {tni, tns, tnother});

                    for (int j = 0; j < tvIndices.Nodes[k].Nodes.Count; j++)
                    {
                        var tag = "" + tvIndices.Nodes[k].Nodes[j].Tag;
                        if (string.IsNullOrEmpty(tag)) continue;
                        bool isotherO = false;
                        bool isCash = false;
                        // c is the size of the child array. The count here must match the number
                        // of nodes added in the fill loop below.
                        int c = 0;
                        if (tag == "OG")
                        {
                            isotherO = true;
                            var mapTokCashtofut = Symbols.Symbols.CashInFO(mktId);
                            // The four fixed futures and cash entries are added only when the
                            // cash-in-F&O list exists and fits within TotalSymbol. They take the
                            // first four slots.
                            if (mapTokCashtofut != null && mapTokCashtofut.Count <= FeatureMaster.TotalSymbol)
                            {
                                c = 4;
                                isCash = true;
                            }
                        }
                        var s = Symbols.SIMap.Indices(mktId, tag, isotherO);
                        if (s == null) continue;
                        // Counting pass. It applies the same filter as the fill loop (non-empty
                        // name, mapped list not null and no larger than TotalSymbol), so index
                        // never exceeds c. Example: "OG" with the cash list allowed and three
                        // names, one of which maps to null, gives c = 4 + 2 = 6.
                        Array.ForEach(s, ss =>
                        {
                            if (string.IsNullOrEmpty(ss)) return;
                            var li = Symbols.SIMap.MappedTokensList(mktId, ss);
                            if (li == null || li.Count > FeatureMaster.TotalSymbol) return;
                            c++;
                        });
                        var sc = new TreeNode[c];
                        var l = 0;
                        int index = 0;
                        if (tag == "OG" && isCash)
                        {
                            // tvIndices_AfterSelect matches these labels by their exact text, so
                            // the strings must stay identical in both places.
                            sc[index++] = new TreeNode("Underlying FnO Scrips");
                            sc[index++] = new TreeNode("Near Futures");
                            sc[index++] = new TreeNode("Next Futures");
                            sc[index++] = new TreeNode("Far Futures");
                        }
                        while (l < s.Length)
                        {
                            if (!string.IsNullOrEmpty(s[l]))
                            {
                                var tokl = Symbols.SIMap.MappedTokensList(mktId, s[l]);
                                if (tokl != null && tokl.Count <= FeatureMaster.TotalSymbol)
                                    sc[index++] = new TreeNode(s[l]);
                            }
                            l++;
                        }
                        tvIndices.Nodes[k].Nodes[j].Nodes.AddRange(sc);
                    }
                    node.Expand();
                }
                // The watch root is added after all market roots, so its index equals the active
                // market count. Watchlist relies on that.
                var wlRoot = new TreeNode("My Watch") {Tag = "W"};
                tvIndices.Nodes.Add(wlRoot);
                Watchlist();
            }
            catch (Exception exc)
            {
                Logs.Write(exc);
            }
        }

        /// <summary>
        /// Fills the "My Watch" root with watchlist names, skipping "FAVSCRIPS". When the tree has
        /// more roots than there are active markets, the root at the market-count index is used
        /// (FillIndices adds the watch root there); otherwise root 0 is used. Example: 2 markets
        /// and 3 roots gives index 2.
        /// </summary>
        private void Watchlist()
        {
            var mktId = 0;
            if (tvIndices.Nodes.Count == 0)
                mktId = 0;
            else if (UC.GetActiveMktCount() + 1 <= tvIndices.Nodes.Count)
                mktId = UC.GetActiveMktCount();

            tvIndices.Nodes[mktId].Nodes.Clear();
            var wl = WList.GetWL();
            foreach (var item in wl)
            {
                if (item == "FAVSCRIPS") continue;
                TreeNode node = new TreeNode(item);
                tvIndices.Nodes[mktId].Nodes.Add(node);
            }
        }

        /// <summary>
        /// Turns the selected tree node into a token list in _idxToken, then fills clbSymbols with
        /// sorted display names and records each name's token in _tokVal.
        /// </summary>
        private void tvIndices_AfterSelect(object sender, TreeViewEventArgs e)
        {
            try
            {
                if (e.Node.Parent == null || e.Node.Parent.Tag == null) return;
                // Children of the "W" root are watchlist names, and their tokens come from WList.
                if (e.Node.Parent.Tag != null && e.Node.Parent.Tag.ToString() == "W")
                {
                    if (e.Node.Parent.Tag.ToString() == "W")
                    {
                        _ind = e.Node.Text;
                        if (string.IsNullOrEmpty(_ind)) return;
                        _idxToken = WList.GetWLItems(_ind);
                    }
                }
                else if ((e.Node.Parent != null) || (e.Node.Parent.Tag != null))
                {
                    // A category node's parent is a market root, which has no parent, so only
                    // group nodes under a category get past this check.
                    if (e.Node.Parent == null || e.Node.Parent.Parent == null) return;
                    _ind = e.Node.Text;
                    // The market id is read from the grandparent's Tag. A Tag that does not parse
                    // gives 0, which the next check rejects.
                    int.TryParse(string.Concat(e.Node.Parent.Parent.Tag), out _mid);
                    if (_mid < 1 || (string.IsNullOrEmpty(_ind))) return;
                    switch (_ind)
                    {
                        // The fixed labels created in FillIndices map to cash-in-F&O tokens or to
                        // futures for month 1, 2 or 3. Any other label is a group name looked up
                        // in SIMap.
                        case "Underlying FnO Scrips":
                            _idxToken = Symbols.Symbols.CashInFO(_mid);
                            break;
                        case "Near Futures":
                            _idxToken = Symbols.Symbols.FutMonthToks(_mid, 1);
                            break;
                        case "Next Futures":
                            _idxToken = Symbols.Symbols.FutMonthToks(_mid, 2);
                            break;
                        case "Far Futures":
                            _idxToken = Symbols.Symbols.FutMonthToks(_mid, 3);
                            break;
                        default:
                            _idxToken = Symbols.SIMap.MappedTokensList(_mid, _ind);
                            break;
                    }
                }

                // A null list leaves the symbol list as it was, although _ind and _mid have
                // already been updated.
                if (_idxToken == null) return;
                clbSymbols.Items.Clear();
                _tokVal.Clear();
                ArrayList arrItems = new ArrayList();
                // Series "XX" shows the name rather than the ticker. _tokVal maps display text
                // back to the token, so a display string that appears again is skipped and only
                // its first token is kept.
                for (int i = 0; i < _idxToken.Count; i++)
                {
                    var ti = Symbols.Symbols.Series(_idxToken[i]) == "XX"
                        ? Symbols.Symbols.Name(_idxToken[i])
                        : Symbols.Symbols.Ticker(_idxToken[i]);
                    if (ti == "" || _tokVal.ContainsKey(ti)) continue;
                    _tokVal.Add(ti, _idxToken[i]);
                    arrItems.Add(ti);
                }
                arrItems.Sort();
                clbSymbols.Items.AddRange(arrItems.ToArray());
            }
            catch (Exception exc)
            {
                Logs.Write(exc);
            }
        }

        /// <summary>
        /// Loads the clicked symbol as the base symbol unless compare mode is active. Display text
        /// that is not in _tokVal leaves tok at 0 and returns.
        /// </summary>
        private void clbSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_chart.CompareCount > 1)
            {
                Core.ConfirmBox.Show("Cannot change the base symbol while in compare mode...",
                    Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Info);
                return;
            }

            _tokVal.TryGetValue("" + clbSymbols.SelectedItem, out int tok);
            if (tok <= 0) return;
            string tiker = Symbols.Symbols.Ticker(tok);
            string name = Symbols.Symbols.Name(tok);
            string exch = Symbols.Symbols.ExType(tok);
            // Symbols whose ExType is "D" get their script type from UpdateSymType. Every other
            // symbol is treated as "CM".
            _scripType = exch.Equals("D") ? UpdateSymType(tok, exch) : "CM";
            DoInitIntra(tok, tiker, name);
        }

        /// <summary>
        /// Unsubscribes the six broadcast handlers, then releases each compare symbol's key in
        /// Trades before the base handle teardown runs.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            EventManager.Remove("HistoryUpdated", OnHistoryUpdated);
            EventManager.Remove("TickQuery", OnTickQuery);
            EventManager.Remove("UpdateSTS", OnUpdateSts);
            EventManager.Remove("UpdateIndex", OnUpdateIndex);
            EventManager.Remove("ThemeChanged", ThemeChanged);
            EventManager.Remove("ResetCharts", MarketOpen);
            for (int i = 0; i < _chart.CompareCount; i++)
            {
                // Sector symbols have token 0, so their name is used as the key instead.
                var key = _chart.CompareSymbolList[i].Token.ToString();
                if (key == "0")
                    key = _chart.CompareSymbolList[i].Name;
                Trades.RemoveToken(key);
            }
            GC.Collect();
            base.OnHandleDestroyed(e);
        }

        internal void ResetDragChart()
        {
            _chart.Control.ResetYScale(0);
        }

        /// <summary>
        /// CSet.dat holds one setting per line in a fixed order: toolbar, hide, left panel,
        /// previous close, level, volume panel, vertical grid, horizontal grid, style, auto
        /// template save. Flags are written as "1" or "0", so any reader depends on this order. The
        /// directory is created before the first file is written.
        /// </summary>
        public void SaveSet()
        {
            if (!Directory.Exists(_path))
                Directory.CreateDirectory(_path);
            // StreamWriter replaces any existing CSet.dat. WriteLine adds a line break after the
            // last value. _cstyle is written as its text, not as a "1"/"0" flag.
            using (StreamWriter wr = new StreamWriter(_path + @"CSet.dat"))
            {
                var d = tsmiToolbar.Checked ? "1" : "0";
                d += "\r\n";
                d += _isHide ? "1" : "0";
                d += "\r\n";
                d += _isleftpnl ? "1" : "0";
                d += "\r\n";
                d += IsPCls ? "1" : "0";
                d += "\r\n";
                d += IsRsLevel ? "1" : "0";
                d += "\r\n";
                d += _isVolPanel ? "1" : "0";
                d += "\r\n";
                d += _isVerticalGrid ? "1" : "0";
                d += "\r\n";
                d += _isHorizontalGrid ? "1" : "0";
                d += "\r\n";
                d += _cstyle;
                d += "\r\n";
                d += IsAutoDefaultTemplateSave ? "1" : "0";
                wr.WriteLine(d);
            }
            // Only the series-width file is inside this try. A failure writing CSet.dat propagates
            // to the caller.
            try
            {
                var path = _path + @"CSeriesSet.dat";
                if (!Directory.Exists(_path))
                    Directory.CreateDirectory(_path);

                // FileMode.Create truncates any earlier CSeriesSet.dat. _seriesWidth is written
                // with BinaryFormatter, so reading it back needs the same formatter and type.
                using (Stream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    formatter.Serialize(stream, _seriesWidth);
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }

        /// <summary>
        /// Sets the host window caption to "&lt;CHART text&gt; - &lt;market&gt;.&lt;name&gt; -
        /// &lt;interval&gt;". Sector charts use _name and other charts use the symbol name for
        /// Token. Nothing happens without a Parent.
        /// </summary>
        private void SetText(string interval)
        {
            if (Parent != null)
            {
                if (!IsSector)
                {
                    Parent.Text = Strings.Strings.Get("CHART") + " - " + Symbols.Symbols.MarketName(Token) + "." +
                                  Symbols.Symbols.Name(Token) + " - " + interval;
                }
                else
                    Parent.Text = Strings.Strings.Get("CHART") + " - " + Symbols.Symbols.MarketName(Token) + "." + _name +
                                  " - " + interval;
            }
        }

        /// <summary>
        /// Collapses and hides the left panel that holds the index tree and symbol list.
        /// </summary>
        public void HideLeftPanelfromWatchList()
        {
            splitContainer1.Panel1Collapsed = true;
            splitContainer1.Panel1.Hide();
        }

        /// <summary>
        /// Makes the given symbol this chart's base symbol, unless data is loading, in which case
        /// it shows a message and changes nothing.
        /// </summary>
        public void SetMarketSymbol(bool isSector, string scripType, string name, int token)
        {
            if (_chartLoading || _chart.DataLoading)
            {
                Core.ConfirmBox.Show(
                    $"Cannot change the symbol in chart to {name} while loading {_name} data...\r\n\r\nPlease Drag Drop the desired symbol to chart if required...",
                    Core.ConfirmBox.Buttons.Ok, Core.ConfirmBox.Icons.Info);
                return;
            }
            // "WL" is resolved into a concrete script type: sectors become "CM", and other symbols
            // use Updatescripetype.
            if (scripType == "WL")
                scripType = isSector ? "CM" : Updatescripetype(token);
            IsSector = isSector;
            _scripType = scripType;
            // Symbols in series "XX" are shown by DisplayName. Others keep the name passed in.
            _name = IsSector
                ? name
                : Symbols.Symbols.Series(token) == "XX"
                    ? Symbols.Symbols.DisplayName(token)
                    : name;
            Token = token;
            SetSymText();
            // With no name and no positive token, the fields above are already set, but no
            // subscription or compare entry is added.
            if (string.IsNullOrEmpty(name) && token <= 0) return;
            // Sectors listen for "UpdateIndex" and other symbols for "UpdateSTS", matching the
            // removals in OnHandleDestroyed.
            if (isSector)
            {
                EventManager.Add("UpdateIndex", OnUpdateIndex);
            }
            else
            {
                EventManager.Add("UpdateSTS", OnUpdateSts);
            }
            _chart.SetSymbolCompare(IsSector, Token, _name, _scripType, _selStyle);
            SetText(_selInterval + "M");
          
        }

        /// <summary>
        /// Classifies a token: cash ("C") becomes "CM", any option type other than "XX" becomes
        /// "OP", and futures become "F" plus a month number.
        /// </summary>
        private string Updatescripetype(int token)
        {
            string seg;
            if (Symbols.Symbols.ExType(token) == "C")
            {
                seg = "CM";
            }
            else if (Symbols.Symbols.OPType(token) != "XX")
            {
                seg = "OP";
            }
            else
            {
                // Characters at positions 4 and 5 of ExpDate are read as the expiry month. A
                // failed parse gives 0, which matches no current month.
                int.TryParse(Symbols.Symbols.ExpDate(token).Substring(4, 2), out int expiryMonth);
                int currentMonth = DateTime.Today.Month;
                int fmTag = Symbols.Symbols.FOMonth(token);
                // A positive FOMonth tag decides the result directly. Every case yields "F"
                // followed by the tag, so a tag of 4 gives "F4".
                if (fmTag > 0)
                {
                    switch (fmTag)
                    {
                        case 1:
                            seg = "F1";
                            break;
                        case 2:
                            seg = "F2";
                            break;
                        case 3:
                            seg = "F3";
                            break;
                        default:
                            seg = "F" + fmTag;
                            break;
                    }
                }
                else
                {
                    // Without a tag, the expiry month is compared with today's month. Example:
                    // today month 5 and expiry month 6 gives "F2".
                    if (expiryMonth == currentMonth)
                    {
                        seg = "F1";
                    }
                    else if (expiryMonth == currentMonth + 1)
                    {
                        seg = "F2";
                    }
                    else
                    {
                        if (expiryMonth == currentMonth + 2)
                            seg = "F3";
                        else
                            seg = "F3";
                    }
                }
            }

            return seg;
        }

        /// <summary>
        /// Keyboard shortcuts. LastTokenSelected is set first so the order handlers work on this
        /// chart's token. The checks are independent ifs, so one key event can trigger more than
        /// one of them.
        /// </summary>
        private void Control_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            LoginManager.LastTokenSelected = Token;
            if (e.KeyCode == Keys.F1)
            {
                OnBuyOrder();
            }
            if (e.KeyCode == Keys.F2)
            {
                OnSellOrder();
            }
            // Delete acts only with no modifier held, so a modified Delete is left to other
            // handlers.
            if (e.KeyCode == Keys.Delete && !e.Control && !e.Shift && !e.Alt)
            {
                OnDeleteButton_Click(this, EventArgs.Empty);
            }
            // ModifierKeys must equal Control exactly, so Ctrl+Shift+P does not pop out the chart.
            if (ModifierKeys == Keys.Control && e.KeyCode == Keys.P)
            {

                OnPopout(null, null);
            }
            switch (e.KeyCode)
            {
                case Keys.Oemplus:
                    OnZoomIn(null, null);
                    break;
                case Keys.OemMinus:
                    OnZoomOut(null, null);
                    break;
            }
        }

        /// <summary>
        /// Asks the main window to open this chart's symbol. Sectors are passed by name and other
        /// symbols by token.
        /// </summary>
        private void OnPopout(object sender, EventArgs e)
        {
            EventManager.Invoke("MAINCHART",
                IsSector ? new ChartSelection(_name) : new ChartSelection(Token));
        }

        /// <summary>
        /// Stores the clicked object for the menu handlers, then opens the object menu for trend
        /// lines, Fibonacci retracements and candles, or the general menu for everything else.
        /// </summary>
        private void Control_ItemRightClick(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_ItemRightClickEvent e)
        {
            _objectType = e.objectType;
            _objectName = e.name;
            _chart.IsSelIndicator = false;
            /// CHART OBJECT CONTEXT MENU ///
            if (_objectType == STOCKCHARTXLib.ObjectType.scObjectLabel ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectArrow ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectText ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectComment ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectVerticalLine ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectSeries)
            {
                SetContextMenu(false);
            }
            else if (
                _objectType == STOCKCHARTXLib.ObjectType.scObjectTrendLine ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectFibonacciRetracement ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectCandle)
            {
                // Only "hl" objects show the horizontal-line position item. Both "hl" and "vl"
                // objects hide the extend-trend-line item.
                tsmiHLinePosition.Visible = _objectName.StartsWith("hl");
                if (_objectName.StartsWith("hl") || _objectName.StartsWith("vl"))
                {
                    tsmiObjectExtTrendLine.Visible = false;
                }
                else
                {
                    tsmiObjectExtTrendLine.Visible = true;
                }
                SetContextMenu(true);
            }
            else
            {
                SetContextMenu(false);
            }
            ChartUpdate();
        }

        /// <summary>
        /// Opens either the object menu or the general menu at the current mouse position.
        /// </summary>
        private void SetContextMenu(bool isObjectMenu)
        {
            if (isObjectMenu)
            {
                ctxObjects.Show(MousePosition);
            }
            else
            {
                _ctxMenuStrip.Show(MousePosition);
            }
        }

        /// <summary>
        /// Only trend lines, Fibonacci retracements and candles can be deleted from a left click.
        /// Series weight buttons are disabled because no series is selected. timer1 and
        /// IsSelIndicator follow the delete button's state.
        /// </summary>
        private void Control_ItemLeftClick(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_ItemLeftClickEvent e)
        {
            _objectType = e.objectType;
            _objectName = e.name;
            tsbtnDelete.Enabled = _objectType == STOCKCHARTXLib.ObjectType.scObjectTrendLine ||
                                  _objectType == STOCKCHARTXLib.ObjectType.scObjectFibonacciRetracement ||
                                  _objectType == STOCKCHARTXLib.ObjectType.scObjectCandle;
            tsbIncSeriesWeight.Enabled = tsmiIncSeriesWeightMain.Enabled = false;
            tsbDecSeriesWeight.Enabled = tsmiDecSeriesWeightMain.Enabled = false;
            timer1.Enabled = _chart.IsSelIndicator = tsbtnDelete.Enabled;
        }


        /// <summary>
        /// Selects a series for editing. Ichimoku keys are forced to the series type. The weight
        /// buttons keep the weight between 1 and 10: at 10 only decrease is enabled, and at 1 only
        /// increase is enabled.
        /// </summary>
        private void Control_SelectSeries(object sender, AxSTOCKCHARTXLib._DStockChartXEvents_SelectSeriesEvent e)
        {
            _objectName = _chart.Control.SelectedKey;
            _objectType = _objectName.StartsWith("Ichimoku")
                ? STOCKCHARTXLib.ObjectType.scObjectSeries
                : _chart.Control.SelectedType;
            int seriesWeight = _chart.Control.get_SeriesWeight(_objectName);
            tsbIncSeriesWeight.Enabled = tsmiIncSeriesWeightMain.Enabled = seriesWeight < 10;
            tsbDecSeriesWeight.Enabled = tsmiDecSeriesWeightMain.Enabled = seriesWeight > 1;
            tsbtnDelete.Enabled = true;
            _chart.IsSelIndicator = true;
            timer1.Enabled = true;
        }

        private static void UpdateChart()
        {
        }

        private static void OnHistoryUpdated(object obj)
        {
        }

        /// <summary>
        /// Ticks the menu item matching the object's current style: 0 solid, 1 dash-dot, 2 dot. Any
        /// other value leaves all three unticked.
        /// </summary>
        private void OnObjectLineStyleDropDownOpening(object sender, EventArgs e)
        {
            var lineStyle = _chart.Control.get_ObjectStyle(_objectType, _objectName);
            tsmiObjectLineStyleSolid.Checked = lineStyle == 0;
            tsmiObjectLineStyleDashDot.Checked = lineStyle == 1;
            tsmiObjectLineStyleDot.Checked = lineStyle == 2;
        }

        /// <summary>
        /// The menu item's Tag holds the style number. A non-numeric Tag makes int.Parse throw, and
        /// nothing here catches it.
        /// </summary>
        private void OnObjectLineStyle_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null) return;
            int value = int.Parse("" + item.Tag);
            _chart.Control.set_ObjectStyle(_objectType, _objectName, value);
            ChartUpdate();
        }

        /// <summary>
        /// Weights 1 to 4 map to thin, medium, thick and very thick. Other weights leave all four
        /// unticked.
        /// </summary>
        private void OnObjectWeightDropDownOpening(object sender, EventArgs e)
        {
            var lineWeight = _chart.Control.get_ObjectWeight(_objectType, _objectName);
            tsmiObjectWeightThin.Checked = lineWeight == 1;
            tsmiObjectWeightMedium.Checked = lineWeight == 2;
            tsmiObjectWeightThick.Checked = lineWeight == 3;
            tsmiObjectWeightVeryThick.Checked = lineWeight == 4;
        }

        private void OnObjectWeight_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null) return;
            int value = int.Parse("" + item.Tag);
            _chart.Control.set_ObjectWeight(_objectType, _objectName, value);
            ChartUpdate();
        }

        /// <summary>
        /// The fill-style calls take name before type, the reverse of the style and weight calls.
        /// </summary>
        private void OnObjectFillStyleDropDownOpening(object sender, EventArgs e)
        {
            STOCKCHARTXLib.FillStyle fillStyle = _chart.Control.get_ObjectFillStyle(_objectName, _objectType);
            tsmiObjectFillStyleTransparent.Checked = fillStyle == STOCKCHARTXLib.FillStyle.scFillStyleTransparent;
            tsmiObjectFillStyleOpaque.Checked = fillStyle == STOCKCHARTXLib.FillStyle.scFillStyleOpaque;
        }

        private void OnObjectFillStyle_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null) return;
            int value = int.Parse("" + item.Tag);
            _chart.Control.set_ObjectFillStyle(_objectName, _objectType, (STOCKCHARTXLib.FillStyle) value);
            ChartUpdate();
        }

        /// <summary>
        /// Sets the stored object's text to "Sample" and redraws.
        /// </summary>
        private void OnObjectText_Click(object sender, EventArgs e)
        {
            _chart.Control.set_ObjectText(_objectType, _objectName, "Sample");
            ChartUpdate();
        }

        /// <summary>
        /// The menu item's Tag is parsed and cast to ZOrder for the stored object.
        /// </summary>
        private void OnObjectOrder_Click(object sender, EventArgs e)
        {
            var item = sender as ToolStripMenuItem;
            if (item == null) return;
            int value = int.Parse("" + item.Tag);
            _chart.Control.set_ObjectZOrder(_objectName, _objectType, (STOCKCHARTXLib.ZOrder) value);
            ChartUpdate();
        }

        /// <summary>
        /// Removes the stored object. "hl"/"vl" names are also dropped from
        /// HorizontalVerticalLines, so ThemeChanged no longer recolors them.
        /// </summary>
        private void OnObjectDelete_Click(object sender, EventArgs e)
        {
            _chart.Control.RemoveObject(_objectType, _objectName);
            tsbtnDelete.Enabled = false;
            ChartUpdate();
            if (_objectName.StartsWith("hl") || _objectName.StartsWith("vl"))
            {
                if (_chart.HorizontalVerticalLines.Contains(_objectName))
                {
                    _chart.HorizontalVerticalLines.Remove(_objectName);
                }
            }
        }

        /// <summary>
        /// Deletes the selected series and stops timer1, which ItemLeftClick and SelectSeries start
        /// while something is selected.
        /// </summary>
        private void OnSeriesDelete_Click(object sender, EventArgs e)
        {
            DeleteSeries();
            timer1.Enabled = false;
        }

        /// <summary>
        /// Deletes whatever the control currently has selected rather than the last clicked object.
        /// Labels, arrows, text, comments and series go through series deletion. Trend lines,
        /// Fibonacci retracements and candles go through object deletion. Any other type removes
        /// nothing. Afterwards the button is disabled, timer1_Tick runs once directly and the chart
        /// redraws.
        /// </summary>
        private void OnDeleteButton_Click(object sender, EventArgs e)
        {
            _objectName = _chart.Control.SelectedKey;
            _objectType = _chart.Control.SelectedType;
            if (_objectType == STOCKCHARTXLib.ObjectType.scObjectLabel ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectArrow ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectText ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectComment ||
                _objectType == STOCKCHARTXLib.ObjectType.scObjectSeries)
            {
                OnSeriesDelete_Click(this, EventArgs.Empty);
            }
            else if (_objectType == STOCKCHARTXLib.ObjectType.scObjectTrendLine ||
                     _objectType == STOCKCHARTXLib.ObjectType.scObjectFibonacciRetracement ||
                     _objectType == STOCKCHARTXLib.ObjectType.scObjectCandle)
            {
                OnObjectDelete_Click(this, EventArgs.Empty);
            }
            tsbtnDelete.Enabled = false;
            timer1_Tick(null, null);
            ChartUpdate();
        }
    }
}
