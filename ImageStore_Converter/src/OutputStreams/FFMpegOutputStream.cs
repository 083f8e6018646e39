/*
 * Writes frames to a file through the FFMpeg library, opened in mode 'w' with the metadata frame
 * rate set right after. write follows the same steps as VideoOutputStream but without the vertical
 * flip. It merges an optional key, locks the result as 32bpp ARGB, and sends the size, frame
 * total, pixels and line rate.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    class FFMpegOutputStream : FrameOutputStream
    {
        private int handle;

        public FFMpegOutputStream(String sourceFilePath, Metadata metadata)
            : base(sourceFilePath, metadata)
        {
            handle = LibFFMpegWrapper.openFFMpeg(sourceFilePath, 'w');
            LibFFMpegWrapper.setFrameRate(handle, metadata.FrameRate);
        }

        public override void close()
        {
            LibFFMpegWrapper.closeFFMpeg(handle);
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
            int width = video.Width;
            int height = video.Height;
            // If the bitmap is not already ARGB, GDI+ converts it into the locked buffer. Because
            // the lock is ReadWrite, the pixels are written back on UnlockBits.
            BitmapData data = constructed.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

            LibFFMpegWrapper.setHeight(handle, height);
            LibFFMpegWrapper.setWidth(handle, width);
            LibFFMpegWrapper.setTotalFrames(handle, metadata.TotalFrames);
            // The LineRate enum value is passed as its integer.
            LibFFMpegWrapper.writeFrame(handle, data.Scan0, (int)metadata.LineRate);
            constructed.UnlockBits(data);

            if (constructed != null) { constructed.Dispose(); constructed = null; }
            // Both inputs are disposed here, so the caller gives up video and key on each call.
            if (video != null) { video.Dispose(); video = null; }
            if (key != null) { key.Dispose(); key = null; }
        }
    }
}
