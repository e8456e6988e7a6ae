/*
 * Builds a layout editor: a strip of tool buttons above a panel, where dragging a button onto the
 * panel passes that button's Tag string to the drop target. The constructor builds the designer
 * controls and switches the panel into design mode. It then adds the buttons the feature checks
 * allow and sets localised texts, images and drag handlers. A left-button move over a draggable
 * button builds a cursor from its image into _cursor and starts the drag from the strip.
 * GiveFeedback shows that cursor while the target reports Move; Save hands the panel to
 * WorkSpaceManager, and Clear reloads a system workspace after a Yes.
 */
#region using

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Core;
using Images;
using Prog;
using Prog.WorkSpaces;

#endregion

namespace Prog.WorkSpaces
{
    /// <summary>
    /// Workspace Panel
    /// </summary>
    public class WorkSpaceCreator : UserControl
    {
        #region Private Variables

        /// <summary>
        /// Holds the cursor built when a drag starts, so TSItemsGiveFeedback can show it for the
        /// rest of that drag. It is replaced on every new drag.
        /// </summary>
        private Cursor _cursor = null;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStripButton tsbtnDelete;
        private ToolStripButton tsbtnSave;
        private System.Windows.Forms.ToolStripButton tsbtnMBO;
        /// <summary>
        /// The strip that holds every tool button. Drags are started from it through each button's
        /// Owner, so it is the drag source, and InitEvents wires its GiveFeedback as well as each
        /// button's.
        /// </summary>
        private CToolStrip tsWSCreator;
        private ToolStripButton tsbtnErase;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbtnChart;
        private ToolStripButton tsbtnRSIsymbols;
        private ToolStripButton tsbtnRSIsectors;
        private ToolStripButton tsbtnSymTS;
        private ToolStripButton tsbtnTSSummary;
        private ToolStripButton tsbtnTSFilter;
        private ToolStripButton tsbtnMBP;
        private ToolStripButton tsbtnAllMarketTSFilter;
        private ToolStripButton tsbtnRSIAllSymbol;
        private ToolStripButton tsbtnWatchList;
        private ToolStripButton tsbtnSymMovement;
        private ToolStripButton tsbtnDetailedView;
        private ToolStripButton tsbtnOnlybuyerorseller;
        private ToolStripButton tsbtnUnusualVol;
        private ToolStripButton tsbtnSymCrossRSLevels;
        private ToolStripButton tsbtnLivescanner;
        private ToolStripButton tsbtnMovingAvg;
        private ToolStripButton tsbtnOppfinder;
        private ToolStripButton tsbtnMktdynamics;
        private ToolStripButton tsbtnHighLow;
        private ToolStripButton tsbtnmktbreadth;
        private ToolStripButton tsbtntrendscan;
        private ToolStripButton tsbtnRollover;
        private ToolStripButton tsbtnFutSpread;
        private ToolStripButton tsbtnTopStks;
        private ToolStripButton tsbtnActContract;
        private ToolStripButton tsbtnIndicesView;
        /// <summary>
        /// The drop target for drags started from the strip, since AllowDrop is set on it in
        /// InitializeComponent. It is also the object that the Save button hands to
        /// WorkSpaceManager.
        /// </summary>
        private WorkspacePanel workspacePanel;
        private ToolStripButton tsbtnOpenVsHighLow;
        private ToolStripButton tsbtnActionInFutures;
        private ToolStripButton tsbtnBuisnessNews;
        private ToolStripButton tsbtnAnnounce;
        private ToolStripButton tstbnvolumeScanner;

        #endregion

        #region Constructor

        /// <summary>
        /// Workspace Panel
        /// </summary>
        public WorkSpaceCreator()
        {
            // Every Init method below reads button fields that this call creates, so it must run
            // first; calling any of them earlier would throw NullReferenceException on the
            // still-null fields.
            InitializeComponent();

            // These two settings reverse the values set in InitializeComponent, so they must stay
            // after that call or the designer values would win.
            workspacePanel.EnableRemovePanel = false;
            workspacePanel.IsDesignMode = true;

            // Show only the buttons that are updated in FM table.
            InitControls();

            // InitText and InitImages only set properties, so their order relative to each other
            // does not matter. They also touch buttons that InitControls did not add. InitEvents
            // needs neither when it wires the handlers, but a later drag reads the Image set by
            // InitImages.
            InitText();
            InitImages();
            InitEvents();
        }

