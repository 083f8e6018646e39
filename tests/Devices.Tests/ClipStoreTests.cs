using System;
using Devices;
using MediaServerChannelControllerGlobals;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// The clip store over the media-server stand-in (stubs/MediaServerSdk) on this machine.
    /// </summary>
    [Collection("Frame")]
    public class ClipStoreTests
    {
        readonly FrameFixture fixture;

        public ClipStoreTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ClipImportedIntoTheCurrentBinLoadsOnAChannel()
        {
            // Close and Initialize run on threads of their own: another test's Close ends first.
            Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
            ClipStore.Instance.Initialize("127.0.0.1");
            Assert.True(fixture.WaitFor(() => ClipStore.Instance.IsConnected));

            string file = System.IO.Path.Combine(fixture.LogFolder, "replay.mxf");
            System.IO.File.WriteAllBytes(file, new byte[100 * 1024]);
            int token;
            Assert.True(ClipStore.Instance.ImportClip("127.0.0.1", "V:/default/replay", file, out token));
            Assert.True(fixture.WaitFor(() =>
            {
                float percentage;
                string state;
                int errorCode;
                return ClipStore.Instance.CheckTransferStatus(token, out percentage, out state, out errorCode)
                    && (XfrOpState)Enum.Parse(typeof(XfrOpState), state) == XfrOpState.XFR_OP_DONE;
            }));

            // "default" is the server's current bin. The menu names a clip by its bin and name
            // ("News/clip1", as ValidateLoadedClipName and the library's paste build them).
            Assert.True(ClipStore.Instance.IsClipExist("default/replay"));
            Assert.True(ClipStore.Instance.Load(0, "default/replay"));
            ClipStore.Instance.Close();
            Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
        }
    }
}
