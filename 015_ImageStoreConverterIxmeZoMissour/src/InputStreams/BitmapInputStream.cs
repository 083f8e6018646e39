using System;
using System.Drawing;

using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Single-frame stream over any image that Image.FromFile can open. Length is always 1, the
    /// stream is exhausted after one read, and seek(0) makes the frame available again.
    /// </summary>
    public class BitmapInputStream : FrameInputStream
    {
        private int width;
        private int height;
        private int remainingCount;

        public BitmapInputStream(String sourceFilePath, VideoLineRate lineRate)
            : base(sourceFilePath, lineRate)
        {
            // The file is opened once here only to read its size. It is disposed right away so the
            // file is not held locked until read().
            Image image = Image.FromFile(this.sourceFilePath);
            width = image.Width;
            height = image.Height;
            remainingCount = 1;
            image.Dispose();
        }

        public override String Description
        {
            get { return sourceFilePath; }
        }

        public override int Width
        {
            get { return width; }
        }

        public override int Height
        {
            get { return height; }
        }

        public override VideoLineRate LineRate
        {
            get { return lineRate; }
            set { lineRate = value; }
        }

        public override int Length
        {
            get { return 1; }
        }

        public override int Remaining
        {
            get { return remainingCount; }
        }

        /// <summary>
        /// Only position 0 is accepted. Seeking to it sets Remaining to 1, so a later read()
        /// returns the frame again.
        /// </summary>
        public override void seek(int position)
        {
            if (position != 0) throw new ArgumentException("Seek position cannot be any value other than zero.", "position");
            remainingCount = 1;
        }

        public override bool HasKeySignal
        {
            get { return true; }
        }

        public override bool IsProgressive
        {
            get { return false; }
        }

        /// <summary>
        /// Each successful read loads a new Image from disk. The caller owns it and must dispose
        /// it.
        /// </summary>
        public override Image read()
        {
            if (remainingCount == 0) throw new InvalidOperationException("There are no frames remaining on this input stream.");
            Image returnValue = Image.FromFile(sourceFilePath);
            remainingCount = 0;
            return returnValue;
        }

        public override void close()
        { }
    }
}
