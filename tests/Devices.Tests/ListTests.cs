/*
 * These tests drive the frame's lists end to end. The frame side, through fixture.FrameSide or
 * FrameFixture.SetFrameListItem, writes items into a list, and the menu-side list objects from
 * Frame.Instance.ListCollection or ResourceAcquisition receive them. Updates arrive
 * asynchronously, so each check polls through fixture.WaitFor, and reads happen either inside
 * fixture.OnUI or under the list's DataLock. Several cases resubscribe a list (Unsubscribe, then
 * Subscribe) so the frame reports the whole list again, and they wait for its ready signal before
 * reading. One FrameFixture is shared through the "Frame" collection, so lists keep their items
 * between cases, and each case uses its own item ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using CplClient;
using Devices;
using SharedEnums;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// Lists that the menu program reads and changes through ListCollection.
    /// </summary>
    [Collection("Frame")]
    public class ListTests
    {
        /// <summary>
        /// The shared FrameFixture, injected by xUnit for the "Frame" collection. It supplies the
        /// frame side of the connection, the OnUI runner and the WaitFor polling used by every
        /// case.
        /// </summary>
        readonly FrameFixture fixture;

        public ListTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void CameraFlagsAreSentToTheFrameAndComeBackOnTheItem()
        {
            // Subscribing happens inside fixture.OnUI, and the subscribed list is returned out of
            // it, so the rest of the case works on that same instance.
            ListCameraSource cameras = fixture.OnUI(() =>
            {
                ListCameraSource list = Frame.Instance.ListCollection.CameraSourceList;
                list.Subscribe();
                return list;
            });
            // The list fills on the client's thread; it is read under its lock, as its readers do.
            Func<Func<ListCameraSource.CamSrcItem, bool>, bool> holds = condition =>
            {
                using (cameras.DataLock.AcquireLock())
                {
                    return cameras.ItemList.Any(condition);
                }
            };
            // The item is addressed with the list's own DID, LID and ListNumber, so it lands in
            // the subscribed list. NDfilter 2 and the name Cam3 are checked at the end to show
            // that the flag changes left them as they were.
            fixture.FrameSide.CreateListSubscription().SetCameraSourceItem(cameras.DID, cameras.LID, cameras.ListNumber,
                new CameraSourceItem { CameraID = 3, CamName = "Cam3", NDfilter = 2 });
            // holds takes the lock again on every poll, so WaitFor never reads ItemList while the
            // client thread is changing it.
            Assert.True(fixture.WaitFor(() => holds(c => c.CameraID == 3)));

            // "Black" sets auto black, any other type auto iris; the other values go back as held.
            cameras.SetAutoIrisBlackOnItem(true, 3, "Black");
            // The request goes out to the frame, and the flag only shows on the item once the
            // frame sends the item back, hence the wait.
            Assert.True(fixture.WaitFor(() => holds(c => c.CameraID == 3 && c.AutoBlackOn == 1)));
            cameras.SetAutoIrisBlackOnItem(true, 3, "Iris");
            Assert.True(fixture.WaitFor(() => holds(c => c.CameraID == 3 && c.AutoIrisOn == 1)));
            // Read once rather than polled, because the previous wait already saw the Iris change
            // arrive. AutoBlackOn still being 1 shows the second call did not clear the first
            // flag.
            Assert.True(holds(c => c.CameraID == 3 && c.AutoBlackOn == 1 && c.NDFilter == 2 && c.CamName == "Cam3"));
        }

        [Fact]
        public void MacroLogIsAMacroStatusListOfTheFrame()
        {
            // Polled rather than read once, so the check passes as soon as the collection's
            // MacroLog is a ListMacroStatus within the fixture's wait.
            Assert.True(fixture.WaitFor(() => Frame.Instance.ListCollection.MacroLog is ListMacroStatus));
        }
    

        // The mended list handlers of Devices (first part): a rename keeps the source's other
        // values, every job removed before the list completes is reported, a flow is changed and
        // deleted by its handle.

        /// <summary>
        /// Subscribes the list again and waits up to 10 s for the frame's whole list to be reported.
        /// </summary>
        bool Resubscribe(ListEngSource list)
        {
            // Unsubscribing first makes the Subscribe a fresh one, so the frame reports the list
            // again. The result is false when the ready report does not come within the wait.
            return fixture.ChangeAndWaitForListReady(list, () => fixture.OnUI(() => { list.Unsubscribe(); list.Subscribe(); return true; }));
        }

        [Fact]
        public void RenamingAnEngineeringSourceKeepsItsRightEyeCrosspointsAndKeyTiming()
        {
            ListEngSource sources = Frame.Instance.ListCollection.EngSourceList;
            fixture.FrameSide.CreateListSubscription().SetEngSourceListItem(sources.DID, sources.LID, sources.ListNumber,
                new EngSourceItem { EngSourceID = 41, EngSourceName = "Src41", RouterSrcName = "", CameraSrcName = "", VideoXptR = 12, KeyXptR = 13, KeyTiming = 2 });
            // The first resubscribe makes sure item 41 is in the local list before SetEngSrcName
            // is called with that id.
            Assert.True(Resubscribe(sources));

            sources.SetEngSrcName("Renamed", 41);
            // The second resubscribe reloads the list from the frame, so the values read below are
            // the ones the frame holds after the rename.
            Assert.True(Resubscribe(sources));
            using (sources.DataLock.AcquireLock())
            {
                ListEngSource.EngSrcItem source = sources.ItemList.Single(s => s.EngSourceID == 41);
                Assert.Equal("Renamed", source.EngSourceName);
                // The frame's VideoXptR 12, KeyXptR 13 and KeyTiming 2 appear on the item as
                // VideoInputRight, SourceKeyInputRight and SourceKeyTiming.
                Assert.Equal((ushort)12, source.VideoInputRight);
                Assert.Equal((ushort)13, source.SourceKeyInputRight);
                Assert.Equal((ushort)2, source.SourceKeyTiming);
            }
        }

        [Fact]
        public void EveryJobRemovedBeforeTheListCompletesIsReportedCompleted()
        {
            // The cast gives access to ListJob's JobListReady and JobCompleted events.
            ListJob jobs = (ListJob)Frame.Instance.ListCollection.JobList;
            CPLClientDotNet.CPLListSubscription frameLists = fixture.FrameSide.CreateListSubscription();
            Func<bool> resubscribe = () =>
            {
                // The handler is attached before the resubscribe, so a ready signal raised during
                // Subscribe is not missed. It is removed in finally, so a later resubscribe cannot
                // set this event.
                ManualResetEvent ready = new ManualResetEvent(false);
                ListJob.JobListReadyDeleg handler = () => ready.Set();
                jobs.JobListReady += handler;
                try
                {
                    fixture.OnUI(() => { jobs.Unsubscribe(); jobs.Subscribe(); return true; });
                    // Returns false after 10 seconds without a ready report, which the callers
                    // turn into a failed assertion.
                    return ready.WaitOne(TimeSpan.FromSeconds(10));
                }
                finally
                {
                    jobs.JobListReady -= handler;
                }
            };
            frameLists.SetJobItem(jobs.DID, jobs.LID, jobs.ListNumber, new JobItem { ImageID = 501, State = 100, Path = "", User = "", Pass = "", Desc = "" });
            frameLists.SetJobItem(jobs.DID, jobs.LID, jobs.ListNumber, new JobItem { ImageID = 502, State = 100, Path = "", User = "", Pass = "", Desc = "" });
            Assert.True(resubscribe());
            // Handles are read on the UI thread. Later updates from the frame name a job by this
            // handle, and exactly two are expected, one per job.
            uint[] handles = fixture.OnUI(() => jobs.ItemList.Where(j => j.ImageID == 501 || j.ImageID == 502).Select(j => j.ItemHandle).ToArray());
            Assert.Equal(2, handles.Length);

            List<uint> completed = new List<uint>();
            // Additions are made under a lock on the list, and the assertion below reads it under
            // the same lock.
            ListJob.JobCompletedDeleg onCompleted = job => { lock (completed) completed.Add(job.ImageID); };
            jobs.JobCompleted += onCompleted;
            try
            {
                // Both leave the list before it is sent complete again.
                foreach (uint handle in handles)
                {
                    // A deletion is sent as the existing handle with ItemStatus DeletedItem; the
                    // string fields are given as empty.
                    frameLists.SetJobItem(jobs.DID, jobs.LID, jobs.ListNumber, new JobItem { ItemHandle = handle, ItemStatus = (ushort)E_ListItemStatusStates.DeletedItem, Path = "", User = "", Pass = "", Desc = "" });
                }
                Assert.True(fixture.WaitFor(() => !jobs.ItemList.Any(j => j.ImageID == 501 || j.ImageID == 502)));
                // Resubscribing makes the frame send the list complete again, and that must report
                // both removed jobs.
                Assert.True(resubscribe());
                lock (completed)
                {
                    // Sorting makes the check independent of report order: reports of 502 then 501
                    // still compare as {501, 502}.
                    Assert.Equal(new uint[] { 501, 502 }, completed.OrderBy(id => id).ToArray());
                }
            }
            finally
            {
                // Detached in finally, so a failing assertion does not leave the handler on the
                // shared list for later cases.
                jobs.JobCompleted -= onCompleted;
            }
        }

        [Fact]
        public void AFlowIsChangedAndDeletedInTheDisplayListByItsHandle()
        {
            // A list of its own (number 2), so the frame's flow list 1 stays as other cases left it.
            ListFlows flows = fixture.OnUI(() =>
            {
                ListFlows list = new ListFlows(E_LID.kListFlows, (E_DID)0x62000000, 2, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                list.Subscribe();
                return list;
            });
            CPLClientDotNet.CPLListSubscription frameLists = fixture.FrameSide.CreateListSubscription();
            // Builds a flow with the given name and SystemName "Sys"; every other string field is
            // set to empty.
            Func<string, FlowItem> flow = name => new FlowItem { Name = name, SystemName = "Sys", Alias = "", Identifier = "", FabricId = "", FillFlowId = "", CutFlowId = "", AudioFlowId = "", AncFlowId = "" };
            // Cam12 arrives first and sorts after Cam11.
            frameLists.SetFlowItem(flows.DID, flows.LID, flows.ListNumber, flow("Cam12"));
            frameLists.SetFlowItem(flows.DID, flows.LID, flows.ListNumber, flow("Cam11"));
            // Single fails the case if the name is missing or appears twice.
            Func<string, uint> handle = name => fixture.OnUI(() => flows.FlowItemList.Single(f => f.Name == name).ItemHandle);
            // The null check keeps the poll from throwing before the new list has received
            // anything.
            Assert.True(fixture.WaitFor(() => flows.FlowItemList != null && flows.FlowItemList.Count == 2));

            FlowItem wide = flow("Cam11");
            wide.Alias = "Wide";
            // The existing handle makes this an update of Cam11 rather than a third flow.
            wide.ItemHandle = handle("Cam11");
            frameLists.SetFlowItem(flows.DID, flows.LID, flows.ListNumber, wide);
            Assert.True(fixture.WaitFor(() => flows.ItemList.Any(f => f.Name == "Cam11" && f.Alias == "Wide")));
            // Cam12's alias stays empty, so only the item with the sent handle changed.
            Assert.True(fixture.OnUI(() => flows.ItemList.Single(f => f.Name == "Cam12").Alias == ""));

            FlowItem gone = flow("Cam12");
            gone.ItemHandle = handle("Cam12");
            gone.ItemStatus = (ushort)E_ListItemStatusStates.DeletedItem;
            frameLists.SetFlowItem(flows.DID, flows.LID, flows.ListNumber, gone);
            // The raw FlowItemList drops Cam12 first; the second wait checks that the displayed
            // ItemList is exactly Cam11.
            Assert.True(fixture.WaitFor(() => flows.FlowItemList.All(f => f.Name != "Cam12")));
            Assert.True(fixture.WaitFor(() => flows.ItemList.Select(f => f.Name).SequenceEqual(new[] { "Cam11" })));
        }

        #region Mended list jobs (panel connections, suite desired devices, desired logical devices)

        [Fact]
        public void PanelConnectionsShowWholeVersionsAndGiveTheImageStoreAddress()
        {
            // The cast gives access to the VersionDispItem rows and to SystemConfig.
            ListPanelConnections connections = (ListPanelConnections)Frame.Instance.ListCollection.PanelConnections;
            // A comms processor (a node type with no label) is listed before the image store.
            FrameFixture.SetFrameListItem(FrameFixture.Port, connections.LID, connections.ListNumber, connections.DID,
                new VersionItem { ControlPointType = (ushort)eCpuType.kCommsCpu, ControlPointName = "Comms", SWVersion = "7.1", ControlPointIPAddress = 0x0300007F });
            // The version is sent as "7.1\r", and the row below is expected to show "7.1", without
            // the carriage return.
            FrameFixture.SetFrameListItem(FrameFixture.Port, connections.LID, connections.ListNumber, connections.DID,
                new VersionItem { ControlPointType = (ushort)eCpuType.StillStoreCPU, ControlPointName = "Store", SWVersion = "7.1\r", ControlPointIPAddress = 0x0200007F });
            // Subscribing after both items are written means both come in the first report.
            fixture.OnUI(() => { connections.Subscribe(); return true; });

            Assert.True(fixture.WaitFor(() => ((IEnumerable<ListPanelConnections.VersionDispItem>)connections.ItemList)
                .Any(row => row.NodeType == "Image Store" && row.SwVersion == "7.1")));
            // The image store address is expected to be the Store item's value after
            // LongToIPAddress, not the Comms item's.
            Assert.True(fixture.WaitFor(() => connections.SystemConfig.ImageStoreIP == ListPanelConnections.LongToIPAddress(0x0200007F)));
        }

        [Fact]
        public void ARemovedSuiteDesiredDeviceLeavesTheDisplayedList()
        {
            ListSuiteDesiredDev sources = fixture.OnUI(() =>
            {
                ListSuiteDesiredDev list = (ListSuiteDesiredDev)Frame.Instance.ListCollection.SWPWSources;
                list.Subscribe();
                return list;
            });
            Func<IEnumerable<ListSuiteDesiredDev.SuiteDesiredDevDispItem>> rows = () => (IEnumerable<ListSuiteDesiredDev.SuiteDesiredDevDispItem>)sources.ItemList;
            // Each AddItem is waited for before the next, so both devices are in the list before
            // one is removed.
            sources.AddItem(0x0A000001, 1);
            Assert.True(fixture.WaitFor(() => rows().Any(r => r.LogicalDID == 0x0A000001)));
            sources.AddItem(0x0A000002, 1);
            Assert.True(fixture.WaitFor(() => rows().Any(r => r.LogicalDID == 0x0A000002)));

            // Removal goes by the EntryID of the displayed row.
            sources.RemoveItem(rows().Single(r => r.LogicalDID == 0x0A000001).EntryID);
            // First waits until the underlying list (GetList) drops the device, then until the
            // displayed rows match it DID for DID, in order.
            Assert.True(fixture.WaitFor(() => sources.GetList().All(i => i.LogicalDID != 0x0A000001)));
            Assert.True(fixture.WaitFor(() => rows().Select(r => r.LogicalDID).SequenceEqual(sources.GetList().Select(i => i.LogicalDID))));
        }

        [Fact]
        public void ADesiredDeviceWhoseKindChangesMovesToItsNewGroup()
        {
            Devices.ResourceAcquisition.MachineControlLogicalDeviceList devices = Frame.Instance.ResourceAcquisition.MachineControlLogicalDevices;
            fixture.OnUI(() => { devices.Subscribe(); return true; });
            // The list is read under its lock, as its readers do.
            Func<Func<Devices.ResourceAcquisition.MachineControlLogicalDeviceList, IList<Devices.ResourceAcquisition.DesiredSuiteDeviceListItem>>, E_DID, bool> holds = (group, did) =>
            {
                using (devices.DataLock.AcquireLock())
                {
                    return group(devices).Any(i => i.LogicalDID == did);
                }
            };
            FrameFixture.SetFrameListItem(FrameFixture.Port, devices.LID, devices.ListNumber, devices.DID,
                new SuiteDesiredDevItem { LogicalDID = 0x0B000007, IsDesired = 1 });
            // With IsDesired 1 the device is expected in ExternalDevices.
            Assert.True(fixture.WaitFor(() => holds(d => d.ExternalDevices, (E_DID)0x0B000007)));
            uint handle;
            using (devices.DataLock.AcquireLock())
            {
                // The handle is read under the list's lock, as the group contents can change on
                // the client's thread.
                handle = devices.ExternalDevices.First(i => i.LogicalDID == (E_DID)0x0B000007).ItemHandle;
            }

            // The frame now reports the device as a clip store device.
            FrameFixture.SetFrameListItem(FrameFixture.Port, devices.LID, devices.ListNumber, devices.DID,
                new SuiteDesiredDevItem { ItemHandle = handle, LogicalDID = 0x0B000007, IsDesired = 2 });
            // Same handle with IsDesired 2: the item is updated rather than added, and it must
            // move to ClipStoreDevices.
            Assert.True(fixture.WaitFor(() => holds(d => d.ClipStoreDevices, (E_DID)0x0B000007)));
            // Read once, since the wait above already saw the update arrive; the device must no
            // longer be in its old group.
            Assert.False(holds(d => d.ExternalDevices, (E_DID)0x0B000007));
        }

        #endregion
    }
}
