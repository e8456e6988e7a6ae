using System;
using System.Drawing;
using System.Windows.Forms;
using Charting.Images;
using Core;
using static Core.WorkSpace;

namespace Charting.Graph
{
    /// <summary>
    /// <c>FrmSigMenuItems</c> class handles showing signals supported in C1 to user.
    /// </summary>
    public partial class FrmSigMenuItems : WSForm
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="chart">Instance of <c>Chart</c> form.</param>
        public FrmSigMenuItems(Chart chart)
        {
            InitializeComponent();

            _chart = chart;

            if (!LoginManager.IsOMSValid)
            {
                chkBuySellWin.Visible = false;
                // Each table row is an absolute 25 px and chkBuySellWin fills the last row on its
                // own, so hiding it and taking 25 off the height removes that empty row.
                Height -= 25;
            }
        }

        #endregion

        #region Override Methods

        /// <summary>
        /// Called when <c>FrmSigMenuItems</c> is loaded.
        /// Inits images of buttons.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            InitImages();

            // InitializeComponent has already wired the CheckedChanged handlers, so a box that
            // changes here runs its handler, which also sets IsSelect. A signal loaded as default
            // is therefore marked selected too. The keys used here must match those the other
            // handlers use.
            cboMACDdefault.Checked = (Chart.SignalDict["MACD"].IsDefaultSel);

            cboMAdefault.Checked = (Chart.SignalDict["SMA"].IsDefaultSel);

            cboRSIdefault.Checked = (Chart.SignalDict["RSI"].IsDefaultSel);

            cboSOscdefault.Checked = (Chart.SignalDict["STOCHASTIC"].IsDefaultSel);

            cboSTsdefault.Checked = (Chart.SignalDict["SUPTREND"].IsDefaultSel);

            chkEmaDefault.Checked = (Chart.SignalDict["EMA"].IsDefaultSel);

