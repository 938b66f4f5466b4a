// Stand-in for the maker's network client and data libraries: the client of the stand-in
// server, which is never lost, the warning log, and the server's session-viewer and logging state.
using System;
using ZalrevelUserControlsPublic.Tools;

namespace NetClientLib
{
    public interface INetClient
    {
        string getServerAddress();
    }

    internal class NetClient : INetClient
    {
        private readonly string serverAddress;

        internal NetClient(string serverAddress)
        {
            this.serverAddress = serverAddress;
        }

        public string getServerAddress()
        {
            return serverAddress;
        }
    }

    public class NetClientManager
    {
        private static readonly NetClientManager instance = new NetClientManager();

        internal INetClient Client;

        public static NetClientManager sGet()
        {
            return instance;
        }

        public void terminateClient()
        {
            Client = null;
        }

        public void stopClient()
        {
            Client = null;
        }

        // The server's jobs: the stand-in server has none.
        public void addOldJobs()
        {
        }
    }
}

namespace NetDataLib
{
    public class ClientFacade
    {
        private static readonly ClientFacade instance = new ClientFacade();

        internal uint ReceiveContentFilter;

        public static ClientFacade sGet()
        {
            return instance;
        }

        public void SetReceiveContentFilter(uint filter)
        {
            ReceiveContentFilter = filter;
        }
    }

    public class ClientWarningManager
    {
        private static readonly ClientWarningManager instance = new ClientWarningManager();

        public static ClientWarningManager get()
        {
            return instance;
        }

        public void reportException(Exception ex, string text)
        {
            Log.Error(ex, text);
        }

        public void addDataToLocalLog(string text)
        {
            Log.Info(text);
        }
    }

    public class ParameterLogger
    {
        private static readonly ParameterLogger instance = new ParameterLogger();

        public static ParameterLogger Get()
        {
            return instance;
        }

        public bool LoggingEnabled { get; internal set; }
    }

    public class MasterManager
    {
        private static readonly MasterManager instance = new MasterManager();

        public static MasterManager get()
        {
            return instance;
        }

        public bool IsUsingSessionViewer { get; internal set; }
    }
}
