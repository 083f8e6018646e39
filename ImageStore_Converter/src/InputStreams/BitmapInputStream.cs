using System;


using System.Drawing;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    // <summary>
    // This sub-class of FrameInputStream provides an interface to stream System.Drawing.Bitmap images. This class exposes seven
    // methods to get an input stream: close, getDescription, getHeight, getLenght, getRemaining,
    // getWidth and read.
    // </summary>
    // 
    public class BitmapInputStream : FrameInputStream
    {
        private int width;              // Width of the image.
        private int height;             // Height of the image.
        /// <summary>
        /// Starts at 1 for the single still frame and becomes 0 after read.
        /// </summary>
        private int remainingCount;     // The remaining count in the stream.
        private Image frame;

        // <summary>
        // Constructor of BitmapInputStream class. Reads the image dimensions. 
        // </summary>
        // <exception cref="IOException"/>
        // 
        public BitmapInputStream(String sourceFilePath)
            : base(sourceFilePath)
        {
            // Image.FromFile keeps the file locked while the image is open, so it is disposed as
            // soon as the dimensions are read.
            Image bitmap = Image.FromFile(this.sourceFilePath);
            this.width = bitmap.Width;
            this.height = bitmap.Height;
            this.remainingCount = 1;
            bitmap.Dispose();
        }
        // <summary>
        // See FrameInputStream.getDescription().
        // </summary>
        // 
        public override String Description
        {
            get
            {
                return sourceFilePath;
            }
        }

        // <summary>
        // See FrameInputStream.getWidth().
        // </summary>
        // 
        public override int Width
        {
            get
            {
                return width;
            }
        }

        // <summary>
        // See FrameInputStream.getHeight().
        // </summary>
        // 
        public override int Height
        {
            get
            {
                return height;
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
                return 1;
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
                return remainingCount;
            }
        }

        // <summary>
        // See FrameInputStream.seek(int).
        // </summary>
        // 
        public override void seek(int position)
        {
            // Only legal seek is to zero.
            if (position != 0)
            {
                throw new ArgumentException("Seek position cannot be any value other than zero.",
                        "position");
            }
            remainingCount = 1;
        }

        // <summary>
        // See FrameInputStream.hasKeySignal().
        // </summary>
        // 
        public override bool HasKeySignal
        {
            get
            {
                // Still images always report a key signal.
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
                return false;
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
        // See FrameInputStream.read().
        // </summary>
        // <exception cref="IndexOutOfBoundsException"/>
        // <exception cref="IOException"/>
        // 
        public override Image read()
        {
            // A second read throws, because the stream holds exactly one frame.
            if (remainingCount == 0)
            {
                throw new InvalidOperationException("There are no frames remaining on this input stream.");
            }
            // The frame is kept so that close can dispose it. The same object goes to the caller.
            frame = Bitmap.FromFile(sourceFilePath);
            remainingCount = 0;
            return frame;
        }

        // <summary>
        // See FrameInputStream.close().
        // </summary>
        // 
        public override void close()
        {
            // If read was never called, there is nothing to release.
            if (frame != null)
            {
                frame.Dispose();
                frame = null;
            }
        }
    }
}
