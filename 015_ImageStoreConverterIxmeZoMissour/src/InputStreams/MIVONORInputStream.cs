/*
 * Reads frames and their key signals from a MIVONOR file through one native handle. The
 * constructor opens the file, caches the frame count and turns on key frames. After that,
 * currentIndex tracks the position and is moved by seek and by each read. read fills a new ARGB
 * bitmap with the next frame. readKeyFrame fills one with the key signal and leaves the position
 * alone, so it can follow a read without moving the stream.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Key-capable stream over LibMIVONOR. The constructor throws if the native open fails, and key
    /// frames are enabled before any read.
    /// </summary>
    public class MIVONORInputStream : FrameInputStream
    {
        private int handle;

        /// <summary>
        /// Taken once from getLength at open. Length and Remaining both use this copy.
        /// </summary>
        private int frameCount;
        /// <summary>
        /// Index of the next frame to read. Remaining is frameCount minus this value.
        /// </summary>
        private int currentIndex;

        public MIVONORInputStream(String sourceFilePath, VideoLineRate lineRate)
            : base(sourceFilePath, lineRate)
        {
            handle = LibMIVONORWrapper.openMIVONOR(sourceFilePath, 'r');

            if (handle != -1)
            {
                frameCount = LibMIVONORWrapper.getLength(handle);
                // Switched on once at open, before any read or readKeyFrame on this handle.
                LibMIVONORWrapper.enableKeyFrames(handle, true);
                currentIndex = 0;
            }
            else
            {
                throw new ArgumentException("Invalid file!");
            }
        }

        public override String Description
        {
            // The library returns a pointer to a native ANSI string, which is copied into a
            // managed string on every get.
            get { return Marshal.PtrToStringAnsi(LibMIVONORWrapper.getDescription(handle)); }
        }

        public override int Width
        {
            get { return LibMIVONORWrapper.getWidth(handle); }
        }

        public override int Height
        {
            get { return LibMIVONORWrapper.getHeight(handle); }
        }

        public override int Length
        {
            get { return frameCount; }
        }

        public override int Remaining
        {
            get { return frameCount - currentIndex; }
        }

        public override void seek(int position)
        {
            // Moves the native position and mirrors it in currentIndex without a range check. For
            // example, seek(98) on 100 frames leaves Remaining at 2.
            LibMIVONORWrapper.seek(handle, position);
            currentIndex = position;
        }

        public override VideoLineRate LineRate 
        {
            get { return this.lineRate; }
            set { this.lineRate = value; }
        }

        public override bool HasKeySignal
        {
            get { return LibMIVONORWrapper.hasKeySignal(handle); }
        }

        public override bool IsProgressive
        {
            get { return false; }
        }

        /// <summary>
        /// read() checks for exhaustion and advances currentIndex, so Remaining drops by one after
        /// a read.
        /// </summary>
        public override Image read()
        {
            // Tests frameCount - currentIndex for zero. With 100 frames, after seek(98) and two
            // reads Remaining is 0, and a third read throws here.
            if (frameCount - currentIndex == 0) throw new InvalidOperationException("There are no frames remaining on this stream.");
            
            int width = LibMIVONORWrapper.getWidth(handle);
            int height = LibMIVONORWrapper.getHeight(handle);

            PixelFormat pixel = PixelFormat.Format32bppArgb;

            Bitmap source = new Bitmap(width, height);
            // Locking the bitmap in its own ARGB format gives the library a buffer at Scan0 with
            // width * 4 bytes per row. UnlockBits then commits the pixels.
            BitmapData data = source.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixel);

            LibMIVONORWrapper.readFrame(handle, data.Scan0);
            currentIndex++;
            source.UnlockBits(data);

            return source;
        }

        /// <summary>
        /// Reads the key signal of the frame read last into a new ARGB bitmap, using the same
        /// buffer rules as read(). Only an empty stream has no key to read.
        /// </summary>
        public override Image readKeyFrame()
        {
            if (frameCount == 0) throw new InvalidOperationException("There are no frames remaining on this stream.");

            int width = LibMIVONORWrapper.getWidth(handle);
            int height = LibMIVONORWrapper.getHeight(handle);

            PixelFormat pixel = PixelFormat.Format32bppArgb;

            Bitmap source = new Bitmap(width, height);
            BitmapData data = source.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, pixel);

            // currentIndex does not change, so Remaining is the same before and after this call.
            LibMIVONORWrapper.readKeyFrame(handle, data.Scan0);
            source.UnlockBits(data);

            return source;
        }

        public override void close()
        {
            LibMIVONORWrapper.closeMIVONOR(handle);
        }
    }
}
