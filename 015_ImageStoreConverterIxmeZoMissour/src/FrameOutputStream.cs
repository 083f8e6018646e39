/*
 * Base for frame writers. Subclasses keep the destination path and metadata given to the
 * constructor, write one colour frame per call with an optional key image, and are closed when
 * done. CombinedKeyFrame is a shared helper that puts a key image into a colour image's alpha
 * channel.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    /// <summary>
    /// The base class for Image output streams.
    /// </summary>
    public abstract class FrameOutputStream
    {
        protected String destinationFilePath;
        protected Metadata metadata;

        public FrameOutputStream(String destinationFilePath, Metadata metadata)
        {
            this.destinationFilePath = destinationFilePath;
            this.metadata = metadata;
        }

        /// <summary>
        /// Writes the supplied frame to the output stream.
        /// </summary>
        /// <param name="frame">The frame to write.</param>
        public abstract void write(Image frame, Image keyframe, bool creatAlphaforKey = true);

        /// <summary>
        /// Returns a new ARGB bitmap the size of maskImage, and disposes neither input. alphaImage
        /// is read at the same byte offsets, so pixels line up only when both images have the same
        /// size.
        /// </summary>
        public Bitmap CombinedKeyFrame(Bitmap maskImage, Bitmap alphaImage)
        {

            // Combine maskImage and alphaImage

            Bitmap bmp = new Bitmap(maskImage.Width, maskImage.Height, PixelFormat.Format32bppArgb);
            Rectangle rect = new Rectangle(0, 0, maskImage.Width, maskImage.Height);

            Graphics g0 = Graphics.FromImage(bmp);
            g0.DrawImage(maskImage, new Point(0, 0));
            g0.Dispose();


            BitmapData data2 = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, bmp.PixelFormat);
            byte[] imageBytes = new byte[data2.Stride * data2.Height];
            Marshal.Copy(data2.Scan0, imageBytes, 0, imageBytes.Length);



            BitmapData data = alphaImage.LockBits(new Rectangle(0, 0, alphaImage.Width, alphaImage.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] alphaBytes = new byte[data.Stride * data.Height];
            Marshal.Copy(data.Scan0, alphaBytes, 0, alphaBytes.Length);
            alphaImage.UnlockBits(data);

            // 32bpp ARGB pixels lie in memory as blue, green, red, alpha, so the key's blue byte
            // becomes the result's alpha: a grey key pixel (200,200,200) gives alpha 200.
            for (int i = 0; i + 2 < imageBytes.Length; i += 4)
            {
                imageBytes[i + 3] = alphaBytes[i];

            }

            // The edited bytes must be copied back before UnlockBits for bmp to hold them.
            Marshal.Copy(imageBytes, 0, data2.Scan0, imageBytes.Length);

            bmp.UnlockBits(data2);

            return bmp;
        }

        /// <summary>
        /// Closes the output stream.
        /// </summary>
        public abstract void close();
    }
}
