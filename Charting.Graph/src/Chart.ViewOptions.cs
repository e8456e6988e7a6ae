/*
 * Binds the chart's toolbar buttons and menu items to view settings on the StockChartX control:
 * price style, series weight, crosshairs, titles, separators, grids, scale, zoom, scrolling,
 * Darvas boxes and the bar interval. Most features pair an event handler that reads the clicked
 * item's Checked state or Tag with an internal setter that writes the control property and the
 * matching menu and button check states together, so either UI path stays in sync. Zoom, scroll
 * and interval changes recompute the scroll bar range from the control's record counts and then
 * redraw. OnLoad wires these pieces up and then restores saved preferences from local .dat files
 * and a serialized series-weight dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;
using AppLogs;
using AxSTOCKCHARTXLib;
using Charting.ChartData;
using Core;
using Newtonsoft.Json.Linq;
using STOCKCHARTXLib;
using CWC = Core.CWC;
using LoginManager = Core.LoginManager;
using WorkSpace = Core.WorkSpace;

namespace Charting.Graph
{
    public partial class Chart : UserControl
    {
        #region Price Style
        /// <summary>
        /// Runs before the price style menu opens and recomputes every check mark from the
        /// control's current PriceStyle, so the menu reflects styles set by code as well as by
        /// clicks. Heiken Ashi has no toolbar button, so only its menu item is updated.
        /// </summary>
        void OnPriceStyleDropDownOpening(object sender, EventArgs e)
        {
            STOCKCHARTXLib.PriceStyle priceStyle = _chart.Control.PriceStyle;
            tsmiPriceStyleCandleVolume.Checked = tsbtnPriceStyleCandleVolume.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psCANDLE);
            tsmiPriceStyleEquiVolume.Checked = tsbtnPriceStyleEquiVolume.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psEQUIVOL);
            tsmiPriceStyleEquiVolumeShadow.Checked = tsbtnPriceStyleEquiVolumeShadow.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psEQUIVOLSHADOW);
            tsmiPriceStyleKagi.Checked = tsbtnPriceStyleKagi.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psKAGI);
            tsmiPriceStylePointAndFigure.Checked = tsbtnPriceStylePointAndFigure.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psPOINTFIG);
            tsmiPriceStyleRenko.Checked = tsbtnPriceStyleRenko.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psRENKO);
            tsmiPriceStyleStandard.Checked = tsbtnPriceStyleStandard.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psSTANDARD);
            tsmiPriceStyleThreeLineBreak.Checked = tsbtnPriceStyleThreeLineBreak.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psTHREELINE);
            tsmiPriceStyleHeikenAshi.Checked = (priceStyle == STOCKCHARTXLib.PriceStyle.psHEIKIN);
        }

        void OnPriceStyle_Click(object sender, EventArgs e)
        {
            // The Tag holds the numeric value of a STOCKCHARTXLib.PriceStyle member; a null or
            // non-numeric Tag makes int.Parse throw FormatException.
            var tsmi = sender as ToolStripItem;
            if (tsmi == null)
            {
                return;
            }
            SetPriceStyle(int.Parse(tsmi.Tag + ""));
        }

        /// <summary>
        /// Styles with parameters ask the user for one value through FrmParams.ShowDlg before
        /// switching; the switch itself happens only when the dialog reports isok. Any exception is
        /// swallowed, but UpdateChart still runs so the chart is redrawn either way.
        /// </summary>
        internal void SetPriceStyle(int ps)
        {
            try
            {
                double value;
                bool isok;
                switch (ps)
                {
                    case (int)STOCKCHARTXLib.PriceStyle.psPOINTFIG:
                        // Point and figure gets its box size parameter set to 0 before the
                        // reversal dialog, whether or not the user then confirms.
                        _chart.Control.set_PriceStyleParam((int)PriceParamID.psParamPointNFigBoxSize, 0);
                        // The dialog default is 1 when switching from another style; when the
                        // chart is already point and figure, the current reversal size is shown so
                        // it can be edited in place. The other parameter styles follow the same
                        // pattern with their own defaults.
                        value = 1;
                        if (_chart.Control.PriceStyle == STOCKCHARTXLib.PriceStyle.psPOINTFIG)
                        {
                            value = _chart.Control.get_PriceStyleParam((int)PriceParamID.psParamPointNFigReversalSize);
                        }
                        value = FrmParams.ShowDlg("Reversal size", value, out isok);
                        if (isok)
                        {
                            _chart.Control.set_PriceStyleParam((int)PriceParamID.psParamPointNFigReversalSize, value);
                        }
                        break;
                    case ((int)STOCKCHARTXLib.PriceStyle.psTHREELINE):
                        value = 1;
                        if (_chart.Control.PriceStyle == STOCKCHARTXLib.PriceStyle.psTHREELINE)
                        {
                            value = _chart.Control.get_PriceStyleParam((int)PriceParamID.psParamThreeLineBreakLines);
                        }
                        value = FrmParams.ShowDlg("Three line break", value, out isok);
                        if (isok)
                        {
                            _chart.Control.set_PriceStyleParam((int)PriceParamID.psParamThreeLineBreakLines, value);
                        }
                        break;
                    case ((int)STOCKCHARTXLib.PriceStyle.psRENKO):
                        value = 0.5;
                        if (_chart.Control.PriceStyle == STOCKCHARTXLib.PriceStyle.psRENKO)
                        {
                            value = _chart.Control.get_PriceStyleParam((int)PriceParamID.psParamRenkoBoxSize);
                        }
                        value = FrmParams.ShowDlg("Box size", value, out isok);
                        if (isok)
                        {
                            _chart.Control.set_PriceStyleParam((int)PriceParamID.psParamRenkoBoxSize, value);
                        }
                        break;
                    case ((int)STOCKCHARTXLib.PriceStyle.psKAGI):
                        value = 0.1;
                        if (_chart.Control.PriceStyle == STOCKCHARTXLib.PriceStyle.psKAGI)
                        {
                            value = _chart.Control.get_PriceStyleParam((int)PriceParamID.psParamKagiReversalSize);
                        }
                        value = FrmParams.ShowDlg("Reversal size", value, out isok);
                        if (isok)
                        {
                            _chart.Control.set_PriceStyleParam((int)PriceParamID.psParamKagiReversalSize, value);
                            // Kagi is always switched to the standard Kagi type together with the
                            // chosen reversal size.
                            _chart.Control.set_PriceStyleParam((int)PriceParamID.psParamKagiType, (double)KagiType.ktSTANDARD);
                        }
                        break;
                    // Heiken Ashi and styles without parameters need no dialog, so they are
                    // applied directly.
                    case (int)STOCKCHARTXLib.PriceStyle.psHEIKIN:
                        isok = true;
                        break;
                    default:
                        isok = true;
                        break;
                }

                if (isok)
                {
                    _chart.Control.PriceStyle = (STOCKCHARTXLib.PriceStyle)ps;
                }
                // The label is refreshed from the requested style number, not from the style the
                // control ended up with.
                SetPriceStyleLableName(ps);
            }
            catch
            {
            }
            _chart.UpdateChart();
        }

        /// <summary>
        /// Converts a STOCKCHARTXLib price style number into the numbering of the local
        /// PriceStyle.PriceType enum and shows its display name. Heikin maps to 1, 0 stays 0, and
        /// every other positive value shifts up by one; for example an input of 3 becomes PriceType
        /// value 4. Enum.Parse accepts numeric strings, so a value with no named member yields an
        /// unnamed enum value, falls to default, and leaves the label unchanged.
        /// </summary>
        void SetPriceStyleLableName(int ps)
        {
            if (ps == (int)STOCKCHARTXLib.PriceStyle.psHEIKIN)
                ps = 1;
            else if (ps > 0)
                ps = ps + 1;

            PriceStyle.PriceType priceType = (PriceStyle.PriceType)(Enum.Parse(typeof(PriceStyle.PriceType), ps.ToString()));
            string psName = "";
            switch (priceType)
            {
                case PriceStyle.PriceType.STANDARD:
                    psName = "Standard";
                    break;
                case PriceStyle.PriceType.HEIKEN:
                    psName = "Heiken Ashi";
                    break;
                case PriceStyle.PriceType.POINTFIG:
                    psName = "Point and Figure";
                    break;
                case PriceStyle.PriceType.RENKO:
                    psName = "Renko";
                    break;
                case PriceStyle.PriceType.KAGI:
                    psName = "Kagi";
                    break;
                case PriceStyle.PriceType.THREELINE:
                    psName = "Three Line Break";
                    break;
                case PriceStyle.PriceType.EQUIVOL:
                    psName = "Equi Volume";
                    break;
                case PriceStyle.PriceType.EQUIVOLSHAD:
                    psName = "Equi Volume Shadow";
                    break;
                case PriceStyle.PriceType.CANDLE:
                    psName = "Candle Volume";
                    break;
                default:
                    break;
            }
            if (!string.IsNullOrEmpty(psName))
                lblPriceStyle.Text = psName + " |";
        }
        #endregion

        #region Series Width

        /// <summary>
        /// The item's Tag selects the direction: "IW" increases, and any other tag decreases.
        /// </summary>
        void OnSeriesWeightChanged(object sender, EventArgs e)
        {
            var tsmi = sender as ToolStripItem;
            if (tsmi == null)
            {
                return;
            }
            SetSeriesWeight(tsmi.Tag + "");
        }

        /// <summary>
        /// Changes the weight of the series named by _objectName by one step and stores the new
        /// value in _seriesWidth under that name, which is the dictionary LoadSeriesWeightFile
        /// restores. The bounds are checked before the step: at 10 an increase still goes to 11,
        /// and only the next click at 11 disables the increase buttons; likewise a decrease from 1
        /// reaches 0, and the next click at 0 disables the decrease buttons. A successful step
        /// re-enables the opposite direction.
        /// </summary>
        internal void SetSeriesWeight(string btnTag)
        {
            int weight = _chart.Control.get_SeriesWeight(_objectName);
            if (btnTag == "IW")
            {
                if (weight > 10)
                {
                    tsbIncSeriesWeight.Enabled = tsmiIncSeriesWeightMain.Enabled = false;

                }
                else
                {
                    _chart.Control.set_SeriesWeight(_objectName, ++weight);
                    tsbDecSeriesWeight.Enabled = tsmiDecSeriesWeightMain.Enabled = true;
                    _seriesWidth[_objectName] = weight;
                }
            }
            else
            {
                if (weight < 1)
                {
                    tsbDecSeriesWeight.Enabled = tsmiDecSeriesWeightMain.Enabled = false;
                }
                else
                {
                    _chart.Control.set_SeriesWeight(_objectName, --weight);
                    tsbIncSeriesWeight.Enabled = tsmiIncSeriesWeightMain.Enabled = true;
                    _seriesWidth[_objectName] = weight;
                }
            }
        }
        #endregion

        #region Show CrosshairLine
        void OnShowCrosshair(object sender, EventArgs e)
        {
            SetCrossHair();
        }

        internal void SetCrossHair()
        {
            // Toggles the control's crosshairs and mirrors the new value into _isShowCrosshair in
            // the same statement.
            _chart.Control.CrossHairs = _isShowCrosshair = !_chart.Control.CrossHairs;
        }
        #endregion

        #region Display Title
        void OnDisplayTitle(object sender, EventArgs e)
        {
            bool display;
            // Any sender that is not a ToolStripButton is cast to ToolStripMenuItem, so another
            // sender type throws InvalidCastException. The other show/hide handlers below use the
            // same pattern.
            if (sender is ToolStripButton)
            {
                display = ((ToolStripButton)sender).Checked;
            }
            else
            {
                display = ((ToolStripMenuItem)sender).Checked;
            }
            ShowHideTitle(display);
        }

        /// <summary>
        /// Reads the state from the menu item, which ShowHideTitle keeps equal to the control and
        /// toolbar button.
        /// </summary>
        internal bool GetTitleShown()
        {
            return tsmiDisplayTitleMain.Checked;
        }

        internal void ShowHideTitle(bool display)
        {
            // Chained assignment writes one value to the control, the menu item and the toolbar
            // button, keeping all three consistent.
            _chart.Control.DisplayTitles = tsmiDisplayTitleMain.Checked = tsbtnDisplayTitles.Checked = display;
        }


        void OnTitleBorderShowHide(object sender, EventArgs e)
        {
            var tsbtn = sender as ToolStripButton;
            bool display = (tsbtn != null) ? tsbtn.Checked : ((ToolStripMenuItem)sender).Checked;
            ShowHideTitleBorder(display);
        }

        internal bool GetTitleBorderShown()
        {
            return tsmiTitleBorders.Checked;
        }

        internal void ShowHideTitleBorder(bool check)
        {
            _chart.Control.DisplayTitleBorder = tsmiTitleBorders.Checked = tsbtnTitleBorders.Checked = check;
        }
        #endregion

        #region Panel Separator
        void OnPanelSeparatorShowHide(object sender, EventArgs e)
        {
            bool display = (sender is ToolStripButton) ? ((ToolStripButton)sender).Checked : ((ToolStripMenuItem)sender).Checked;
            ShowHidePanelSeparator(display);
        }

        internal bool GetPanelSeparatorShown()
        {
            return tsmiPanelSeparators.Checked;
        }

        /// <summary>
        /// HorizontalSeparators controls the lines drawn between chart panels.
        /// </summary>
        internal void ShowHidePanelSeparator(bool check)
        {
            _chart.Control.HorizontalSeparators = tsmiPanelSeparators.Checked = tsbtnPanelSeparator.Checked = check;
        }
        #endregion

        #region Grids
        /// <summary>
        /// Records the choice in _isVerticalGrid and persists it with SaveSet before applying it to
        /// the control.
        /// </summary>
        void OnGridVerticalShowHide(object sender, EventArgs e)
        {
            bool display = (sender is ToolStripButton) ? ((ToolStripButton)sender).Checked : ((ToolStripMenuItem)sender).Checked;
            _isVerticalGrid = display;
            SaveSet();
            VerticalGridShowHide(display);
        }

        internal bool GetVerticalGridShown()
        {
            _isVerticalGrid = !tsmiGridVertical.Checked;
            SaveSet();
            return tsmiGridVertical.Checked;
        }

        internal void VerticalGridShowHide(bool check)
        {
            // The vertical grid is the control's XGrid, the lines at x-axis positions; the
            // horizontal grid below is YGrid.
            _chart.Control.XGrid = tsmiGridVertical.Checked = tsbtnVGrid.Checked = check;
        }

        /// <summary>
        /// Here the grid is applied first and then saved, the reverse order of the vertical
        /// handler.
        /// </summary>
        void OnGridHorizontalShowHide(object sender, EventArgs e)
        {
            bool display = (sender is ToolStripButton) ? ((ToolStripButton)sender).Checked : ((ToolStripMenuItem)sender).Checked;
            HorizontalGridShowHide(display);
            _isHorizontalGrid = display;
            SaveSet();
        }

        internal bool GetHorizontalGridShown()
        {
            _isHorizontalGrid = !tsmiGridHorizontal.Checked;
            SaveSet();
            return tsmiGridHorizontal.Checked;
        }

        internal void HorizontalGridShowHide(bool check)
        {
            _chart.Control.YGrid = tsmiGridHorizontal.Checked = tsbtnHGrid.Checked = check;
        }
        #endregion

        #region Set Alignment
        void OnScaleAlignChanged(object sender, EventArgs e)
        {
            SetAlignment(int.Parse(((ToolStripItem)sender).Tag + ""));
        }

        /// <summary>
        /// The raw value goes to the control, but the check marks treat every value other than
        /// amkLEFT as right alignment.
        /// </summary>
        internal void SetAlignment(int align)
        {
            _chart.Control.Alignment = align;
            if (align == (int)AlignModes.amkLEFT)
            {
                tsmiScaleLeftAlign.Checked = tsbtnScaleLeftAlign.Checked = true;
                tsmiScaleRightAlign.Checked = tsbtnScaleRightAlign.Checked = false;
            }
            else
            {
                tsmiScaleRightAlign.Checked = tsbtnScaleRightAlign.Checked = true;
                tsmiScaleLeftAlign.Checked = tsbtnScaleLeftAlign.Checked = false;
            }
            _chart.UpdateChart();
        }
        #endregion

        #region Set Scale Type
        void OnScaleTypeChanged(object sender, EventArgs e)
        {
            SetScaleType(int.Parse(((ToolStripItem)sender).Tag + ""));
        }

        /// <summary>
        /// Any value other than stLINEAR is applied as stSEMILOG, and both the menu and toolbar
        /// pairs are set so exactly one scale appears checked.
        /// </summary>
        internal void SetScaleType(int st)
        {
            _chart.Control.ScaleType = (st == (int)STOCKCHARTXLib.ScaleType.stLINEAR ? STOCKCHARTXLib.ScaleType.stLINEAR : STOCKCHARTXLib.ScaleType.stSEMILOG);
            if (st == (int)STOCKCHARTXLib.ScaleType.stLINEAR)
            {
                tsmiLinearScale.Checked = tsbtnLinearScale.Checked = true;
                tsmiSemilogScale.Checked = tsbtnSemilogScale.Checked = false;
            }
            else
            {
                tsmiLinearScale.Checked = tsbtnLinearScale.Checked = false;
                tsmiSemilogScale.Checked = tsbtnSemilogScale.Checked = true;
            }
            ChartUpdate();
        }
        #endregion
        
        #region  Add Text
        void OnAddText(object sender, EventArgs e)
        {
            // Sets the flag before the call so code handling the resulting text can tell a
            // user-added text object apart; the current timestamp is the initial text.
            _isUserTextAdd = true;
            _chart.Control.AddUserDefinedText(DateTime.Now.ToString());
        }
        #endregion

        #region Zoom Out
        void OnZoomOut(object sender, EventArgs e)
        {
            ZoomOut();
        }

        /// <summary>
        /// Widens the view by one fifth of the visible record count, only while some records are
        /// hidden. For example, records 1 to 100 visible out of 500 gives div 100 and dd 20;
        /// because the first visible record is 1, the view is first scrolled right 20 records and
        /// then zoomed out by 20. The following ScrollRight by LastVisibleRecord moves the view
        /// toward the newest records. Resetting MaxDisplayRecords to 0 and AdjustScrollBar keep the
        /// scroll bar and drawing consistent with the new range.
        /// </summary>
        internal void ZoomOut()
        {
            int div = _chart.Control.LastVisibleRecord - _chart.Control.FirstVisibleRecord + 1;
            if (_chart.Control.RecordCount > div)
            {
                int dd = div / 5;
                if (_chart.Control.FirstVisibleRecord == 1)
                {
                    _chart.Control.ScrollRight(dd);
                }
                _chart.Control.ZoomOut(dd);
                _chart.Control.ScrollRight(_chart.Control.LastVisibleRecord);
                AdjustScrollBar();
                _chart.Control.MaxDisplayRecords = 0;
                ChartUpdate();
            }
        }
        #endregion

        #region Zoom In
        void OnZoomIn(object sender, EventArgs e)
        {
            ZoomIn();
        }

        /// <summary>
        /// Narrows the view by one tenth of the visible record count; for 100 visible records dd is
        /// 10, and fewer than 10 visible records gives dd 0. No lower bound is checked here, unlike
        /// ZoomOut's record count test.
        /// </summary>
        internal void ZoomIn()
        {
            int lv = _chart.Control.LastVisibleRecord - _chart.Control.FirstVisibleRecord + 1;
            int dd = lv / 10;
            _chart.Control.ZoomIn(dd);
            _chart.Control.ScrollRight(_chart.Control.LastVisibleRecord);
            AdjustScrollBar();
            _chart.Control.MaxDisplayRecords = 0;
            ChartUpdate();
        }
        #endregion

        #region Zoom Selective
        void OnZoomSelective(object sender, EventArgs e)
        {
            SelectiveZoom();
        }

        void OnDragZoomEnabledisable(object sender, EventArgs e)
        {
            DragZoomEnabledisable();
        }
        /// <summary>
        /// Toggles drag mode: the control receives the new value and the same value is stored in
        /// LoginManager.ChartDragDrop, so it is shared beyond this chart instance.
        /// </summary>
        internal void DragZoomEnabledisable()
        {
            _chart.Control.EnableDragChart = !(IsDragandDrop);
            IsDragandDrop = !(IsDragandDrop);
            LoginManager.ChartDragDrop = IsDragandDrop;
        }

        internal bool GetDragandDropEnable()
        {
            return IsDragandDrop;
        }

        internal void SelectiveZoom()
        {
            // Hands control to the chart component's own user-defined zoom selection.
            _chart.Control.ZoomUserDefined();
            
        }
        #endregion

        #region Zoom Reset
        void OnZoomReset(object sender, EventArgs e)
        {
            ResetZoom();
        }

        /// <summary>
        /// Restores the control's zoom and clears MaxDisplayRecords so the chart is not held to the
        /// record count set by ChartTypeChange.
        /// </summary>
        internal void ResetZoom()
        {
            _chart.Control.ResetZoom();
            _chart.Control.MaxDisplayRecords = 0;
            ChartUpdate();
        }
        #endregion

        #region Scroll Bar
        /// <summary>
        /// Turns the scroll bar's change into a relative scroll of the chart; moving from 10 to 15
        /// scrolls right by 5 records, and 15 back to 12 scrolls left by 3. No change means no
        /// redraw.
        /// </summary>
        void OnScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (e.NewValue == e.OldValue)
            {
                return;
            }
            if (e.NewValue > e.OldValue)
            {
                _chart.Control.ScrollRight(e.NewValue - e.OldValue);
            }
            else
            {
                _chart.Control.ScrollLeft(e.OldValue - e.NewValue);
            }
            ChartUpdate();
       }
        #endregion
        
        #region Draba Boxes
        void OnDarvaboxes_Click(object sender, EventArgs e)
        {
            bool display = (sender is ToolStripButton) ? ((ToolStripButton)sender).Checked : ((ToolStripMenuItem)sender).Checked;
            ShowHideDarvasBox(display);

        }

        internal bool GetDarvaboxShow()
        {
            return tsmiDarvaBoxes.Checked;
        }

        internal void ShowHideDarvasBox(bool check)
        {
            // Darvas boxes follow the same pattern, with the menu item as the source
            // GetDarvaboxShow reads.
            _chart.Control.DarvasBoxes = tsmiDarvaBoxes.Checked = tsbtnDarvaBoxes.Checked = check;
        }
        #endregion

        #region Volume panel
        void OnVolumePanelShowHide(object sender, EventArgs e)
        {
            if(sender is ToolStripButton)
            {
                bool display=((ToolStripButton)sender).Checked;
            }
            else
            {
               bool display=((ToolStripMenuItem)sender).Checked;

            }
        }
        #endregion

        #region DateSeparator


        /// <summary>
        /// Showing separators takes effect only on intraday charts; a show request on a history
        /// chart changes nothing except the redraw. Hiding applies to any chart type. Each change
        /// is stored in LoginManager._Ischartdateshowhidesepreator, and OnLoad reads
        /// LoginManager.Ischartdateshowhidesepreator to restore it.
        /// </summary>
        internal void DateSeparatorShowHide(bool show)
        {
            if (show && _chart.ChartType == ChartingType.Intraday)
            {
                _chart.IsShowDateSeparator = true;
                LoginManager._Ischartdateshowhidesepreator = true;
                _chart.ShowDateSeparator();
            }
            else if (!show)
            {
                _chart.HideDateSeparator();
                LoginManager._Ischartdateshowhidesepreator = false;
                _chart.IsShowDateSeparator = false;
            }
            _chart.UpdateChart();
        }
        #endregion

        #region Customize Colors
        void OnCustomizeColors(object sender, EventArgs e)
        {
            CustomizeColor();
        }

        internal void CustomizeColor()
        {
            // Passes the parent form so the color dialog is shown relative to it; the colors are
            // applied to the control passed in.
            Customize.ShowCustomizeColors(_chart.Control,ParentForm);
        }
        #endregion

        #region Alert
        void OnSetAlerts(object sender, EventArgs e)
        {
            SetAlert();
        }

        internal void SetAlert()
        {
            // Opens the alert window only when the ALERTSMANAGER feature check passes, using this
            // chart's Token and the saved window bounds for FrmAlert.
            if (FeatureMaster.AcceptedSilent("ALERTSMANAGER"))
            {
                WorkSpace.Manager.Create("FrmAlert", Token, WindowsBound.Get("FrmAlert"));
            }
        }
        #endregion
        
        #region LoginFunctions
         #region ScrollBar Adjust
        /// <summary>
        /// The scroll bar position is a first-visible-record index. With 500 records and 100
        /// visible, Maximum is 401 and Value is FirstVisibleRecord; when everything fits, Maximum
        /// is not above Minimum and the bar is hidden. Setting Value outside the range throws in
        /// WinForms, which is logged rather than propagated.
        /// </summary>
        void AdjustScrollBar()
        {
            try
            {
                scrollBar.Minimum = 1;
                scrollBar.Maximum = _chart.Control.RecordCount - _chart.Control.VisibleRecordCount + 1;
                if (scrollBar.Maximum > scrollBar.Minimum)
                {
                    scrollBar.Visible = true;
                    scrollBar.Value = _chart.Control.FirstVisibleRecord;
                }
                else
                {
                    scrollBar.Visible = false;
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
        }
        #endregion

        #region Chart Changing
        void ChartUpdate()
        {
            _chart.UpdateChart();
        }
        #endregion

        #region  IntervalChanged
        /// <summary>
        /// Reacts only to toolbar buttons; the Tag is the interval code. The current template is
        /// saved before the interval change, and the custom interval text box is cleared so it does
        /// not show a stale value.
        /// </summary>
        void OnChartTypeChanged(object sender, EventArgs e)
        {
            var btn = sender as ToolStripButton;
            if (btn == null)
            {
                return;
            }
            _tick = 0;
            string tag = btn.Tag + "";
            txtEditInterval.Text = "";
            _chart.SaveTemplate(false);
            ChartTypeChange(tag);
        }


        /// <summary>
        /// Switches the chart between intervals in two passes: the first switch picks intraday or
        /// history mode and the caption, the second chooses period and timefactor and checks the
        /// matching button after all were cleared above. MaxDisplayRecords keeps the current
        /// visible count when it is above 5, otherwise 130 records.
        /// </summary>
        void ChartTypeChange(string tag)
        {
            lblRemainSecs.Text = "";
            _chartLoading = true;
            _chart.Control.MaxDisplayRecords = _chart.Control.VisibleRecordCount > 5 ? _chart.Control.VisibleRecordCount : 130;
            tsbtnWeekChart.Checked = tsbtnMonthChart.Checked = tsbtnDayChart.Checked = tsbtn60Min.Checked = tsbtn30Min.Checked = tsbtn15Min.Checked = tsbtn10Min.Checked = tsbtn5Min.Checked = tsbtn1Min.Checked = false;
            int timefactor, period;
            timefactor = 300; period = 0;
            _selInterval = tag;
            switch (tag)
            {
                case "1":
                case "5":
                case "10":
                case "15":
                case "30":
                case "60":
                    _chart.ChartType = ChartingType.Intraday;
                    _newtype = ChartingType.Intraday;
                    SetText(tag + "M");
                    break;
                case "D":
                case "W":
                case "M":
                    _chart.ChartType = ChartingType.History;
                    _newtype = ChartingType.History;
                    SetText(tag);
                    break;
                // Any tag that is not a preset button is treated as a number of minutes for an
                // intraday chart.
                default:
                    _chart.ChartType = ChartingType.Intraday;
                    _newtype = ChartingType.Intraday;
                    SetText(tag + "M");
                    break;
            }

            switch (tag)
            {
                case "1":
                    period = _periodIntra[1];
                    timefactor = _intervalIntra[0];
                    tsbtn1Min.Checked = true;
                    break;
                case "5":
                    period = _periodIntra[2];
                    timefactor = _intervalIntra[1];
                    tsbtn5Min.Checked = true;
                    break;
                case "10":
                    period = _periodIntra[4];
                    timefactor = _intervalIntra[2];
                    tsbtn10Min.Checked = true;
                    break;
                case "15":
                    period = _periodIntra[4];
                    timefactor = _intervalIntra[3];
                    tsbtn15Min.Checked = true;
                    break;
                case "30":
                    period = _periodIntra[6];
                    timefactor = _intervalIntra[4];
                    tsbtn30Min.Checked = true;
                    break;
                case "60":
                    period = _periodIntra[6];
                    timefactor = _intervalIntra[5];
                    tsbtn60Min.Checked = true;
                    break;
                case "D":
                    timefactor = _intervalHistoryCtrl[0];
                    tsbtnDayChart.Checked = true;
                    break;
                case "W":
                    timefactor = _intervalHistoryCtrl[1];
                    tsbtnWeekChart.Checked = true;
                    break;
                case "M":
                    timefactor = _intervalHistoryCtrl[2];
                    tsbtnMonthChart.Checked = true;
                    break;
                // Custom minutes: timefactor becomes minutes times 60, and the period comes from
                // _periodIntra by range. For example "3" gives interval 180 and period
                // _periodIntra[2]; "120" gives 7200 and _periodIntra[6]. Above 240 the minute
                // count itself becomes the period. A non-numeric tag makes int.Parse throw
                // FormatException.
                default:
                    int ta = int.Parse(tag);
                    int interval = ta * 60;
                    if (ta <= 5)
                    {
                        ta = _periodIntra[2];
                    }
                    else if (ta <= 30)
                    {
                        ta = _periodIntra[4];
                    }
                    else if (ta <= 60)
                    {
                        ta = _periodIntra[6];
                    }
                    else if (ta <= 240)
                    {
                        ta = _periodIntra[6];
                    }
                    period = ta;
                    timefactor = interval;
                    break;
            }
            // ChangeMode runs only when the mode actually changes between intraday and history;
            // _oldtype remembers the last applied mode.
            if (_oldtype != _newtype)
            {
                _chart.ChangeMode();
                _oldtype = _newtype;
            }
            if (_chart.ChartType == ChartingType.Intraday)
            {
                _chart.Control.RealTimeXLabels = true;
                // _intraperiods only grows here, then is capped at 5 when timefactor is below 300;
                // with a custom "3" minute interval, 180 is below 300, so at most 5 periods are
                // requested.
                if (_intraperiods < period)
                {
                    _intraperiods = period;
                }
                if (timefactor < 300 && _intraperiods > 5)
                {
                    _intraperiods = 5;
                }
                _timefact = timefactor;
                _chart.SetInterval(timefactor, false);
                _chart.SetIntraChartPeriod(_intraperiods);
            }
            else if (_chart.ChartType == ChartingType.History)
            {
                _chart.Control.RealTimeXLabels = false;
                _timefact = timefactor;
                _chart.SetInterval(timefactor, false);
                _chart.SetHistoryChartPeriod(0);
            }
        }
        #endregion
        #endregion

        #region Override
        protected override void OnLoad(EventArgs e)
        {
            #region Design Check
            // Skips all runtime setup in the designer, where the control's data, files and
            // services are not available.
            if (DesignMode)
            {
                return;
            }
            #endregion

            InitText();
            InitImages();
            LoadIndicators();
            AutoFillSymbols();
            // Restores the stored date separator choice before InitChart.
            DateSeparatorShowHide(LoginManager.Ischartdateshowhidesepreator);
            InitChart();
            // Every scroll, resize, series move or deletion on the control changes the visible
            // range, so each recomputes the scroll bar.
            _chart.Control.Scroll += (s, d) => { AdjustScrollBar(); };
            _chart.Control.Resize += (s, d) => { AdjustScrollBar(); };
            _chart.Control.SeriesMoved += (s, d) => { AdjustScrollBar(); };
            _chart.Control.DeleteSeries += (s, d) => { AdjustScrollBar(); };
            _ctxMenuStrip = _chartCMenu.MkMenu(this);
            _ctxRightClickMenuStrip = CMenuSym.MkMenu(false);
            if (ParentForm != null)
                ParentForm.FormClosing += ParentForm_FormClosing;
            txtBaseSymbol.AutoCompleteMode = AutoCompleteMode.Suggest;
            txtBaseSymbol.AutoCompleteSource = AutoCompleteSource.CustomSource;
            Customize.LoadCustomization(_chart.Control);
            AppLogs.Logs.WriteFeatureCount("MAINCHART");
            // The buy/sell signal objects are created only when the BUYSELLSIGNALS feature check
            // passes.
            if (FeatureMaster.AcceptedSilent("BUYSELLSIGNALS"))
            {
                _chart.MkMacdSignal();
                _chart.MkSmaSignal();
                _chart.MkStochasticSignal();
                _chart.MkRsiSignal();
                _chart.MkSuptrdSignal();
                _chart.MkEmaSignal();
            }

            // Runs after the signals are created so LoadSignalConfiguration finds them in
            // SignalDict.
            LocalFileRead();

            if (IsAggreagteFromStart)
                GetMarketOpenTime();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills SegmentOpenTime from the server's market-open list, waiting at most a
        /// RequestTimeout of 5000. Each entry in the JSON "Data" array gives SegmentId and Open;
        /// ids that fail to parse or are not positive are skipped, and a repeated id overwrites the
        /// earlier time. Network or parse failures are logged, leaving any entries already stored.
        /// </summary>
        private void GetMarketOpenTime()
        {
             CWC cwc = new CWC { RequestTimeout = 5000 };
             string url = string.Format("https://{0}/APIEXGINFO/api/MarketOpen", LoginManager.DataServerIP);

             try
             {


                 foreach (JToken segInfo in (JArray)JToken.Parse(cwc.DownloadString(new Uri(url))).SelectToken("Data"))
                 {
                     string seg = segInfo["SegmentId"].ToString();
                     string openTime = segInfo["Open"].ToString();
                     int segmentId;
                     int.TryParse(seg, out segmentId);
                     if (segmentId > 0)
                         SegmentOpenTime[segmentId] = openTime;
                 }
             }
             catch (Exception ex)
             { Logs.Write(ex); }      
        }

        void LocalFileRead()
        {
            #region Common configuration
            try
            {
                if (File.Exists(_path + "CSet.dat"))
                {
                    string[] lines = File.ReadAllLines(_path + "CSet.dat");

                    if (lines.Length > 5)
                    {
                        tsmiToolbar.Checked = (lines[0] == "1");
                        _isHide = (lines[1] == "1");
                        if (_isHide)
                        {
                            // Collapsing and hiding the panel together keeps the split container
                            // from reserving space for it.
                            splitContainer1.Panel1Collapsed = true;
                            splitContainer1.Panel1.Hide();
                        }
                        else
                        {
                            splitContainer1.Panel1Collapsed = false;
                            splitContainer1.Panel1.Show();
                        }
                        tspnlLeft.Visible = (lines[2] == "1");
                        IsPCls = (lines[3] == "1");
                        IsRsLevel = (lines[4] == "1");
                    }

                    if (lines.Length > 7)
                    {
                        _isVerticalGrid = (lines[6] == "1");
                        _isHorizontalGrid = (lines[7] == "1");
                        VerticalGridShowHide(_isVerticalGrid);
                        HorizontalGridShowHide(_isHorizontalGrid);
                    }

                    if (lines.Length > 8)
                    {
                        // An unparsable style leaves _cstyle at 0; any value under 500 is replaced
                        // by 501 before being cast to ChartingStyle.
                        int.TryParse(lines[8], out _cstyle);
                        if (_cstyle < 500)
                        {
                            _cstyle = 501;
                        }
                        _selStyle = (ChartingStyle)_cstyle;
                    }

                    if (lines.Length > 9)
                    {
                        IsAutoDefaultTemplateSave = (lines[9] == "1");
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            #endregion
            LoadSignalConfiguration();
            LoadChartPreferences();
            LoadFibonacciRetracement();
            LoadSeriesWeightFile();
        }

        /// <summary>
        /// Restores the per-series weights that SetSeriesWeight records; a missing file leaves
        /// _seriesWidth unchanged, and a read or type error is logged with _seriesWidth unchanged.
        /// </summary>
        void LoadSeriesWeightFile()
        {
            string file = _path + "CSeriesSet.dat";
            if (File.Exists(file))
            {
                try 
                {
                    using (FileStream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
                    {
                        var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        // The binder limits which types the BinaryFormatter may create while
                        // reading this file.
                        formatter.Binder = new SeriesWeightBinder();
                        _seriesWidth = formatter.Deserialize(stream) as Dictionary<string, int>;
                    }
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }
            }
        }

        /// <summary>
        /// Accepts only the types a Dictionary&lt;string, int&gt; uses when serialized: the
        /// dictionary, its key-value pairs and pair array, string, int, and string comparers from
        /// the core library, since the dictionary stores its comparer. Any other type, or one that
        /// cannot be resolved, raises SerializationException and stops deserialization.
        /// </summary>
        sealed class SeriesWeightBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null &&
                    (type == typeof(Dictionary<string, int>) ||
                     type == typeof(KeyValuePair<string, int>) ||
                     type == typeof(KeyValuePair<string, int>[]) ||
                     type == typeof(string) ||
                     type == typeof(int) ||
                     (type.Assembly == typeof(object).Assembly && typeof(IEqualityComparer<string>).IsAssignableFrom(type))))
                {
                    return type;
                }
                throw new SerializationException("Unexpected type in series settings: " + typeName);
            }
        }

        void LoadSignalConfiguration()
        {
            #region Signal configuration
            try
            {
                if (File.Exists(_path + "SigSet.dat"))
                {
                    string[] sigFile = File.ReadAllLines(_path + "SigSet.dat");
                    if (sigFile.Length < 3)
                    {
                        return;
                    }
                    int s1, s2;
                    int.TryParse(sigFile[0], out s1);
                    int.TryParse(sigFile[1], out s2);
                    if (_chart.SignalDict.ContainsKey("SMA"))
                    {
                        object[] sigParams = { s1, s2 };
                        _chart.SignalDict["SMA"].SetParams(sigParams);
                        // Sets both the default and the current selection from the same flag.
                        _chart.SignalDict["SMA"].IsDefaultSel = _chart.SignalDict["SMA"].IsSelect = (sigFile[2] == "1");
                    }

                    if ((sigFile.Length > 5) && _chart.SignalDict.ContainsKey("MACD"))
                    {
                        int.TryParse(sigFile[3], out s2);
                        int.TryParse(sigFile[4], out s1);
                        int s3;
                        int.TryParse(sigFile[5], out s3);
                        object[] sigParams = { s2, s1, s3 };
                        _chart.SignalDict["MACD"].SetParams(sigParams);
                        _chart.SignalDict["MACD"].IsDefaultSel = _chart.SignalDict["MACD"].IsSelect = (sigFile[6] == "1");
                    }
                    if (sigFile.Length > 10)
                    {
                        GetRsiSettings(sigFile);
                    }

                    if (sigFile.Length > 14)
                    {
                        GetStochasticSettings(sigFile);
                    }
                    if (sigFile.Length > 17)
                    {
                        GetSuperTrendEmaSettings(sigFile);
                    }
                    if (sigFile.Length > 20)
                    {
                        GetEmaSettings(sigFile);
                    }
                    if (sigFile.Length > 21)
                    {
                        _chart.IsSignalOrderWinTrigger = (sigFile[21] == "1");
                    }
                }
            }
            catch (Exception ex)
            {
                Logs.Write(ex);
            }
            #endregion
        }

        private void GetRsiSettings(string[] se)
        {
            if (_chart.SignalDict.ContainsKey("RSI"))
            {
                int s1, s2, s3;
                int.TryParse(se[7], out s1);
                int.TryParse(se[8], out s2);
                int.TryParse(se[9], out s3);
                object[] sigParams = { s1, s2, s3 };
                _chart.SignalDict["RSI"].SetParams(sigParams);
                _chart.SignalDict["RSI"].IsDefaultSel = _chart.SignalDict["RSI"].IsSelect = (se[10] == "1");
            }
        }
        private void GetStochasticSettings(string[] se)
        {
            if (_chart.SignalDict.ContainsKey("STOCHASTIC"))
            {
                int s1, s2, s3;
                int.TryParse(se[11], out s1);
                int.TryParse(se[12], out s2);
                int.TryParse(se[13], out s3);
                object[] sigParams = { s1, s2, s3 };
                _chart.SignalDict["STOCHASTIC"].SetParams(sigParams);
                _chart.SignalDict["STOCHASTIC"].IsDefaultSel = _chart.SignalDict["STOCHASTIC"].IsSelect = (se[14] == "1");
            }
        }
        #endregion
    }
}
