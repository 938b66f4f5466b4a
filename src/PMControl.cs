/*
 * Hosts a native patient monitor component, reached through IMfcComponentAdapter, inside a
 * WinForms user control, and floats WPF manual defibrillator, AED, header and QCPR feedback
 * windows over it. The constructor reads the command line to decide whether defibrillator features
 * exist at all. SetupParameters creates the mirrored parameters and hooks their listeners.
 * SetEFMMode runs Launch, which creates the adapter and registers OnPMCommand as its callback.
 * Until Launch has succeeded, most public methods do nothing or return a default. Move and resize
 * events keep the native window and the floating windows lined up, using offsets recorded when
 * each window was last shown.
 */
using System.Drawing;
using System.IO;
using System.Configuration;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Windows.Interop;
using Zalrevel.MfcPatientMonitor;
using Zalrevel.ManikinCapabilitiesHelper;
using Zalrevel.ScenarioFileLib.Enumerations;
using ZalrevelManikinApps;
using NetClientLib;
using NetDataLib;
using NetParamLibCS;
using UnifiedTools;
using ZalrevelUserControls;
using Lleap.Ui.Base.Bases.UserControls;
using ZalrevelUtil;
using ZalrevelUserControlsPublic.SimulatorDiscovery;
using ZalrevelUserControlsWPF;
using ZalrevelUserControlsWPF.AED;
using ZalrevelUserControlsWPF.ManualDefib;
using Zalrevel.Startup;
using PatientMonitorApplication.Properties;

namespace PatientMonitorApplication
{
	/// <summary>
	///  This is the class that connects the DirectX render surface
	///  to winforms, and deals with events and commands from winforms
	///  and also passes commands to the physical model.
	/// </summary>
	public class PMControl : LleapBaseWinFormsUserControl, IDefibFunctions
	{
		/// <summary>
		/// List name under which SetupParameters creates every mirrored parameter of this control.
		/// </summary>
		private string parameterListName = "PM#";

		/// <summary>
		/// Stays null until Launch succeeds; each forwarding method tests this field before casting
		/// through getMFCAdapter.
		/// </summary>
		private IMfcComponentAdapter m_MfcComponentAdapter;

		/// <summary>
		/// Fired locally when layout files change; its handler copies the files and then fires the
		/// server-side event below.
		/// </summary>
		private ParameterDocEvent mPMLayoutListChanged;
		private ParameterDocEvent mPMLayoutListChangedOnServer;

		/// <summary>
		/// Only assigned if creating the parameter in SetupParameters does not throw, so it can
		/// remain null.
		/// </summary>
		private ParameterDocValue<int> mLinkboxExecutionMode;

		// Debrief files ready parameters.
		private ParameterDocEvent mDebriefFilesReady;
		private ParameterDocValue<string> mDebriefServerName;

		// Session start parameter.
		private ParameterDocEvent mSessionReady;

		/// <summary>
		/// Cleared by the constructor when any command-line argument contains "EFMMode:EFM". When
		/// false, neither defib manager is created, so every path that uses them checks this flag
		/// first.
		/// </summary>
		bool HaveDefibPossibility = true;

		/// <summary>
		/// Its value selects the parent form's title in ActualLayoutIndexChanged.
		/// </summary>
		private ParameterDocValue<int> actualLayoutIndex;

		private SelectLabTypeForm selectLabDialog;

		private ManualDefibWindow defibWindow;
		private QCPRFeedbackWindow feedbackWindow;
		private ManualDefibHeaderWindow defibHeaderWindow;
		private AEDView aedWindow;
		/// <summary>
		/// Offsets of each floating window from the parent form's top-left corner, recorded when
		/// the window is shown and reapplied in OnMove so the window follows the form.
		/// </summary>
		private Point previousRelativeDefibLocation;
		private Point previousRelativeDefibHeaderLocation;
		private Point previousRelativeQCPRLocation;
		/// <summary>
		/// Reset to 0 each time the AED view is shown, and added to the AED window's top in both
		/// ShowAEDWindow and OnMove.
		/// </summary>
		private int AEDTopMargin;

		public string ConnectionString;

		private Form parent;
		private ManualDefibManager manualDefibManager;
		private AEDDefibManager AEDDefibManager;

		private IContainer components;

		public Form Parent
		{
			get { return parent; }
			set { parent = value; }
		}

		private ComponentResourceManager resources;
		public ComponentResourceManager Resources
		{
			get { return resources; }
			set { resources = value; }
		}

