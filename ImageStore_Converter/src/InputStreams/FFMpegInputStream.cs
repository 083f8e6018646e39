/*
 * Streams video frames from a file through the native LibFFMpegWrapper, keyed by a handle that is
 * opened in the constructor and released in close(). Properties such as size, length, frame rate
 * and audio are asked from the library on each access rather than cached. Each read() decodes the
 * next frame into an ARGB bitmap that the stream keeps, and hands the caller a separate copy.
 * readKeyFrame() returns that kept ARGB frame, so it belongs after a read(). close() disposes the
 * kept frame and then closes the handle.
 */
using System;


using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;

using System.Drawing;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    // <summary>
    // This sub-class of FrameInputStream provides an interface to stream frames
    // from a Video stream.
    // </summary>
    // 
    public class FFMpegInputStream : FrameInputStream
    {
        /// <summary>
        /// Returned by openFFMpeg; every wrapper call in this class passes it, and close() releases
        /// it.
        /// </summary>
        private int handle;         // The handle that represents one instance of libFFMpeg
        private int remainingCount; // The remaining count in the stream.
        /// <summary>
        /// Counts frames decoded by readFrame; Remaining subtracts it from the library length.
        /// </summary>
        private int index = 0;

        public FFMpegInputStream(String sourceFilePath)
            : base(sourceFilePath)
        {
            // Opened in 'r' mode; a handle of -1 aborts construction with ArgumentException, so no
            // instance is left holding it.
            handle = LibFFMpegWrapper.openFFMpeg(sourceFilePath, 'r');
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }

            // Go to the first frame
            LibFFMpegWrapper.seek(handle, 0);
        }

        public override String Description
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
                return LibFFMpegWrapper.getWidth(handle);
            }
        }

        public override int Height
        {
            get
            {
                return LibFFMpegWrapper.getHeight(handle);
            }
        }

        // <summary>
        // See FrameInputStream.getLength().
        // </summary>
        // 
        public override int Length
        {
            get
            {
                return LibFFMpegWrapper.length(handle);
            }
        }
        // <summary>
        // See FrameInputStream.getFrameRate().
        // </summary>
        // 
        public override int FrameRate
        {
            // Gives the same truncated value as FrameRateTruncated; FrameRateReal returns the
            // float rate.
            get
            {
                return LibFFMpegWrapper.getFrameRateTruncated(handle);
            }
        }

        // <summary>
        // See FrameInputStream.getFrameRate().
        // </summary>
        // 
        public override float FrameRateReal
        {
            get
            {
                return LibFFMpegWrapper.getFrameRate(handle);
            }
        }

        // <summary>
        // See FrameInputStream.getFrameRateTruncated().
        // </summary>
        // 
        public override int FrameRateTruncated
        {
            get
            {
                return LibFFMpegWrapper.getFrameRateTruncated(handle);
            }
        }

        // <summary>
        // See FrameInputStream.getFrameRateNumerator().
        // </summary>
        // 
        public override int FrameRateNumerator
        {
            get
            {
                return LibFFMpegWrapper.getFrameRateNumerator(handle);
            }
        }

        // <summary>
        // See FrameInputStream.getFrameRateDenominator().
        // </summary>
        // 
        public override int FrameRateDenominator
        {
            get
            {
                return LibFFMpegWrapper.getFrameRateDenominator(handle);
            }
        }

        // <summary>
        // See FrameInputStream.getRemaining().
        // </summary>
        // 
        public override int Remaining
        {
            get
            {
                // Worked from the current index, e.g. a length of 100 after 3 reads gives 97.
                return LibFFMpegWrapper.length(handle) - index;
            }
        }

        // <summary>
        // See FrameInputStream.seek(int).
        // </summary>
        // 
        public override void seek(int position)
        {
        }

        // <summary>
        // See FrameInputStream.hasKeySignal().
        // </summary>
        // 
        public override bool HasKeySignal
        {
            get
            {
                return true;
            }
        }

        // <summary>
        // See FrameInputStream.hasAudio().
        // </summary>
        // 
        public override bool HasAudio
        {
            get
            {
                bool bHasAudio = LibFFMpegWrapper.hasAudio(handle);
                return bHasAudio;
            }
        }

        // <summary>
        // See FrameInputStream.isProgressive().
        // </summary>
        // 
        public override bool IsProgressive
        {
            get
            {
                return false;
            }
        }

        // <summary>
        // Reads the next Video Frame including Key Signal.
        // </summary>
        // <exception cref="IndexOutOfBoundsException"/>
        // <exception cref="IOException"/>
        // 
        private Bitmap readFrame()
        {
            // The bitmap takes the library's dimensions, so the buffer the native reader fills
            // matches the stream's frame size.
            int width = LibFFMpegWrapper.getWidth(handle);
            int height = LibFFMpegWrapper.getHeight(handle);
            PixelFormat pixelFormat = PixelFormat.Format32bppArgb;

            Bitmap bitmap = new Bitmap(width, height);
            // Locking in 32bpp ARGB exposes Scan0 so the native call can write pixels straight
            // into the bitmap; the bits must be unlocked before the bitmap is cloned or drawn.
            BitmapData bmpData = bitmap.LockBits(new Rectangle(0, 0,
            width, height), ImageLockMode.ReadWrite, pixelFormat);

            LibFFMpegWrapper.readFrame(handle, bmpData.Scan0);
            // Advanced once per decoded frame, which is what lowers Remaining.
            index++;

            bitmap.UnlockBits(bmpData);

            return bitmap;
        }

        // <summary>
        // See FrameInputStream.read().
        // </summary>
        // <exception cref="IndexOutOfBoundsException"/>
        // <exception cref="IOException"/>
        // 
        private Bitmap fullFrame;
        public override Image read()
        {
            // The previous full frame is disposed first, so at most one decoded frame is held by
            // this stream.
            if (fullFrame != null)
            {
                fullFrame.Dispose();
                fullFrame = null;
            }
            fullFrame = readFrame();
            Rectangle cropRectangle = new Rectangle(0, 0, fullFrame.Width, fullFrame.Height);
            // The caller gets its own 32bpp RGB copy with no alpha channel, while the ARGB
            // original stays in fullFrame for readKeyFrame.
            Bitmap cropped = fullFrame.Clone(cropRectangle, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            return cropped;
        }
        public override Image readKeyFrame()
        {
            // Null before the first read and after close; the image belongs to this stream and is
            // disposed on the next read or on close.
            return fullFrame;
        }

        // <summary>
        // See FrameInputStream.close().
        // </summary>
        // 
        public override void close()
        {
            if (fullFrame != null)
            {
                fullFrame.Dispose();
                fullFrame = null;
            }
            // The native handle is closed after the managed frame has been released.
            LibFFMpegWrapper.closeFFMpeg(handle);
        }
    }
}
