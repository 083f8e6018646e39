using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using CplClient;
using Devices;
using SharedEnums;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// One job of each area of the model, through its entry class, on the started model.
    /// </summary>
    [Collection("Frame")]
    public class AreaTests
    {
        /// <summary>
        /// xUnit passes the same fixture to every class in the "Frame" collection.
        /// </summary>
        readonly FrameFixture fixture;

        public AreaTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        string Event(E_EID eid, E_DID did, string data)
        {
            return string.Format("SetEvent EID={0} DID=0x{1:X8} DATA={2}", (uint)eid, (uint)did, data);
        }

        [Fact]
        public void ConfigXmlReadsAndEditsTheShippedChannelConfiguration()
        {
            ConfigXMLMgr config = new ConfigXMLMgr();

            // Channel 0's first VITC line is 14 in the shipped configuration, and setting channel
            // 1 to 20 leaves channel 0 unchanged.
            Assert.Equal(14, config.GetVITCLine1(0));
            Assert.True(config.SetVITCLine1(1, 20));
            Assert.Equal(20, config.GetVITCLine1(1));
            Assert.Equal(14, config.GetVITCLine1(0));
        }

        [Fact]
        public void EMemRecallSendsTheRegisterAndItsFlags()
        {
            Frame.Instance.MasterEMEMLevel.Recall(300, true, false, true);

            // 300 is 0x012C, so it fills the bytes 01-2C; the first and third flags set give the
            // last byte 05.
            string recall = Event(E_EID.EID_RECALL, Frame.Instance.MasterEMEMLevel.DID, "00-00-00-00-01-2C-05");
            // The event shows up in the log some time after the call, so the log is polled, and
            // the whole log becomes the failure message.
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(recall)), fixture.ClientLog());
        }

        [Fact]
        public void EdpmChannelClearSendsItsWorkBufferMode()
        {
            // Model objects are read on the UI thread, where the model lives.
            eDPMChannel channel = fixture.OnUI(() => Frame.Instance.EDPM[0].Channel[0]);
            channel.ClearWBResizerTransformEngineTransformsOnly();

            // The clear mode is sent as one byte written as two hex digits.
            string clear = Event(E_EID.LD_RAM, channel.DID, ((byte)eClearWorkBuffer.ClearParametersFromResizerOnly).ToString("X2"));
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(clear)), fixture.ClientLog());
        }

        [Fact]
        public void FlowsAddedThroughTheListComeBackInNameOrder()
        {
            ListFlows flows = fixture.OnUI(() =>
            {
                // The list is created and subscribed on the UI thread, like the other model
                // objects.
                ListFlows list = new ListFlows(E_LID.kListFlows, (E_DID)0x62000000, 1, E_SubscribeFlags.kSubNotify | E_SubscribeFlags.kSubWaitFirstReq);
                list.Subscribe();
                return list;
            });

            flows.SetFlowItem((ushort)eListItemStatus.LIST_ITEM_ADD, 0, true, false, true, false, 1, "Cam10", "", "Studio", "", "");
            flows.SetFlowItem((ushort)eListItemStatus.LIST_ITEM_ADD, 0, true, false, true, false, 2, "Cam2", "", "Studio", "", "");

            Assert.True(fixture.WaitFor(() => flows.FlowItemList != null && flows.FlowItemList.Count == 2));
            // Added as Cam10 then Cam2, the flows come back as Cam2, Cam10; neither the order of
            // adding nor a plain character compare, which puts "Cam10" first, gives this order.
            Assert.Equal(new[] { "Cam2", "Cam10" }, flows.FlowItemList.Select(f => f.Name).ToArray());
        }

        [Fact]
        public void FileSaveAndLoadRestoreTheFramesValues()
        {
            IProperty rate = fixture.OnUI(() => Frame.Instance.ME[1].Partitions[0].AutoTransitionRate);
            // The write is awaited until Property reads it back, so the save below sees 12.
            rate.Property = 12;
            Assert.True(fixture.WaitFor(() => Equals(rate.Property, 12)));

            string file = System.IO.Path.Combine(fixture.LogFolder, "sysconfig.dat");
            Frame.Instance.FileIO.Save(eFileTypes.kFiletypeSysConfig, file);
            Assert.True(File.Exists(file));

            // A different value in between shows that the load, and not the earlier write, brings
            // 12 back.
            rate.Property = 99;
            Assert.True(fixture.WaitFor(() => Equals(rate.Property, 99)));
            Frame.Instance.FileIO.Load(eFileTypes.kFiletypeSysConfig, file);
            Assert.True(fixture.WaitFor(() => Equals(rate.Property, 12)));
        }

        [Fact]
        public void ModuleListNamesModulesAndWidgetsFromModulesXml()
        {
            ModuleList modules = new ModuleList(new PanelDeviceState(), new PanelDeviceStateList());
            // The modules come from Modules.xml; group 1, module 1 there is the crossbar bus with
            // 16 widgets.
            modules.AddTestModules();

            Module bus = modules.ModuleObs.First(m => m.GroupID == 1 && m.ModuleID == 1);
            Assert.Equal("Crossbar Bus Module", bus.Name);
            Assert.Equal(16, bus.WidgetObs.Count);
            Assert.Equal(E_CrossbarTypes.None, modules.CrossBarType);
        }

        [Fact]
        public void PanelConnectsOverUcppSubscribesItsModulesAndSendsLoadedColors()
        {
            // The loopback panel raises its events on its own threads, and this queue hands them
            // to Until in order.
            BlockingCollection<string> panelSide = new BlockingCollection<string>();
            LoopbackPanel panel = new LoopbackPanel();
            panel.Server.Subscribe += sid => panelSide.Add("subscribe " + sid);
            panel.Server.Call += (fid, list) =>
            {
                string text = null;
                // The call's payload is read as text of up to 4096 characters.
                list.GetBinary(ref text, 4096);
                panelSide.Add("call " + fid + " " + text);
            };

            Panel.Instance.Initialize("127.0.0.1", panel.Port);
            // IsConnected is already true when Initialize returns.
            Assert.True((bool)Panel.Instance.IsConnected.Property);
            // Once connected, the model subscribes to the connector IDs across ports 1 to 8 and
            // connectors 1 to 7.
            Assert.True(Until(panelSide, "subscribe PANEL.PORT[port:1-8].CONNECTOR[con:1-7].ID"));

            string colors = System.IO.Path.Combine(fixture.LogFolder, "colors.xml");
            File.WriteAllText(colors, "<PanelColors><Color name=\"USER2\" hi=\"0x102030\" low=\"0x0A1420\" off=\"0x000000\" /></PanelColors>");
            Panel.Instance.LoadColorXML(colors);
            // Loading the file sends a color set call that names USER2 with its hi value.
            Assert.True(Until(panelSide, e => e.StartsWith("call PANEL.COLOR.SET") && e.Contains("USER2") && e.Contains("0x102030")));

            Panel.Instance.StopReconnectThread();
        }

        [Fact]
        public void AuxTransitionGoesToTheDeviceAboveTheAuxVvk()
        {
            AuxVVK aux = fixture.OnUI(() => Frame.Instance.AuxVVKs[2]);
            aux.SetAuxTransition(new byte[] { 3, 30 });

            // The transition event is addressed to the DID 256 above the aux VVK's own, and the
            // bytes 3 and 30 are logged as "03-1E".
            string transition = Event(E_EID.AuxTransitionSet, (E_DID)((int)aux.DID + 256), "03-1E");
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(transition)), fixture.ClientLog());
        }

        [Fact]
        public void GpiOutputRunSendsItsEvent()
        {
            GPIOutput gpi = fixture.OnUI(() => Frame.Instance.GPIOutputs[0]);
            gpi.Run();

            // Running the output sends the internal E-MEM event with empty data.
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(Event(E_EID.ED_EID_SendInternalEMem, gpi.DID, ""))), fixture.ClientLog());
        }

        [Fact]
        public void CueDeviceLoadsAClipByEvent()
        {
            Cues cues = fixture.OnUI(() => Frame.Instance.CueDevices.Extra);
            cues.CueEvent(new byte[] { 0, 7 });

            // The two cue bytes are logged as "00-07".
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(Event(E_EID.EID_EXT_DEV_LOAD_CUE, cues.DID, "00-07"))), fixture.ClientLog());
        }

        [Fact]
        public void ImageStoreListFillsFromTheFrameAndSendsAFreezeModeChange()
        {
            Devices.ImageStore.ImageStoreSourceList images = fixture.OnUI(() => Frame.Instance.ImageStore.ImageList);
            // The frame side sets image 5's metadata, and the ListReady handler is attached before
            // this change so a list that is ready at once is not missed.
            Assert.True(fixture.ChangeAndWaitForListReady(images, () =>
                fixture.FrameSide.CreateListSubscription().SetImageMetadata(images.DID, images.LID, images.ListNumber, new ImageMetaItem { ImageID = 5, ImageName = "Logo" })));
            Assert.True(fixture.WaitForItem(images, i => i.ImageID == 5 && i.ImageName == "Logo"));

            // The item is polled until the new freeze mode shows in the list.
            Frame.Instance.ImageStore.ModifyFreezeMode(5, eFreezeMode.kShowFieldTwo);
            Assert.True(fixture.WaitForItem(images, i => i.ImageID == 5 && i.FreezeMode == eFreezeMode.kShowFieldTwo));
        }

        [Fact]
        public void RouterAssignmentsFillFromTheFramesSuiteList()
        {
            // Unlike the other model objects here, the router list is read off the UI thread.
            Devices.ResourceAcquisition.RouterAssignmentList routers = Frame.Instance.ResourceAcquisition.Routers;
            // The item goes straight into the frame's list through a native client on the
            // fixture's port.
            Assert.True(fixture.ChangeAndWaitForListReady(routers, () => FrameFixture.SetFrameListItem(FrameFixture.Port, routers.LID, routers.ListNumber, routers.DID,
                new SuitePhysItem { PhysicalDID = 0x01000002, LogicalDID = 0x01000001, AcquireState = (uint)SuiteIDType.kUIProfileSuite2 })));

            // The suite item's PhysicalDID and AcquireState show up as PhysicalDeviceID and Suite.
            Assert.True(fixture.WaitForItem(routers, r => r.PhysicalDeviceID == (E_DID)0x01000002 && r.Suite == SuiteIDType.kUIProfileSuite2));
        }

        [Fact]
        public void KnobRotationReachesTheKnobModule()
        {
            NewtonProvider knobs = NewtonProvider.Instance;
            Assert.Equal(KnobConnectionStatus.CONNECTED, knobs.GetKnobConnectionStatus(0));
            // The value is parsed in the invariant culture, so a decimal point reads the same on
            // any machine.
            double before = double.Parse(knobs.GetKnobValue(0), System.Globalization.CultureInfo.InvariantCulture);

            // The provider takes the knob index first and then the step count.
            knobs.RotateKnob(0, -3);

            Assert.True(double.Parse(knobs.GetKnobValue(0), System.Globalization.CultureInfo.InvariantCulture) < before);
        }

        [Fact]
        public void ClipStoreConnectsToTheMediaServerAndMakesABin()
        {
            // Close and Initialize run on threads of their own: another test's Close ends first.
            Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
            ClipStore.Instance.Initialize("127.0.0.1");
            Assert.True(fixture.WaitFor(() => ClipStore.Instance.IsConnected));

            Assert.True(ClipStore.Instance.CreateBin("News"));
            Assert.True(ClipStore.Instance.IsBinExist("News"));
            // The store is closed and the test waits for it to disconnect, so the next test in the
            // collection starts from a closed store.
            ClipStore.Instance.Close();
            Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
        }

        static bool Until(BlockingCollection<string> events, string expected)
        {
            return Until(events, e => e == expected);
        }

        /// <summary>
        /// Takes events one at a time and drops those that do not match. It gives up only when no
        /// event arrives for 10 s, so a steady stream of other events can keep it waiting longer
        /// than that.
        /// </summary>
        static bool Until(BlockingCollection<string> events, Func<string, bool> match)
        {
            string item;
            while (events.TryTake(out item, TimeSpan.FromSeconds(10)))
            {
                if (match(item))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
