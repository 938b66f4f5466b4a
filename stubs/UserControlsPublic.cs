// Stand-in for the maker's public user-controls library: the settings-error handler, the about
// dialog, logging and the program's name, and manikin display names.
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace ZalrevelUserControlsPublic.Startup
{
    public static class StartupState
    {
        public static StartupConfigurationErrorsHandler ConfigurationErrorsHandler { get; set; }
    }

    public class StartupConfigurationErrorsHandler
    {
        // Deletes the corrupt settings file, so the settings fall back to their defaults.
        internal void Handle(ConfigurationErrorsException ex)
        {
            File.Delete(ex.Filename ?? ((ConfigurationErrorsException)ex.InnerException).Filename);
        }
    }

    public static class AboutView
    {
        public static void ShowWindow(string programName, string legalFile, string text, string branch)
        {
            MessageBox.Show(string.Join(Environment.NewLine, programName, text, branch, legalFile), programName);
        }
    }
}

namespace ZalrevelUserControlsPublic.Tools
{
    public static class Log
    {
        public static void Info(string text)
        {
            Trace.TraceInformation(text);
        }

        public static void Error(Exception ex, string text)
        {
            Trace.TraceError(text + ": " + ex);
        }
    }

    public static class Tools
    {
        public static string ProgramName { get; set; }
    }
}

namespace ZalrevelUserControlsPublic.SimulatorDiscovery
{
    public static class Simulator
    {
        // The manikin's type is the only name the stand-in server gives it.
        public static string GetManikinDisplayName(string manikinType)
        {
            return manikinType;
        }
    }
}
