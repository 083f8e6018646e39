using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Xunit;

namespace ImageStore_Converter.Tests
{
    /// <summary>
    /// The converter program, started as the menu's image-store library page starts it
    /// (runImageStoreApp): its output lines read as they come, its exit code the answer.
    /// </summary>
    public partial class ConverterAppTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "converter-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> output = new List<string>();

        public ConverterAppTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        private int Run(string args)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.Arguments = args;
            startInfo.FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ImageStoreConverterApp.exe");
            startInfo.RedirectStandardOutput = true;
            startInfo.UseShellExecute = false;

            using (Process process = Process.Start(startInfo))
            {
                process.OutputDataReceived += (sender, e) => { if (e.Data != null) lock (output) output.Add(e.Data); };
                process.BeginOutputReadLine();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void Gen4k_SplitsA4KStillIntoHdImagesWithConsecutiveIds()
        {
            // The page escapes the path, so a name with a space stays one argument.
            string path = Path.Combine(dir, "uhd still.png");
            ImageIOTests.SaveUhdQuadrants(path);
            string inPath = Uri.EscapeUriString(path);
            string tempDir = Directory.CreateDirectory(Path.Combine(dir, "temp")).FullName;

            Assert.Equal(0, Run("is4k " + inPath));
            Assert.Equal(0, Run("gen4k " + inPath + " 12 " + tempDir));

            Assert.NotEmpty(output);
            for (int i = 0; i < 4; i++)
            {
                // The names are built with a Windows separator, as ImageIO has it.
                using (Bitmap tile = (Bitmap)Image.FromFile(tempDir + "\\" + (12 + i).ToString("0000") + ".png"))
                {
                    Assert.Equal(new Size(1920, 1080), tile.Size);
                    Assert.Equal(ImageIOTests.Quadrants[i].ToArgb(), tile.GetPixel(960, 540).ToArgb());
                }
            }
        }

        [Fact]
        public void MissingFile_AnswersNonZero()
        {
            string missing = Uri.EscapeUriString(Path.Combine(dir, "missing.png"));

            Assert.NotEqual(0, Run("is4k " + missing));
            Assert.NotEqual(0, Run("gen4k " + missing + " 1 " + dir));
        }
    }
}
