/*
 * Hosts the patient monitor control in a window, runs its startup and reconnection lifecycle, and
 * turns custom window messages into monitor actions. The constructor builds the translator, the
 * monitor control and the input dialog view model, and registers callbacks with StartupLib. Load
 * then runs startup in a retry loop, and AfterStartup fires those callbacks before starting
 * periodic parameter updates and connection checks. After a lost connection, the saved and current
 * simulation IDs decide whether to resume, reset or exit. Window bounds, state and the full-screen
 * flag are saved to user settings and restored, with a separate set of settings used when the EFM
 * mode is "EFM".
 */
using ZalrevelUtil;
using ZalrevelUtil.BeSimLauncher;
using SapsCommonResources;
using System;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Windows;
using System.Windows.Forms;
using ZalrevelUserControlsWPF.AED;
using ZalrevelUserControlsWPF.InputDialog;
using Zalrevel.Startup;
using ZalrevelUserControlsPublic.Startup;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Lleap.Common.Abstractions;
using Lleap.Ui.Base.Bases.Forms;
using Application = System.Windows.Forms.Application;
using Point = System.Drawing.Point;

namespace PatientMonitorApplication
{
    public partial class PatientMonitorApplicationForm : LleapBaseForm
    {
        #region Variables
        /// <summary>
        /// The monitor user control placed inside monitorPanel. Most window messages, parameter
        /// setup and connection events are passed on to it.
        /// </summary>
        private PMControl pmControl;

        /// <summary>
        /// View model that is sent the window's position and size on every move. Its own
        /// SetupParameters is registered as a parameter initialiser next to this form's.
        /// </summary>
        private InputDialog_VM inputDialog;

        /// <summary>
        /// Simulation ID recorded by ConnectionLost and compared in ConnectionRestored with the
        /// current ID. A zero here means there is no session to resume.
        /// </summary>
        int lastSessionID;

        /// <summary>
        /// Message numbers that WndProc acts on. Any other number goes to the base handler.
        /// </summary>
        public const int WM_TaskbarRClick = 787;
        public const int WM_USER = 1024;
        public const int WM_MYHELP = 1541;
        public const int WM_FULLSCREEN = 1542;
        public const int WM_SHOWLABSDIALOG = 1543;
        public const int WM_MINIMIZE = 1544;
        public const int WM_MYABOUT = 1545;
        public const int WM_MOVESCREEN = 1552;
        public const int WM_SHOWDEFIBWINDOW = 1553;
        public const int WM_HIDEDEFIBWINDOW = 1554;
        public const int WM_SHOWAEDWINDOW = 1555;
        public const int WM_HIDEAEDWINDOW = 1556;
        public const int WM_SHOWVOLUMES = 1557;
        public const int WM_EFMMODE = 1558;
        #endregion

        /// <summary>
        /// The order matters: folders, locale, splash screen and translator are set up before
        /// InitializeComponent, and PMControl is created after it, so that monitorPanel exists to
        /// hold it.
        /// </summary>
        public PatientMonitorApplicationForm(LleapEventHubHandlerService lleapEventHubHandlerService) : base(lleapEventHubHandlerService)
        {
            _ = ZalrevelUtil.FolderManager.Init("Client_PM");
            Translator.QueryAboutChangingSystemLocale(Translator.SpecificLocale, this);
            SplashScreen splashForm = new SplashScreen("Resources/splash_pm.png");
            splashForm.Show(true);

            ZalrevelTranslator translator = new ZalrevelTranslator();
            translator.addResourceManager(new ResourceManager("PatientMonitorApplication.Properties.Resources", Assembly.GetExecutingAssembly()));
            NetParamLibCS.CultureConverter.ActiveTranslator = translator;
            Util.MainForm = this;

            // Enable Pupil Monitor
            ConfigurationManager.AppSettings["enablePupilMonitor"] = "true";

            InitializeComponent();

            this.Name = SapsCommonResources.AssemblyInfo.GetAssemblyInfo(AssemblyInfoEnum.Title);
            pmControl = new PMControl(this);
            // Both the "Select" and "EFM" mode values replace the window title with the control's
            // efmMode text. Any other value keeps the title set from resources.
            if (SessionManager.get().PatientMonitorEFMMode == "Select" || SessionManager.get().PatientMonitorEFMMode == "EFM")
            {
                this.Text = pmControl.Resources.GetString("efmMode");
            }

            monitorPanel.Controls.Add(pmControl);

            // Lleap support
            if (System.Windows.Application.Current == null)
            {
                // ReSharper disable once ObjectCreationAsStatement
                new System.Windows.Application();
                // A WPF Application is created only when none exists yet. Explicit shutdown mode
                // means closing WPF windows never shuts the WPF application down on its own.
                System.Windows.Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            }

            // DataBinding	
            inputDialog = new InputDialog_VM(null);

            // These calls only store the callbacks. They run later, when AfterStartup calls
            // ConnectionEstablishedInvoke and ParameterInitialiseInvoke.
            Zalrevel.Startup.StartupLib.AddConnectionEstablished(ConnectionObtained);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(SetupParameters);
            Zalrevel.Startup.StartupLib.AddParameterInitialiser(inputDialog.SetupParameters);

            // Runs on moves only, so a resize that leaves the top-left corner in place does not
            // update the dialog's stored size.
            this.LocationChanged += delegate (object a, EventArgs b)
            {
                inputDialog.PM_Pos.X = Left;
                inputDialog.PM_Pos.Y = Top;
                inputDialog.PM_Size.Width = Width;
                inputDialog.PM_Size.Height = Height;

            };

            Icon = PatientMonitorApplication.Properties.Resources.PM;

            //Addded to initiate Wlan indicator
            WLan.configureWLAN();

            GenericEventRegister(menuStrip1, [contextMenuStrip1]);
        }



