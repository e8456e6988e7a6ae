/*
 * Runs a modeless dialog that edits one AxStockChartX chart's colors and three display flags, and
 * saves the confirmed values to a binary file under the chart data folder. ShowCustomizeColors
 * keeps the chart, its owner and a new form in static fields, copies the chart's current values
 * into both the swatch labels and a snapshot, then shows the form. Clicking a swatch edits its
 * BackColor through a shared ColorDialog. PutChanges pushes every swatch and check box to the
 * chart; OK and Restore also write them to the file, while Cancel puts the snapshot back.
 * LoadCustomization reads that file through a restricting binder, applies it to any chart and
 * makes it the shared CustomizeInfoInstance.
 */
#region

using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using AxSTOCKCHARTXLib;
using Core;
using Core.Res;
using Strings;

#endregion

namespace Charting.Graph
{
    /// <summary>
    /// The instance members hold the designer's controls and the swatch and Restore handlers; the
    /// button handlers are static and act on whatever form and chart the static fields hold.
    /// </summary>
    public class Customize : Form
    {
        /// <summary>
        /// Snapshot of the chart when the dialog opened; Cancel restores from it. Only one dialog's
        /// state is kept, so opening another overwrites it.
        /// </summary>
        private static readonly CustomizeInfo pc = new CustomizeInfo();
        /// <summary>
        /// Evaluated once when the type is first used, so a later change to ChartDataPath is not
        /// seen.
        /// </summary>
        private static readonly string filePath = LoginManager.ChartDataPath + @"\cstclrdata.dat";
        /// <summary>
        /// One ColorDialog shared by every swatch, created again on each ShowCustomizeColors call
        /// and used only by OnChooseColor.
        /// </summary>
        private static ColorDialog colorDialog;
        /// <summary>
        /// The value CustomizeInfoInstance returns: null until first read, then either its built
        /// defaults or whatever ApplyCustomization last loaded.
        /// </summary>
        private static CustomizeInfo _instance;
        /// <summary>
        /// The form the static handlers and PutChanges read their swatches from, which is always
        /// the one the latest ShowCustomizeColors call created.
        /// </summary>
        private static Customize cust = null;
        /// <summary>
        /// The chart every handler writes to; ShowCustomizeColors sets it before any of them can
        /// run.
        /// </summary>
        private static AxStockChartX chart = null;
        /// <summary>
        /// Owner passed to Show, so the dialog stays in front of the window that opened it.
        /// </summary>
        private static Control container = null;
        private System.ComponentModel.IContainer components;


        private CGroupBox grbColors;
        private CGroupBox grbTickColor;
        private CGroupBox grbChartColor;
        private Button btnApply;
        private Button btnOK;
        private CGroupBox grbBackGradient;
        private CGroupBox grbOtherColors;
        /// <summary>
        /// The lblColor* labels and lblUpOutline/lblDownOutline are the 13 clickable swatches, each
        /// holding one color in its BackColor; the other labels are captions.
        /// </summary>
        private CLabel lblChartForeColor;
        private CLabel lblColorBack;
        private CLabel lblChartBackColor;
        private CLabel lblColorFore;
        private CLabel lblBottomColor;
        private CLabel lblColorTop;
        private CLabel lblTopColor;
        private CLabel lblColorBottom;
        private CLabel lblDownColor;
        private CLabel lblColorUp;
        private CLabel lblColorDown;
        private CLabel lblUpColor;
        private CLabel lblVolumeColor;
        private CLabel lblToolTipColor;
        private CLabel lblPanelSeparatorColor;
        private CLabel lblColorTooltip;
        private CLabel lblGridColor;
        private CLabel lblColorVolume;
        private CLabel lblColorGrid;
        private CLabel lblColorPanelSeparator;
        private Button btnCancel;
        private CGroupBox grbOption;
        private CGroupBox grbOutline;
        private CLabel label1;
        private CLabel lblUpOutline;
        private CLabel label3;
        private CLabel lblDownOutline;
        /// <summary>
        /// The three check boxes hold the flags that GetColors reads and PutChanges writes,
        /// alongside the colors.
        /// </summary>
        private CCheckBox chk3D;
        private CCheckBox chkUseLineUD;
        private CCheckBox chkUseVolUD;
        private CLabel label4;
        private CLabel lblColorPrice;
        private Button btnRestore;

        /// <summary>
        /// Builds the controls first, then replaces the designer's fixed icon and title with the
        /// application icon and the localised caption.
        /// </summary>
        public Customize()
        {
            InitializeComponent();
            Icon = Core.Res.Images.AppIcon;
            Text = Strings.Strings.Get("CUSTOMIZE");
        }

        /// <summary>
        /// Sealed so the assignment in the constructor can't reach a derived override.
        /// </summary>
        public override sealed string Text
        {
            get
            {
                return base.Text;
            }
            set { base.Text = value; }
        }

        /// <summary>
        /// Lazily built with only the volume and price colors set; every other color stays
        /// Color.Empty until a file is loaded.
        /// </summary>
        public static CustomizeInfo CustomizeInfoInstance
        {
            // These are the same two values btnRestore_Click writes, so a restored chart and an
            // instance that was never loaded agree on volume and price colors.
            get { return _instance ?? (_instance = new CustomizeInfo {VolumeColor = Color.FromArgb(71, 139, 227), PriceColor = Color.Black}); }
        }

