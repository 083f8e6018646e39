/*
 * Checks, against the model started once by the shared FrameFixture, that lists and values cross
 * between the model and the frame where the two sides name the same thing with different
 * SharedEnums members. Each test reads the model on the UI thread through OnUI, or has the frame's
 * side set a value or list item and then polls with WaitFor, which gives up after 10 s. Every
 * class in the "Frame" collection gets the same fixture instance, so all tests run against one
 * Frame.Instance and values they set stay set for later tests.
 */
using System;
using System.Linq;
using System.Threading;
using CplClient;
using Devices;
using SharedEnums;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// Things that one side names with one SharedEnums member and the other side with another:
    /// the keys lists are registered and read under, the IDs of image properties, the list states
    /// the lists wait for.
    /// </summary>
    [Collection("Frame")]
    public class EnumJoinTests
    {
        /// <summary>
        /// The collection's one fixture, passed in by xUnit; it owns the UI thread every model read
        /// here must run on.
        /// </summary>
        readonly FrameFixture fixture;

        public EnumJoinTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ListsAreFoundUnderTheKeysTheyAreRegisteredUnder()
        {
            // The `is` checks fail if the key resolves to null or to a list of another class, not
            // only when nothing is registered.
            Assert.True(fixture.OnUI(() => Frame.Instance.ListCollection.AcquireMEList != null));
            Assert.True(fixture.OnUI(() => Frame.Instance.ListCollection.IPInputConfigVideo16x8 is ListIPIOConfig));
            Assert.True(fixture.OnUI(() => Frame.Instance.ListCollection.CurrentSurfaceMacroStatus is ListMacroStatus));

            // The getters the menu's pages read that the start registered nothing under.
            string[] missing = fixture.OnUI(() =>
            {
                // The reflection read runs on the UI thread; a name with no matching property
                // makes GetProperty return null, and the call on it throws, which OnUI rethrows as
                // an InvalidOperationException.
                ListCollection lists = Frame.Instance.ListCollection;
                return new[] { "LogicalSources", "RouterSources", "NewRouterSources", "SWPWSources", "DesiredLogicalDevices",
                    "ModularIPList1", "ModularBoardStatus", "IOBoardStatus_16x8", "MultiViewerInputList1", "HDRPropertiesOutput",
                    "IPSFPConfig8x4", "IPSFPBoardConfig8x4", "PtpSFPConfig", "FlowStatusList", "UInt32List" }
                    .Where(name => typeof(ListCollection).GetProperty(name).GetValue(lists, null) == null).ToArray();
            });
            // Collecting every null getter first lets one failure report all missing names, not
            // just the first.
            Assert.Empty(missing);
        }

        [Fact]
        public void AnImagesAudioOffsetSetAtTheFrameReachesTheImagesProperty()
        {
            StillStoreOutput output = fixture.OnUI(() => Frame.Instance.StillStoreOutputs[0]);
            // The reserved store's list, which no other test fills.
            ListImageMetaData reserved = fixture.OnUI(() => Frame.Instance.ImageList._reservedList);
            // The item goes into the frame's reserved image list through a separate native client,
            // and the test waits for the model's ImageList to hold image 41 before the output is
            // pointed at it.
            FrameFixture.SetFrameListItem(FrameFixture.Port, reserved.LID, reserved.ListNumber, reserved.DID, new ImageMetaItem { ImageID = 41, AudioOffset = 12 });
            Assert.True(fixture.WaitFor(() => Frame.Instance.ImageList.GetImageDispItem(41) != null));

            IProperty shown = output.DisplayImageID;
            // The frame's side sets the output's DisplayImageID to 41 under the model property's
            // own PID and DID.
            fixture.FrameSide.Command.SetInt32(shown.PID, shown.DID, E_Cpl2SetType.kCpl2Absolute, 41);
            // Property is an object, so Equals compares a boxed value: it holds only if the
            // AudioOffset property holds an Int32 of 12, the offset given to image 41 above.
            Assert.True(fixture.WaitFor(() => Equals(output.Image.AudioOffset.Property, 12)));
        }

        [Fact]
        public void AListThatWaitsForANewListGetsItsItems()
        {
            // The aux bus page's list, which clears on NEW_LIST and adds on ADD.
            ListSuiteDesiredDev sources = fixture.OnUI(() =>
            {
                // Subscribe runs on the UI thread before the frame's side adds the item, so the
                // list is subscribed when the new list and its item arrive.
                ListSuiteDesiredDev list = (ListSuiteDesiredDev)Frame.Instance.ListCollection.SWPWSources;
                list.Subscribe();
                return list;
            });
            ManualResetEvent ready = new ManualResetEvent(false);
            // The handler is attached before the item is sent; a ListReady raised before that
            // would be missed and WaitOne would time out.
            sources.ListReady += (sender, e) => ready.Set();
            FrameFixture.SetFrameListItem(FrameFixture.Port, sources.LID, sources.ListNumber, sources.DID, new SuiteDesiredDevItem { LogicalDID = 0x0A000005, IsDesired = 1 });

            // ListReady only shows a fill finished; the item itself is checked next by polling.
            Assert.True(ready.WaitOne(TimeSpan.FromSeconds(10)));
            // ItemList is read here without DataLock; a read that meets a change on the client's
            // thread throws, and WaitFor swallows that and polls again.
            Assert.True(fixture.WaitFor(() => sources.ItemList.Any(i => i.LogicalDID == 0x0A000005 && i.IsDesired == 1)));
        }

        [Fact]
        public void ATestPatternTheFrameSetsUnderItsParameterIdReachesTheSystemConfig()
        {
            IProperty top = fixture.OnUI(() => Frame.Instance.SystemConfig.TestPatternTopSignal);
            // The frame's side names the parameter with its own E_PID member, not top.PID, so this
            // passes only if the model's property listens under that same ID.
            fixture.FrameSide.Command.SetInt32(E_PID.kPIDTestPatternTopSignal, top.DID, E_Cpl2SetType.kCpl2Absolute, 3);
            Assert.True(fixture.WaitFor(() => Equals(top.Property, 3)));
        }

        [Fact]
        public void ATriggerPointTheFrameSetsOnAPBusDeviceReachesItsTriggerPoint()
        {
            IProperty point = fixture.OnUI(() => Frame.Instance.PBus2DeviceConfigs[0].TriggerPoint);
            // PID named by the frame side's enum, DID taken from the model's first PBus device
            // config.
            fixture.FrameSide.Command.SetBool(E_PID.ePBus2_TriggerPoint, point.DID, E_Cpl2SetType.kCpl2Absolute, true);
            Assert.True(fixture.WaitFor(() => Equals(point.Property, true)));
        }

        [Fact]
        public void AMultiviewerTallyEnableTheFrameSetsReachesTheMultiviewer()
        {
            IProperty tally = fixture.OnUI(() => Frame.Instance.MultiViewer1.MultiViewerTallyEnable);
            // Same pairing: the frame's E_PID member with the DID of MultiViewer1's property.
            fixture.FrameSide.Command.SetBool(E_PID.kPIDMultiViewerTallyEnable, tally.DID, E_Cpl2SetType.kCpl2Absolute, true);
            Assert.True(fixture.WaitFor(() => Equals(tally.Property, true)));
        }

        [Fact]
        public void AValueTheFrameSetsOnItsFirstMatchDefinitionReachesTheModel()
        {
            IProperty enable = fixture.OnUI(() => Frame.Instance.MatchDefsEng[0].Enable);
            // Here the roles swap: the PID comes from the model and the DID is named on the
            // frame's side, so kDIDMatchDefSource must be the DID the first match definition's
            // Enable listens on.
            fixture.FrameSide.Command.SetBool(enable.PID, E_DID.kDIDMatchDefSource, E_Cpl2SetType.kCpl2Absolute, true);
            Assert.True(fixture.WaitFor(() => Equals(enable.Property, true)));
        }

        [Fact]
        public void TheOutputsPages4KPressReadsBackAsTheOutputsSourceResolution()
        {
            // The outputs page's 4K press (Eng_Outputs_ViewModel.ExecCmdSetResolution) sends PID 6666
            // to kPhysicalOutputKnob + the output's number over the model's client, as Commons.SendPID
            // does; the page shows the output's SourceResolution.
            OutputMapping output = fixture.OnUI(() => Frame.Instance.OutputMapping[1]);
            IProperty resolution = fixture.OnUI(() => output.SourceResolution);
            // Sent through CPLProvider.Instance, the model's own client, with the same casts the
            // page uses; the DID is kPhysicalOutputKnob plus output.ID, so another ID would
            // address another output.
            fixture.OnUI(() => CPLProvider.Instance.Command.SetBool((E_PID)6666, (E_DID)((int)E_DID.kPhysicalOutputKnob + output.ID), (E_Cpl2SetType)0, true));

            // Passes only when the value comes back to the model under the PID and DID of the
            // output's SourceResolution property.
            Assert.True(fixture.WaitFor(() => Equals(resolution.Property, true)));
        }

        [Fact]
        public void TheTimelinePagesFindEachLevelAtItsID()
        {
            // The copy E-MEM timeline and E-MEM enables pages index Frame.Levels by level.
            int[] found = fixture.OnUI(() => new[] { eEMemLevels.pinpEMEM, eEMemLevels.pinpTwinEMEM, eEMemLevels.edpmEMEM0,
                eEMemLevels.edpmEMEM1, eEMemLevels.me4TwinEMEM, eEMemLevels.kEMemEDPMSecProxyLevel }
                .Select(level => Frame.Instance.Levels[(int)level].EMemLevelID).ToArray());

            // Each position holds the EMemLevelID expected at the index of the level in the same
            // position above; a mismatch means Levels is not indexed by the eEMemLevels value.
            Assert.Equal(new[] { 3, 28, 5, 30, 29, 32 }, found);
        }
    }
}
