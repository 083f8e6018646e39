using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Reads frames from a file through the native EIF library, which is addressed by an integer
    /// handle.
    /// </summary>
    public class EIFInputStream : FrameInputStream
    {

        /// <summary>
        /// Native handle returned by openEIF. The constructor throws when it is -1, so a
        /// constructed instance always holds an opened handle.
        /// </summary>
        private int handle;

        private int frameCount;

        /// <summary>
        /// Index of the next frame to read. seek sets it and read moves it forward.
        /// </summary>
        private int currentIndex;

        private string filePath;

        public EIFInputStream(String sourceFilePath, VideoLineRate lineRate) : base(sourceFilePath, lineRate)
        {
            // The 'r' mode opens the file for reading. A return of -1 means the open failed.
            handle = LibEIFWrapper.openEIF(sourceFilePath, 'r');
            if (handle != -1)
            {
                filePath = sourceFilePath;
                // The frame count is read once here, and Length and Remaining both use this cached
                // value.
                frameCount = LibEIFWrapper.getLength(handle);
                LibEIFWrapper.enableKeyFrames(handle, true);
                currentIndex = 0;
            }
            else
            {
                // ImageIO.createFrameInputStream catches ArgumentException and returns null, so
                // callers see an unreadable file as a null stream.
                throw new ArgumentException("Invalid file!");
            }
        }

        public override string Description
        {
            get
            {
                return Marshal.PtrToStringAnsi(LibEIFWrapper.getDescription(handle)); ;
            }
        }
        public override int Width
        {
            get
            {
                return LibEIFWrapper.getWidth(handle);
            }
        }
        public override int Height
        {
            get
            {
                return LibEIFWrapper.getHeight(handle);
            }
        }
        public override int Length
        {
            get
            {
                return frameCount;
            }
        }
        public override int FrameRate
        {
            get
            {
                return LibEIFWrapper.getFrameRate(handle);
            }
        }

        public override int Remaining
        {
            get
            {
                // Goes negative if seek is given a position beyond frameCount, because seek does
                // not check its argument.
                return frameCount - currentIndex;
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

        /// <summary>
        /// The library has no seek, so the file is opened again and read up to position, each
        /// frame with its key.
        /// </summary>
        public override void seek(int position)
        {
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

        public override bool HasKeySignal
        {
            get
            {
                return LibEIFWrapper.hasKeySignal(handle);
            }
        }

        public override bool IsProgressive
        {
            get
            {
                return LibEIFWrapper.isProgressive(handle);
            }
        }

        public override bool IsSegmentedFrame
        {
            get
            {
                return LibEIFWrapper.isSegmentedFrame(handle);
            }
        }


        public override Image read()
        {
            // Width and height are asked of the library on every read, so the bitmap always
            // matches the current header.
            int width = LibEIFWrapper.getWidth(handle);
            int height = LibEIFWrapper.getHeight(handle);
            PixelFormat format = PixelFormat.Format24bppRgb;

            // The native reader writes straight into the locked pixel buffer as 24-bit RGB. GDI+
            // pads each row to a multiple of four bytes, so at width 1921 the stride is 5764 bytes
            // and not 5763.
            Bitmap bitmap = new Bitmap(width, height);
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, format);
            LibEIFWrapper.readFrame(handle, data.Scan0);
            currentIndex++;
            bitmap.UnlockBits(data);
           
            // The decoded rows arrive flipped vertically. Rotate180FlipX comes down to a vertical
            // flip only.
            bitmap.RotateFlip(RotateFlipType.Rotate180FlipX); // Image comes out inverted...
            
            return bitmap;
        }

        public override Image readKeyFrame()
        {
          
            // Key frames come from the same read path, because enableKeyFrames was turned on at
            // open. The key belongs to the frame read last, so the position does not move on.
            Image keyFrame = read();
            currentIndex--;
            return keyFrame;
        }
        
        /// <summary>
        /// Copies height rows, every second row from row offset, then stretches them back to the
        /// full size of Img with bicubic interpolation. For example, offset 1 and height 540 on a
        /// 1920x1080 image give one field scaled back up to 1080 rows.
        /// </summary>
        public Bitmap GetFieldImage(Image Img, float offset, int width, int height)
        {

              RectangleF sourceRectF = new RectangleF(0, offset, width, 1);
              Bitmap bmp = new Bitmap(width, height);

              Graphics gph = Graphics.FromImage(bmp);
              for (int row = 0; row < height; row++, sourceRectF.Y += 2)
                  gph.DrawImage(Img, 0, row, sourceRectF, GraphicsUnit.Pixel);
              gph.Dispose();
              gph = null;

              // A new bitmap is returned, and the caller owns it and must dispose it. Img is not
              // disposed here.
              Bitmap testImage = new Bitmap(Img.Width, Img.Height);
              Graphics gpht = Graphics.FromImage(testImage);
              gpht.InterpolationMode = InterpolationMode.HighQualityBicubic;
              gpht.DrawImage(bmp, 0, 0, Img.Width, Img.Height);
              gpht.Dispose();
              gpht = null;
              bmp.Dispose();
              bmp = null;

                 return testImage;
        }

        public override void close()
        {
            // Releases the native handle. The instance must not be used after this.
            LibEIFWrapper.closeEIF(handle);
        }
    }

    public class PixelLine
    {

        public PixelLine()
        { }

        public int X { get; set; }
        public int Y { get; set; }
        public System.Drawing.Color ARGB { get; set; }

    }

}
