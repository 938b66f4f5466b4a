// Stand-in for the maker's user-controls library: the labs and parameter-logger dialogs, and the
// licence messages.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

namespace ZalrevelUserControls
{
    public class SelectLabTypeForm : Form
    {
        public SelectLabTypeForm(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            Text = "Labs";
        }

        public void SetupParameters()
        {
        }
    }

    public class ParameterLoggerGUI : Form
    {
        public ParameterLoggerGUI(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            Text = "Parameter logging";
        }
    }
}

namespace ZalrevelUserControls.Properties
{
    public static class Resources
    {
        public static string NeedZalrevelPatientMonitorLicenseToConnectToSimPadLinkBox
        {
            get { return "A patient monitor licence is needed to connect to the link box of {0}."; }
        }

        public static string OpenLicenseManagerQuestion
        {
            get { return "Open the licence manager?"; }
        }

        public static string NeedsLicenseCaption
        {
            get { return "Licence needed"; }
        }
    }
}
