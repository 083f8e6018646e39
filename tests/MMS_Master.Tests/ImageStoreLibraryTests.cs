using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Devices;
using Devices.Tests;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO;
using MMS_Master.CustomControls;
using MMS_Master.Pages.ImageStore;
using Xunit;
using Path = System.IO.Path;

namespace MMS_Master.Tests
{
    /// <summary>
    /// The image store library page's jobs beneath the page (a WPF page cannot load here): the disk
    /// browser's items read through ImageIO over the codec stand-ins, and the clip store's bins and
    /// clips over the media server stand-in (stubs/MediaServerSdk) on this machine.
    /// </summary>
    [Collection("Frame")]
    public class ImageStoreLibraryTests
    {
        readonly FrameFixture fixture;

        public ImageStoreLibraryTests(FrameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Theory]
        [InlineData("0012.png", 1, "00:00:01")]
        [InlineData("0013.eif", 50, "00:01:20")]
        public void FileOnDiskShowsItsLengthInTheBrowser(string name, int frames, string length)
        {
            // The sequence import counts the items of a still's length as its frames; a clip at
            // 1080i 29.97 as createclipseq writes it counts 30 frames a second.
            string path = Path.Combine(fixture.LogFolder, name);
            if (frames == 1)
            {
                using (Bitmap bitmap = new Bitmap(64, 48, PixelFormat.Format32bppArgb))
                {
                    bitmap.Save(path, ImageFormat.Png);
                }
            }
            else
            {
                // The writer disposes each frame it is given.
                Metadata metadata = new Metadata { TotalFrames = frames, LineRate = VideoLineRate.HD_1080i, Description = "clip" };
                FrameOutputStream output = ImageIO.createFrameOutputStream(path, metadata);
                for (int frame = 0; frame < frames; frame++)
                    output.write(new Bitmap(64, 48, PixelFormat.Format32bppArgb), null);
                output.close();
            }

            ClipItem item = new ClipItem(new FileInfo(path));

            Assert.Equal(length, item.Length);
        }

        [Fact]
        public void BinDeletedFromTheLibraryIsGoneWithItsClips()
        {
            // Close and Initialize run on threads of their own: another test's Close ends first.
            Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
            ClipStore.Instance.Initialize("127.0.0.1");
            Assert.True(fixture.WaitFor(() => ClipStore.Instance.IsConnected));
            try
            {
                // A bin made and filled as the library's new folder and paste make and fill it.
                Assert.True(ClipStore.Instance.CreateBin("Promos"));
                fixture.ImportClip("V:/Promos/open");
                fixture.ImportClip("V:/Promos/close");

                // DeleteInSummit: the clips of the selected bin, then the bin. The browser and
                // GetAllClips name a clip "V:/Promos/open"; GetImageURIFromClipSelectedName gives
                // the clip store's "Promos/open" through LibraryHelper.
                Assert.True(ClipStore.Instance.IsBinExist("Promos"));
                List<string> clips = ClipStore.Instance.GetAllClips("Promos");
                Assert.Equal(2, clips.Count);
                foreach (string clip in clips)
                {
                    Assert.False(ClipStore.Instance.IsClipExist(clip));
                    string clipURI = LibraryHelper.GetClipURIFromClipStoreName(clip);
                    Assert.True(ClipStore.Instance.IsClipExist(clipURI));
                    Assert.True(ClipStore.Instance.DeleteClip(clipURI));
                }
                Assert.True(ClipStore.Instance.DeleteBin("Promos"));

                Assert.False(ClipStore.Instance.IsBinExist("Promos"));
                Assert.DoesNotContain("Promos", ClipStore.Instance.GetAllBins());
            }
            finally
            {
                ClipStore.Instance.Close();
                Assert.True(fixture.WaitFor(() => !ClipStore.Instance.IsConnected));
            }
        }
    }
}
