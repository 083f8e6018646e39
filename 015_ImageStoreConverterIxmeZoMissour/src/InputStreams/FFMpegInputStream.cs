/*
 * Reads video frames from a file through a native FFMpeg handle. The constructor opens the file,
 * rejects a -1 handle and seeks the library to frame 0. Every frame goes through readFrame, which
 * fills a new ARGB bitmap and raises index by one. read returns that frame as a 32bpp RGB copy,
 * while readKeyFrame returns the ARGB bitmap itself.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    public class FFMpegInputStream : FrameInputStream
    {
        private int handle;
        /// <summary>
        /// Counts the frames taken through readFrame. Remaining subtracts it from the native
        /// length.
        /// </summary>
        private int index;
        private int remainingCount;

        public FFMpegInputStream(String sourceFilePath, VideoLineRate lineRate)
            : base(sourceFilePath, lineRate)
        {        	
            handle = LibFFMpegWrapper.openFFMpeg(sourceFilePath, 'r');
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            LibFFMpegWrapper.seek(handle, 0);
        }

        public override String Description
        {
            get { return sourceFilePath; }

        }

        public override int Width
        {
            get { return LibFFMpegWrapper.getWidth(handle); }
        }

        public override int Height
        {
            get { return LibFFMpegWrapper.getHeight(handle); }
        }

        public override VideoLineRate LineRate
        {
            get { return this.lineRate; }
            set { this.lineRate = value; }
        }

        public override int Length
        {
            get { return LibFFMpegWrapper.length(handle); }
        }

        /// <summary>
        /// Number of frames left after the ones already read through this stream.
        /// </summary>
        public override int Remaining
        {
            // Example: a 250-frame file after three reads gives 250 - 3 = 247.
            get { return LibFFMpegWrapper.length(handle) - index; }
        }

        public override void seek(int position)
        {
        }

        public override bool HasKeySignal
        {
            get { return true; }
        }

        public override bool IsProgressive
        {
            get { return false; }
        }

        /// <summary>
        /// Both read and readKeyFrame call this, so either call takes one frame from the library
        /// and raises index.
        /// </summary>
        private Bitmap readFrame()
        {
            int width = LibFFMpegWrapper.getWidth(handle);
            int height = LibFFMpegWrapper.getHeight(handle);

            PixelFormat pixel = PixelFormat.Format32bppArgb;

            Bitmap source = new Bitmap(width, height);
            BitmapData data = source.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixel);

            LibFFMpegWrapper.readFrame(handle, data.Scan0);
            index++;
            source.UnlockBits(data);

            return source;
        }

        public override Image read()
        {
            Bitmap source = readFrame();
            Rectangle rect = new Rectangle(0, 0, source.Width, source.Height);
            // Cloning to Format32bppRgb gives the caller a bitmap with no alpha channel. The ARGB
            // source is disposed because only the copy is returned.
            Bitmap cloned = source.Clone(rect, PixelFormat.Format32bppRgb);
            source.Dispose();
            return cloned;
        }

        public override Image readKeyFrame()
        {
            // Hands back the ARGB bitmap without cloning it. The caller owns the bitmap and must
            // dispose it.
            return readFrame();
        }

        public override void close()
        {
            LibFFMpegWrapper.closeFFMpeg(handle);
        }
    }
}
