using System;
using System.Drawing;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    /// <summary>
    /// The base class for frame input streams.
    /// </summary>
    public abstract class FrameInputStream
    {
        protected String sourceFilePath;
        protected VideoLineRate lineRate;

        /// <summary>
        /// The path and line rate are stored as given, with no check.
        /// </summary>
        public FrameInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            this.sourceFilePath = sourceFilePath;
            this.lineRate = lineRate;
        }

        /// <summary>
        /// Returns the description of the current frame.
        /// </summary>
        public abstract String Description { get; }

        /// <summary>
        /// Returns the width of the current frame.
        /// </summary>
        public abstract int Width { get; }

        /// <summary>
        /// Returns the height of the current frame.
        /// </summary>
        public abstract int Height { get; }

        

        /// <summary>
        /// Returns the number of frames in the stream.
        /// </summary>
        public abstract int Length { get; }
        /// <summary>
        /// Defaults to 1 for streams that do not override it.
        /// </summary>
        public virtual int FrameRate { get { return 1; } }
        /// <summary>
        /// Returns the number of unread frames remaining in the stream.
        /// </summary>
        public abstract int Remaining { get; }

        /// <summary>
        /// Filter also requires the video line rate. Might want to expose other meta data as needed.
        /// </summary>
        public abstract VideoLineRate LineRate { get; set; }
        /// <summary>
        /// Seek to the supplied position (which is zero based) or seek to the end 
        /// of the stream of > length.
        /// </summary>
        /// <param name="position"></param>
        public abstract void seek(int position);

        /// <summary>
        /// Returns true if the file contains keyframes
        /// </summary>
        public abstract bool HasKeySignal { get; }

        /// <summary>
        /// Returns the next available frame contained in this stream.
        /// </summary>
        public abstract Image read();

        /// <summary>
        /// Returns null unless overridden, which means the stream has no separate key frame.
        /// </summary>
        public virtual Image readKeyFrame()
        {
            return null;
        }
        /// <summary>
        /// Closes the input stream.
        /// </summary>
        public abstract void close();
        /// <summary>
        /// Defaults to false, and IsProgressive has no default, so every subclass must state it.
        /// </summary>
        public virtual bool IsSegmentedFrame
        {
            get
            {
                return false;
            }
        }

        public abstract bool IsProgressive { get; }
    }
}
