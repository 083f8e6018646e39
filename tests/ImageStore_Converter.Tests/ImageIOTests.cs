using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO;
using Xunit;

namespace ImageStore_Converter.Tests
{
    public class ImageIOTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "imageio-" + Guid.NewGuid().ToString("N"));

        public ImageIOTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        // A picture whose top and bottom halves have different colours, so a flipped read shows.
        private static Bitmap TwoTone(int width, int height, Color top, Color bottom)
        {
            Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(bottom);
                g.CompositingMode = CompositingMode.SourceCopy;
                using (SolidBrush brush = new SolidBrush(top))
                    g.FillRectangle(brush, 0, 0, width, height / 2);
            }
            return bitmap;
        }

        private static void AssertColor(Color expected, Color actual, int tolerance = 2)
        {
            Assert.InRange(actual.R, expected.R - tolerance, expected.R + tolerance);
            Assert.InRange(actual.G, expected.G - tolerance, expected.G + tolerance);
            Assert.InRange(actual.B, expected.B - tolerance, expected.B + tolerance);
        }

        [Fact]
        public void EifClipWithKey_ReadsBackBothFramesAndTheirKeys()
        {
            string path = Path.Combine(dir, "clip.eif");
            Metadata metadata = new Metadata { HasKey = true, TotalFrames = 2, LineRate = VideoLineRate.HD720, Description = "clip" };
            FrameOutputStream output = ImageIO.createFrameOutputStream(path, metadata);
            output.write(TwoTone(1280, 720, Color.Red, Color.Blue), TwoTone(1280, 720, Color.FromArgb(200, Color.White), Color.FromArgb(40, Color.White)));
            output.write(TwoTone(1280, 720, Color.Lime, Color.Yellow), TwoTone(1280, 720, Color.FromArgb(90, Color.White), Color.FromArgb(90, Color.White)));
            output.close();

            FrameInputStream input = ImageIO.createFrameInputStream(path);
            Assert.Equal(2, input.Length);
            Assert.Equal(1280, input.Width);
            Assert.Equal(720, input.Height);
            Assert.True(input.IsProgressive);
            Assert.Equal("clip", input.Description);

            Bitmap video = (Bitmap)input.read();
            Bitmap key = (Bitmap)input.readKeyFrame();
            Assert.True(input.HasKeySignal);
            AssertColor(Color.Red, video.GetPixel(10, 10));
            AssertColor(Color.Blue, video.GetPixel(10, 710));
            AssertColor(Color.FromArgb(200, 200, 200), key.GetPixel(10, 10));
            AssertColor(Color.FromArgb(40, 40, 40), key.GetPixel(10, 710));

            video = (Bitmap)input.read();
            key = (Bitmap)input.readKeyFrame();
            AssertColor(Color.Lime, video.GetPixel(10, 10));
            AssertColor(Color.Yellow, video.GetPixel(10, 710));
            AssertColor(Color.FromArgb(90, 90, 90), key.GetPixel(640, 360));
            input.close();
        }

        [Fact]
        public void Png_IsReadAsOneStill()
        {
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
            Assert.Throws<InvalidOperationException>(() => input.read());
            input.close();
        }

        internal static readonly Color[] Quadrants = { Color.Red, Color.Lime, Color.Blue, Color.Yellow };

        // A UHD still whose four HD quadrants have the colours of Quadrants.
        internal static void SaveUhdQuadrants(string path)
        {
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
        public void UhdImage_IsSplitIntoFourHdFiles()
        {
            string path = Path.Combine(dir, "uhd.png");
            Color[] quadrants = Quadrants;
            SaveUhdQuadrants(path);
            Assert.True(ImageIO.is4KImage(path));

            string tempDir = Directory.CreateDirectory(Path.Combine(dir, "quads")).FullName;
            Assert.True(ImageIO.generateQuad(path, 7, tempDir));

            for (int i = 0; i < 4; i++)
            {
                // The names are built with a Windows separator, as the code has it.
                string quad = tempDir + "\\" + (7 + i).ToString("0000") + ".png";
                Assert.False(ImageIO.is4KImage(quad));
                using (Bitmap tile = (Bitmap)Image.FromFile(quad))
                {
                    Assert.Equal(new Size(1920, 1080), tile.Size);
                    AssertColor(quadrants[i], tile.GetPixel(5, 5));
                    AssertColor(quadrants[i], tile.GetPixel(1914, 1074));
                }
            }
        }

        [Fact]
        public void UhdImage_IsSplitTwoSampleInterleaved()
        {
            string path = Path.Combine(dir, "uhd.png");
            using (Bitmap source = new Bitmap(3840, 2160, PixelFormat.Format32bppArgb))
            {
                for (int y = 0; y < 4; y++)
                    for (int x = 0; x < 8; x++)
                        source.SetPixel(x, y, Color.FromArgb(x * 30, y * 60, 0));
                source.Save(path, ImageFormat.Png);
            }

            string tempDir = Directory.CreateDirectory(Path.Combine(dir, "2si")).FullName;
            Assert.True(ImageIO.generate2SI(path, 1, tempDir));

            // Pixel pairs of even source rows alternate between tiles 1 and 2, those of odd rows
            // between tiles 3 and 4.
            int[] sourceX = { 0, 1, 4, 5 };
            for (int i = 0; i < 4; i++)
            {
                using (Bitmap tile = (Bitmap)Image.FromFile(tempDir + "\\" + (1 + i).ToString("0000") + ".png"))
                {
                    Assert.Equal(new Size(1920, 1080), tile.Size);
                    for (int x = 0; x < 4; x++)
                        for (int y = 0; y < 2; y++)
                            AssertColor(Color.FromArgb((sourceX[x] + (i % 2) * 2) * 30, (y * 2 + i / 2) * 60, 0), tile.GetPixel(x, y));
                }
            }
        }

        // A 4x2 picture: a top row of one colour (a repeat packet when run-length coded) and a
        // bottom row of four (a raw packet).
        private static readonly Color[][] TargaRows =
        {
            new[] { Color.FromArgb(128, 250, 10, 20), Color.FromArgb(128, 250, 10, 20), Color.FromArgb(128, 250, 10, 20), Color.FromArgb(128, 250, 10, 20) },
            new[] { Color.FromArgb(255, 0, 255, 0), Color.FromArgb(40, 0, 0, 255), Color.FromArgb(255, 255, 255, 255), Color.FromArgb(0, 10, 20, 30) },
        };

        private string WriteTarga(string name, bool runLength, int bytesPerPixel, bool topDown)
        {
            // Header with a 2-byte image ID, then the rows in file order, pixels as B, G, R(, A).
            List<byte> file = new List<byte> { 2, 0, (byte)(runLength ? 10 : 2), 0, 0, 0, 0, 0, 0, 0, 0, 0, 4, 0, 2, 0,
                (byte)(bytesPerPixel * 8), (byte)((topDown ? 0x20 : 0) | (bytesPerPixel == 4 ? 8 : 0)), 0x49, 0x44 };
            for (int r = 0; r < 2; r++)
            {
                Color[] row = TargaRows[topDown ? r : 1 - r];
                bool repeat = runLength && row.All(c => c == row[0]);
                if (runLength)
                    file.Add((byte)(repeat ? 0x83 : 0x03));
                foreach (Color c in repeat ? row.Take(1) : row)
                {
                    file.AddRange(new[] { c.B, c.G, c.R });
                    if (bytesPerPixel == 4)
                        file.Add(c.A);
                }
            }
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, file.ToArray());
            return path;
        }

        [Fact]
        public void TargaFiles_ReadBackWithTheirPixels()
        {
            string[] paths = { WriteTarga("plain.tga", false, 3, false), WriteTarga("rle.tga", true, 4, true) };
            foreach (string path in paths)
            {
                FrameInputStream input = ImageIO.createFrameInputStream(path);
                Assert.Equal(4, input.Width);
                Assert.Equal(2, input.Height);
                Bitmap still = (Bitmap)input.read();
                input.close();

                for (int y = 0; y < 2; y++)
                    for (int x = 0; x < 4; x++)
                    {
                        // 24-bit pixels read back opaque.
                        Color expected = path.EndsWith("rle.tga") ? TargaRows[y][x] : Color.FromArgb(255, TargaRows[y][x]);
                        Assert.Equal(expected.ToArgb(), still.GetPixel(x, y).ToArgb());
                    }
            }
        }

        [Fact]
        public void UnsupportedOrUnreadableFiles_AreRefused()
        {
            string unknown = Path.Combine(dir, "clip.xyz");
            File.WriteAllText(unknown, "not a picture");
            Assert.Null(ImageIO.createFrameInputStream(unknown));
            Assert.Null(ImageIO.createFrameOutputStream(unknown, new Metadata()));
            Assert.False(ImageIO.isStill(unknown));

            // A claimed suffix whose reader cannot open the file gives null as well.
            string broken = Path.Combine(dir, "broken.eif");
            File.WriteAllText(broken, "not a clip");
            Assert.Null(ImageIO.createFrameInputStream(broken));
        }
    }
}
