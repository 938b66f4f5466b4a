// Stand-in for the maker's start-up library: keeps the auto-connect host and the start-up
// callbacks, connects the stand-in client and calls the callbacks in the order they were added.
// The connection to the stand-in server is never lost, so the connection check and the
// parameter updates have nothing to do.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;
using NetClientLib;
using ZalrevelUserControlsPublic.Startup;

namespace Zalrevel.Startup
{
    public delegate bool StartApplicationDelegate();

    public enum ConnectionRestoredResult
    {
        OK,
        FAILED,
        RESET_CONNECTION
    }

    public static class StartupLib
    {
        private static string autoConnectHost = "";
        private static StartApplicationDelegate afterStartup;
        private static readonly List<Action<INetClient>> connectionEstablished = new List<Action<INetClient>>();
        private static readonly List<Action> parameterInitialisers = new List<Action>();
        internal static Func<bool> ConnectionLost;
        internal static Func<ConnectionRestoredResult> ConnectionRestored;

        // The stand-in server is no link box.
        public static bool IsConnectedDirectlyToSimPadLinkBox
        {
            get { return false; }
        }

        public static void Initialize(string title, LleapEventHubHandlerService service)
        {
            ZalrevelUserControlsPublic.Tools.Tools.ProgramName = title;
        }

        public static void ChangeAutoConnectArgs(string host)
        {
            autoConnectHost = host;
        }

        public static void ClearAutoConnect()
        {
            autoConnectHost = "";
        }

        public static string GetConnectionHostName()
        {
            return autoConnectHost;
        }

        public static void HandleConfigurationErrorsException(ConfigurationErrorsException ex)
        {
            StartupState.ConfigurationErrorsHandler.Handle(ex);
        }

        public static void AddConnectionEstablished(Action<INetClient> connectionEstablishedCallback)
        {
            connectionEstablished.Add(connectionEstablishedCallback);
        }

        public static void AddParameterInitialiser(Action parameterInitialiser)
        {
            parameterInitialisers.Add(parameterInitialiser);
        }

        public static void ConnectionEstablishedInvoke()
        {
            foreach (var callback in connectionEstablished)
            {
                callback(NetClientManager.sGet().Client);
            }
        }

        public static void ParameterInitialiseInvoke()
        {
            foreach (var initialiser in parameterInitialisers)
            {
                initialiser();
            }
        }

        public static void SetAfterStartupDelegate(StartApplicationDelegate startApplication)
        {
            afterStartup = startApplication;
        }

        public static bool Startup(bool showConnectionDialog, bool batch)
        {
            NetClientManager.sGet().Client = new NetClient(string.IsNullOrEmpty(autoConnectHost) ? "localhost" : autoConnectHost);
            return afterStartup();
        }

        public static void SetReconnectDelegates(Func<bool> connectionLost, Func<ConnectionRestoredResult> connectionRestored)
        {
            ConnectionLost = connectionLost;
            ConnectionRestored = connectionRestored;
        }

        public static void StartParameterUpdate(int interval)
        {
        }

        public static void StartConnectionCheck()
        {
        }

        public static void UpdateExecutionMode()
        {
        }

        public static void ShutDown(bool shutdownSimulator, bool restart)
        {
            if (restart)
            {
                Application.Restart();
            }
            else
            {
                Application.Exit();
            }
        }
    }
}
