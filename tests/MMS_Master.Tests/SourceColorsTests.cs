using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using CplClient;
using Devices;
using Devices.Tests;
using Devices.UcppDotNet;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The Source Colors tab (UserSetups_PPSourceColors) on the started model: the frame stand-in
    /// (stubs/CplNative) and a panel of the UCPP stand-in on this machine. Its page and page model
    /// hold WPF controls and do not load without WPF, so the tests make the calls their commands and
    /// knobs make, in their order.
    /// </summary>
    [Collection("Frame")]
    public class SourceColorsTests
    {
        readonly FrameFixture fixture;

        public SourceColorsTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ColorChosenForTheSelectedSourceReachesTheFrameAsItsColor()
        {
            // The page subscribes the list when it loads; the frame holds sources 1 and 2.
            ListSrcAliasSrcColors colors = fixture.OnUI(() =>
            {
                ListSrcAliasSrcColors list = (ListSrcAliasSrcColors)Frame.Instance.ListCollection.SourceAliasSourceColors;
                list.Subscribe();
                return list;
            });
            foreach (ushort id in new ushort[] { 1, 2 })
            {
                fixture.FrameSide.CreateListSubscription().SetSourceAliasPanelDisplayItem(colors.DID, colors.LID, colors.ListNumber,
                    new SourceAliasPanelDisplayItem { SourceAliasID = id, SourceAliasColor = "RED" });
            }
            // The list's cache throws for a source it does not hold yet.
            Func<int, string> colorOf = id =>
            {
                try
                {
                    return colors.GetSourceColor(id);
                }
                catch (KeyNotFoundException)
                {
                    return null;
                }
            };
            Assert.True(fixture.WaitFor(() => colorOf(1) == "RED" && colorOf(2) == "RED"));

            // SelectSourceCmd with source 2 makes it the selection; ChooseSrcColorCmd with USER3
            // (ChangeSourceColor) sets the colour of each selected source.
            fixture.OnUI(() => { colors.SetSourceColor("USER3", 2); return true; });

            Assert.True(fixture.WaitFor(() => colorOf(2) == "USER3"), "the frame did not take the colour");
            Assert.Equal("RED", colorOf(1));
        }

        /// <summary>
        /// The panel stays connected after the test, and the native side calls these back.
        /// </summary>
        static UCPPServerDotNet panelServer;
        static UCPPConnectorDotNet panelConnector;

        [Fact]
        public void RedGreenAndBlueOfTheSelectedUserColorReachThePanel()
        {
            BlockingCollection<string> calls = new BlockingCollection<string>();
            panelServer = new UCPPServerDotNet();
            panelServer.Call += (fid, list) =>
            {
                string text = null;
                list.GetBinary(ref text, 4096);
                calls.Add(fid + " " + text);
            };
            panelConnector = new UCPPConnectorDotNet();
            panelConnector.Connection += connection =>
            {
                connection.SetServer(panelServer);
                connection.Start();
            };
            ETransportDotNet transport = (ETransportDotNet)CsLib.GvRegistry.PanelUcppTransport;
            ushort port;
            using (Socket socket = transport == ETransportDotNet.kStream
                ? new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp)
                : new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                socket.Bind(new IPEndPoint(IPAddress.Loopback, 0));
                port = (ushort)((IPEndPoint)socket.LocalEndPoint).Port;
            }
            new UCPPListenerDotNet(transport, "127.0.0.1", port, panelConnector).Start();
            Panel.Instance.Initialize("127.0.0.1", port);

            // Selecting USER3 makes it MasterUserColor (UserColorModel.SetMasterColor); the red,
            // green and blue knobs step it.
            PanelColor master = Panel.Instance.UserColors[(int)E_SystemUserColors.USER3];
            master.IncColorHi(5, "RED");
            master.IncColorHi(-3, "GREEN");
            master.IncColorHi(7, "BLUE");

            foreach (string step in new[] { "RED 5", "GREEN -3", "BLUE 7" })
            {
                string[] parts = step.Split(' ');
                string call;
                do
                {
                    Assert.True(calls.TryTake(out call, TimeSpan.FromSeconds(10)), "the panel did not get " + step);
                }
                while (!call.StartsWith("PANEL.COLOR.INC"));
                Assert.Contains("USER3", call);
                Assert.Contains(parts[0], call);
                // The step is the HI value, which ADAPT_OTHERS follows.
                Assert.Contains(parts[1] + "12:ADAPT_OTHERS", call);
            }
            Panel.Instance.StopReconnectThread();
        }
    }
}
