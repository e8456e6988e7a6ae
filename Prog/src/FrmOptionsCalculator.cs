/*
 * Shows an options calculator for an optional symbol token and remembers the window's placement
 * between sessions. SetText takes the token from Args. OnLoad builds the caption, puts the search
 * panel in row 0, creates the calculator control and restores the saved bounds. OnShown then fills
 * the search panel, either from the token's contract details gathered by SetSerarchPanelVal or
 * with defaults, and only after that places the calculator in row 1. Window location, size and the
 * maximized/minimized flags are written to Settings.Default both on FormClosing and when the
 * handle is destroyed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Prog.Properties;
using Strings;
using Symbols;

namespace Prog
{
    public class FrmOptionsCalculator : Core.WSForm
    {
        /// <summary>
        /// Win32 message ID for a key being released, checked in ProcessKeyPreview.
        /// </summary>
        private const int WM_KEYUP = 0x0101;
        private OptionsCalculator oc;
        private Controls.SearchPanelUC searchpanel;
        /// <summary>
        /// Symbol token taken from Args. Zero means the calculator opens with no symbol and the
        /// search panel shows its default values.
        /// </summary>
        private int token;
        private readonly OptionsCalculator _optionCalculator;
        private IContainer components;
        private Core.CTableLayoutPanel tblPanel;
        /// <summary>
        /// Contract details handed to the search panel. They stay empty unless SetSerarchPanelVal
        /// finds that the token's series is "XX".
        /// </summary>
        private String xch = "";
        private String seg = "";
        private String name = "";
        private String inst = "";
        private String expiry = "";
        private String optype = "";
        private String strike = "";

        public FrmOptionsCalculator()
        {
            InitializeComponent();
        }

        private void FrmOptionsCalculator_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the form is maximized or minimized, Location and Size describe that state, so
            // RestoreBounds is stored instead; this lets the form reopen at its normal-state
            // bounds with only the matching flag set.
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.OptionCalWinLocation = RestoreBounds.Location;
                Settings.Default.OptionCalWinSize = RestoreBounds.Size;
                Settings.Default.OptionCalMaximised = true;
                Settings.Default.OptionCalMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.OptionCalWinLocation = Location;
                Settings.Default.OptionCalWinSize = Size;
                Settings.Default.OptionCalMaximised = false;
                Settings.Default.OptionCalMinimised = false;
            }
            else
            {
                Settings.Default.OptionCalWinLocation = RestoreBounds.Location;
                Settings.Default.OptionCalWinSize = RestoreBounds.Size;
                Settings.Default.OptionCalMaximised = false;
                Settings.Default.OptionCalMinimised = true;
            }
            // Persists the values so OnLoad reads them the next time the form opens.
            Settings.Default.Save();
        }

        protected override void SetText()
        {
            // A non-null Args must be a boxed int, or the cast throws.
            if(Args != null)
                token = (int)Args;
        }

        protected override bool ProcessKeyPreview(ref Message m)
        {

            // Only the release of the Escape key closes the form. Every message, including that
            // one, still passes to the base handler.
            if (m.Msg == WM_KEYUP) // WM_KEYUP
            {
                if (m.WParam.ToInt32() == (int)Keys.Escape)
                {
                    Close();
                }
            }

            return base.ProcessKeyPreview(ref m);
        }

        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Performs the same save as FormClosing, run again when the handle is destroyed;
            // whichever runs last sets the stored values.
            if (WindowState == FormWindowState.Maximized)
            {
                Settings.Default.OptionCalWinLocation = RestoreBounds.Location;
                Settings.Default.OptionCalWinSize = RestoreBounds.Size;
                Settings.Default.OptionCalMaximised = true;
                Settings.Default.OptionCalMinimised = false;
            }
            else if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.OptionCalWinLocation = Location;
                Settings.Default.OptionCalWinSize = Size;
                Settings.Default.OptionCalMaximised = false;
                Settings.Default.OptionCalMinimised = false;
            }
            else
            {
                Settings.Default.OptionCalWinLocation = RestoreBounds.Location;
                Settings.Default.OptionCalWinSize = RestoreBounds.Size;
                Settings.Default.OptionCalMaximised = false;
                Settings.Default.OptionCalMinimised = true;
            }
            Settings.Default.Save();
            base.OnHandleDestroyed(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            if (token != 0)
            {
                // UnderLyingToken returns text that int.Parse must read as a number, or OnLoad
                // throws. The caption is the OPTIONSCALC text, then " - ", the market name, "."
                // and the underlying's ticker.
                int underlyingid = int.Parse(Symbols.Symbols.UnderLyingToken(token));
                Text = Strings.Strings.Get("OPTIONSCALC") + " - " + Symbols.Symbols.MarketName(token) + "." + Symbols.Symbols.Ticker(underlyingid);
            }
            else
                Text = Strings.Strings.Get("OPTIONSCALC");
            // The search panel goes in row 0, the fixed 32-pixel row. The calculator is only
            // created here and is added to row 1 in OnShown.
            searchpanel = new Controls.SearchPanelUC(false, "optioncalculator");
            tblPanel.Controls.Add(searchpanel, 0, 0);

            oc = new OptionsCalculator(token, true) { Dock = DockStyle.Fill};
            // If both flags are set, maximized wins over minimized. In every branch the saved
            // bounds are applied after the window state.
            if (Settings.Default.OptionCalMaximised)
            {
                WindowState = FormWindowState.Maximized;
                Location = Settings.Default.OptionCalWinLocation;
                Size = Settings.Default.OptionCalWinSize;
            }
            else if (Settings.Default.OptionCalMinimised)
            {
                WindowState = FormWindowState.Minimized;
                Location = Settings.Default.OptionCalWinLocation;
                Size = Settings.Default.OptionCalWinSize;
            }
            else
            {
                Location = Settings.Default.OptionCalWinLocation;
                Size = Settings.Default.OptionCalWinSize;
            }

            // If the saved location lies on no attached screen, the check on the last screen calls
            // Reset, which returns the settings to their defaults, and the default bounds are
            // applied instead. A match on any screen breaks out of the loop early.
            Screen[] sc;
            sc = Screen.AllScreens;
            for (int i = 0; i < sc.Length; i++)
            {
                if (sc[i].Bounds.Contains(Settings.Default.OptionCalWinLocation)) break;
                if (i == sc.Length - 1)
                {
                    Settings.Default.Reset();
                    Location = Settings.Default.OptionCalWinLocation;
                    Size = Settings.Default.OptionCalWinSize;
                }
            }

        }

        private void SetSerarchPanelVal()
        {
            // Example: an EQT token whose series is "XX" yields seg "DERIVATIVES". CUR and COM map
            // to their own segments, and any other class falls back to DERIVATIVES.
            if (Symbols.Symbols.Series(token) == "XX")
            {
                switch (Symbols.Symbols.AssetClass(token))
                {
                    case "EQT": seg = "DERIVATIVES"; break;
                    case "CUR": seg = "CURRENCIES"; break;
                    case "COM": seg = "COMMODITIES"; break;
                    default: seg = "DERIVATIVES"; break;
                }

                int type = Symbols.Symbols.InstrumentType(token);
                inst = Symbols.Symbols.insname(type);
                xch = Symbols.Symbols.MarketName(token);
                name = Symbols.Symbols.Ticker(token);
                expiry = Symbols.Symbols.ExpDate(token);
                // Option type and strike are filled only when OPType is not "XX". Otherwise they
                // keep their previous values, which are empty on first use.
                if (Symbols.Symbols.OPType(token) != "XX")
                {
                    optype = Symbols.Symbols.OPType(token);
                    strike = Symbols.Symbols.StrikePrice(token);
                }
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            SetSerarchPanelVal();
            // With a zero token the panel is set to its defaults, whatever SetSerarchPanelVal left
            // in the fields.
            if (token != 0)
            {
                searchpanel.SetOptCalFromRightClick(xch, seg, name, inst, expiry, optype, strike);
            }
            else
            {
                searchpanel.SetDefaultOptCal();
            }
            // The calculator is added only after the panel has been populated, and it takes the
            // proportional second row.
            tblPanel.Controls.Add(oc, 0, 1);

        }

        public override bool Accept(object args)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            tblPanel = new Core.CTableLayoutPanel(components);
            SuspendLayout();
            tblPanel.BackColor = Color.FromArgb(243, 243, 245);
            tblPanel.ColumnCount = 1;
            tblPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblPanel.Dock = DockStyle.Fill;
            tblPanel.Location = new Point(0, 0);
            tblPanel.Margin = new Padding(0);
            tblPanel.Name = "tblPanel";
            tblPanel.RowCount = 2;
            tblPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 32F));
            tblPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblPanel.Size = new Size(676, 272);
            tblPanel.TabIndex = 1;
            AutoScaleDimensions = new SizeF(6F, 14F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(676, 272);
            Controls.Add(tblPanel);
            Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmOptionsCalculator";
            Text = "Options Calculator";
            FormClosing += FrmOptionsCalculator_FormClosing;
            ResumeLayout(false);
        }
    }
}
