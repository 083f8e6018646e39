// Stand-in for the connection part of the outside media-server SDK that
// MediaServerChannelController imports: the manager proxy that connects to a server, the app
// servers it creates and the exception a stolen channel raises. The server it reaches is the
// in-memory MediaServer at ServerSettings.HostAddress.
using System;
using System.Collections.Generic;
using System.Linq;
using MediaServerSdk.ChanStatus;
using MediaServerSdk.ConfigMgr;
using MediaServerSdk.Control;
using MediaServerSdk.MediaMgr;
using MediaServerSdk.Status;
using MediaServerSdk.TransferQueue;

namespace MediaServerSdk.AppServer
{
    /// <summary>
    /// Raised by a channel controller whose channel another client has taken.
    /// </summary>
    public class StolenChannelException : Exception
    {
        public StolenChannelException(string message) : base(message) { }
    }

    public interface IAppServer
    {
        bool IsSuspended { get; }
        void CloseConnection();
        IMediaMgr CreateMediaMgr(string appName);
        IXfrQueue CreateXfrQueue(string appName);
        IConfigMgr CreateConfigMgr(string appName);
        IChanStatus CreateChanStatus(string appName, int chanIndex);
    }

    /// <summary>
    /// Connect binds the proxy to the in-memory MediaServer registered under the host, and every
    /// call that reads Server before that, or after Disconnect, throws InvalidOperationException.
    /// State shared between proxies (the server's app servers, the channel owners and the restart
    /// flag) is read and changed under server.Sync. CreateAppServer reuses a live app server of the
    /// same suite from the server's list, even one another proxy created, and records it in this
    /// proxy's list. Disconnect closes every app server in that list and releases the channels this
    /// proxy owns. While the server is restarting, creating app servers, controllers or managers
    /// throws the service error.
    /// </summary>
    public class AppServerMgrProxy
    {
        private string _host;
        private string _user;
        private MediaServer _server;
        internal readonly List<AppServerImpl> AppServers = new List<AppServerImpl>();

        public void SetHost(string host)
        {
            _host = host;
        }

        public void SetUserCredentials(string user, string password, string domain, bool useDefault)
        {
            _user = user;
        }

        /// <summary>
        /// Succeeds when a server answers on the host and a user name was given.
        /// </summary>
        public bool Connect()
        {
            MediaServer server = MediaServer.Find(_host);
            if (server == null || string.IsNullOrEmpty(_user))
                return false;
            _server = server;
            return true;
        }

        public bool Disconnect()
        {
            MediaServer server = _server;
            if (server == null)
                return false;
            lock (server.Sync)
            {
                foreach (AppServerImpl appServer in AppServers)
                    appServer.Close();
                AppServers.Clear();
                foreach (Channel channel in server.Channels.Values.Where(c => c.Owner == this))
                    channel.Owner = null;
                _server = null;
            }
            return true;
        }

        public bool IsConnected()
        {
            return _server != null;
        }

        internal MediaServer Server
        {
            get
            {
                if (_server == null)
                    throw new InvalidOperationException("Not connected");
                return _server;
            }
        }

        public int AppServerCount
        {
            get
            {
                MediaServer server = _server;
                if (server == null)
                    return 0;
                lock (server.Sync)
                {
                    return AppServers.Count(a => a.Alive);
                }
            }
        }

        /// <summary>
        /// Returns the app server of the suite, creating it when the suite has none yet.
        /// </summary>
        public IAppServer CreateAppServer(string suiteName, string appName, out bool isNew)
        {
            MediaServer server = Server;
            lock (server.Sync)
            {
                if (server.Restarting)
                    throw MediaServer.ServiceGone();
                AppServerImpl appServer = server.AppServers.FirstOrDefault(a => a.Alive && a.Suite == suiteName);
                isNew = appServer == null;
                if (isNew)
                {
                    appServer = new AppServerImpl(server, this, suiteName, appName);
                    server.AppServers.Add(appServer);
                }
                if (!AppServers.Contains(appServer))
                    AppServers.Add(appServer);
                return appServer;
            }
        }

        public void GetSystemStatus(out string status, out BootStage bootStage, out BootCode bootCode)
        {
            MediaServer server = Server;
            lock (server.Sync)
            {
                bool restarting = server.Restarting;
                status = restarting ? "Restarting" : "Normal";
                bootStage = restarting ? BootStage.Starting : BootStage.Done;
                bootCode = restarting ? BootCode.System_Restarting : BootCode.System_Normal;
            }
        }

        public void GetIdInfo(IdComp component, out string info)
        {
            MediaServer server = Server;
            switch (component)
            {
                case IdComp.IdComp_AppServerMgr:
                    info = ServerSettings.SoftwareVersion;
                    break;
                case IdComp.IdComp_MediaClipStore:
                    lock (server.Sync)
                    {
                        info = string.Format("Board Id: 0x{0:X2}, Channels: {1}", ServerSettings.BoardId, server.Config.SelectNodes("//Channel").Count);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException("component");
            }
        }

        public void SystemRestart()
        {
            MediaServer server = Server;
            lock (server.Sync)
            {
                server.Restart();
            }
        }

        /// <summary>
        /// Returns a controller of the channel and makes this client its owner, so any controller
        /// another client holds on it becomes stolen.
        /// </summary>
        public object GetController(int chanIndex)
        {
            MediaServer server = Server;
            lock (server.Sync)
            {
                if (server.Restarting)
                    throw MediaServer.ServiceGone();
                Channel channel = server.GetChannel(chanIndex);
                channel.Owner = this;
                return new PlayerRecorder(server, this, channel);
            }
        }
    }

    internal sealed class AppServerImpl : IAppServer, IDisposable
    {
        public readonly MediaServer Server;
        public readonly AppServerMgrProxy Proxy;
        public readonly string Suite;
        public readonly string AppName;
        public bool Alive = true;

        public AppServerImpl(MediaServer server, AppServerMgrProxy proxy, string suite, string appName)
        {
            Server = server;
            Proxy = proxy;
            Suite = suite;
            AppName = appName;
        }

        /// <summary>
        /// Throws the service error of a server that no longer holds this app server. The caller
        /// holds Server.Sync.
        /// </summary>
        public void Check()
        {
            if (!Alive || Server.Restarting)
                throw MediaServer.ServiceGone();
        }

        public bool IsSuspended
        {
            get
            {
                lock (Server.Sync)
                {
                    return !Alive || Server.Restarting;
                }
            }
        }

        internal void Close()
        {
            Alive = false;
            Server.AppServers.Remove(this);
        }

        public void CloseConnection()
        {
            lock (Server.Sync)
            {
                Close();
            }
        }

        public void Dispose()
        {
            CloseConnection();
        }

        public IMediaMgr CreateMediaMgr(string appName)
        {
            lock (Server.Sync)
            {
                Check();
                return new MediaManager(this);
            }
        }

        public IXfrQueue CreateXfrQueue(string appName)
        {
            lock (Server.Sync)
            {
                Check();
                return new XfrQueue(this);
            }
        }

        public IConfigMgr CreateConfigMgr(string appName)
        {
            lock (Server.Sync)
            {
                Check();
                return new ConfigManager(this);
            }
        }

        public IChanStatus CreateChanStatus(string appName, int chanIndex)
        {
            lock (Server.Sync)
            {
                Check();
                return new ChannelStatus(this, Server.GetChannel(chanIndex));
            }
        }
    }
}