        /// <summary>
        /// The dialog is modeless and state lives in static fields, so the chart and dialog stay
        /// tied until another call replaces them.
        /// </summary>
        public static void ShowCustomizeColors(AxStockChartX cchart, Control cont)
        {
            container = cont;
            // The form must exist before GetColors, which fills its swatches and check boxes.
            cust = new Customize();

            chart = cchart;

            // FullOpen shows the custom-color section from the start, and each dialog session gets
            // its own instance.
            colorDialog = new ColorDialog {FullOpen = true, AnyColor = true};

            // Each new form gets its own subscription to these static handlers; Restore's handler
            // is wired in InitializeComponent instead.
            cust.btnOK.Click += btnOK_Click;
            cust.btnApply.Click += btnApply_Click;
            cust.btnCancel.Click += btnCancel_Click;

            // Must run before the form shows, so the swatches and the snapshot match the chart
            // before any Apply changes it.
            GetColors();
            // Show returns at once; from here on the button handlers drive everything.
            SetColors();
        }

        private static void GetColors()
        {
            // Each chained assignment copies one chart value into both the snapshot and the
            // swatch, so the two start out identical.
            pc.ChartBackColor = cust.lblColorBack.BackColor = chart.ChartBackColor;
            pc.ChartForeColor = cust.lblColorFore.BackColor = chart.ChartForeColor;
            pc.UpColor = cust.lblColorUp.BackColor = chart.UpColor;
            pc.DownColor = cust.lblColorDown.BackColor = chart.DownColor;
            pc.GradientTopColor = cust.lblColorTop.BackColor = chart.BackGradientTop;
            pc.GradientBottomColor = cust.lblColorBottom.BackColor = chart.BackGradientBottom;
            pc.GridColor = cust.lblColorGrid.BackColor = chart.Gridcolor;
            pc.PanelSeparatorColor = cust.lblColorPanelSeparator.BackColor = chart.HorizontalSeparatorColor;
            pc.ToolTipColor = cust.lblColorTooltip.BackColor = chart.ValuePanelColor;
            // Read back through FromOle, so the swatch is always opaque.
            pc.VolumeColor = cust.lblColorVolume.BackColor = ColorTranslator.FromOle(chart.get_SeriesColor(chart.Symbol + ".volume"));
            pc.PriceColor = cust.lblColorPrice.BackColor = ColorTranslator.FromOle(chart.get_SeriesColor(chart.Symbol + ".close"));
            pc.DownOutline = cust.lblDownOutline.BackColor = chart.CandleDownOutlineColor;
            pc.UpOutline = cust.lblUpOutline.BackColor = chart.CandleUpOutlineColor;
            // The three flags are captured the same way, into pc and the check boxes together.
            pc.Is3DStyle = cust.chk3D.Checked = chart.ThreeDStyle;
            pc.UseLineUpDownColor = cust.chkUseLineUD.Checked = chart.UseLineSeriesUpDownColors;
            pc.UseVolumeUpDownColor = cust.chkUseVolUD.Checked = chart.UseVolumeUpDownColors;
        }

        private static void SetColors()
        {
            cust.Show(container);
        }

        /// <summary>
        /// The chart and file are written before Close, which disposes a modeless form along with
        /// its swatches.
        /// </summary>
        private static void btnOK_Click(object sender, EventArgs e)
        {
            PutChanges(true);
            cust.Close();
        }

        /// <summary>
        /// Updates the chart only; the file keeps the last confirmed settings, and Cancel still
        /// reverts to the snapshot.
        /// </summary>
        private static void btnApply_Click(object sender, EventArgs e)
        {
            PutChanges(false);
        }

