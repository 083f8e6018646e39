using System;
using System.Linq;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using System.Drawing;
using System.Drawing.Imaging;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// An InputStream for reading GVA graphics files.
    /// </summary>
    class DALNONEXInputStream : FrameInputStream
    {
        private int handle;
        private int frameCount;
        private int currentIndex = 0;
        private Bitmap fullFrame;

        /// <summary>
        /// Construct the input stream for use  in decoding DALNONEX files.
        /// </summary>
        /// <param name="sourceFilePath"> The path to the file to decode. </param>
        public DALNONEXInputStream(String sourceFilePath)
            : base(sourceFilePath)
        {
            handle = LibDALNONEXWrapper.openDALNONEX(sourceFilePath, 'r');
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            // The file holds a single image. Remaining counts down from this fixed 1, while Length
            // asks the library.
            frameCount = 1;
        }


        /// <summary>
        /// Get the description of the clip.
        /// </summary>
        public override string Description
        {
            // sourceFilePath is the path kept by the base class.
            get { return sourceFilePath; } //Just spit back the file path.
        }

        /// <summary>
        /// Get the width of the clip.
        /// </summary>
        public override int Width
        {
            get { return LibDALNONEXWrapper.getWidth(handle); }
        }

        /// <summary>
        /// Get the height of the clip.
        /// </summary>
        public override int Height
        {
            get { return LibDALNONEXWrapper.getHeight(handle); }
        }

        /// <summary>
        /// Get the number of frames in the clip.
        /// </summary>
        public override int Length
        {
            get { return LibDALNONEXWrapper.getLength(handle); }
        }

        /// <summary>
        /// Get the remaining number of frames to read from this stream.
        /// </summary>
        public override int Remaining
        {
            get { return frameCount - currentIndex; }
        }

        /// <summary>
        /// Set the current position of the stream.
        /// </summary>
        /// <param name="position"> The new position of the stream. </param>
        public override void seek(int position)
        {
            // The library reads only forward, so the file is opened again to read its image anew.
            LibDALNONEXWrapper.closeDALNONEX(handle);
            handle = LibDALNONEXWrapper.openDALNONEX(sourceFilePath, 'r');
            currentIndex = position;
        }

        /// <summary>
        /// Get a boolean indicating whether this stream has any key frames.
        /// </summary>
        public override bool HasKeySignal
        {
            get
            {
                return true; //Every frame is a keyframe
            }
        }

        /// <summary>
        /// Get a boolean indicating whether this stream has audio.
        /// </summary>
        public override bool HasAudio
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Get a boolean indicating whether this stream is progressive.
        /// </summary>
        public override bool IsProgressive
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Reads a single frame.
        /// </summary>
        /// <returns>The frame read from the library.</returns>
        private Bitmap readFrame()
        {
            int width = LibDALNONEXWrapper.getWidth(handle);
            int height = LibDALNONEXWrapper.getHeight(handle);
            // At 4 bytes per pixel, rows need no padding: for example, width 100 gives a stride of
            // 400.
            PixelFormat pixelFormat = PixelFormat.Format32bppArgb;

            Bitmap bitmap = new Bitmap(width, height);
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height),ImageLockMode.ReadWrite, pixelFormat);
            LibDALNONEXWrapper.readFrame(handle, bitmapData.Scan0);
            bitmap.UnlockBits(bitmapData);

            return (bitmap);
        }

        /// <summary>
        /// Return an image extracted from the file (GVAs have only one image).
        /// </summary>
        /// <returns> The next frame. </returns>
        public override System.Drawing.Image read()
        {
            // fullFrame belongs to the stream and is replaced on every read. Disposing it here
            // also invalidates any image that readKeyFrame returned earlier.
            if (fullFrame != null)
            {
                fullFrame.Dispose();
                fullFrame = null;
            }

            //Read the next frame from the library
            fullFrame = readFrame();
            currentIndex++;

            //Return a 32bpp RGB copy of the frame
            Rectangle sourceRectangle = new Rectangle(0, 0, fullFrame.Width, fullFrame.Height);
            // Cloning as Format32bppRgb drops the alpha channel. The clone is independent of
            // fullFrame and belongs to the caller.
            Image clonedImage = fullFrame.Clone(sourceRectangle, PixelFormat.Format32bppRgb);

            return clonedImage;
        }


        /// <summary>
        /// Return the keyframe of the stream.
        /// </summary>
        /// <returns> Returns the full frame image since GVA images are always keyframes by nature. </returns>
        public override System.Drawing.Image readKeyFrame()
        {
            // This image belongs to the stream. It is null before the first read and is disposed
            // by the next read or by close, so callers must not dispose it or keep it past either.
            return fullFrame;

        }

        /// <summary>
        /// Close this input stream.
        /// </summary>
        public override void close()
        {
            // The cached frame is released before the native handle is closed.
            if(fullFrame != null)
            {
                fullFrame.Dispose();
                fullFrame = null;
            }
            LibDALNONEXWrapper.closeDALNONEX(handle);
        }
    }
}