		/// <summary>
		/// Stores the parent before InitializeComponent because OnMove and the title handlers use
		/// it. Builds the defib managers only when defibrillator features are available.
		/// </summary>
		public PMControl(Form parent)
		{
			// Stops at the first argument that contains the EFM mode marker; later arguments are
			// not examined.
			foreach (var arg in Environment.GetCommandLineArgs())
			{
				if (arg.Contains("EFMMode:EFM"))
				{
					HaveDefibPossibility = false;
					break;
				}
			}
			this.parent = parent;
			InitializeComponent();
			Dock = DockStyle.Fill;

			DoubleBuffered = true;
			// Resize comes from this control, but Move comes from the parent form, because the
			// floating windows are placed in screen coordinates that change whenever the form
			// moves.
			Resize += OnResize;
			parent.Move += OnMove;
			if (HaveDefibPossibility)
			{
				manualDefibManager = new ManualDefibManager(this);
				// An aed on pm
				AEDDefibManager = new AEDDefibManager(this);
			}

			// Title strings for the parent form come from the main form's resources, not from this
			// control's own resources.
			resources = new ComponentResourceManager(typeof(PatientMonitorApplicationForm));
		}

		/// <summary>
		/// Ignores the power flag and re-evaluates the feedback window from the current pad state
		/// instead.
		/// </summary>
		private void DefibManager_PowerOn(bool power)
		{
			DefibManager_PadsAttached(AEDDefibManager.IsPadsAttached());
		}

		/// <summary>
		/// The requested state is ANDed with whether feedback is possible and whether pads are
		/// attached. For example, show true with pads off hides the window and reserves a height of
		/// 0. Nothing happens before the feedback window exists.
		/// </summary>
		private void DefibManager_QCPRFeedbackShown(bool show)
		{
			if (feedbackWindow != null)
			{
				show = show && AEDDefibManager.IsQCPRFeedbackPossible && AEDDefibManager.IsPadsAttached();

				if (show)
				{
					feedbackWindow.Show();
				}
				else
				{
					feedbackWindow.Hide();
				}
				if (m_MfcComponentAdapter != null)
				{
					// Tells the native monitor how much height to keep clear for the feedback
					// window: its full height while shown, otherwise 0.
					getMFCAdapter().reserveHeightForQCPR(show?
						(int)feedbackWindow.Height : 0);
				}
			}
		}

		/// <summary>
		/// The argument is not used; the desired visibility is read back from the AED manager and
		/// then filtered by the pad state.
		/// </summary>
		private void DefibManager_PadsAttached(bool attached)
		{
			// pads down and show?
			DefibManager_QCPRFeedbackShown(AEDDefibManager.IsQCPRFeedbackShown);
		}

		/// <summary>
		/// Passes the control's bounds offset by its padding. For example, Bounds.X 10 with
		/// Padding.Left 5 gives x = 15, while width and height are the control's full size.
		/// </summary>
		public void OnResize(object sender, EventArgs args)
		{
			int x=Bounds.X+Padding.Left;
			int y=Bounds.Y+Padding.Top;
			int w=Width;
			int h=Height;
			if (m_MfcComponentAdapter != null)
				m_MfcComponentAdapter.resizeWindow(x, y, w, h);
		}

		public void OnMove(object sender, EventArgs args)
		{
			int x=Bounds.X+Padding.Left;
			int y=Bounds.Y+Padding.Top;
			if (m_MfcComponentAdapter != null)
				m_MfcComponentAdapter.resizeWindow(x, y, -4711, -4711);

			if (defibWindow != null)
			{
				defibWindow.Top = parent.Top + previousRelativeDefibLocation.Y;
				defibWindow.Left = parent.Left + previousRelativeDefibLocation.X;
			}
			if (defibHeaderWindow != null)
			{
				defibHeaderWindow.Top = parent.Top + previousRelativeDefibHeaderLocation.Y;
				defibHeaderWindow.Left = parent.Left + previousRelativeDefibHeaderLocation.X;
			}
			if (feedbackWindow != null)
			{
				feedbackWindow.Top = parent.Top + previousRelativeQCPRLocation.Y;
				feedbackWindow.Left = parent.Left + previousRelativeQCPRLocation.X;
			}
			if (aedWindow != null)
			{
				// Unlike the other windows, the AED window is placed from the control's current
				// screen point rather than a stored offset, and sits below the header window.
				var relative = PointToScreen(Location);
				aedWindow.Top = relative.Y + AEDTopMargin + defibHeaderWindow.Height;
				aedWindow.Left = relative.X;
			}
		}