        /// <summary>
        /// Restores fixed colors, then saves and closes like OK.
        /// </summary>
        private void btnRestore_Click(object sender, EventArgs e)
        {
            // The instance is changed first because the series colors below are read back from it;
            // if a file had been loaded, this overwrites two colors of the loaded instance.
            CustomizeInfoInstance.VolumeColor = Color.FromArgb(71, 139, 227);
            CustomizeInfoInstance.PriceColor = Color.Black;
            // Each line sets chart and swatch together, so the swatches still match the chart when
            // PutChanges reads them.
            chart.ChartBackColor = cust.lblColorBack.BackColor = Color.FromArgb(250, 250, 250);
            chart.ChartForeColor = cust.lblColorFore.BackColor = Color.Black;
            chart.UpColor = cust.lblColorUp.BackColor = Color.FromArgb(50, 205, 50);
            chart.DownColor = cust.lblColorDown.BackColor = Color.FromArgb(255, 99, 71);
            // The gradient colors come from the snapshot, not from fixed values, so they keep
            // whatever the chart had when the dialog opened.
            chart.BackGradientTop = cust.lblColorTop.BackColor = pc.GradientTopColor;
            chart.BackGradientBottom = cust.lblColorBottom.BackColor = pc.GradientBottomColor;
            // The outlines reuse the restored up and down colors: the down outline matches the
            // down color and the up outline the up color.
            chart.CandleDownOutlineColor = cust.lblDownOutline.BackColor = Color.FromArgb(255, 99, 71);
            chart.CandleUpOutlineColor = cust.lblUpOutline.BackColor = Color.FromArgb(50, 205, 50);
            chart.HorizontalSeparatorColor = cust.lblColorPanelSeparator.BackColor = Color.Black;
            chart.Gridcolor = cust.lblColorGrid.BackColor = Color.FromArgb(225, 225, 225);
            chart.ValuePanelColor = cust.lblColorTooltip.BackColor = Color.FromArgb(225, 225, 225);
            // These series colors are taken from the defaults set on CustomizeInfoInstance above.
            chart.set_SeriesColor(chart.Symbol + ".volume", ColorTranslator.ToOle(CustomizeInfoInstance.VolumeColor));
            chart.set_SeriesColor(chart.Symbol + ".close", ColorTranslator.ToOle(CustomizeInfoInstance.PriceColor));
            // The swatches are refreshed from the chart so PutChanges below saves what the series
            // now use.
            cust.lblColorVolume.BackColor = ColorTranslator.FromOle(chart.get_SeriesColor(chart.Symbol + ".volume"));
            cust.lblColorPrice.BackColor = ColorTranslator.FromOle(chart.get_SeriesColor(chart.Symbol + ".close"));
            // After Restore, volume up-down coloring is on while line up-down coloring and the 3D
            // style are off.
            chart.UseLineSeriesUpDownColors = cust.chkUseLineUD.Checked = false;
            chart.UseVolumeUpDownColors = cust.chkUseVolUD.Checked = true;
            chart.ThreeDStyle = cust.chk3D.Checked = false;
            // These flags are not part of CustomizeInfo, so they affect this chart only and are
            // not saved.
            chart.DisplayTitles = true;
            chart.DisplayTitleBorder = false;
            chart.HorizontalSeparators = true;
            chart.Update();

            // PutChanges writes the same values again from the swatches and then saves them, so
            // the file matches the restored chart.
            PutChanges(true);
            cust.Close();
        }

        /// <summary>
        /// Needs no open dialog: it uses only its argument and the file, though on success it
        /// replaces the shared instance.
        /// </summary>
        public static void LoadCustomization(AxStockChartX cchart)
        {
            // A null chart or a missing file is not an error; the chart keeps its current look.
            if (cchart == null)
            {
                return;
            }

            if (!File.Exists(filePath))
            {
                return;
            }

            // Opened read-only; the using block closes the stream whether or not deserialization
            // succeeds.
            using (Stream stream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                // The binder limits what the file may create; without it any serialized type named
                // in the file would be bound.
                var formatter = new BinaryFormatter {Binder = new CustomizeInfoBinder()};
                // Only SerializationException is caught, which includes a type the binder rejects;
                // other exceptions reach the caller.
                try
                {
                    // A file holding some other root object yields null here, and nothing is
                    // applied.
                    var info = formatter.Deserialize(stream) as CustomizeInfo;
                    if (info != null)
                    {
                        ApplyCustomization(cchart, info);
                    }
                }
                catch (SerializationException)
                {
                }
            }
        }

        /// <summary>
        /// Besides coloring the chart, this makes the loaded settings what CustomizeInfoInstance
        /// returns from now on.
        /// </summary>
        private static void ApplyCustomization(AxStockChartX chartControl, CustomizeInfo info)
        {
            // Set first, so it already holds the file's values even if one of the chart setters
            // below throws.
            _instance = info;
            chartControl.ChartBackColor = info.ChartBackColor;
            chartControl.ChartForeColor = info.ChartForeColor;
            chartControl.UpColor = info.UpColor;
            chartControl.DownColor = info.DownColor;
            chartControl.BackGradientTop = info.GradientTopColor;
            chartControl.BackGradientBottom = info.GradientBottomColor;
            chartControl.Gridcolor = info.GridColor;
            chartControl.HorizontalSeparatorColor = info.PanelSeparatorColor;
            chartControl.ValuePanelColor = info.ToolTipColor;
            // The price color also goes to LineColor, which the dialog never reads or writes.
            chartControl.LineColor = info.PriceColor;
            // Series colors are OLE BGR values with no alpha, e.g. RGB(71,139,227) becomes
            // 0xE38B47.
            chartControl.set_SeriesColor(chartControl.Symbol + ".volume", ColorTranslator.ToOle(info.VolumeColor));
            chartControl.set_SeriesColor(chartControl.Symbol + ".close", ColorTranslator.ToOle(info.PriceColor));
            // Candle outlines and the three flags complete the same set of values PutChanges
            // saves, so a loaded file restores everything the dialog edits.
            chartControl.CandleUpOutlineColor = info.UpOutline;
            chartControl.CandleDownOutlineColor = info.DownOutline;

            chartControl.ThreeDStyle = info.Is3DStyle;
            chartControl.UseLineSeriesUpDownColors = info.UseLineUpDownColor;
            chartControl.UseVolumeUpDownColors = info.UseVolumeUpDownColor;
        }

