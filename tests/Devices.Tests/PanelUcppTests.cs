using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using CsLib;
using Devices;
using Devices.UcppDotNet;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// The panel, played by a listener of the UCPP stand-in (stubs/UcppNative) on this machine, and
    /// Panel.Instance connected to it as the menu program's start connects it.
    /// </summary>
    [Collection("Panel")]
    public class PanelUcppTests
    {
        // The panel's side: kept here, so that the callbacks they hand to the stand-in stay alive.
        private static readonly UCPPServerDotNet panelServer = new UCPPServerDotNet();
        private static readonly UCPPConnectorDotNet panelConnector = new UCPPConnectorDotNet();
        private static UCPPListenerDotNet panelListener;

        [DllImport("UcppNative")]
        private static extern unsafe bool ucppConnectionSendTrigger(void* connection, string tid, void* value);

        [DllImport("UcppNative")]
        private static extern unsafe bool ucppConnectionSendState(void* connection, string sid, void* value);

        /// <summary>
        /// The native object behind a wrapper of Devices.UcppDotNet, through its internal getter.
        /// </summary>
        private static unsafe void* Native(object wrapper, string getter)
        {
            return Pointer.Unbox(wrapper.GetType().GetMethod(getter, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(wrapper, null));
        }

        [Fact]
        public unsafe void StateAndKnobTriggerFromThePanelReachTheModel()
        {
            BlockingCollection<UCPPConnectionDotNet> panelSide = new BlockingCollection<UCPPConnectionDotNet>();
            ConcurrentDictionary<string, bool> subscribed = new ConcurrentDictionary<string, bool>();
            panelServer.Subscribe += sid => subscribed[sid] = true;
            panelConnector.Connection += connection =>
            {
                connection.SetServer(panelServer);
                connection.Start();
                panelSide.Add(connection);
            };
            GvRegistry.PanelIPAddress = "127.0.0.1";
            ETransportDotNet transport = (ETransportDotNet)GvRegistry.PanelUcppTransport;
            // A free port rather than the program's: test runs on one machine may overlap.
            ushort panelPort;
            using (Socket socket = transport == ETransportDotNet.kStream
                ? new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                : new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                panelPort = (ushort)((IPEndPoint)socket.LocalEndPoint).Port;
            }
            panelListener = new UCPPListenerDotNet(transport, GvRegistry.PanelIPAddress, panelPort, panelConnector);
            panelListener.Start();

            BlockingCollection<Panel.PanelKnobEventArgs> knobs = new BlockingCollection<Panel.PanelKnobEventArgs>();
            Panel panel = Panel.Instance;
            panel.PanelKnobEvent += (sender, e) => knobs.Add(e);
            panel.Initialize(GvRegistry.PanelIPAddress, panelPort);
            UCPPConnectionDotNet connection;
            Assert.True(panelSide.TryTake(out connection, TimeSpan.FromSeconds(10)), "the panel was not connected");

            // The panel sends values of what the model subscribed.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end && !(subscribed.ContainsKey("PANEL.INTENSITY.OLED") && subscribed.ContainsKey("PANEL.KNOB2.ROTATE")))
            {
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(ucppConnectionSendState(Native(connection, "GetUCPPConnection"), "PANEL.INTENSITY.OLED", Native(new ParameterValueDotNet(40), "GetParameterValue")));
            Assert.True(ucppConnectionSendTrigger(Native(connection, "GetUCPPConnection"), "PANEL.KNOB2.ROTATE", Native(new ParameterValueDotNet(-3), "GetParameterValue")));

            Panel.PanelKnobEventArgs knob;
            Assert.True(knobs.TryTake(out knob, TimeSpan.FromSeconds(10)), "no knob event");
            Assert.Equal(1, knob.Index);
            Assert.Equal(-3, knob.Value);
            // The state went first on the same connection.
            Assert.Equal(40, panel.OLEDBrightness.Property);
        }
    }
}
