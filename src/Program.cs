using System;
using System.Threading;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ZalrevelUtil;

namespace PatientMonitorApplication
{
    static class Program
    {
        /// <summary>
        /// Windows Forms needs a single-threaded apartment for its dialogs, clipboard and
        /// drag-and-drop.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            var configuration = new PatientMonitorStartupConfiguration(args);

            // The mutex is held while the program runs, so a second copy finds it taken and ends.
            using (var mutex = new Mutex(true, "PatientMonitorApplication", out bool createdNew))
            {
                // With AllowMultipleInstances, a second copy runs even though another copy holds
                // the mutex.
                if (!createdNew && !configuration.AllowMultipleInstances)
                {
                    return;
                }
                // This is set before Application.Run, which blocks until the main form closes.
                SessionManager.get().PatientMonitorEFMMode = configuration.EFMMode;
                Application.Run(new PatientMonitorApplicationForm(LleapEventHubHandlerService.Instance(null)));
            }
        }
    }
}
