/*
 * Reads frames from an XtenDD file through a native handle that the constructor opens for reading
 * and close releases. The constructor rewinds to frame 0 before caching the frame count that
 * Remaining uses, while Length asks the library each time; currentIndex starts at its default of
 * 0. read fills a new 24-bit bitmap and flips it vertically, and returns null instead of throwing
 * when a frame is oversized or the library read fails. HasKeySignal is true, yet readKeyFrame
 * keeps the base behaviour of returning null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// FrameInputStream implementation for XtenD input files
    /// </summary>
    public class XtenDDInputStream : FrameInputStream
    {
        private int handle;
        private int frameCount;
        private int currentIndex;

        public XtenDDInputStream(String sourceFilePath, VideoLineRate lineRate)
            : base(sourceFilePath, lineRate)
        {
            this.handle = LibXtenDDWrapper.openXtenDD(sourceFilePath, 'r');
            // A value of -1 marks a failed open, so the constructor throws instead of returning a
            // stream.
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            LibXtenDDWrapper.seek(handle, 0);
            this.frameCount = LibXtenDDWrapper.getLength(handle);

        }


        public override String Description
        {
            get { return sourceFilePath; }
        }


        public override int Width
        {
            get { return LibXtenDDWrapper.getWidth(handle); }
        }


        public override int Height
        {
            get { return LibXtenDDWrapper.getHeight(handle); }
        }


        public override VideoLineRate LineRate
        {
            get { return lineRate; }
            set { lineRate = value; }
        }


        public override int Length
        {
            get { return LibXtenDDWrapper.getLength(handle); }
        }


        public override int Remaining
        {
            get { return frameCount - currentIndex; }
        }

        public override void seek(int position)
        {
            LibXtenDDWrapper.seek(handle, position);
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



        public override Image read()
        {
            int width = LibXtenDDWrapper.getWidth(handle);
            int height = LibXtenDDWrapper.getHeight(handle);
            // If either dimension is above 10000, read returns null before any bitmap is allocated
            // and leaves currentIndex unchanged.
            if (width > 10000 || height > 10000)
            {
                return null;
            }
            PixelFormat pixel = PixelFormat.Format24bppRgb;
            Bitmap bitmap = new Bitmap(width, height);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixel);
            // Only a successful read advances currentIndex. On failure the bits are still unlocked
            // and null is returned, so callers must check for null.
            if (LibXtenDDWrapper.readFrame(handle, data.Scan0))
            {
                bitmap.UnlockBits(data);
                // Rotate180FlipX is a vertical flip, which reverses the row order the library
                // wrote.
                bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
                currentIndex++;
            }
            else
            {
                bitmap.UnlockBits(data);
                bitmap = null;
            }
            return bitmap;
        }

        public override void close()
        {
            LibXtenDDWrapper.closeXtenDD(handle);
        }
    }
}
