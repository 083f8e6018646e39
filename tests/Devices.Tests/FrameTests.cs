using System;
using System.Linq;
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
        readonly FrameFixture fixture;

        public FrameTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void InitializeBuildsTheModelWithTheFramesValues()
        {
            Assert.True(fixture.WaitFor(() => Frame.Instance.IsSystemModelLarge && Frame.Instance.ImageStoreRootPath == FrameFixture.ImageStoreRootPath));
            Assert.Equal(Frame.Instance.ResourceModel.NumberOfMEPerFrame, Frame.Instance.ME.OfType<MixEffect>().Count());
            Assert.Equal(Frame.Instance.ResourceModel.NumberOfAuxBusses, Frame.Instance.AuxVVKs.Length);
        }

        [Fact]
        public void AModelReportedByTheFrameRebuildsTheModelForIt()
        {
            fixture.FrameSide.Command.SetInt32(E_PID.SystemModel, E_DID.System, E_Cpl2SetType.kCpl2Absolute, (int)E_SystemModel.SlapshotBox);
            // That model has 18 aux busses; the start-up one 96.
            Assert.True(fixture.WaitFor(() => Frame.Instance.SystemModel == E_SystemModel.SlapshotBox && Frame.Instance.IsSlapshot && Frame.Instance.AuxVVKs.Length == 18));
        }

        [Fact]
        public void TransitionRateIsSentToTheFrameAndFollowsTheFrame()
        {
            IProperty rate = fixture.OnUI(() => Frame.Instance.ME[0].Partitions[0].AutoTransitionRate);

            rate.Property = 30;
            int sent;
            Assert.Equal(0, fixture.FrameSide.Command.GetInt32(rate.PID, rate.DID, out sent));
            Assert.Equal(30, sent);

            fixture.FrameSide.Command.SetInt32(rate.PID, rate.DID, E_Cpl2SetType.kCpl2Absolute, 45);
            Assert.True(fixture.WaitFor(() => Equals(rate.Property, 45)));
        }

        [Fact]
        public void SourceMapsRebuiltBySubscribeNoLongerFollowTheSuite()
        {
            ExtDeviceSrcMaps maps = fixture.OnUI(() => Frame.Instance.ExtDeviceSourceMaps);
            ExtDeviceSrcMap old = fixture.OnUI(() => { ExtDeviceSrcMap first = maps.List[0]; maps.Subscribe(); return first; });
            IProperty surface = fixture.OnUI(() => Frame.Instance.Surface_Global.WhatSurfaceAmI);
            try
            {
                // The surface's type sets the suite; the rebuilt maps follow it, the old ones not.
                fixture.FrameSide.Command.SetInt32(surface.PID, surface.DID, E_Cpl2SetType.kCpl2Absolute, (int)CtrlSurfaceIDType.eonyx1production);
                Assert.True(fixture.WaitFor(() => maps.List[0].CurrentSuite == SuiteIDType.eProduction));
                Assert.NotEqual(SuiteIDType.eProduction, old.CurrentSuite);
            }
            finally
            {
                fixture.FrameSide.Command.SetInt32(surface.PID, surface.DID, E_Cpl2SetType.kCpl2Absolute, (int)CtrlSurfaceIDType.eonyx1router);
                Assert.True(fixture.WaitFor(() => maps.List[0].CurrentSuite == SuiteIDType.eRouter));
            }
        }

        [Fact]
        public void MacroNamesListFillsFromTheFramesItemsAndARunSendsPlay()
        {
            // The soft panel's macro manager subscribes the macro names and runs the macros it
            // finds there by their number; the frame's registers count from 0.
            Devices.ksp.MacroManager manager = fixture.OnUI(() => new Devices.ksp.MacroManager());
            fixture.FrameSide.CreateListSubscription().SetMacroNamesItem(E_DID.Match, E_LID.Register_Name, 1, new MacroNamesItem { MacroID = 7, macroName = "Opener" });

            ListMacroName names = Frame.Instance.ListCollection.MacroNameList;
            Assert.True(fixture.WaitForItem(names, m => m.MacroID == 7 && m.MacroName == "Opener"));
            Assert.True(fixture.WaitFor(() => manager.Macros.ContainsKey(7)));

            manager.RunMacro(7);
            string play = string.Format("SetEvent EID={0} DID=0x{1:X8} DATA=00-06-00-00", (uint)E_EID.Play, (uint)E_DID.MacroControlGroup);
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(play)), fixture.ClientLog());
        }
    }
}