        /// <summary>
        /// Puts the buttons the licence allows onto the strip, and the order of these calls sets
        /// their order there. Buttons such as the live scanner, moving average, trend scanner and
        /// market breadth are not in the designer's item list, so this method is their only way
        /// onto the strip.
        /// </summary>
        private void InitControls()
        {
            // Save, Clear and Watch List are added whatever the licence allows.
            tsWSCreator.Items.Add(tsbtnSave);
            // Save, Delete and Erase keep the default left alignment, while most other buttons are
            // set to Right in InitializeComponent. The right-aligned buttons therefore sit at the
            // far end of the strip, apart from this left group.
            tsWSCreator.Items.Add(tsbtnDelete);
            tsWSCreator.Items.Add(tsbtnWatchList);

            // Each gated button is added only when its feature key check returns true. The feature
            // keys do not always match the string keys used later: this list uses "RSL" and
            // "OPPORTUNITY" where InitText uses "RSLEVELS" and "OPPURTUNITYFINDER", so renaming
            // one does not rename the other.
            if (FeatureMaster.AcceptedSilent("INDICESVIEW"))
                tsWSCreator.Items.Add(tsbtnIndicesView);

            if (FeatureMaster.AcceptedSilent("ALLTIMESALES"))
                tsWSCreator.Items.Add(tsbtnAllMarketTSFilter);

            if (FeatureMaster.AcceptedSilent("TSSYMBOL"))
                tsWSCreator.Items.Add(tsbtnSymTS);

            if (FeatureMaster.AcceptedSilent("TSFILTER"))
                tsWSCreator.Items.Add(tsbtnTSFilter);

            if (FeatureMaster.AcceptedSilent("TSSUMMARY"))
                tsWSCreator.Items.Add(tsbtnTSSummary);

            // The MBP button is set Visible = false in InitializeComponent, and nothing in this
            // class sets it back, so adding it here places it on the strip still hidden.
            if (FeatureMaster.AcceptedSilent("MBP"))
                tsWSCreator.Items.Add(tsbtnMBP);

            // The separator and the Erase button are added whatever the licence, between the
            // time-and-sales group and the chart group. Both keep the Visible = false they get in
            // InitializeComponent.
            tsWSCreator.Items.Add(toolStripSeparator1);
            tsWSCreator.Items.Add(tsbtnErase);

            if (FeatureMaster.AcceptedSilent("MAINCHART"))
                tsWSCreator.Items.Add(tsbtnChart);

            if (FeatureMaster.AcceptedSilent("RSL"))
                tsWSCreator.Items.Add(tsbtnRSIsymbols);
            // Like MBP, the sector levels button keeps Visible = false from InitializeComponent
            // when it is added here.
            if (FeatureMaster.AcceptedSilent("SRSLEVELS"))
                tsWSCreator.Items.Add(tsbtnRSIsectors);

            if (FeatureMaster.AcceptedSilent("SYMBOLMOVEMENT"))
                tsWSCreator.Items.Add(tsbtnSymMovement);

            if (FeatureMaster.AcceptedSilent("DETAILEDQUOTE"))
                tsWSCreator.Items.Add(tsbtnDetailedView);

            if (FeatureMaster.AcceptedSilent("HIGHSANDLOWS"))
                tsWSCreator.Items.Add(tsbtnHighLow);

            if (FeatureMaster.AcceptedSilent("MOVINGAVERAGE"))
                tsWSCreator.Items.Add(tsbtnMovingAvg);

            if (FeatureMaster.AcceptedSilent("UNUSUALVOL"))
                tsWSCreator.Items.Add(tsbtnUnusualVol);

            if (FeatureMaster.AcceptedSilent("OPPORTUNITY"))
                tsWSCreator.Items.Add(tsbtnOppfinder);

            if (FeatureMaster.AcceptedSilent("RSSYMCROSS"))
                tsWSCreator.Items.Add(tsbtnSymCrossRSLevels);

            if (FeatureMaster.AcceptedSilent("TRENDSCANNER"))
                tsWSCreator.Items.Add(tsbtntrendscan);

            if (FeatureMaster.AcceptedSilent("LIVESCANNER"))
                tsWSCreator.Items.Add(tsbtnLivescanner);

            if (FeatureMaster.AcceptedSilent("MARKETBREADTH"))
                tsWSCreator.Items.Add(tsbtnmktbreadth);

            if (FeatureMaster.AcceptedSilent("MKTDYNAMICS"))
                tsWSCreator.Items.Add(tsbtnMktdynamics);

            if (FeatureMaster.AcceptedSilent("TOPSTOCKS"))
                tsWSCreator.Items.Add(tsbtnTopStks);

            if (FeatureMaster.AcceptedSilent("OHLWATCH"))
                tsWSCreator.Items.Add(tsbtnOpenVsHighLow);

            if (FeatureMaster.AcceptedSilent("SPREADROLLOVER"))
                tsWSCreator.Items.Add(tsbtnRollover);

            if (FeatureMaster.AcceptedSilent("ARBITRAGE"))
                tsWSCreator.Items.Add(tsbtnFutSpread);

            if (FeatureMaster.AcceptedSilent("ACTIVECONTRACTS"))
                tsWSCreator.Items.Add(tsbtnActContract);

            if (FeatureMaster.AcceptedSilent("ACTIONINFUTURES"))
                tsWSCreator.Items.Add(tsbtnActionInFutures);

            // News, announcements and the volume scanner also need the session not to be in safe
            // mode. An accepted feature alone is not enough for these three.
            if (FeatureMaster.AcceptedSilent("TPFNEWS") && !LoginManager.IsSafeMode)
                tsWSCreator.Items.Add(tsbtnBuisnessNews);

            if (FeatureMaster.AcceptedSilent("ANN") && !LoginManager.IsSafeMode)
                tsWSCreator.Items.Add(tsbtnAnnounce);

            if (FeatureMaster.AcceptedSilent("VOLUMESCANNER") && !LoginManager.IsSafeMode)
                tsWSCreator.Items.Add(tstbnvolumeScanner);
        }

