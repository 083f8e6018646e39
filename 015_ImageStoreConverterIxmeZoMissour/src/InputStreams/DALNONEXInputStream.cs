/*
 * Reads a DALNONEX file through a native handle as a single image. The constructor opens the file,
 * and Width, Height and Length ask the library each time they are used. read copies the pixels
 * into a fresh bitmap. seek closes and reopens the handle and sets the index that Remaining is
 * measured from, so calling seek(0) and then read delivers the image again.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Frame stream over LibDALNONEXWrapper. Remaining is computed as 1 - currentIndex, which is
    /// independent of Length.
    /// </summary>
    class DALNONEXInputStream : FrameInputStream
    {
        /// <summary>
        /// Holds the handle from openDALNONEX. A value of -1 marks a failed open, which the
        /// constructor rejects.
        /// </summary>
        private int handle;

        private int frameCount;
        private int currentIndex;

        public DALNONEXInputStream(String sourceFilePath, VideoLineRate lineRate)
            : base(sourceFilePath, lineRate)
        {
            handle = LibDALNONEXWrapper.openDALNONEX(sourceFilePath, 'r');
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }

            // Fixed at 1, so Remaining starts at 1 and falls to 0 after one read.
            frameCount = 1;
        }
        public override String Description
        {
            get { return sourceFilePath; }
        }

        public override int Width
        {
            get { return LibDALNONEXWrapper.getWidth(handle); }
        }

        public override VideoLineRate LineRate
        {
            get { return this.lineRate; }
            set { this.lineRate = value; }
        }
        public override int Height
        {
            get { return LibDALNONEXWrapper.getHeight(handle); }
        }

        public override int Length
        {
            get { return LibDALNONEXWrapper.getLength(handle); }
        }

        public override int Remaining
        {
            get { return frameCount - currentIndex; }
        }

        /// <summary>
        /// The library reads only forward, so the file is opened again to read its image anew.
        /// </summary>
        public override void seek(int position)
        {
            LibDALNONEXWrapper.closeDALNONEX(handle);
            handle = LibDALNONEXWrapper.openDALNONEX(sourceFilePath, 'r');
            // Example: seek(0) sets currentIndex to 0, which puts Remaining back to 1. The
            // position is stored exactly as given.
            currentIndex = position;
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
        /// read() does not check Remaining and advances currentIndex. The caller owns the returned
        /// bitmap.
        /// </summary>
        public override Image read()
        {
            int width = LibDALNONEXWrapper.getWidth(handle);
            int height = LibDALNONEXWrapper.getHeight(handle);

            PixelFormat pixel = PixelFormat.Format32bppArgb;

            // The two-argument Bitmap constructor makes a Format32bppArgb bitmap, the same format
            // that is locked below, so no conversion is needed. A 1920 by 1080 frame has a stride
            // of 7680 bytes and 8,294,400 bytes in all.
            Bitmap source = new Bitmap(width, height);
            BitmapData data = source.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixel);

            LibDALNONEXWrapper.readFrame(handle, data.Scan0);
            currentIndex++;
            source.UnlockBits(data);

            return source;
        }

        public override void close()
        {
            LibDALNONEXWrapper.closeDALNONEX(handle);
        }
    }
}
