// Stand-in for the maker's utility library: folders, the session, the licence service (which
// always refuses), the translator, the main form, help and the WLAN indicator.
using System;
using System.Collections.Generic;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using NetClientLib;
using NetParamLibCS;

namespace ZalrevelUtil
{
    public class FolderManager
    {
        private static FolderManager instance;
        private readonly string clientName;

        private FolderManager(string clientName)
        {
            this.clientName = clientName;
        }

        public static FolderManager Init(string clientName)
        {
            instance = new FolderManager(clientName);
            return instance;
        }

        public static FolderManager Get()
        {
            return instance;
        }

        public string GetLocalMonitorFileDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Zalrevel", clientName, "PatientMonitorFiles");
        }
    }

    public enum LicenseType
    {
        None
    }

    public enum FeatureEnum
    {
    }

    // The session as the stand-in server gives it: no manikin, no simulation, no layouts kept.
    public class SessionManager
    {
        private static readonly SessionManager instance = new SessionManager();

        public static SessionManager get()
        {
            return instance;
        }

        public string PatientMonitorEFMMode { get; set; }

        public string ManikinType { get; internal set; }

        public LicenseType SessionLicense { get; internal set; }

        // Raised by the licence service when the licence changes; the stand-in's never does.
#pragma warning disable 67
        public event Action<LicenseType> SessionLicenseChanged;
#pragma warning restore 67

        public void copyLayoutsToServer(string folder)
        {
        }

        public void ConnectionObtained(INetClient connection)
        {
        }

        public int getLastStartedSimulationID()
        {
            return 0;
        }

        public int getCurrentSimulationID()
        {
            return 0;
        }
    }

    // The licence service always refuses: the session has no licence and no feature.
    public static class LicenseLib
    {
        public static void CheckAndSetSessionLicense()
        {
            SessionManager.get().SessionLicense = LicenseType.None;
        }

        public static class LicenseManager
        {
            public static bool HasFeature(FeatureEnum feature)
            {
                return false;
            }

            public static void OpenLicenseManagerApplication(bool closeSimulator, bool isModal)
            {
            }
        }
    }

    public class ZalrevelTranslator
    {
        internal readonly List<ResourceManager> ResourceManagers = new List<ResourceManager>();

        public void addResourceManager(ResourceManager resourceManager)
        {
            ResourceManagers.Add(resourceManager);
        }
    }

    public static class Translator
    {
        public static string SpecificLocale { get; set; }

        // The system locale is the machine's own; no specific locale is set, so nothing is asked.
        public static void QueryAboutChangingSystemLocale(string locale, IWin32Window owner)
        {
        }

        public static string gettextTranslate(string text)
        {
            foreach (var resourceManager in CultureConverter.ActiveTranslator?.ResourceManagers ?? new List<ResourceManager>())
            {
                var translated = resourceManager.GetString(text);
                if (translated != null)
                {
                    return translated;
                }
            }
            return text;
        }
    }

    public static class Util
    {
        public static Form MainForm { get; set; }
    }

    // The help pages ship with the maker's installation: none to show here.
    public class ShowHelpPM
    {
        public static ShowHelpPM GetInstance { get; } = new ShowHelpPM();

        public void ShowHelp()
        {
        }
    }
}

namespace ZalrevelUtil.BeSimLauncher
{
    // The WLAN indicator is the device's.
    public static class WLan
    {
        public static void configureWLAN()
        {
        }
    }
}
