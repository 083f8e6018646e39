/*
 * Provides the panel connections that the device classes send UCPP requests through.
 * UCPPProviderFactory lazily builds two UCPPProviderClass instances, one for panel traffic and one
 * for panel configuration, each with a transport read from the registry. UCPPProviderClass is a
 * message pump: Subscribe, UnSubscribe, CallFunctionId and SetMode only queue tasks from
 * UcppTaskFactory, and ProcessMessage runs each queued task once Connect has succeeded.
 * connectedWaitEvent gates that processing, and lockObject keeps a running task apart from
 * Connect, Disconnect and ClearConnection.
 */
namespace Devices
{
    using System;

    using UcppDotNet;

    public static class UCPPProviderFactory
    {
        private static ETransportDotNet panelUcppTransport;
        private static ETransportDotNet panelConfigUcppTransport;
        private static UCPPProviderClass panelInstance;
        private static UCPPProviderClass panelConfigInstance;

        /// <summary>
        /// Created on first use with the transport read in the static constructor; later reads
        /// return the same instance.
        /// </summary>
        public static UCPPProviderClass PanelInstance
        {
            get
            {
                if (panelInstance == null )
                {
                    panelInstance = new UCPPProviderClass(panelUcppTransport);
                }
                return panelInstance;
            }
        }

        public static UCPPProviderClass PanelConfigInstance
        {
            get
            {
                if (panelConfigInstance == null)
                {
                    panelConfigInstance = new UCPPProviderClass(panelConfigUcppTransport);
                }
                return panelConfigInstance;
            }
        }

        /// <summary>
        /// The registry values replace the UDP defaults; the cast does not check that they name a
        /// defined ETransportDotNet member.
        /// </summary>
        static UCPPProviderFactory()
        {
            panelUcppTransport = ETransportDotNet.TRANSPORT_UDP;
            panelConfigUcppTransport = ETransportDotNet.TRANSPORT_UDP;

            panelUcppTransport = (ETransportDotNet)CsLib.GvRegistry.PanelUcppTransport;
            panelConfigUcppTransport = (ETransportDotNet)CsLib.GvRegistry.PanelConfigUcppTransport;
        }
    }

    public class UCPPProviderClass : SwitcherMenuShared.Threading.MessagePump<UcppTask, UccpTaskQueue>, IUCPPConnectionProvider 
    {
        private UcppTaskFactory taskFactory;
        private UCPPConnectionDotNet connection;
        private ETransportDotNet connectionTransport;
        /// <summary>
        /// Starts unset, so tasks queued before the first successful Connect wait in
        /// ProcessMessage.
        /// </summary>
        private System.Threading.ManualResetEvent connectedWaitEvent = new System.Threading.ManualResetEvent(false);
        private object lockObject = new object();

        public UCPPProviderClass(ETransportDotNet connectionTransport)
            : base(new UccpTaskQueue())
        {
            try
            {
                this.connectionTransport = connectionTransport;
                this.taskFactory = new UcppTaskFactory(this);
            }
            catch (Exception ex)
            {
                throw new Exception("Devices.UCPPProviderClass ctor has invalid connectionTransport!", ex);
            }
        }

        /// <summary>
        /// Opens the connection, creating it on first use, and on success releases the queued
        /// tasks; a false result leaves them waiting. An empty host or null client, and any failure
        /// in the connection, are logged at debug level with inner details and rethrown wrapped.
        /// The port is not checked.
        /// </summary>
        public bool Connect(string host, ushort port, UCPPClientDotNet client)
        {
            bool returnVal = false;
            try
            {
                if (string.IsNullOrEmpty(host) || client == null)
                {
                    throw new Exception("Devices.UCPPProviderClass.Connect has invalid parameters!");              
                }
                lock (this.lockObject)
                {
                    returnVal = this.Connection.Connect(host, port, client);
                }
                if (returnVal)
                {
                    this.connectedWaitEvent.Set();
                }
            }
            catch (Exception ex)
            {
                var msg = "UCPPProvider.Connect FAILED: " + ex.Message + " STACK: " + ex.StackTrace;
                if (ex.InnerException != null)
                {
                    msg += " INNER: " + ex.InnerException.Message + " STACK: " + ex.InnerException.StackTrace;
                }
                LogNut.LogManager.LogDebug(msg);
                throw new Exception(msg, ex);
            }
            return returnVal;
        }

        public void SetMode()
        {
            // The factory returns one shared task for this, so a request still in the queue is
            // moved to the end rather than added twice.
            this.MessageQueue.Add(this.taskFactory.GetUcppSetReliableModeTask());
        }

        public void Disconnect()
        {
            try
            {
                // Reset first so that the pump blocks before taking another task; the lock then
                // waits for any task already running.
                this.connectedWaitEvent.Reset();
                lock (this.lockObject)
                {
                    this.Connection.Disconnect();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void ClearConnection()
        {
            try
            {
                this.connectedWaitEvent.Reset();
                lock (this.lockObject)
                {
                    // Dropping the connection makes the next use of Connection build a new one
                    // with the same transport; tasks stay blocked until Connect succeeds again.
                    this.connection = null;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        public void Subscribe(string sid)
        {
            this.MessageQueue.Add(this.taskFactory.GetUcppSubscribeTask(sid));
        }

        public void UnSubscribe(string sid)
        {
            this.MessageQueue.Add(this.taskFactory.GetUcppUnsubscribeTask(sid));
        }

        public void CallFunctionId(string fid, ParameterListDotNet paramList)
        {
            this.MessageQueue.Add(this.taskFactory.GetUcppCallFunctionIdTask(fid, paramList));
        }

        private UCPPConnectionDotNet Connection
        {
            get
            {
                if (this.connection == null)
                {
                    this.connection = new UCPPConnectionDotNet(this.connectionTransport);
                }
                return this.connection;
            }
        }

        UCPPConnectionDotNet IUCPPConnectionProvider.Connection
        {
            get
            {
                return this.Connection;
            }
        }

        /// <summary>
        /// Blocks the pumping thread until connected, then runs the task under the lock, so one
        /// task runs at a time and never alongside Connect or Disconnect.
        /// </summary>
        public override void ProcessMessage(UcppTask message)
        {
            this.connectedWaitEvent.WaitOne();
            lock (this.lockObject)
            {
                message.ProcessMessage();
            }
        }
    }
}
