using System.Drawing;
using System.Windows.Forms;
using Core.Table;

namespace Core
{
    /// <summary>
    /// The main window and its panels: the work panel in the middle (where a workspace is shown),
    /// the control panel and the ticker above it, the favourites panel and the side tool bar on
    /// the left, the navigation panel (the navigation bar's strip) and the status bar below. The
    /// parts put their controls into these panels; the Is... flags say which of them the user
    /// shows, and PanelDisplay applies them.
    /// </summary>
    public sealed class AppFrame : Form
    {
        private static AppFrame _appForm;
        private static bool _isMdi;
        private static string _titleText = "";

        public static bool IsCtrlPnl = true;
        public static bool IsCtrlPnlFUT = true;
        public static bool IsCtrlPnlRRSearchPanel;
        public static bool IsNavPnl = true;
        public static bool IsTicPnl = true;
        public static bool IsStatPnl = true;
        public static bool IsLeftSideToolbar = true;

        private readonly Panel _workPanel;
        private readonly Panel _controlPanel;
        private readonly Panel _tickerPanel;
        private readonly Panel _navigationPanel;
        private readonly Panel _favouritesPanel;
        private readonly ToolStripPanel _toolStripPanelDockLeft;
        private readonly StatusStrip _statusBar;

        private AppFrame()
        {
            Text = Res.Strings.Get("APPTITLE");
            IsMdiContainer = _isMdi;
            WindowState = FormWindowState.Maximized;
            // Wide enough for the navigation bar's 1184-px strip where no window manager
            // maximizes the window (Xvfb under Mono).
            Size = new Size(1200, 720);
            SuspendLayout();
            _workPanel = new CPanel { Name = "WorkPanel", Dock = DockStyle.Fill };
            _navigationPanel = new CPanel { Name = "NavigationPanel", Dock = DockStyle.Bottom, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            _favouritesPanel = new CPanel { Name = "FavouritesPanel", Dock = DockStyle.Left, Width = 230 };
            _toolStripPanelDockLeft = new CToolStripPanel { Name = "ToolStripPanelDockLeft", Dock = DockStyle.Left, Orientation = Orientation.Vertical };
            _tickerPanel = new CPanel { Name = "TickerPanel", Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            _controlPanel = new CPanel { Name = "ControlPanel", Dock = DockStyle.Top, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink };
            _statusBar = new StatusStrip { Name = "StatusBar", AutoSize = false, Height = 22 };
            // Docking goes from the last control added to the first: the status bar, the top
            // panels, the navigation panel across the window and the left panels take their edges,
            // and the work panel fills the rest.
            Controls.Add(_workPanel);
            Controls.Add(_favouritesPanel);
            Controls.Add(_toolStripPanelDockLeft);
            Controls.Add(_navigationPanel);
            Controls.Add(_tickerPanel);
            Controls.Add(_controlPanel);
            Controls.Add(_statusBar);
            ResumeLayout(false);
            ThemeChanged(null);
            EventManager.Add("ThemeChanged", ThemeChanged);
        }

        /// <summary>
        /// The navigation bar is transparent and colours its labels white in the dark theme: there
        /// its panel takes the background the tables take; the light themes keep the window's.
        /// </summary>
        private void ThemeChanged(object obj)
        {
            _navigationPanel.BackColor = LoginManager.ThemeId == 0 ? Themes.Color1 : Color.Empty;
        }

        /// <summary>
        /// The main window, made on first use.
        /// </summary>
        public static Form AppForm
        {
            get { return _appForm ?? (_appForm = new AppFrame()); }
        }

        /// <summary>
        /// Whether workspace windows open inside the main window as MDI children.
        /// </summary>
        public static bool IsMDI
        {
            get { return _isMdi; }
            set
            {
                _isMdi = value;
                if (_appForm != null) _appForm.IsMdiContainer = value;
            }
        }

        public static Panel WorkPanel { get { return Frame._workPanel; } }
        public static Panel ControlPanel { get { return Frame._controlPanel; } }
        public static Panel TickerPanel { get { return Frame._tickerPanel; } }
        public static Panel NavigationPanel { get { return Frame._navigationPanel; } }
        public static Panel FavouritesPanel { get { return Frame._favouritesPanel; } }
        public static ToolStripPanel ToolStripPanelDockLeft { get { return Frame._toolStripPanelDockLeft; } }
        public static StatusStrip StatusBar { get { return Frame._statusBar; } }

        /// <summary>
        /// The key of the workspace shown (HOMEPAGE, a custom workspace's name ...); the window's
        /// caption names it after the application title.
        /// </summary>
        public static string TitleText
        {
            get { return _titleText; }
            set
            {
                _titleText = value ?? "";
                string name = Strings.Strings.Get(_titleText);
                Frame.Text = Res.Strings.Get("APPTITLE") + (_titleText.Length == 0 ? "" : " - " + (string.IsNullOrEmpty(name) ? _titleText : name));
            }
        }

        private static AppFrame Frame
        {
            get { return (AppFrame)AppForm; }
        }

        /// <summary>
        /// Shows each panel whose flag is set and hides the others; the control panel shows while
        /// any of its three parts (index futures, indices, search) is on.
        /// </summary>
        public static void PanelDisplay()
        {
            var f = Frame;
            f.SuspendLayout();
            f._controlPanel.Visible = IsCtrlPnlFUT || IsCtrlPnl || IsCtrlPnlRRSearchPanel;
            f._tickerPanel.Visible = IsTicPnl;
            f._navigationPanel.Visible = IsNavPnl;
            f._toolStripPanelDockLeft.Visible = IsLeftSideToolbar;
            f._statusBar.Visible = IsStatPnl;
            f.ResumeLayout(true);
        }
    }
}
