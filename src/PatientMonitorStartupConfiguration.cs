/*
 * Turns command-line arguments into a monitor mode and an EFM mode, lets a layout file's content
 * override both, then picks the window title and initializes the startup library. Order matters:
 * the mode must be final before the title is chosen, and the connect override is applied before
 * Initialize while NoAutoConnect clears auto-connect after it.
 */
using System;
using System.Linq;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ZalrevelUserControlsPublic.Startup;
using Zalrevel.Startup;

namespace PatientMonitorApplication
{
    class PatientMonitorStartupConfiguration
    {
        /// <summary>
        /// Keys are matched with StartsWith, so each value is the rest of the first matching
        /// argument and later duplicates are ignored.
        /// </summary>
        private const string ARG_PM_MODE_KEY = "PMMode:";
        /// <summary>
        /// The path must be closed by "]", e.g. "LayoutFile[a.xml]" reads a.xml.
        /// </summary>
        private const string ARG_LAYOUTFILE_KEY = "LayoutFile[";
        private const string ARG_CONNECT_KEY = "Connect:";
        private const string ARG_EFM_MODE_KEY = "EFMMode:";

        internal const string EFM_MODE_EFM = "EFM";
        internal const string EFM_MODE_SELECT = "Select";
        internal const string EFM_MODE_PM = "PM";

        internal PatientMonitorMode Mode { get; set; }
        internal string EFMMode { get; set; }
        internal bool AllowMultipleInstances { get; set; }

        internal PatientMonitorStartupConfiguration(string[] args)
        {
            // Null when no EFMMode: argument is given; "EFMMode:Select" yields "Select".
            EFMMode = args.FirstOrDefault(o => o.StartsWith(ARG_EFM_MODE_KEY))?
                .Substring(ARG_EFM_MODE_KEY.Length);

            AllowMultipleInstances = args.Contains("AllowMultiple");

            // With no PMMode: argument TryParse gets null and fails, so any non-empty EFMMode
            // implies EFM mode, otherwise Normal.
            if (Enum.TryParse(args.FirstOrDefault(o => o.StartsWith(ARG_PM_MODE_KEY))?
                    .Substring(ARG_PM_MODE_KEY.Length), out PatientMonitorMode result))
            {
                Mode = result;
            }
            else
            {
                Mode = string.IsNullOrEmpty(EFMMode) ? PatientMonitorMode.Normal : PatientMonitorMode.EFM;
            }
            // The markers are checked in order and the first one found wins; a file with none of
            // them keeps the modes taken from the arguments.
            var layoutfile = args.FirstOrDefault(o => o.StartsWith(ARG_LAYOUTFILE_KEY));
            if (!string.IsNullOrEmpty(layoutfile))
            {
                try
                {
                    var filename = layoutfile.Substring(ARG_LAYOUTFILE_KEY.Length);
                    // Without "]" IndexOf returns -1 and Substring throws; like an unreadable
                    // file, this is only logged and the earlier modes stand.
                    var filecontent = System.IO.File.ReadAllText(filename.Substring(0, filename.IndexOf("]")));
                    if (filecontent.Contains("WaveformAEDLayout"))
                    {
                        Mode = PatientMonitorMode.AED;
                        EFMMode = null;
                    }
                    else if (filecontent.Contains("WaveformDefibLayout"))
                    {
                        Mode = PatientMonitorMode.ManualDefib;
                        EFMMode = null;
                    }
                    else if (filecontent.Contains("WaveformEFMLayout"))
                    {
                        Mode = PatientMonitorMode.EFM;
                        EFMMode = EFM_MODE_EFM;
                    }
                    else if (filecontent.Contains("WaveformEFMSplitLayout"))
                    {
                        Mode = PatientMonitorMode.EFM;
                        EFMMode = EFM_MODE_EFM;
                    }
                }
                catch (Exception ex)
                {
                    ZalrevelUserControlsPublic.Tools.Log.Error(ex, "Error reading given layout file in PatientMonitorStartupConfiguration");
                }
            }

            string applicationTitle = SapsCommonResources.AssemblyInfo.GetAssemblyInfo(SapsCommonResources.AssemblyInfoEnum.GoodUserString);
            // Normal leaves the assembly title as is; for EFM the replacement only changes it if
            // "Zalrevel " occurs in it.
            switch (Mode)
            {
                case PatientMonitorMode.EFM:
                    applicationTitle = applicationTitle.Replace("Zalrevel ", "Zalrevel EFM ");
                    break;
                case PatientMonitorMode.AED:
                    applicationTitle = Properties.Resources.ZalrevelAEDMonitor;
                    break;
                case PatientMonitorMode.ManualDefib:
                    applicationTitle = Properties.Resources.ZalrevelManualDefibrillatorMonitor;
                    break;
            }

			StartupState.ConfigurationErrorsHandler = new StartupConfigurationErrorsHandler();

            // Applied before Initialize so initialization uses the overridden connect arguments.
            var connectValue = args.FirstOrDefault(o => o.StartsWith(ARG_CONNECT_KEY))?.Substring(ARG_CONNECT_KEY.Length);
            if (!string.IsNullOrEmpty(connectValue))
            {
                Zalrevel.Startup.StartupLib.ChangeAutoConnectArgs(connectValue);
            }
            Zalrevel.Startup.StartupLib.Initialize(applicationTitle, LleapEventHubHandlerService.Instance(null));

            // Runs after Initialize, and the settings are saved so the cleared auto-connect
            // persists.
            if (args.Contains("NoAutoConnect"))
            {
                Zalrevel.Startup.StartupLib.ClearAutoConnect();
                Properties.Settings.Default.Save();
            }
            // Reading a setting forces the settings to load, so a broken configuration surfaces
            // here and goes to the startup library.
            try
            {
                //used to test exception
                Properties.Settings.Default.MyState.ToString();
            }
            catch (System.Configuration.ConfigurationErrorsException ex)
            {
                Zalrevel.Startup.StartupLib.HandleConfigurationErrorsException(ex);
            }
        }
    }
}