            // The option is loaded even when the constructor hid the box.
            chkBuySellWin.Checked = (Chart.IsSignalOrderWinTrigger);
        }

        /// <summary>
        /// Called when Form is desposed.
        /// Saves the customized signal settings.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Settings are saved as the window handle goes away, which happens whenever the dialog
            // closes. This runs while Chart is still assigned and before the base handler.
            SignalResult.SaveCustomizeSettings(Chart);

            base.OnHandleDestroyed(e);

            // This comes last so the Chart form keeps its reference to this form until the save
            // and base teardown are done.
            _chart._frmSigMenuForm = null;
        }

        #endregion

        #region Methods and Functions

        /// <summary>
        /// Shows a new signals menu form centered over the given control.
        /// </summary>
        /// <param name="cont">Chart control the signals belong to.</param>
        /// <param name="cont1">Control which owns the new form.</param>
        public void ShowMenuForm(ChartCtrl cont, Control cont1)
        {
            // Chart is assigned on the new form. The new form is built from this instance's
            // _chart.
            FrmSigMenuItems menuForm = new FrmSigMenuItems(_chart);
            menuForm.Chart = cont;
            // This centres the form using only cont1's size, not its position. For example, a
            // 800x600 cont1 and a 340x220 form give (400-170, 300-110) = (230, 190). Integer
            // division drops odd halves.
            menuForm.Location = new Point(
                cont1.Width / 2 - menuForm.Width / 2,
                cont1.Height / 2 - menuForm.Height / 2);
            menuForm.Show(cont1);
        }

        /// <summary>
        /// Load all button images.
        /// </summary>
        private void InitImages()
        {
            // The chained assignment gives all six Configure buttons the same Image instance.
            // Apply and Remove below work the same way.
            tsbtnConfigure.Image = tsbtnConfigureMACD.Image =
                tsbtnConfigureRSI.Image = tsbtnConfigureSO.Image =
                    tsbtnConfigureST.Image = tsbtnConfigureEma.Image = ChartImages.Get("CONFIGURE");

            tsbtnApply.Image = tsbnApplyMACD.Image =
                tsbnApplyRSI.Image = tsbnApplySO.Image =
                    tsbnApplyST.Image = tsbtnApplyEma.Image = ChartImages.Get("SYMBOL");

            tsbtnRemove.Image = tsbnRemoveMACD.Image =
                tsbnRemoveRSI.Image = tsbnRemoveSO.Image =
                    tsbnRemoveST.Image = tsbtnRemoveEma.Image = ChartImages.Get("DELETE");
        }

        /// <summary>
        /// Allow user to save selected signals as defalt configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboMACDdefault_CheckedChanged(object sender, EventArgs e)
        {
            // IsSelect follows the default flag, so ticking selects the signal and unticking
            // deselects it. Neither DoSignal nor RemoveSignals is called, so the chart is not
            // redrawn from here.
            Chart.SignalDict["MACD"].IsDefaultSel = cboMACDdefault.Checked;
            Chart.SignalDict["MACD"].IsSelect = Chart.SignalDict["MACD"].IsDefaultSel;
        }

        /// <summary>
        /// Allow user to save selected signals as defalt configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboMAdefault_CheckedChanged(object sender, EventArgs e)
        {
            Chart.SignalDict["SMA"].IsDefaultSel = cboMAdefault.Checked;
            Chart.SignalDict["SMA"].IsSelect = Chart.SignalDict["SMA"].IsDefaultSel;
        }

        /// <summary>
        /// Allow user to save selected signals as defalt configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboRSIdefault_CheckedChanged(object sender, EventArgs e)
        {
            Chart.SignalDict["RSI"].IsDefaultSel = cboRSIdefault.Checked;
            Chart.SignalDict["RSI"].IsSelect = Chart.SignalDict["RSI"].IsDefaultSel;
        }

        /// <summary>
        ///  Allow user to save selected signals as defalt configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSOscdefault_CheckedChanged(object sender, EventArgs e)
        {
            Chart.SignalDict["STOCHASTIC"].IsDefaultSel = cboSOscdefault.Checked;
            Chart.SignalDict["STOCHASTIC"].IsSelect = Chart.SignalDict["STOCHASTIC"].IsDefaultSel;
        }

        /// <summary>
        /// Allow user to save selected signals as defalt configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSTsdefault_CheckedChanged(object sender, EventArgs e)
        {
            Chart.SignalDict["SUPTREND"].IsDefaultSel = cboSTsdefault.Checked;
            Chart.SignalDict["SUPTREND"].IsSelect = Chart.SignalDict["SUPTREND"].IsDefaultSel;
        }

        /// <summary>
        /// Allow user to save selected signals as defalt configuration.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkEmaDefault_CheckedChanged(object sender, EventArgs e)
        {
            Chart.SignalDict["EMA"].IsDefaultSel = chkEmaDefault.Checked;
            Chart.SignalDict["EMA"].IsSelect = Chart.SignalDict["EMA"].IsDefaultSel;
        }

        /// <summary>
        /// Shows configuration GUI for SMA.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnConfigure_Click(object sender, EventArgs e)
        {
            // The form is named by strings, so renaming the form class is not caught at compile
            // time. Each configure form is given its own fixed size.
            Manager.Create(
                "Charting.Graph",
                "FrmConfigureSMA",
                Chart,
                new Size(215, 165));
        }

        /// <summary>
        /// Shows SMA signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnApply_Click(object sender, EventArgs e)
        {
            // DoSignal takes no signal name, so the flag must be set first for SMA to be included.
            Chart.SignalDict["SMA"].IsSelect = true;
            Chart.DoSignal();
        }

        /// <summary>
        /// Hides SMA signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnRemove_Click(object sender, EventArgs e)
        {
            // The flag is cleared as well as the overlay removed, so a later DoSignal does not
            // bring SMA back.
            Chart.SignalDict["SMA"].IsSelect = false;
            Chart.RemoveSignals("SMA");
        }

        /// <summary>
        /// Shows configuartion GUI for MACD.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnConfigureMACD_Click(object sender, EventArgs e)
        {
            Manager.Create(
                "Charting.Graph",
                "FrmConfigureMACD",
                Chart,
                new Size(205, 175));
        }

        /// <summary>
        /// Shows MACD signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnApplyMACD_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["MACD"].IsSelect = true;
            Chart.DoSignal();
        }

        /// <summary>
        /// Hides MACD signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnRemoveMACD_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["MACD"].IsSelect = false;
            Chart.RemoveSignals("MACD");
        }

        /// <summary>
        /// Shows RSI signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnApplyRSI_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["RSI"].IsSelect = true;
            Chart.DoSignal();
        }

        /// <summary>
        /// Hides RSI signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnRemoveRSI_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["RSI"].IsSelect = false;
            Chart.RemoveSignals("RSI");
        }

        /// <summary>
        /// Shows configuration GUI for RSI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnConfigureRSI_Click(object sender, EventArgs e)
        {
            Manager.Create(
                "Charting.Graph",
                "FrmConfigureRSI",
                Chart,
                new Size(191, 171));
        }

        /// <summary>
        /// Shows configuration GUI for Stochastic Oscillator.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnConfigureSO_Click(object sender, EventArgs e)
        {
            Manager.Create(
                "Charting.Graph",
                "FrmConfigureStoch",
                Chart,
                new Size(191, 171));
        }

        /// <summary>
        /// Shows Stochastic Oscillator signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnApplySO_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["STOCHASTIC"].IsSelect = true;
            Chart.DoSignal();
        }

        /// <summary>
        /// Hides Stochastic Oscillator signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnRemoveSO_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["STOCHASTIC"].IsSelect = false;
            Chart.RemoveSignals("STOCHASTIC");
        }

        /// <summary>
        /// Shows configuration GUI for Super Trend.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnConfigureST_Click(object sender, EventArgs e)
        {
            Manager.Create(
                "Charting.Graph",
                "FrmConfigureSupTrend",
                Chart,
                new Size(190, 160));
        }

        /// <summary>
        /// Shows Super Trend signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnApplyST_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["SUPTREND"].IsSelect = true;
            Chart.DoSignal();
        }

        /// <summary>
        /// Hides Super Trend signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbnRemoveST_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["SUPTREND"].IsSelect = false;
            Chart.RemoveSignals("SUPTREND");
        }

        /// <summary>
        /// Shows configuration GUI for EMA.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnConfigureEma_Click(object sender, EventArgs e)
        {
            Manager.Create(
               "Charting.Graph",
               "FrmConfigureEMA",
               Chart,
               new Size(215, 165));
        }

        /// <summary>
        /// Shows EMA signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnApplyEma_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["EMA"].IsSelect = true;
            Chart.DoSignal();
        }

        /// <summary>
        /// Hides EMA signal.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tsbtnRemoveEma_Click(object sender, EventArgs e)
        {
            Chart.SignalDict["EMA"].IsSelect = false;
            Chart.RemoveSignals("EMA");
        }


        /// <summary>
        /// This only stores the choice on Chart. The box is hidden when IsOMSValid is false, so the
        /// user cannot change the value then.
        /// </summary>
        private void chkBuySellWin_CheckedChanged(object sender, EventArgs e)
        {
            Chart.IsSignalOrderWinTrigger = chkBuySellWin.Checked;
        }
        #endregion
    }
}
