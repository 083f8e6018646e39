using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// FrameInputStream implementation that supports reading Targa images.
    /// </summary>
    class TGAInputStream : FrameInputStream
    {
        /// <summary>
        /// In possession of a TGA handle, and index to keep track of how many frames have been read already.
        /// </summary>
        int handle;
        /// <summary>
        /// A Targa file is treated as a single frame: Length is always 1, and this index counts
        /// reads against that one frame.
        /// </summary>
        int currentIndex;

        /// <summary>
        /// Default constructor;  constructs a TGA stream for reading it one frame at a time.
        /// </summary>
        /// <param name="sourceFilePath">The source TGA file.</param>
        public TGAInputStream(String sourceFilePath) : base(sourceFilePath)
        {
            // The index starts at 0, so Remaining is 1 until the first read.
            handle = LibTGAWrapper.openTGA(sourceFilePath, 'r');
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            currentIndex = 0;
        }

        /// <summary>
        /// Gets the (non-null) description of the stream.
        /// </summary>
        public override String Description { get { return sourceFilePath; } }

        /// <summary>
        /// Gets the width of each image in the stream.
        /// </summary>
        public override int Width { get { return LibTGAWrapper.getWidth(handle); } }

        /// <summary>
        /// Gets the height of each image in the stream.
        /// </summary>
        public override int Height { get { return LibTGAWrapper.getHeight(handle); } }

        /// <summary>
        /// Gets the maximum number of elements in this stream.
        /// </summary>
        public override int Length { get { return 1; } }

        /// <summary>
        /// Gets the number of remaining elements in this stream.
        /// </summary>
        public override int Remaining { get { return 1 - currentIndex; } }

        /// <summary>
        /// Seeks to the specified position.
        /// </summary>
        /// <param name="position">The position to seek to.</param>
        public override void seek(int position)
        {
            // Only the local index moves; the native reader is not told. seek(0) after a read
            // makes Remaining 1 again.
            currentIndex = position;
        }

        /// <summary>
        /// Determines if the frames are progressive or interlaced
        /// </summary>
        public override bool IsProgressive { get { return false; } }

        /// <summary>
        /// Determines if the source stream has a key signal
        /// </summary>
        public override bool HasKeySignal { get { return true; } }

        /// <summary>
        /// Determines if the source stream has progressive audio
        /// </summary>
        public override bool HasAudio { get { return false; } }

        /// <summary>
        /// Gets the next element in this stream and advances the read position.
        /// </summary>
        public override System.Drawing.Image read()
        {
            // There is no Remaining check here. Each call reads from the handle and advances the
            // index.
            int width = LibTGAWrapper.getWidth(handle);
            int height = LibTGAWrapper.getHeight(handle);
            // Locked as 32bpp ARGB so the alpha channel reaches the bitmap, at 4 bytes per pixel.
            PixelFormat format = PixelFormat.Format32bppArgb;

            Bitmap image = new Bitmap(width, height);
            BitmapData imageData = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);
            LibTGAWrapper.readFrame(handle, imageData.Scan0);
            image.UnlockBits(imageData);

            // Advanced after UnlockBits, so Remaining goes from 1 to 0 only once a bitmap has been
            // built.
            currentIndex++;

            return image;
        }

        /// <summary>
        /// Closes the input stream.
        /// </summary>
        public override void close()
        {
            LibTGAWrapper.closeTGA(handle);
        }
    }
}
