/*
 * Defines the base that every frame reader derives from. A subclass keeps the source path given to
 * the constructor, reports frame size, frame count and frames remaining, supports seek, and
 * returns frames from read until close. Readers that do not override the frame-rate members report
 * a rate of 1, as 1/1, return null from readKeyFrame and say they are not segmented.
 */
namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Drawing.Imaging;

    public abstract class FrameInputStream
    {
        protected string sourceFilePath;
        public abstract string Description { get; }
        public abstract int Width { get; }
        public abstract int Height { get; }
        public abstract int Length { get; }
        public abstract int Remaining { get; }
        public abstract void seek(int position);
        public abstract bool IsProgressive { get; }
        public abstract bool HasKeySignal { get; }
        public abstract bool HasAudio { get; }
        public abstract Image read();
        public abstract void close();

        public FrameInputStream(String sourceFilePath)
        {
            this.sourceFilePath = sourceFilePath;
        }

        public virtual int FrameRate
        {
            get { return 1; }
        }

        public virtual float FrameRateReal
        {
            get { return 1f; }
        }

        public virtual int FrameRateTruncated
        {
            get { return 1; }
        }

        public virtual int FrameRateNumerator
        {
            get { return 1; }
        }

        public virtual int FrameRateDenominator
        {
            get { return 1; }
        }

        /// <summary>
        /// Returns null unless a subclass overrides it, so callers must treat a null key frame as
        /// no key.
        /// </summary>
        public virtual Image readKeyFrame()
        {
            return null;
        }

        public virtual bool IsSegmentedFrame
        {
            get { return false; }
        }
    }
}