        /// <summary>
        /// Replaces the designer's fixed English texts with localised ones. It runs again when
        /// RightToLeft changes. The all-market and per-symbol time-and-sales buttons both use the
        /// TIMESALES key, so they show the same text.
        /// </summary>
        private void InitText()
        {
            // Each key is looked up exactly as written, such as "OPPURTUNITYFINDER" below, so a
            // key has to match the spelling in the string table. A text changed in the designer is
            // overwritten here when the constructor runs and again on every RightToLeft change.
            tsbtnSave.Text = Strings.Strings.Get("SAVEWORKSPACE");
            tsbtnDelete.Text = Strings.Strings.Get("CLEARWORKSPACE");
            tsbtnErase.Text = Strings.Strings.Get("ERASEITEM");
            tsbtnWatchList.Text = Strings.Strings.Get("WATCHLIST");
            tsbtnIndicesView.Text = Strings.Strings.Get("SECTORS");
            tsbtnMBO.Text = Strings.Strings.Get("MBO");
            tsbtnMBP.Text = Strings.Strings.Get("MBP");
            tsbtnSymTS.Text = Strings.Strings.Get("TIMESALES");
            tsbtnDetailedView.Text = Strings.Strings.Get("DETAILEDVIEW");
            tsbtnTSSummary.Text = Strings.Strings.Get("TSSUMMARY");
            tsbtnAllMarketTSFilter.Text = Strings.Strings.Get("TIMESALES");
            tsbtnChart.Text = Strings.Strings.Get("CHART");
            tsbtnRSIsymbols.Text = Strings.Strings.Get("RSLEVELS");
            tsbtnRSIsectors.Text = Strings.Strings.Get("SRSLEVELS");
            tsbtnTSFilter.Text = Strings.Strings.Get("TSFILTER");
            tsbtnRSIAllSymbol.Text = Strings.Strings.Get("TBRSLEVELS");
            tsbtnSymMovement.Text = Strings.Strings.Get("SYMBOLMOVEMENT");
            tsbtnOnlybuyerorseller.Text = Strings.Strings.Get("ONLYBUYORSELL");
            tsbtnUnusualVol.Text = Strings.Strings.Get("UNUSUALVOL");
            tsbtnSymCrossRSLevels.Text = Strings.Strings.Get("SCRSLEVELS");
            tsbtnLivescanner.Text = Strings.Strings.Get("LIVESCANNER");
            tsbtnMovingAvg.Text = Strings.Strings.Get("MOVINGAVERAGE");
            tsbtnOppfinder.Text = Strings.Strings.Get("OPPURTUNITYFINDER");
            tsbtnMktdynamics.Text = Strings.Strings.Get("MKTDYNAMICS");
            tsbtnHighLow.Text = Strings.Strings.Get("HIGHSANDLOWS");
            tsbtnmktbreadth.Text = Strings.Strings.Get("MARKETBREADTH");
            tsbtntrendscan.Text = Strings.Strings.Get("TRENDSCANNER");
            tsbtnTopStks.Text = Strings.Strings.Get("TOPSTOCKS");
            tsbtnRollover.Text = Strings.Strings.Get("ROLLOVER");
            tsbtnFutSpread.Text = Strings.Strings.Get("FUTARBITRAGE");
            tsbtnActContract.Text = Strings.Strings.Get("ACTIVECONTRACTS");
            tsbtnBuisnessNews.Text = Strings.Strings.Get("TPFNEWS");
            tsbtnAnnounce.Text = Strings.Strings.Get("ANNOUNCEMENTS");
            tsbtnActionInFutures.Text = Strings.Strings.Get("ACTIONINFUTURES");
            tsbtnOpenVsHighLow.Text = Strings.Strings.Get("OHLWATCH");
            tstbnvolumeScanner.Text = Strings.Strings.Get("VOLUMESCANNER");
        }

        /// <summary>
        /// These images replace the designer resource images, and they are also the source of the
        /// drag cursor in TSItemsMouseMove.
        /// </summary>
        private void InitImages()
        {
            // The designer gives no Image to several buttons, among them the live scanner, moving
            // average, opportunity finder, market dynamics, highs and lows, market breadth, trend
            // scanner and symbol-cross levels buttons. For those buttons this method is the only
            // image source, and the drag from them depends on it.
            tsbtnSave.Image = Images.Images.Get("SAVE");
            tsbtnDelete.Image = Images.Images.Get("DELETE");
            tsbtnErase.Image = Images.Images.Get("ERASE");
            tsbtnWatchList.Image = Images.Images.Get("ALLMKT");
            tsbtnIndicesView.Image = Images.Images.Get("VIEWHOLD");
            tsbtnMBO.Image = Images.Images.Get("MBO");
            tsbtnMBP.Image = Images.Images.Get("MBP");
            tsbtnSymTS.Image = Images.Images.Get("TSSYMBOL");
            tsbtnDetailedView.Image = Images.Images.Get("DETAILEDVIEW");
            tsbtnTSSummary.Image = Images.Images.Get("TSSUMMARY");
            tsbtnAllMarketTSFilter.Image = Images.Images.Get("ALLTSFILTER");
            tsbtnChart.Image = Images.Images.Get("CHART");
            // The symbol levels button and the watch-list levels button both use the "TBRSLEVELS"
            // image, so they look alike on the strip and produce the same drag cursor.
            tsbtnRSIsymbols.Image = Images.Images.Get("TBRSLEVELS");
            tsbtnRSIsectors.Image = Images.Images.Get("RSISECTOR");
            tsbtnTSFilter.Image = Images.Images.Get("TSFILTER");
            tsbtnRSIAllSymbol.Image = Images.Images.Get("TBRSLEVELS");
            tsbtnSymMovement.Image = Images.Images.Get("SYMBOLMOVEMENT");
            tsbtnSymCrossRSLevels.Image = Images.Images.Get("SCRSLEVELS");
            tsbtnOnlybuyerorseller.Image = Images.Images.Get("ONLYBUYORSELL");
            tsbtnUnusualVol.Image = Images.Images.Get("UNUSUALVOL");
            tsbtnLivescanner.Image = Images.Images.Get("LIVESCANNER");
            tsbtnMovingAvg.Image = Images.Images.Get("MOVINGAVERAGE");
            tsbtnOppfinder.Image = Images.Images.Get("OPPURTUNITYFINDER");
            tsbtnMktdynamics.Image = Images.Images.Get("MKTDYNAMICS");
            tsbtnHighLow.Image = Images.Images.Get("HIGHSANDLOWS");
            tsbtnmktbreadth.Image = Images.Images.Get("MARKETBREADTH");
            tsbtntrendscan.Image = Images.Images.Get("TRENDSCANNER");
            tsbtnTopStks.Image = Images.Images.Get("TOPSTOCKS");
            tsbtnRollover.Image = Images.Images.Get("ROLLOVERPC");
            tsbtnFutSpread.Image = Images.Images.Get("ARBITRAGE");
            tsbtnActContract.Image = Images.Images.Get("ACTIVECONTRACTS");
            tsbtnBuisnessNews.Image = Images.Images.Get("TPFNEWS");
            tsbtnAnnounce.Image = Images.Images.Get("ANNOUNCEMENTS");
            tsbtnActionInFutures.Image = Images.Images.Get("ACTIONINFUTURES");
            tsbtnOpenVsHighLow.Image = Images.Images.Get("OHLWATCH");
            tstbnvolumeScanner.Image = Images.Images.Get("VOLUMESCANNER");
        }

