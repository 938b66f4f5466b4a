// Stand-in for the maker's WPF user-controls library: the defibrillator, AED, CPR-feedback and
// header windows (plain WPF windows, shown only on Windows), their managers, the input dialog's
// view model, and the performance and manikin-PC status managers. What only the defibrillator
// device supplies is plain: no pads are attached and no feedback is possible.
using System;
using System.Windows;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using ZalrevelUserControlsWPF.AED;
using ZalrevelUserControlsWPF.ManualDefib;

namespace ZalrevelUserControlsWPF
{
    public class QCPRFeedbackWindow : Window
    {
        public QCPRFeedbackWindow(LleapEventHubHandlerService lleapEventHubHandlerService)
        {
        }

        public void Startup()
        {
        }
    }

    public class PerformanceManager
    {
        public static PerformanceManager Instance { get; } = new PerformanceManager();

        public void SetupParameters()
        {
        }
    }
}

namespace ZalrevelUserControlsWPF.ManualDefib
{
    // The calls that the defibrillator windows make on the monitor.
    public interface IDefibFunctions
    {
        void synchronizeCurves();
        void UpdateGUIFromCapabilities();
        void SetSyncMode(bool value);
        bool CheckIfPaceOk(int time);
        void SetAEDCurveWindow(int top, int left, int height, int width);
        int GetHeartRate();
        void ShowMainSetup();
        void ShowMedia(bool toggle);
        void ShowLabs(bool toggle);
        void ShowXRays(bool toggle);
        bool IsECGVisible();
        bool IsPadsECGVisible();
        void SetECGLead(int newLead);
    }

    public class ManualDefibManager
    {
        public ManualDefibManager(IDefibFunctions defibFunctions)
        {
        }

        public void SetupParameters()
        {
        }

        public void QrsEcgSync()
        {
        }
    }

    public class ManualDefibWindow : Window
    {
        public ManualDefibWindow(ManualDefibManager manualDefibManager)
        {
        }

        public void Startup()
        {
        }

        public void EnableStatemachine(bool enable)
        {
        }
    }

    public class ManualDefibHeaderWindow : Window
    {
        public ManualDefibHeaderWindow(AEDDefibManager aedDefibManager, ManualDefibManager manualDefibManager, LleapEventHubHandlerService lleapEventHubHandlerService)
        {
        }

        public void Startup()
        {
        }

        public void ShowVolumes()
        {
        }

        public void UpdateSize(double width, bool aed)
        {
        }
    }
}

namespace ZalrevelUserControlsWPF.AED
{
    public class AEDDefibManager
    {
        public AEDDefibManager(IDefibFunctions defibFunctions)
        {
        }

#pragma warning disable 67
        public event Action<bool> PadsAttached;
        public event Action<bool> PowerOn;
        public event Action<bool> QCPRFeedbackShown;
#pragma warning restore 67

        public bool IsQCPRFeedbackPossible { get; internal set; }

        public bool IsQCPRFeedbackShown { get; internal set; }

        public bool IsPadsAttached()
        {
            return false;
        }

        public void SetupParameters()
        {
        }

        public void QrsEcgSync()
        {
        }
    }

    public class AEDView : Window
    {
        public AEDView(AEDDefibManager aedDefibManager, LleapEventHubHandlerService lleapEventHubHandlerService)
        {
        }

        public void Startup()
        {
        }

        public void EnableStatemachine(bool enable)
        {
        }
    }
}

namespace ZalrevelUserControlsWPF.InputDialog
{
    public class InputDialog_VM
    {
        public System.Drawing.Point PM_Pos;
        public System.Drawing.Size PM_Size;

        public InputDialog_VM(object owner)
        {
        }

        public void SetupParameters()
        {
        }
    }
}

namespace ZalrevelUserControlsWPF.Manikin_PC_Status
{
    public class Manikin_PC_StatusManager
    {
        public static Manikin_PC_StatusManager Instance { get; } = new Manikin_PC_StatusManager();

        public void SimEngineLostConnection()
        {
        }
    }
}
