/*
 * Exercises the model started by the shared FrameFixture: its start with values the frame held
 * beforehand, a system model the frame reports, values sent both ways, lists filled from the
 * frame's side, and events the model sends. Values set by the frame's side are polled for on the
 * UI thread with WaitFor; values the model sends are read back from the frame with
 * FrameSide.Command or found in the client log through ClientLog. SourceMapsRebuiltBySubscribe
 * puts the surface type back in a finally block, so the maps are on the router suite again for
 * later tests.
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
    /// The start of the model and the ways it and the frame reach each other: values, lists and
    /// events.
    /// </summary>
    [Collection("Frame")]
    public class FrameTests
    {
        /// <summary>
        /// The collection's shared fixture; all tests here act on the one Frame.Instance it
        /// started.
        /// </summary>
        readonly FrameFixture fixture;

        public FrameTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void InitializeBuildsTheModelWithTheFramesValues()
        {
            // SystemModelIsLarge and the root path were set by the frame's side before Initialize;
            // WaitFor allows for them arriving after the start.
            Assert.True(fixture.WaitFor(() => Frame.Instance.IsSystemModelLarge && Frame.Instance.ImageStoreRootPath == FrameFixture.ImageStoreRootPath));
            // OfType counts only MixEffect entries of ME, skipping entries of other types and
            // nulls.
            Assert.Equal(Frame.Instance.ResourceModel.NumberOfMEPerFrame, Frame.Instance.ME.OfType<MixEffect>().Count());
            Assert.Equal(Frame.Instance.ResourceModel.NumberOfAuxBusses, Frame.Instance.AuxVVKs.Length);
        }

        [Fact]
        public void AModelReportedByTheFrameRebuildsTheModelForIt()
        {
            // The model switches to SlapshotBox; the test waits until SystemModel, IsSlapshot and
            // the aux bus count all follow.
            fixture.FrameSide.Command.SetInt32(E_PID.SystemModel, E_DID.System, E_Cpl2SetType.kCpl2Absolute, (int)E_SystemModel.SlapshotBox);
            // That model has 18 aux busses; the start-up one 96.
            Assert.True(fixture.WaitFor(() => Frame.Instance.SystemModel == E_SystemModel.SlapshotBox && Frame.Instance.IsSlapshot && Frame.Instance.AuxVVKs.Length == 18));
        }

        [Fact]
        public void TransitionRateIsSentToTheFrameAndFollowsTheFrame()
        {
            IProperty rate = fixture.OnUI(() => Frame.Instance.ME[0].Partitions[0].AutoTransitionRate);

            // Setting Property sends the value to the frame; GetInt32 on the frame's side then
            // reads what arrived, and the test requires a return of 0 with the value 30.
            rate.Property = 30;
            int sent;
            Assert.Equal(0, fixture.FrameSide.Command.GetInt32(rate.PID, rate.DID, out sent));
            Assert.Equal(30, sent);

            // Then the other direction: the frame's side sets 45 and the model's property must
            // follow.
            fixture.FrameSide.Command.SetInt32(rate.PID, rate.DID, E_Cpl2SetType.kCpl2Absolute, 45);
            Assert.True(fixture.WaitFor(() => Equals(rate.Property, 45)));
        }

        [Fact]
        public void SourceMapsRebuiltBySubscribeNoLongerFollowTheSuite()
        {
            ExtDeviceSrcMaps maps = fixture.OnUI(() => Frame.Instance.ExtDeviceSourceMaps);
            // The first map is taken before Subscribe rebuilds the maps, so old is an object
            // outside the rebuilt List.
            ExtDeviceSrcMap old = fixture.OnUI(() => { ExtDeviceSrcMap first = maps.List[0]; maps.Subscribe(); return first; });
            IProperty surface = fixture.OnUI(() => Frame.Instance.Surface_Global.WhatSurfaceAmI);
            try
            {
                // The surface's type sets the suite; the rebuilt maps follow it, the old ones not.
                fixture.FrameSide.Command.SetInt32(surface.PID, surface.DID, E_Cpl2SetType.kCpl2Absolute, (int)CtrlSurfaceIDType.eonyx1production);
                Assert.True(fixture.WaitFor(() => maps.List[0].CurrentSuite == SuiteIDType.eProduction));
                // Checked only after the new maps moved, so the old map has had the same chance to
                // follow.
                Assert.NotEqual(SuiteIDType.eProduction, old.CurrentSuite);
            }
            finally
            {
                // Restores the router surface and waits for the maps to reach eRouter before the
                // next test.
                fixture.FrameSide.Command.SetInt32(surface.PID, surface.DID, E_Cpl2SetType.kCpl2Absolute, (int)CtrlSurfaceIDType.eonyx1router);
                Assert.True(fixture.WaitFor(() => maps.List[0].CurrentSuite == SuiteIDType.eRouter));
            }
        }

        [Fact]
        public void ATransformTriggerOnTheFifthMETargetsThatMEsKeyer()
        {
            // The frame has five MEs; panel ME0 is the DIDs' ME4 and panel ME4 their ME5.
            POPManager pop = fixture.OnUI(() => { POPManager manager = new POPManager(); manager.PopulatePOPDelegationsFunc("MISS"); return manager; });
            // The key names panel ME4 and its first keyer; by the mapping above it must resolve to
            // the DIDs' ME5 keyer 1.
            Assert.Equal(E_DID.kDIDME5Keyer1, pop.POPDelegationsMISS["MISS.MENUOPEN.IDPM.ME4.KEY1.ROTATION"].SubDelegation.DID);
        }

        [Fact]
        public void AnExternalDevicesProtocolInfoFollowsTheDeviceThatNowOwnsIt()
        {
            ExternalDeviceInfo extra = fixture.OnUI(() => Frame.Instance.ExternalDevices[0].Extra);
            IProperty owner = fixture.OnUI(() => extra.AcquiredDeviceID);
            // The owner's DID holds its device index, 3, in bits 4 to 11.
            fixture.FrameSide.Command.SetInt32(owner.PID, owner.DID, E_Cpl2SetType.kCpl2Absolute, 0x40000038);

            // The protocol DID of device 0 moved on by three DID_EXT_DEV_INFO strides, three being
            // the index carried in the owner value set above.
            E_DID protocol = (E_DID)((int)E_DID.DID_ExtDevInfo0_VTRIfProtocol + 3 * (int)DiDIncrement.DID_EXT_DEV_INFO);
            Assert.True(fixture.WaitFor(() => extra.ExternalDeviceAcquiredDeviceInfo.DID == protocol));
        }

        [Fact]
        public void MacroNamesListFillsFromTheFramesItemsAndARunSendsPlay()
        {
            // The soft panel's macro manager subscribes the macro names and runs the macros it
            // finds there by their number; the frame's registers count from 0.
            Devices.ksp.MacroManager manager = fixture.OnUI(() => new Devices.ksp.MacroManager());
            // The frame's side adds macro 7, named "Opener", to the Register_Name list under
            // Match.
            fixture.FrameSide.CreateListSubscription().SetMacroNamesItem(E_DID.Match, E_LID.Register_Name, 1, new MacroNamesItem { MacroID = 7, macroName = "Opener" });

            ListMacroName names = Frame.Instance.ListCollection.MacroNameList;
            // WaitForItem reads the list under its DataLock, since it fills on the client's
            // thread.
            Assert.True(fixture.WaitForItem(names, m => m.MacroID == 7 && m.MacroName == "Opener"));
            // The manager's Macros fill from the list separately, so they are waited for before
            // RunMacro.
            Assert.True(fixture.WaitFor(() => manager.Macros.ContainsKey(7)));

            manager.RunMacro(7);
            // Built from the Play event ID and the MacroControlGroup DID as eight hex digits; with
            // registers counting from 0, macro 7 is register 6 in the data bytes.
            string play = string.Format("SetEvent EID={0} DID=0x{1:X8} DATA=00-06-00-00", (uint)E_EID.Play, (uint)E_DID.MacroControlGroup);
            // The log is passed as the message so a failure shows what was logged.
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(play)), fixture.ClientLog());
        }

        [Fact]
        public void AMacroManagerThatUnsubscribedNoLongerHandlesTheMacroStatusList()
        {
            IProperty record = fixture.OnUI(() => Frame.Instance.MacroManager.Record);
            IProperty current = fixture.OnUI(() => Frame.Instance.MacroManager.Current);
            fixture.FrameSide.Command.SetInt32(record.PID, record.DID, E_Cpl2SetType.kCpl2Absolute, 2);
            fixture.FrameSide.Command.SetInt32(current.PID, current.DID, E_Cpl2SetType.kCpl2Absolute, 2);
            // Waits until both properties hold the frame's values before the manager under test is
            // created.
            Assert.True(fixture.WaitFor(() => record.Property != null && current.Property != null));

            int changes = 0;
            Devices.ksp.MacroManager manager = fixture.OnUI(() => new Devices.ksp.MacroManager());
            // Unsubscribe and the handler hookup run in one UI call, so changes counts only
            // StateChanged raised after the unsubscribe.
            fixture.OnUI(() => { manager.Unsubscribe(); manager.StateChanged += (sender, type) => changes++; return true; });

            // Another screen's manager subscribes the shared status list again, and a macro runs.
            ListMacroStatus status = fixture.OnUI(() => (ListMacroStatus)Frame.Instance.ListCollection.CurrentSurfaceMacroStatus);
            ManualResetEvent ready = new ManualResetEvent(false);
            // Attached before Subscribe and the item, so the ready signal cannot be missed.
            status.ListReady += (sender, e) => ready.Set();
            fixture.OnUI(() => { status.Subscribe(); return true; });
            FrameFixture.SetFrameListItem(FrameFixture.Port, status.LID, status.ListNumber, status.DID, new MacroStatusItem { MacroID = 2, Name = "Opener" });
            Assert.True(ready.WaitOne(TimeSpan.FromSeconds(10)));
            // Read on the UI thread, where the handler increments it; ListReady has fired, so the
            // item has been handled by then.
            Assert.Equal(0, fixture.OnUI(() => changes));
        }
    }
}