        #region GUI Generated code

        /// <summary>
        /// Close raises FormClosing, so the cleanup in Exit runs through that handler.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs the shutdown steps: it saves the window state (a failure there is ignored so
        /// shutdown still goes on), prepares the control and ends the network client. When exit is
        /// true, the FormClosing handler is removed first. Otherwise the form closing caused by
        /// Application.Exit would call Exit again and repeat the cleanup.
        /// </summary>
        private void Exit(bool exit)
        {
            try
            {
                saveWindowState();
            }
            catch (System.Exception)
            { // Do nothing
            }
            pmControl.PrepareToClose();
            NetClientLib.NetClientManager.sGet().terminateClient();
            if (exit)
            {
                this.FormClosing -= new FormClosingEventHandler(PatientMonitorApplicationMainForm_FormClosing);
                Application.Exit();
                Application.ExitThread();
            }
        }

        /// <summary>
        /// A close that comes from Application.Exit passes false, so cleanup runs but the
        /// application is not told to exit again. A user close passes true.
        /// </summary>
        private void PatientMonitorApplicationMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.Exit(e.CloseReason != CloseReason.ApplicationExitCall);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Builds a file URL for the legal information page in the Licenses folder next to the
            // executable.
            string file = "file://" + Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), @"Licenses\LegalInfo.html");
            // The 'as string' cast gives null when the stored value is not a string, and the empty
            // default is used when the value is missing.
            var branch = Lleap.Common.Abstractions.RegistryAccessor.GetValue(
                "HKEY_LOCAL_MACHINE\\Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Laerdal Patient Monitor Application",
                "Branch", "") as string;
            AboutView.ShowWindow(ZalrevelUserControlsPublic.Tools.Tools.ProgramName, file, "", branch);
        }
        #endregion

        /// <summary>
        /// Checks the license, then repeats startup until it succeeds or Startup returns false. A
        /// false result exits the application and leaves the loop. An exception shows a warning and
        /// tries again without limit, because continue skips clearing the flag. For example, two
        /// failed attempts followed by a success show the warning twice.
        /// </summary>
        private void PatientMonitorApplicationMainForm_Load(object sender, EventArgs e)
        {
            LicenseLib.CheckAndSetSessionLicense();

            bool connectionEstablishFailed = true;

            while (connectionEstablishFailed) // Retry in case of exception
            {
                try
                {
                    // The after-startup delegate is set again on each attempt, before Startup
                    // runs.
                    StartupLib.SetAfterStartupDelegate(new StartApplicationDelegate(AfterStartup));
                    if (!StartupLib.Startup(false, false))
                    {
                        Exit(true);

                        break;
                    }
                    pmControl.SetEFMMode();
                }
                catch (Exception)
                { // Prompt for retry
                    System.Windows.Forms.MessageBox.Show(Translator.gettextTranslate("Failed connecting to Manikin, please try again."), "Connection failed 2", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    continue;
                }
                connectionEstablishFailed = false;
            }
        }

        //This function should always return false if the patient monitor (either batch or not) should crash
        private bool AfterStartup()
        {
            // Order: the registered connection and parameter callbacks run first, then the receive
            // filter is set, then the reconnect handlers are registered. The periodic update and
            // the connection check start last. Any exception is logged and makes the method return
            // false.
            try
            {
                StartupLib.ConnectionEstablishedInvoke();
                StartupLib.ParameterInitialiseInvoke();

                PerformCommonInitialization();

                // Subscribe to waveform at server
                NetDataLib.ClientFacade.sGet().SetReceiveContentFilter(195u);

                // The reconnect handlers are registered before the connection check starts, so a
                // loss found by the check already has handlers to call.
                StartupLib.SetReconnectDelegates(new Func<bool>(this.ConnectionLost), new Func<ConnectionRestoredResult>(this.ConnectionRestored));

                StartupLib.StartParameterUpdate(10);
                StartupLib.StartConnectionCheck();
            }
            catch (Exception ex)
            {
                LogException(ex, "AfterStartup failed");

                return false;
            }
            return true;
        }

        private void PerformCommonInitialization()
        {
            NetClientLib.NetClientManager.sGet().addOldJobs();
        }

        /// <summary>
        /// The session ID is stored before the client is stopped, so that ConnectionRestored can
        /// compare against it. Returning true asks for reconnection every time.
        /// </summary>
        private bool ConnectionLost()
        {
            ZalrevelUserControlsPublic.Tools.Log.Info("Connection lost (PM)");
            lastSessionID = SessionManager.get().getLastStartedSimulationID();
            NetClientLib.NetClientManager.sGet().stopClient();
            ZalrevelUserControlsWPF.Manikin_PC_Status.Manikin_PC_StatusManager.Instance.SimEngineLostConnection();

            return true; // Allways keep trying to reconnect
        }

        /// <summary>
        /// Worked cases: last 7 and current 7 resumes and returns OK. Last 7 and current 0 returns
        /// RESET_CONNECTION. Last 7 and current 9 shows the message, exits and returns FAILED. With
        /// last 0, the message-and-exit path is always taken, even when the current ID is also 0.
        /// </summary>
        private ConnectionRestoredResult ConnectionRestored()
        {
            ZalrevelUserControlsPublic.Tools.Log.Info("Connection restored (PM)");

            int sessionID = SessionManager.get().getCurrentSimulationID();
            if (sessionID != lastSessionID || lastSessionID == 0)
            {
                if (sessionID == 0 && lastSessionID != 0)
                {   // Reset connection with scenario client, Probably system crash
                    return ConnectionRestoredResult.RESET_CONNECTION;
                }

                System.Windows.Forms.MessageBox.Show(Translator.gettextTranslate("SessionDiffersText"), Translator.gettextTranslate("SessionDiffersTitle"), MessageBoxButtons.OK);
                NetDataLib.ClientWarningManager.get().addDataToLocalLog(Translator.gettextTranslate("SessionDiffersText"));
                // Exit is run on the form's thread through Invoke, and this call waits until it
                // has finished.
                this.Invoke(new Action<bool>(Exit), true);
                ZalrevelUserControlsPublic.Tools.Log.Info("Failed to reconnect (wrong session)");

                return ConnectionRestoredResult.FAILED;
            }
            // Restarts the same work that AfterStartup starts. Any exception is reported and
            // turned into RESET_CONNECTION instead of OK.
            try
            {
                NetClientLib.NetClientManager.sGet().addOldJobs();
                StartupLib.UpdateExecutionMode();
                StartupLib.StartParameterUpdate(10);
                StartupLib.StartConnectionCheck();

                return ConnectionRestoredResult.OK;
            }
            catch (Exception ex)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex, "Failed to reconnect");

                return ConnectionRestoredResult.RESET_CONNECTION;
            }
        }

        /// <summary>
        /// Reports the exception and then only its first inner exception. Deeper inner exceptions
        /// are not reported separately.
        /// </summary>
        private static void LogException(System.Exception ex, string message)
        {
            NetDataLib.ClientWarningManager.get().reportException(ex, "Exception: " + message);

            if (ex.InnerException != null)
            {
                NetDataLib.ClientWarningManager.get().reportException(ex.InnerException, "Inner exception: " + message);
            }
        }

        protected void EnableGUI(bool enable)
        {
            this.Enabled = enable;
        }

        private void helpToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            ShowHelpPM.GetInstance.ShowHelp();
        }

        /// <summary>
        /// Handled messages do not reach base.WndProc, except the taskbar message when the form is
        /// not borderless.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case WM_MYHELP:
                    ShowHelpPM.GetInstance.ShowHelp();
                    break;
                case WM_EFMMODE:
                    pmControl.SetEFMModeText();
                    break;
                case WM_MYABOUT:
                    aboutToolStripMenuItem_Click(null, null);
                    break;
                case WM_FULLSCREEN:
                    fullScreenToolStripMenuItem_Click(null, null);
                    break;
                case WM_MOVESCREEN:
                    moveScreen();
                    break;
                case WM_MINIMIZE:
                    WindowState = FormWindowState.Minimized;
                    break;
                case WM_SHOWLABSDIALOG:
                    pmControl.PMShowLabsDialog();
                    break;
                case WM_SHOWDEFIBWINDOW:
                    // The AED window is hidden before the defibrillator window is shown.
                    pmControl.ShowAEDWindow(false, 0);

                    // Each parameter holds two 16-bit fields, x in the low word and y in the high
                    // word, and 16384 is subtracted from each. For example, a low word of 16434
                    // and a high word of 16484 give x 50 and y 100. For each corner the y value is
                    // passed before the x value.
                    int LTx = (int)m.WParam & 0xffff;
                    int LTy = ((int)m.WParam >> 16);
                    int RBx = (int)m.LParam & 0xffff;
                    int RBy = ((int)m.LParam >> 16);
                    pmControl.ShowDefibWindow(true, LTy - 16384, LTx - 16384, RBy - 16384, RBx - 16384);
                    break;
                case WM_SHOWVOLUMES:
                    pmControl.ShowVolumes();
                    break;
                case WM_HIDEDEFIBWINDOW:
                    pmControl.ShowDefibWindow(false, 0, 0, 0, 0);
                    break;
                case WM_SHOWAEDWINDOW:
                    {
                        // Only the low word of WParam is used. For example, 16386 gives slot 2.
                        // The defibrillator window is hidden first.
                        int aedSlot = (int)m.WParam & 0xffff;
                        pmControl.ShowDefibWindow(false, 0, 0, 0, 0);
                        pmControl.ShowAEDWindow(true, aedSlot - 16384);
                        break;
                    }
                case WM_HIDEAEDWINDOW:
                    pmControl.ShowAEDWindow(false, 0);
                    break;
                case WM_TaskbarRClick:
                    // The context menu is shown only when the form is borderless. It appears at
                    // the cursor, converted to form coordinates and raised by the menu item's
                    // height.
                    if (FormBorderStyle == FormBorderStyle.None)
                    {
                        int x = Cursor.Position.X - Location.X;
                        int y = Cursor.Position.Y - Location.Y - exitToolStripMenuItem1.Height;
                        Point menu_loc = new Point(x, y);
                        contextMenuStrip1.Show(this, menu_loc);
                        break;
                    }
                    base.WndProc(ref m);
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Leaving full screen brings back the saved size and location but not the saved
        /// full-screen flag. Entering full screen saves the state first, then covers the full
        /// bounds (not the working area) of the screen that FromControl picks for the form.
        /// </summary>
        private void fullScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (FormBorderStyle == FormBorderStyle.None)
            {
                FormBorderStyle = FormBorderStyle.Sizable;
                menuStrip1.Visible = true;
                restoreWindowState(false);
            }
            else
            {
                saveWindowState();
                FormBorderStyle = FormBorderStyle.None;
                System.Windows.Forms.Screen currentScreen = System.Windows.Forms.Screen.FromControl(this);
                Left = currentScreen.Bounds.Left;
                Top = currentScreen.Bounds.Top;
                Width = currentScreen.Bounds.Width;
                Height = currentScreen.Bounds.Height;
                menuStrip1.Visible = false;
            }
        }

        private void saveWindowState()
        {
            // EFM mode reads and writes its own settings. Otherwise both branches do the same
            // thing.
            if (SessionManager.get().PatientMonitorEFMMode == "EFM")
            {
                Properties.Settings.Default.MyStateEFM = WindowState;
                // In full screen or normal state the current bounds are the ones to keep; when
                // minimised (full screen too) or maximised, RestoreBounds holds the size the
                // window returns to.
                if (WindowState == FormWindowState.Normal || (FormBorderStyle == FormBorderStyle.None && WindowState != FormWindowState.Minimized))
                {
                    Properties.Settings.Default.MySizeEFM = Size;
                    Properties.Settings.Default.MyLocEFM = Location;
                }
                else
                {
                    Properties.Settings.Default.MySizeEFM = RestoreBounds.Size;
                    Properties.Settings.Default.MyLocEFM = RestoreBounds.Location;
                }

                // Store Full screen
                Properties.Settings.Default.MyFullScreenEFM = FormBorderStyle == FormBorderStyle.None;
            }
            else
            {
                Properties.Settings.Default.MyState = WindowState;
                if (WindowState == FormWindowState.Normal || (FormBorderStyle == FormBorderStyle.None && WindowState != FormWindowState.Minimized))
                {
                    Properties.Settings.Default.MySize = Size;
                    Properties.Settings.Default.MyLoc = Location;
                }
                else
                {
                    Properties.Settings.Default.MySize = RestoreBounds.Size;
                    Properties.Settings.Default.MyLoc = RestoreBounds.Location;
                }

                // Store Full screen
                Properties.Settings.Default.MyFullScreen = FormBorderStyle == FormBorderStyle.None;
            }

            // Without Save, the values set above last only for this run.
            Properties.Settings.Default.Save();
        }

        //Restores size, location and, when requested, the full screen state
        private void restoreWindowState(bool restoreFullFlag)
        {
            // Restore Position, size and screen
            Point pt;

            // With restoreFullFlag false, the current border style and window state are kept, and
            // only the saved size and location are applied.
            if (SessionManager.get().PatientMonitorEFMMode == "EFM")
            {
                pt = Properties.Settings.Default.MyLocEFM;

                // Fullscreen
                if (restoreFullFlag)
                {
                    if (Properties.Settings.Default.MyFullScreenEFM)
                    {
                        menuStrip1.Visible = false;
                        FormBorderStyle = FormBorderStyle.None;
                        WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        menuStrip1.Visible = true;
                        FormBorderStyle = FormBorderStyle.Sizable;
                        WindowState = Properties.Settings.Default.MyStateEFM;
                    }
                }

                // Size
                Size = Properties.Settings.Default.MySizeEFM;
            }
            else
            {
                pt = Properties.Settings.Default.MyLoc;

                // Fullscreen
                if (restoreFullFlag)
                {
                    if (Properties.Settings.Default.MyFullScreen)
                    {
                        menuStrip1.Visible = false;
                        FormBorderStyle = FormBorderStyle.None;
                        WindowState = FormWindowState.Normal;
                    }
                    else
                    {
                        menuStrip1.Visible = true;
                        FormBorderStyle = FormBorderStyle.Sizable;
                        WindowState = Properties.Settings.Default.MyState;
                    }
                }

                // Size
                Size = Properties.Settings.Default.MySize;
            }

            // Position
            Point pos = new Point(0, 0);
            // The saved location is used only if it lies in some screen's working area. Otherwise
            // it becomes (0,0). For example, a saved point of (3000,100) with a single screen 1920
            // pixels wide falls back to (0,0).
            foreach (var screen in System.Windows.Forms.Screen.AllScreens)
                if (screen.WorkingArea.Contains(pt))
                {
                    pos = pt;
                    break;
                }
            Location = pos;

            // Test so that the location is in view on its own screen
            if (Location.X >= System.Windows.Forms.Screen.FromPoint(Location).Bounds.Right ||
                Location.Y >= System.Windows.Forms.Screen.FromPoint(Location).Bounds.Bottom)
            {
                // Second check: a location at or past the right or bottom edge of the screen that
                // FromPoint returns is moved to (0,0).
                Location = new Point(0, 0);
            }
        }

        /// <summary>
        /// Runs as a parameter initialiser after startup. If the session license check fails,
        /// Exit(true) runs on the form's thread.
        /// </summary>
        private void SetupParameters()
        {
            pmControl.SetupParameters();

            if (!pmControl.CheckSessionLicense())
            {
                Invoke(new Action<bool>(Exit), true);
            }
        }

        private void ConnectionObtained(NetClientLib.INetClient newConnection)
        {
            // Hands the work to the form's thread, because the handler changes window layout and
            // controls.
            Invoke(new Action<NetClientLib.INetClient>(ConnectionObtainedInvoked), newConnection);
        }

        private void ConnectionObtainedInvoked(NetClientLib.INetClient newConnection)
        {
            // Don't restore window state if lab
            string fullScreenMenus = ConfigurationManager.AppSettings["enableFullScreenMenus"];
            // When the setting is missing or "true", the saved window state is restored. Any other
            // value makes the window borderless and full size on a chosen screen.
            if (fullScreenMenus == null || fullScreenMenus == "true")
            {
                restoreWindowState(true);
            }
            else
            {
                // Not fullscreen
                FormBorderStyle = FormBorderStyle.None;
                // Screen number
                System.Windows.Forms.Screen screen = null;
                int screenNumber;
                if (SessionManager.get().PatientMonitorEFMMode == "EFM")
                    screenNumber = Properties.Settings.Default.MyScreenIndexEFM;
                else
                    screenNumber = Properties.Settings.Default.MyScreenIndex;

                // A stored index out of range falls back to the first screen that is not the
                // primary one, or to the last screen if all are primary. For example, with two
                // screens and a stored index of 5, the non-primary screen is used.
                if (screenNumber >= 0 && screenNumber < System.Windows.Forms.Screen.AllScreens.Length)
                    screen = System.Windows.Forms.Screen.AllScreens[screenNumber];
                else
                    foreach (var scr in System.Windows.Forms.Screen.AllScreens)
                    {
                        screen = scr;
                        if (screen != System.Windows.Forms.Screen.PrimaryScreen)
                            break;
                    }

                Left = screen.Bounds.Left;
                Top = screen.Bounds.Top;
                Width = screen.Bounds.Width;
                Height = screen.Bounds.Height;
                menuStrip1.Visible = false;
            }

            // When the connection host name differs from the server address, the address is
            // appended after ", ". For example, "sim" and "sim2" give "sim, sim2", and an empty
            // host name gives just the address.
            pmControl.ConnectionString = Zalrevel.Startup.StartupLib.GetConnectionHostName();
            if (pmControl.ConnectionString != newConnection.getServerAddress())
            {
                if (pmControl.ConnectionString.Length > 0)
                {
                    pmControl.ConnectionString += ", ";
                }
                pmControl.ConnectionString += newConnection.getServerAddress();
            }
            pmControl.ConnectionObtained(newConnection);
            SessionManager.get().ConnectionObtained(newConnection);
        }

        private void parameterLoggingToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The logger window opens only when logging is not already enabled.
            if (!NetDataLib.ParameterLogger.Get().LoggingEnabled)
            {
                var loggerGUI = new ZalrevelUserControls.ParameterLoggerGUI(_lleapEventHubHandlerService);
                loggerGUI.Show();
            }
        }

        private void PatientMonitorApplicationMainForm_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
        }

        /// <summary>
        /// Moves the window to the next screen and makes it fill that screen. The current screen is
        /// the first one whose left edge equals the form's Left. With no match the index goes past
        /// the end and wraps to 0. With three screens, index 1 moves to 2 and index 2 wraps to 0.
        /// The stored index is later read by ConnectionObtainedInvoked.
        /// </summary>
        private void moveScreen()
        {
            // Find which screen the form is on
            int screenIndex = 0;
            foreach (var scr in System.Windows.Forms.Screen.AllScreens)
            {
                if (Left == scr.Bounds.Left) break;
                screenIndex++;
            }

            screenIndex++;
            if (screenIndex >= System.Windows.Forms.Screen.AllScreens.Length)
                screenIndex = 0;

            var screen = System.Windows.Forms.Screen.AllScreens[screenIndex];

            Left = screen.Bounds.Left;
            Top = screen.Bounds.Top;
            Width = screen.Bounds.Width;
            Height = screen.Bounds.Height;

            // Store screen index
            if (SessionManager.get().PatientMonitorEFMMode == "EFM")
                Properties.Settings.Default.MyScreenIndexEFM = screenIndex;
            else
                Properties.Settings.Default.MyScreenIndex = screenIndex;
            Properties.Settings.Default.Save();
        }
    }
}