        /// <summary>
        /// A tool button is draggable only if it has both handlers. MouseMove starts the drag and
        /// GiveFeedback shows the icon cursor, so wiring only one leaves a drag with the default
        /// cursor or no drag at all. Save and Delete are left out and respond to clicks only.
        /// </summary>
        private void InitEvents()
        {
            // Erase is wired like the tool buttons, so dragging it sends its Tag "ERASE" to the
            // drop target in the same way a tool's Tag is sent.
            tsbtnWatchList.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnMBO.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnMBP.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnSymTS.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnErase.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnDetailedView.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnTSSummary.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnChart.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnRSIsymbols.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnRSIsectors.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnAllMarketTSFilter.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnTSFilter.MouseMove += new MouseEventHandler(TSItemsMouseMove);

            tsbtnWatchList.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnMBO.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnMBP.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnSymTS.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnErase.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnDetailedView.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnTSSummary.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnAllMarketTSFilter.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnChart.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnRSIsymbols.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnRSIsectors.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
            tsbtnTSFilter.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnRSIAllSymbol.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnRSIAllSymbol.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnSymMovement.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnSymMovement.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnOnlybuyerorseller.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnOnlybuyerorseller.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnUnusualVol.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnUnusualVol.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnSymCrossRSLevels.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnSymCrossRSLevels.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnLivescanner.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnLivescanner.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnMovingAvg.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnMovingAvg.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnOppfinder.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnOppfinder.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnMktdynamics.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnMktdynamics.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnHighLow.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnHighLow.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnmktbreadth.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnmktbreadth.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtntrendscan.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtntrendscan.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnTopStks.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnTopStks.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnRollover.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnRollover.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnFutSpread.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnFutSpread.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnActContract.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnActContract.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnIndicesView.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnIndicesView.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnBuisnessNews.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnBuisnessNews.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnAnnounce.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnAnnounce.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnActionInFutures.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnActionInFutures.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            tsbtnOpenVsHighLow.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tsbtnOpenVsHighLow.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            // Adding another draggable button takes both lines of this pattern, a non-null Tag set
            // in InitializeComponent and an image. Without the Tag, TSItemsMouseMove returns
            // before any drag starts.
            tstbnvolumeScanner.MouseMove += new MouseEventHandler(TSItemsMouseMove);
            tstbnvolumeScanner.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);

            // The strip, which starts the drags, gets their feedback.
            tsWSCreator.GiveFeedback += new GiveFeedbackEventHandler(TSItemsGiveFeedback);
        }

        #endregion

        #region OnRightToLeftChanged

