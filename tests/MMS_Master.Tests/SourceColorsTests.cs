using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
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

        /// <summary>
        /// The page subscribes the list when it loads; the frame holds the sources, red and not
        /// inverted.
        /// </summary>
        ListSrcAliasSrcColors SourcesInTheFrame(params ushort[] ids)
        {
            ListSrcAliasSrcColors colors = fixture.OnUI(() =>
            {
                ListSrcAliasSrcColors list = (ListSrcAliasSrcColors)Frame.Instance.ListCollection.SourceAliasSourceColors;
                list.Subscribe();
                return list;
            });
            foreach (ushort id in ids)
            {
                fixture.FrameSide.CreateListSubscription().SetSourceAliasPanelDisplayItem(colors.DID, colors.LID, colors.ListNumber,
                    new SourceAliasPanelDisplayItem { SourceAliasID = id, SourceAliasColor = "RED" });
            }
            Assert.True(fixture.WaitFor(() => ids.All(id => ColorOf(colors, id) == "RED" && colors.GetINV(id) == 0)));
            return colors;
        }

        /// <summary>
        /// The list's cache throws for a source it does not hold yet.
        /// </summary>
        static string ColorOf(ListSrcAliasSrcColors colors, int id)
        {
            try
            {
                return colors.GetSourceColor(id);
            }
            catch (KeyNotFoundException)
            {
                return null;
            }
        }

        [Fact]
        public void SystemColorChosenForTwoSelectedSourcesReachesTheFrameForBoth()
        {
            ListSrcAliasSrcColors colors = SourcesInTheFrame(1, 2, 3);

            // SelectSourceCmd with sources 1 and 3 (multi-select) makes them the selection; the
            // system colour's button (style UserColor) gives ChooseSrcColorCmd the colour's name,
            // and ChangeSourceColor sets it for each selected source.
            fixture.OnUI(() =>
            {
                foreach (int id in new[] { 1, 3 })
                {
                    colors.SetSourceColor(E_SystemUserColors.BLUE.ToString(), id);
                }
                return true;
            });

            Assert.True(fixture.WaitFor(() => ColorOf(colors, 1) == "BLUE" && ColorOf(colors, 3) == "BLUE"), "the frame did not take the colour");
            Assert.Equal("RED", ColorOf(colors, 2));
        }

        [Fact]
        public void InvertOfOneSourceFlipsOnlyItInTheFrame()
        {
            ListSrcAliasSrcColors colors = SourcesInTheFrame(1, 2, 3);

            // The INV button of source 2 gives ToggleINVCmd its ID; outside the selection,
            // ExecuteToggleINV sets it to the opposite of its state (ToggleINVHelperFunction).
            fixture.OnUI(() =>
            {
                colors.ToggleInvert(2, Convert.ToByte(colors.GetINV(2) == 0));
                return true;
            });

            Assert.True(fixture.WaitFor(() => colors.GetINV(2) == 1), "the frame did not invert the source");
            Assert.Equal(0, colors.GetINV(1));
            Assert.Equal(0, colors.GetINV(3));
        }

        [Fact]
        public void RedGreenAndBlueKnobsStepTheSelectedUserColorAndShowWhatThePanelReports()
        {
            BlockingCollection<string> calls = new BlockingCollection<string>();
            LoopbackPanel panelSide = new LoopbackPanel();
            panelSide.Server.Call += (fid, list) =>
            {
                string text = null;
                list.GetBinary(ref text, 4096);
                calls.Add(fid + " " + text);
            };
            Panel.Instance.Initialize("127.0.0.1", panelSide.Port);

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

            // The panel reports the colour it made; the red knob's channel is told and reads it.
            ManualResetEvent told = new ManualResetEvent(false);
            master.RedColorHi.PropertyChanged += (sender, e) => told.Set();
            UCPPConnectionDotNet connection;
            Assert.True(panelSide.Connections.TryTake(out connection, TimeSpan.FromSeconds(10)));
            ParameterValueDotNet hi = new ParameterValueDotNet();
            string reported = "S0x0A1B2C";
            hi.CreateFromBinary(ref reported, reported.Length);
            Assert.True(LoopbackPanel.SendState(connection, "PANEL.COLOR3.HITALLY", hi));
            Assert.True(told.WaitOne(TimeSpan.FromSeconds(10)), "the knob's channel was not told");
            Assert.Equal(0x0A, master.RedColorHi.Property);
            Panel.Instance.StopReconnectThread();
        }
    }
}
