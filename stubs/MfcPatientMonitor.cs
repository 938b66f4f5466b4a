// Stand-in for the native monitor renderer, the manikin capabilities and the scenario's monitor
// parameters. What only the renderer and the manikin supply is plain: nothing is drawn, no
// capability is reported, and the getters answer their type's default.
using System;
using NetClientLib;
using Zalrevel.ScenarioFileLib.Enumerations;

namespace Zalrevel.MfcPatientMonitor
{
    public interface IWndManager
    {
        IntPtr GetExternFrame();
    }

    public interface IMfcComponentAdapter
    {
        void resizeWindow(int x, int y, int w, int h);

        void SetMonitorParametersChanged(object monitorParameters);
    }

    public enum PMGraphicalModes
    {
        EFM_MODE,
        PEDI_MODE,
        AED_MODE,
        DEFIB_MODE
    }

    public class MfcComponentAdapter : IMfcComponentAdapter
    {
        private readonly IWndManager wndManager;

        internal Action<int> CommandCallback;

        private MfcComponentAdapter(IWndManager wndManager)
        {
            this.wndManager = wndManager;
        }

        public static MfcComponentAdapter CreateInstance(IWndManager wndManager, INetClient connection, string args)
        {
            return new MfcComponentAdapter(wndManager);
        }

        public void setCommandCallback(Action<int> callback)
        {
            CommandCallback = callback;
        }

        public IntPtr getPMWindow()
        {
            return wndManager.GetExternFrame();
        }

        public void resizeWindow(int x, int y, int w, int h)
        {
        }

        public void SetMonitorParametersChanged(object monitorParameters)
        {
        }

        public void reserveHeightForQCPR(int height)
        {
        }

        public void synchronizeCurves()
        {
        }

        public void prepareToClose()
        {
        }

        public IntPtr getLabWindow()
        {
            return IntPtr.Zero;
        }

        public int getLabWindowRightPos()
        {
            return 0;
        }

        public void setConnectionString(string connectionString)
        {
        }

        public void CyanosisControlVisibleState(int state)
        {
        }

        public void setupParameters()
        {
        }

        public void setSyncMode(bool value)
        {
        }

        public bool checkIfPaceOk(int time)
        {
            return false;
        }

        public void setAEDCurveWindow(int top, int left, int height, int width)
        {
        }

        public int getHeartRate()
        {
            return 0;
        }

        public void showMainSetup()
        {
        }

        public void showMedia(bool toggle)
        {
        }

        public void showLabs(bool toggle)
        {
        }

        public void showXRays(bool toggle)
        {
        }

        public bool isECGVisible()
        {
            return false;
        }

        public bool isPadsECGVisible()
        {
            return false;
        }

        public void setECGLead(int newLead)
        {
        }
    }
}

namespace Zalrevel.ManikinCapabilitiesHelper
{
    public class ManikinCapabilitiesModel
    {
        private static readonly ManikinCapabilitiesModel instance = new ManikinCapabilitiesModel();

        public static ManikinCapabilitiesModel get()
        {
            return instance;
        }

        public bool HasFeature(AllResponsesEnum responseId, string manikinType)
        {
            return false;
        }
    }
}

namespace Zalrevel.ScenarioFileLib.Enumerations
{
    public enum AllResponsesEnum
    {
        prp_digitalOxySaturationValue,
        prp_cprFeedback
    }
}

namespace ZalrevelManikinApps
{
    public static class MonitorParametersReader
    {
        public static object getMonitorParameters()
        {
            return null;
        }
    }
}
