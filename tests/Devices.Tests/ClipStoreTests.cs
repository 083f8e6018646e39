using Devices;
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

            fixture.ImportClip("V:/default/replay");

            // "default" is the server's current bin. The menu names a clip by its bin and name
            // ("News/clip1", as ValidateLoadedClipName and the library's paste build them).
            Assert.True(ClipStore.Instance.IsClipExist("default/replay"));
            Assert.True(ClipStore.Instance.Load(0, "default/replay"));
            ClipStore.Instance.Close();
            Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
        }
    }
}