		public void synchronizeCurves()
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().synchronizeCurves();
		}

		public void PrepareToClose()
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().prepareToClose();

			ParameterMaker.sGet().SaveParameterLists();
		}

		/// <summary>
		/// rightPos is written only when a lab window exists, so the caller's starting value
		/// survives otherwise; PMShowLabsDialog relies on this to detect that no position was
		/// given.
		/// </summary>
		public IntPtr getLabWindow(ref int rightPos)
		{
			if (m_MfcComponentAdapter != null)
			{
				IntPtr labWindow = getMFCAdapter().getLabWindow();
				if (labWindow != IntPtr.Zero)
				{
					rightPos = getMFCAdapter().getLabWindowRightPos();
				}
				return labWindow;
			}
			return IntPtr.Zero;
		}

		public IntPtr getPMWindow()
		{
			if (m_MfcComponentAdapter != null)
				return getMFCAdapter().getPMWindow();

			return IntPtr.Zero;
		}

		/// <summary>
		/// Set by ConnectionObtained; it must be set before Launch, because Launch hands it to the
		/// adapter factory.
		/// </summary>
		private INetClient _connection;
		public void ConnectionObtained(INetClient newConnection)
		{
			_connection = newConnection;
		}

		/// <summary>
		/// Any exception is reported rather than thrown, so the adapter may stay null and the
		/// forwarding methods then become no-ops.
		/// </summary>
		protected void Launch()
		{
			try
			{
				// Publishes the current UI language as a two-letter code in the "lang" app setting
				// before the native component is created.
				ConfigurationManager.AppSettings["lang"] = System.Threading.Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

				// An empty mode or the placeholder "Select" is replaced by the mode saved in user
				// settings.
				if (String.IsNullOrEmpty(SessionManager.get().PatientMonitorEFMMode) || SessionManager.get().PatientMonitorEFMMode == "Select")
				{
					SessionManager.get().PatientMonitorEFMMode = PatientMonitorApplication.Properties.Settings.Default.PatientMonitorEFMMode;
				}

				// The native component receives the mode as a single "EFMMode:<mode>" string,
				// together with this control's window handle through ZalrevelWndManager.
				m_MfcComponentAdapter = MfcComponentAdapter.CreateInstance(new ZalrevelWndManager(this), 
					_connection, "EFMMode:" +SessionManager.get().PatientMonitorEFMMode);

				// Persists a real mode choice, so the next launch starts in the same mode if the
				// session provides none.
				if (!String.IsNullOrEmpty(SessionManager.get().PatientMonitorEFMMode) && SessionManager.get().PatientMonitorEFMMode != "Select")
				{
					PatientMonitorApplication.Properties.Settings.Default.PatientMonitorEFMMode = SessionManager.get().PatientMonitorEFMMode;
					PatientMonitorApplication.Properties.Settings.Default.Save();
				}

				// Connection string and command callback can only be set once the adapter exists,
				// which is why they follow CreateInstance.
				getMFCAdapter().setConnectionString(ConnectionString);

				getMFCAdapter().setCommandCallback(OnPMCommand);

				// just to have the call so it doesn't have to be called from two different places
				OnPMCommand(WM_SCENARIOUNPACKED);

				// Called with null arguments so the native window takes the control's current
				// bounds right away.
				OnResize(null, null);
			}
			catch(Exception e)
			{
				ClientWarningManager.get().reportException(e, "MFCPatientMonitorControl.ConnectionObtained: "+e.Message);
			}
		}

		/// <summary>
		/// Casts to the concrete adapter type; a null field yields null, which is why callers check
		/// m_MfcComponentAdapter first.
		/// </summary>
		public MfcComponentAdapter getMFCAdapter()
		{
			return (MfcComponentAdapter)(m_MfcComponentAdapter);
		}

		public bool IsParameterSupported(AllResponsesEnum responseId)
		{
			// Support is looked up per manikin type of the current session.
			return ManikinCapabilitiesModel.get().HasFeature(responseId, SessionManager.get().ManikinType);
		}

		public void UpdateGUIFromCapabilities()
		{
			if (m_MfcComponentAdapter != null)
			{
				// Passes 0 when digital oxygen saturation is supported for this manikin and 2 when
				// it is not.
				getMFCAdapter().CyanosisControlVisibleState(IsParameterSupported(AllResponsesEnum.prp_digitalOxySaturationValue) ? 0 : 2);
			}
		}

		/// <summary>
		/// Gives the native component this control's window handle to host it. Reading Handle
		/// forces the control's handle to be created if it does not exist yet.
		/// </summary>
		protected internal class ZalrevelWndManager : IWndManager
		{
			private Control m_Control;

			public ZalrevelWndManager(Control ctr)
			{
				m_Control = ctr;
			}

			public IntPtr GetExternFrame()
			{
				return m_Control.Handle;
			}
		}

		// From statemachine, at SIMULATOR launch
		public void SetEFMMode()
		{
			// The whole native start-up happens here, so ConnectionObtained and ConnectionString
			// must already be set.
			Launch();
		}

		public void SetupParameters()
		{
			// The lab dialog is created once and reused, and PMShowLabsDialog assumes it exists,
			// so this method must run before that one.
			if (selectLabDialog == null)
				selectLabDialog = new SelectLabTypeForm(_lleapEventHubHandlerService);

			selectLabDialog.SetupParameters();

			var pm = ParameterMaker.sGet();

			mPMLayoutListChanged = (ParameterDocEvent)pm.createServerMirrorParameter(parameterListName, "SAPS_layoutListChanged", ParameterType.Local);
			mPMLayoutListChanged.AddEventListener(PMLayoutListChangedEvent);
			mPMLayoutListChangedOnServer = (ParameterDocEvent)pm.createServerMirrorParameter(parameterListName, "SAPS_layoutListChangedOnServer", ParameterType.Local);

			actualLayoutIndex = (ParameterDocValue<int>)pm.createServerMirrorParameter(parameterListName, "PM_actualLayoutIndex", ParameterType.Local);
			actualLayoutIndex.AddValueListener(ActualLayoutIndexChanged);

			try
			{
				// first time we create a parameter for this CURRENT RELEASE (CT-10316 4.2)the linkbox will not know of it
				// any of the linkboxes we try to start via a LSB file (each new installation will have at least one) will 
				// not know of this parameter, and we will get an error; so we embrace this with a try catch to avoid
				// an error dialog
				mLinkboxExecutionMode = (ParameterDocValue<int>)pm.createServerMirrorParameter(parameterListName, "LinkboxExecutionMode", ParameterType.Local);
				// The exception is swallowed, so when creation fails no execution-mode listener
				// exists and LinkboxExecutionModeChanged never fires.
				mLinkboxExecutionMode.AddValueListener(LinkboxExecutionModeChanged);
			}
			catch (Exception)
			{
			}

			// Debrief files ready feature.
			mDebriefFilesReady = (ParameterDocEvent)pm.createServerMirrorParameter(parameterListName, "SAPS_debriefFilesReady", ParameterType.Local);
			mDebriefFilesReady.AddEventListener(DebriefFilesReadyChanged);
			mDebriefServerName = (ParameterDocValue<string>)pm.createServerMirrorParameter(parameterListName, "SAPS_AVS2ServerName", ParameterType.Local);

			mSessionReady = (ParameterDocEvent)pm.createServerMirrorParameter(parameterListName, "Session Ready For Start", ParameterType.Local);
			mSessionReady.AddEventListener(SessionReadyChanged);

			// The adapter only gets its own parameters if Launch has already run before this call.
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().setupParameters();

			// Note: There can be multiple subscribers, so make sure this unsubscribes prior to subscribing.
			SessionManager.get().SessionLicenseChanged -= SessionLicenseChanged;
			SessionManager.get().SessionLicenseChanged += SessionLicenseChanged;

			// The performance manager is only set up together with the defib managers.
			if (HaveDefibPossibility)
			{
				manualDefibManager.SetupParameters();
				AEDDefibManager.SetupParameters();

				PerformanceManager.Instance.SetupParameters();
			}
		}

		/// <summary>
		/// Values 1 and 2 request shutdown, and 2 also requests a restart. For example, value 2
		/// gives restart = true, stores 3, then calls ShutDown(false, true). The value is moved to
		/// 3 before shutting down so it falls outside the handled range; values 0 and 3 or more are
		/// ignored.
		/// </summary>
		private void LinkboxExecutionModeChanged(object sender, EventArgs args)
		{
			if (mLinkboxExecutionMode.paramValue > 0 && mLinkboxExecutionMode.paramValue < 3)
			{
				var restart = (mLinkboxExecutionMode.paramValue == 2);
				mLinkboxExecutionMode.paramValue = 3;
				StartupLib.ShutDown(shutdownSimulator: false, restart);
			}
		}

		private void ActualLayoutIndexChanged(object sender, EventArgs e)
		{
			// Relies on the enum ordering: every layout value from EFM_MODE through PEDI_MODE
			// shares the default title. Indexes matching none of the branches leave the title
			// unchanged.
			if (actualLayoutIndex.paramValue >= (int)PMGraphicalModes.EFM_MODE && actualLayoutIndex.paramValue <= (int)PMGraphicalModes.PEDI_MODE)
			{
				parent.Text = resources.GetString("$this.Text");
			}
			else if (actualLayoutIndex.paramValue == (int)PMGraphicalModes.AED_MODE)
			{
				parent.Text = resources.GetString("aedMode");
			}
			else if (actualLayoutIndex.paramValue == (int)PMGraphicalModes.DEFIB_MODE)
			{
				parent.Text = resources.GetString("defibMode");
			}
		}

		// From statemachine at PATIENT MONITOR START
		public void SetEFMModeText()
		{
			parent.Text = resources.GetString("efmMode");
		}

		private void SessionLicenseChanged(LicenseType licenseType)
		{
			CheckSessionLicense();
		}

		/// <returns>True if it is ok to play.</returns>
		public bool CheckSessionLicense()
		{
			switch (SessionManager.get().SessionLicense)
			{
				case LicenseType.None:
					MessageBox.Show(parent, string.Format(PatientMonitorApplication.Properties.Resources.NotAllowedToConnect3, Environment.MachineName, "Simulation Engine", "LLEAP"));
					parent.Close();
					return false;
				default:
					if (StartupLib.IsConnectedDirectlyToSimPadLinkBox)
					{
						// in this case the LicenseLib is not active and the license needed continues to reside on the SimPad
						var patientMonitorIsUnLicensed = !LicenseLib.LicenseManager.HasFeature((FeatureEnum)104); //104 is pm 
						if (patientMonitorIsUnLicensed)
						{
							var result = MessageBox.Show(string.Format(ZalrevelUserControls.Properties.Resources.NeedZalrevelPatientMonitorLicenseToConnectToSimPadLinkBox, Simulator.GetManikinDisplayName(SessionManager.get().ManikinType)) + "\n" + ZalrevelUserControls.Properties.Resources.OpenLicenseManagerQuestion, ZalrevelUserControls.Properties.Resources.NeedsLicenseCaption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
							if (result == DialogResult.Yes)
							{
								LicenseLib.LicenseManager.OpenLicenseManagerApplication(closeSimulator: true, isModal: false);
							}
							Environment.Exit(0);
							return false;
						}
						return true;
					}
					return true;
			}
		}

		public void PMShowLabsDialog()
		{
			// int.MaxValue marks "no right edge known"; getLabWindow overwrites it only when a lab
			// window exists.
			var rightPos = int.MaxValue;
			var labWindow = getLabWindow(ref rightPos);

			if (!selectLabDialog.Visible)
			{
				selectLabDialog.Show(new WindowWrapper(labWindow));
			}

			if (rightPos != int.MaxValue)
			{
				// Right-aligns the dialog to the lab window while keeping its current Y. For
				// example, rightPos 1200 and a width of 300 give X = 900.
				selectLabDialog.Location = new Point(rightPos - selectLabDialog.Width, selectLabDialog.Location.Y);
			}
		}

		public void ShowVolumes()
		{
			if (defibHeaderWindow != null)
			{
				defibHeaderWindow.ShowVolumes();
			}
		}

		/// <summary>
		/// Coordinates are in screen pixels. An empty or inverted area (right &lt;= left) is
		/// ignored. On first use the windows are created and owned by the native monitor window; if
		/// that window does not exist yet, the method returns and a later call tries again.
		/// </summary>
		public void ShowDefibWindow(bool show, int top, int left, int bottom, int right)
		{
			if (!HaveDefibPossibility) return;
			try
			{
				if (show)
				{
					if (right <= left)
					{
						return;
					}
					var firstShowing = defibWindow == null;
					if (firstShowing)
					{
						IntPtr pmWindow = getPMWindow();
						if (pmWindow == IntPtr.Zero)
						{
							return;
						}

						// Create offscreen windows
						defibWindow = new ManualDefibWindow(manualDefibManager);
						defibWindow.ShowInTaskbar = false;
						var defibWindowHelper = new WindowInteropHelper(defibWindow) { Owner = pmWindow };

						defibHeaderWindow = new ManualDefibHeaderWindow(AEDDefibManager, manualDefibManager, _lleapEventHubHandlerService);
						defibHeaderWindow.ShowInTaskbar = false;
						var defibHeaderWindowHelper = new WindowInteropHelper(defibHeaderWindow) { Owner = pmWindow };

						//AED and QCPRFeedback shares the defib pads, 
						//the QCPR monitor needs to know when the defib manager
						if (IsQcprFeedbackPossible())
						{
							AEDDefibManager.PadsAttached += DefibManager_PadsAttached;
							AEDDefibManager.PowerOn += DefibManager_PowerOn;
							AEDDefibManager.QCPRFeedbackShown += DefibManager_QCPRFeedbackShown;
							feedbackWindow = new QCPRFeedbackWindow(_lleapEventHubHandlerService);
							feedbackWindow.ShowInTaskbar = false;
							var feedbackWindowHelper = new WindowInteropHelper(feedbackWindow) { Owner = pmWindow };
						}
					}
					// Captured before Show so the state machine is enabled only when the window
					// changes from hidden to visible.
					var wasVisible = defibWindow.IsVisible;
					defibWindow.Show();
					defibWindow.Top = top;
					defibWindow.Left = left;
					defibWindow.Height = bottom - top;
					defibWindow.Width = right - left;
					previousRelativeDefibLocation.X = left - parent.Left;
					previousRelativeDefibLocation.Y = top - parent.Top;

					// The header spans the control's full width, from the control's top down to
					// the defib area's top. For example, control screen Y 100 and top 400 give a
					// header height of 300.
					var screenLocation = PointToScreen(new Point(0, 0));
					defibHeaderWindow.Show();
					defibHeaderWindow.Top = screenLocation.Y;
					defibHeaderWindow.Left = screenLocation.X;
					defibHeaderWindow.Width = Width;
					defibHeaderWindow.Height = top - defibHeaderWindow.Top;
					previousRelativeDefibHeaderLocation.X = screenLocation.X - parent.Left;
					previousRelativeDefibHeaderLocation.Y = screenLocation.Y - parent.Top;
					defibHeaderWindow.Focus();

					//put the feedback monitor centered all the way down from the defib 
					//here using the defib header as the top, but it could be anywhere
					var feedbackHeight = parent.Height / 6;
					if (feedbackWindow != null)
					{
						feedbackWindow.Top = bottom - feedbackHeight;
						feedbackWindow.Height = feedbackHeight;
						feedbackWindow.Left = screenLocation.X;
						feedbackWindow.Width = defibWindow.Left - feedbackWindow.Left;

						previousRelativeQCPRLocation.X = screenLocation.X - parent.Left;
						previousRelativeQCPRLocation.Y = (int)feedbackWindow.Top - parent.Top;
					}

					// The pad check runs after the windows are sized, so the height reserved for
					// feedback matches the window; Startup is called only once for each window.
					if (firstShowing)
					{
						//if defib (and the qcpr feedback) is shown the first time we check the sate of the pads
						DefibManager_PadsAttached(AEDDefibManager.IsPadsAttached());

						defibWindow.Startup();
						defibHeaderWindow.Startup();
						feedbackWindow?.Startup();
					}
					if (!wasVisible)
					{
						defibWindow.EnableStatemachine(true);
					}
					defibHeaderWindow.UpdateSize(defibWindow.Width, false);
				}
				else if (defibWindow != null)
				{
					// Hiding also turns the defib state machine off, balancing the enable done
					// when it becomes visible again.
					defibWindow.Hide();
					defibWindow.EnableStatemachine(false);
					defibHeaderWindow.Hide();
					feedbackWindow?.Hide();
				}
			}
			catch (Exception e)
			{
				ClientWarningManager.get().reportException(e, "PMControl.ShowDefibWindow: " + e.Message);
			}
		}

		/// <summary>
		/// ECG top stored relative to the control's screen top; SetAEDCurveWindow uses it to shift
		/// the curve area.
		/// </summary>
		protected int aedEcgTopMargin;
		/// <summary>
		/// Works like ShowDefibWindow but stacks header and AED view vertically over the whole
		/// control; the AED view is created once and is skipped when no defib features exist.
		/// </summary>
		public void ShowAEDWindow(bool show, int ecgTopMargin)
		{
			if (!HaveDefibPossibility) return;
			if (show)
			{
				var screenLocation = PointToScreen(new Point(0, 0));
				aedEcgTopMargin = ecgTopMargin - screenLocation.Y;
				AEDTopMargin = 0;
				var firstShowing = aedWindow == null;
				if (firstShowing)
				{
					var pmWindow = getPMWindow();
					if (pmWindow == IntPtr.Zero)
					{
						return;
					}

					// Create offscreen windows
					aedWindow = new AEDView(AEDDefibManager, _lleapEventHubHandlerService);
					aedWindow.ShowInTaskbar = false;
					var aedWindowHelper = new WindowInteropHelper(aedWindow) { Owner = pmWindow };
					// This replaces any header made for the manual defib, which is closed first, so
					// one header window is used by whichever view was shown last.
					defibHeaderWindow?.Close();
					defibHeaderWindow = new ManualDefibHeaderWindow(AEDDefibManager, manualDefibManager, _lleapEventHubHandlerService);
					defibHeaderWindow.ShowInTaskbar = false;
					var defibHeaderWindowHelper = new WindowInteropHelper(defibHeaderWindow) { Owner = pmWindow };
				}
				// Same placement rule as OnMove, so a later form move keeps the AED window where
				// it is put here.
				var parentRelative = PointToScreen(Location);
				defibHeaderWindow.Show();
				defibHeaderWindow.Top = screenLocation.Y;
				defibHeaderWindow.Left = screenLocation.X;
				defibHeaderWindow.Width = Width;
				defibHeaderWindow.Height = ecgTopMargin - defibHeaderWindow.Top;
				previousRelativeDefibHeaderLocation.X = screenLocation.X - parent.Left;
				previousRelativeDefibHeaderLocation.Y = screenLocation.Y - parent.Top;
				var wasVisible = aedWindow.IsVisible;
				aedWindow.Show();
				aedWindow.Top = parentRelative.Y + AEDTopMargin + defibHeaderWindow.Height;
				aedWindow.Left = parentRelative.X;
				// When header and margin are taller than the control, the negative remainder's
				// absolute value is used. For example, Height 200 and a header of 250 give an AED
				// height of 50.
				if (Height - AEDTopMargin - defibHeaderWindow.Height < 0)
				{
					aedWindow.Height = Math.Abs(Height - AEDTopMargin - defibHeaderWindow.Height);
				}
				else
				{
					aedWindow.Height = Height - AEDTopMargin - defibHeaderWindow.Height;
				}
				aedWindow.Width = Width;

				// Startup is called only on first creation, and the state machine is enabled only
				// on a hidden-to-visible change.
				if (firstShowing)
				{
					aedWindow.Startup();
				}
				if (!wasVisible)
				{
					aedWindow.EnableStatemachine(true);
				}
				defibHeaderWindow.Focus();
				if (firstShowing)
				{
					defibHeaderWindow.Startup();
				}
				defibHeaderWindow.UpdateSize(aedWindow.Width, true);
			}
			else if (aedWindow != null)
			{
				aedWindow.Hide();
				aedWindow.EnableStatemachine(false);
				defibHeaderWindow.Hide();
			}
		}

		/// <summary>
		/// Wraps a raw window handle so the WinForms Show(owner) overload can take the native lab
		/// window as owner.
		/// </summary>
		public class WindowWrapper : System.Windows.Forms.IWin32Window
		{
			private IntPtr _hwnd;

			public WindowWrapper(IntPtr handle)
			{
				_hwnd = handle;
			}

			public IntPtr Handle
			{
				get { return _hwnd; }
			}
		}

		private void PMLayoutListChangedEvent(object sender, EventArgs args)
		{
			// CT-15065 no longer triggered from statemachine; it is just too late
			// now it is triggered from LAUIL every time a file in the patientmonitorfiles directory is updated
			// this caused problems because other applications (the hemostat prop for example) would delete 
			// files and create new ones short lived, and PMCONTROL finding these files and triggering this
			// event, making another application crash although it had nothing with those files.
			string LocalMonitorFileDirectory = FolderManager.Get().GetLocalMonitorFileDirectory();
			// Layouts are copied only if the local directory exists, but the server-side event is
			// fired in every case.
			if (Directory.Exists(LocalMonitorFileDirectory))
			{
				SessionManager.get().copyLayoutsToServer(LocalMonitorFileDirectory);
			}
			mPMLayoutListChangedOnServer.TriggerEvent(this, null);
		}

		/// <summary>
		/// Brings both the process and this control's window to the foreground; any failure is
		/// swallowed.
		/// </summary>
		private void SessionReadyChanged(object sender, EventArgs args)
		{
			try
			{
				WindowHelper.ForceAppForeground(System.Diagnostics.Process.GetCurrentProcess());
				WindowHelper.ForceAppForeground(Handle);
			}
			catch
			{
			}
		}

		/// <summary>
		/// When the ff parameter has been set, and a simviewer is present, 
		/// we will bring the sim viewer app to the foreground after 3 seconds.
		/// </summary>
		private void DebriefFilesReadyChanged(object sender, EventArgs args)
		{
			try
			{
				if (MasterManager.get().IsUsingSessionViewer)
				{
					// Compares every unicast address of every interface with the server name
					// parameter as plain strings, so only a server address on this machine
					// matches. Each match blocks the calling thread for 3000 ms before raising the
					// viewer window.
					foreach (System.Net.NetworkInformation.NetworkInterface netInterface in NetworkInterface.GetAllNetworkInterfaces())
					{
						foreach (var addr in netInterface.GetIPProperties().UnicastAddresses)
						{
							if (addr.Address.ToString() == mDebriefServerName.paramValue)
							{
								Thread.Sleep(3000);
								WindowHelper.BringToFrontIfExist("SimViewer");
							}
						}
					}
				}
			}
			catch
			{
			}
		}

		public void SetSyncMode(bool value)
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().setSyncMode(value);
		}

		/// <summary>
		/// With no adapter the pace is treated as acceptable.
		/// </summary>
		public bool CheckIfPaceOk(int time)
		{
			if (m_MfcComponentAdapter != null)
				return getMFCAdapter().checkIfPaceOk(time);
			return true;
		}

		public void SetAEDCurveWindow(int top, int left, int height, int width)
		{
			// The curve area is shifted up by the label height and shortened by half of it. For
			// example, a margin of 20 gives 50, so top 300 becomes 250 and height 400 becomes 375.
			int labelHeight = aedEcgTopMargin + 30;

			if (m_MfcComponentAdapter != null)
				getMFCAdapter().setAEDCurveWindow(top - labelHeight, left, height - labelHeight / 2, width);
		}

		/// <summary>
		/// Returns -1 when the native component is not running.
		/// </summary>
		public int GetHeartRate()
		{
			if (m_MfcComponentAdapter != null)
			{
				return getMFCAdapter().getHeartRate();
			}
			return -1;
		}

		public void ShowMainSetup()
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().showMainSetup();
		}

		public void ShowMedia(bool toggle)
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().showMedia(toggle);
		}

		public void ShowLabs(bool toggle)
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().showLabs(toggle);
		}

		public void ShowXRays(bool toggle)
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().showXRays(toggle);
		}

		public bool IsECGVisible()
		{
			if (m_MfcComponentAdapter != null)
				return getMFCAdapter().isECGVisible();
			return false;
		}

		public bool IsPadsECGVisible()
		{
			if (m_MfcComponentAdapter != null)
				return getMFCAdapter().isPadsECGVisible();
			return false;
		}

		/// <summary>
		/// Requires both that the monitor is not connected directly to the link box and that the
		/// manikin supports CPR feedback; it is checked once, when the defib windows are first
		/// created.
		/// </summary>
		public bool IsQcprFeedbackPossible() 
		{
			return !StartupLib.IsConnectedDirectlyToSimPadLinkBox
			       && IsParameterSupported(AllResponsesEnum.prp_cprFeedback);
		}

		public void SetECGLead(int newLead)
		{
			if (m_MfcComponentAdapter != null)
				getMFCAdapter().setECGLead(newLead);
		}

		// commands received from the cpp
		private const int WM_USER = 0x0400;

		private const int WM_SCENARIOUNPACKED = WM_USER + 544;
		private const int WM_DEBRIEFINGFAILED = WM_USER + 545;
		private const int WM_ECGQRSSIGNAL = WM_USER + 546;

		/// <summary>
		/// Scenario-unpacked pushes freshly read monitor parameters to the adapter. A QRS signal
		/// syncs both defib managers, but only when they exist. Any other id, including
		/// debriefing-failed, falls through with no action.
		/// </summary>
		private void OnPMCommand(int id)
		{
			if (id == WM_SCENARIOUNPACKED)
			{
				if (m_MfcComponentAdapter != null)
					m_MfcComponentAdapter.SetMonitorParametersChanged(MonitorParametersReader.getMonitorParameters());
			}
			else if (id == WM_ECGQRSSIGNAL && HaveDefibPossibility)
			{
				manualDefibManager.QrsEcgSync();
				AEDDefibManager.QrsEcgSync();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The background is made transparent after layout resumes; the rest sets only the name and
		/// font-based scaling.
		/// </summary>
		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Name = "PMControl";
			ResumeLayout(false);
			PerformLayout();
			BackColor = Color.Transparent;
		}
	}
}
