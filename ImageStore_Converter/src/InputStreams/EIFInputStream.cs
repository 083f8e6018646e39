using System;
using System.Linq;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// An class for decoding files in EIF format.
    /// </summary>
    public class EIFInputStream : FrameInputStream
    {
        //private fields
        private int handle;
        private int frameCount;
        private int currentIndex;
        private string filePath;

        /// <summary>
        /// Open a stream from which to decode EIF frames.
        /// </summary>
        /// <param name="sourceFilePath"> The path to the file to open. </param>
        public EIFInputStream(String sourceFilePath)
            : base(sourceFilePath)
        {
            // openEIF returns -1 when the file cannot be opened, and the constructor then throws,
            // so any constructed instance holds an open handle.
            handle = LibEIFWrapper.openEIF(sourceFilePath, 'r');
            if (handle != -1)
            {
                filePath = sourceFilePath; //Keep a reference to the path for stuff like thumbnailers
                // The frame count is read once at open, and both Length and Remaining use this
                // cached value.
                frameCount = LibEIFWrapper.getLength(handle);
                LibEIFWrapper.enableKeyFrames(handle, true); //Enables key frame decoding
                currentIndex = 0;
            }
            else
            {
                throw new ArgumentException("Invalid file!");
            }
        }

        /// <summary>
        /// Get the description of the clip.
        /// </summary>
        public override string Description
        {
            // The library returns a pointer to an ANSI string, which is copied into a managed
            // string on every access.
            get { return Marshal.PtrToStringAnsi(LibEIFWrapper.getDescription(handle)); }
        }

        /// <summary>
        /// Get the width of the clip.
        /// </summary>
        public override int Width
        {
            get { return LibEIFWrapper.getWidth(handle); }
        }

        /// <summary>
        /// Get the height of the clip.
        /// </summary>
        public override int Height
        {
            get { return LibEIFWrapper.getHeight(handle); }
        }

        /// <summary>
        /// Get the number of frames in the clip.
        /// </summary>
        public override int Length
        {
            get { return frameCount; }
        }

        /// <summary>
        /// Get the frame rate of the clip.
        /// </summary>
        public override int FrameRate
        {
            get
            {
                return LibEIFWrapper.getFrameRate(handle);
            }
        }

        /// <summary>
        /// Get the remaining number of frames to read from this stream.
        /// </summary>
        public override int Remaining
        {
            // Because seek stores any value, a position past Length makes this negative and a
            // negative position makes it larger than Length.
            get { return frameCount - currentIndex; }
        }

        /// <summary>
        /// Set the current position of the stream.
        /// </summary>
        /// <param name="position"> The new position of the stream. </param>
        public override void seek(int position)
        {
            // The library has no seek, so the file is opened again and read up to position, each
            // frame with its key. The position is stored as given, without bounds checking.
            LibEIFWrapper.closeEIF(handle);
            handle = LibEIFWrapper.openEIF(filePath, 'r');
            LibEIFWrapper.enableKeyFrames(handle, true);
            for (currentIndex = 0; currentIndex < Math.Min(position, frameCount); )
            {
                read().Dispose();
                if (HasKeySignal)
                    readKeyFrame().Dispose();
            }
            currentIndex = position;
        }


        /// <summary>
        /// Get a boolean indicating whether this stream has any key frames.
        /// </summary>
        public override bool HasKeySignal
        {
            get
            {
                return LibEIFWrapper.hasKeySignal(handle);
            }
        }

        /// <summary>
        /// Get a boolean indicating whether this stream has audio.
        /// </summary>
        public override bool HasAudio
        {
            get
            {
                return LibEIFWrapper.hasAudio(handle);
            }
        }

        /// <summary>
        /// Get a boolean indicating whether this stream is progressive.
        /// </summary>
        public override bool IsProgressive
        {
            get
            {
                return LibEIFWrapper.isProgressive(handle);
            }
        }

        /// <summary>
        /// Get a boolean indicating whether this stream is a segmented frame.
        /// </summary>
        public override bool IsSegmentedFrame
        {
            get
            {
                return LibEIFWrapper.isSegmentedFrame(handle);
            }
        }

        /// <summary>
        /// Return the next frame from the stream.
        /// </summary>
        /// <returns> The next frame. </returns>
        public override System.Drawing.Image read()
        {
            int width = LibEIFWrapper.getWidth(handle);
            int height = LibEIFWrapper.getHeight(handle);
            PixelFormat pixelFormat = PixelFormat.Format24bppRgb;

            Bitmap bitmap = new Bitmap(width, height);
            // Locking as 24bpp RGB gives a 3-byte-per-pixel buffer whose rows are padded to a
            // multiple of 4 bytes. For example, width 1920 gives a stride of 5760, and width 721
            // gives 2163 bytes padded to a stride of 2164. UnlockBits copies the buffer back into
            // the bitmap.
            BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, width, height),ImageLockMode.ReadWrite, pixelFormat);
            LibEIFWrapper.readFrame(handle, bitmapData.Scan0);
            currentIndex++;
            bitmap.UnlockBits(bitmapData);
            // Rotate180FlipX is the same as a vertical flip, so the first row the library writes
            // ends up at the bottom of the image.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
            return(bitmap);
        }


        /// <summary>
        /// Return the next key frame in the stream.
        /// </summary>
        /// <returns> The next key frame. </returns>
        public override System.Drawing.Image readKeyFrame()
        {
            // The key belongs to the frame read last, so the position does not move on.
            System.Drawing.Image keyFrame = read();
            currentIndex--;
            return keyFrame;
        }

        /// <summary>
        /// Get an image of the requested field for adding to the timeline.
        /// </summary>
        /// <param name="Img"> The frame from which the field should be taken. </param>
        /// <param name="offset"> The vertical offset of the field within the frame. </param>
        /// <param name="width"> The requested width of the field. </param>
        /// <param name="height"> The requested height of the field. </param>
        /// <returns> The image of the requested field. </returns>
        public Bitmap GetFieldImage(Image Img, float offset, int width, int height)
        {
            // Copies height rows of width pixels, every second row from row offset, and rescales
            // them to the full size of Img. For example, a 540-row field taken from a 1080-row
            // frame is stretched twice as tall.
            RectangleF sourceRect;
            Bitmap bitmap = new Bitmap(width, height);
            Graphics g = Graphics.FromImage(bitmap);
            sourceRect = new RectangleF(0, offset, width, 1);
            for (int row = 0; row < height; row++, sourceRect.Y += 2)
                g.DrawImage(Img, 0, row, sourceRect, GraphicsUnit.Pixel);

            //Stretch the field back to the original height
            g.Dispose();
            g = null;

            // The result always has the size of Img, whatever width and height were passed. The
            // caller owns it, and Img is not disposed.
            Bitmap stretchedBitmap = new Bitmap(Img.Width, Img.Height);
            Graphics g2 = Graphics.FromImage(stretchedBitmap);
            g2.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            g2.DrawImage(bitmap, 0, 0, Img.Width, Img.Height);
            g2.Dispose();
            g2 = null;

            bitmap.Dispose();
            bitmap = null;

            return stretchedBitmap;
        }

        /// <summary>
        /// Close this input stream.
        /// </summary>
        public override void close()
        {
            // Every other member uses this same handle, so close must be the last call.
            LibEIFWrapper.closeEIF(handle);
        }
    }
}
