using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using CsLib;
using SharedEnums;
using Xunit;
using Frame = ModularFrame;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The video IP page's auto-detect request over the frame library stand-in (stubs/ModularFrame),
    /// its control port connected to a frame on this machine. The page model (a PageModelBase, which
    /// holds WPF controls) does not load without WPF, so the test makes the calls its AutoRangeEnd
    /// setter makes, in their order.
    /// </summary>
    public class VideoIPControlTests
    {
        [Fact]
        public void AutoRangeSetOnThePageReachesTheFrameWithItsZeroBasedRange()
        {
            TcpListener frame = new TcpListener(IPAddress.Loopback, 0);
            frame.Start();
            string frameAddress = GvRegistry.FrameIPAddress;
            try
            {
                GvRegistry.FrameIPAddress = "127.0.0.1";
                GvRegistry.The.SetValue("ControlPort", ((IPEndPoint)frame.LocalEndpoint).Port, "ModularFrame");
                GvRegistry.The.SetValue("PrivilegeLevel", "FullAccess", "ModularFrame");
                GvRegistry.The.SetValue("MhubStatus", "MHUB_NOT_PRESENT", "ModularFrame");
                DateTime end = DateTime.Now.AddSeconds(10);
                while (!ModAnalogFrame.tcpport.Connected && DateTime.Now < end)
                {
                    Thread.Sleep(20);
                }
                Assert.True(ModAnalogFrame.tcpport.Connected, "the control port did not connect to the frame address");
                Assert.True(AbstractModel.User.PrivelegeLevel != Frame.User_Settings.User.PrivLevel.NoAccess &&
                    MhubResource.MhubGetStatus() != eMHUB_Status.MHUB_RECOVERY_MODE &&
                    MhubResource.MhubGetStatus() != eMHUB_Status.MHUB_OPERATIONAL &&
                    MhubResource.MhubGetUpgradeStatus(eRouterType.MODULAR_ROUTER) != eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_BEGIN &&
                    MhubResource.MhubGetUpgradeStatus(eRouterType.MODULAR_ROUTER) != eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_TRANSITION &&
                    MhubResource.MhubGetUpgradeStatus(eRouterType.MODULAR_ROUTER) != eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_ACTIVE,
                    "the page's guard keeps the request back");

                // AutoRangeStart 3 and AutoRangeEnd 6 as the page shows them (1-based).
                MConfigResource.SendIpConfigAutoDetect(3 - 1, 6 - 1, eIpVideoMode.AutoDetect, eIpAudioMode.kIpAudioModeUnknown);

                Assert.True(MConfigResource.ConfigGetIpAutoRequestComplete());
                Assert.Equal(2, MConfigResource.AutoDetectStart);
                Assert.Equal(5, MConfigResource.AutoDetectEnd);
            }
            finally
            {
                GvRegistry.FrameIPAddress = frameAddress;
                GvRegistry.The.DeleteValue("ControlPort", "ModularFrame");
                GvRegistry.The.DeleteValue("PrivilegeLevel", "ModularFrame");
                GvRegistry.The.DeleteValue("MhubStatus", "ModularFrame");
                frame.Stop();
            }
        }
    }
}
