/*
 * Tests connect a UCPPConnectionDotNet client to a UCPPListenerDotNet in the same process over
 * loopback, using UDP and stream transports. The constructor runs Global.UcppInit and routes the
 * client's and server's callbacks into blocking queues. The connector gives each accepted
 * connection the shared server and starts it. Each test then takes events from the queues through
 * Next, which waits up to five seconds per event. xUnit builds a new instance per test, so every
 * test gets fresh queues and its own init, and Dispose runs UcppDeinit.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using Devices.UcppDotNet;
using Xunit;

namespace Devices.UcppDotNet.Tests
{
    /// <summary>
    /// A client connection to a listener of the same library, on loopback.
    /// </summary>
    public class UcppConnectionTests : IDisposable
    {
        /// <summary>
        /// The longest Next waits for any single event before the test fails.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(5);

        /// <summary>
        /// Callbacks add to these queues, and the test thread blocks on them until an event comes
        /// or the wait ends.
        /// </summary>
        private readonly BlockingCollection<EConnStatusDotNet> clientStatus = new BlockingCollection<EConnStatusDotNet>();
        private readonly BlockingCollection<EConnStatusDotNet> serverStatus = new BlockingCollection<EConnStatusDotNet>();
        private readonly BlockingCollection<string> serverEvents = new BlockingCollection<string>();
        private readonly UCPPClientDotNet client = new UCPPClientDotNet();
        private readonly UCPPServerDotNet server = new UCPPServerDotNet();
        private readonly UCPPConnectorDotNet connector = new UCPPConnectorDotNet();

        public UcppConnectionTests()
        {
            Global.UcppInit();
            client.ConnStatus += s => clientStatus.Add(s);
            server.ConnStatus += s => serverStatus.Add(s);
            server.Subscribe += sid => serverEvents.Add("subscribe " + sid);
            server.Unsubscribe += sid => serverEvents.Add("unsubscribe " + sid);
            // The parameter list is encoded back to a string, so a test can compare it with what
            // the client encoded before sending.
            server.Call += (fid, list) =>
            {
                string binary = null;
                list.GetBinary(ref binary, 4096);
                serverEvents.Add("call " + fid + " " + binary);
            };
            // SetServer comes before Start, so the server's callbacks are in place when the
            // connection starts.
            connector.Connection += connection =>
            {
                connection.SetServer(server);
                connection.Start();
            };
        }

        public void Dispose()
        {
            Global.UcppDeinit();
        }

        private static ushort FreePort(ETransportDotNet transport)
        {
            // The probe socket matches the transport: TCP for kStream, UDP otherwise.
            var socket = transport == ETransportDotNet.kStream
                ? new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                : new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
            using (socket)
            {
                // Binding to port 0 lets the system pick a free port, which is read back before
                // the socket is closed.
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                return (ushort)((IPEndPoint)socket.LocalEndPoint).Port;
            }
        }

        private UCPPConnectionDotNet ConnectToListener(ETransportDotNet transport)
        {
            ushort port = FreePort(transport);
            // Each call starts a new listener on its own free port, so cases do not share one.
            new UCPPListenerDotNet(transport, "127.0.0.1", port, connector).Start();
            var connection = new UCPPConnectionDotNet(transport);
            // The client passed here is the one whose ConnStatus callback feeds clientStatus.
            Assert.True(connection.Connect("127.0.0.1", port, client));
            return connection;
        }

        private static T Next<T>(BlockingCollection<T> events)
        {
            T item;
            // TryTake returns false after Wait with nothing queued, which fails the assertion with
            // the given message.
            Assert.True(events.TryTake(out item, Wait), "no event arrived");
            return item;
        }

        [Theory]
        [InlineData(ETransportDotNet.TRANSPORT_UDP)]
        [InlineData(ETransportDotNet.kStream)]
        public void ConnectToListenerReportsConnectedOnBothSides(ETransportDotNet transport)
        {
            ConnectToListener(transport);

            // The two sides report into separate queues, so the order in which they report does
            // not matter.
            Assert.Equal(EConnStatusDotNet.DEVICE_CONN_CONNECTED, Next(clientStatus));
            Assert.Equal(EConnStatusDotNet.DEVICE_CONN_CONNECTED, Next(serverStatus));
        }

        [Fact]
        public void ConnectWithoutListenerFailsAndReportsDisconnected()
        {
            var connection = new UCPPConnectionDotNet(ETransportDotNet.kStream);

            // Nothing listens on a fresh free port, so Connect returns false and the client still
            // reports DISCONNECTED.
            Assert.False(connection.Connect("127.0.0.1", FreePort(ETransportDotNet.kStream), client));
            Assert.Equal(EConnStatusDotNet.DEVICE_CONN_DISCONNECTED, Next(clientStatus));
        }

        [Fact]
        public void SubscribeCallAndUnsubscribeArriveAtTheServerInOrder()
        {
            var connection = ConnectToListener(ETransportDotNet.TRANSPORT_UDP);
            var list = new ParameterListDotNet();
            list.AddValue("WPID", 1);
            list.AddValue("ENABLE", true);
            list.AddValue("GAIN", 0.5f);
            list.AddValue("IPADDR", "127.0.0.1");
            string sent = null;
            list.GetBinary(ref sent, 4096);

            // Reliable mode is set before anything is sent; the server is then expected to see the
            // three messages in send order.
            Assert.True(connection.SetSendMode(EConnModeDotNet.CONN_MODE_RELIABLE));
            Assert.True(connection.Subscribe("PANEL.WP1.MFDCOUNT"));
            Assert.True(connection.CallFunctionId("PANEL.MFD.ADD", list));
            Assert.True(connection.Unsubscribe("PANEL.WP1.MFDCOUNT"));

            Assert.Equal("subscribe PANEL.WP1.MFDCOUNT", Next(serverEvents));
            // The server's re-encoding of the received list must equal the client's encoding of
            // the list it sent.
            Assert.Equal("call PANEL.MFD.ADD " + sent, Next(serverEvents));
            Assert.Equal("unsubscribe PANEL.WP1.MFDCOUNT", Next(serverEvents));
            // The string value appears as plain text in the encoding.
            Assert.Contains("127.0.0.1", sent);
        }

        [Fact]
        public void DisconnectReportsDisconnectedOnBothSidesAndStopsSending()
        {
            var connection = ConnectToListener(ETransportDotNet.TRANSPORT_UDP);
            Assert.Equal(EConnStatusDotNet.DEVICE_CONN_CONNECTED, Next(clientStatus));
            Assert.Equal(EConnStatusDotNet.DEVICE_CONN_CONNECTED, Next(serverStatus));

            connection.Disconnect();

            Assert.Equal(EConnStatusDotNet.DEVICE_CONN_DISCONNECTED, Next(clientStatus));
            Assert.Equal(EConnStatusDotNet.DEVICE_CONN_DISCONNECTED, Next(serverStatus));
            // After Disconnect, sending a subscribe on the same connection returns false.
            Assert.False(connection.Subscribe("PANEL.WP1.MFDCOUNT"));
        }
    }
}
