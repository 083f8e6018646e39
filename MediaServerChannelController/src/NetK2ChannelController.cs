/*
 * Connects a channel controller to a remote media server through an app-server manager proxy, then
 * answers bin, clip, thumbnail and configuration queries through the interfaces that the proxy
 * hands out. OpenConnection builds the proxy, app server, media manager and transfer queue in that
 * order, and CloseConnection releases them in roughly reverse order. Query methods fetch the
 * interface they need through getters and mostly report failure as false or -1 rather than
 * throwing. Bin listings open a server-side result set, read it in pages of NUM_PER_POLL names,
 * then close it, also on the error path. IsConnected combines an ICMP ping, a system-status check
 * and the proxy's app-server count.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;
using MediaServerSdk.AppServer;
using MediaServerSdk.TransferQueue;
using MediaServerSdk.MediaMgr;
using MediaServerSdk.ConfigMgr;
using System.Net.NetworkInformation;
using System.Runtime.Remoting;
using System.Net.Sockets;

namespace MediaServerChannelController
{
    public partial class NetK2ChannelController : MediaServerChannelController
    {
        /// <summary>
        /// Integer codes for a transfer's state: one pending code, one in-progress code and three
        /// end states (done, error, aborted).
        /// </summary>
        private const int TRANSFER_STATUS_PENDING = 0;
        private const int TRANSFER_STATUS_TRANSFERING = 1;
        private const int TRANSFER_STATUS_DONE = 2;
        private const int TRANSFER_STATUS_ERROR = 3;
        private const int TRANSFER_STATUS_ABORTED = 4;

        public const string DEFAULT_VOLUME = "V:";
        public const string DEFAULT_BIN = "default";
        /// <summary>
        /// Page size for GetResultProperty reads. A bin listing of 300 names is read as 128, 128
        /// and 44, and the short last page ends the loop.
        /// </summary>
        public const int NUM_PER_POLL = 128;
        public const int WAIT_STATUS_POLL = 200;
        public const int WAIT_STATUS_TIMEOUT = 10000;

        /// <summary>
        /// Created in OpenConnection and cleared in CloseConnection, in both cases under
        /// AppServerMgrProxyLock.
        /// </summary>
        private AppServerMgrProxy m_appServerMgrProxy;
        private IAppServer m_appServer;
        private IMediaMgr m_mediaMgr;
        private IXfrQueue m_xfrQueue;
        private string m_strAppName;
        private string m_strUserName;
        private string m_strPassword;
        private string m_strDomain;
        private string m_strSuiteName;
        /// <summary>
        /// Cleared whenever a media manager is created or released, so a fresh connection never
        /// starts in the suspended state.
        /// </summary>
        private bool isMediaMgrSuspended;
        /// <summary>
        /// Holds the result of the most recent IsConnected call, including false after an
        /// exception.
        /// </summary>
        private bool isPreviouslyConnected;

        /// <summary>
        /// Chains to the five-argument constructor with a fixed administrator account and an empty
        /// domain.
        /// </summary>
        public NetK2ChannelController(string strAppName, string strSuiteName)
            : this(strAppName, strSuiteName, "administrator", "<default-password>", "") { }

        /// <summary>
        /// Same as the full constructor with an empty domain.
        /// </summary>
        public NetK2ChannelController(string strAppName, string strSuiteName, string username, string password)
            : this(strAppName, strSuiteName, username, password, "") { }

        /// <summary>
        /// Serialises creating, disconnecting and clearing m_appServerMgrProxy, so one thread
        /// cannot swap the proxy while another is disconnecting it.
        /// </summary>
        private object AppServerMgrProxyLock = new object();
        private readonly object _thumbnailLock = new object();
        private readonly object _volumeLock = new object();

        private System.Version ver8 = new Version("8.0.2.1620");
        private System.Version ver7 = new Version("7.4.2.1625");
        private System.Version ver8Above = new Version("8.0.0.0000");

        /// <summary>
        /// Only stores the identity and credentials. Nothing touches the network until
        /// OpenConnection is called.
        /// </summary>
        public NetK2ChannelController(string strAppName, string strSuiteName, string strUserName, string strPassword, string strDomain)
            : base()
        {
            m_strAppName = strAppName;
            m_strUserName = strUserName;
            m_strPassword = strPassword;
            m_strDomain = strDomain;
            m_strSuiteName = strSuiteName;
        }

        /// <summary>
        /// Returns true only when the proxy connects and both the app server and media manager are
        /// created. The transfer queue may end up null without failing the call if its creation
        /// throws. Any failure after the proxy exists goes through CloseConnection, so a false
        /// result leaves no half-built interfaces behind.
        /// </summary>
        public override bool OpenConnection(string strHostName)
        {
            // Close Connection before to open ithe new one,
            CloseConnection();
            //Updated to avoid dll crash while entering the wrong IP address
            if (strHostName == string.Empty)
                return false;
            // The host is stored before connecting so the log lines below can name it. It is set
            // back to empty if Connect fails, so Ping and GetServerName then see no server.
            m_strServerName = strHostName;
            try
            {
                lock (this.AppServerMgrProxyLock)
                {
                    m_appServerMgrProxy = new AppServerMgrProxy();
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre SetHost", m_strServerName);
                    m_appServerMgrProxy.SetHost(m_strServerName);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post SetHost", m_strServerName);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre SetUserCredentials [{1}][{2}][{3}]", m_strServerName, m_strUserName, "****", m_strDomain);
                    // The password is masked in the log lines around this call, while the real
                    // value goes to the proxy.
                    m_appServerMgrProxy.SetUserCredentials(m_strUserName, m_strPassword, m_strDomain, false);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post SetUserCredentials [{1}][{2}][{3}]", m_strServerName, m_strUserName, "****", m_strDomain);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre Connect", m_strServerName);
                    bool bConnected = m_appServerMgrProxy.Connect();
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post Connect", m_strServerName);
                    if (!bConnected)
                    {
                        m_strServerName = string.Empty;
                        return false;
                    }
                }
                bool isNewAppServer = false;
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CreateAppServer [{1}][{2}]", m_strServerName, m_strSuiteName, m_strAppName);
                // Reuses an existing app server for this suite and application name or creates
                // one. The out flag only records which case happened and is logged.
                m_appServer = m_appServerMgrProxy.CreateAppServer(m_strSuiteName, m_strAppName, out isNewAppServer);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CreateAppServer [{1}][{2}][{3}]", m_strServerName, m_strSuiteName, m_strAppName, isNewAppServer);
                if (m_appServer == null)
                {
                    CloseConnection();
                    Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] CreateAppServer failed", m_strServerName);
                    return false;
                }
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CreateMediaMgr [{1}]", m_strServerName, m_strAppName);
                m_mediaMgr = m_appServer.CreateMediaMgr(m_strAppName);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CreateMediaMgr [{1}]", m_strServerName, m_strAppName);
                isMediaMgrSuspended = false;
                if (m_mediaMgr == null)
                {
                    CloseConnection();
                    Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] CreateMediaMgr failed", m_strServerName);
                    return false;
                }
                // This inner try keeps an exception from the transfer queue out of the outer
                // handler, so a server without a transfer queue still connects. A null result
                // without an exception is still treated as a failure.
                try
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CreateXfrQueue [{1}]", m_strServerName, m_strAppName);
                    m_xfrQueue = m_appServer.CreateXfrQueue(m_strAppName);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CreateXfrQueue [{1}]", m_strServerName, m_strAppName);
                    if (m_xfrQueue == null)
                    {
                        CloseConnection();
                        Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] CreateXfrQueue failed", m_strServerName);
                        return false;
                    }
                }
                catch { /* xFerQueue creation failed, this is OK for Deko*/  }

                // Registers the live proxy with the shared pool under the application name, only
                // after every required interface exists.
                ControllerPool.Instance.AssignServer(m_strAppName, m_appServerMgrProxy);

            }
            catch (Exception ex)
            {
                // Any exception, for example from CreateMediaMgr, releases whatever was already
                // built before reporting false.
                CloseConnection();
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] OpenConnection -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// The return value is the proxy's Disconnect result. It is false when there was no proxy,
        /// which is the normal case when OpenConnection calls this on a fresh instance and ignores
        /// the answer. If any step throws, the later releases are skipped and their fields keep
        /// their old values.
        /// </summary>
        public override bool CloseConnection()
        {
            bool bRet = false;
            try
            {
                // For volatile P2 flash mounted path, remove all pooled channel controls
                ControllerPool.Instance.CleanChannel(IsDisposable);

                // The app server's own connection is closed before the proxy disconnects, while
                // the proxy that produced it still exists.
                MediaServerSdk.AppServer.IAppServer appServer = GetAppServerInterface();
                if (appServer != null)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CloseConnection", m_strServerName);
                    appServer.CloseConnection();
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CloseConnection", m_strServerName);
                }
                lock (this.AppServerMgrProxyLock)
                {
                    if (m_appServerMgrProxy != null)
                    {
                        Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre Disconnect", m_strServerName);
                        bRet = m_appServerMgrProxy.Disconnect();
                        Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post Disconnect", m_strServerName);
                        // The server name is cleared only on a successful disconnect. After a
                        // failed disconnect GetServerName still reports the old host.
                        if (bRet) m_strServerName = string.Empty;
                    }
                }
                // Releases the interfaces in the opposite order to their creation: transfer queue,
                // media manager, then app server. Each field is nulled so a second CloseConnection
                // skips it.
                if (m_xfrQueue != null)
                {
                    ((IDisposable)m_xfrQueue).Dispose();
                    m_xfrQueue = null;
                }
                if (m_mediaMgr != null)
                {
                    isMediaMgrSuspended = false;
                    ((IDisposable)m_mediaMgr).Dispose();
                    m_mediaMgr = null;
                }
                if (m_appServer != null)
                {
                    ((IDisposable)m_appServer).Dispose();
                    m_appServer = null;
                }
                // The proxy is dropped only after its interfaces are released, under the same lock
                // used to create it.
                lock (this.AppServerMgrProxyLock)
                {
                    m_appServerMgrProxy = null;
                }
                
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] CloseConnection -> Exception [{1}]", m_strServerName, ex.ToString());
                return false;
            }
            return bRet;
        }

        public override string GetServerName()
        {
            return m_strServerName;
        }

        /// <summary>
        /// True only if the host answers a ping, the server reports a normal, fully booted state,
        /// and the proxy holds at least one app server. Any exception, including a ping failure for
        /// an unresolvable host, gives false. The result is also stored in isPreviouslyConnected.
        /// </summary>
        public override bool IsConnected()
        {
            bool isConnected = true;
            try
            {
                // Short-circuits, so an unreachable host is never queried for its status.
                isConnected = Ping() && !EncounterChannelessConnectionError();
                if (isConnected)
                {
                    // A null proxy leaves the flag true here. In practice
                    // EncounterChannelessConnectionError already returned true for a null proxy,
                    // so this branch runs only if the proxy is cleared between the two calls.
                    AppServerMgrProxy appServerMgrProxy = GetAppServerMgrProxy();
                    if (appServerMgrProxy != null)
                    {
                        isConnected = appServerMgrProxy.AppServerCount > 0 ? true : false;
                    }
                }
            }
            catch (RemotingException ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] IsConnected -> RemotingException [{1}]", m_strServerName, ex.ToString());
                isConnected = false;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] IsConnected -> Exception [{1}]", m_strServerName, ex.ToString());
                isConnected = false;
            }

            isPreviouslyConnected = isConnected;
            return isConnected;
        }

        /// <summary>
        /// Returns false without sending anything when no server name is set. Otherwise it sends
        /// one echo with a 1000 ms timeout and logs the reply status when it is not Success.
        /// </summary>
        private bool Ping()
        {
            bool pingResult = false;
            if (!string.IsNullOrEmpty(m_strServerName))
            {
                using (Ping pingSender = new Ping())
                {
                    PingReply reply = pingSender.Send(m_strServerName, 1000);
                    pingResult = reply.Status == IPStatus.Success;
                    if (!pingResult)
                    {
                        Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] Ping -> Reply: [{1}]", m_strServerName, reply.Status);
                    }
                }
            }

            return pingResult;
        }

        /// <summary>
        /// Defaults to true, meaning an error, and returns false only when the proxy exists,
        /// reports itself connected, and the server status is normal on all three counts. Only
        /// RemotingException is caught here, so other exceptions reach the caller.
        /// </summary>
        public bool EncounterChannelessConnectionError()
        {
            bool encounterError = true;

            try
            {
                AppServerMgrProxy appServerMgrProxy = GetAppServerMgrProxy();
                if (appServerMgrProxy != null)
                {
                    bool isConnected = appServerMgrProxy.IsConnected();
                    if (isConnected)
                    {
                        string systemStatus;
                        MediaServerSdk.Status.BootStage bootStage;
                        MediaServerSdk.Status.BootCode bootCode;
                        appServerMgrProxy.GetSystemStatus(out systemStatus, out bootStage, out bootCode);

                        // The status text is lower-cased and trimmed, so " Normal " passes. The
                        // boot stage must also be Done and the boot code System_Normal.
                        bool isNormal = systemStatus.ToLower().Trim() == "normal" && bootStage == MediaServerSdk.Status.BootStage.Done && bootCode == MediaServerSdk.Status.BootCode.System_Normal;
                        // isConnected is always true at this point, so this works out to "not
                        // normal".
                        encounterError = isConnected != isNormal;
                    }
                }
            }
            catch( RemotingException ex )
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] EncounterChannelessConnectionError -> RemotingException [{1}]", m_strServerName, ex.ToString());
                encounterError = true;
            }

            return encounterError;
        }

        /// <summary>
        /// Returns the total number of bins on the current volume over all nesting levels, or -1
        /// when the volume, media manager or enumeration is unavailable. saBins may hold a partial
        /// list when -1 comes back from the exception path.
        /// </summary>
        public override int GetAllBins(out List<string> saBins)
        {
            saBins = new List<string>();
            string strVol;
            string strChan;
            if (!GetCurrentVolumeBin(out strVol, out strChan))
            {
                return -1;
            }
            int nResult = 0;
            IMediaMgr mediaMgr = null;
            try
            {
                mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return -1;
                }
                int nNum = 0;
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                // Returns a result-set handle and sets nNum to the number of matching bins. The
                // names are read separately, in pages.
                nResult = mediaMgr.EnumerateBins(strVol, ref nNum);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                if (nNum > 0)
                {
                    // retreive bins' name
                    int nStartIndex = 0;
                    int nGot = 0;
                    do
                    {
                        object clipProp = null;
                        Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre GetResultProperty EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                        // Reads up to NUM_PER_POLL names starting at nStartIndex. A full page
                        // triggers another read. A shorter page, or a page of zero, ends the loop,
                        // so exactly 256 bins take a third read that returns nothing.
                        mediaMgr.GetResultProperty(nResult, "name", nStartIndex, NUM_PER_POLL, out nGot, out clipProp);
                        Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post GetResultProperty EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                        object[] objs = (object[])clipProp;
                        foreach (object binName in objs)
                        {
                            saBins.Add((string)binName);
                        }
                        nStartIndex += nGot;
                    } while (nGot > 0 && nGot == NUM_PER_POLL);
                }

                // A positive handle refers to an open server-side result set and must be released,
                // whether or not any names were read.
                if (nResult > 0)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CloseResults EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgr.CloseResults(nResult);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CloseResults EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                }

                // Recursively find all sub-bins
                List<string> allSubBins = saBins;
                do
                {
                    List<string> subBins = new List<string>();
                    foreach (string binName in allSubBins)
                    {
                        List<string> newSubBins;
                        // The return value is ignored. On failure GetAllSubBins still hands back
                        // an empty list, so that bin simply counts as having no children.
                        GetAllSubBins(binName, out newSubBins);
                        subBins.AddRange(newSubBins);
                    }
                    saBins.AddRange(subBins);
                    allSubBins = subBins;
                } while (allSubBins.Count > 0);

                return saBins.Count;
            }
            catch (Exception ex)
            {
                // Releases the result set opened above if the failure came after EnumerateBins.
                if (nResult > 0)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CloseResults\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgr.CloseResults(nResult);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CloseResults\t{1}", m_strServerName, Environment.TickCount);
                }
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] GetAllBins -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            return -1;
        }

        /// <summary>
        /// Lists the direct children of one bin, addressed as volume, "/" and the bin name, using
        /// the same paging and handle cleanup as GetAllBins. Returns the child count or -1.
        /// </summary>
        public int GetAllSubBins(string binname, out List<string> subBins)
        {
            subBins = new List<string>();
            string strVol;
            string strChan;
            if (!GetCurrentVolumeBin(out strVol, out strChan))
            {
                return -1;
            }
            int nResult = 0;
            IMediaMgr mediaMgr = null;
            try
            {
                mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return -1;
                }
                int nNum = 0;
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                nResult = mediaMgr.EnumerateBins(strVol + "/" + binname, ref nNum);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                if (nNum > 0)
                {
                    // retreive bins' name
                    int nStartIndex = 0;
                    int nGot = 0;
                    do
                    {
                        object clipProp = null;
                        Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre GetResultProperty EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                        mediaMgr.GetResultProperty(nResult, "name", nStartIndex, NUM_PER_POLL, out nGot, out clipProp);
                        Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post GetResultProperty EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                        object[] objs = (object[])clipProp;
                        foreach (object binName in objs)
                        {
                            subBins.Add((string)binName);
                        }
                        nStartIndex += nGot;
                    } while (nGot > 0 && nGot == NUM_PER_POLL);
                }

                if (nResult > 0)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CloseResults EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgr.CloseResults(nResult);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CloseResults EnumerateBins\t{1}", m_strServerName, Environment.TickCount);
                }

                return subBins.Count;
            }
            catch (Exception ex)
            {
                if (nResult > 0)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CloseResults\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgr.CloseResults(nResult);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CloseResults\t{1}", m_strServerName, Environment.TickCount);
                }
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] GetAllSubBins -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            return -1;
        }

        /// <summary>
        /// Returns false both when the bin is absent and when the lookup fails, so the two cases
        /// cannot be told apart from the result.
        /// </summary>
        public override bool IsBinExist(string strBin)
        {
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre BinExists [{1}]\t{2}", m_strServerName, strBin, Environment.TickCount);
                bool isBinExisted = mediaMgr.BinExists(GetBinURI(strBin));
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post BinExists [{1}]\t{2}", m_strServerName, strBin, Environment.TickCount);
                return isBinExisted;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] IsBinExist [{1}] -> Exception [{2}]", m_strServerName, strBin, ex.ToString());
            }
            return false;
        }

        public override bool CreateBin(string strBin)
        {
            // bin must be created under root bin. root bin name is equal to the name of the volume
            string strVol;
            string strChan;
            if (!GetCurrentVolumeBin(out strVol, out strChan))
            {
                return false;
            }
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CreateBin [{1}]\t{2}", m_strServerName, strBin, Environment.TickCount);
                mediaMgr.CreateBin(strVol, strBin);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CreateBin [{1}]\t{2}", m_strServerName, strBin, Environment.TickCount);
                // Success means only that CreateBin did not throw.
                return true;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] CreateBin [{1}] -> Exception [{2}]", m_strServerName, strBin, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// The existence check costs a separate round trip. An unknown or unreachable bin returns
        /// false before any rename is attempted. The new name is passed through unchanged.
        /// </summary>
        public override bool RenameBin(string strBin, string strNewBinName)
        {
            if (!IsBinExist(strBin))
            {
                return false;
            }
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre RenameBin [{1}][{2}]\t{3}", m_strServerName, strBin, strNewBinName, Environment.TickCount);
               // The rename addresses the bin through GetBinFullURI, while the existence check
               // above uses GetBinURI.
               mediaMgr.RenameBin(GetBinFullURI(strBin), strNewBinName);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post RenameBin [{1}][{2}]\t{3}", m_strServerName, strBin, strNewBinName, Environment.TickCount);
                return true;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] RenameBin [{1}][{2}] -> Exception [{3}]", m_strServerName, strBin, strNewBinName, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Requires both an existing bin and a resolvable current volume. The delete is then issued
        /// against the volume and bin names rather than a URI.
        /// </summary>
        public override bool DeleteBin(string strBin)
        {
            if (!IsBinExist(strBin))
            {
                return false;
            }
            string strVol;
            string strChan;
            if (!GetCurrentVolumeBin(out strVol, out strChan))
            {
                return false;
            }
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre DeleteBin [{1}]\t{2}", m_strServerName, strBin, Environment.TickCount);
               mediaMgr.DeleteBin(strVol, strBin);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post DeleteBin [{1}]\t{2}", m_strServerName, strBin, Environment.TickCount);
                return true;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] DeleteBin [{1}] -> Exception [{2}]", m_strServerName, strBin, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// A null or empty bin name lists clips in every bin found by GetAllBins, across all
        /// nesting levels. Otherwise only the named bin is listed. Each entry is volume/bin/clip,
        /// so clip "A" in bin "default" on "V:" becomes "V:/default/A". Any bin that fails to list
        /// aborts the whole call with -1, leaving whatever was collected so far in saClips.
        /// </summary>
        public override int GetAllClips(out List<string> saClips, string strBin)
        {
            // Create a list of all the clips 
            saClips = new List<string>();
            string strVol;
            string strChan;
            if (!GetCurrentVolumeBin(out strVol, out strChan))
            {
                return -1;
            }
            if (strBin == null || strBin == string.Empty)
            {
                // Get the names of all the bins.
                List<string> saBins;
                if (GetAllBins(out saBins) == -1)
                {
                    return -1;
                }
                // Traverse the list of bins to get clips
                for (int i = 0; i < saBins.Count; i++)
                {
                    List<string> saClipNames;
                    strBin = saBins[i];
                    if (GetAssets(strVol, strBin, out saClipNames) == -1)
                    {
                        return -1;
                    }
                    // construct the full path and add to results list
                    int nSize1 = saClipNames.Count;
                    int nSize2 = saClips.Count;
                    // Grows capacity once per bin to fit that bin's clips, instead of letting Add
                    // resize repeatedly.
                    saClips.Capacity = nSize2 + nSize1;
                    for (int j = 0; j < nSize1; j++)
                    {
                        string strClip = strVol + "/" + strBin + "/" + saClipNames[j];
                        saClips.Add(strClip);
                    }
                }
            }
            else
            {
                // get the clip names for just the specified bin
                List<string> saClipNames;
                if (GetAssets(strVol, strBin, out saClipNames) == -1)
                {
                    return -1;
                }
                // construct the full path and add to results list
                int nSize1 = saClipNames.Count;
                saClips.Capacity = nSize1;
                for (int j = 0; j < nSize1; j++)
                {
                    string strClip = strVol + "/" + strBin + "/" + saClipNames[j];
                    saClips.Add(strClip);
                }
            }
            return saClips.Count;
        }

        /// <summary>
        /// Returns false on any failure as well as when the clip is absent.
        /// </summary>
        public override bool IsClipExist(string strClip)
        {
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre AssetExists [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                bool isAssetExisted = mediaMgr.AssetExists(GetURI(strClip));
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post AssetExists [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                return isAssetExisted;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] IsClipExist [{1}] -> Exception [{2}]", m_strServerName, strClip, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Makes two server round trips, an existence check and then one batched property read. Any
        /// unboxing mismatch in the reply throws InvalidCastException, which is caught and reported
        /// as false.
        /// </summary>
        public override bool GetClipAttributes(string strClip, out MediaServerChannelControllerGlobals.SClipAttributes stAttrib)
        {
            stAttrib = new MediaServerChannelControllerGlobals.SClipAttributes();
            if (!IsClipExist(strClip))
            {
                return false;
            }
            try
            {
                IMediaMgr mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                // The order matters. Each property's value comes back at the same index in objs,
                // and the unpacking below reads them by position.
                string[] saProperties = {
                                            "uri",
                                            "movieSize",
                                            "maxLength",
                                            "markIn",
                                            "markOut",
                                            "firstTimecodeMask",
                                            "lastTimecodeMask",
                                            "created",
                                            "modified",
                                            "numV",
                                            "numA",
                                            "videoCompressionType",
                                            "videoFormatStr",
                                            "underConstruction",
                                            "fileLength"
                                        };
                string strProperties = string.Join("+", saProperties);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre GetProperty [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);
                object[] objs = (object[])mediaMgr.GetProperty(GetURI(strClip), strProperties);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post GetProperty [{1}]\t{2}", m_strServerName, strClip, Environment.TickCount);

                // Fewer than the 15 requested values means the reply cannot be unpacked by
                // position.
                if (objs == null || objs.GetLength(0) < 15)
                {
                    return false;
                }
                string strURI = (string)objs[0];
                stAttrib.strClip = GetClipFromURI(strURI);
                // Unboxing needs the exact boxed type, so movieSize must arrive as a uint and is
                // then converted to int.
                stAttrib.nMovieSize = (int)(uint)objs[1];
                stAttrib.nDuration = (int)objs[2];
                stAttrib.nMarkin = (int)objs[3];
                stAttrib.nMarkout = (int)objs[4];
                TC inTC = new TC(0);
                // The timecode masks arrive boxed as int and are reinterpreted as uint bit
                // patterns for TC.
                inTC.AssignTC((uint)(int)objs[5]);
                stAttrib.tcStart = inTC;
                TC outTC = new TC(0);
                outTC.AssignTC((uint)(int)objs[6]);
                stAttrib.tcEnd = outTC;
                stAttrib.dtCreated = (DateTime)objs[7];
                stAttrib.dtModified = (DateTime)objs[8];
                stAttrib.uVideoTracks = (uint)(int)objs[9];
                stAttrib.uAudioTracks = (uint)(int)objs[10];

                string strCompressionType = (string)objs[11];
                // Names are compared case-insensitively. A compression type that matches none of
                // these branches leaves eCompression at its default value.
                if (String.Compare(strCompressionType, "MpegStdDef", true) == 0
                    || String.Compare(strCompressionType, "Mpeg", true) == 0)
                {
                    stAttrib.eCompression = MediaServerChannelControllerGlobals.EVideoCompression.MPEG2;
                }
                else if (String.Compare(strCompressionType, "DVCPRO25", true) == 0 || String.Compare(strCompressionType, "DV25", true) == 0)
                {
                    stAttrib.eCompression = MediaServerChannelControllerGlobals.EVideoCompression.DV25;
                }
                else if (String.Compare(strCompressionType, "DVCPRO50", true) == 0 || String.Compare(strCompressionType, "DV50", true) == 0)
                {
                    stAttrib.eCompression = MediaServerChannelControllerGlobals.EVideoCompression.DV50;
                }
                else if (String.Compare(strCompressionType, "Jpeg", true) == 0)
                {
                    stAttrib.eCompression = MediaServerChannelControllerGlobals.EVideoCompression.JPEG;
                }
                else if (String.Compare(strCompressionType, "MpegHiDef", true) == 0)
                {
                    stAttrib.eCompression = MediaServerChannelControllerGlobals.EVideoCompression.HD_MPEG;
                }
                string strFormat = (string)objs[12];
                // Matched by substring, with the PAL rates checked first, so a format string
                // containing "50Hz" is PAL even if it also mentions another rate. No match leaves
                // eFormat at its default.
                if (strFormat.IndexOf("50Hz") != -1 || strFormat.IndexOf("25Hz") != -1)
                {
                    stAttrib.eFormat = MediaServerChannelControllerGlobals.EVideoFormat.PAL;
                }
                else if (strFormat.IndexOf("60Hz") > -1 || strFormat.IndexOf("30Hz") != -1 || strFormat.IndexOf("29.97Hz") != -1)
                {
                    stAttrib.eFormat = MediaServerChannelControllerGlobals.EVideoFormat.NTSC;
                }
                stAttrib.bUnderConstruction = (bool)objs[13];
                int nLengthIfUnderConstruction = (int)objs[14];
                // For a clip still being recorded, the duration is replaced by the fileLength
                // value.
                if (stAttrib.bUnderConstruction)
                {
                    stAttrib.nDuration = nLengthIfUnderConstruction;
                }
                return true;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] GetClipAttributes [{1}] -> Exception [{2}]", m_strServerName, strClip, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Lists the assets of one bin with seven properties per asset, then appends each asset's
        /// thumbnail as an extra last element, giving eight per row. When the bin is empty,
        /// clipProp stays null but the call still returns true.
        /// </summary>
        public override bool GetClipsProperties(string strVol, string strBin, out Object clipProp)
        {
            int nResult = 0;
            IMediaMgr mediaMgr = null;
            clipProp = null;
            try
            {
                mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                int nNum = 0;
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre GetClipsProperties\t{1}", m_strServerName, Environment.TickCount);
                nResult = mediaMgr.EnumerateAssets(strVol, strBin, ref nNum);
                Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post GetClipsProperties\t{1}", m_strServerName, Environment.TickCount);
                if (nNum > 0)
                {
                    string strProperties = "name+videoCompressionType+assetType+dropFrame+lengthstr+modified+created";
                    int nStartIndex = 0;
                    int nMaxResults = nNum;
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre GetResultProperty EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                    // Reads every asset in a single call, with no paging, by asking for nNum
                    // results. nNum is then overwritten with the number actually returned.
                    mediaMgr.GetResultProperty(nResult, strProperties, nStartIndex, nMaxResults, out nNum, out clipProp);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post GetResultProperty EnumerateAsset\t{1}", m_strServerName, Environment.TickCount);

                    object[] outData = (object[])clipProp;
                    for (int i = 0; i < outData.Length; i++)
                    {
                        object[] data = (object[])outData[i];
                        string name = data[0].ToString();

                        // The thumbnail URI is built from the volume, bin and asset name, with one
                        // server call per asset.
                        object thumb = mediaMgr.GetThumbnail("edl/cmf//local/" + strVol + "/" + strBin + "/" + name);
                        object[] newData = new object[data.Length + 1];
                        data.CopyTo(newData, 0);
                        newData[newData.Length - 1] = thumb;
                        // Each row is replaced inside the array clipProp refers to, so the caller
                        // receives the extended rows.
                        outData[i] = newData;
                    }
                }
                if (nResult > 0)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgr.CloseResults(nResult);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                }
                return true;
            }
            catch (Exception ex)
            {
                if (nResult > 0)
                {
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Pre CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                    mediaMgr.CloseResults(nResult);
                    Log(MediaServerChannelControllerGlobals.LogType.PERFORMANCE, "[{0}] Post CloseResults EnumerateAssets\t{1}", m_strServerName, Environment.TickCount);
                }
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] GetClipsProperties [{1}] -> Exception [{2}]", m_strServerName, strBin, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns false, leaving clipProp null, if there is no media manager, the asset does not
        /// exist, or the call throws. The existence check costs an extra round trip before the
        /// thumbnail fetch.
        /// </summary>
        public bool GetThumbnail(string strUri, out Object clipProp)
        {
            clipProp = null;
            try
            {
                // Written only when MenuTraceSwitch is at verbose level.
                Trace.WriteLineIf(MenuTraceSwitch.TraceVerbose, "GetThumbnail: " + strUri);

                IMediaMgr mediaMgr = null;
                mediaMgr = GetMediaMgrInterface();
                if (mediaMgr == null)
                {
                    return false;
                }
                if (!mediaMgr.AssetExists(strUri))
                {
                    return false;
                }

                clipProp = mediaMgr.GetThumbnail(strUri);

                Trace.WriteLineIf(MenuTraceSwitch.TraceVerbose, "GetThumbnail: " + strUri + " Done");

                return true;
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] GetThumbnail -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            return false;
        }

        /// <summary>
        /// Returns the trimmed media attribute of the LocalStorage element in the server's
        /// configuration XML. It returns an empty string when there is no app server, the attribute
        /// is absent, or anything throws.
        /// </summary>
        public string GetLocalStorageMedia()
        {
            string response = "";
            IConfigMgr configMgr = null;
            try
            {
                IAppServer appServer = GetAppServerInterface();
                if (appServer != null)
                {
                    // A new configuration manager is created on each call and released in the
                    // finally block, so an exception while reading or parsing does not leave it
                    // open.
                    configMgr = appServer.CreateConfigMgr(m_strAppName);
                    string content;
                    configMgr.GetConfigXml(out content);

                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(content);
                    // The XPath selects the media attribute itself, so InnerText is the
                    // attribute's value.
                    XmlNode xnode = xdoc.SelectSingleNode("Config/System/LocalStorage/@media");
                    if (xnode != null)
                    {
                        response = xnode.InnerText.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                Log(MediaServerChannelControllerGlobals.LogType.ERROR, "[{0}] GetLocalStorageMedia -> Exception [{1}]", m_strServerName, ex.ToString());
            }
            finally
            {
                if (configMgr != null)
                {
                    CloseConfigMgr(configMgr);
                }
            }

            return response;
        }
    }
}
