#pragma warning disable 1591

namespace Charting.Graph
{
    partial class Chart
    {
		#region Component Designer generated code
		
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Chart));
            this.ctxObjects = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiObjectLineStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectLineStyleSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectLineStyleDot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectLineStyleDashDot = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectWeight = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectWeightThin = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectWeightMedium = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectWeightThick = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectWeightVeryThick = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectFillStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectFillStyleTransparent = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectFillStyleOpaque = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLinePosition = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectExtTrendLine = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectExtFwd = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectExtBackwd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiObjectText = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiObjectOrder = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectSentToBack = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiObjectBringToFront = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiObjectDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.scrollBar = new System.Windows.Forms.HScrollBar();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.tsmiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveasFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiSetAsDefaultTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRemoveDefaultTemplateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiExit = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiView = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToolbar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGridVertical = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGridHorizontal = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScale = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScaleType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLinearScale = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSemilogScale = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScaleAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScaleLeftAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScaleRightAlign = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiScalePrecision = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiPriceStyle = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleStandard = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleHeikenAshi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStylePointAndFigure = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleRenko = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleKagi = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleThreeLineBreak = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleEquiVolume = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleEquiVolumeShadow = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPriceStyleCandleVolume = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDisplayTitleMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTitleBorders = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPanelSeparators = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiDarvaBoxes = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiVolumePanel = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator24 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmnuShowInfoWindow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.dataViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiColors = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiForeColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiUpTickColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDownTickColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiBackGradientTopColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBackGradientBottomColor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripSeparator();
            this.tsmiGridColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiPanelSeparatorsColor = new System.Windows.Forms.ToolStripMenuItem();
            this.btnToolTipColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiVolumeColor = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCustomizeColors = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiToolsMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiIncSeriesWeightMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiDecSeriesWeightMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCrossHairMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoomOutMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiZoomInMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSelectiveZoomMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiResetZoomMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmidragandzoomyaxis = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiAddAnnotionMain = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.blackWhiteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.colorChartToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiChartType = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiBarMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiCandleMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiLineChartMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiHLCMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiOHLCChartMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiStudiesMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTrendLineMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiEllipseMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRectangleMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiSpeedLineMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiGannFan = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFibArcs = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFibRetr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiFibTimeZones = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiTironeLevelsMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiRaffRegr = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiQuadLinesMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiErrorChanelMain = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmiindicators = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tblSymbol = new Core.CTableLayoutPanel(this.components);
            this.tvIndices = new System.Windows.Forms.TreeView();
            this.clbSymbols = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.fpnlRightSideValues = new Core.CFlowLayoutPanel(this.components);
            this.lblRemainSecs = new Core.CLabel();
            this.picHourglassIcon = new System.Windows.Forms.PictureBox();
            this.lblPriceStyle = new Core.CLabel();
            this.lblTemplate = new Core.CLabel();
            this.FPnlValues = new Core.CPanel();
            this.fPanelohlcValues = new Core.CFlowLayoutPanel(this.components);
            this.lblOpen = new Core.CLabel();
            this.lblHigh = new Core.CLabel();
            this.lblLow = new Core.CLabel();
            this.lblClose = new Core.CLabel();
            this.lblVolume = new Core.CLabel();
            this.pnlHost = new Core.CPanel();
            this.picLoad = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tsbtndragandzoomyaxis = new System.Windows.Forms.ToolStripButton();
            this.tspnlLeft = new Core.CToolStripPanel();
            this.tsStudy = new Core.CToolStrip();
            this.tsbBar = new System.Windows.Forms.ToolStripButton();
            this.tsbLine = new System.Windows.Forms.ToolStripButton();
            this.tsbCandle = new System.Windows.Forms.ToolStripButton();
            this.tsbHLC = new System.Windows.Forms.ToolStripButton();
            this.tsbOHLC = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbrenko = new System.Windows.Forms.ToolStripButton();
            this.tsbpp = new System.Windows.Forms.ToolStripButton();
            this.tsbStandard = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator29 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnShowRSILevels = new System.Windows.Forms.ToolStripButton();
            this.tsbtnShowPreClose = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator23 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnClearAll = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTrendLine = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDrawEllipse = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDrawRectangle = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSpeedLine = new System.Windows.Forms.ToolStripButton();
            this.tsbtnGannFan = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFibArcs = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFiboExpansion = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFibRetr = new System.Windows.Forms.ToolStripButton();
            this.tsbtnFibTimeZones = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTironeLevels = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRaffRegr = new System.Windows.Forms.ToolStripButton();
            this.tsbtnQuadLines = new System.Windows.Forms.ToolStripButton();
            this.tsbtnErrorChanel = new System.Windows.Forms.ToolStripButton();
            this.tsbtnHL = new System.Windows.Forms.ToolStripButton();
            this.tsbtnVL = new System.Windows.Forms.ToolStripButton();
            this.tspnlRight = new Core.CToolStripPanel();
            this.tspnlBottom = new Core.CToolStripPanel();
            this.tspnlTop = new Core.CToolStripPanel();
            this.tsPriceStyle = new Core.CToolStrip();
            this.tsbtnPriceStyleStandard = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPriceStylePointAndFigure = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPriceStyleRenko = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPriceStyleKagi = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPriceStyleThreeLineBreak = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPriceStyleEquiVolume = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPriceStyleEquiVolumeShadow = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPriceStyleCandleVolume = new System.Windows.Forms.ToolStripButton();
            this.tsViews = new Core.CToolStrip();
            this.tsbIncSeriesWeight = new System.Windows.Forms.ToolStripButton();
            this.tsbDecSeriesWeight = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnAddText = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnLastClose = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnVolPanel = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnDarvaBoxes = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDisplayTitles = new System.Windows.Forms.ToolStripButton();
            this.tsbtnTitleBorders = new System.Windows.Forms.ToolStripButton();
            this.tsbtnPanelSeparator = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnVGrid = new System.Windows.Forms.ToolStripButton();
            this.tsbtnHGrid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnScaleLeftAlign = new System.Windows.Forms.ToolStripButton();
            this.tsbtnScaleRightAlign = new System.Windows.Forms.ToolStripButton();
            this.tsbtnLinearScale = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSemilogScale = new System.Windows.Forms.ToolStripButton();
            this.tsbtnDataView = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnDwldHis = new System.Windows.Forms.ToolStripButton();
            this.tsbtnApplyCA = new System.Windows.Forms.ToolStripButton();
            this.tsbtnCustomizeColors = new System.Windows.Forms.ToolStripButton();
            this.tsDataTools = new Core.CToolStrip();
            this.tsbtnHideLeftBar = new Core.CToolStripButton();
            this.tsbtnHideShow = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnReloadData = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.txtBaseSymbol = new System.Windows.Forms.ToolStripTextBox();
            this.tsbtnCompare = new Core.CToolStripDropDownButton();
            this.tsmnuCompareIndices = new System.Windows.Forms.ToolStripMenuItem();
            this.tsmnuCompareSymbol = new System.Windows.Forms.ToolStripMenuItem();
            this.tsbtnBaseSymbol = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator25 = new System.Windows.Forms.ToolStripSeparator();
            this.txtCompareSymbol = new System.Windows.Forms.ToolStripTextBox();
            this.tsbtnCompareSymbol = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtn1Min = new Core.CToolStripButton();
            this.tsbtn5Min = new Core.CToolStripButton();
            this.tsbtn10Min = new Core.CToolStripButton();
            this.tsbtn15Min = new Core.CToolStripButton();
            this.tsbtn30Min = new Core.CToolStripButton();
            this.tsbtn60Min = new Core.CToolStripButton();
            this.txtEditInterval = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator27 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnDayChart = new Core.CToolStripButton();
            this.tsbtnWeekChart = new Core.CToolStripButton();
            this.tsbtnMonthChart = new Core.CToolStripButton();
            this.tscIndicators = new System.Windows.Forms.ToolStripComboBox();
            this.tsbtnGet = new System.Windows.Forms.ToolStripButton();
            this.tsbtnInd = new Core.CToolStripButton();
            this.toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnCrossHair = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomOut = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomIn = new System.Windows.Forms.ToolStripButton();
            this.tsbtnBuyOrder = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSellOrder = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSelectiveZoom = new System.Windows.Forms.ToolStripButton();
            this.tsbtnResetZoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator28 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnSaveImg = new System.Windows.Forms.ToolStripButton();
            this.tsbtnRightClickMenu = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSnapQuote = new System.Windows.Forms.ToolStripButton();
            this.tsbtnAlerts = new System.Windows.Forms.ToolStripButton();
            this.tsbtnSignals = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbtnInfo = new System.Windows.Forms.ToolStripButton();
            this.tscbChartPeriod = new System.Windows.Forms.ToolStripComboBox();
            this.tscbPlotInterval = new System.Windows.Forms.ToolStripComboBox();
            this.ctxObjects.SuspendLayout();
            this.menuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tblSymbol.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.fpnlRightSideValues.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHourglassIcon)).BeginInit();
            this.FPnlValues.SuspendLayout();
            this.fPanelohlcValues.SuspendLayout();
            this.pnlHost.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).BeginInit();
            this.tspnlLeft.SuspendLayout();
            this.tsStudy.SuspendLayout();
            this.tspnlTop.SuspendLayout();
            this.tsPriceStyle.SuspendLayout();
            this.tsViews.SuspendLayout();
            this.tsDataTools.SuspendLayout();
            this.SuspendLayout();
            // 
            // ctxObjects
            // 
            this.ctxObjects.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiObjectLineStyle,
            this.tsmiObjectWeight,
            this.tsmiObjectColor,
            this.tsmiObjectFillStyle,
            this.tsmiHLinePosition,
            this.tsmiObjectExtTrendLine,
            this.toolStripMenuItem7,
            this.tsmiObjectText,
            this.toolStripMenuItem8,
            this.tsmiObjectOrder,
            this.toolStripMenuItem9,
            this.tsmiObjectDelete});
            this.ctxObjects.Name = "contextMenuStrip_Series";
            this.ctxObjects.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ctxObjects.Size = new System.Drawing.Size(188, 220);
            this.ctxObjects.Opening += new System.ComponentModel.CancelEventHandler(this.ctxObjects_Opening);
            // 
            // tsmiObjectLineStyle
            // 
            this.tsmiObjectLineStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiObjectLineStyleSolid,
            this.tsmiObjectLineStyleDot,
            this.tsmiObjectLineStyleDashDot});
            this.tsmiObjectLineStyle.Name = "tsmiObjectLineStyle";
            this.tsmiObjectLineStyle.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectLineStyle.Text = "Line Style";
            this.tsmiObjectLineStyle.DropDownOpening += new System.EventHandler(this.OnObjectLineStyleDropDownOpening);
            // 
            // tsmiObjectLineStyleSolid
            // 
            this.tsmiObjectLineStyleSolid.CheckOnClick = true;
            this.tsmiObjectLineStyleSolid.Name = "tsmiObjectLineStyleSolid";
            this.tsmiObjectLineStyleSolid.Size = new System.Drawing.Size(122, 22);
            this.tsmiObjectLineStyleSolid.Tag = "0";
            this.tsmiObjectLineStyleSolid.Text = "Solid";
            this.tsmiObjectLineStyleSolid.ToolTipText = "Solid";
            this.tsmiObjectLineStyleSolid.Click += new System.EventHandler(this.OnObjectLineStyle_Click);
            // 
            // tsmiObjectLineStyleDot
            // 
            this.tsmiObjectLineStyleDot.CheckOnClick = true;
            this.tsmiObjectLineStyleDot.Name = "tsmiObjectLineStyleDot";
            this.tsmiObjectLineStyleDot.Size = new System.Drawing.Size(122, 22);
            this.tsmiObjectLineStyleDot.Tag = "2";
            this.tsmiObjectLineStyleDot.Text = "Dot";
            this.tsmiObjectLineStyleDot.ToolTipText = "Dot";
            this.tsmiObjectLineStyleDot.Click += new System.EventHandler(this.OnObjectLineStyle_Click);
            // 
            // tsmiObjectLineStyleDashDot
            // 
            this.tsmiObjectLineStyleDashDot.CheckOnClick = true;
            this.tsmiObjectLineStyleDashDot.Name = "tsmiObjectLineStyleDashDot";
            this.tsmiObjectLineStyleDashDot.Size = new System.Drawing.Size(122, 22);
            this.tsmiObjectLineStyleDashDot.Tag = "1";
            this.tsmiObjectLineStyleDashDot.Text = "Dash Dot";
            this.tsmiObjectLineStyleDashDot.ToolTipText = "Dash Dot";
            this.tsmiObjectLineStyleDashDot.Click += new System.EventHandler(this.OnObjectLineStyle_Click);
            // 
            // tsmiObjectWeight
            // 
            this.tsmiObjectWeight.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiObjectWeightThin,
            this.tsmiObjectWeightMedium,
            this.tsmiObjectWeightThick,
            this.tsmiObjectWeightVeryThick});
            this.tsmiObjectWeight.Name = "tsmiObjectWeight";
            this.tsmiObjectWeight.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectWeight.Text = "Weight";
            this.tsmiObjectWeight.DropDownOpening += new System.EventHandler(this.OnObjectWeightDropDownOpening);
            // 
            // tsmiObjectWeightThin
            // 
            this.tsmiObjectWeightThin.CheckOnClick = true;
            this.tsmiObjectWeightThin.Name = "tsmiObjectWeightThin";
            this.tsmiObjectWeightThin.Size = new System.Drawing.Size(127, 22);
            this.tsmiObjectWeightThin.Tag = "1";
            this.tsmiObjectWeightThin.Text = "Thin";
            this.tsmiObjectWeightThin.ToolTipText = "Thin";
            this.tsmiObjectWeightThin.Click += new System.EventHandler(this.OnObjectWeight_Click);
            // 
            // tsmiObjectWeightMedium
            // 
            this.tsmiObjectWeightMedium.CheckOnClick = true;
            this.tsmiObjectWeightMedium.Name = "tsmiObjectWeightMedium";
            this.tsmiObjectWeightMedium.Size = new System.Drawing.Size(127, 22);
            this.tsmiObjectWeightMedium.Tag = "2";
            this.tsmiObjectWeightMedium.Text = "Medium";
            this.tsmiObjectWeightMedium.ToolTipText = "Medium";
            this.tsmiObjectWeightMedium.Click += new System.EventHandler(this.OnObjectWeight_Click);
            // 
            // tsmiObjectWeightThick
            // 
            this.tsmiObjectWeightThick.CheckOnClick = true;
            this.tsmiObjectWeightThick.Name = "tsmiObjectWeightThick";
            this.tsmiObjectWeightThick.Size = new System.Drawing.Size(127, 22);
            this.tsmiObjectWeightThick.Tag = "3";
            this.tsmiObjectWeightThick.Text = "Thick";
            this.tsmiObjectWeightThick.ToolTipText = "Thick";
            this.tsmiObjectWeightThick.Click += new System.EventHandler(this.OnObjectWeight_Click);
            // 
            // tsmiObjectWeightVeryThick
            // 
            this.tsmiObjectWeightVeryThick.CheckOnClick = true;
            this.tsmiObjectWeightVeryThick.Name = "tsmiObjectWeightVeryThick";
            this.tsmiObjectWeightVeryThick.Size = new System.Drawing.Size(127, 22);
            this.tsmiObjectWeightVeryThick.Tag = "4";
            this.tsmiObjectWeightVeryThick.Text = "Very Thick";
            this.tsmiObjectWeightVeryThick.ToolTipText = "Very Thick";
            this.tsmiObjectWeightVeryThick.Click += new System.EventHandler(this.OnObjectWeight_Click);
            // 
            // tsmiObjectColor
            // 
            this.tsmiObjectColor.Name = "tsmiObjectColor";
            this.tsmiObjectColor.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectColor.Text = "Color...";
            this.tsmiObjectColor.Click += new System.EventHandler(this.tsmiObjectColor_Click);
            // 
            // tsmiObjectFillStyle
            // 
            this.tsmiObjectFillStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiObjectFillStyleTransparent,
            this.tsmiObjectFillStyleOpaque});
            this.tsmiObjectFillStyle.Name = "tsmiObjectFillStyle";
            this.tsmiObjectFillStyle.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectFillStyle.Text = "Fill Style";
            this.tsmiObjectFillStyle.DropDownOpening += new System.EventHandler(this.OnObjectFillStyleDropDownOpening);
            // 
            // tsmiObjectFillStyleTransparent
            // 
            this.tsmiObjectFillStyleTransparent.CheckOnClick = true;
            this.tsmiObjectFillStyleTransparent.Name = "tsmiObjectFillStyleTransparent";
            this.tsmiObjectFillStyleTransparent.Size = new System.Drawing.Size(135, 22);
            this.tsmiObjectFillStyleTransparent.Tag = "0";
            this.tsmiObjectFillStyleTransparent.Text = "Transparent";
            this.tsmiObjectFillStyleTransparent.ToolTipText = "Transparent";
            this.tsmiObjectFillStyleTransparent.Click += new System.EventHandler(this.OnObjectFillStyle_Click);
            // 
            // tsmiObjectFillStyleOpaque
            // 
            this.tsmiObjectFillStyleOpaque.CheckOnClick = true;
            this.tsmiObjectFillStyleOpaque.Name = "tsmiObjectFillStyleOpaque";
            this.tsmiObjectFillStyleOpaque.Size = new System.Drawing.Size(135, 22);
            this.tsmiObjectFillStyleOpaque.Tag = "1";
            this.tsmiObjectFillStyleOpaque.Text = "Opaque";
            this.tsmiObjectFillStyleOpaque.ToolTipText = "Opaque";
            this.tsmiObjectFillStyleOpaque.Click += new System.EventHandler(this.OnObjectFillStyle_Click);
            // 
            // tsmiHLinePosition
            // 
            this.tsmiHLinePosition.Name = "tsmiHLinePosition";
            this.tsmiHLinePosition.Size = new System.Drawing.Size(187, 22);
            this.tsmiHLinePosition.Text = "Move Horizontal Line";
            this.tsmiHLinePosition.Click += new System.EventHandler(this.tsmiHLinePosition_Click);
            // 
            // tsmiObjectExtTrendLine
            // 
            this.tsmiObjectExtTrendLine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiObjectExtFwd,
            this.tsmiObjectExtBackwd});
            this.tsmiObjectExtTrendLine.Name = "tsmiObjectExtTrendLine";
            this.tsmiObjectExtTrendLine.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectExtTrendLine.Text = "Extend Trend Line";
            // 
            // tsmiObjectExtFwd
            // 
            this.tsmiObjectExtFwd.Name = "tsmiObjectExtFwd";
            this.tsmiObjectExtFwd.Size = new System.Drawing.Size(164, 22);
            this.tsmiObjectExtFwd.Text = "Extend Forward";
            this.tsmiObjectExtFwd.Click += new System.EventHandler(this.OnExtendTrendLineFwd_Click);
            // 
            // tsmiObjectExtBackwd
            // 
            this.tsmiObjectExtBackwd.Name = "tsmiObjectExtBackwd";
            this.tsmiObjectExtBackwd.Size = new System.Drawing.Size(164, 22);
            this.tsmiObjectExtBackwd.Text = "Extend Backward";
            this.tsmiObjectExtBackwd.Click += new System.EventHandler(this.OnExtendTrendLineBwd_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(184, 6);
            this.toolStripMenuItem7.Visible = false;
            // 
            // tsmiObjectText
            // 
            this.tsmiObjectText.Name = "tsmiObjectText";
            this.tsmiObjectText.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectText.Text = "Text";
            this.tsmiObjectText.Visible = false;
            this.tsmiObjectText.Click += new System.EventHandler(this.OnObjectText_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiObjectOrder
            // 
            this.tsmiObjectOrder.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiObjectSentToBack,
            this.tsmiObjectBringToFront});
            this.tsmiObjectOrder.Name = "tsmiObjectOrder";
            this.tsmiObjectOrder.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectOrder.Text = "Order";
            // 
            // tsmiObjectSentToBack
            // 
            this.tsmiObjectSentToBack.Name = "tsmiObjectSentToBack";
            this.tsmiObjectSentToBack.Size = new System.Drawing.Size(147, 22);
            this.tsmiObjectSentToBack.Tag = "-1";
            this.tsmiObjectSentToBack.Text = "Send to Back";
            this.tsmiObjectSentToBack.Click += new System.EventHandler(this.OnObjectOrder_Click);
            // 
            // tsmiObjectBringToFront
            // 
            this.tsmiObjectBringToFront.Name = "tsmiObjectBringToFront";
            this.tsmiObjectBringToFront.Size = new System.Drawing.Size(147, 22);
            this.tsmiObjectBringToFront.Tag = "1";
            this.tsmiObjectBringToFront.Text = "Bring to Front";
            this.tsmiObjectBringToFront.Click += new System.EventHandler(this.OnObjectOrder_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(184, 6);
            // 
            // tsmiObjectDelete
            // 
            this.tsmiObjectDelete.Name = "tsmiObjectDelete";
            this.tsmiObjectDelete.ShortcutKeys = System.Windows.Forms.Keys.Delete;
            this.tsmiObjectDelete.Size = new System.Drawing.Size(187, 22);
            this.tsmiObjectDelete.Text = "Delete";
            this.tsmiObjectDelete.Click += new System.EventHandler(this.OnObjectDelete_Click);
            // 
            // scrollBar
            // 
            this.scrollBar.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.scrollBar.LargeChange = 1;
            this.scrollBar.Location = new System.Drawing.Point(0, 335);
            this.scrollBar.Maximum = 0;
            this.scrollBar.Name = "scrollBar";
            this.scrollBar.Size = new System.Drawing.Size(662, 17);
            this.scrollBar.TabIndex = 0;
            this.scrollBar.Visible = false;
            this.scrollBar.Scroll += new System.Windows.Forms.ScrollEventHandler(this.OnScrollBar_Scroll);
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiFile,
            this.tsmiView,
            this.tsmiToolsMain,
            this.tsmiChartType,
            this.tsmiStudiesMain,
            this.tsmiindicators});
            this.menuStrip.Location = new System.Drawing.Point(2, 2);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.menuStrip.ShowItemToolTips = true;
            this.menuStrip.Size = new System.Drawing.Size(800, 24);
            this.menuStrip.TabIndex = 4;
            // 
            // tsmiFile
            // 
            this.tsmiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFromFileToolStripMenuItem,
            this.saveasFileToolStripMenuItem,
            this.toolStripSeparator10,
            this.tsmiOpen,
            this.tsmiSave,
            this.tsmiDownload,
            this.toolStripSeparator11,
            this.tsmiSaveAs,
            this.toolStripSeparator22,
            this.tsmiSetAsDefaultTemplateToolStripMenuItem,
            this.tsmiRemoveDefaultTemplateToolStripMenuItem,
            this.toolStripSeparator12,
            this.tsmiPrint,
            this.tsmiExit});
            this.tsmiFile.Name = "tsmiFile";
            this.tsmiFile.Size = new System.Drawing.Size(37, 20);
            this.tsmiFile.Text = "File";
            // 
            // loadFromFileToolStripMenuItem
            // 
            this.loadFromFileToolStripMenuItem.Name = "loadFromFileToolStripMenuItem";
            this.loadFromFileToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.loadFromFileToolStripMenuItem.Text = "Load File";
            this.loadFromFileToolStripMenuItem.Click += new System.EventHandler(this.loadFromFileToolStripMenuItem_Click);
            // 
            // saveasFileToolStripMenuItem
            // 
            this.saveasFileToolStripMenuItem.Name = "saveasFileToolStripMenuItem";
            this.saveasFileToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.saveasFileToolStripMenuItem.Text = "Save as File";
            this.saveasFileToolStripMenuItem.Click += new System.EventHandler(this.saveasFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(206, 6);
            // 
            // tsmiOpen
            // 
            this.tsmiOpen.Name = "tsmiOpen";
            this.tsmiOpen.Size = new System.Drawing.Size(209, 22);
            this.tsmiOpen.Text = "Load Template";
            this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
            // 
            // tsmiSave
            // 
            this.tsmiSave.Name = "tsmiSave";
            this.tsmiSave.Size = new System.Drawing.Size(209, 22);
            this.tsmiSave.Text = "Save Template";
            this.tsmiSave.Click += new System.EventHandler(this.tsmiSaveGeneralTemplate_Click);
            // 
            // tsmiDownload
            // 
            this.tsmiDownload.Name = "tsmiDownload";
            this.tsmiDownload.Size = new System.Drawing.Size(209, 22);
            this.tsmiDownload.Text = "DownLoad Template";
            this.tsmiDownload.Click += new System.EventHandler(this.tsmiDownload_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(206, 6);
            // 
            // tsmiSaveAs
            // 
            this.tsmiSaveAs.Name = "tsmiSaveAs";
            this.tsmiSaveAs.Size = new System.Drawing.Size(209, 22);
            this.tsmiSaveAs.Text = "Save as Image";
            this.tsmiSaveAs.Click += new System.EventHandler(this.tsmiSaveAsImage_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(206, 6);
            // 
            // tsmiSetAsDefaultTemplateToolStripMenuItem
            // 
            this.tsmiSetAsDefaultTemplateToolStripMenuItem.Name = "tsmiSetAsDefaultTemplateToolStripMenuItem";
            this.tsmiSetAsDefaultTemplateToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.tsmiSetAsDefaultTemplateToolStripMenuItem.Text = "Set as Default Template";
            this.tsmiSetAsDefaultTemplateToolStripMenuItem.Click += new System.EventHandler(this.tsmiSetAsDefaultTemplateToolStripMenuItem_Click);
            // 
            // tsmiRemoveDefaultTemplateToolStripMenuItem
            // 
            this.tsmiRemoveDefaultTemplateToolStripMenuItem.Name = "tsmiRemoveDefaultTemplateToolStripMenuItem";
            this.tsmiRemoveDefaultTemplateToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.tsmiRemoveDefaultTemplateToolStripMenuItem.Text = "Remove Default Template";
            this.tsmiRemoveDefaultTemplateToolStripMenuItem.Click += new System.EventHandler(this.tsmiRemoveDefaultTemplateToolStripMenuItem_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(206, 6);
            // 
            // tsmiPrint
            // 
            this.tsmiPrint.Name = "tsmiPrint";
            this.tsmiPrint.Size = new System.Drawing.Size(209, 22);
            this.tsmiPrint.Text = "Print";
            this.tsmiPrint.Click += new System.EventHandler(this.tsmiPrint_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            this.tsmiExit.Size = new System.Drawing.Size(209, 22);
            this.tsmiExit.Text = "Exit";
            this.tsmiExit.Click += new System.EventHandler(this.tsmiExit_Click);
            // 
            // tsmiView
            // 
            this.tsmiView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiToolbar,
            this.toolStripSeparator20,
            this.tsmiGrid,
            this.tsmiScale,
            this.toolStripSeparator18,
            this.tsmiPriceStyle,
            this.toolStripSeparator16,
            this.tsmiDisplayTitleMain,
            this.tsmiTitleBorders,
            this.tsmiPanelSeparators,
            this.toolStripMenuItem11,
            this.tsmiDarvaBoxes,
            this.toolStripMenuItem18,
            this.tsmiVolumePanel,
            this.toolStripSeparator24,
            this.tsmnuShowInfoWindow,
            this.toolStripSeparator17,
            this.dataViewToolStripMenuItem,
            this.toolStripSeparator21,
            this.tsmiColors,
            this.tsmiCustomizeColors});
            this.tsmiView.Name = "tsmiView";
            this.tsmiView.Size = new System.Drawing.Size(44, 20);
            this.tsmiView.Text = "View";
            // 
            // tsmiToolbar
            // 
            this.tsmiToolbar.Checked = true;
            this.tsmiToolbar.CheckOnClick = true;
            this.tsmiToolbar.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiToolbar.Name = "tsmiToolbar";
            this.tsmiToolbar.Size = new System.Drawing.Size(161, 22);
            this.tsmiToolbar.Text = "Toolbar";
            this.tsmiToolbar.CheckedChanged += new System.EventHandler(this.tsmiToolbar_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiGrid
            // 
            this.tsmiGrid.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiGridVertical,
            this.tsmiGridHorizontal});
            this.tsmiGrid.Name = "tsmiGrid";
            this.tsmiGrid.Size = new System.Drawing.Size(161, 22);
            this.tsmiGrid.Text = "Grid";
            // 
            // tsmiGridVertical
            // 
            this.tsmiGridVertical.CheckOnClick = true;
            this.tsmiGridVertical.Name = "tsmiGridVertical";
            this.tsmiGridVertical.Size = new System.Drawing.Size(129, 22);
            this.tsmiGridVertical.Text = "Vertical";
            this.tsmiGridVertical.ToolTipText = "Show/Hide Vertical Grid";
            this.tsmiGridVertical.Click += new System.EventHandler(this.OnGridVerticalShowHide);
            // 
            // tsmiGridHorizontal
            // 
            this.tsmiGridHorizontal.Checked = true;
            this.tsmiGridHorizontal.CheckOnClick = true;
            this.tsmiGridHorizontal.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiGridHorizontal.Name = "tsmiGridHorizontal";
            this.tsmiGridHorizontal.Size = new System.Drawing.Size(129, 22);
            this.tsmiGridHorizontal.Text = "Horizontal";
            this.tsmiGridHorizontal.ToolTipText = "Show/Hide Horizontal Grid";
            this.tsmiGridHorizontal.Click += new System.EventHandler(this.OnGridHorizontalShowHide);
            // 
            // tsmiScale
            // 
            this.tsmiScale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiScaleType,
            this.tsmiScaleAlign,
            this.tsmiScalePrecision});
            this.tsmiScale.Name = "tsmiScale";
            this.tsmiScale.Size = new System.Drawing.Size(161, 22);
            this.tsmiScale.Text = "Scale";
            // 
            // tsmiScaleType
            // 
            this.tsmiScaleType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiLinearScale,
            this.tsmiSemilogScale});
            this.tsmiScaleType.Name = "tsmiScaleType";
            this.tsmiScaleType.Size = new System.Drawing.Size(133, 22);
            this.tsmiScaleType.Text = "Type";
            // 
            // tsmiLinearScale
            // 
            this.tsmiLinearScale.CheckOnClick = true;
            this.tsmiLinearScale.Name = "tsmiLinearScale";
            this.tsmiLinearScale.Size = new System.Drawing.Size(125, 22);
            this.tsmiLinearScale.Tag = "1";
            this.tsmiLinearScale.Text = "Linear";
            this.tsmiLinearScale.Click += new System.EventHandler(this.OnScaleTypeChanged);
            // 
            // tsmiSemilogScale
            // 
            this.tsmiSemilogScale.Checked = true;
            this.tsmiSemilogScale.CheckOnClick = true;
            this.tsmiSemilogScale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiSemilogScale.Name = "tsmiSemilogScale";
            this.tsmiSemilogScale.Size = new System.Drawing.Size(125, 22);
            this.tsmiSemilogScale.Tag = "2";
            this.tsmiSemilogScale.Text = "Semi-Log";
            this.tsmiSemilogScale.Click += new System.EventHandler(this.OnScaleTypeChanged);
            // 
            // tsmiScaleAlign
            // 
            this.tsmiScaleAlign.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiScaleLeftAlign,
            this.tsmiScaleRightAlign});
            this.tsmiScaleAlign.Name = "tsmiScaleAlign";
            this.tsmiScaleAlign.Size = new System.Drawing.Size(133, 22);
            this.tsmiScaleAlign.Text = "Allignment";
            // 
            // tsmiScaleLeftAlign
            // 
            this.tsmiScaleLeftAlign.Name = "tsmiScaleLeftAlign";
            this.tsmiScaleLeftAlign.Size = new System.Drawing.Size(102, 22);
            this.tsmiScaleLeftAlign.Tag = "1";
            this.tsmiScaleLeftAlign.Text = "Left";
            this.tsmiScaleLeftAlign.Click += new System.EventHandler(this.OnScaleAlignChanged);
            // 
            // tsmiScaleRightAlign
            // 
            this.tsmiScaleRightAlign.Checked = true;
            this.tsmiScaleRightAlign.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiScaleRightAlign.Name = "tsmiScaleRightAlign";
            this.tsmiScaleRightAlign.Size = new System.Drawing.Size(102, 22);
            this.tsmiScaleRightAlign.Tag = "2";
            this.tsmiScaleRightAlign.Text = "Right";
            this.tsmiScaleRightAlign.Click += new System.EventHandler(this.OnScaleAlignChanged);
            // 
            // tsmiScalePrecision
            // 
            this.tsmiScalePrecision.Name = "tsmiScalePrecision";
            this.tsmiScalePrecision.Size = new System.Drawing.Size(133, 22);
            this.tsmiScalePrecision.Text = "Precision";
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiPriceStyle
            // 
            this.tsmiPriceStyle.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiPriceStyleStandard,
            this.tsmiPriceStyleHeikenAshi,
            this.tsmiPriceStylePointAndFigure,
            this.tsmiPriceStyleRenko,
            this.tsmiPriceStyleKagi,
            this.tsmiPriceStyleThreeLineBreak,
            this.tsmiPriceStyleEquiVolume,
            this.tsmiPriceStyleEquiVolumeShadow,
            this.tsmiPriceStyleCandleVolume});
            this.tsmiPriceStyle.Name = "tsmiPriceStyle";
            this.tsmiPriceStyle.Size = new System.Drawing.Size(161, 22);
            this.tsmiPriceStyle.Text = "Price Style";
            this.tsmiPriceStyle.DropDownOpening += new System.EventHandler(this.OnPriceStyleDropDownOpening);
            // 
            // tsmiPriceStyleStandard
            // 
            this.tsmiPriceStyleStandard.AutoToolTip = true;
            this.tsmiPriceStyleStandard.Checked = true;
            this.tsmiPriceStyleStandard.CheckOnClick = true;
            this.tsmiPriceStyleStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiPriceStyleStandard.Name = "tsmiPriceStyleStandard";
            this.tsmiPriceStyleStandard.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleStandard.Tag = "0";
            this.tsmiPriceStyleStandard.Text = "Standard";
            this.tsmiPriceStyleStandard.ToolTipText = "Standard Price Style";
            this.tsmiPriceStyleStandard.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStyleHeikenAshi
            // 
            this.tsmiPriceStyleHeikenAshi.Name = "tsmiPriceStyleHeikenAshi";
            this.tsmiPriceStyleHeikenAshi.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleHeikenAshi.Tag = "8";
            this.tsmiPriceStyleHeikenAshi.Text = "Heiken Ashi";
            this.tsmiPriceStyleHeikenAshi.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStylePointAndFigure
            // 
            this.tsmiPriceStylePointAndFigure.AutoToolTip = true;
            this.tsmiPriceStylePointAndFigure.CheckOnClick = true;
            this.tsmiPriceStylePointAndFigure.Name = "tsmiPriceStylePointAndFigure";
            this.tsmiPriceStylePointAndFigure.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStylePointAndFigure.Tag = "1";
            this.tsmiPriceStylePointAndFigure.Text = "Point and Figure";
            this.tsmiPriceStylePointAndFigure.ToolTipText = "Point and Figure Price Style";
            this.tsmiPriceStylePointAndFigure.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStyleRenko
            // 
            this.tsmiPriceStyleRenko.AutoToolTip = true;
            this.tsmiPriceStyleRenko.CheckOnClick = true;
            this.tsmiPriceStyleRenko.Name = "tsmiPriceStyleRenko";
            this.tsmiPriceStyleRenko.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleRenko.Tag = "2";
            this.tsmiPriceStyleRenko.Text = "Renko";
            this.tsmiPriceStyleRenko.ToolTipText = "Renko Price Style";
            this.tsmiPriceStyleRenko.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStyleKagi
            // 
            this.tsmiPriceStyleKagi.AutoToolTip = true;
            this.tsmiPriceStyleKagi.CheckOnClick = true;
            this.tsmiPriceStyleKagi.Name = "tsmiPriceStyleKagi";
            this.tsmiPriceStyleKagi.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleKagi.Tag = "3";
            this.tsmiPriceStyleKagi.Text = "Kagi";
            this.tsmiPriceStyleKagi.ToolTipText = "Kagi Price Style";
            this.tsmiPriceStyleKagi.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStyleThreeLineBreak
            // 
            this.tsmiPriceStyleThreeLineBreak.AutoToolTip = true;
            this.tsmiPriceStyleThreeLineBreak.CheckOnClick = true;
            this.tsmiPriceStyleThreeLineBreak.Name = "tsmiPriceStyleThreeLineBreak";
            this.tsmiPriceStyleThreeLineBreak.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleThreeLineBreak.Tag = "4";
            this.tsmiPriceStyleThreeLineBreak.Text = "Three Line Break";
            this.tsmiPriceStyleThreeLineBreak.ToolTipText = "Three Line Break Price Style";
            this.tsmiPriceStyleThreeLineBreak.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStyleEquiVolume
            // 
            this.tsmiPriceStyleEquiVolume.AutoToolTip = true;
            this.tsmiPriceStyleEquiVolume.CheckOnClick = true;
            this.tsmiPriceStyleEquiVolume.Name = "tsmiPriceStyleEquiVolume";
            this.tsmiPriceStyleEquiVolume.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleEquiVolume.Tag = "5";
            this.tsmiPriceStyleEquiVolume.Text = "Equi Volume";
            this.tsmiPriceStyleEquiVolume.ToolTipText = "Equi Volume Price Style";
            this.tsmiPriceStyleEquiVolume.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStyleEquiVolumeShadow
            // 
            this.tsmiPriceStyleEquiVolumeShadow.AutoToolTip = true;
            this.tsmiPriceStyleEquiVolumeShadow.CheckOnClick = true;
            this.tsmiPriceStyleEquiVolumeShadow.Name = "tsmiPriceStyleEquiVolumeShadow";
            this.tsmiPriceStyleEquiVolumeShadow.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleEquiVolumeShadow.Tag = "6";
            this.tsmiPriceStyleEquiVolumeShadow.Text = "Equi Volume Shadow";
            this.tsmiPriceStyleEquiVolumeShadow.ToolTipText = "Equi Volume Shadow Price Style";
            this.tsmiPriceStyleEquiVolumeShadow.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsmiPriceStyleCandleVolume
            // 
            this.tsmiPriceStyleCandleVolume.AutoToolTip = true;
            this.tsmiPriceStyleCandleVolume.CheckOnClick = true;
            this.tsmiPriceStyleCandleVolume.Name = "tsmiPriceStyleCandleVolume";
            this.tsmiPriceStyleCandleVolume.Size = new System.Drawing.Size(185, 22);
            this.tsmiPriceStyleCandleVolume.Tag = "7";
            this.tsmiPriceStyleCandleVolume.Text = "Candle Volume";
            this.tsmiPriceStyleCandleVolume.ToolTipText = "Candle Volume Price Style";
            this.tsmiPriceStyleCandleVolume.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiDisplayTitleMain
            // 
            this.tsmiDisplayTitleMain.Checked = true;
            this.tsmiDisplayTitleMain.CheckOnClick = true;
            this.tsmiDisplayTitleMain.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiDisplayTitleMain.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsmiDisplayTitleMain.Name = "tsmiDisplayTitleMain";
            this.tsmiDisplayTitleMain.Size = new System.Drawing.Size(161, 22);
            this.tsmiDisplayTitleMain.Text = "Display Titles";
            this.tsmiDisplayTitleMain.Click += new System.EventHandler(this.OnDisplayTitle);
            // 
            // tsmiTitleBorders
            // 
            this.tsmiTitleBorders.CheckOnClick = true;
            this.tsmiTitleBorders.Name = "tsmiTitleBorders";
            this.tsmiTitleBorders.Size = new System.Drawing.Size(161, 22);
            this.tsmiTitleBorders.Text = "Title Borders";
            this.tsmiTitleBorders.Click += new System.EventHandler(this.OnTitleBorderShowHide);
            // 
            // tsmiPanelSeparators
            // 
            this.tsmiPanelSeparators.CheckOnClick = true;
            this.tsmiPanelSeparators.Name = "tsmiPanelSeparators";
            this.tsmiPanelSeparators.Size = new System.Drawing.Size(161, 22);
            this.tsmiPanelSeparators.Text = "Panel Separators";
            this.tsmiPanelSeparators.Click += new System.EventHandler(this.OnPanelSeparatorShowHide);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiDarvaBoxes
            // 
            this.tsmiDarvaBoxes.CheckOnClick = true;
            this.tsmiDarvaBoxes.Name = "tsmiDarvaBoxes";
            this.tsmiDarvaBoxes.Size = new System.Drawing.Size(161, 22);
            this.tsmiDarvaBoxes.Text = "Darva Boxes";
            this.tsmiDarvaBoxes.Click += new System.EventHandler(this.OnDarvaboxes_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiVolumePanel
            // 
            this.tsmiVolumePanel.Checked = true;
            this.tsmiVolumePanel.CheckOnClick = true;
            this.tsmiVolumePanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsmiVolumePanel.Name = "tsmiVolumePanel";
            this.tsmiVolumePanel.Size = new System.Drawing.Size(161, 22);
            this.tsmiVolumePanel.Text = "Volume Panel";
            this.tsmiVolumePanel.Click += new System.EventHandler(this.OnVolumePanelShowHide);
            // 
            // toolStripSeparator24
            // 
            this.toolStripSeparator24.Name = "toolStripSeparator24";
            this.toolStripSeparator24.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmnuShowInfoWindow
            // 
            this.tsmnuShowInfoWindow.Name = "tsmnuShowInfoWindow";
            this.tsmnuShowInfoWindow.Size = new System.Drawing.Size(161, 22);
            this.tsmnuShowInfoWindow.Text = "Show Info Panel";
            this.tsmnuShowInfoWindow.Click += new System.EventHandler(this.tsmnuShowInfoWindow_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(158, 6);
            // 
            // dataViewToolStripMenuItem
            // 
            this.dataViewToolStripMenuItem.Name = "dataViewToolStripMenuItem";
            this.dataViewToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
            this.dataViewToolStripMenuItem.Text = "Data View";
            this.dataViewToolStripMenuItem.Click += new System.EventHandler(this.dataViewToolStripMenuItem_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(158, 6);
            // 
            // tsmiColors
            // 
            this.tsmiColors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiForeColor,
            this.tsmiBackColor,
            this.toolStripMenuItem14,
            this.tsmiUpTickColor,
            this.tsmiDownTickColor,
            this.toolStripMenuItem16,
            this.tsmiBackGradientTopColor,
            this.tsmiBackGradientBottomColor,
            this.toolStripMenuItem17,
            this.tsmiGridColor,
            this.tsmiPanelSeparatorsColor,
            this.btnToolTipColor,
            this.tsmiVolumeColor});
            this.tsmiColors.Name = "tsmiColors";
            this.tsmiColors.Size = new System.Drawing.Size(161, 22);
            this.tsmiColors.Text = "Colors";
            this.tsmiColors.Visible = false;
            // 
            // tsmiForeColor
            // 
            this.tsmiForeColor.Name = "tsmiForeColor";
            this.tsmiForeColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiForeColor.Text = "Fore Color...";
            // 
            // tsmiBackColor
            // 
            this.tsmiBackColor.Name = "tsmiBackColor";
            this.tsmiBackColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiBackColor.Text = "Back Color...";
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(228, 6);
            // 
            // tsmiUpTickColor
            // 
            this.tsmiUpTickColor.Name = "tsmiUpTickColor";
            this.tsmiUpTickColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiUpTickColor.Text = "Up Tick Color...";
            // 
            // tsmiDownTickColor
            // 
            this.tsmiDownTickColor.Name = "tsmiDownTickColor";
            this.tsmiDownTickColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiDownTickColor.Text = "Down Tick Color...";
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(228, 6);
            // 
            // tsmiBackGradientTopColor
            // 
            this.tsmiBackGradientTopColor.Name = "tsmiBackGradientTopColor";
            this.tsmiBackGradientTopColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiBackGradientTopColor.Text = "Back Gradient Top Color...";
            // 
            // tsmiBackGradientBottomColor
            // 
            this.tsmiBackGradientBottomColor.Name = "tsmiBackGradientBottomColor";
            this.tsmiBackGradientBottomColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiBackGradientBottomColor.Text = "Back Gradient Bottom Color...";
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(228, 6);
            // 
            // tsmiGridColor
            // 
            this.tsmiGridColor.Name = "tsmiGridColor";
            this.tsmiGridColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiGridColor.Text = "Grid Color...";
            // 
            // tsmiPanelSeparatorsColor
            // 
            this.tsmiPanelSeparatorsColor.Name = "tsmiPanelSeparatorsColor";
            this.tsmiPanelSeparatorsColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiPanelSeparatorsColor.Text = "Panel Separators Color...";
            // 
            // btnToolTipColor
            // 
            this.btnToolTipColor.Name = "btnToolTipColor";
            this.btnToolTipColor.Size = new System.Drawing.Size(231, 22);
            this.btnToolTipColor.Text = "ToolTip Color...";
            // 
            // tsmiVolumeColor
            // 
            this.tsmiVolumeColor.Name = "tsmiVolumeColor";
            this.tsmiVolumeColor.Size = new System.Drawing.Size(231, 22);
            this.tsmiVolumeColor.Text = "Volume Color...";
            // 
            // tsmiCustomizeColors
            // 
            this.tsmiCustomizeColors.Name = "tsmiCustomizeColors";
            this.tsmiCustomizeColors.Size = new System.Drawing.Size(161, 22);
            this.tsmiCustomizeColors.Text = "Colors...";
            this.tsmiCustomizeColors.Click += new System.EventHandler(this.OnCustomizeColors);
            // 
            // tsmiToolsMain
            // 
            this.tsmiToolsMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiIncSeriesWeightMain,
            this.tsmiDecSeriesWeightMain,
            this.tsmiCrossHairMain,
            this.tsmiZoomOutMain,
            this.tsmiZoomInMain,
            this.tsmiSelectiveZoomMain,
            this.tsmiResetZoomMain,
            this.tsmidragandzoomyaxis,
            this.tsmiAddAnnotionMain,
            this.toolStripSeparator6,
            this.blackWhiteToolStripMenuItem,
            this.colorChartToolStripMenuItem});
            this.tsmiToolsMain.Name = "tsmiToolsMain";
            this.tsmiToolsMain.Size = new System.Drawing.Size(46, 20);
            this.tsmiToolsMain.Text = "Tools";
            // 
            // tsmiIncSeriesWeightMain
            // 
            this.tsmiIncSeriesWeightMain.Name = "tsmiIncSeriesWeightMain";
            this.tsmiIncSeriesWeightMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiIncSeriesWeightMain.Tag = "IW";
            this.tsmiIncSeriesWeightMain.Text = "Increase the series weight";
            this.tsmiIncSeriesWeightMain.Click += new System.EventHandler(this.OnSeriesWeightChanged);
            // 
            // tsmiDecSeriesWeightMain
            // 
            this.tsmiDecSeriesWeightMain.Name = "tsmiDecSeriesWeightMain";
            this.tsmiDecSeriesWeightMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiDecSeriesWeightMain.Tag = "DW";
            this.tsmiDecSeriesWeightMain.Text = "Decrease the series weight";
            this.tsmiDecSeriesWeightMain.Click += new System.EventHandler(this.OnSeriesWeightChanged);
            // 
            // tsmiCrossHairMain
            // 
            this.tsmiCrossHairMain.CheckOnClick = true;
            this.tsmiCrossHairMain.Name = "tsmiCrossHairMain";
            this.tsmiCrossHairMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiCrossHairMain.Text = "CrossHair";
            this.tsmiCrossHairMain.Click += new System.EventHandler(this.OnShowCrosshair);
            // 
            // tsmiZoomOutMain
            // 
            this.tsmiZoomOutMain.Name = "tsmiZoomOutMain";
            this.tsmiZoomOutMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiZoomOutMain.Text = "Zoom out";
            this.tsmiZoomOutMain.Click += new System.EventHandler(this.OnZoomOut);
            // 
            // tsmiZoomInMain
            // 
            this.tsmiZoomInMain.Name = "tsmiZoomInMain";
            this.tsmiZoomInMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiZoomInMain.Text = "Zoom in";
            this.tsmiZoomInMain.Click += new System.EventHandler(this.OnZoomIn);
            // 
            // tsmiSelectiveZoomMain
            // 
            this.tsmiSelectiveZoomMain.Name = "tsmiSelectiveZoomMain";
            this.tsmiSelectiveZoomMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiSelectiveZoomMain.Text = "Selective Zoom";
            this.tsmiSelectiveZoomMain.Click += new System.EventHandler(this.OnZoomSelective);
            // 
            // tsmiResetZoomMain
            // 
            this.tsmiResetZoomMain.Name = "tsmiResetZoomMain";
            this.tsmiResetZoomMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiResetZoomMain.Text = "Reset Zoom";
            this.tsmiResetZoomMain.Click += new System.EventHandler(this.OnZoomReset);
            // 
            // tsmidragandzoomyaxis
            // 
            this.tsmidragandzoomyaxis.Name = "tsmidragandzoomyaxis";
            this.tsmidragandzoomyaxis.Size = new System.Drawing.Size(223, 22);
            this.tsmidragandzoomyaxis.Text = "Enable / Disable Drag Charts";
            this.tsmidragandzoomyaxis.Click += new System.EventHandler(this.OnDragZoomEnabledisable);
            // 
            // tsmiAddAnnotionMain
            // 
            this.tsmiAddAnnotionMain.Name = "tsmiAddAnnotionMain";
            this.tsmiAddAnnotionMain.Size = new System.Drawing.Size(223, 22);
            this.tsmiAddAnnotionMain.Tag = "tagAddText";
            this.tsmiAddAnnotionMain.Text = "Add annotation";
            this.tsmiAddAnnotionMain.Visible = false;
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(220, 6);
            this.toolStripSeparator6.Visible = false;
            // 
            // blackWhiteToolStripMenuItem
            // 
            this.blackWhiteToolStripMenuItem.CheckOnClick = true;
            this.blackWhiteToolStripMenuItem.Name = "blackWhiteToolStripMenuItem";
            this.blackWhiteToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.blackWhiteToolStripMenuItem.Text = "Black && White Chart";
            this.blackWhiteToolStripMenuItem.Visible = false;
            // 
            // colorChartToolStripMenuItem
            // 
            this.colorChartToolStripMenuItem.Checked = true;
            this.colorChartToolStripMenuItem.CheckOnClick = true;
            this.colorChartToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.colorChartToolStripMenuItem.Name = "colorChartToolStripMenuItem";
            this.colorChartToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.colorChartToolStripMenuItem.Text = "Color Chart";
            this.colorChartToolStripMenuItem.Visible = false;
            // 
            // tsmiChartType
            // 
            this.tsmiChartType.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiBarMain,
            this.tsmiCandleMain,
            this.tsmiLineChartMain,
            this.tsmiHLCMain,
            this.tsmiOHLCChartMain});
            this.tsmiChartType.Name = "tsmiChartType";
            this.tsmiChartType.Size = new System.Drawing.Size(43, 20);
            this.tsmiChartType.Text = "Type";
            // 
            // tsmiBarMain
            // 
            this.tsmiBarMain.Name = "tsmiBarMain";
            this.tsmiBarMain.Size = new System.Drawing.Size(152, 22);
            this.tsmiBarMain.Tag = "503";
            this.tsmiBarMain.Text = "StockBar Chart";
            this.tsmiBarMain.Visible = false;
            this.tsmiBarMain.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsmiCandleMain
            // 
            this.tsmiCandleMain.Name = "tsmiCandleMain";
            this.tsmiCandleMain.Size = new System.Drawing.Size(152, 22);
            this.tsmiCandleMain.Tag = "501";
            this.tsmiCandleMain.Text = "Candle Chart";
            this.tsmiCandleMain.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsmiLineChartMain
            // 
            this.tsmiLineChartMain.Name = "tsmiLineChartMain";
            this.tsmiLineChartMain.Size = new System.Drawing.Size(152, 22);
            this.tsmiLineChartMain.Tag = "502";
            this.tsmiLineChartMain.Text = "Line Chart";
            this.tsmiLineChartMain.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsmiHLCMain
            // 
            this.tsmiHLCMain.Name = "tsmiHLCMain";
            this.tsmiHLCMain.Size = new System.Drawing.Size(152, 22);
            this.tsmiHLCMain.Tag = "506";
            this.tsmiHLCMain.Text = "HLC Chart";
            this.tsmiHLCMain.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsmiOHLCChartMain
            // 
            this.tsmiOHLCChartMain.Name = "tsmiOHLCChartMain";
            this.tsmiOHLCChartMain.Size = new System.Drawing.Size(152, 22);
            this.tsmiOHLCChartMain.Tag = "500";
            this.tsmiOHLCChartMain.Text = "OHLC Chart";
            this.tsmiOHLCChartMain.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsmiStudiesMain
            // 
            this.tsmiStudiesMain.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiTrendLineMain,
            this.tsmiEllipseMain,
            this.tsmiRectangleMain,
            this.tsmiSpeedLineMain,
            this.tsmiGannFan,
            this.tsmiFibArcs,
            this.tsmiFibRetr,
            this.tsmiFibTimeZones,
            this.tsmiTironeLevelsMain,
            this.tsmiRaffRegr,
            this.tsmiQuadLinesMain,
            this.tsmiErrorChanelMain});
            this.tsmiStudiesMain.Name = "tsmiStudiesMain";
            this.tsmiStudiesMain.Size = new System.Drawing.Size(57, 20);
            this.tsmiStudiesMain.Text = "Studies";
            // 
            // tsmiTrendLineMain
            // 
            this.tsmiTrendLineMain.Name = "tsmiTrendLineMain";
            this.tsmiTrendLineMain.Size = new System.Drawing.Size(200, 22);
            this.tsmiTrendLineMain.Tag = "2";
            this.tsmiTrendLineMain.Text = "Trend Line";
            this.tsmiTrendLineMain.Click += new System.EventHandler(this.OnTrendLine_Click);
            // 
            // tsmiEllipseMain
            // 
            this.tsmiEllipseMain.Name = "tsmiEllipseMain";
            this.tsmiEllipseMain.Size = new System.Drawing.Size(200, 22);
            this.tsmiEllipseMain.Tag = "0";
            this.tsmiEllipseMain.Text = "Ellipse";
            this.tsmiEllipseMain.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiRectangleMain
            // 
            this.tsmiRectangleMain.Name = "tsmiRectangleMain";
            this.tsmiRectangleMain.Size = new System.Drawing.Size(200, 22);
            this.tsmiRectangleMain.Tag = "1";
            this.tsmiRectangleMain.Text = "Rectangle";
            this.tsmiRectangleMain.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiSpeedLineMain
            // 
            this.tsmiSpeedLineMain.Name = "tsmiSpeedLineMain";
            this.tsmiSpeedLineMain.Size = new System.Drawing.Size(200, 22);
            this.tsmiSpeedLineMain.Tag = "3";
            this.tsmiSpeedLineMain.Text = "Speed Line";
            this.tsmiSpeedLineMain.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiGannFan
            // 
            this.tsmiGannFan.Name = "tsmiGannFan";
            this.tsmiGannFan.Size = new System.Drawing.Size(200, 22);
            this.tsmiGannFan.Tag = "4";
            this.tsmiGannFan.Text = "Gann Fan";
            this.tsmiGannFan.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiFibArcs
            // 
            this.tsmiFibArcs.Name = "tsmiFibArcs";
            this.tsmiFibArcs.Size = new System.Drawing.Size(200, 22);
            this.tsmiFibArcs.Tag = "5";
            this.tsmiFibArcs.Text = "Fibonacci Arcs";
            this.tsmiFibArcs.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiFibRetr
            // 
            this.tsmiFibRetr.Name = "tsmiFibRetr";
            this.tsmiFibRetr.Size = new System.Drawing.Size(200, 22);
            this.tsmiFibRetr.Tag = "7";
            this.tsmiFibRetr.Text = "Fibonacci Retracements";
            this.tsmiFibRetr.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiFibTimeZones
            // 
            this.tsmiFibTimeZones.Name = "tsmiFibTimeZones";
            this.tsmiFibTimeZones.Size = new System.Drawing.Size(200, 22);
            this.tsmiFibTimeZones.Tag = "8";
            this.tsmiFibTimeZones.Text = "Fibonacci Time Zones";
            this.tsmiFibTimeZones.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiTironeLevelsMain
            // 
            this.tsmiTironeLevelsMain.Name = "tsmiTironeLevelsMain";
            this.tsmiTironeLevelsMain.Size = new System.Drawing.Size(200, 22);
            this.tsmiTironeLevelsMain.Tag = "9";
            this.tsmiTironeLevelsMain.Text = "Tirone Levels";
            this.tsmiTironeLevelsMain.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiRaffRegr
            // 
            this.tsmiRaffRegr.Name = "tsmiRaffRegr";
            this.tsmiRaffRegr.Size = new System.Drawing.Size(200, 22);
            this.tsmiRaffRegr.Tag = "12";
            this.tsmiRaffRegr.Text = "Raff Regression";
            this.tsmiRaffRegr.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiQuadLinesMain
            // 
            this.tsmiQuadLinesMain.Name = "tsmiQuadLinesMain";
            this.tsmiQuadLinesMain.Size = new System.Drawing.Size(200, 22);
            this.tsmiQuadLinesMain.Tag = "10";
            this.tsmiQuadLinesMain.Text = "Quadrant Lines";
            this.tsmiQuadLinesMain.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiErrorChanelMain
            // 
            this.tsmiErrorChanelMain.Name = "tsmiErrorChanelMain";
            this.tsmiErrorChanelMain.Size = new System.Drawing.Size(200, 22);
            this.tsmiErrorChanelMain.Tag = "11";
            this.tsmiErrorChanelMain.Text = "Error Channel ";
            this.tsmiErrorChanelMain.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsmiindicators
            // 
            this.tsmiindicators.Name = "tsmiindicators";
            this.tsmiindicators.Size = new System.Drawing.Size(71, 20);
            this.tsmiindicators.Text = "Indicators";
            this.tsmiindicators.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(26, 79);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tblSymbol);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Panel2.Controls.Add(this.scrollBar);
            this.splitContainer1.Size = new System.Drawing.Size(776, 352);
            this.splitContainer1.SplitterDistance = 110;
            this.splitContainer1.TabIndex = 17;
            // 
            // tblSymbol
            // 
            this.tblSymbol.ColumnCount = 1;
            this.tblSymbol.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblSymbol.Controls.Add(this.tvIndices, 0, 0);
            this.tblSymbol.Controls.Add(this.clbSymbols, 0, 1);
            this.tblSymbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSymbol.Location = new System.Drawing.Point(0, 0);
            this.tblSymbol.Margin = new System.Windows.Forms.Padding(0);
            this.tblSymbol.Name = "tblSymbol";
            this.tblSymbol.RowCount = 2;
            this.tblSymbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tblSymbol.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
            this.tblSymbol.Size = new System.Drawing.Size(110, 352);
            this.tblSymbol.TabIndex = 0;
            // 
            // tvIndices
            // 
            this.tvIndices.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvIndices.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tvIndices.Location = new System.Drawing.Point(3, 3);
            this.tvIndices.Name = "tvIndices";
            this.tvIndices.Size = new System.Drawing.Size(104, 99);
            this.tvIndices.TabIndex = 15;
            this.tvIndices.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvIndices_AfterSelect);
            // 
            // clbSymbols
            // 
            this.clbSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.clbSymbols.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.clbSymbols.FormattingEnabled = true;
            this.clbSymbols.HorizontalScrollbar = true;
            this.clbSymbols.ItemHeight = 14;
            this.clbSymbols.Location = new System.Drawing.Point(3, 108);
            this.clbSymbols.Name = "clbSymbols";
            this.clbSymbols.Size = new System.Drawing.Size(104, 241);
            this.clbSymbols.TabIndex = 16;
            this.clbSymbols.SelectedIndexChanged += new System.EventHandler(this.clbSymbols_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.fpnlRightSideValues, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.FPnlValues, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.pnlHost, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(662, 335);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // fpnlRightSideValues
            // 
            this.fpnlRightSideValues.Controls.Add(this.lblRemainSecs);
            this.fpnlRightSideValues.Controls.Add(this.picHourglassIcon);
            this.fpnlRightSideValues.Controls.Add(this.lblPriceStyle);
            this.fpnlRightSideValues.Controls.Add(this.lblTemplate);
            this.fpnlRightSideValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fpnlRightSideValues.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.fpnlRightSideValues.Font = new System.Drawing.Font("Arial", 8.25F);
            this.fpnlRightSideValues.Location = new System.Drawing.Point(331, 0);
            this.fpnlRightSideValues.Margin = new System.Windows.Forms.Padding(0);
            this.fpnlRightSideValues.Name = "fpnlRightSideValues";
            this.fpnlRightSideValues.Size = new System.Drawing.Size(331, 20);
            this.fpnlRightSideValues.TabIndex = 5;
            // 
            // lblRemainSecs
            // 
            this.lblRemainSecs.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblRemainSecs.AutoSize = true;
            this.lblRemainSecs.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemainSecs.Location = new System.Drawing.Point(304, 3);
            this.lblRemainSecs.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.lblRemainSecs.Name = "lblRemainSecs";
            this.lblRemainSecs.Size = new System.Drawing.Size(22, 14);
            this.lblRemainSecs.TabIndex = 4;
            this.lblRemainSecs.Text = "0s ";
            // 
            // picHourglassIcon
            // 
            this.picHourglassIcon.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.picHourglassIcon.Location = new System.Drawing.Point(284, 0);
            this.picHourglassIcon.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.picHourglassIcon.Name = "picHourglassIcon";
            this.picHourglassIcon.Size = new System.Drawing.Size(20, 20);
            this.picHourglassIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picHourglassIcon.TabIndex = 7;
            this.picHourglassIcon.TabStop = false;
            // 
            // lblPriceStyle
            // 
            this.lblPriceStyle.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblPriceStyle.AutoSize = true;
            this.lblPriceStyle.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPriceStyle.Location = new System.Drawing.Point(214, 3);
            this.lblPriceStyle.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblPriceStyle.Name = "lblPriceStyle";
            this.lblPriceStyle.Size = new System.Drawing.Size(67, 14);
            this.lblPriceStyle.TabIndex = 5;
            this.lblPriceStyle.Text = "Price Style : ";
            // 
            // lblTemplate
            // 
            this.lblTemplate.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTemplate.Location = new System.Drawing.Point(153, 3);
            this.lblTemplate.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(58, 14);
            this.lblTemplate.TabIndex = 6;
            this.lblTemplate.Text = "Template : ";
            // 
            // FPnlValues
            // 
            this.FPnlValues.AutoSize = true;
            this.FPnlValues.Controls.Add(this.fPanelohlcValues);
            this.FPnlValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FPnlValues.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FPnlValues.Location = new System.Drawing.Point(0, 0);
            this.FPnlValues.Margin = new System.Windows.Forms.Padding(0);
            this.FPnlValues.Name = "FPnlValues";
            this.FPnlValues.Size = new System.Drawing.Size(331, 20);
            this.FPnlValues.TabIndex = 0;
            // 
            // fPanelohlcValues
            // 
            this.fPanelohlcValues.Controls.Add(this.lblOpen);
            this.fPanelohlcValues.Controls.Add(this.lblHigh);
            this.fPanelohlcValues.Controls.Add(this.lblLow);
            this.fPanelohlcValues.Controls.Add(this.lblClose);
            this.fPanelohlcValues.Controls.Add(this.lblVolume);
            this.fPanelohlcValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fPanelohlcValues.Font = new System.Drawing.Font("Arial", 8.25F);
            this.fPanelohlcValues.Location = new System.Drawing.Point(0, 0);
            this.fPanelohlcValues.Margin = new System.Windows.Forms.Padding(0);
            this.fPanelohlcValues.Name = "fPanelohlcValues";
            this.fPanelohlcValues.Size = new System.Drawing.Size(331, 20);
            this.fPanelohlcValues.TabIndex = 6;
            this.fPanelohlcValues.WrapContents = false;
            // 
            // lblOpen
            // 
            this.lblOpen.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblOpen.AutoSize = true;
            this.lblOpen.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOpen.Location = new System.Drawing.Point(0, 0);
            this.lblOpen.Margin = new System.Windows.Forms.Padding(0);
            this.lblOpen.Name = "lblOpen";
            this.lblOpen.Size = new System.Drawing.Size(24, 14);
            this.lblOpen.TabIndex = 0;
            this.lblOpen.Text = "O:0";
            // 
            // lblHigh
            // 
            this.lblHigh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblHigh.AutoSize = true;
            this.lblHigh.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHigh.Location = new System.Drawing.Point(24, 0);
            this.lblHigh.Margin = new System.Windows.Forms.Padding(0);
            this.lblHigh.Name = "lblHigh";
            this.lblHigh.Size = new System.Drawing.Size(23, 14);
            this.lblHigh.TabIndex = 1;
            this.lblHigh.Text = "H:0";
            // 
            // lblLow
            // 
            this.lblLow.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblLow.AutoSize = true;
            this.lblLow.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLow.Location = new System.Drawing.Point(47, 0);
            this.lblLow.Margin = new System.Windows.Forms.Padding(0);
            this.lblLow.Name = "lblLow";
            this.lblLow.Size = new System.Drawing.Size(22, 14);
            this.lblLow.TabIndex = 2;
            this.lblLow.Text = "L:0";
            // 
            // lblClose
            // 
            this.lblClose.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblClose.AutoSize = true;
            this.lblClose.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClose.Location = new System.Drawing.Point(69, 0);
            this.lblClose.Margin = new System.Windows.Forms.Padding(0);
            this.lblClose.Name = "lblClose";
            this.lblClose.Size = new System.Drawing.Size(23, 14);
            this.lblClose.TabIndex = 3;
            this.lblClose.Text = "C:0";
            // 
            // lblVolume
            // 
            this.lblVolume.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblVolume.AutoSize = true;
            this.lblVolume.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVolume.Location = new System.Drawing.Point(92, 0);
            this.lblVolume.Margin = new System.Windows.Forms.Padding(0);
            this.lblVolume.Name = "lblVolume";
            this.lblVolume.Size = new System.Drawing.Size(24, 14);
            this.lblVolume.TabIndex = 4;
            this.lblVolume.Text = "V:0";
            // 
            // pnlHost
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.pnlHost, 2);
            this.pnlHost.Controls.Add(this.picLoad);
            this.pnlHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlHost.Location = new System.Drawing.Point(0, 20);
            this.pnlHost.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHost.Name = "pnlHost";
            this.pnlHost.Size = new System.Drawing.Size(662, 315);
            this.pnlHost.TabIndex = 14;
            // 
            // picLoad
            // 
            this.picLoad.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.picLoad.BackColor = System.Drawing.Color.White;
            this.picLoad.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.picLoad.Location = new System.Drawing.Point(267, 9);
            this.picLoad.Name = "picLoad";
            this.picLoad.Size = new System.Drawing.Size(128, 128);
            this.picLoad.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picLoad.TabIndex = 0;
            this.picLoad.TabStop = false;
            this.picLoad.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 15000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tsbtndragandzoomyaxis
            // 
            this.tsbtndragandzoomyaxis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtndragandzoomyaxis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtndragandzoomyaxis.Name = "tsbtndragandzoomyaxis";
            this.tsbtndragandzoomyaxis.Size = new System.Drawing.Size(23, 4);
            this.tsbtndragandzoomyaxis.Text = "Drag and Zoom Y Axis";
            this.tsbtndragandzoomyaxis.Click += new System.EventHandler(this.OnDragZoomEnabledisable);
            // 
            // tspnlLeft
            // 
            this.tspnlLeft.Controls.Add(this.tsStudy);
            this.tspnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.tspnlLeft.ForeColor = System.Drawing.Color.Black;
            this.tspnlLeft.Location = new System.Drawing.Point(2, 79);
            this.tspnlLeft.Name = "tspnlLeft";
            this.tspnlLeft.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspnlLeft.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlLeft.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tspnlLeft.Size = new System.Drawing.Size(24, 352);
            // 
            // tsStudy
            // 
            this.tsStudy.Dock = System.Windows.Forms.DockStyle.None;
            this.tsStudy.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsStudy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbBar,
            this.tsbLine,
            this.tsbCandle,
            this.tsbHLC,
            this.tsbOHLC,
            this.toolStripSeparator2,
            this.tsbrenko,
            this.tsbpp,
            this.tsbStandard,
            this.toolStripSeparator29,
            this.tsbtnShowRSILevels,
            this.tsbtnShowPreClose,
            this.toolStripSeparator23,
            this.tsbtnClearAll,
            this.tsbtnTrendLine,
            this.tsbtnDrawEllipse,
            this.tsbtnDrawRectangle,
            this.tsbtnSpeedLine,
            this.tsbtnGannFan,
            this.tsbtnFibArcs,
            this.tsbtnFiboExpansion,
            this.tsbtnFibRetr,
            this.tsbtnFibTimeZones,
            this.tsbtnTironeLevels,
            this.tsbtnRaffRegr,
            this.tsbtnQuadLines,
            this.tsbtnErrorChanel,
            this.tsbtnHL,
            this.tsbtnVL});
            this.tsStudy.Location = new System.Drawing.Point(0, 0);
            this.tsStudy.Name = "tsStudy";
            this.tsStudy.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsStudy.Size = new System.Drawing.Size(24, 352);
            this.tsStudy.Stretch = true;
            this.tsStudy.TabIndex = 3;
            // 
            // tsbBar
            // 
            this.tsbBar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbBar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbBar.Name = "tsbBar";
            this.tsbBar.Size = new System.Drawing.Size(22, 4);
            this.tsbBar.Tag = "503";
            this.tsbBar.Visible = false;
            this.tsbBar.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsbLine
            // 
            this.tsbLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbLine.Name = "tsbLine";
            this.tsbLine.Size = new System.Drawing.Size(22, 4);
            this.tsbLine.Tag = "502";
            this.tsbLine.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsbCandle
            // 
            this.tsbCandle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbCandle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCandle.Name = "tsbCandle";
            this.tsbCandle.Size = new System.Drawing.Size(22, 4);
            this.tsbCandle.Tag = "501";
            this.tsbCandle.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsbHLC
            // 
            this.tsbHLC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbHLC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbHLC.Name = "tsbHLC";
            this.tsbHLC.Size = new System.Drawing.Size(22, 4);
            this.tsbHLC.Tag = "506";
            this.tsbHLC.Text = "HLC Chart";
            this.tsbHLC.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // tsbOHLC
            // 
            this.tsbOHLC.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbOHLC.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbOHLC.Name = "tsbOHLC";
            this.tsbOHLC.Size = new System.Drawing.Size(22, 4);
            this.tsbOHLC.Tag = "500";
            this.tsbOHLC.Text = "OHLC Chart";
            this.tsbOHLC.Click += new System.EventHandler(this.OnChartingStyle_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(22, 6);
            // 
            // tsbrenko
            // 
            this.tsbrenko.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbrenko.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbrenko.Name = "tsbrenko";
            this.tsbrenko.Size = new System.Drawing.Size(22, 4);
            this.tsbrenko.Tag = "506";
            this.tsbrenko.Text = "Renko";
            this.tsbrenko.Click += new System.EventHandler(this.OnRenko_Click);
            // 
            // tsbpp
            // 
            this.tsbpp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbpp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbpp.Name = "tsbpp";
            this.tsbpp.Size = new System.Drawing.Size(22, 4);
            this.tsbpp.Tag = "506";
            this.tsbpp.Text = "Point by Point";
            this.tsbpp.Click += new System.EventHandler(this.OnPricePointFig_Click);
            // 
            // tsbStandard
            // 
            this.tsbStandard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbStandard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbStandard.Name = "tsbStandard";
            this.tsbStandard.Size = new System.Drawing.Size(22, 4);
            this.tsbStandard.Tag = "507";
            this.tsbStandard.Text = "Standard";
            this.tsbStandard.Click += new System.EventHandler(this.OnStandard_Click);
            // 
            // toolStripSeparator29
            // 
            this.toolStripSeparator29.Name = "toolStripSeparator29";
            this.toolStripSeparator29.Size = new System.Drawing.Size(22, 6);
            //
            //tsbtnShowRSILevels
            //
            this.tsbtnShowRSILevels.CheckOnClick = true;
            this.tsbtnShowRSILevels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnShowRSILevels.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnShowRSILevels.Image")));
            this.tsbtnShowRSILevels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnShowRSILevels.Name = "tsbtnShowRSILevels";
            this.tsbtnShowRSILevels.Size = new System.Drawing.Size(22, 20);
            this.tsbtnShowRSILevels.Tag = "Show RS Levels";
            this.tsbtnShowRSILevels.Text = "Show RSI Levels";
            this.tsbtnShowRSILevels.Click += new System.EventHandler(this.tsbtnShowRSILevels_Click);
            //
            // tsbtnShowPreClose
            //
            this.tsbtnShowPreClose.CheckOnClick = true;
            this.tsbtnShowPreClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnShowPreClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnShowPreClose.Name = "tsbtnShowPreClose";
            this.tsbtnShowPreClose.Size = new System.Drawing.Size(22, 4);
            this.tsbtnShowPreClose.Tag = "Previous Close";
            this.tsbtnShowPreClose.Text = "Previous Close";
            this.tsbtnShowPreClose.Click += new System.EventHandler(this.tsbtnShowPreClose_Click);
            // 
            // toolStripSeparator23
            // 
            this.toolStripSeparator23.Name = "toolStripSeparator23";
            this.toolStripSeparator23.Size = new System.Drawing.Size(22, 6);
            // 
            // tsbtnClearAll
            // 
            this.tsbtnClearAll.CheckOnClick = true;
            this.tsbtnClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnClearAll.Name = "tsbtnClearAll";
            this.tsbtnClearAll.Size = new System.Drawing.Size(22, 4);
            this.tsbtnClearAll.Tag = "Clear All";
            this.tsbtnClearAll.Text = "Clear All Drawings";
            this.tsbtnClearAll.Click += new System.EventHandler(this.tsbtnClearAll_Click);
            // 
            // tsbtnTrendLine
            // 
            this.tsbtnTrendLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnTrendLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTrendLine.Name = "tsbtnTrendLine";
            this.tsbtnTrendLine.Size = new System.Drawing.Size(22, 4);
            this.tsbtnTrendLine.Tag = "2";
            this.tsbtnTrendLine.Click += new System.EventHandler(this.OnTrendLine_Click);
            // 
            // tsbtnDrawEllipse
            // 
            this.tsbtnDrawEllipse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDrawEllipse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDrawEllipse.Name = "tsbtnDrawEllipse";
            this.tsbtnDrawEllipse.Size = new System.Drawing.Size(22, 4);
            this.tsbtnDrawEllipse.Tag = "0";
            this.tsbtnDrawEllipse.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnDrawRectangle
            // 
            this.tsbtnDrawRectangle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDrawRectangle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDrawRectangle.Name = "tsbtnDrawRectangle";
            this.tsbtnDrawRectangle.Size = new System.Drawing.Size(22, 4);
            this.tsbtnDrawRectangle.Tag = "1";
            this.tsbtnDrawRectangle.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnSpeedLine
            // 
            this.tsbtnSpeedLine.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSpeedLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSpeedLine.Name = "tsbtnSpeedLine";
            this.tsbtnSpeedLine.Size = new System.Drawing.Size(22, 4);
            this.tsbtnSpeedLine.Tag = "3";
            this.tsbtnSpeedLine.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnGannFan
            // 
            this.tsbtnGannFan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnGannFan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnGannFan.Name = "tsbtnGannFan";
            this.tsbtnGannFan.Size = new System.Drawing.Size(22, 4);
            this.tsbtnGannFan.Tag = "4";
            this.tsbtnGannFan.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnFibArcs
            // 
            this.tsbtnFibArcs.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFibArcs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFibArcs.Name = "tsbtnFibArcs";
            this.tsbtnFibArcs.Size = new System.Drawing.Size(22, 4);
            this.tsbtnFibArcs.Tag = "5";
            this.tsbtnFibArcs.Click += new System.EventHandler(this.OnStudy_Click);
            //
            //tsbtnFiboExpansion
            //
            this.tsbtnFiboExpansion.CheckOnClick = true;
            this.tsbtnFiboExpansion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFiboExpansion.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnFiboExpansion.Image")));
            this.tsbtnFiboExpansion.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFiboExpansion.Name = "tsbtnFiboExpansion";
            this.tsbtnFiboExpansion.Size = new System.Drawing.Size(22, 20);
            this.tsbtnFiboExpansion.Tag = "15";
            this.tsbtnFiboExpansion.Text = "Fibanocci Expansion";
            this.tsbtnFiboExpansion.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnFibRetr
            // 
            this.tsbtnFibRetr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFibRetr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFibRetr.Name = "tsbtnFibRetr";
            this.tsbtnFibRetr.Size = new System.Drawing.Size(22, 4);
            this.tsbtnFibRetr.Tag = "7";
            this.tsbtnFibRetr.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnFibTimeZones
            // 
            this.tsbtnFibTimeZones.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnFibTimeZones.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnFibTimeZones.Name = "tsbtnFibTimeZones";
            this.tsbtnFibTimeZones.Size = new System.Drawing.Size(22, 4);
            this.tsbtnFibTimeZones.Tag = "8";
            this.tsbtnFibTimeZones.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnTironeLevels
            // 
            this.tsbtnTironeLevels.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnTironeLevels.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTironeLevels.Name = "tsbtnTironeLevels";
            this.tsbtnTironeLevels.Size = new System.Drawing.Size(22, 4);
            this.tsbtnTironeLevels.Tag = "9";
            this.tsbtnTironeLevels.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnRaffRegr
            // 
            this.tsbtnRaffRegr.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRaffRegr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRaffRegr.Name = "tsbtnRaffRegr";
            this.tsbtnRaffRegr.Size = new System.Drawing.Size(22, 4);
            this.tsbtnRaffRegr.Tag = "12";
            this.tsbtnRaffRegr.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnQuadLines
            // 
            this.tsbtnQuadLines.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnQuadLines.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnQuadLines.Name = "tsbtnQuadLines";
            this.tsbtnQuadLines.Size = new System.Drawing.Size(22, 4);
            this.tsbtnQuadLines.Tag = "10";
            this.tsbtnQuadLines.Click += new System.EventHandler(this.OnStudy_Click);
            // 
            // tsbtnErrorChanel
            // 
            this.tsbtnErrorChanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnErrorChanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnErrorChanel.Name = "tsbtnErrorChanel";
            this.tsbtnErrorChanel.Size = new System.Drawing.Size(22, 4);
            this.tsbtnErrorChanel.Tag = "11";
            this.tsbtnErrorChanel.Click += new System.EventHandler(this.OnStudy_Click);
            //
            //tsbtnHL
            //
            this.tsbtnHL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnHL.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnHL.Image")));
            this.tsbtnHL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnHL.Name = "tsbtnHL";
            this.tsbtnHL.Size = new System.Drawing.Size(22, 20);
            this.tsbtnHL.Click += new System.EventHandler(this.tsbtnHL_Click);
            //
            //tsbtnVL
            //
            this.tsbtnVL.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnVL.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnVL.Image")));
            this.tsbtnVL.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnVL.Name = "tsbtnVL";
            this.tsbtnVL.Size = new System.Drawing.Size(22, 20);
            this.tsbtnVL.Click += new System.EventHandler(this.tsbtnVL_Click);
            // 
            // tspnlRight
            // 
            this.tspnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.tspnlRight.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tspnlRight.Location = new System.Drawing.Point(802, 79);
            this.tspnlRight.Name = "tspnlRight";
            this.tspnlRight.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.tspnlRight.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlRight.RowMargin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.tspnlRight.Size = new System.Drawing.Size(0, 352);
            // 
            // tspnlBottom
            // 
            this.tspnlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tspnlBottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tspnlBottom.Location = new System.Drawing.Point(2, 431);
            this.tspnlBottom.Name = "tspnlBottom";
            this.tspnlBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlBottom.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlBottom.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tspnlBottom.Size = new System.Drawing.Size(800, 0);
            // 
            // tspnlTop
            // 
            this.tspnlTop.Controls.Add(this.tsPriceStyle);
            this.tspnlTop.Controls.Add(this.tsViews);
            this.tspnlTop.Controls.Add(this.tsDataTools);
            this.tspnlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tspnlTop.ForeColor = System.Drawing.Color.Black;
            this.tspnlTop.Location = new System.Drawing.Point(2, 26);
            this.tspnlTop.Name = "tspnlTop";
            this.tspnlTop.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.tspnlTop.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tspnlTop.RowMargin = new System.Windows.Forms.Padding(0);
            this.tspnlTop.Size = new System.Drawing.Size(800, 53);
            // 
            // tsPriceStyle
            // 
            this.tsPriceStyle.Dock = System.Windows.Forms.DockStyle.None;
            this.tsPriceStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsPriceStyle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnPriceStyleStandard,
            this.tsbtnPriceStylePointAndFigure,
            this.tsbtnPriceStyleRenko,
            this.tsbtnPriceStyleKagi,
            this.tsbtnPriceStyleThreeLineBreak,
            this.tsbtnPriceStyleEquiVolume,
            this.tsbtnPriceStyleEquiVolumeShadow,
            this.tsbtnPriceStyleCandleVolume});
            this.tsPriceStyle.Location = new System.Drawing.Point(0, 0);
            this.tsPriceStyle.Name = "tsPriceStyle";
            this.tsPriceStyle.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsPriceStyle.Size = new System.Drawing.Size(196, 25);
            this.tsPriceStyle.TabIndex = 6;
            this.tsPriceStyle.Visible = false;
            // 
            // tsbtnPriceStyleStandard
            // 
            this.tsbtnPriceStyleStandard.Checked = true;
            this.tsbtnPriceStyleStandard.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnPriceStyleStandard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStyleStandard.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStyleStandard.Image")));
            this.tsbtnPriceStyleStandard.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStyleStandard.Name = "tsbtnPriceStyleStandard";
            this.tsbtnPriceStyleStandard.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStyleStandard.Tag = "0";
            this.tsbtnPriceStyleStandard.Text = "Standard";
            this.tsbtnPriceStyleStandard.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsbtnPriceStylePointAndFigure
            // 
            this.tsbtnPriceStylePointAndFigure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStylePointAndFigure.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStylePointAndFigure.Image")));
            this.tsbtnPriceStylePointAndFigure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStylePointAndFigure.Name = "tsbtnPriceStylePointAndFigure";
            this.tsbtnPriceStylePointAndFigure.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStylePointAndFigure.Tag = "1";
            this.tsbtnPriceStylePointAndFigure.Text = "Point And Figure";
            this.tsbtnPriceStylePointAndFigure.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsbtnPriceStyleRenko
            // 
            this.tsbtnPriceStyleRenko.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStyleRenko.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStyleRenko.Image")));
            this.tsbtnPriceStyleRenko.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStyleRenko.Name = "tsbtnPriceStyleRenko";
            this.tsbtnPriceStyleRenko.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStyleRenko.Tag = "2";
            this.tsbtnPriceStyleRenko.Text = "Renko";
            this.tsbtnPriceStyleRenko.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsbtnPriceStyleKagi
            // 
            this.tsbtnPriceStyleKagi.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStyleKagi.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStyleKagi.Image")));
            this.tsbtnPriceStyleKagi.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStyleKagi.Name = "tsbtnPriceStyleKagi";
            this.tsbtnPriceStyleKagi.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStyleKagi.Tag = "3";
            this.tsbtnPriceStyleKagi.Text = "Kagi";
            this.tsbtnPriceStyleKagi.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsbtnPriceStyleThreeLineBreak
            // 
            this.tsbtnPriceStyleThreeLineBreak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStyleThreeLineBreak.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStyleThreeLineBreak.Image")));
            this.tsbtnPriceStyleThreeLineBreak.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStyleThreeLineBreak.Name = "tsbtnPriceStyleThreeLineBreak";
            this.tsbtnPriceStyleThreeLineBreak.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStyleThreeLineBreak.Tag = "4";
            this.tsbtnPriceStyleThreeLineBreak.Text = "ThreeLineBreak";
            this.tsbtnPriceStyleThreeLineBreak.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsbtnPriceStyleEquiVolume
            // 
            this.tsbtnPriceStyleEquiVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStyleEquiVolume.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStyleEquiVolume.Image")));
            this.tsbtnPriceStyleEquiVolume.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStyleEquiVolume.Name = "tsbtnPriceStyleEquiVolume";
            this.tsbtnPriceStyleEquiVolume.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStyleEquiVolume.Tag = "5";
            this.tsbtnPriceStyleEquiVolume.Text = "EquiVolume";
            this.tsbtnPriceStyleEquiVolume.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsbtnPriceStyleEquiVolumeShadow
            // 
            this.tsbtnPriceStyleEquiVolumeShadow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStyleEquiVolumeShadow.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStyleEquiVolumeShadow.Image")));
            this.tsbtnPriceStyleEquiVolumeShadow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStyleEquiVolumeShadow.Name = "tsbtnPriceStyleEquiVolumeShadow";
            this.tsbtnPriceStyleEquiVolumeShadow.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStyleEquiVolumeShadow.Tag = "6";
            this.tsbtnPriceStyleEquiVolumeShadow.Text = "EquiVolumeShadow";
            this.tsbtnPriceStyleEquiVolumeShadow.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsbtnPriceStyleCandleVolume
            // 
            this.tsbtnPriceStyleCandleVolume.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPriceStyleCandleVolume.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPriceStyleCandleVolume.Image")));
            this.tsbtnPriceStyleCandleVolume.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPriceStyleCandleVolume.Name = "tsbtnPriceStyleCandleVolume";
            this.tsbtnPriceStyleCandleVolume.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPriceStyleCandleVolume.Tag = "7";
            this.tsbtnPriceStyleCandleVolume.Text = "CandleVolume";
            this.tsbtnPriceStyleCandleVolume.Click += new System.EventHandler(this.OnPriceStyle_Click);
            // 
            // tsViews
            // 
            this.tsViews.Dock = System.Windows.Forms.DockStyle.None;
            this.tsViews.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsViews.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbIncSeriesWeight,
            this.tsbDecSeriesWeight,
            this.toolStripSeparator3,
            this.tsbtnAddText,
            this.toolStripSeparator5,
            this.tsbtnLastClose,
            this.tsbtnDelete,
            this.toolStripSeparator1,
            this.tsbtnVolPanel,
            this.toolStripSeparator13,
            this.tsbtnDarvaBoxes,
            this.tsbtnDisplayTitles,
            this.tsbtnTitleBorders,
            this.tsbtnPanelSeparator,
            this.toolStripSeparator14,
            this.tsbtnVGrid,
            this.tsbtnHGrid,
            this.toolStripSeparator15,
            this.tsbtnScaleLeftAlign,
            this.tsbtnScaleRightAlign,
            this.tsbtnLinearScale,
            this.tsbtnSemilogScale,
            this.tsbtnDataView,
            this.toolStripSeparator19,
            this.tsbtnDwldHis,
            this.tsbtnApplyCA,
            this.tsbtnCustomizeColors});
            this.tsViews.Location = new System.Drawing.Point(0, 0);
            this.tsViews.Name = "tsViews";
            this.tsViews.Padding = new System.Windows.Forms.Padding(0);
            this.tsViews.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsViews.Size = new System.Drawing.Size(800, 25);
            this.tsViews.Stretch = true;
            this.tsViews.TabIndex = 7;
            // 
            // tsbIncSeriesWeight
            // 
            this.tsbIncSeriesWeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbIncSeriesWeight.Enabled = false;
            this.tsbIncSeriesWeight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbIncSeriesWeight.Name = "tsbIncSeriesWeight";
            this.tsbIncSeriesWeight.Size = new System.Drawing.Size(23, 22);
            this.tsbIncSeriesWeight.Tag = "IW";
            this.tsbIncSeriesWeight.Click += new System.EventHandler(this.OnSeriesWeightChanged);
            // 
            // tsbDecSeriesWeight
            // 
            this.tsbDecSeriesWeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbDecSeriesWeight.Enabled = false;
            this.tsbDecSeriesWeight.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbDecSeriesWeight.Name = "tsbDecSeriesWeight";
            this.tsbDecSeriesWeight.Size = new System.Drawing.Size(23, 22);
            this.tsbDecSeriesWeight.Tag = "DW";
            this.tsbDecSeriesWeight.Click += new System.EventHandler(this.OnSeriesWeightChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnAddText
            // 
            this.tsbtnAddText.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAddText.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAddText.Name = "tsbtnAddText";
            this.tsbtnAddText.Size = new System.Drawing.Size(23, 22);
            this.tsbtnAddText.Tag = "tagAddText";
            this.tsbtnAddText.Text = "Add annotation";
            this.tsbtnAddText.Click += new System.EventHandler(this.OnAddText);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnLastClose
            // 
            this.tsbtnLastClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnLastClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnLastClose.Name = "tsbtnLastClose";
            this.tsbtnLastClose.Size = new System.Drawing.Size(23, 22);
            this.tsbtnLastClose.Text = "Last Close Line";
            this.tsbtnLastClose.Visible = false;
            // 
            // tsbtnDelete
            // 
            this.tsbtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDelete.Enabled = false;
            this.tsbtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDelete.Name = "tsbtnDelete";
            this.tsbtnDelete.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDelete.Click += new System.EventHandler(this.OnDeleteButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnVolPanel
            // 
            this.tsbtnVolPanel.Checked = true;
            this.tsbtnVolPanel.CheckOnClick = true;
            this.tsbtnVolPanel.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnVolPanel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnVolPanel.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnVolPanel.Image")));
            this.tsbtnVolPanel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnVolPanel.Name = "tsbtnVolPanel";
            this.tsbtnVolPanel.Size = new System.Drawing.Size(23, 22);
            this.tsbtnVolPanel.Text = "Volume Panel";
            this.tsbtnVolPanel.Click += new System.EventHandler(this.OnVolumePanelShowHide);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnDarvaBoxes
            // 
            this.tsbtnDarvaBoxes.CheckOnClick = true;
            this.tsbtnDarvaBoxes.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDarvaBoxes.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDarvaBoxes.Image")));
            this.tsbtnDarvaBoxes.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDarvaBoxes.Name = "tsbtnDarvaBoxes";
            this.tsbtnDarvaBoxes.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDarvaBoxes.Text = "Darva Boxes";
            this.tsbtnDarvaBoxes.Click += new System.EventHandler(this.OnDarvaboxes_Click);
            // 
            // tsbtnDisplayTitles
            // 
            this.tsbtnDisplayTitles.Checked = true;
            this.tsbtnDisplayTitles.CheckOnClick = true;
            this.tsbtnDisplayTitles.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnDisplayTitles.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDisplayTitles.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDisplayTitles.Name = "tsbtnDisplayTitles";
            this.tsbtnDisplayTitles.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDisplayTitles.Text = "Titles";
            this.tsbtnDisplayTitles.Click += new System.EventHandler(this.OnDisplayTitle);
            // 
            // tsbtnTitleBorders
            // 
            this.tsbtnTitleBorders.CheckOnClick = true;
            this.tsbtnTitleBorders.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnTitleBorders.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnTitleBorders.Image")));
            this.tsbtnTitleBorders.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnTitleBorders.Name = "tsbtnTitleBorders";
            this.tsbtnTitleBorders.Size = new System.Drawing.Size(23, 22);
            this.tsbtnTitleBorders.Text = "Title Borders";
            this.tsbtnTitleBorders.Click += new System.EventHandler(this.OnTitleBorderShowHide);
            // 
            // tsbtnPanelSeparator
            // 
            this.tsbtnPanelSeparator.Checked = true;
            this.tsbtnPanelSeparator.CheckOnClick = true;
            this.tsbtnPanelSeparator.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnPanelSeparator.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnPanelSeparator.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnPanelSeparator.Image")));
            this.tsbtnPanelSeparator.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnPanelSeparator.Name = "tsbtnPanelSeparator";
            this.tsbtnPanelSeparator.Size = new System.Drawing.Size(23, 22);
            this.tsbtnPanelSeparator.Text = "Panel Separator";
            this.tsbtnPanelSeparator.Click += new System.EventHandler(this.OnPanelSeparatorShowHide);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnVGrid
            // 
            this.tsbtnVGrid.Checked = true;
            this.tsbtnVGrid.CheckOnClick = true;
            this.tsbtnVGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnVGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnVGrid.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnVGrid.Image")));
            this.tsbtnVGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnVGrid.Name = "tsbtnVGrid";
            this.tsbtnVGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbtnVGrid.Text = "Vertical Grid";
            this.tsbtnVGrid.Click += new System.EventHandler(this.OnGridVerticalShowHide);
            // 
            // tsbtnHGrid
            // 
            this.tsbtnHGrid.CheckOnClick = true;
            this.tsbtnHGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnHGrid.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnHGrid.Image")));
            this.tsbtnHGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnHGrid.Name = "tsbtnHGrid";
            this.tsbtnHGrid.Size = new System.Drawing.Size(23, 22);
            this.tsbtnHGrid.Text = "Horizontal Grid";
            this.tsbtnHGrid.Click += new System.EventHandler(this.OnGridHorizontalShowHide);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnScaleLeftAlign
            // 
            this.tsbtnScaleLeftAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnScaleLeftAlign.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnScaleLeftAlign.Image")));
            this.tsbtnScaleLeftAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnScaleLeftAlign.Name = "tsbtnScaleLeftAlign";
            this.tsbtnScaleLeftAlign.Size = new System.Drawing.Size(23, 22);
            this.tsbtnScaleLeftAlign.Tag = "1";
            this.tsbtnScaleLeftAlign.Text = "Scale Left Align";
            this.tsbtnScaleLeftAlign.Click += new System.EventHandler(this.OnScaleAlignChanged);
            // 
            // tsbtnScaleRightAlign
            // 
            this.tsbtnScaleRightAlign.Checked = true;
            this.tsbtnScaleRightAlign.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnScaleRightAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnScaleRightAlign.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnScaleRightAlign.Image")));
            this.tsbtnScaleRightAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnScaleRightAlign.Name = "tsbtnScaleRightAlign";
            this.tsbtnScaleRightAlign.Size = new System.Drawing.Size(23, 22);
            this.tsbtnScaleRightAlign.Tag = "2";
            this.tsbtnScaleRightAlign.Text = "Scale Right Align";
            this.tsbtnScaleRightAlign.Click += new System.EventHandler(this.OnScaleAlignChanged);
            // 
            // tsbtnLinearScale
            // 
            this.tsbtnLinearScale.CheckOnClick = true;
            this.tsbtnLinearScale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnLinearScale.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnLinearScale.Image")));
            this.tsbtnLinearScale.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnLinearScale.Name = "tsbtnLinearScale";
            this.tsbtnLinearScale.Size = new System.Drawing.Size(23, 22);
            this.tsbtnLinearScale.Tag = "1";
            this.tsbtnLinearScale.Text = "Linear Scaling";
            this.tsbtnLinearScale.Click += new System.EventHandler(this.OnScaleTypeChanged);
            // 
            // tsbtnSemilogScale
            // 
            this.tsbtnSemilogScale.Checked = true;
            this.tsbtnSemilogScale.CheckOnClick = true;
            this.tsbtnSemilogScale.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtnSemilogScale.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSemilogScale.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSemilogScale.Image")));
            this.tsbtnSemilogScale.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSemilogScale.Name = "tsbtnSemilogScale";
            this.tsbtnSemilogScale.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSemilogScale.Tag = "2";
            this.tsbtnSemilogScale.Text = "Semi-log Scaling";
            this.tsbtnSemilogScale.Click += new System.EventHandler(this.OnScaleTypeChanged);
            // 
            // tsbtnDataView
            // 
            this.tsbtnDataView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDataView.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDataView.Image")));
            this.tsbtnDataView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDataView.Name = "tsbtnDataView";
            this.tsbtnDataView.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDataView.Text = "TickData View";
            this.tsbtnDataView.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
            this.tsbtnDataView.Click += new System.EventHandler(this.tsbtnDataView_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnDwldHis
            // 
            this.tsbtnDwldHis.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnDwldHis.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnDwldHis.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnDwldHis.Image")));
            this.tsbtnDwldHis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDwldHis.Name = "tsbtnDwldHis";
            this.tsbtnDwldHis.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDwldHis.Text = "Download History";
            this.tsbtnDwldHis.ToolTipText = "Download Current Scrip History";
            this.tsbtnDwldHis.Click += new System.EventHandler(this.tsbtnDwldHis_Click);
            // 
            // tsbtnApplyCA
            // 
            this.tsbtnApplyCA.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnApplyCA.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnApplyCA.Image")));
            this.tsbtnApplyCA.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnApplyCA.Name = "tsbtnApplyCA";
            this.tsbtnApplyCA.Size = new System.Drawing.Size(23, 22);
            this.tsbtnApplyCA.Text = "Apply CA";
            this.tsbtnApplyCA.Click += new System.EventHandler(this.tsbtnApplyCA_Click);
            // 
            // tsbtnCustomizeColors
            // 
            this.tsbtnCustomizeColors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCustomizeColors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCustomizeColors.Name = "tsbtnCustomizeColors";
            this.tsbtnCustomizeColors.Size = new System.Drawing.Size(23, 22);
            this.tsbtnCustomizeColors.Click += new System.EventHandler(this.OnCustomizeColors);
            // 
            // tsDataTools
            // 
            this.tsDataTools.Dock = System.Windows.Forms.DockStyle.None;
            this.tsDataTools.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tsDataTools.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbtnHideLeftBar,
            this.tsbtnHideShow,
            this.toolStripSeparator7,
            this.tsbtnReloadData,
            this.toolStripSeparator9,
            this.txtBaseSymbol,
            this.tsbtnCompare,
            this.tsbtnBaseSymbol,
            this.toolStripSeparator25,
            this.txtCompareSymbol,
            this.tsbtnCompareSymbol,
            this.toolStripSeparator8,
            this.tsbtn1Min,
            this.tsbtn5Min,
            this.tsbtn10Min,
            this.tsbtn15Min,
            this.tsbtn30Min,
            this.tsbtn60Min,
            this.txtEditInterval,
            this.toolStripSeparator27,
            this.tsbtnDayChart,
            this.tsbtnWeekChart,
            this.tsbtnMonthChart,
            this.tscIndicators,
            this.tsbtnGet,
            this.tsbtnInd,
            this.toolStripSeparator26,
            this.tsbtnCrossHair,
            this.tsbZoomOut,
            this.tsbZoomIn,
            this.tsbtnBuyOrder,
            this.tsbtnSellOrder,
            this.tsbtnSelectiveZoom,
            this.tsbtnResetZoom,
            this.toolStripSeparator28,
            this.tsbtnSaveImg,
            this.tsbtnRightClickMenu,
            this.tsbtnSnapQuote,
            this.tsbtnAlerts,
            this.tsbtnSignals,
            this.toolStripSeparator4,
            this.tsbtnInfo,
            this.tscbChartPeriod,
            this.tscbPlotInterval});
            this.tsDataTools.Location = new System.Drawing.Point(0, 25);
            this.tsDataTools.Name = "tsDataTools";
            this.tsDataTools.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.tsDataTools.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsDataTools.Size = new System.Drawing.Size(800, 28);
            this.tsDataTools.Stretch = true;
            this.tsDataTools.TabIndex = 11;
            // 
            // tsbtnHideLeftBar
            // 
            this.tsbtnHideLeftBar.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnHideLeftBar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnHideLeftBar.Name = "tsbtnHideLeftBar";
            this.tsbtnHideLeftBar.Size = new System.Drawing.Size(23, 22);
            this.tsbtnHideLeftBar.Tag = "S";
            this.tsbtnHideLeftBar.Text = "S";
            this.tsbtnHideLeftBar.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtnHideLeftBar.ToolTipText = "Show/Hide Studies";
            this.tsbtnHideLeftBar.Click += new System.EventHandler(this.tsbtnHideLeftBar_Click);
            // 
            // tsbtnHideShow
            // 
            this.tsbtnHideShow.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnHideShow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnHideShow.Name = "tsbtnHideShow";
            this.tsbtnHideShow.Size = new System.Drawing.Size(23, 22);
            this.tsbtnHideShow.Text = "Hide/Show";
            this.tsbtnHideShow.ToolTipText = "Hide/Show Symbol Groups...";
            this.tsbtnHideShow.Click += new System.EventHandler(this.tsbtnHideShow_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnReloadData
            // 
            this.tsbtnReloadData.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnReloadData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnReloadData.Name = "tsbtnReloadData";
            this.tsbtnReloadData.Size = new System.Drawing.Size(23, 24);
            this.tsbtnReloadData.Text = "Reload TickData";
            this.tsbtnReloadData.Visible = false;
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 27);
            this.toolStripSeparator9.Visible = false;
            // 
            // txtBaseSymbol
            // 
            this.txtBaseSymbol.Font = new System.Drawing.Font("Arial", 8F);
            this.txtBaseSymbol.Name = "txtBaseSymbol";
            this.txtBaseSymbol.Size = new System.Drawing.Size(135, 25);
            this.txtBaseSymbol.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtBaseSymbol_KeyUp);
            // 
            // tsbtnCompare
            // 
            this.tsbtnCompare.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnCompare.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmnuCompareIndices,
            this.tsmnuCompareSymbol});
            this.tsbtnCompare.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnCompare.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnCompare.Image")));
            this.tsbtnCompare.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCompare.Name = "tsbtnCompare";
            this.tsbtnCompare.Size = new System.Drawing.Size(28, 22);
            this.tsbtnCompare.Text = "C";
            this.tsbtnCompare.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.tsbtnCompare.ToolTipText = "Compare";
            // 
            // tsmnuCompareIndices
            // 
            this.tsmnuCompareIndices.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsmnuCompareIndices.Name = "tsmnuCompareIndices";
            this.tsmnuCompareIndices.Size = new System.Drawing.Size(114, 22);
            this.tsmnuCompareIndices.Tag = "C";
            this.tsmnuCompareIndices.Text = "Indices";
            this.tsmnuCompareIndices.Click += new System.EventHandler(this.tsmnuCompareIndices_Click);
            // 
            // tsmnuCompareSymbol
            // 
            this.tsmnuCompareSymbol.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.tsmnuCompareSymbol.Name = "tsmnuCompareSymbol";
            this.tsmnuCompareSymbol.Size = new System.Drawing.Size(114, 22);
            this.tsmnuCompareSymbol.Tag = "C";
            this.tsmnuCompareSymbol.Text = "Symbol";
            this.tsmnuCompareSymbol.Click += new System.EventHandler(this.tsmnuCompareSymbol_Click);
            // 
            // tsbtnBaseSymbol
            // 
            this.tsbtnBaseSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnBaseSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnBaseSymbol.Name = "tsbtnBaseSymbol";
            this.tsbtnBaseSymbol.Size = new System.Drawing.Size(23, 22);
            this.tsbtnBaseSymbol.Text = "Symbol Selection";
            this.tsbtnBaseSymbol.Click += new System.EventHandler(this.OnSelectSymbol_Click);
            // 
            // toolStripSeparator25
            // 
            this.toolStripSeparator25.Name = "toolStripSeparator25";
            this.toolStripSeparator25.Size = new System.Drawing.Size(6, 27);
            this.toolStripSeparator25.Visible = false;
            // 
            // txtCompareSymbol
            // 
            this.txtCompareSymbol.Enabled = false;
            this.txtCompareSymbol.Name = "txtCompareSymbol";
            this.txtCompareSymbol.Size = new System.Drawing.Size(60, 27);
            this.txtCompareSymbol.Visible = false;
            // 
            // tsbtnCompareSymbol
            // 
            this.tsbtnCompareSymbol.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCompareSymbol.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCompareSymbol.Name = "tsbtnCompareSymbol";
            this.tsbtnCompareSymbol.Size = new System.Drawing.Size(23, 24);
            this.tsbtnCompareSymbol.Text = "Symbol Selection";
            this.tsbtnCompareSymbol.Visible = false;
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtn1Min
            // 
            this.tsbtn1Min.AutoToolTip = false;
            this.tsbtn1Min.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtn1Min.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtn1Min.Name = "tsbtn1Min";
            this.tsbtn1Min.Size = new System.Drawing.Size(23, 22);
            this.tsbtn1Min.Tag = "1";
            this.tsbtn1Min.Text = "1";
            this.tsbtn1Min.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtn1Min.ToolTipText = "1 Minute";
            this.tsbtn1Min.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tsbtn5Min
            // 
            this.tsbtn5Min.AutoToolTip = false;
            this.tsbtn5Min.Checked = true;
            this.tsbtn5Min.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tsbtn5Min.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtn5Min.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtn5Min.Name = "tsbtn5Min";
            this.tsbtn5Min.Size = new System.Drawing.Size(23, 22);
            this.tsbtn5Min.Tag = "5";
            this.tsbtn5Min.Text = "5";
            this.tsbtn5Min.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtn5Min.ToolTipText = "5 Minutes";
            this.tsbtn5Min.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tsbtn10Min
            // 
            this.tsbtn10Min.AutoToolTip = false;
            this.tsbtn10Min.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtn10Min.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtn10Min.Name = "tsbtn10Min";
            this.tsbtn10Min.Size = new System.Drawing.Size(25, 22);
            this.tsbtn10Min.Tag = "10";
            this.tsbtn10Min.Text = "10";
            this.tsbtn10Min.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtn10Min.ToolTipText = "10 Minutes";
            this.tsbtn10Min.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tsbtn15Min
            // 
            this.tsbtn15Min.AutoToolTip = false;
            this.tsbtn15Min.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtn15Min.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtn15Min.Name = "tsbtn15Min";
            this.tsbtn15Min.Size = new System.Drawing.Size(25, 22);
            this.tsbtn15Min.Tag = "15";
            this.tsbtn15Min.Text = "15";
            this.tsbtn15Min.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtn15Min.ToolTipText = "15 Minutes";
            this.tsbtn15Min.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tsbtn30Min
            // 
            this.tsbtn30Min.AutoToolTip = false;
            this.tsbtn30Min.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtn30Min.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtn30Min.Name = "tsbtn30Min";
            this.tsbtn30Min.Size = new System.Drawing.Size(25, 22);
            this.tsbtn30Min.Tag = "30";
            this.tsbtn30Min.Text = "30";
            this.tsbtn30Min.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtn30Min.ToolTipText = "30 Minutes";
            this.tsbtn30Min.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tsbtn60Min
            // 
            this.tsbtn60Min.AutoToolTip = false;
            this.tsbtn60Min.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtn60Min.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtn60Min.Name = "tsbtn60Min";
            this.tsbtn60Min.Size = new System.Drawing.Size(25, 22);
            this.tsbtn60Min.Tag = "60";
            this.tsbtn60Min.Text = "60";
            this.tsbtn60Min.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtn60Min.ToolTipText = "60 Minutes";
            this.tsbtn60Min.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // txtEditInterval
            // 
            this.txtEditInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtEditInterval.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.txtEditInterval.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.txtEditInterval.MaxLength = 3;
            this.txtEditInterval.Name = "txtEditInterval";
            this.txtEditInterval.Size = new System.Drawing.Size(22, 21);
            this.txtEditInterval.Tag = "61";
            this.txtEditInterval.TextBoxTextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtEditInterval.ToolTipText = "Customize Time Interval";
            this.txtEditInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtEditInterval_KeyPress);
            // 
            // toolStripSeparator27
            // 
            this.toolStripSeparator27.Name = "toolStripSeparator27";
            this.toolStripSeparator27.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnDayChart
            // 
            this.tsbtnDayChart.AutoToolTip = false;
            this.tsbtnDayChart.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnDayChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnDayChart.Name = "tsbtnDayChart";
            this.tsbtnDayChart.Size = new System.Drawing.Size(23, 22);
            this.tsbtnDayChart.Tag = "D";
            this.tsbtnDayChart.Text = "D";
            this.tsbtnDayChart.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtnDayChart.ToolTipText = "Daily";
            this.tsbtnDayChart.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tsbtnWeekChart
            // 
            this.tsbtnWeekChart.AutoToolTip = false;
            this.tsbtnWeekChart.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnWeekChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnWeekChart.Name = "tsbtnWeekChart";
            this.tsbtnWeekChart.Size = new System.Drawing.Size(23, 22);
            this.tsbtnWeekChart.Tag = "W";
            this.tsbtnWeekChart.Text = "W";
            this.tsbtnWeekChart.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtnWeekChart.ToolTipText = "Weekly";
            this.tsbtnWeekChart.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tsbtnMonthChart
            // 
            this.tsbtnMonthChart.AutoToolTip = false;
            this.tsbtnMonthChart.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnMonthChart.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnMonthChart.Name = "tsbtnMonthChart";
            this.tsbtnMonthChart.Size = new System.Drawing.Size(23, 22);
            this.tsbtnMonthChart.Tag = "M";
            this.tsbtnMonthChart.Text = "M";
            this.tsbtnMonthChart.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtnMonthChart.ToolTipText = "Monthly";
            this.tsbtnMonthChart.Click += new System.EventHandler(this.OnChartTypeChanged);
            // 
            // tscIndicators
            // 
            this.tscIndicators.AutoSize = false;
            this.tscIndicators.DropDownHeight = 200;
            this.tscIndicators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscIndicators.DropDownWidth = 150;
            this.tscIndicators.IntegralHeight = false;
            this.tscIndicators.Name = "tscIndicators";
            this.tscIndicators.Size = new System.Drawing.Size(165, 23);
            this.tscIndicators.Sorted = true;
            // 
            // tsbtnGet
            // 
            this.tsbtnGet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnGet.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnGet.Image")));
            this.tsbtnGet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnGet.Name = "tsbtnGet";
            this.tsbtnGet.Size = new System.Drawing.Size(29, 24);
            this.tsbtnGet.Text = "Get";
            this.tsbtnGet.ToolTipText = "Click for period and interval update";
            this.tsbtnGet.Visible = false;
            this.tsbtnGet.Click += new System.EventHandler(this.tsbtnGet_Click);
            // 
            // tsbtnInd
            // 
            this.tsbtnInd.AutoSize = false;
            this.tsbtnInd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbtnInd.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbtnInd.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnInd.Image")));
            this.tsbtnInd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnInd.Name = "tsbtnInd";
            this.tsbtnInd.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.tsbtnInd.Size = new System.Drawing.Size(40, 17);
            this.tsbtnInd.Text = "Apply";
            this.tsbtnInd.ToolTipText = "Apply Indicator";
            this.tsbtnInd.Click += new System.EventHandler(this.tsbtnInd_Click);
            // 
            // toolStripSeparator26
            // 
            this.toolStripSeparator26.Name = "toolStripSeparator26";
            this.toolStripSeparator26.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbtnCrossHair
            // 
            this.tsbtnCrossHair.CheckOnClick = true;
            this.tsbtnCrossHair.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnCrossHair.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnCrossHair.Name = "tsbtnCrossHair";
            this.tsbtnCrossHair.Size = new System.Drawing.Size(23, 22);
            this.tsbtnCrossHair.Text = "CrossHair";
            this.tsbtnCrossHair.Click += new System.EventHandler(this.OnShowCrosshair);
            // 
            // tsbZoomOut
            // 
            this.tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomOut.Name = "tsbZoomOut";
            this.tsbZoomOut.Size = new System.Drawing.Size(23, 24);
            this.tsbZoomOut.Visible = false;
            this.tsbZoomOut.Click += new System.EventHandler(this.OnZoomOut);
            // 
            // tsbZoomIn
            // 
            this.tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomIn.Name = "tsbZoomIn";
            this.tsbZoomIn.Size = new System.Drawing.Size(23, 24);
            this.tsbZoomIn.Visible = false;
            this.tsbZoomIn.Click += new System.EventHandler(this.OnZoomIn);
            // 
            // tsbtnBuyOrder
            // 
            this.tsbtnBuyOrder.BackColor = System.Drawing.Color.Blue;
            this.tsbtnBuyOrder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnBuyOrder.ForeColor = System.Drawing.Color.White;
            this.tsbtnBuyOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnBuyOrder.Name = "tsbtnBuyOrder";
            this.tsbtnBuyOrder.Size = new System.Drawing.Size(23, 22);
            this.tsbtnBuyOrder.Text = "B";
            this.tsbtnBuyOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtnBuyOrder.ToolTipText = "Buy Order";
            this.tsbtnBuyOrder.Click += new System.EventHandler(this.tsbtnBuyOrder_Click);
            // 
            // tsbtnSellOrder
            // 
            this.tsbtnSellOrder.BackColor = System.Drawing.Color.Red;
            this.tsbtnSellOrder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold);
            this.tsbtnSellOrder.ForeColor = System.Drawing.Color.White;
            this.tsbtnSellOrder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSellOrder.Name = "tsbtnSellOrder";
            this.tsbtnSellOrder.Size = new System.Drawing.Size(23, 22);
            this.tsbtnSellOrder.Text = "S";
            this.tsbtnSellOrder.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.tsbtnSellOrder.ToolTipText = "Sell Order";
            this.tsbtnSellOrder.Click += new System.EventHandler(this.tsbtnSellOrder_Click);
            // 
            // tsbtnSelectiveZoom
            // 
            this.tsbtnSelectiveZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSelectiveZoom.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSelectiveZoom.Image")));
            this.tsbtnSelectiveZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSelectiveZoom.Name = "tsbtnSelectiveZoom";
            this.tsbtnSelectiveZoom.Size = new System.Drawing.Size(23, 20);
            this.tsbtnSelectiveZoom.Text = "toolStripButton1";
            this.tsbtnSelectiveZoom.Click += new System.EventHandler(this.OnZoomSelective);
            // 
            // tsbtnResetZoom
            // 
            this.tsbtnResetZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnResetZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnResetZoom.Name = "tsbtnResetZoom";
            this.tsbtnResetZoom.Size = new System.Drawing.Size(23, 4);
            this.tsbtnResetZoom.Text = "Reset Zoom";
            this.tsbtnResetZoom.Click += new System.EventHandler(this.OnZoomReset);
            // 
            // toolStripSeparator28
            // 
            this.toolStripSeparator28.Name = "toolStripSeparator28";
            this.toolStripSeparator28.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbtnSaveImg
            // 
            this.tsbtnSaveImg.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSaveImg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSaveImg.Name = "tsbtnSaveImg";
            this.tsbtnSaveImg.Size = new System.Drawing.Size(23, 4);
            this.tsbtnSaveImg.Text = "Save As Image";
            this.tsbtnSaveImg.Click += new System.EventHandler(this.tsbtnSaveImg_Click);
            // 
            // tsbtnRightClickMenu
            // 
            this.tsbtnRightClickMenu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnRightClickMenu.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnRightClickMenu.Image")));
            this.tsbtnRightClickMenu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnRightClickMenu.Margin = new System.Windows.Forms.Padding(0);
            this.tsbtnRightClickMenu.Name = "tsbtnRightClickMenu";
            this.tsbtnRightClickMenu.Size = new System.Drawing.Size(23, 20);
            this.tsbtnRightClickMenu.Text = "Right Click";
            this.tsbtnRightClickMenu.ToolTipText = "Base Symbol Features";
            this.tsbtnRightClickMenu.Click += new System.EventHandler(this.tsbtnRightClickMenu_Click);
            // 
            // tsbtnSnapQuote
            // 
            this.tsbtnSnapQuote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSnapQuote.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnSnapQuote.Image")));
            this.tsbtnSnapQuote.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSnapQuote.Name = "tsbtnSnapQuote";
            this.tsbtnSnapQuote.Size = new System.Drawing.Size(23, 20);
            this.tsbtnSnapQuote.Text = "MBP";
            this.tsbtnSnapQuote.Click += new System.EventHandler(this.tsbtnSnapQuote_Click);
            // 
            // tsbtnAlerts
            // 
            this.tsbtnAlerts.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnAlerts.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnAlerts.Image")));
            this.tsbtnAlerts.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnAlerts.Name = "tsbtnAlerts";
            this.tsbtnAlerts.Size = new System.Drawing.Size(23, 20);
            this.tsbtnAlerts.Click += new System.EventHandler(this.OnSetAlerts);
            // 
            // tsbtnSignals
            // 
            this.tsbtnSignals.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnSignals.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsbtnSignals.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnSignals.Name = "tsbtnSignals";
            this.tsbtnSignals.Size = new System.Drawing.Size(23, 4);
            this.tsbtnSignals.Text = "Signals";
            this.tsbtnSignals.ToolTipText = "Signals";
            this.tsbtnSignals.Click += new System.EventHandler(this.tsbtnSignals_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 27);
            // 
            // tsbtnInfo
            // 
            this.tsbtnInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsbtnInfo.Image = ((System.Drawing.Image)(resources.GetObject("tsbtnInfo.Image")));
            this.tsbtnInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbtnInfo.Name = "tsbtnInfo";
            this.tsbtnInfo.Size = new System.Drawing.Size(23, 20);
            this.tsbtnInfo.Text = "Show info panel";
            this.tsbtnInfo.Click += new System.EventHandler(this.tsmnuShowInfoWindow_Click);
            // 
            // tscbChartPeriod
            // 
            this.tscbChartPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbChartPeriod.Items.AddRange(new object[] {
            "1 week",
            "2 weeks",
            "1 month",
            "3 months",
            "6 months",
            "1 year",
            "2 years",
            "3 years",
            "5 years",
            "7 years",
            "9 years",
            "10 years",
            "> 10 years"});
            this.tscbChartPeriod.Name = "tscbChartPeriod";
            this.tscbChartPeriod.Size = new System.Drawing.Size(75, 23);
            this.tscbChartPeriod.Visible = false;
            // 
            // tscbPlotInterval
            // 
            this.tscbPlotInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.tscbPlotInterval.Items.AddRange(new object[] {
            "Daily",
            "Weekly",
            "Monthly",
            "Quarterly",
            "Half Yearly"});
            this.tscbPlotInterval.Name = "tscbPlotInterval";
            this.tscbPlotInterval.Size = new System.Drawing.Size(75, 23);
            this.tscbPlotInterval.Visible = false;
            // 
            // Chart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tspnlLeft);
            this.Controls.Add(this.tspnlRight);
            this.Controls.Add(this.tspnlBottom);
            this.Controls.Add(this.tspnlTop);
            this.Controls.Add(this.menuStrip);
            this.Name = "Chart";
            this.Padding = new System.Windows.Forms.Padding(2, 2, 2, 4);
            this.Size = new System.Drawing.Size(804, 435);
            this.ctxObjects.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tblSymbol.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.fpnlRightSideValues.ResumeLayout(false);
            this.fpnlRightSideValues.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHourglassIcon)).EndInit();
            this.FPnlValues.ResumeLayout(false);
            this.fPanelohlcValues.ResumeLayout(false);
            this.fPanelohlcValues.PerformLayout();
            this.pnlHost.ResumeLayout(false);
            this.pnlHost.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoad)).EndInit();
            this.tspnlLeft.ResumeLayout(false);
            this.tspnlLeft.PerformLayout();
            this.tsStudy.ResumeLayout(false);
            this.tsStudy.PerformLayout();
            this.tspnlTop.ResumeLayout(false);
            this.tspnlTop.PerformLayout();
            this.tsPriceStyle.ResumeLayout(false);
            this.tsPriceStyle.PerformLayout();
            this.tsViews.ResumeLayout(false);
            this.tsViews.PerformLayout();
            this.tsDataTools.ResumeLayout(false);
            this.tsDataTools.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
#pragma warning restore 1591
