/*
 * Shows one workspace layout in a popup, picked by the key that SetText copies from a string Args.
 * On load, OnLoad builds the matching workspace control, sets the window title from a resource key
 * through Get, and docks the control inside pnlview. SetText must have run before OnLoad, since
 * key is read only there. Releasing Escape closes the popup.
 */
using Core;
using Prog.WorkSpaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Strings;

namespace Prog
{
    /// <summary>
    /// Popup that hosts one workspace layout, chosen by the key string passed as Args.
    /// </summary>
    public class FrmPopupWSpace : WSForm
    {
        private IContainer components;
        /// <summary>
        /// Panel that fills the form and holds the chosen workspace; InitializeComponent creates
        /// it, so the constructor must have run before OnLoad adds to it.
        /// </summary>
        private CPanel pnlview;
        public FrmPopupWSpace()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Layout key read once in OnLoad. It must equal a case label exactly, including letter
        /// case, or no layout is built.
        /// </summary>
        private string key;
        protected override void SetText()
        {
            // A non-string Args leaves key null, so no layout case matches.
            var message = Args as string;
            if (message == null) return;
            key = message;
        }
        protected override void OnLoad(EventArgs e)
        {
            // The base load runs before the workspace is built and docked.
            base.OnLoad(e);
            // Starts as an empty Control, so a null or unknown key still docks something, and the
            // title stays unchanged.
            var wk = new Control();
            // Each case pairs a workspace type with a title resource key. For example,
            // "MultiWatch4" builds a MultiWatch4 and sets the title to whatever Get returns for
            // MULTIWATCH4.
            switch (key)
            {
                case "Standard":
                    wk = new Standard();
                    Text = "STANDARD".Get();
                    break;
                case "Smart":
                    wk = new Smart();
                    Text = "SMART".Get();
                    break;
                case "StandardAndTrades":
                    wk = new StandardAndTrades();
                    Text = "STANDARDANDTRADES".Get();
                    break;
                // The case label and the title key need not match: LinkedChart takes its title
                // from STANDARDWITHCHARTS.
                case "LinkedChart":
                    wk = new LinkedChart();
                    Text = "STANDARDWITHCHARTS".Get();
                    break;
                case "StandardAndFO":
                    wk = new StandardAndFO();
                    Text = "STANDARDWITHFO".Get();
                    break;
                case "StandardAndNews":
                    wk = new StandardAndNews();
                    Text = "STANDARDWITHNEWS".Get();
                    break;
                case "StandardAndScanner":
                    wk = new StandardAndScanner();
                    Text = "STANDARDWITHSCAN".Get();
                    break;
                case "ScanAndChart":
                    wk = new ScanAndChart();
                    Text = "SCANANDCHART".Get();
                    break;
                case "MarketOverview":
                    wk = new MarketOverview();
                    Text = "MARKETOVERVIEW".Get();
                    break;
                case "Trader":
                    wk = new Trader();
                    Text = "TRADER".Get();
                    break;
                case "MultiWatch2":
                    wk = new MultiWatch2();
                    Text = "MULTIWATCH2".Get();
                    break;
                case "MultiWatch4":
                    wk = new MultiWatch4();
                    Text = "MULTIWATCH4".Get();
                    break;
                case "Charting":
                    wk = new WorkSpaces.Charting();
                    Text = "CHARTING".Get();
                    break;
                case "Opportunitywks":
                    wk = new Opportunitywks();
                    Text = "OPPFINWKS".Get();
                    break;
                case "FOCorner":
                    wk = new FOCorner();
                    Text = "FOCORNER".Get();
                    break;
                case "MultiCharts4":
                    wk = new MultiCharts4();
                    Text = "MULTICHARTS4".Get();
                    break;
            }
            // Fill docking makes the workspace resize with pnlview, which itself fills the form.
            wk.Dock = DockStyle.Fill;
            pnlview.Controls.Add(wk);
            Controls.Add(pnlview);
        }
        /// <summary>
        /// Accepts any args; a key with no matching case only yields an empty panel.
        /// </summary>
        public override bool Accept(object args)
        {
            return true;
        }
        /// <summary>
        /// Win32 key-up message number. Key-down is not checked, so Escape acts only when the key
        /// is released.
        /// </summary>
        const int WM_KEYUP = 0x101;
        /// <summary>
        /// Escape closes the popup on key release; the message is still passed on to the base
        /// handler.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            if (m.Msg == WM_KEYUP)
            {
                // For key messages, WParam carries the virtual-key code, which is compared with
                // Escape.
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                    Close();
            }
            return base.ProcessKeyPreview(ref m);
        }
        /// <summary>
        /// When disposing is true, the designer container is released before the base form cleans
        /// up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Designer layout: one panel filling a 284 by 262 client area. Layout is suspended while
        /// properties are set and resumed once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            pnlview = new CPanel();
            SuspendLayout();
            // 
            // pnlview
            // 
            pnlview.Dock = DockStyle.Fill;
            pnlview.Location = new Point(0, 0);
            pnlview.Name = "pnlview";
            pnlview.Size = new Size(284, 262);
            pnlview.TabIndex = 0;
            // 
            // FrmPopupWSpace
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(284, 262);
            Controls.Add(pnlview);
            Name = "FrmPopupWSpace";
            Text = "FrmPopupWSpace";
            ResumeLayout(false);
        }
    }
}
