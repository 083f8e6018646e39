/*
 * Reads frames from a video file through a native library handle opened in the constructor and
 * released by close. The frame count is cached at open, and currentIndex counts frames taken by
 * read or set by seek, so Remaining is their difference. Each read fills a new 32-bit bitmap from
 * the library and flips it vertically.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// FrameInputStream implementation for MSVideo input files
    /// </summary>
    public class MSVideoInputStream : FrameInputStream
    {
        private int handle;
        private int frameCount;
        private int currentIndex;

        public MSVideoInputStream(String sourceFilePath, VideoLineRate lineRate)
            : base(sourceFilePath, lineRate)
        {
            this.handle = LibVideoWrapper.openVideoFile(sourceFilePath, 0);
            // A value of -1 from the library marks a failed open, so the constructor throws and no
            // stream is created.
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            // Read once here; Length and Remaining use this cached value rather than asking the
            // library again.
            this.frameCount = LibVideoWrapper.getLength(handle);
            this.currentIndex = 0;

        }


        public override String Description
        {
            get { return sourceFilePath; }
        }


        public override int Width
        {
            get { return LibVideoWrapper.getWidth(handle); }
        }


        public override int Height
        {
            get { return LibVideoWrapper.getHeight(handle); }
        }


        public override int Length
        {
            get { return frameCount; }
        }


        public override VideoLineRate LineRate
        {
            get { return lineRate; }
            set { lineRate = value; }
        }


        public override int Remaining
        {
            get { return frameCount - currentIndex; }
        }

        /// <summary>
        /// The library is repositioned and currentIndex is set to the same value with no range
        /// check, so seek(frameCount) leaves Remaining at 0.
        /// </summary>
        public override void seek(int position)
        {
            LibVideoWrapper.seek(handle, position);
            currentIndex = position;
        }



        public override bool HasKeySignal
        {
            get { return false; }
        }


        public override bool IsProgressive
        {
            get { return false; }
        }



        public override Image read()
        {


            // Throws only when exactly zero frames remain. read moves currentIndex on by one.
            if (frameCount - currentIndex == 0)
            {
                throw new System.InvalidOperationException("There are no frames remaining on this stream.");
            }

            int width = LibVideoWrapper.getWidth(handle);
            int height = LibVideoWrapper.getHeight(handle);
            PixelFormat pixel = PixelFormat.Format32bppRgb;
            Bitmap bitmap = new Bitmap(width, height);
            // The default ARGB bitmap is locked as 32bpp RGB, so the library writes 4-byte pixels
            // and the fourth byte is not treated as alpha.
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixel);
            LibVideoWrapper.readFrame(handle, data.Scan0);
            currentIndex++;
            bitmap.UnlockBits(data);
            // Rotate180FlipX is a vertical flip, which reverses the row order the library wrote.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);




            return bitmap;
        }

        public override void close()
        {
            LibVideoWrapper.closeVideoFile(handle);
        }
    }
}
