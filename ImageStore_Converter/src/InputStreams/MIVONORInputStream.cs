using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.Runtime.InteropServices;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Reads a MIVONOR file through LibMIVONORWrapper one frame at a time. The native handle belongs to
    /// this instance and is released only by close().
    /// </summary>
    public class MIVONORInputStream : FrameInputStream
    {
        /// <summary>
        /// In possession of a MIVONOR handle, and index to keep track of how many frames have been read already.
        /// </summary>
        int handle;
        int frameCount;
        int currentIndex;

        /// <summary>
        /// Default constructor;  constructs a MIVONOR stream for reading it one frame at a time.
        /// </summary>
        /// <param name="sourceFilePath">The source MIVONOR file.</param>
        public MIVONORInputStream(String sourceFilePath) : base(sourceFilePath)
        {
            // The 'r' mode opens the file for reading. The library returns -1 when it cannot open
            // it.
            handle = LibMIVONORWrapper.openMIVONOR(sourceFilePath, 'r');

            // On -1 the constructor throws before any other native call, so the other members only
            // ever see a handle that opened.
            if (handle != -1)
            {
                // The frame count is read once here and cached. Length and Remaining use this
                // copy, not the native value.
                frameCount = LibMIVONORWrapper.getLength(handle);
                // Key-frame support is switched on at open, before any frame or key frame is read.
                LibMIVONORWrapper.enableKeyFrames(handle, true);
                currentIndex = 0;
            }
            else
            {
                throw new System.ArgumentException("Invalid file!");
            }
        }

        /// <summary>
        /// Gets the (non-null) description of the stream.
        /// </summary>
        public override String Description { get { return Marshal.PtrToStringAnsi(LibMIVONORWrapper.getDescription(handle)); } }

        /// <summary>
        /// Gets the width of each image in the stream.
        /// </summary>
        public override int Width { get { return LibMIVONORWrapper.getWidth(handle); } }

        /// <summary>
        /// Gets the height of each image in the stream.
        /// </summary>
        public override int Height { get { return LibMIVONORWrapper.getHeight(handle); } }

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
            LibMIVONORWrapper.seek(handle, position);
            // Moves both the native position and the local index so Remaining agrees with the
            // reader. The position is passed through without a range check.
            currentIndex = position;
        }

        /// <summary>
        /// Determines if the source stream has a key signal
        /// </summary>
        public override bool HasKeySignal { get { return LibMIVONORWrapper.hasKeySignal(handle); } }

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
            // The stream is exhausted when the index reaches the cached count. An empty file
            // (count 0) makes the very first read throw, and no native call is made.
            if (frameCount - currentIndex == 0)
            {
                // Too many reads.
                throw new System.InvalidOperationException("There are no frames remaining on this stream.");
            }

            int width = LibMIVONORWrapper.getWidth(handle);
            int height = LibMIVONORWrapper.getHeight(handle);
            // Locked as 32bpp ARGB: 4 bytes per pixel with alpha kept. A 720x576 frame fills 720 *
            // 576 * 4 = 1,658,880 bytes through Scan0.
            PixelFormat format = PixelFormat.Format32bppArgb;

            Bitmap image = new Bitmap(width, height);
            // Width and height are queried again just above, so the locked rectangle matches the
            // bitmap size exactly.
            BitmapData imageData = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);
            LibMIVONORWrapper.readFrame(handle, imageData.Scan0);
            currentIndex++;
            // UnlockBits must follow the native write so GDI+ takes the filled buffer back into
            // the bitmap. Without it the bitmap stays locked and cannot be drawn.
            image.UnlockBits(imageData);

            return image;
        }

        /// <summary>
        /// Gets the next key element in this stream and advances the read position.
        /// </summary>
        public override System.Drawing.Image readKeyFrame()
        {
            // The key is that of the frame read last, so only an empty stream has none.
            if (frameCount == 0)
            {
                // Too many reads.
                throw new System.InvalidOperationException("There are no frames remaining on this stream.");
            }

            int width = LibMIVONORWrapper.getWidth(handle);
            int height = LibMIVONORWrapper.getHeight(handle);
            PixelFormat format = PixelFormat.Format32bppArgb;

            Bitmap image = new Bitmap(width, height);
            BitmapData imageData = image.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);
            // Same buffer layout as read(), but the native side fills it with the key signal
            // instead of the picture.
            LibMIVONORWrapper.readKeyFrame(handle, imageData.Scan0);
            image.UnlockBits(imageData);

            return image;
        }

        /// <summary>
        /// Closes the input stream.
        /// </summary>
        public override void close()
        {
            LibMIVONORWrapper.closeMIVONOR(handle);
        }
    }
}
