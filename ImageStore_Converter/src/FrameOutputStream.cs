/*
 * Defines the base that every frame writer derives from, and an alpha-merging helper the writers
 * share. The constructor stores the destination path and metadata for subclasses, write takes each
 * frame with an optional key image, and close finishes the output. CombinedKeyFrame lets a writer
 * turn a colour frame and a key image into one ARGB bitmap before saving it.
 */
namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;

    public abstract class FrameOutputStream
    {
        protected String destinationFilePath;
        protected Metadata metadata;
        
        public FrameOutputStream(String destinationFilePath, Metadata metadata)
        {
            this.destinationFilePath = destinationFilePath;
            this.metadata = metadata;
        }

        public abstract void write(Image frame, Image keyframe, bool creatAlphaforKey = true);
        public abstract void close();

        /// <summary>
        /// Returns a new 32bpp ARGB bitmap. Its colour comes from maskImage and its alpha from the
        /// first byte of each alphaImage pixel, which is blue in GDI+'s BGRA memory order.
        /// alphaImage is locked as 32bpp ARGB. The caller owns both inputs and the
        /// result.
        /// </summary>
        public Bitmap CombinedKeyFrame(Bitmap maskImage, Bitmap alphaImage)
        {
            // Drawing maskImage onto a new 32bpp ARGB canvas sets its layout to four bytes per
            // pixel, whatever format maskImage had, which the byte loop below relies on.
            Bitmap combinedKeyFrame = new Bitmap(maskImage.Width, maskImage.Height, PixelFormat.Format32bppArgb);
            Rectangle rec = new Rectangle(0, 0, combinedKeyFrame.Width, combinedKeyFrame.Height);
            Graphics gr = Graphics.FromImage(combinedKeyFrame);
            gr.DrawImage(maskImage, 0, 0);
            gr.Dispose();

            BitmapData combinedPixelData = combinedKeyFrame.LockBits(new Rectangle(0, 0, combinedKeyFrame.Width, combinedKeyFrame.Height),
                                                                     ImageLockMode.ReadWrite,
                                                                     combinedKeyFrame.PixelFormat);
            // For 32bpp rows the stride is width times four with no padding, so this buffer holds
            // exactly the canvas pixels.
            byte[] combinedData = new byte[(combinedPixelData.Stride) * combinedPixelData.Height];
            Marshal.Copy(combinedPixelData.Scan0, combinedData, 0, combinedData.Length);

            // Locking as Format32bppArgb makes GDI+ return four bytes per pixel even when
            // alphaImage is stored in another format, so its offsets follow the same layout as
            // combinedData.
            BitmapData alphaPixelData = alphaImage.LockBits(new Rectangle(0, 0, alphaImage.Width, alphaImage.Height),
                                                           ImageLockMode.ReadOnly,
                                                           PixelFormat.Format32bppArgb);
            byte[] alphaData = new byte[(alphaPixelData.Stride) * alphaPixelData.Height];
            Marshal.Copy(alphaPixelData.Scan0, alphaData, 0, alphaData.Length);
            alphaImage.UnlockBits(alphaPixelData);

            // Both buffers use the same offset, so alphaImage must be at least as large as
            // maskImage, and pixels line up only when the widths match. Example: at i = 8 (the
            // third pixel), a key pixel with blue 200 sets that pixel's alpha to 200, so a white
            // key gives opaque and a black key transparent.
            for (int i = 0; i + 2 < combinedData.Length; i += 4)
            {
                combinedData[i + 3] = alphaData[i];
            }

            Marshal.Copy(combinedData, 0, combinedPixelData.Scan0, combinedData.Length);
            combinedKeyFrame.UnlockBits(combinedPixelData);

            return combinedKeyFrame;
        }
    }
}
