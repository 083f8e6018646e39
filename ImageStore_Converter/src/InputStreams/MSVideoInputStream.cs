using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// FrameInputStream implementation that supports reading encoded videos (AVI/DV).
    /// </summary>
    public class MSVideoInputStream : FrameInputStream
    {
        /// <summary>
        /// In possession of an DShow handle, and index to keep track of how many frames have been read already.
        /// </summary>
        int handle;
        /// <summary>
        /// Set once from the native length at open, and cached for Length and Remaining.
        /// </summary>
        int frameCount;
        int currentIndex;

        /// <summary>
        /// Default constructor;  constructs a video stream for reading it one frame at a time.
        /// </summary>
        /// <param name="sourceFilePath">The source video file.</param>
        public MSVideoInputStream(String sourceFilePath) : base(sourceFilePath)
        {
            // Opens with mode 0 through the native video reader.
            handle = LibVideoWrapper.openVideoFile(sourceFilePath, 0);
            if (handle == -1)
            {
                throw new ArgumentException("Invalid file!");
            }
            frameCount = LibVideoWrapper.getLength(handle);
            currentIndex = 0;
        }

        /// <summary>
        /// Gets the (non-null) description of the stream.
        /// </summary>
        public override String Description { get { return sourceFilePath; } }

        /// <summary>
        /// Gets the width of each image in the stream.
        /// </summary>
        public override int Width { get { return LibVideoWrapper.getWidth(handle); } }

        /// <summary>
        /// Gets the height of each image in the stream.
        /// </summary>
        public override int Height { get { return LibVideoWrapper.getHeight(handle); } }

        /// <summary>
        /// Gets the maximum number of elements in this stream.
        /// </summary>
        public override int Length { get { return frameCount; } }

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
            // Moves both the native position and the local index, so Remaining follows the seek.
            LibVideoWrapper.seek(handle, position);
            currentIndex = position;
        }

        /// <summary>
        /// Determines if the source stream has a key signal
        /// </summary>
        public override bool HasKeySignal { get { return false; } }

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
            // Reading past the cached count throws instead of asking the native reader for a
            // frame.
            if (frameCount - currentIndex == 0)
            {
                // Too many reads.
                throw new System.InvalidOperationException("There are no frames remaining on this stream.");
            }

            int width = LibVideoWrapper.getWidth(handle);
            int height = LibVideoWrapper.getHeight(handle);
            // Locked as 32bpp RGB: 4 bytes per pixel, with the fourth byte ignored. The frames
            // come out opaque even though the bitmap itself is ARGB.
            PixelFormat format = PixelFormat.Format32bppRgb;

            Bitmap image = new Bitmap(width, height);
            BitmapData imageData = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);
            // The native reader fills width * height * 4 bytes. For example, 640x480 gives
            // 1,228,800 bytes.
            LibVideoWrapper.readFrame(handle, imageData.Scan0);
            currentIndex++;
            image.UnlockBits(imageData);

            // Image is flipped upside-down...
            image.RotateFlip(RotateFlipType.Rotate180FlipX);

            return image;
        }

        /// <summary>
        /// Closes the input stream.
        /// </summary>
        public override void close()
        {
            // Releases the native video handle. The instance should not be read after this.
            LibVideoWrapper.closeVideoFile(handle);
        }
    }
}
