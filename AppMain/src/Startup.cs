/*
 * Starts the desktop client: sets up WinForms, logs any unhandled exception, and holds a named
 * mutex so that a second copy only shows a message. Once a routine loaded by reflection from
 * Login.dll reports success, it registers a chart control, shows the splash screen on its own
 * thread, and loads the theme and feature data. It then restores saved user data when a flag file
 * asks for it, connects the TCP stream and runs the main form. The Splash form takes text and
 * percentages from the "SPLASH" and "SPLASHPERCENTAGE" events until StopSplash closes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Net.Configuration;
using Core.Res;
using Core;
using AppLogs;
using Prog;
using Net;
using Commands;



namespace AppMain
{
    public static class Program
    {
        /// <summary>
        /// Runs the whole start-up on the calling thread and returns only when the main form
        /// closes, when login fails, or when another instance already holds the mutex.
        /// </summary>
        public static void Startup()
        

        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Drops the culture data cached for this thread, so the current regional settings are
            // read again.
            Thread.CurrentThread.CurrentCulture.ClearCachedData();

            // Both handlers only log; the UI-thread handler keeps the application running after
            // the exception.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            Core.Res.Strings.Get("APPTITLE");




            
            bool createdNew = false;

            // The mutex is named after the application title and owned at once; createdNew is
            // false when another process already holds that name.
            System.Threading.Mutex mutex = new System.Threading.Mutex(true, Core.Res.Strings.Get("APPTITLE"), out createdNew);
            if (createdNew)
            {
                try
                {
                    // Lets the framework accept HTTP headers it would otherwise reject; a failed
                    // reflection lookup only makes the method return false, while an exception is
                    // logged and start-up goes on.
                    ToggleAllowUnsafeHeaderParsing(true);
                }
                catch (Exception ex)
                {
                    Logs.Write(ex);
                }

                bool loginStatus = false;

                try
                {
                    
                    // Loads Login.dll from the program folder and calls its public static Auth
                    // with no arguments, looking the name up case-insensitively. A missing file,
                    // type or method, or a non-bool result, ends up in the catch.
                    loginStatus = (bool)Assembly.LoadFile(Application.StartupPath + "\\Login.dll").GetType("Login.Login").GetMethod("Auth", BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Public).Invoke(null, null);
                }
                catch (Exception)
                {
                    loginStatus = false;
                }

                if (loginStatus)
                {
                    try
                    {
                        // Registers the control silently with -S; the process is not waited on, so
                        // start-up goes on while registration runs.
                        Process.Start(new ProcessStartInfo("regsvr32")
                        {
                            WorkingDirectory = Application.StartupPath,
                            Arguments = "-S StockChartX.ocx",
                            ErrorDialog = false,
                            UseShellExecute = false,
                            WindowStyle = ProcessWindowStyle.Normal
                        });
                    }
                    catch (Exception ex)
                    {
                        Logs.Write(ex, "StockChartX.ocx registration failed");
                    }

                    UpCalls.Post(0, 0);

                    // The splash runs on a background thread, so the steps below keep running
                    // while it is shown.
                    Splash.StartSplash();


                    // Every table takes the saved theme's colours when it is made.
                    Core.Table.Themes.LoadTheme(LoginManager.ThemeId);

                    SDManager.Run();

                    // After SDManager.Run, which loads the feature master that names the data
                    // server the user data is restored from. The first byte of this file is a
                    // flag: 49 is ASCII '1' and 48 is '0'. An empty file is left as it is and
                    // nothing is loaded.
                    if (File.Exists(LoginManager.UserPathOnly + "\\udd.dat"))
                    {
                        // Only the first byte is read; it is checked for 49 below.
                        byte[] ddfl = File.ReadAllBytes(LoginManager.UserPathOnly + "\\udd.dat");

                        if (ddfl.Length > 0)
                        {
                            if (ddfl[0] == 49)
                            {
                                UserData.Get();

                                // The saved user info names no data server; the feature master's stays.
                                string dataServer = LoginManager.DataServerIP;
                                LoginManager.LoadAllUserInfo();
                                LoginManager.DataServerIP = dataServer;

                                LoginManager.LoadProxy();

                                // LoadAppData names the user folder after the entitlement, which the
                                // sign-in's reply and SDManager.Run set after the folder was named.
                                // It reads the folder's own number here, so the session stays in the
                                // folder the data was restored into, the one every start reads.
                                int entitlement = LoginManager.Entitlement;
                                // With UserPathOnly "base" and UserPath "base\7", Substring(5)
                                // skips the four characters and the separator and gives "7". A
                                // last folder that is not a number makes int.Parse throw.
                                LoginManager.Entitlement = int.Parse(LoginManager.UserPath.Substring(LoginManager.UserPathOnly.Length + 1));
                                LoginManager.LoadAppData();
                                LoginManager.Entitlement = entitlement;
                            }

                            // Written whether or not the flag was '1', so a restore happens once
                            // for each time the flag is set.
                            File.WriteAllBytes(LoginManager.UserPathOnly + "\\udd.dat", new byte[] { 48 });
                        }
                    }



                    Thread.Sleep(2000);
                    UIThreadSync.Init();
                                        
                    Form MainFrm = MainProg.MainFrame;

                    
                    Commands.Commands.Init();

                    NetStatus.Init();

                    try
                    {
                        // The first address becomes the current public IP. An empty list throws
                        // here, and the finally below still releases the mutex.
                        string[] IPs = LoginManager.CFSIPs;

                        LoginManager.CurrentPubIP = IPs[0];

                        // Both handlers get the full address list; the setting picks TLS or plain
                        // TCP.
                        if (LoginManager.IsTCPStreamonSSL)
                            TlsTcpHandler.Instance.Start(IPs);
                        else
                            TcpHandler.Instance.Start(IPs);



                        Logs.ReadFeatureCount();
                        MainProg.Dproc();

                        // Creates the main form's handle before the splash closes and the risk
                        // dialog is shown.
                        MainFrm.CreateControl();

                        Splash.StopSplash();

                        RiskDisclosure rs = new RiskDisclosure();
                        rs.BringToFront();
                        // Modal; the main form runs only after this dialog closes, whatever result
                        // it returns.
                        rs.ShowDialog();


                        Application.Run(MainFrm);
                    }
                    finally
                    {
                        // A mutex can be released only by the thread that owns it, which is this
                        // one, since it was created here with initial ownership.
                        mutex.ReleaseMutex();
                        Application.ExitThread();
                    }
                 }
             }
            else
            {
                // Reached when the mutex was not newly created, so this process never owns it.
                MessageBox.Show("Another instance of this application is already running.");
            }
        }


        /// <summary>
        /// Walks the framework's internal SettingsSectionInternal type and sets its private
        /// useUnsafeHeaderParsing field on the static Section instance. Returns true only when
        /// every lookup succeeds and the field is set, and false as soon as any step yields null.
        /// </summary>
        static bool ToggleAllowUnsafeHeaderParsing(bool enable)
        {
            //Get the assembly that contains the internal class
            Assembly assembly = Assembly.GetAssembly(typeof(SettingsSection));
            if (assembly != null)
            {
                //Use the assembly in order to get the internal type for the internal class
                Type settingsSectionType = assembly.GetType("System.Net.Configuration.SettingsSectionInternal");
                if (settingsSectionType != null)
                {
                    //Use the internal static property to get an instance of the internal settings class.
                    //If the static instance isn't created already the property will create it for us.
                    object anInstance = settingsSectionType.InvokeMember("Section", BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });

                    if (anInstance != null)
                    {
                        //Locate the private bool field that tells the framework is unsafe header parsing should be allowed or not
                        FieldInfo aUseUnsafeHeaderParsing = settingsSectionType.GetField("useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
                        if (aUseUnsafeHeaderParsing != null)
                        {
                            aUseUnsafeHeaderParsing.SetValue(anInstance, enable);
                            return true;
                        }
                    }
                }
            }
            return false;
        }



        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject is not always an Exception, and then null is passed to the log.
            Logs.Write(e.ExceptionObject as Exception);
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            Logs.Write(e.Exception);
        }
    }

    /// <summary>
    /// Provides the form object that displays the Splash screen.
    /// </summary>
    public class Splash : Form
    {
        /// <summary>
        /// Set by StartSplash; the splash form's message loop runs on this thread.
        /// </summary>
        static Thread spThread;
        /// <summary>
        /// Assigned on the splash thread inside ShowSplash, so it stays null for a short time after
        /// StartSplash returns. Events that arrive before then are dropped.
        /// </summary>
        static Splash instance;
        /// <summary>
        /// Specify the minimum value for the progress bar control.
        /// </summary>
        private readonly int ProgressMinimum;
        /// <summary>
        /// Specify maximum value of the progress bar control.
        /// </summary>
        private readonly int ProgressMaximum = 100;
        /// <summary>
        /// The current value of the progress bar.
        /// </summary>
        private readonly int ProgressValue;

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tblControls;
        private PictureBox picInitImage;
        private Label lblMDSS;
        private Label lblMsg;
        private ProgressBar prgSplash;
        private Label lblInfo;
        private Label lblCopyright;
        private Label lblStatus;


        /// <summary>
        /// Initializes a new instance of the <see cref="Splash"/> class.
        /// </summary>
        public Splash()
        {
            InitializeComponent();
            this.Icon = Core.Res.Images.AppIcon;
            this.lblMDSS.Text = Core.Res.Strings.Get("ALTERBROKERNAME");
            this.picInitImage.Image = Core.Res.Images.Get("LOGIN");
            this.lblInfo.Text = Core.Res.Strings.Get("BROKERMSG");
            this.lblCopyright.Text = Core.Res.Strings.Get("BROKERCOPYRIGHTS1") + "\r\n" + Core.Res.Strings.Get("BROKERCOPYRIGHTS2");
            // These subscriptions are removed again in StopSplash.
            EventManager.Add("SPLASH", SplashMsg);
            EventManager.Add("SPLASHPERCENTAGE", SplashPercentage);
        }

        private static void SplashMsg(object m)
        {
            if (m == null || instance == null)
                return;

           

            // The label changes only through Invoke when the call comes from another thread; the
            // update then runs on the splash thread.
            if (instance.InvokeRequired)
                instance.Invoke(new MethodInvoker(delegate() { instance.lblMsg.Text = m.ToString(); }));
        }

        private static void SplashPercentage(object m)
        {
            if (m == null || instance == null) return;
            

            if (instance.InvokeRequired)
                instance.Invoke(new MethodInvoker(delegate()
                {
                    instance.lblStatus.Text = m.ToString() + "%";
                    // The unboxing needs a boxed int, and ProgressBar throws for values outside
                    // its default 0 to 100 range.
                    instance.prgSplash.Value = (int)m;
                }));
        }

        private void PaintFlash(int percent)
        {
            // Draws straight onto the bar's surface with a new Font on each call, so the text is
            // lost at the bar's next repaint.
            prgSplash.CreateGraphics().DrawString(percent.ToString() + "%", new Font("Arial", (float)10, FontStyle.Regular), Brushes.Black, new PointF(prgSplash.Width / 2 - 10, prgSplash.Height / 2 - 7));
        }

        /// <summary>
        /// Starts the splash screen.
        /// </summary>
        public static void StartSplash()
        {
            spThread = new Thread(ShowSplash);
            spThread.IsBackground=true;
            spThread.Start();
        }

        /// <summary>
        /// Shows the splash in a seperate thread.
        /// </summary>
        private static void ShowSplash()
        {//Start the splash screen using this method in a new thread
            instance = new Splash();
            // ShowDialog runs a modal message loop on this thread until DialogResult is set.
            instance.ShowDialog();
        }

        public static DialogResult StopSplash()
        {
            EventManager.Remove("SPLASH", SplashMsg);
            EventManager.Remove("SPLASHPERCENTAGE", SplashPercentage);

            // Setting DialogResult on a modal form closes it and lets ShowDialog return on the
            // splash thread.
            instance.DialogResult = DialogResult.OK;

            return DialogResult.OK;
        }

        private void PrgSplash_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(prgSplash.BackColor);

            // Percent completed
            float percent = ((float)(ProgressValue - ProgressMinimum)) /
               ((float)(ProgressMaximum - ProgressMinimum));

            // Width of bar
            int Wid = (int)(percent * prgSplash.ClientSize.Width);
            e.Graphics.FillRectangle(Brushes.LightGreen, 0, 0, Wid,
               prgSplash.ClientSize.Height);

            // Percentage string
            e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            using (StringFormat fmt = new StringFormat())
            {
                fmt.Alignment = StringAlignment.Center;
                fmt.LineAlignment = StringAlignment.Center;

                // Display string
                int intPercent = (int)(percent * 100);
                // The text is centred in the bar's client area, on top of the filled part.
                e.Graphics.DrawString(intPercent.ToString() + "%", Font,
                   Brushes.Black, prgSplash.ClientRectangle, fmt);
            }
        }

        /// <summary>
        /// Disposes the designer's component container as well as the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Three columns and five rows: the image spans all five rows in column 0, and the progress
        /// bar and the status label share row 3.
        /// </summary>
        private void InitializeComponent()
        {
            this.tblControls = new System.Windows.Forms.TableLayoutPanel();
            this.lblInfo = new System.Windows.Forms.Label();
            this.prgSplash = new System.Windows.Forms.ProgressBar();
            this.lblMDSS = new System.Windows.Forms.Label();
            this.picInitImage = new System.Windows.Forms.PictureBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.tblControls.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInitImage)).BeginInit();
            this.SuspendLayout();
            // 
            // tblControls
            // 
            this.tblControls.BackColor = System.Drawing.Color.White;
            this.tblControls.ColumnCount = 3;
            this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.15232F));
            this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.84768F));
            this.tblControls.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tblControls.Controls.Add(this.lblInfo, 1, 1);
            this.tblControls.Controls.Add(this.prgSplash, 1, 3);
            this.tblControls.Controls.Add(this.lblMDSS, 1, 0);
            this.tblControls.Controls.Add(this.picInitImage, 0, 0);
            this.tblControls.Controls.Add(this.lblMsg, 1, 2);
            this.tblControls.Controls.Add(this.lblCopyright, 1, 4);
            this.tblControls.Controls.Add(this.lblStatus, 2, 3);
            this.tblControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblControls.Location = new System.Drawing.Point(5, 5);
            this.tblControls.Name = "tblControls";
            this.tblControls.RowCount = 5;
            this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 26.66667F));
            this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 73.33333F));
            this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 69F));
            this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tblControls.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tblControls.Size = new System.Drawing.Size(511, 281);
            this.tblControls.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.BackColor = System.Drawing.Color.Transparent;
            this.tblControls.SetColumnSpan(this.lblInfo, 2);
            this.lblInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInfo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfo.ForeColor = System.Drawing.Color.Black;
            this.lblInfo.Location = new System.Drawing.Point(164, 39);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(344, 108);
            this.lblInfo.TabIndex = 11;
            this.lblInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // prgSplash
            // 
            this.prgSplash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.prgSplash.Location = new System.Drawing.Point(164, 219);
            this.prgSplash.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.prgSplash.MarqueeAnimationSpeed = 50;
            this.prgSplash.Name = "prgSplash";
            this.prgSplash.Size = new System.Drawing.Size(308, 18);
            this.prgSplash.TabIndex = 10;
            // 
            // lblMDSS
            // 
            this.lblMDSS.BackColor = System.Drawing.Color.Transparent;
            this.tblControls.SetColumnSpan(this.lblMDSS, 2);
            this.lblMDSS.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMDSS.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Bold);
            this.lblMDSS.ForeColor = System.Drawing.Color.Black;
            this.lblMDSS.Location = new System.Drawing.Point(164, 0);
            this.lblMDSS.Name = "lblMDSS";
            this.lblMDSS.Size = new System.Drawing.Size(344, 39);
            this.lblMDSS.TabIndex = 4;
            this.lblMDSS.Text = "Broker Market";
            this.lblMDSS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picInitImage
            // 
            this.picInitImage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picInitImage.Location = new System.Drawing.Point(0, 3);
            this.picInitImage.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.picInitImage.Name = "picInitImage";
            this.tblControls.SetRowSpan(this.picInitImage, 5);
            this.picInitImage.Size = new System.Drawing.Size(161, 275);
            this.picInitImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picInitImage.TabIndex = 0;
            this.picInitImage.TabStop = false;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.BackColor = System.Drawing.Color.Transparent;
            this.tblControls.SetColumnSpan(this.lblMsg, 2);
            this.lblMsg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblMsg.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMsg.ForeColor = System.Drawing.Color.DarkCyan;
            this.lblMsg.Location = new System.Drawing.Point(164, 147);
            this.lblMsg.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(344, 64);
            this.lblMsg.TabIndex = 6;
            this.lblMsg.Text = "Please wait...";
            this.lblMsg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblCopyright
            // 
            this.lblCopyright.AutoSize = true;
            this.tblControls.SetColumnSpan(this.lblCopyright, 2);
            this.lblCopyright.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblCopyright.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyright.Location = new System.Drawing.Point(164, 240);
            this.lblCopyright.Margin = new System.Windows.Forms.Padding(3, 0, 3, 8);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(344, 33);
            this.lblCopyright.TabIndex = 14;
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblStatus.AutoSize = true;
            this.lblStatus.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStatus.Location = new System.Drawing.Point(472, 220);
            this.lblStatus.Margin = new System.Windows.Forms.Padding(0);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(25, 15);
            this.lblStatus.TabIndex = 15;
            this.lblStatus.Text = "0%";
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Splash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(521, 291);
            this.Controls.Add(this.tblControls);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splash";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Loading....";
            this.tblControls.ResumeLayout(false);
            this.tblControls.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInitImage)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
