using System;
using System.Linq;
using System.Net;
using Devices;
using Devices.Tests;
using MMS_Master.Pages;
using MMS_Master.Pages.CopySwap;
using SharedEnums;
using Xunit;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The page models of the M/E processing, keyer priority and copy/swap pages on the started
    /// model over the frame stand-in (stubs/CplNative), used as their pages use them.
    /// </summary>
    [Collection("Frame")]
    public class MEPagesTests
    {
        readonly FrameFixture fixture;

        public MEPagesTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void VideoProcessorOfTheChosenKeyerTakesTheValueSetOnThePage()
        {
            // The value is read back at the DID of ME 1's second keyer, so the check holds only if
            // choosing that channel pointed MasterVideoProcessor at it.
            IProperty on = fixture.OnUI(() =>
            {
                MEProcessingModel model = new MEProcessingModel(Frame.Instance);
                model.MasterME = Frame.Instance.ME[1];
                model.MasterChannelIndex = model.Channels.IndexOf(Frame.Instance.ME[1].Keyers[1]);
                model.MasterVideoProcessor.ProcAmp.On.Property = true;
                return model.MasterVideoProcessor.ProcAmp.On;
            });

            bool sent;
            Assert.Equal(0, fixture.FrameSide.Command.GetBool(on.PID, Frame.Instance.ME[1].Keyers[1].DID, out sent));
            Assert.True(sent);
        }

        [Fact]
        public void UserTransitionChosenOnThePageTakesTheValueSet()
        {
            E_DID expected = fixture.OnUI(() =>
            {
                MEProcessingModel model = new MEProcessingModel(Frame.Instance);
                model.MasterME = Frame.Instance.ME[1];
                // Count - 1 picks the last partition; index 2 is that partition's third user
                // transition, the one whose DID is returned.
                model.MasterPartitionIndex = Frame.Instance.ME[1].Partitions.Count - 1;
                model.MasterUserTransIndex = 2;
                model.MasterUserTransition.FadeThruMatte.Property = true;
                return Frame.Instance.ME[1].Partitions.Last().UserTransitions[2].DID;
            });

            bool sent;
            Assert.Equal(0, fixture.FrameSide.Command.GetBool(E_PID.FadeThruMatte, expected, out sent));
            Assert.True(sent);
        }

        [Fact]
        public void KeyerMovedToTheTopReachesTheFrameAsTheMEsNewPriority()
        {
            IProperty priority = fixture.OnUI(() => Frame.Instance.ME[0].Partitions[0].Transition.CurrentKeyPriority);
            // K1 at P1 up to K8 at P8.
            fixture.FrameSide.Command.SetUInt32(priority.PID, priority.DID, E_Cpl2SetType.kCpl2Absolute, 0x76543210u);
            // Without this wait the model could still hold the previous order, and the move would
            // start from it.
            Assert.True(fixture.WaitFor(() => Equals(priority.Property, 0x76543210u)));

            fixture.OnUI(() =>
            {
                KeyerPriorityModel model = new KeyerPriorityModel();
                model.MasterME = Frame.Instance.ME[0];
                model.PrimarySlot = 2;
                model.MoveToTop();
                return model;
            });

            // K3 at P1, K1 and K2 one slot down, the rest in place.
            uint sent;
            Assert.Equal(0, fixture.FrameSide.Command.GetUInt32(priority.PID, priority.DID, out sent));
            // Each nibble, lowest first, is a priority slot holding a keyer counted from 0.
            // 0x76543210 reads 0,1,2,3,4,5,6,7, and the expected 0x76543102 reads 2,0,1,3,4,5,6,7.
            Assert.Equal(0x76543102u, sent);
        }

        [Fact]
        public void MECopyReachesTheFrameWithBothMEs()
        {
            string expected = fixture.OnUI(() =>
            {
                CopySwapMEModel model = new CopySwapMEModel(Frame.Instance);
                model.Source = Frame.Instance.ME[1];
                model.Dest = Frame.Instance.ME[0];
                model.Copy();
                // Option and both actions are 0 for an M/E copy, and the source ME comes before
                // the destination.
                return CopySwapEvent(Frame.Instance.CopySwapME.DID, eCopySwapAction.eCopy, 0, 0, 0, Frame.Instance.ME[1].DID, Frame.Instance.ME[0].DID);
            });

            // The log is read until the line appears or WaitFor gives up; the whole log is the
            // failure message.
            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(expected)), fixture.ClientLog());
        }

        [Fact]
        public void MatteSwapReachesTheFrameWithEachSidesMatteTypeAndBaseOrWash()
        {
            string expected = fixture.OnUI(() =>
            {
                CopySwapMattesModel model = new CopySwapMattesModel(Frame.Instance);
                model.Source.MasterME = Frame.Instance.ME[0];
                model.Source.MasterDevice = Frame.Instance.ME[0].Keyers[1];
                model.Source.Matte = MatteOption.Shadow;
                model.Source.IsWash = true;
                model.Dest.MasterME = Frame.Instance.ME[1];
                model.Dest.MasterDevice = Frame.Instance.ME[1].Bkgds[0];
                model.IsWashParamsIncluded = true;
                model.Swap();
                // Option 1 stands for the included wash parameters. The source side is Shadow with
                // wash; the destination leaves IsWash unset, so its side is expected as background
                // with base.
                return CopySwapEvent(Frame.Instance.CopySwapMatte.DID, eCopySwapAction.eSwap, 1,
                    (int)(MattesCopySwapInfo.kMatteTypeShadow | MattesCopySwapInfo.kMattesWash),
                    (int)(MattesCopySwapInfo.kMatteTypeBkgd | MattesCopySwapInfo.kMattesBase),
                    Frame.Instance.ME[0].Keyers[1].DID, Frame.Instance.ME[1].Bkgds[0].DID);
            });

            Assert.True(fixture.WaitFor(() => fixture.ClientLog().Contains(expected)), fixture.ClientLog());
        }

        /// <summary>
        /// The stand-in's log line of a copy/swap event, up to the two devices: format, command,
        /// then option, actions and devices in network order, the 16-bit ones widened to 32 bits.
        /// </summary>
        static string CopySwapEvent(E_DID did, eCopySwapAction action, int option, int srcAction, int destAction, E_DID src, E_DID dest)
        {
            // Two bytes 0 and the action, then option and both actions as 16-bit network-order
            // values cast to int, so their bytes follow host order (option 1 gives 00-01-00-00 on
            // a little-endian host), then both DIDs as big-endian 32-bit values.
            byte[] data = new byte[] { 0, (byte)action }
                .Concat(BitConverter.GetBytes((int)IPAddress.HostToNetworkOrder((short)option)))
                .Concat(BitConverter.GetBytes((int)IPAddress.HostToNetworkOrder((short)srcAction)))
                .Concat(BitConverter.GetBytes((int)IPAddress.HostToNetworkOrder((short)destAction)))
                .Concat(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)src)))
                .Concat(BitConverter.GetBytes(IPAddress.HostToNetworkOrder((int)dest))).ToArray();
            // The EID is written in decimal, the DID as eight upper-case hex digits, and the data
            // as hyphen-separated hex bytes.
            return string.Format("SetEvent EID={0} DID=0x{1:X8} DATA={2}", (uint)E_EID.EventSetCopySwap, (uint)did, BitConverter.ToString(data));
        }
    }
}
