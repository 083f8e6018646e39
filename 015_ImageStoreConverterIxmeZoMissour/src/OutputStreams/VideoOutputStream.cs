/*
 * Writes frames to a video file through LibVideoWrapper, which is opened at the frame rate from
 * the metadata. Each write merges an optional key image into the video image, flips it vertically
 * and locks it as 32bpp ARGB. It then passes the pixels along with the size, total frame count and
 * line rate, and disposes every image involved.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    class VideoOutputStream : FrameOutputStream
    {
        private int handle;

        public VideoOutputStream(String sourceFilePath, Metadata metadata)
            : base(sourceFilePath, metadata)
        {
            handle = LibVideoWrapper.openVideoFile(sourceFilePath, metadata.FrameRate);
        }

        public override void close()
        {
            LibVideoWrapper.closeVideoFile(handle);
        }

        public override void write(Image video, Image key, bool creatAlphaforKey = true)
        {
            Bitmap constructed = null;
            if (key != null)
            {
                constructed = CombinedKeyFrame((Bitmap)video, (Bitmap)key);
            }
            else
            {
                constructed = (Bitmap)video;
            }
            // Rotate180FlipX is the same as a vertical flip, so the rows reach the library in
            // reverse order. The flip changes the image in place.
            constructed.RotateFlip(RotateFlipType.Rotate180FlipX);
            int width = video.Width;
            int height = video.Height;
            // The rectangle uses the video image's size, so the combined bitmap must have the same
            // dimensions.
            BitmapData data = constructed.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            LibVideoWrapper.setHeight(handle, height);
            LibVideoWrapper.setWidth(handle, width);
            LibVideoWrapper.setTotalFrames(handle, metadata.TotalFrames);
            LibVideoWrapper.writeFrame(handle, data.Scan0, (int)metadata.LineRate);
            constructed.UnlockBits(data);

            if (constructed != null) { constructed.Dispose(); constructed = null; }
            // write takes ownership of both inputs and disposes them, so callers must not use
            // video or key afterwards.
            if (video != null) { video.Dispose(); video = null; }
            if (key != null) { key.Dispose(); key = null; }
        }
    }
}
