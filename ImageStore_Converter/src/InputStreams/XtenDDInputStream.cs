using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Reads an XtenDD file through LibXtenDDWrapper. Unlike the MIVONOR reader, read returns null on
    /// bad sizes or a failed native read instead of throwing.
    /// </summary>
    public class XtenDDInputStream : FrameInputStream
    {
        /// <summary>
        /// In possession of a XtenDD handle, and index to keep track of how many frames have been read already.
        /// </summary>
        int handle;
        int frameCount;
        int currentIndex;

        /// <summary>
        /// Default constructor;  constructs a XtenDD stream for reading it one frame at a time.
        /// </summary>
        /// <param name="sourceFilePath">The source XtenDD file.</param>
        public XtenDDInputStream(String sourceFilePath) : base(sourceFilePath)
        {
            // Opens with the 'r' mode, then positions the native reader at frame 0 before any
            // read.
            handle = LibXtenDDWrapper.openXtenDD(sourceFilePath, 'r');
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            LibXtenDDWrapper.seek(handle, 0);
            frameCount = LibXtenDDWrapper.getLength(handle);
        }

        /// <summary>
        /// Gets the (non-null) description of the stream.
        /// </summary>
        public override String Description { get { return sourceFilePath; } }

        /// <summary>
        /// Gets the width of each image in the stream.
        /// </summary>
        public override int Width { get { return LibXtenDDWrapper.getWidth(handle); } }

        /// <summary>
        /// Gets the height of each image in the stream.
        /// </summary>
        public override int Height { get { return LibXtenDDWrapper.getHeight(handle); } }

        /// <summary>
        /// Gets the maximum number of elements in this stream.
        /// </summary>
        public override int Length { get { return LibXtenDDWrapper.getLength(handle); } }

        /// <summary>
        /// Gets the number of remaining elements in this stream.
        /// </summary>
        public override int Remaining { get { return frameCount - currentIndex; } }

        /// <summary>
        /// Seeks to the specified position.
        /// </summary>
        /// <param name="position">The position to seek to.</param>
        public override void seek(int position)
        {
            // The local index and the native reader move together.
            LibXtenDDWrapper.seek(handle, position);
            currentIndex = position;
        }

        /// <summary>
        /// Determines if the source stream has a key signal
        /// </summary>
        public override bool HasKeySignal { get { return LibXtenDDWrapper.hasKeySignal(handle); } }

        /// <summary>
        /// Determines if the source stream has progressive audio
        /// </summary>
        public override bool HasAudio { get { return false; } }

        /// <summary>
        /// Determines if the frames are progressive or interlaced
        /// </summary>
        public override bool IsProgressive { get { return false; } }

        /// <summary>
        /// Gets the next element in this stream and advances the read position.
        /// </summary>
        public override System.Drawing.Image read()
        {
            int width = LibXtenDDWrapper.getWidth(handle);
            int height = LibXtenDDWrapper.getHeight(handle);

            // A size above 10000 in either direction returns null before any bitmap is allocated.
            // A 10000x10000 frame still passes and needs 300,000,000 bytes at 3 bytes per pixel.
            if ((width > 10000) || (height > 10000))
                return null;

            // Locked as 24bpp RGB: 3 bytes per pixel, with each row padded to a multiple of 4.
            // Width 1917 gives a stride of 5752, not 5751.
            PixelFormat format = PixelFormat.Format24bppRgb;

            Bitmap image = new Bitmap(width, height);
            BitmapData imageData = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);
            // readFrame reports success as a bool. Both branches unlock the bits, so the bitmap is
            // never left locked.
            if (LibXtenDDWrapper.readFrame(handle, imageData.Scan0))
            {
                currentIndex++;
                image.UnlockBits(imageData);
                // Rotate180FlipX works out to a vertical flip only, so left and right stay in
                // place.
                image.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            else
            {
                image.UnlockBits(imageData);
                // Returns null to tell the caller that no frame was read.
                image = null;
            }

            return image;
        }

        /// <summary>
        /// Gets the next key element in this stream and advances the read position.
        /// </summary>
        public override System.Drawing.Image readKeyFrame()
        {
            // Returns the same frame that read() does, and advances in the same way.
            return read();
        }

        /// <summary>
        /// Closes the input stream.
        /// </summary>
        public override void close()
        {
            LibXtenDDWrapper.closeXtenDD(handle);
        }

        public void LoadFrames()
        {
            // Passes straight through to the native loadFrames on this handle.
            LibXtenDDWrapper.loadFrames(handle);
        }
    }
}
