#pragma warning disable IDE1006 // Naming Styles
#pragma warning disable IDE0051
#pragma warning disable IDE0060

namespace Charting.Graph 
{
	using System;
	using Images;
	using STOCKCHARTXLib;


    public partial class Chart
    {
        private void InitImages() 
        {
            this.tsbtnTrendLine.Image = ChartImages.Get("SPEEDLINE");
            this.tsbtnDrawEllipse.Image = ChartImages.Get("ELLIPSE");
            this.tsbtnDrawRectangle.Image = ChartImages.Get("RECTANGLE");
            this.tsbtnSpeedLine.Image = ChartImages.Get("TREND");
            this.tsbtnGannFan.Image = ChartImages.Get("GANNFAN");
            this.tsbtnFibArcs.Image = ChartImages.Get("FIBARC");
            this.tsbtnFibRetr.Image = ChartImages.Get("FIBRETRACEMENT");
            this.tsbtnFiboExpansion.Image = ChartImages.Get("FIBOEXPAN");
            this.tsbtnFibTimeZones.Image = ChartImages.Get("FIBTIMEZONE");
            this.tsbtnTironeLevels.Image = ChartImages.Get("TIRONELEVELS");
            this.tsbtnRaffRegr.Image = ChartImages.Get("RAFFREGRESSION");
            this.tsbtnQuadLines.Image = ChartImages.Get("QUADRANTLINES");
            this.tsbtnErrorChanel.Image = ChartImages.Get("ERRORCHANNEL");
            this.tsbtnInfo.Image = this.tsmnuShowInfoWindow.Image = ChartImages.Get("INFOPANEL");
            this.tsmiOpen.Image = ChartImages.Get("OPENCHART");
            this.tsmiSave.Image = ChartImages.Get("SAVECHART");
            this.tsmiPrint.Image = ChartImages.Get("PRINTCHART");
            this.tsmiBarMain.Image = ChartImages.Get("BAR");
            this.tsmiCandleMain.Image = ChartImages.GetTransparent("CANDLE");
            this.tsmiLineChartMain.Image = ChartImages.Get("LINE");
            this.tsmiHLCMain.Image = ChartImages.Get("HLC");
            this.tsmiOHLCChartMain.Image = ChartImages.Get("OHLC");
            this.tsmiTrendLineMain.Image = ChartImages.Get("SPEEDLINE");
            this.tsmiEllipseMain.Image = ChartImages.Get("ELLIPSE");
            this.tsmiRectangleMain.Image = ChartImages.Get("RECTANGLE");
            this.tsmiSpeedLineMain.Image = ChartImages.Get("TREND");
            this.tsmiGannFan.Image = ChartImages.Get("GANNFAN");
            this.tsmiFibArcs.Image = ChartImages.Get("FIBARC");
            this.tsmiFibRetr.Image = ChartImages.Get("FIBRETRACEMENT");
            this.tsmiFibTimeZones.Image = ChartImages.Get("FIBTIMEZONE");
            this.tsmiTironeLevelsMain.Image = ChartImages.Get("TIRONELEVELS");
            this.tsmiRaffRegr.Image = ChartImages.Get("RAFFREGRESSION");
            this.tsmiQuadLinesMain.Image = ChartImages.Get("QUADRANTLINES");
            this.tsmiErrorChanelMain.Image = ChartImages.Get("ERRORCHANNEL");
            this.tsmiIncSeriesWeightMain.Image = ChartImages.Get("INCWEIGHT");
            this.tsmiDecSeriesWeightMain.Image = ChartImages.Get("DECWEIGHT");
            this.tsmiZoomOutMain.Image = ChartImages.Get("ZOOMOUT");
            this.tsmiZoomInMain.Image = ChartImages.Get("ZOOMIN");
            this.tsmiSelectiveZoomMain.Image = ChartImages.GetTransparent("SELECTIVEZOOM");
            this.tsmidragandzoomyaxis.Image = ChartImages.Get("ROTATE");
            this.tsmiResetZoomMain.Image = ChartImages.Get("RESETZOOM");
            this.tsmiCrossHairMain.Image = ChartImages.Get("CROSSHAIR");
            this.tsmiDisplayTitleMain.Image = ChartImages.Get("DISPLAYTITLE");
            this.tsmiAddAnnotionMain.Image = ChartImages.Get("ADDTEXT");
            this.tsbBar.Image = ChartImages.Get("BAR");
            this.tsbCandle.Image = ChartImages.Get("CANDLE");
            this.tsbpp.Image = ChartImages.Get("MINMAX");
            this.tsbStandard.Image = ChartImages.Get("VOLUMEPANEL");
            this.tsbrenko.Image = ChartImages.Get("HIS2");
            this.tsbLine.Image = ChartImages.Get("LINE");
            this.tsbHLC.Image = ChartImages.Get("HLC");
            this.tsbOHLC.Image = ChartImages.Get("OHLC");
            this.tsbIncSeriesWeight.Image = ChartImages.Get("INCWEIGHT");
            this.tsbDecSeriesWeight.Image = ChartImages.Get("DECWEIGHT");
            this.tsbZoomOut.Image = ChartImages.Get("ZOOMOUT");
            this.tsbZoomIn.Image = ChartImages.Get("ZOOMIN");
            this.tsbtnSelectiveZoom.Image = ChartImages.GetTransparent("SELECTIVEZOOM");
            this.tsbtndragandzoomyaxis.Image = ChartImages.Get("ROTATE");
            this.tsbtnResetZoom.Image = ChartImages.Get("RESETZOOM");
            this.tsbtnCrossHair.Image = ChartImages.Get("CROSSHAIR");
            this.tsbtnDisplayTitles.Image = ChartImages.Get("DISPLAYTITLE");
            this.tsbtnAddText.Image = ChartImages.Get("ADDTEXT");
            this.tsbtnLastClose.Image = ChartImages.Get("MINMAX");
            this.tsbtnReloadData.Image = ChartImages.Get("RELOAD");
            this.tsbtnDelete.Image = ChartImages.Get("DELETE");
            this.tsbtnBaseSymbol.Image = ChartImages.Get("SYMBOL");
            this.tsbtnCompare.Image = ChartImages.Get("SYMBOL");
            this.tsbtnCompareSymbol.Image = ChartImages.Get("SYMBOL");
            this.tsmnuCompareSymbol.Image = ChartImages.Get("SYMBOL");
            this.tsmnuCompareIndices.Image = ChartImages.Get("SECTOR");
            this.tsbtnInd.Image = ChartImages.Get("INDECATOR");
            this.tsbtnScaleLeftAlign.Image = this.tsmiScaleLeftAlign.Image = ChartImages.Get("ALIGNLEFT");
            this.tsbtnScaleRightAlign.Image = this.tsmiScaleRightAlign.Image = ChartImages.Get("ALIGNRIGHT");
            this.tsbtnLinearScale.Image = ChartImages.Get("LINEARSCALE");
            this.tsbtnSemilogScale.Image = ChartImages.Get("SEMILOGSCALE");
            this.tsbtnHGrid.Image = ChartImages.Get("HGRID");
            this.tsbtnVGrid.Image = ChartImages.Get("VGRID");
            this.tsbtnPanelSeparator.Image = ChartImages.Get("PANELSEPARATOR");
            this.tsbtnTitleBorders.Image = ChartImages.Get("TITLEBORDER");
            this.tsbtnDarvaBoxes.Image = ChartImages.Get("DARVABOXES");
            this.tsbtnVolPanel.Image = ChartImages.Get("VOLUMEPANEL");
            this.tsmiCustomizeColors.Image = this.tsbtnCustomizeColors.Image = ChartImages.Get("CUSTOMIZECOLORS");
            this.tsbtnDataView.Image = this.dataViewToolStripMenuItem.Image = ChartImages.Get("DATAVIEW");
            this.tsbtnShowRSILevels.Image = ChartImages.Get("RSLEVELS");
            this.tsbtnSnapQuote.Image = ChartImages.Get("MBP");
            this.tsbtnHideShow.Image = ChartImages.Get("HIDESHOW");
            this.tsbtnShowPreClose.Image = ChartImages.Get("PRECLOSE");
            this.tsbtnAlerts.Image = ChartImages.Get("SETALERT");
            this.tsbtnHL.Image = ChartImages.Get("HLINE");
            this.tsbtnVL.Image = ChartImages.Get("VLINE");
            this.tsbtnSignals.Image = ChartImages.Get("SIGNALS");
            this.tsbtnDwldHis.Image = ChartImages.Get("DOWNLOAD");
            this.tsbtnClearAll.Image = ChartImages.Get("DELETE");
            this.tsbtnApplyCA.Image = ChartImages.Get("APPLYCA");
            this.tsbtnSaveImg.Image = ChartImages.Get("COPYIMG");
            this.tsbtnRightClickMenu.Image = ChartImages.Get("RIGHTCLICK");
            this.picHourglassIcon.Image = ChartImages.Get("STOPWATCH");
        }

