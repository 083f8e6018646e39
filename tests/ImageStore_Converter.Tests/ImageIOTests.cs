/*
 * Round-trips pictures through ImageIO: it draws bitmaps in memory, writes them as EIF clips,
 * Mivonor stills or PNG files through createFrameOutputStream, then opens them with
 * createFrameInputStream and checks size, frame count, Remaining, seek and pixel colours. TwoTone
 * gives pictures whose halves differ, so a flipped or mixed-up read shows in two pixels, and
 * AssertColor lets each channel differ by up to 2. Each test works in its own temporary folder,
 * made by the constructor and deleted with its contents by Dispose. Quadrants and SaveUhdQuadrants
 * also make the 4K input of ConverterAppTests.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;
using Xunit;

namespace ImageStore_Converter.Tests
{
    public class ImageIOTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a folder of its own.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "imageio-" + Guid.NewGuid().ToString("N"));

        public ImageIOTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // The recursive delete removes every file the test wrote.
            Directory.Delete(dir, true);
        }

        // A picture whose top and bottom halves have different colours, so a flipped read shows.
        private static Bitmap TwoTone(int width, int height, Color top, Color bottom)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                // The whole bitmap gets the bottom colour first; the top fill then covers rows 0
                // to height/2 - 1, so with an odd height the extra row stays bottom.
                g.Clear(bottom);
                // SourceCopy makes the fill replace pixels, alpha included, instead of blending,
                // so a translucent top colour is stored as given.
                g.CompositingMode = CompositingMode.SourceCopy;
                using (SolidBrush brush = new SolidBrush(top))
                    g.FillRectangle(brush, 0, 0, width, height / 2);
            }
            return bitmap;
        }

        private static void AssertColor(Color expected, Color actual, int tolerance = 2)
        {
            // Only R, G and B are compared; alpha is not, so tests check alpha separately or as
            // the grey level of a key.
            Assert.InRange(actual.R, expected.R - tolerance, expected.R + tolerance);
            Assert.InRange(actual.G, expected.G - tolerance, expected.G + tolerance);
            Assert.InRange(actual.B, expected.B - tolerance, expected.B + tolerance);
        }

        [Fact]
        public void EifClipWithKey_ReadsBackBothFramesAndTheirKeys()
        {
            string path = Path.Combine(dir, "clip.eif");
            // TotalFrames matches the two frames written below; HasKey makes each write carry a
            // key bitmap.
            Metadata metadata = new Metadata { HasKey = true, TotalFrames = 2, LineRate = VideoLineRate.HD720, Description = "clip" };
            FrameOutputStream output = ImageIO.createFrameOutputStream(path, metadata);
            // The key is white with alpha 200 over alpha 40; it is expected back as grey 200 over
            // grey 40, so the key's alpha becomes its level.
            output.write(TwoTone(1280, 720, Color.Red, Color.Blue), TwoTone(1280, 720, Color.FromArgb(200, Color.White), Color.FromArgb(40, Color.White)));
            output.write(TwoTone(1280, 720, Color.Lime, Color.Yellow), TwoTone(1280, 720, Color.FromArgb(90, Color.White), Color.FromArgb(90, Color.White)));
            output.close();

            FrameInputStream input = ImageIO.createFrameInputStream(path);
            // Length is the frame count; HD720 gives 1280 by 720, progressive.
            Assert.Equal(2, input.Length);
            Assert.Equal(1280, input.Width);
            Assert.Equal(720, input.Height);
            Assert.True(input.IsProgressive);
            Assert.Equal("clip", input.Description);

            Bitmap video = (Bitmap)input.read();
            // Video and key are read as a pair: read, then readKeyFrame, for each frame.
            Bitmap key = (Bitmap)input.readKeyFrame();
            Assert.True(input.HasKeySignal);
            AssertColor(Color.Red, video.GetPixel(10, 10));
            // Row 710 lies in the bottom half, which starts at row 360.
            AssertColor(Color.Blue, video.GetPixel(10, 710));
            AssertColor(Color.FromArgb(200, 200, 200), key.GetPixel(10, 10));
            AssertColor(Color.FromArgb(40, 40, 40), key.GetPixel(10, 710));

            video = (Bitmap)input.read();
            key = (Bitmap)input.readKeyFrame();
            AssertColor(Color.Lime, video.GetPixel(10, 10));
            AssertColor(Color.Yellow, video.GetPixel(10, 710));
            // The second key has alpha 90 in both halves, so any pixel, here the centre, reads 90.
            AssertColor(Color.FromArgb(90, 90, 90), key.GetPixel(640, 360));
            input.close();
        }

        [Fact]
        public void EifClipWithKey_RemainingCountsTheFramesRead()
        {
            string path = Path.Combine(dir, "remaining.eif");
            Metadata metadata = new Metadata { HasKey = true, TotalFrames = 2, LineRate = VideoLineRate.HD720 };
            FrameOutputStream output = ImageIO.createFrameOutputStream(path, metadata);
            for (int i = 0; i < 2; i++)
                output.write(TwoTone(1280, 720, Color.Red, Color.Blue), TwoTone(1280, 720, Color.White, Color.Black));
            output.close();

            FrameInputStream input = ImageIO.createFrameInputStream(path);
            // Remaining goes 2, 1, 0 as each read and readKeyFrame pair is done.
            Assert.Equal(2, input.Remaining);
            input.read();
            input.readKeyFrame();
            Assert.Equal(1, input.Remaining);
            input.read();
            input.readKeyFrame();
            Assert.Equal(0, input.Remaining);
            input.close();
        }

        [Fact]
        public void EifClipWithKey_SeekMovesTheReader()
        {
            string path = Path.Combine(dir, "seek.eif");
            Metadata metadata = new Metadata { HasKey = true, TotalFrames = 3, LineRate = VideoLineRate.HD720 };
            FrameOutputStream output = ImageIO.createFrameOutputStream(path, metadata);
            // Each frame is one solid colour, so a single pixel tells which frame a read returned.
            foreach (Color color in new[] { Color.Red, Color.Lime, Color.Blue })
                output.write(TwoTone(1280, 720, color, color), TwoTone(1280, 720, Color.White, Color.White));
            output.close();

            FrameInputStream input = ImageIO.createFrameInputStream(path);
            input.read();
            // After frame 0 is read, seek(2) skips frame 1; seek takes a zero-based frame number.
            input.seek(2);
            AssertColor(Color.Blue, ((Bitmap)input.read()).GetPixel(10, 10));
            input.seek(0);
            AssertColor(Color.Red, ((Bitmap)input.read()).GetPixel(10, 10));
            // After seek(0) and one read, 2 of the 3 frames remain, so seek also resets what
            // Remaining counts.
            Assert.Equal(2, input.Remaining);
            input.close();
        }

        [Fact]
        public void GvaStill_SeekToZeroReadsTheImageAgain()
        {
            // The stand-in codecs share one container, so the EIF writer makes a GVA file.
            string path = Path.Combine(dir, "still.gva");
            // Written under the .eif name, then renamed so the .gva suffix picks the reader.
            FrameOutputStream output = ImageIO.createFrameOutputStream(Path.ChangeExtension(path, "eif"), new Metadata { TotalFrames = 1, LineRate = VideoLineRate.HD720 });
            output.write(TwoTone(1280, 720, Color.Red, Color.Red), null);
            output.close();
            File.Move(Path.ChangeExtension(path, "eif"), path);

            FrameInputStream input = ImageIO.createFrameInputStream(path);
            input.read();
            // seek(0) after the only frame must rewind, not leave the reader at its end.
            input.seek(0);
            AssertColor(Color.Red, ((Bitmap)input.read()).GetPixel(10, 10));
            input.close();
        }

        [Fact]
        public void EifFieldImage_TakesEverySecondRow()
        {
            string path = Path.Combine(dir, "field.eif");
            FrameOutputStream output = ImageIO.createFrameOutputStream(path, new Metadata { TotalFrames = 1, LineRate = VideoLineRate.HD720 });
            output.write(TwoTone(1280, 720, Color.Red, Color.Red), null);
            output.close();

            // Even rows red, odd rows blue, so each field has one colour.
            Bitmap frame = new Bitmap(64, 48, PixelFormat.Format32bppArgb);
            for (int y = 0; y < 48; y++)
                for (int x = 0; x < 64; x++)
                    frame.SetPixel(x, y, y % 2 == 0 ? Color.Red : Color.Blue);
            // The cast throws if the factory returned a reader other than EIFInputStream for the
            // .eif file.
            EIFInputStream input = (EIFInputStream)ImageIO.createFrameInputStream(path);
            // Field 1 is expected to come out blue, the odd rows, and field 0 red, the even rows.
            AssertColor(Color.Blue, input.GetFieldImage(frame, 1, 64, 24).GetPixel(32, 12));
            AssertColor(Color.Red, input.GetFieldImage(frame, 0, 64, 24).GetPixel(32, 36));
            input.close();
        }

        [Fact]
        public void MivonorStillWithKey_ReadsVideoAndKeyThenIsExhausted()
        {
            string path = Path.Combine(dir, "still.mivonor");
            // No TotalFrames: a still of one picture.
            Metadata metadata = new Metadata { HasKey = true, LineRate = VideoLineRate.HD720 };
            FrameOutputStream output = ImageIO.createFrameOutputStream(path, metadata);
            // One bitmap carries the key in its alpha, 200 on top and 40 below, with null as key;
            // reading red video and a grey 200 over 40 key shows the key was taken from that
            // alpha.
            output.write(TwoTone(1280, 720, Color.FromArgb(200, Color.Red), Color.FromArgb(40, Color.Blue)), null);
            output.close();

            FrameInputStream input = ImageIO.createFrameInputStream(path);
            // A still has one frame; after video and key are read, Remaining is 0.
            Assert.Equal(1, input.Remaining);
            Bitmap video = (Bitmap)input.read();
            Bitmap key = (Bitmap)input.readKeyFrame();
            AssertColor(Color.Red, video.GetPixel(10, 10));
            AssertColor(Color.FromArgb(200, 200, 200), key.GetPixel(10, 10));
            AssertColor(Color.FromArgb(40, 40, 40), key.GetPixel(10, 710));
            Assert.Equal(0, input.Remaining);
            input.close();
        }

        [Fact]
        public void PngWithKey_From24BitFrame_TakesItsAlphaFromTheKey()
        {
            string path = Path.Combine(dir, "keyed.png");
            // A 24-bit bitmap has no alpha, so any alpha in the file can only come from the key.
            Bitmap frame = new Bitmap(1280, 720, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(frame))
                g.Clear(Color.Red);
            Metadata metadata = new Metadata { HasKey = true, LineRate = VideoLineRate.HD720 };
            FrameOutputStream output = ImageIO.createFrameOutputStream(path, metadata);
            // Key grey 200 on top and 40 below; the file is expected to store these as alpha,
            // within 2.
            output.write(frame, TwoTone(1280, 720, Color.FromArgb(200, 200, 200), Color.FromArgb(40, 40, 40)));
            output.close();

            // Image.FromFile keeps the file open until disposed; the using frees it before Dispose
            // deletes the folder.
            using (Bitmap written = (Bitmap)Image.FromFile(path))
            {
                Assert.InRange(written.GetPixel(10, 10).A, 198, 202);
                Assert.InRange(written.GetPixel(10, 710).A, 38, 42);
                AssertColor(Color.Red, written.GetPixel(10, 10));
            }
        }

        [Fact]
        public void Png_IsReadAsOneStill()
        {
            // The upper-case suffix checks that .PNG is still taken as a still PNG.
            string path = Path.Combine(dir, "still.PNG");
            using (Bitmap source = TwoTone(64, 48, Color.Red, Color.Blue))
                source.Save(path, ImageFormat.Png);

            Assert.True(ImageIO.isStill(path));
            Assert.Contains("png", ImageIO.getSupportedInputStreamFileSuffixes());
            FrameInputStream input = ImageIO.createFrameInputStream(path);
            Assert.Equal(1, input.Length);
            Assert.Equal(64, input.Width);
            Assert.Equal(48, input.Height);

            Bitmap still = (Bitmap)input.read();
            AssertColor(Color.Red, still.GetPixel(1, 1));
            AssertColor(Color.Blue, still.GetPixel(1, 46));
            Assert.Equal(0, input.Remaining);
            // Reading past the end throws InvalidOperationException rather than returning null.
            Assert.Throws<InvalidOperationException>(() => input.read());
            input.close();
        }

        /// <summary>
        /// By SaveUhdQuadrants' (i % 2, i / 2) placement: top-left, top-right, bottom-left,
        /// bottom-right; i = 2, for example, fills x 0 and y 1080.
        /// </summary>
        internal static readonly Color[] Quadrants = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };

        // A UHD still whose four HD quadrants have the colours of Quadrants.
        internal static void SaveUhdQuadrants(string path)
        {
            // 3840 by 2160 is two by two HD pictures of 1920 by 1080.
            using (Bitmap source = new Bitmap(3840, 2160, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(source))
                {
                    for (int i = 0; i < 4; i++)
                        using (SolidBrush brush = new SolidBrush(Quadrants[i]))
                            g.FillRectangle(brush, (i % 2) * 1920, (i / 2) * 1080, 1920, 1080);
                }
                source.Save(path, ImageFormat.Png);
            }
        }

        [Fact]
        public void UhdImage_IsSplitTwoSampleInterleaved()
        {
            string path = Path.Combine(dir, "uhd.png");
            using (Bitmap source = new Bitmap(3840, 2160, PixelFormat.Format32bppArgb))
            {
                // Only the 8 by 4 corner is coloured, red x * 30 and green y * 60; the rest stays
                // transparent black.
                for (int y = 0; y < 4; y++)
                    for (int x = 0; x < 8; x++)
                        source.SetPixel(x, y, Color.FromArgb(x * 30, y * 60, 0));
                source.Save(path, ImageFormat.Png);
            }

            string tempDir = Directory.CreateDirectory(Path.Combine(dir, "2si")).FullName;
            // The second argument, 1, is the first tile number; the four tiles are read below as
            // 0001 to 0004.
            Assert.True(ImageIO.generate2SI(path, 1, tempDir));

            // Pixel pairs of even source rows alternate between tiles 1 and 2, those of odd rows
            // between tiles 3 and 4.
            int[] sourceX = { 0, 1, 4, 5 };
            // Example: tile 2 (i = 1), pixel (2, 1): source x is sourceX[2] + 2 = 6 and source row
            // 1 * 2 + 0 = 2, so the colour is (180, 120, 0).
            for (int i = 0; i < 4; i++)
            {
                // Each tile is opened as tempDir, a backslash and its four-digit number.
                using (Bitmap tile = (Bitmap)Image.FromFile(tempDir + "\\" + (1 + i).ToString("0000") + ".png"))
                {
                    Assert.Equal(new Size(1920, 1080), tile.Size);
                    for (int x = 0; x < 4; x++)
                        for (int y = 0; y < 2; y++)
                            AssertColor(Color.FromArgb((sourceX[x] + (i % 2) * 2) * 30, (y * 2 + i / 2) * 60, 0), tile.GetPixel(x, y));
                }
            }
        }

        [Fact]
        public void UnsupportedOrUnreadableFiles_AreRefused()
        {
            string unknown = Path.Combine(dir, "clip.xyz");
            File.WriteAllText(unknown, "not a picture");
            // An unknown suffix gets null from both factories and isStill is false.
            Assert.Null(ImageIO.createFrameInputStream(unknown));
            Assert.Null(ImageIO.createFrameOutputStream(unknown, new Metadata()));
            Assert.False(ImageIO.isStill(unknown));

            // A claimed suffix whose reader cannot open the file gives null as well.
            string broken = Path.Combine(dir, "broken.eif");
            File.WriteAllText(broken, "not a clip");
            // Returns null rather than throwing when the .eif reader cannot open the content.
            Assert.Null(ImageIO.createFrameInputStream(broken));
        }

        [Theory]
        [InlineData("missing.gva")]
        [InlineData("missing.mp4")]
        [InlineData("missing.tga")]
        [InlineData("missing.xtendd")]
        public void MissingFileOfANativeReader_IsRefused(string name)
        {
            // None of these files exists; each suffix's reader must refuse it with null.
            Assert.Null(ImageIO.createFrameInputStream(Path.Combine(dir, name)));
        }
    }
}
