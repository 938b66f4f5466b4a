// Stand-in for the host's event hub, the base classes of its forms and user controls, and its
// registry helper. The event hub is a host service: the stand-in only hands out the one service.
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using Microsoft.Win32;

namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler
{
    public class LleapEventHubHandlerService
    {
        private static readonly LleapEventHubHandlerService instance = new LleapEventHubHandlerService();

        public static LleapEventHubHandlerService Instance(object configuration)
        {
            return instance;
        }
    }
}

namespace Lleap.Ui.Base.Bases.Forms
{
    public class LleapBaseForm : Form
    {
        protected LleapEventHubHandlerService _lleapEventHubHandlerService;

        public LleapBaseForm(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
            _lleapEventHubHandlerService = lleapEventHubHandlerService;
        }

        // Registers the menus with the event hub, which is the host's: nothing to register with here.
        protected void GenericEventRegister(MenuStrip menuStrip, params ContextMenuStrip[] contextMenuStrips)
        {
        }
    }
}

namespace Lleap.Ui.Base.Bases.UserControls
{
    public class LleapBaseWinFormsUserControl : UserControl
    {
        protected LleapEventHubHandlerService _lleapEventHubHandlerService = LleapEventHubHandlerService.Instance(null);
    }
}

namespace Lleap.Common.Abstractions
{
    public static class RegistryAccessor
    {
        public static object GetValue(string keyName, string valueName, object defaultValue)
        {
            return Registry.GetValue(keyName, valueName, defaultValue) ?? defaultValue;
        }
    }
}
