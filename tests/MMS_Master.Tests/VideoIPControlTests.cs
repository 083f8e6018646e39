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
    /// the frame address pointed at this machine. The page model (a PageModelBase, which holds WPF
    /// controls) does not load without WPF, so SetAutoRangeEnd makes the calls the loaded page's
    /// AutoRangeEnd setter makes, in their order.
    /// </summary>
    public class VideoIPControlTests : IDisposable
    {
        private readonly string frameAddress = GvRegistry.FrameIPAddress;

        public VideoIPControlTests()
        {
            GvRegistry.FrameIPAddress = "127.0.0.1";
            GvRegistry.The.SetValue("PrivilegeLevel", "FullAccess", "ModularFrame");
            GvRegistry.The.SetValue("MhubStatus", "MHUB_NOT_PRESENT", "ModularFrame");
        }

        public void Dispose()
        {
            GvRegistry.FrameIPAddress = frameAddress;
            GvRegistry.The.DeleteValue("ControlPort", "ModularFrame");
            GvRegistry.The.DeleteValue("PrivilegeLevel", "ModularFrame");
            GvRegistry.The.DeleteValue("MhubStatus", "ModularFrame");
        }

        /// <summary>
        /// Points the control port setting at a port of this machine where nothing listens.
        /// </summary>
        private static void PointAtFreePort()
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            GvRegistry.The.SetValue("ControlPort", ((IPEndPoint)free.LocalEndpoint).Port, "ModularFrame");
            free.Stop();
        }

        /// <summary>
        /// The loaded page's AutoRangeEnd setter (AutoRangeStart and AutoRangeEnd 1-based, the video
        /// mode auto detect): it resends every 100 ms until the request is complete, here for at
        /// most a second.
        /// </summary>
        private static void SetAutoRangeEnd(int autoRangeStart, int autoRangeEnd)
        {
            if (ModAnalogFrame.tcpport.Connected)
            {
                if (AbstractModel.User.PrivelegeLevel != Frame.User_Settings.User.PrivLevel.NoAccess &&
                    MhubResource.MhubGetStatus() != eMHUB_Status.MHUB_RECOVERY_MODE &&
                    MhubResource.MhubGetStatus() != eMHUB_Status.MHUB_OPERATIONAL &&
                    MhubResource.MhubGetUpgradeStatus(eRouterType.MODULAR_ROUTER) != eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_BEGIN &&
                    MhubResource.MhubGetUpgradeStatus(eRouterType.MODULAR_ROUTER) != eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_TRANSITION &&
                    MhubResource.MhubGetUpgradeStatus(eRouterType.MODULAR_ROUTER) != eMHUB_FirmwareUpgradeState.MHUB_UPGRADE_ACTIVE)
                {
                    MConfigResource.SendIpConfigAutoDetect(autoRangeStart - 1, autoRangeEnd - 1, eIpVideoMode.AutoDetect, eIpAudioMode.kIpAudioModeUnknown);
                    for (int i = 0; i < 10 && !MConfigResource.ConfigGetIpAutoRequestComplete(); i++)
                    {
                        MConfigResource.SendIpConfigAutoDetect(autoRangeStart - 1, autoRangeEnd - 1, eIpVideoMode.AutoDetect, eIpAudioMode.kIpAudioModeUnknown);
                        Thread.Sleep(100);
                    }
                }
            }
        }

        [Fact]
        public void FirstAutoRangeSetReachesTheFrameEndOverThePortWithItsRange()
        {
            PointAtFreePort();

            SetAutoRangeEnd(3, 6);

            Assert.True(MConfigResource.ConfigGetIpAutoRequestComplete());
            Assert.Equal(2, FrameEnd.AutoDetectStart);
            Assert.Equal(5, FrameEnd.AutoDetectEnd);
        }
    }
}