        /// <summary>
        /// The swatch labels' BackColor is the working value for each color; the chart is updated
        /// from them first, and the file only when canPersist is true.
        /// </summary>
        private static void PutChanges(bool canPersist)
        {
            // Every value is written even if it did not change, so Apply, OK and Restore all leave
            // the chart matching the dialog.
            chart.ChartBackColor = cust.lblColorBack.BackColor;
            chart.ChartForeColor = cust.lblColorFore.BackColor;
            chart.UpColor = cust.lblColorUp.BackColor;
            chart.DownColor = cust.lblColorDown.BackColor;
            chart.BackGradientTop = cust.lblColorTop.BackColor;
            chart.BackGradientBottom = cust.lblColorBottom.BackColor;
            chart.Gridcolor = cust.lblColorGrid.BackColor;
            chart.HorizontalSeparatorColor = cust.lblColorPanelSeparator.BackColor;
            chart.ValuePanelColor = cust.lblColorTooltip.BackColor;
            chart.set_SeriesColor(chart.Symbol + ".volume", ColorTranslator.ToOle(cust.lblColorVolume.BackColor));
            chart.set_SeriesColor(chart.Symbol + ".close", ColorTranslator.ToOle(cust.lblColorPrice.BackColor));
            chart.CandleDownOutlineColor = cust.lblDownOutline.BackColor;
            chart.CandleUpOutlineColor = cust.lblUpOutline.BackColor;
            chart.ThreeDStyle = cust.chk3D.Checked;
            chart.UseLineSeriesUpDownColors = cust.chkUseLineUD.Checked;
            chart.UseVolumeUpDownColors = cust.chkUseVolUD.Checked;
            // One Update after all setters redraws the chart with the full set.
            chart.Update();

            if (canPersist)
            {
                // Built fresh from the swatches rather than from CustomizeInfoInstance, which this
                // method leaves unchanged; a later LoadCustomization makes these values the
                // instance.
                var info = new CustomizeInfo
                {
                    ChartBackColor = cust.lblColorBack.BackColor,
                    ChartForeColor = cust.lblColorFore.BackColor,
                    UpColor = cust.lblColorUp.BackColor,
                    DownColor = cust.lblColorDown.BackColor,
                    GradientTopColor = cust.lblColorTop.BackColor,
                    GradientBottomColor = cust.lblColorBottom.BackColor,
                    GridColor = cust.lblColorGrid.BackColor,
                    PanelSeparatorColor = cust.lblColorPanelSeparator.BackColor,
                    ToolTipColor = cust.lblColorTooltip.BackColor,
                    VolumeColor = cust.lblColorVolume.BackColor,
                    PriceColor = cust.lblColorPrice.BackColor,
                    DownOutline = cust.lblDownOutline.BackColor,
                    UpOutline = cust.lblUpOutline.BackColor,
                    Is3DStyle = cust.chk3D.Checked,
                    UseLineUpDownColor = cust.chkUseLineUD.Checked,
                    UseVolumeUpDownColor = cust.chkUseVolUD.Checked
                };

                // FileMode.Create truncates, so every OK or Restore rewrites the whole file.
                using (Stream stream = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                {
                    // Writing needs no binder; the reading side's binder accepts Color and
                    // CustomizeInfo's assembly, which covers what this object holds.
                    var formatter = new BinaryFormatter();
                    // Only SerializationException is swallowed; an IOException from the stream
                    // reaches the caller.
                    try
                    {
                        formatter.Serialize(stream, info);
                    }
                    catch (SerializationException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Puts back every value captured in GetColors, undoing any Apply made since the dialog
        /// opened.
        /// </summary>
        private static void btnCancel_Click(object sender, EventArgs e)
        {
            // The chart is written straight from pc, not through the swatches, so edited swatches
            // have no effect; they are discarded when the form closes.
            chart.ChartBackColor = pc.ChartBackColor;
            chart.ChartForeColor = pc.ChartForeColor;
            chart.UpColor = pc.UpColor;
            chart.DownColor = pc.DownColor;
            chart.BackGradientTop = pc.GradientTopColor;
            chart.BackGradientBottom = pc.GradientBottomColor;
            chart.Gridcolor = pc.GridColor;
            chart.HorizontalSeparatorColor = pc.PanelSeparatorColor;
            chart.ValuePanelColor = pc.ToolTipColor;
            chart.set_SeriesColor(chart.Symbol + ".volume", ColorTranslator.ToOle(pc.VolumeColor));
            chart.set_SeriesColor(chart.Symbol + ".close", ColorTranslator.ToOle(pc.PriceColor));
            chart.CandleUpOutlineColor = pc.UpOutline;
            chart.CandleDownOutlineColor = pc.DownOutline;
            chart.ThreeDStyle = pc.Is3DStyle;
            chart.UseLineSeriesUpDownColors = pc.UseLineUpDownColor;
            chart.UseVolumeUpDownColors = pc.UseVolumeUpDownColor;
            chart.Update();

            // Because the form's CancelButton is btnCancel, pressing Escape also runs this handler
            // and reverts the chart.
            cust.Close();
        }

        /// <summary>
        /// Only an OK in the color dialog changes the swatch; cancelling leaves the previous color.
        /// </summary>
        void OnChooseColor(object sender, EventArgs e)
        {
            // Only the 13 swatch labels subscribe to this handler, so the cast fails only for some
            // other sender.
            var clr = sender as Label;
            if (clr == null)
            {
                return;
            }

            // The dialog opens on the swatch's current color.
            colorDialog.Color = clr.BackColor;
            // ShowDialog is modal and blocks here; the chart stays unchanged until Apply, OK or
            // Restore copies the swatch to it.
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                clr.BackColor = colorDialog.Color;
            }
        }

        /// <summary>
        /// Also runs when Close disposes the modeless form; the static cust field keeps pointing at
        /// the disposed form until the next ShowCustomizeColors replaces it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Accepts only Color or a type from CustomizeInfo's own assembly; any other type in the
        /// file throws, and LoadCustomization swallows that, leaving the chart as it was.
        /// </summary>
        private sealed class CustomizeInfoBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                // With throwOnError false, a name that can't be resolved gives null, which falls
                // through to the throw below.
                var type = Type.GetType(typeName + ", " + assemblyName, false);
                // The assembly test accepts CustomizeInfo itself and any other type defined in its
                // assembly; Color is the one outside type allowed.
                if (type != null && (type == typeof(Color) || type.Assembly == typeof(CustomizeInfo).Assembly))
                {
                    return type;
                }

                throw new SerializationException("Unexpected type in customization file: " + typeName);
            }
        }

        #region Windows Form Designer generated code
        ///<summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        ///</summary>
        private void InitializeComponent()
        {
            this.grbColors = new Core.CGroupBox();
            this.grbOutline = new Core.CGroupBox();
            this.label1 = new Core.CLabel();
            this.lblUpOutline = new Core.CLabel();
            this.label3 = new Core.CLabel();
            this.lblDownOutline = new Core.CLabel();
            this.grbBackGradient = new Core.CGroupBox();
            this.lblBottomColor = new Core.CLabel();
            this.lblColorTop = new Core.CLabel();
            this.lblTopColor = new Core.CLabel();
            this.lblColorBottom = new Core.CLabel();
            this.grbOtherColors = new Core.CGroupBox();
            this.label4 = new Core.CLabel();
            this.lblVolumeColor = new Core.CLabel();
            this.lblToolTipColor = new Core.CLabel();
            this.lblPanelSeparatorColor = new Core.CLabel();
            this.lblColorTooltip = new Core.CLabel();
            this.lblGridColor = new Core.CLabel();
            this.lblColorPrice = new Core.CLabel();
            this.lblColorVolume = new Core.CLabel();
            this.lblColorGrid = new Core.CLabel();
            this.lblColorPanelSeparator = new Core.CLabel();
            this.grbTickColor = new Core.CGroupBox();
            this.lblDownColor = new Core.CLabel();
            this.lblColorUp = new Core.CLabel();
            this.lblColorDown = new Core.CLabel();
            this.lblUpColor = new Core.CLabel();
            this.grbChartColor = new Core.CGroupBox();
            this.lblChartForeColor = new Core.CLabel();
            this.lblColorFore = new Core.CLabel();
            this.lblColorBack = new Core.CLabel();
            this.lblChartBackColor = new Core.CLabel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.grbOption = new Core.CGroupBox();
            this.chkUseLineUD = new Core.CCheckBox();
            this.chkUseVolUD = new Core.CCheckBox();
            this.chk3D = new Core.CCheckBox();
            this.btnRestore = new System.Windows.Forms.Button();
            this.grbColors.SuspendLayout();
            this.grbOutline.SuspendLayout();
            this.grbBackGradient.SuspendLayout();
            this.grbOtherColors.SuspendLayout();
            this.grbTickColor.SuspendLayout();
            this.grbChartColor.SuspendLayout();
            this.grbOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // grbColors
            // 
            this.grbColors.Controls.Add(this.grbOutline);
            this.grbColors.Controls.Add(this.grbBackGradient);
            this.grbColors.Controls.Add(this.grbOtherColors);
            this.grbColors.Controls.Add(this.grbTickColor);
            this.grbColors.Controls.Add(this.grbChartColor);
            this.grbColors.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbColors.Location = new System.Drawing.Point(12, 9);
            this.grbColors.Name = "grbColors";
            this.grbColors.Size = new System.Drawing.Size(441, 290);
            this.grbColors.TabIndex = 0;
            this.grbColors.TabStop = false;
            this.grbColors.Text = "Colors...";
            // 
            // grbOutline
            // 
            this.grbOutline.Controls.Add(this.label1);
            this.grbOutline.Controls.Add(this.lblUpOutline);
            this.grbOutline.Controls.Add(this.label3);
            this.grbOutline.Controls.Add(this.lblDownOutline);
            this.grbOutline.Location = new System.Drawing.Point(230, 104);
            this.grbOutline.Name = "grbOutline";
            this.grbOutline.Size = new System.Drawing.Size(200, 84);
            this.grbOutline.TabIndex = 1;
            this.grbOutline.TabStop = false;
            this.grbOutline.Text = "Candle Outline Color...";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Down Candle";
            // 
            // lblUpOutline
            // 
            this.lblUpOutline.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblUpOutline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblUpOutline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUpOutline.ForeColor = System.Drawing.Color.Black;
            this.lblUpOutline.Location = new System.Drawing.Point(119, 26);
            this.lblUpOutline.Name = "lblUpOutline";
            this.lblUpOutline.Size = new System.Drawing.Size(63, 18);
            this.lblUpOutline.TabIndex = 0;
            this.lblUpOutline.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(26, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Up Candle";
            // 
            // lblDownOutline
            // 
            this.lblDownOutline.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblDownOutline.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblDownOutline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDownOutline.ForeColor = System.Drawing.Color.Black;
            this.lblDownOutline.Location = new System.Drawing.Point(119, 53);
            this.lblDownOutline.Name = "lblDownOutline";
            this.lblDownOutline.Size = new System.Drawing.Size(63, 18);
            this.lblDownOutline.TabIndex = 0;
            this.lblDownOutline.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // grbBackGradient
            // 
            this.grbBackGradient.Controls.Add(this.lblBottomColor);
            this.grbBackGradient.Controls.Add(this.lblColorTop);
            this.grbBackGradient.Controls.Add(this.lblTopColor);
            this.grbBackGradient.Controls.Add(this.lblColorBottom);
            this.grbBackGradient.Location = new System.Drawing.Point(231, 194);
            this.grbBackGradient.Name = "grbBackGradient";
            this.grbBackGradient.Size = new System.Drawing.Size(200, 76);
            this.grbBackGradient.TabIndex = 0;
            this.grbBackGradient.TabStop = false;
            this.grbBackGradient.Text = "Back Gradient Color...";
            // 
            // lblBottomColor
            // 
            this.lblBottomColor.AutoSize = true;
            this.lblBottomColor.Location = new System.Drawing.Point(26, 51);
            this.lblBottomColor.Name = "lblBottomColor";
            this.lblBottomColor.Size = new System.Drawing.Size(85, 13);
            this.lblBottomColor.TabIndex = 0;
            this.lblBottomColor.Text = "Gradient Bottom";
            // 
            // lblColorTop
            // 
            this.lblColorTop.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorTop.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorTop.ForeColor = System.Drawing.Color.Black;
            this.lblColorTop.Location = new System.Drawing.Point(119, 21);
            this.lblColorTop.Name = "lblColorTop";
            this.lblColorTop.Size = new System.Drawing.Size(63, 18);
            this.lblColorTop.TabIndex = 0;
            this.lblColorTop.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblTopColor
            // 
            this.lblTopColor.AutoSize = true;
            this.lblTopColor.Location = new System.Drawing.Point(26, 24);
            this.lblTopColor.Name = "lblTopColor";
            this.lblTopColor.Size = new System.Drawing.Size(69, 13);
            this.lblTopColor.TabIndex = 0;
            this.lblTopColor.Text = "Gradient Top";
            // 
            // lblColorBottom
            // 
            this.lblColorBottom.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorBottom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorBottom.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorBottom.ForeColor = System.Drawing.Color.Black;
            this.lblColorBottom.Location = new System.Drawing.Point(119, 48);
            this.lblColorBottom.Name = "lblColorBottom";
            this.lblColorBottom.Size = new System.Drawing.Size(63, 18);
            this.lblColorBottom.TabIndex = 0;
            this.lblColorBottom.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // grbOtherColors
            // 
            this.grbOtherColors.Controls.Add(this.label4);
            this.grbOtherColors.Controls.Add(this.lblVolumeColor);
            this.grbOtherColors.Controls.Add(this.lblToolTipColor);
            this.grbOtherColors.Controls.Add(this.lblPanelSeparatorColor);
            this.grbOtherColors.Controls.Add(this.lblColorTooltip);
            this.grbOtherColors.Controls.Add(this.lblGridColor);
            this.grbOtherColors.Controls.Add(this.lblColorPrice);
            this.grbOtherColors.Controls.Add(this.lblColorVolume);
            this.grbOtherColors.Controls.Add(this.lblColorGrid);
            this.grbOtherColors.Controls.Add(this.lblColorPanelSeparator);
            this.grbOtherColors.Location = new System.Drawing.Point(13, 104);
            this.grbOtherColors.Name = "grbOtherColors";
            this.grbOtherColors.Size = new System.Drawing.Size(200, 166);
            this.grbOtherColors.TabIndex = 0;
            this.grbOtherColors.TabStop = false;
            this.grbOtherColors.Text = "Other Colors...";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 139);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(58, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Price Color";
            // 
            // lblVolumeColor
            // 
            this.lblVolumeColor.AutoSize = true;
            this.lblVolumeColor.Location = new System.Drawing.Point(17, 112);
            this.lblVolumeColor.Name = "lblVolumeColor";
            this.lblVolumeColor.Size = new System.Drawing.Size(69, 13);
            this.lblVolumeColor.TabIndex = 0;
            this.lblVolumeColor.Text = "Volume Color";
            // 
            // lblToolTipColor
            // 
            this.lblToolTipColor.AutoSize = true;
            this.lblToolTipColor.Location = new System.Drawing.Point(17, 85);
            this.lblToolTipColor.Name = "lblToolTipColor";
            this.lblToolTipColor.Size = new System.Drawing.Size(67, 13);
            this.lblToolTipColor.TabIndex = 0;
            this.lblToolTipColor.Text = "Tooltip Color";
            // 
            // lblPanelSeparatorColor
            // 
            this.lblPanelSeparatorColor.AutoSize = true;
            this.lblPanelSeparatorColor.Location = new System.Drawing.Point(17, 58);
            this.lblPanelSeparatorColor.Name = "lblPanelSeparatorColor";
            this.lblPanelSeparatorColor.Size = new System.Drawing.Size(84, 13);
            this.lblPanelSeparatorColor.TabIndex = 0;
            this.lblPanelSeparatorColor.Text = "Panel Separator";
            // 
            // lblColorTooltip
            // 
            this.lblColorTooltip.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorTooltip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorTooltip.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorTooltip.ForeColor = System.Drawing.Color.Black;
            this.lblColorTooltip.Location = new System.Drawing.Point(115, 82);
            this.lblColorTooltip.Name = "lblColorTooltip";
            this.lblColorTooltip.Size = new System.Drawing.Size(63, 18);
            this.lblColorTooltip.TabIndex = 0;
            this.lblColorTooltip.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblGridColor
            // 
            this.lblGridColor.AutoSize = true;
            this.lblGridColor.Location = new System.Drawing.Point(17, 31);
            this.lblGridColor.Name = "lblGridColor";
            this.lblGridColor.Size = new System.Drawing.Size(54, 13);
            this.lblGridColor.TabIndex = 0;
            this.lblGridColor.Text = "Grid Color";
            // 
            // lblColorPrice
            // 
            this.lblColorPrice.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorPrice.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorPrice.ForeColor = System.Drawing.Color.Black;
            this.lblColorPrice.Location = new System.Drawing.Point(115, 136);
            this.lblColorPrice.Name = "lblColorPrice";
            this.lblColorPrice.Size = new System.Drawing.Size(63, 18);
            this.lblColorPrice.TabIndex = 0;
            this.lblColorPrice.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblColorVolume
            // 
            this.lblColorVolume.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorVolume.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorVolume.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorVolume.ForeColor = System.Drawing.Color.Black;
            this.lblColorVolume.Location = new System.Drawing.Point(115, 109);
            this.lblColorVolume.Name = "lblColorVolume";
            this.lblColorVolume.Size = new System.Drawing.Size(63, 18);
            this.lblColorVolume.TabIndex = 0;
            this.lblColorVolume.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblColorGrid
            // 
            this.lblColorGrid.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorGrid.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorGrid.ForeColor = System.Drawing.Color.Black;
            this.lblColorGrid.Location = new System.Drawing.Point(115, 28);
            this.lblColorGrid.Name = "lblColorGrid";
            this.lblColorGrid.Size = new System.Drawing.Size(63, 18);
            this.lblColorGrid.TabIndex = 0;
            this.lblColorGrid.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblColorPanelSeparator
            // 
            this.lblColorPanelSeparator.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorPanelSeparator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorPanelSeparator.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorPanelSeparator.ForeColor = System.Drawing.Color.Black;
            this.lblColorPanelSeparator.Location = new System.Drawing.Point(115, 55);
            this.lblColorPanelSeparator.Name = "lblColorPanelSeparator";
            this.lblColorPanelSeparator.Size = new System.Drawing.Size(63, 18);
            this.lblColorPanelSeparator.TabIndex = 0;
            this.lblColorPanelSeparator.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // grbTickColor
            // 
            this.grbTickColor.Controls.Add(this.lblDownColor);
            this.grbTickColor.Controls.Add(this.lblColorUp);
            this.grbTickColor.Controls.Add(this.lblColorDown);
            this.grbTickColor.Controls.Add(this.lblUpColor);
            this.grbTickColor.Location = new System.Drawing.Point(230, 20);
            this.grbTickColor.Name = "grbTickColor";
            this.grbTickColor.Size = new System.Drawing.Size(200, 82);
            this.grbTickColor.TabIndex = 0;
            this.grbTickColor.TabStop = false;
            this.grbTickColor.Text = "Tick Color...";
            // 
            // lblDownColor
            // 
            this.lblDownColor.AutoSize = true;
            this.lblDownColor.Location = new System.Drawing.Point(26, 53);
            this.lblDownColor.Name = "lblDownColor";
            this.lblDownColor.Size = new System.Drawing.Size(62, 13);
            this.lblDownColor.TabIndex = 0;
            this.lblDownColor.Text = "Down Color";
            // 
            // lblColorUp
            // 
            this.lblColorUp.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorUp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorUp.ForeColor = System.Drawing.Color.Black;
            this.lblColorUp.Location = new System.Drawing.Point(119, 23);
            this.lblColorUp.Name = "lblColorUp";
            this.lblColorUp.Size = new System.Drawing.Size(63, 18);
            this.lblColorUp.TabIndex = 0;
            this.lblColorUp.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblColorDown
            // 
            this.lblColorDown.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorDown.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorDown.ForeColor = System.Drawing.Color.Black;
            this.lblColorDown.Location = new System.Drawing.Point(119, 50);
            this.lblColorDown.Name = "lblColorDown";
            this.lblColorDown.Size = new System.Drawing.Size(63, 18);
            this.lblColorDown.TabIndex = 0;
            this.lblColorDown.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblUpColor
            // 
            this.lblUpColor.AutoSize = true;
            this.lblUpColor.Location = new System.Drawing.Point(26, 26);
            this.lblUpColor.Name = "lblUpColor";
            this.lblUpColor.Size = new System.Drawing.Size(48, 13);
            this.lblUpColor.TabIndex = 0;
            this.lblUpColor.Text = "Up Color";
            // 
            // grbChartColor
            // 
            this.grbChartColor.Controls.Add(this.lblChartForeColor);
            this.grbChartColor.Controls.Add(this.lblColorFore);
            this.grbChartColor.Controls.Add(this.lblColorBack);
            this.grbChartColor.Controls.Add(this.lblChartBackColor);
            this.grbChartColor.Location = new System.Drawing.Point(13, 20);
            this.grbChartColor.Name = "grbChartColor";
            this.grbChartColor.Size = new System.Drawing.Size(200, 82);
            this.grbChartColor.TabIndex = 0;
            this.grbChartColor.TabStop = false;
            this.grbChartColor.Text = "Chart Color...";
            // 
            // lblChartForeColor
            // 
            this.lblChartForeColor.AutoSize = true;
            this.lblChartForeColor.Location = new System.Drawing.Point(17, 53);
            this.lblChartForeColor.Name = "lblChartForeColor";
            this.lblChartForeColor.Size = new System.Drawing.Size(54, 13);
            this.lblChartForeColor.TabIndex = 0;
            this.lblChartForeColor.Text = "ForeColor";
            // 
            // lblColorFore
            // 
            this.lblColorFore.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorFore.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorFore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorFore.ForeColor = System.Drawing.Color.Black;
            this.lblColorFore.Location = new System.Drawing.Point(115, 50);
            this.lblColorFore.Name = "lblColorFore";
            this.lblColorFore.Size = new System.Drawing.Size(63, 18);
            this.lblColorFore.TabIndex = 0;
            this.lblColorFore.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblColorBack
            // 
            this.lblColorBack.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.lblColorBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblColorBack.ForeColor = System.Drawing.Color.Black;
            this.lblColorBack.Location = new System.Drawing.Point(115, 23);
            this.lblColorBack.Name = "lblColorBack";
            this.lblColorBack.Size = new System.Drawing.Size(63, 18);
            this.lblColorBack.TabIndex = 0;
            this.lblColorBack.Click += new System.EventHandler(this.OnChooseColor);
            // 
            // lblChartBackColor
            // 
            this.lblChartBackColor.AutoSize = true;
            this.lblChartBackColor.Location = new System.Drawing.Point(17, 26);
            this.lblChartBackColor.Name = "lblChartBackColor";
            this.lblChartBackColor.Size = new System.Drawing.Size(54, 13);
            this.lblChartBackColor.TabIndex = 0;
            this.lblChartBackColor.Text = "BackColor";
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(388, 383);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(64, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnApply
            // 
            this.btnApply.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnApply.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.Location = new System.Drawing.Point(216, 383);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(64, 23);
            this.btnApply.TabIndex = 1;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(146, 383);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(64, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // grbOption
            // 
            this.grbOption.Controls.Add(this.chkUseLineUD);
            this.grbOption.Controls.Add(this.chkUseVolUD);
            this.grbOption.Controls.Add(this.chk3D);
            this.grbOption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grbOption.Location = new System.Drawing.Point(12, 305);
            this.grbOption.Name = "grbOption";
            this.grbOption.Size = new System.Drawing.Size(441, 68);
            this.grbOption.TabIndex = 1;
            this.grbOption.TabStop = false;
            this.grbOption.Text = "Options...";
            // 
            // chkUseLineUD
            // 
            this.chkUseLineUD.AutoSize = true;
            this.chkUseLineUD.Location = new System.Drawing.Point(294, 31);
            this.chkUseLineUD.Name = "chkUseLineUD";
            this.chkUseLineUD.Size = new System.Drawing.Size(137, 17);
            this.chkUseLineUD.TabIndex = 0;
            this.chkUseLineUD.Text = "Use Line UpDown Color";
            this.chkUseLineUD.UseVisualStyleBackColor = true;
            // 
            // chkUseVolUD
            // 
            this.chkUseVolUD.AutoSize = true;
            this.chkUseVolUD.Location = new System.Drawing.Point(125, 31);
            this.chkUseVolUD.Name = "chkUseVolUD";
            this.chkUseVolUD.Size = new System.Drawing.Size(152, 17);
            this.chkUseVolUD.TabIndex = 0;
            this.chkUseVolUD.Text = "Use Volume UpDown Color";
            this.chkUseVolUD.UseVisualStyleBackColor = true;
            // 
            // chk3D
            // 
            this.chk3D.AutoSize = true;
            this.chk3D.Location = new System.Drawing.Point(33, 31);
            this.chk3D.Name = "chk3D";
            this.chk3D.Size = new System.Drawing.Size(75, 17);
            this.chk3D.TabIndex = 0;
            this.chk3D.Text = "3D Candle";
            this.chk3D.UseVisualStyleBackColor = true;
            // 
            // btnRestore
            // 
            this.btnRestore.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRestore.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestore.Location = new System.Drawing.Point(286, 383);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(96, 23);
            this.btnRestore.TabIndex = 2;
            this.btnRestore.Text = "Restore Defaults";
            this.btnRestore.UseVisualStyleBackColor = true;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // Customize
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(465, 417);
            this.Controls.Add(this.btnRestore);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grbOption);
            this.Controls.Add(this.btnApply);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grbColors);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Customize";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customize";
            this.TopMost = true;
            this.grbColors.ResumeLayout(false);
            this.grbOutline.ResumeLayout(false);
            this.grbOutline.PerformLayout();
            this.grbBackGradient.ResumeLayout(false);
            this.grbBackGradient.PerformLayout();
            this.grbOtherColors.ResumeLayout(false);
            this.grbOtherColors.PerformLayout();
            this.grbTickColor.ResumeLayout(false);
            this.grbTickColor.PerformLayout();
            this.grbChartColor.ResumeLayout(false);
            this.grbChartColor.PerformLayout();
            this.grbOption.ResumeLayout(false);
            this.grbOption.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
