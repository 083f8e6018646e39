using System;
using System.Collections.Concurrent;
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
        [Fact]
        public void StateAndKnobTriggerFromThePanelReachTheModel()
        {
            LoopbackPanel panelSide = new LoopbackPanel();
            ConcurrentDictionary<string, bool> subscribed = new ConcurrentDictionary<string, bool>();
            panelSide.Server.Subscribe += sid => subscribed[sid] = true;
            GvRegistry.PanelIPAddress = "127.0.0.1";

            BlockingCollection<Panel.PanelKnobEventArgs> knobs = new BlockingCollection<Panel.PanelKnobEventArgs>();
            Panel panel = Panel.Instance;
            panel.PanelKnobEvent += (sender, e) => knobs.Add(e);
            panel.Initialize(GvRegistry.PanelIPAddress, panelSide.Port);
            UCPPConnectionDotNet connection;
            Assert.True(panelSide.Connections.TryTake(out connection, TimeSpan.FromSeconds(10)), "the panel was not connected");

            // The panel sends values of what the model subscribed.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (DateTime.Now < end && !(subscribed.ContainsKey("PANEL.INTENSITY.OLED") && subscribed.ContainsKey("PANEL.KNOB2.ROTATE")))
            {
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(LoopbackPanel.SendState(connection, "PANEL.INTENSITY.OLED", new ParameterValueDotNet(40)));
            Assert.True(LoopbackPanel.SendTrigger(connection, "PANEL.KNOB2.ROTATE", new ParameterValueDotNet(-3)));

            Panel.PanelKnobEventArgs knob;
            Assert.True(knobs.TryTake(out knob, TimeSpan.FromSeconds(10)), "no knob event");
            Assert.Equal(1, knob.Index);
            Assert.Equal(-3, knob.Value);
            // The state went first on the same connection.
            Assert.Equal(40, panel.OLEDBrightness.Property);
        }
    }
}
