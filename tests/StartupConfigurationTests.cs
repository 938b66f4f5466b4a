using System.IO;
using Xunit;
using Zalrevel.Startup;

namespace PatientMonitorApplication.Tests
{
    public class StartupConfigurationTests
    {
        [Fact]
        public void ModeComesFromPMModeElseFromEFMMode()
        {
            // PMMode names the mode directly, and EFMMode is still kept alongside it.
            var byName = new PatientMonitorStartupConfiguration(new[] { "PMMode:ManualDefib", "EFMMode:Select" });
            Assert.Equal(PatientMonitorMode.ManualDefib, byName.Mode);
            Assert.Equal("Select", byName.EFMMode);

            // An unknown PMMode falls back to EFM when EFMMode is given.
            var byEFMMode = new PatientMonitorStartupConfiguration(new[] { "PMMode:Unknown", "EFMMode:Select" });
            Assert.Equal(PatientMonitorMode.EFM, byEFMMode.Mode);
            Assert.Equal("Select", byEFMMode.EFMMode);

            // With neither option the mode is Normal and EFMMode stays null.
            var neither = new PatientMonitorStartupConfiguration(new[] { "AllowMultiple" });
            Assert.Equal(PatientMonitorMode.Normal, neither.Mode);
            Assert.Null(neither.EFMMode);
            Assert.True(neither.AllowMultipleInstances);
        }

        [Fact]
        public void LayoutFileOverridesTheModeOptions()
        {
            var layout = Path.GetTempFileName();
            try
            {
                // A layout naming both defibrillator and AED waveforms gives AED and drops the
                // EFMMode option.
                File.WriteAllText(layout, "WaveformDefibLayout WaveformAEDLayout");
                var aed = new PatientMonitorStartupConfiguration(new[] { "EFMMode:Select", "LayoutFile[" + layout + "]" });
                Assert.Equal(PatientMonitorMode.AED, aed.Mode);
                Assert.Null(aed.EFMMode);

                File.WriteAllText(layout, "WaveformEFMSplitLayout");
                // An EFM split layout wins over PMMode:AED and sets EFMMode to EFM_MODE_EFM.
                var efm = new PatientMonitorStartupConfiguration(new[] { "PMMode:AED", "LayoutFile[" + layout + "]" });
                Assert.Equal(PatientMonitorMode.EFM, efm.Mode);
                Assert.Equal(PatientMonitorStartupConfiguration.EFM_MODE_EFM, efm.EFMMode);

                // A LayoutFile option without its closing bracket is ignored, so PMMode holds.
                var unclosed = new PatientMonitorStartupConfiguration(new[] { "PMMode:ManualDefib", "LayoutFile[" + layout });
                Assert.Equal(PatientMonitorMode.ManualDefib, unclosed.Mode);
            }
            finally
            {
                File.Delete(layout);
            }
        }

        [Fact]
        public void ConnectSetsTheStartupHostAndNoAutoConnectClearsIt()
        {
            // The host lives in static StartupLib state, which outlives the configuration object.
            new PatientMonitorStartupConfiguration(new[] { "Connect:simulator-host" });
            Assert.Equal("simulator-host", StartupLib.GetConnectionHostName());

            // NoAutoConnect clears the host even when Connect names one in the same arguments.
            new PatientMonitorStartupConfiguration(new[] { "Connect:simulator-host", "NoAutoConnect" });
            Assert.Equal("", StartupLib.GetConnectionHostName());
        }
    }
}