        /// <summary>
        /// Texts are reloaded before the base call, so handlers of RightToLeftChanged already see
        /// the new texts.
        /// </summary>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            InitText();
            base.OnRightToLeftChanged(e);
        }

        #endregion

        #region Mouse Event

        /// <summary>
        /// OnMouseMove
        /// </summary>
        /// <param name="e"></param>
        private void TSItemsMouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove is raised for any movement over the button. Only movement with the left
            // button held starts a drag, and this still holds when other buttons are held as well.
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left)
                return;

            // Handlers are attached only to ToolStripButtons, so the cast succeeds for them; a
            // null result could only come from some other sender, and the check below rejects it.
            var tsitem = sender as ToolStripButton;
            // A button without a Tag has nothing to drop, so it is ignored instead of starting an
            // empty drag.
            if (tsitem == null || tsitem.Tag == null)
                return;

            // The drag cursor is built from the button's own image, scaled to 32 by 32. Every
            // draggable button therefore needs an Image, which InitImages supplies, and a null
            // Image makes this constructor throw.
            var btm = new Bitmap(tsitem.Image, new Size(32, 32));
            // GetHicon turns the scaled bitmap into an icon handle that the Cursor wraps. It is
            // stored before DoDragDrop because feedback events start during that call and read
            // _cursor.
            _cursor = new Cursor(btm.GetHicon());

            // For example, dragging the chart button sends "FrmCTXChart" and dragging Erase sends
            // "ERASE". The localised Text plays no part, so changing a Tag changes what the target
            // receives, while changing a Text does not.
            string key = tsitem.Tag.ToString();
            // The drop target receives only the Tag string, not the button itself, so the Tag is
            // what identifies the tool dropped onto the layout. DoDragDrop does not return until
            // the drag ends. The strip starts the drag: Mono's drag from a strip item ends at once
            // and drops nothing.
            tsitem.Owner.DoDragDrop(key, DragDropEffects.Move);
        }

        /// <summary>
        /// Runs repeatedly during a drag, each time the target reports its current effect. It is
        /// attached to the strip and to every draggable button. It relies on _cursor having been
        /// set by TSItemsMouseMove at the start of the same drag.
        /// </summary>
        private void TSItemsGiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            // The custom cursor is shown only while the target reports Move, which is the only
            // effect offered in DoDragDrop. Everywhere else the default cursors stay in use.
            if (e.Effect != DragDropEffects.Move) return;

            // Without this, the standard cursor for the effect would replace the one set on the
            // next line once the handler returns.
            e.UseDefaultCursors = false;
            Cursor.Current = _cursor;
        }
        #endregion

        #region Save And Clear Workspace

        /// <summary>
        /// Saves the designer panel's current layout as it stands, with no confirmation step.
        /// </summary>
        private void tsbtnSave_Click(object sender, EventArgs e)
        {
            WorkSpaceManager.SaveWorkSpace(workspacePanel);
        }

        /// <summary>
        /// Wired to the Clear button's Click in InitializeComponent. The prompt text is looked up
        /// under "MSGCLEARWS" at the time of the click, so it follows the current language.
        /// </summary>
        private void tsbtnDelete_Click(object sender, EventArgs e)
        {
            // Only an explicit Yes resets the layout, and No or closing the box leaves it
            // unchanged. The reset loads the system workspace named "WorkSpaceCreator" rather than
            // clearing the panel in place.
            if (ConfirmBox.Show(Strings.Strings.Get("MSGCLEARWS"), ConfirmBox.Buttons.YesNo, ConfirmBox.Icons.Question) == DialogResult.Yes)
                WorkSpaceManager.LoadSystemWS("WorkSpaceCreator");
        }

        #endregion

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
           System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkSpaceCreator)); 
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSymCrossRSLevels = new System.Windows.Forms.ToolStripButton();
            this.tsbtnOnlybuyerorseller = new System.Windows.Forms.ToolStripButton();
            this.tsbtnLivescanner = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMovingAvg = new System.Windows.Forms.ToolStripButton();
            this.tsbtnOppfinder = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMktdynamics = new System.Windows.Forms.ToolStripButton();
            this.tsbtnHighLow = new System.Windows.Forms.ToolStripButton();
            this.tsbtnmktbreadth = new System.Windows.Forms.ToolStripButton();
            this.tsbtntrendscan = new System.Windows.Forms.ToolStripButton();
            this.tsWSCreator = new Core.CToolStrip();
            this.tsbtnSave = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.tsbtnWatchList = new System.Windows.Forms.ToolStripButton();
            this.tsbtnIndicesView = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAllMarketTSFilter = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSymTS = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTSSummary = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTSFilter = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMBP = new System.Windows.Forms.ToolStripButton();
            this.tsbtnMBO = new System.Windows.Forms.ToolStripButton();
            this.tsbtnErase = new System.Windows.Forms.ToolStripButton();
            this.tsbtnChart = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRSIsymbols = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRSIsectors = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRSIAllSymbol = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSymMovement = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDetailedView = new System.Windows.Forms.ToolStripButton();
            this.tsbtnUnusualVol = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTopStks = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRollover = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFutSpread = new System.Windows.Forms.ToolStripButton();
            this.tsbtnActContract = new System.Windows.Forms.ToolStripButton();
            this.tsbtnOpenVsHighLow = new System.Windows.Forms.ToolStripButton();
            this.tsbtnActionInFutures = new System.Windows.Forms.ToolStripButton();
            this.tsbtnBuisnessNews = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAnnounce = new System.Windows.Forms.ToolStripButton();
            this.tstbnvolumeScanner = new System.Windows.Forms.ToolStripButton();
            this.workspacePanel = new WorkspacePanel();
            this.tsWSCreator.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            this.toolStripSeparator1.Visible = false;
            // 
            // tsbtnSymCrossRSLevels
            // 
            this.tsbtnSymCrossRSLevels.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnSymCrossRSLevels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSymCrossRSLevels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSymCrossRSLevels.Name = "tsbtnSymCrossRSLevels";
            this.tsbtnSymCrossRSLevels.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSymCrossRSLevels.Tag = "SymCrossRSLevels";
            this.tsbtnSymCrossRSLevels.Text = "R and S symbol watch";
            // 
            // tsbtnOnlybuyerorseller
            // 
            this.tsbtnOnlybuyerorseller.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnOnlybuyerorseller.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOnlybuyerorseller.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOnlybuyerorseller.Name = "tsbtnOnlybuyerorseller";
            this.tsbtnOnlybuyerorseller.Size = new System.Drawing.Size(23, 22);
            this.tsbtnOnlybuyerorseller.Tag = "OnlyBuyerandSeller";
            this.tsbtnOnlybuyerorseller.Text = "OnlyBuyerorSeller";
            // 
            // tsbtnLivescanner
            // 
            this.tsbtnLivescanner.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnLivescanner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnLivescanner.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnLivescanner.Name = "tsbtnLivescanner";
            this.tsbtnLivescanner.Size = new System.Drawing.Size(23, 22);
            this.tsbtnLivescanner.Tag = "LiveScanner";
            this.tsbtnLivescanner.Text = "Live Scanner";
            // 
            // tsbtnMovingAvg
            // 
            this.tsbtnMovingAvg.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnMovingAvg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnMovingAvg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMovingAvg.Name = "tsbtnMovingAvg";
            this.tsbtnMovingAvg.Size = new System.Drawing.Size(23, 22);
            this.tsbtnMovingAvg.Tag = "MovingAverage";
            this.tsbtnMovingAvg.Text = "Moving Average";
            // 
            // tsbtnOppfinder
            // 
            this.tsbtnOppfinder.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnOppfinder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOppfinder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOppfinder.Name = "tsbtnOppfinder";
            this.tsbtnOppfinder.Size = new System.Drawing.Size(23, 22);
            this.tsbtnOppfinder.Tag = "OppurtunityFinder";
            this.tsbtnOppfinder.Text = "Opportunity Finder";
            // 
            // tsbtnMktdynamics
            // 
            this.tsbtnMktdynamics.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnMktdynamics.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnMktdynamics.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMktdynamics.Name = "tsbtnMktdynamics";
            this.tsbtnMktdynamics.Size = new System.Drawing.Size(23, 22);
            this.tsbtnMktdynamics.Tag = "MarketDynamics";
            this.tsbtnMktdynamics.Text = "Market Dynamics";
            // 
            // tsbtnHighLow
            // 
            this.tsbtnHighLow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnHighLow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnHighLow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnHighLow.Name = "tsbtnHighLow";
            this.tsbtnHighLow.Size = new System.Drawing.Size(23, 22);
            this.tsbtnHighLow.Tag = "FrmHighLow";
            this.tsbtnHighLow.Text = "Highs and Lows";
            // 
            // tsbtnmktbreadth
            // 
            this.tsbtnmktbreadth.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnmktbreadth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnmktbreadth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnmktbreadth.Name = "tsbtnmktbreadth";
            this.tsbtnmktbreadth.Size = new System.Drawing.Size(23, 22);
            this.tsbtnmktbreadth.Tag = "FrmMarketBreadth";
            this.tsbtnmktbreadth.Text = "Market Breadth";
            // 
            // tsbtntrendscan
            // 
            this.tsbtntrendscan.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtntrendscan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtntrendscan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtntrendscan.Name = "tsbtntrendscan";
            this.tsbtntrendscan.Size = new System.Drawing.Size(23, 22);
            this.tsbtntrendscan.Tag = "FrmTrendScanner";
            this.tsbtntrendscan.Text = "Trend Scanner";
            // 
            // tsWSCreator
            // 
            this.tsWSCreator.ForeColor = System.Drawing.Color.Black;
            this.tsWSCreator.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsWSCreator.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnSave,
            this.tsbtnDelete,
            this.tsbtnWatchList,
            this.tsbtnIndicesView,
            this.tsbtnAllMarketTSFilter,
            this.tsbtnSymTS,
            this.tsbtnTSSummary,
            this.tsbtnTSFilter,
            this.tsbtnMBP,
            this.tsbtnMBO,
            this.tsbtnErase,
            this.tsbtnChart,
            this.tsbtnRSIsymbols,
            this.tsbtnRSIsectors,
            this.tsbtnRSIAllSymbol,
            this.tsbtnSymMovement,
            this.tsbtnDetailedView,
            this.tsbtnUnusualVol,
            this.tsbtnTopStks,
            this.tsbtnRollover,
            this.tsbtnFutSpread,
            this.tsbtnActContract,
            this.tsbtnOpenVsHighLow,
            this.tsbtnActionInFutures,
            this.tsbtnBuisnessNews,
            this.tsbtnAnnounce,
            this.tstbnvolumeScanner});
            this.tsWSCreator.Location = new System.Drawing.Point(0, 0);
            this.tsWSCreator.Name = "tsWSCreator";
            this.tsWSCreator.Size = new System.Drawing.Size(800, 25);
            this.tsWSCreator.TabIndex = 4;
            this.tsWSCreator.Text = "cToolStrip1";
            // 
            // tsbtnSave
            // 
            this.tsbtnSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSave.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSave.Image")));
            this.tsbtnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSave.Name = "tsbtnSave";
            this.tsbtnSave.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSave.Text = "Save WorkSpace";
            this.tsbtnSave.Click += new System.EventHandler(this.tsbtnSave_Click);
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDelete.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDelete.Image")));
            this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDelete.Text = "Clear Workspace";
            this.tsbtnDelete.Click += new System.EventHandler(this.tsbtnDelete_Click);
            // 
            // tsbtnWatchList
            // 
            this.tsbtnWatchList.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnWatchList.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnWatchList.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnWatchList.Image")));
            this.tsbtnWatchList.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnWatchList.Name = "tsbtnWatchList";
            this.tsbtnWatchList.Size = new System.Drawing.Size(23, 22);
            this.tsbtnWatchList.Tag = "FrmAllMarket";
            this.tsbtnWatchList.Text = "Watch List";
            // 
            // tsbtnIndicesView
            // 
            this.tsbtnIndicesView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnIndicesView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnIndicesView.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnIndicesView.Image")));
            this.tsbtnIndicesView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnIndicesView.Name = "tsbtnIndicesView";
            this.tsbtnIndicesView.Size = new System.Drawing.Size(23, 22);
            this.tsbtnIndicesView.Tag = "FrmSectors";
            this.tsbtnIndicesView.Text = "Indices View";
            this.tsbtnIndicesView.ToolTipText = "Indices View";
            // 
            // tsbtnAllMarketTSFilter
            // 
            this.tsbtnAllMarketTSFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnAllMarketTSFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAllMarketTSFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAllMarketTSFilter.Image")));
            this.tsbtnAllMarketTSFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAllMarketTSFilter.Name = "tsbtnAllMarketTSFilter";
            this.tsbtnAllMarketTSFilter.Size = new System.Drawing.Size(23, 22);
            this.tsbtnAllMarketTSFilter.Tag = "FrmAllTSWithFilter";
            this.tsbtnAllMarketTSFilter.Text = "All Market T & S Filter";
            this.tsbtnAllMarketTSFilter.ToolTipText = "All Market T & S Filter";
            // 
            // tsbtnSymTS
            // 
            this.tsbtnSymTS.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnSymTS.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSymTS.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSymTS.Image")));
            this.tsbtnSymTS.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSymTS.Name = "tsbtnSymTS";
            this.tsbtnSymTS.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSymTS.Tag = "FrmCTXTimeSales";
            this.tsbtnSymTS.Text = "Symbol T & S";
            this.tsbtnSymTS.ToolTipText = "Symbol T & S";
            // 
            // tsbtnTSSummary
            // 
            this.tsbtnTSSummary.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnTSSummary.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnTSSummary.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnTSSummary.Image")));
            this.tsbtnTSSummary.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTSSummary.Name = "tsbtnTSSummary";
            this.tsbtnTSSummary.Size = new System.Drawing.Size(23, 22);
            this.tsbtnTSSummary.Tag = "TSSummary";
            this.tsbtnTSSummary.Text = "T & S Summary";
            this.tsbtnTSSummary.ToolTipText = "T & S Summary";
            // 
            // tsbtnTSFilter
            // 
            this.tsbtnTSFilter.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnTSFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnTSFilter.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnTSFilter.Image")));
            this.tsbtnTSFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTSFilter.Name = "tsbtnTSFilter";
            this.tsbtnTSFilter.Size = new System.Drawing.Size(23, 22);
            this.tsbtnTSFilter.Tag = "FrmTSFilter";
            this.tsbtnTSFilter.Text = "T & S Filter";
            this.tsbtnTSFilter.ToolTipText = "T & S Filter";
            // 
            // tsbtnMBP
            // 
            this.tsbtnMBP.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnMBP.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnMBP.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnMBP.Image")));
            this.tsbtnMBP.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMBP.Name = "tsbtnMBP";
            this.tsbtnMBP.Size = new System.Drawing.Size(23, 22);
            this.tsbtnMBP.Tag = "FrmCTXMBP";
            this.tsbtnMBP.Text = "MBP";
            this.tsbtnMBP.Visible = false;
            // 
            // tsbtnMBO
            // 
            this.tsbtnMBO.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnMBO.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnMBO.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnMBO.Image")));
            this.tsbtnMBO.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMBO.Name = "tsbtnMBO";
            this.tsbtnMBO.Size = new System.Drawing.Size(23, 22);
            this.tsbtnMBO.Tag = "FrmCTXMBO";
            this.tsbtnMBO.Text = "MBO";
            this.tsbtnMBO.Visible = false;
            // 
            // tsbtnErase
            // 
            this.tsbtnErase.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnErase.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnErase.Image")));
            this.tsbtnErase.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnErase.Name = "tsbtnErase";
            this.tsbtnErase.Size = new System.Drawing.Size(23, 22);
            this.tsbtnErase.Tag = "ERASE";
            this.tsbtnErase.Text = "Erase Item";
            this.tsbtnErase.Visible = false;
            // 
            // tsbtnChart
            // 
            this.tsbtnChart.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnChart.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnChart.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnChart.Image")));
            this.tsbtnChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnChart.Name = "tsbtnChart";
            this.tsbtnChart.Size = new System.Drawing.Size(23, 22);
            this.tsbtnChart.Tag = "FrmCTXChart";
            this.tsbtnChart.Text = "Chart";
            // 
            // tsbtnRSIsymbols
            // 
            this.tsbtnRSIsymbols.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnRSIsymbols.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRSIsymbols.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRSIsymbols.Image")));
            this.tsbtnRSIsymbols.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRSIsymbols.Name = "tsbtnRSIsymbols";
            this.tsbtnRSIsymbols.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRSIsymbols.Tag = "RSI";
            this.tsbtnRSIsymbols.Text = "Resistance & Support Levels-Symbol";
            this.tsbtnRSIsymbols.ToolTipText = "Resistance & Support Levels-Symbol";
            // 
            // tsbtnRSIsectors
            // 
            this.tsbtnRSIsectors.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnRSIsectors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRSIsectors.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRSIsectors.Image")));
            this.tsbtnRSIsectors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRSIsectors.Name = "tsbtnRSIsectors";
            this.tsbtnRSIsectors.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRSIsectors.Tag = "SectorRSLevels";
            this.tsbtnRSIsectors.Text = "RSI - Indices";
            this.tsbtnRSIsectors.Visible = false;
            // 
            // tsbtnRSIAllSymbol
            // 
            this.tsbtnRSIAllSymbol.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnRSIAllSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRSIAllSymbol.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRSIAllSymbol.Image")));
            this.tsbtnRSIAllSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRSIAllSymbol.Name = "tsbtnRSIAllSymbol";
            this.tsbtnRSIAllSymbol.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRSIAllSymbol.Tag = "MarketRSLevels";
            this.tsbtnRSIAllSymbol.Text = "Resistance & Support Levels-Watchlist";
            this.tsbtnRSIAllSymbol.ToolTipText = "Resistance & Support Levels-Watchlist";
            this.tsbtnRSIAllSymbol.Visible = false;
            // 
            // tsbtnSymMovement
            // 
            this.tsbtnSymMovement.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnSymMovement.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSymMovement.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSymMovement.Image")));
            this.tsbtnSymMovement.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSymMovement.Name = "tsbtnSymMovement";
            this.tsbtnSymMovement.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSymMovement.Tag = "SymMovement";
            this.tsbtnSymMovement.Text = "SymbolMovement";
            // 
            // tsbtnDetailedView
            // 
            this.tsbtnDetailedView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnDetailedView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDetailedView.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDetailedView.Image")));
            this.tsbtnDetailedView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDetailedView.Name = "tsbtnDetailedView";
            this.tsbtnDetailedView.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDetailedView.Tag = "CtxDetailedView";
            this.tsbtnDetailedView.Text = "Detailed Quote";
            // 
            // tsbtnUnusualVol
            // 
            this.tsbtnUnusualVol.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnUnusualVol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnUnusualVol.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnUnusualVol.Image")));
            this.tsbtnUnusualVol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnUnusualVol.Name = "tsbtnUnusualVol";
            this.tsbtnUnusualVol.Size = new System.Drawing.Size(23, 22);
            this.tsbtnUnusualVol.Tag = "UnusualVol";
            this.tsbtnUnusualVol.Text = "Unusual Volume";
            // 
            // tsbtnTopStks
            // 
            this.tsbtnTopStks.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnTopStks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnTopStks.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnTopStks.Image")));
            this.tsbtnTopStks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTopStks.Name = "tsbtnTopStks";
            this.tsbtnTopStks.Size = new System.Drawing.Size(23, 22);
            this.tsbtnTopStks.Tag = "MktTopStocks";
            this.tsbtnTopStks.Text = "Top Stocks";
            // 
            // tsbtnRollover
            // 
            this.tsbtnRollover.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnRollover.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRollover.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRollover.Image")));
            this.tsbtnRollover.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRollover.Name = "tsbtnRollover";
            this.tsbtnRollover.Size = new System.Drawing.Size(23, 22);
            this.tsbtnRollover.Tag = "RollOver";
            this.tsbtnRollover.Text = "Roll Over";
            // 
            // tsbtnFutSpread
            // 
            this.tsbtnFutSpread.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnFutSpread.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFutSpread.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnFutSpread.Image")));
            this.tsbtnFutSpread.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFutSpread.Name = "tsbtnFutSpread";
            this.tsbtnFutSpread.Size = new System.Drawing.Size(23, 22);
            this.tsbtnFutSpread.Tag = "FutSpread";
            this.tsbtnFutSpread.Text = "Future Spread";
            // 
            // tsbtnActContract
            // 
            this.tsbtnActContract.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnActContract.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnActContract.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnActContract.Image")));
            this.tsbtnActContract.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnActContract.Name = "tsbtnActContract";
            this.tsbtnActContract.Size = new System.Drawing.Size(23, 22);
            this.tsbtnActContract.Tag = "MAContrats";
            this.tsbtnActContract.Text = "Active Contracts";
            // 
            // tsbtnOpenVsHighLow
            // 
            this.tsbtnOpenVsHighLow.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnOpenVsHighLow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnOpenVsHighLow.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnOpenVsHighLow.Image")));
            this.tsbtnOpenVsHighLow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnOpenVsHighLow.Name = "tsbtnOpenVsHighLow";
            this.tsbtnOpenVsHighLow.Size = new System.Drawing.Size(23, 22);
            this.tsbtnOpenVsHighLow.Tag = "OhlWatch";
            this.tsbtnOpenVsHighLow.Text = "Open Vs High Low";
            // 
            // tsbtnActionInFutures
            // 
            this.tsbtnActionInFutures.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnActionInFutures.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnActionInFutures.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnActionInFutures.Image")));
            this.tsbtnActionInFutures.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnActionInFutures.Name = "tsbtnActionInFutures";
            this.tsbtnActionInFutures.Size = new System.Drawing.Size(23, 22);
            this.tsbtnActionInFutures.Tag = "UCActionInFutures";
            this.tsbtnActionInFutures.Text = "Action In Futures";
            // 
            // tsbtnBuisnessNews
            // 
            this.tsbtnBuisnessNews.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnBuisnessNews.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnBuisnessNews.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnBuisnessNews.Image")));
            this.tsbtnBuisnessNews.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnBuisnessNews.Name = "tsbtnBuisnessNews";
            this.tsbtnBuisnessNews.Size = new System.Drawing.Size(23, 22);
            this.tsbtnBuisnessNews.Tag = "TPFnews";
            this.tsbtnBuisnessNews.Text = "Buisness News";
            // 
            // tsbtnAnnounce
            // 
            this.tsbtnAnnounce.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbtnAnnounce.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAnnounce.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAnnounce.Image")));
            this.tsbtnAnnounce.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAnnounce.Name = "tsbtnAnnounce";
            this.tsbtnAnnounce.Size = new System.Drawing.Size(23, 22);
            this.tsbtnAnnounce.Tag = "Ann";
            this.tsbtnAnnounce.Text = "Announcements";
            // 
            // tstbnvolumeScanner
            // 
            this.tstbnvolumeScanner.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tstbnvolumeScanner.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tstbnvolumeScanner.Image = ((System.Drawing.Image)(resources.GetObject("tstbnvolumeScanner.Image")));
            this.tstbnvolumeScanner.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tstbnvolumeScanner.Name = "tstbnvolumeScanner";
            this.tstbnvolumeScanner.Size = new System.Drawing.Size(23, 22);
            this.tstbnvolumeScanner.Tag = "VolumeScanner";
            this.tstbnvolumeScanner.Text = "Volume Scanner";
            // 
            // workspacePanel
            // 
            this.workspacePanel.AllowDrop = true;
            this.workspacePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.workspacePanel.EnableRemovePanel = true;
            this.workspacePanel.IsDesignMode = false;
            this.workspacePanel.Location = new System.Drawing.Point(0, 25);
            this.workspacePanel.Name = "workspacePanel";
            this.workspacePanel.Size = new System.Drawing.Size(800, 475);
            this.workspacePanel.TabIndex = 5;
            // 
            // WorkSpaceCreator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.workspacePanel);
            this.Controls.Add(this.tsWSCreator);
            this.Name = "WorkSpaceCreator";
            this.Size = new System.Drawing.Size(800, 500);
            this.Tag = "WORKSPACECREATOR";
            this.tsWSCreator.ResumeLayout(false);
            this.tsWSCreator.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #region Clean up any resources being used

        /// <summary>
        /// Disposes the designer container when called through Dispose(), then calls the base so
        /// that UserControl can dispose its child controls, the strip and the panel among them. On
        /// the finalizer path, disposing is false and only the base call runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #endregion
    }
}
