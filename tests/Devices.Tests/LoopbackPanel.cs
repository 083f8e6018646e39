using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using Devices.UcppDotNet;

namespace Devices.Tests
{
    /// <summary>
    /// The panel, played by a listener of the UCPP stand-in (stubs/UcppNative) on a free port of
    /// this machine, with the transport the menu's settings name. Its connections are served by
    /// Server and handed to Connections.
    /// </summary>
    public sealed class LoopbackPanel
    {
        // Kept for good: the panel stays connected after its test, and the stand-in calls back the
        // server's and connector's callbacks for as long as it runs.
        static readonly ConcurrentBag<LoopbackPanel> kept = new ConcurrentBag<LoopbackPanel>();
        readonly UCPPConnectorDotNet connector = new UCPPConnectorDotNet();
        readonly UCPPListenerDotNet listener;

        public readonly UCPPServerDotNet Server = new UCPPServerDotNet();
        public readonly BlockingCollection<UCPPConnectionDotNet> Connections = new BlockingCollection<UCPPConnectionDotNet>();
        public readonly ushort Port;

        [DllImport("UcppNative")]
        static extern unsafe bool ucppConnectionSendTrigger(void* connection, string tid, void* value);

        [DllImport("UcppNative")]
        static extern unsafe bool ucppConnectionSendState(void* connection, string sid, void* value);

        public LoopbackPanel()
        {
            kept.Add(this);
            connector.Connection += connection =>
            {
                connection.SetServer(Server);
                connection.Start();
                Connections.Add(connection);
            };
            ETransportDotNet transport = (ETransportDotNet)CsLib.GvRegistry.PanelUcppTransport;
            // A free port rather than the program's: test runs on one machine may overlap.
            using (Socket socket = transport == ETransportDotNet.kStream
                ? new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                : new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                Port = (ushort)((IPEndPoint)socket.LocalEndPoint).Port;
            }
            listener = new UCPPListenerDotNet(transport, "127.0.0.1", Port, connector);
            listener.Start();
        }

        public static unsafe bool SendState(UCPPConnectionDotNet connection, string sid, ParameterValueDotNet value)
        {
            return ucppConnectionSendState(Native(connection, "GetUCPPConnection"), sid, Native(value, "GetParameterValue"));
        }

        public static unsafe bool SendTrigger(UCPPConnectionDotNet connection, string tid, ParameterValueDotNet value)
        {
            return ucppConnectionSendTrigger(Native(connection, "GetUCPPConnection"), tid, Native(value, "GetParameterValue"));
        }

        /// <summary>
        /// The native object behind a wrapper of Devices.UcppDotNet, through its internal getter.
        /// </summary>
        static unsafe void* Native(object wrapper, string getter)
        {
            return Pointer.Unbox(wrapper.GetType().GetMethod(getter, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wrapper, null));
        }
    }
}
