/*
 * Reads a single image through a native handle opened in the constructor and released by close.
 * The stream reports one frame; read copies pixels from the library into a fresh bitmap and
 * advances currentIndex, which Remaining reports against.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;

using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    class TGAInputStream : FrameInputStream
    {

        private int handle;

        /// <summary>
        /// Count of reads since open or the last seek; Remaining is 1 minus this, so it drops to 0
        /// after one read and goes negative after a second.
        /// </summary>
        private int currentIndex;

        public TGAInputStream(String sourceFilePath, VideoLineRate lineRate) : base(sourceFilePath, lineRate)
        {
            // A failed open returns -1 and throws here, before the handle is used.
            handle = LibTGAWrapper.openTGA(sourceFilePath, 'r');
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            currentIndex = 0;
        }
        
        public override string Description
        {
            get
            {
                return sourceFilePath;
            }
        }
        public override int Width
        {
            get
            {
                return LibTGAWrapper.getWidth(handle);
            }
        }
        public override int Height
        {
            get
            {
                return LibTGAWrapper.getHeight(handle);
            }
        }
        public override int Length
        {
            get
            {
                return 1;
            }
        }

        public override VideoLineRate LineRate
        {
            get
            {
                return lineRate;
            }
            set
            {
                lineRate = value;
            }
        }

        public override int Remaining
        {
            get
            {
                return 1 - currentIndex;
            }
        }

        public override bool IsProgressive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Only records the index; no native call is made, so the library's own read position is
        /// left as it is.
        /// </summary>
        public override void seek(int position)
        {
            currentIndex = position;
        }

        public override bool HasKeySignal
        {
            get
            {
                return true;
            }
        }

        
        /// <summary>
        /// A new Bitmap defaults to 32bpp ARGB, matching the lock format, so the library writes 4
        /// bytes per pixel into Scan0 at data.Stride bytes per row, for example 2880 bytes per row
        /// at 720x576. UnlockBits must follow the native write for the pixels to land in the
        /// bitmap.
        /// </summary>
        public override Image read()
        {
            int width = LibTGAWrapper.getWidth(handle);
            int height = LibTGAWrapper.getHeight(handle);
            PixelFormat format = PixelFormat.Format32bppArgb;
           
            Bitmap bitmap = new Bitmap(width, height);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);
            LibTGAWrapper.readFrame(handle, data.Scan0);
            bitmap.UnlockBits(data);
            
            ++currentIndex;

            return bitmap;
        }

        public override void close()
        {
            LibTGAWrapper.closeTGA(handle);
        }

    }

}
