using System.Collections.Generic;
using System.Linq;
using CplClient;
using Devices;
using Devices.Tests;
using MMS_Master.Models.EngSetup;
using SharedEnums;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The engineering setup pages on the started model, over the frame stand-in (stubs/CplNative)
    /// and the media server stand-in. Their page models that run without WPF are used as the pages
    /// use them; the status page's model holds WPF brushes, so its test reads the list the model
    /// makes its rows of.
    /// </summary>
    [Collection("Frame")]
    public class EngSetupPagesTests
    {
        readonly FrameFixture fixture;

        public EngSetupPagesTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ProcessorReportedByTheFrameAppearsInTheStatusList()
        {
            // EngStatusVM subscribes the panel connections list and makes one row per display item.
            IItemList list = fixture.OnUI(() =>
            {
                IItemList connections = Frame.Instance.ListCollection.PanelConnections;
                connections.Subscribe();
                return connections;
            });
            FrameFixture.SetFrameListItem(FrameFixture.Port, E_LID.kListPanelConnections, 1, E_DID.kDIDSystemConfigSuite1, new VersionItem
            {
                ControlPointType = (ushort)eCpuType.CPU,
                ControlPointName = "Frame A",
                SWVersion = "7.1",
                BuildDate = "2024-05-01",
                ControlPointIPAddress = 0x7F000001,
            });

            Assert.True(fixture.WaitFor(() => ((IEnumerable<ListPanelConnections.VersionDispItem>)list.ItemList)
                .Any(row => row.CpuType == eCpuType.CPU && row.NodeName == "Frame A" && row.SwVersion == "7.1" && row.NodeType == "Video Proc Frame")));
        }

        [Fact]
        public void TestPatternChosenOnThePageReachesTheFrameAndShowsChecked()
        {
            EngTestPatternsModel model = fixture.OnUI(() =>
            {
                EngTestPatternsModel patterns = new EngTestPatternsModel(Frame.Instance);
                patterns.Subscribe();
                return patterns;
            });
            TestPatternChoiceModel splitBars = model.Generator2Bottom.Choices.Single(c => c.Pattern == eTestPatternTestSignal.kTestPatternSplitBars);

            fixture.OnUI(() => { splitBars.Select(); return true; });

            IProperty signal = Frame.Instance.SystemConfig.TestPattern2BottomSignal;
            int sent;
            Assert.Equal(0, fixture.FrameSide.Command.GetInt32(signal.PID, signal.DID, out sent));
            Assert.Equal((int)eTestPatternTestSignal.kTestPatternSplitBars, sent);
            Assert.True(fixture.WaitFor(() => splitBars.IsChecked));
            Assert.False(model.Generator1Bottom.Choices.Any(c => c.IsChecked && c.Pattern == eTestPatternTestSignal.kTestPatternSplitBars));
        }

        [Fact]
        public void EngineeringSourceOfTheFrameIsListedAndItsNewNameReachesTheFrame()
        {
            EngSourceDefModel model = fixture.OnUI(() =>
            {
                EngSourceDefModel sources = new EngSourceDefModel(Frame.Instance);
                sources.Subscribe();
                return sources;
            });
            ListEngSource list = Frame.Instance.ListCollection.EngSourceList;
            FrameFixture.SetFrameListItem(FrameFixture.Port, list.LID, list.ListNumber, list.DID, new EngSourceItem { EngSourceID = 42, EngSourceName = "CAM 1", VideoXpt = 3 });
            Assert.True(fixture.WaitFor(() => model.Sources.Any(s => s.EngSourceID == 42 && s.EngSourceName == "CAM 1" && s.VideoInput == 3)));

            fixture.OnUI(() => { model.SetName(model.Sources.Single(s => s.EngSourceID == 42), "CAM 42"); return true; });

            // The page shows the list as the frame sends it when the page is shown again.
            fixture.OnUI(() => { model.Unsubscribe(); model.Subscribe(); return true; });
            Assert.True(fixture.WaitFor(() => model.Sources.Any(s => s.EngSourceID == 42 && s.EngSourceName == "CAM 42" && s.VideoInput == 3)));
        }

        [Fact]
        public void VitcLineSetOnTheClipStorePageReachesTheClipStoreWhenSent()
        {
            ClipStore.Instance.NumOfEnabledClipStore = 2;
            // Close and Initialize run on threads of their own: a Close ends before the next start.
            Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
            ClipStore.Instance.Initialize("127.0.0.1");
            Assert.True(fixture.WaitFor(() => ClipStore.Instance.IsConnected));
            try
            {
                EngClipStoreSetupModel model = new EngClipStoreSetupModel(ClipStore.Instance);
                model.Update();
                ClipStoreChannelModel channel = model.Channels[1];

                int expected = channel.VitcLine1 + 5;
                Assert.True(channel.SetVitcLine1(expected));
                Assert.True(model.SendToClipStore());

                // The clip store applies the configuration as it restarts; it is read again once
                // the menu has connected to it again.
                ClipStore.Instance.Close();
                Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
                ClipStore.Instance.Initialize("127.0.0.1");
                Assert.True(fixture.WaitFor(() => { model.Update(); return channel.VitcLine1 == expected; }));
                Assert.NotEqual(expected, model.Channels[0].VitcLine1);
            }
            finally
            {
                ClipStore.Instance.Close();
                Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
            }
        }
    }
}