        private void LoadHideShowbtnImg()
        {
            this.tsbtnHideLeftBar.Image = ChartImages.Get(this.tspnlLeft.Visible ?  "HIDELEFT" : "HIDERIGHT");
        }

        private void InitCombo()
        {
            this._chart.SetInterval(this._intervalIntra[1], false);
            this._chart.SetIntraChartPeriod(2);
            this.tscbChartPeriod.Visible = false;
            this.tscbPlotInterval.Visible = false;
        }

        private void ctxObjects_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.tsmiObjectFillStyle.Enabled = (this._objectType != ObjectType.scxFibonacciFans);
        }

        private void tscbChartPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.tscbChartPeriod.CanSelect) return;

            int index = this.tscbChartPeriod.SelectedIndex;
            if (this._chart.ChartType == ChartingType.Intra)
            {
                if (this.tscbPlotInterval.Items.Count > 0)
                {
                    this._chart.SetInterval(this._intervalIntra[index], false);

                    this.tscbPlotInterval.SelectedIndexChanged -= tscbPlotInterval_SelectedIndexChanged;

                    this.tscbPlotInterval.SelectedIndex = this.tscbPlotInterval.Items.Count > index ? index : this.tscbPlotInterval.Items.Count-1;

                    this.tscbPlotInterval.SelectedIndexChanged += tscbPlotInterval_SelectedIndexChanged;
                }
                this._chart.SetIntraChartPeriod(this._periodIntra[index]);
            }
            else
            {
                if (this.tscbPlotInterval.Items.Count > 0)
                {
                    this._chart.SetInterval(this._intervalHistory[index], false);

                    this.tscbPlotInterval.SelectedIndexChanged -= tscbPlotInterval_SelectedIndexChanged;

                    this.tscbPlotInterval.SelectedIndex = this._selintervalHistoryIndex[index];

                    this.tscbPlotInterval.SelectedIndexChanged += tscbPlotInterval_SelectedIndexChanged;
                }

                this._chart.SetHistoryChartPeriod(this._periodHistory[index]);
                    
            }
        }

        private void tscbPlotInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = this.tscbPlotInterval.SelectedIndex;
            if (this._chart.ChartType == ChartingType.Intra)
                this._chart.SetInterval(this._intervalIntra[index], true);
            else
                this._chart.SetInterval(this._intervalHistoryCtrl[index], true);
        }

        #region -- General Buttons --

        private void tsbtnGet_Click(object sender, EventArgs e)
        {
        }

        private void txtBaseSymbol_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                if (this._chart.CompareCount > 1)
                {
                    Core.ConfirmBox.Show("Cannot change the base symbol while in compare mode...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
                    return;
                }
                string name = txtBaseSymbol.Text.ToUpper();
                if (Data.Index.IndexPosition(name) != 0)
                {
                    this.DoInitIntraIndex(0, name, name);
                }
                else
                {
                    if (!this._allSymList.ContainsKey(name))
                        return;
                    int token = this._allSymList[name];
                    if (token <= 0)
                        return;
                    string scriptKey = Symbols.Symbols.Ticker(token);
                    string scripName = Symbols.Symbols.Name(token);
                    this.DoInitIntra(token, scriptKey, scripName);
                }
            }
        }

        #endregion

        #region --Load Save Open Toolbar --

        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            this.LoadTemplate();
        }

        internal void LoadTemplate()
        {
            if (!Core.FeatureMaster.Accepted("TECHNICALINDICATORS")) return;
            if (this._chart.CompareCount > 1)
            {
                Core.ConfirmBox.Show("Cannot save template while in compare mode...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
                return;
            }
            System.Windows.Forms.OpenFileDialog ofiledig = new System.Windows.Forms.OpenFileDialog { Filter = "Template Files|*.stc", Multiselect = false, InitialDirectory = Core.LoginManager.UserPath };
            if (ofiledig.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                LoadGeneralTemplate(ofiledig.FileName);
                _defaultTemplate = ofiledig.FileName;
            }
        }


        private void LoadGeneralTemplate(string strFileName)
        {
            if (string.IsNullOrEmpty(_name)) return;
            if (!System.IO.File.Exists(strFileName)) return;

            this._chart.ClearSignals();
            if (this.IsRsLevel) this._chart.ClearRsLevelLines();
            if (this.IsPCls) this._chart.ClearPrevCloseLines();

            try
            {
                this._chart.Control.LoadGeneralTemplate(strFileName);
                string name = System.IO.Path.GetFileName(strFileName);
                string ext = System.IO.Path.GetExtension(strFileName);
                if (name != null)
                {
                    if (ext != null) 
                        name = name.Replace(ext, "");
                    this.lblTemplate.Text = name + " |";
                }
            }
            catch (Exception)
            {

            }
            if (this.IsPCls)
            {
                this.ShowPreClose(true);
            }
            if (this.IsRsLevel)
            {
                this.ShowRsLevel(true);
            }

            this._chart.LoadSignals();
            this._chart.Control.Update();
        }

        private void loadFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LoadFromFile();
        }

        internal void SaveAsFile()
        {
            if (this._chart.CompareCount > 1)
            {
                Core.ConfirmBox.Show("Cannot save as file while in compare mode...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
                return;
            }
            System.Windows.Forms.SaveFileDialog sfileDialg = new System.Windows.Forms.SaveFileDialog { DefaultExt = ".cfd", InitialDirectory = Core.LoginManager.UserPath, Filter = "Chart Binary File|*.cfd" };
            if (sfileDialg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._chart.UnsubscribeEvent();
                this._chart.ClearSignals();
                if (this.IsPCls) this._chart.ClearPrevCloseLines();
                if (this.IsRsLevel) this._chart.ClearRsLevelLines();
                string strname = sfileDialg.FileName;
                this._chart.ClearSignals();
                this._chart.Control.SaveFile(strname);
                strname = strname.Replace(System.IO.Path.GetExtension(strname), ".cfm");
                string rtext = IsSector 
                    + "|"+ _name 
                    + "|" + _scripType 
                    + "|" + Token 
                    + "|" + _selStyle 
                    + "|" + _selInterval 
                    + "|" + _selPlotInterval
                    + "|" + _chart.ChartType;
                System.IO.File.WriteAllText(strname,rtext);
                this._chart.LoadSignals();
                if (this.IsPCls) this.ShowPreClose(true);
                if (this.IsRsLevel) this.ShowRsLevel(true);
                this._chart.SubscribeEvent();
                this._chart.UpdateChart();
            }

        }

        internal void LoadFromFile()
        {
            System.Windows.Forms.OpenFileDialog ofiledig = new System.Windows.Forms.OpenFileDialog { Filter = "Chart Binary File|*.cfd", Multiselect = false, InitialDirectory = Core.LoginManager.UserPath };
            if (ofiledig.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (IsSector) this._chart.RemoveSymbolCompare(_name);
                else this._chart.RemoveSymbolCompare(Token);
                string strname = ofiledig.FileName;
                string str = strname.Replace(System.IO.Path.GetExtension(strname), ".cfm");
                string[] fields = System.IO.File.ReadAllText(str).Split('|');
                bool.TryParse(fields[0], out IsSector);
                string name = _name = fields[1];
                this._scripType = fields[2];
                int token;
                int.TryParse(fields[3], out token);
                Token = token;
                this._selStyle = (ChartingStyle)Enum.Parse(typeof(ChartingStyle), fields[4], true);
                this._chart.ChartType = (ChartingType)Enum.Parse(typeof(ChartingType), fields[7]);


                this._selInterval = fields[5];
                int.TryParse(fields[6], out this._selPlotInterval);

                this.tsbtn1Min.Checked = this.tsbtn5Min.Checked = this.tsbtn10Min.Checked = this.tsbtn15Min.Checked = this.tsbtn30Min.Checked = this.tsbtn60Min.Checked = this.tsbtnDayChart.Checked = this.tsbtnWeekChart.Checked = this.tsbtnMonthChart.Checked = false;

                int interval;
                switch (this._selInterval)
                {
                    case "1":
                    case "5":
                    case "10":
                    case "15":
                    case "30":
                    case "60":
                        this._chart.ChartType = ChartingType.Intra;
                        this._newtype = ChartingType.Intra;
                        this.SetText(this._selInterval + "M");
                        break;
                    case "D":
                    case "W":
                    case "M":
                        this._chart.ChartType = ChartingType.History;
                        this._newtype = ChartingType.History;
                        this.SetText(this._selInterval);
                        break;
                    default:
                        this._chart.ChartType = ChartingType.Intra;
                        this._newtype = ChartingType.Intra;
                        this.SetText(this._selInterval + "M");
                        break;

                }

                switch (this._selInterval)
                {
                    case "1":
                        interval = this._intervalIntra[0];
                        this.tsbtn1Min.Checked = true;
                        break;
                    case "5":
                        interval = this._intervalIntra[1];
                        this.tsbtn5Min.Checked = true;
                        break;
                    case "10":
                        interval = this._intervalIntra[2];
                        this.tsbtn10Min.Checked = true;
                        break;
                    case "15":
                        interval = this._intervalIntra[3];
                        this.tsbtn15Min.Checked = true;
                        break;
                    case "30":
                        interval = this._intervalIntra[4];
                        this.tsbtn30Min.Checked = true;
                        break;
                    case "60":
                        interval = this._intervalIntra[5];
                        this.tsbtn60Min.Checked = true;
                        break;
                    case "D":
                        interval = this._intervalHistoryCtrl[0];
                        this.tsbtnDayChart.Checked = true;
                        break;
                    case "W":
                        interval = this._intervalHistoryCtrl[1];
                        this.tsbtnWeekChart.Checked = true;
                        break;
                    case "M":
                        interval = this._intervalHistoryCtrl[2];
                        this.tsbtnMonthChart.Checked = true;
                        break;
                    default:
                        interval = int.Parse(this._selInterval) * 60;
                        break;
                }
                if (this._oldtype != this._newtype)
                {
                    this._chart.ChangeMode();
                    this._oldtype = this._newtype;
                }
                if (this._chart.ChartType == ChartingType.Intra)
                {
                    this._chart.TimeFactor = this._timefact = interval;
                    this._chart.IntraHistoryDays = this._intraperiods;
                }
                else if (this._chart.ChartType == ChartingType.History)
                {
                    this._chart.TimeFactorEod = this._timefact = interval;
                }
                this.tscbPlotInterval.SelectedIndex = this._selPlotInterval;
                this._chart.Loadfromfile(IsSector, token, name, this._scripType);
                this._chart.ClearSignals();
                this._chart.Control.LoadFile(ofiledig.FileName);
                this._chart.LoadSignals();

            }
        }

        private void tsmiSaveGeneralTemplate_Click(object sender, EventArgs e)
        {
            this.SaveTemplate();
        }

        internal void SaveTemplate()
        {
            if (!Core.FeatureMaster.Accepted("TECHNICALINDICATORS")) return;
            if (this._chart.CompareCount > 1)
            {
                Core.ConfirmBox.Show("Cannot save template while in compare mode...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
                return;
            }
            System.Windows.Forms.SaveFileDialog sfileDialg = new System.Windows.Forms.SaveFileDialog { DefaultExt = ".stc", InitialDirectory = Core.LoginManager.UserPath, Filter = "Template File|*.stc" };
            if (sfileDialg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this.SaveTemplate(sfileDialg.FileName);
            }
        }

        private void SaveTemplate(string filename)
        {
            this._chart.Control.SaveGeneralTemplate(filename);
            _defaultTemplate = filename;
        }

        internal void LoadLineStudies()
        {
            if (!Core.FeatureMaster.Accepted("TECHNICALINDICATORS")) return;

            if (this._chart.CompareCount > 1)
            {
                Core.ConfirmBox.Show("Cannot save line studies while in compare mode...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
                return;
            }
            System.Windows.Forms.OpenFileDialog ofiledig = new System.Windows.Forms.OpenFileDialog { Filter = "Line studies|*.sls", Multiselect = false, InitialDirectory = Core.LoginManager.UserPath };
            if (ofiledig.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string filename = ofiledig.FileName;
                if (!System.IO.File.Exists(filename)) 
                    return;
                try
                {
                    this._chart.Control.LoadObjectTemplate(filename);
                }
                catch (Exception)
                {

                }
				this._chart.Control.EnumSeries();
            }
        }

        internal void SaveLineStudies()
        {
            if (!Core.FeatureMaster.Accepted("TECHNICALINDICATORS")) return;

            if (this._chart.CompareCount > 1)
            {
                Core.ConfirmBox.Show("Cannot save line studies while in compare mode...", Core.ConfirmBox.Buttons.OK, Core.ConfirmBox.Icons.Warning);
                return;
            }
            System.Windows.Forms.SaveFileDialog sfileDialg = new System.Windows.Forms.SaveFileDialog { DefaultExt = ".sls", InitialDirectory = Core.LoginManager.UserPath, Filter = "Line studies|*.sls" };
            if (sfileDialg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._chart.Control.SaveObjectTemplate(sfileDialg.FileName);
            }
        }

        private void tsmiDownload_Click(object sender, EventArgs e)
        {
            this.DwldTemplate();
        }

        internal void DwldTemplate()
        {
            var d = new DownloadTemplate(ref this._chart);
            d.ShowDialog();
        }

        private void tsmiSaveAsImage_Click(object sender, EventArgs e)
        {
            this.SaveAsImage();
        }

        internal void SaveAsImage()
        {
            System.Windows.Forms.SaveFileDialog sfileDialg = new System.Windows.Forms.SaveFileDialog { DefaultExt = ".bmp", InitialDirectory = Core.LoginManager.UserPath, Filter = "Bitmap File|*.bmp" };
            if (sfileDialg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._chart.Control.SaveChartBitmap(sfileDialg.FileName);
            }
        }

        private void saveasFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SaveAsFile();
        }

        private void tsmiToolbar_Click(object sender, EventArgs e)
        {
            bool val = tsmiToolbar.Checked;
            ToolbarVisible(val);
        }

        internal bool IsToolbarVisible()
        {
            return this.tsViews.Visible;
        }

        internal void ToolbarVisible(bool visible)
        {
            this.tspnlRight.Visible = this.tsViews.Visible = tsmiToolbar.Checked = visible;
            this.SaveSet();
        }

        private void dataViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ShowDataView();
        }

        internal void ShowDataView()
        {
            if (this._chart.ChartData == null) 
                return;
            this._cdv = new FrmChartDataView(this._chart.ChartData, this._name , this._chart.Control.ScalePrecision);
            this._cdv.Show();
        }

        private void tsbtnDataView_Click(object sender, EventArgs e)
        {
            if (this._chart.ChartData == null) return;
            this._cdv = new FrmChartDataView(this._chart.ChartData, this._name, this._chart.Control.ScalePrecision);
            this._cdv.Show();
        }

        private void tsmiExit_Click(object sender, EventArgs e)
        {
            ((System.Windows.Forms.Form)this.Parent).Close();
        }

        #endregion

        #region --DefaultTemplate--

        private void tsmiSetAsDefaultTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SetDefaultTemplate();
        }

        internal void SetDefaultTemplate()
        {
            if(_defaultTemplate.Trim()=="")
            {
                Core.ConfirmBox.Show("Please save the template before setting it as default");
                return;
            }
            if (!System.IO.Directory.Exists(this._path))
            {
                System.IO.Directory.CreateDirectory(this._path);
            }
            System.IO.File.WriteAllText(_path + "dt.dat", _defaultTemplate);
            Core.ConfirmBox.Show("Default template saved successfully...");
        }

        public void AutoDefaultTemplateSave()
        {
            try
            {
                if (this._chart.CompareCount > 1) return;
                string filename = System.IO.Path.Combine(Core.LoginManager.UserPath, Core.Res.Strings.Get("APPTITLE") + "dt.stc");
                lock (Locker)
                {
                    if (System.IO.File.Exists(filename))
                        System.IO.File.Delete(filename);
                    this.SaveTemplate(filename);
                    if (!System.IO.Directory.Exists(this._path))
                    {
                        System.IO.Directory.CreateDirectory(this._path);
                    }
                    System.IO.File.WriteAllText(_path + "dt.dat", filename);
                }
            }
            catch (Exception r)
            {
                AppLogs.Logs.Write(r);
            }
        }

        private void tsmiRemoveDefaultTemplateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RemoveDefaultTemplate();
        }

        internal void RemoveDefaultTemplate()
        {
            string path = _path + "dt.dat";
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
                Core.ConfirmBox.Show("Default template removed successfully");
            }
        }

        private void LoadDefaultTemplate()
        {
            if(!Core.FeatureMaster.AcceptedSilent("TECHNICALINDICATORS"))
                return;
            if (string.IsNullOrEmpty(_name)) 
                return;
            if (this._chart.CompareCount > 1) return;
            if (_isDefaultTemplateLoaded) return;
            _isDefaultTemplateLoaded = true;
            string path = _path + "dt.dat";
            if (System.IO.File.Exists(path))
            {
                _defaultTemplate = System.IO.File.ReadAllText(path);
                LoadGeneralTemplate(_defaultTemplate);
            }
            int style = (int)this._chart.Control.PriceStyle;
            this.SetPriceStyleLableName(style);
        }

        #endregion

        private void tsmiPrint_Click(object sender, EventArgs e)
        {
            PrintChart();
        }

        #region --Internal Method --
        internal void PrintChart()
        {
            this._chart.Control.PrintChart();
        }

        internal void DefaultSettings()
        {
            Core.WorkSpace.Manager.Create("Charting.Graph", "Preferences", this._chart, new System.Drawing.Size(255, 209));
        }
        #endregion
     }
}

#pragma warning restore IDE1006 // Naming Styles
#pragma warning restore IDE0051
#pragma warning restore IDE0060
