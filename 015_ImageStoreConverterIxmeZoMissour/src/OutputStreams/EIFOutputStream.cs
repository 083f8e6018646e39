/*
 * Writes frames to an EIF file through a native handle that the constructor opens for writing and
 * close releases. Each frame is centred on a canvas the size of the drawing surface, restacked by
 * ResizeByHeight for some line rates, flipped vertically and drawn onto the surface. The library
 * then receives the surface as 24-bit pixels with the description, size and total frame count.
 * When the metadata has a key, CreateAlphaChannel turns either the key image or the frame's own
 * alpha into a grayscale matte written as a key frame. The write methods dispose the images passed
 * to them.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    /// <summary>
    /// Output stream for EIF images.
    /// </summary>
    public class EIFOutputStream : FrameOutputStream
    {
        /// <summary>
        /// Native EIF handle returned by openEIF and passed to every library call until close.
        /// </summary>
        private int handle;
        /// <summary>
        /// Canvas sized once for the line rate. It also fixes the size of every intermediate canvas
        /// and of the regions locked in CreateAlphaChannel.
        /// </summary>
        private Bitmap drawingSurface;
        private Graphics surfaceGraphics;

        /// <summary>
        /// Opens a new EIF output stream for the given file path using the given image metadata.
        /// </summary>
        /// <param name="sourceFilePath">destination file path.</param>
        /// <param name="metadata">image metadata.</param>
        public EIFOutputStream(String sourceFilePath, Metadata metadata)
            : base(sourceFilePath, metadata)
        {
            handle = LibEIFWrapper.openEIF(sourceFilePath, 'w');

            drawingSurface = createDrawingSurface(metadata);
            surfaceGraphics = Graphics.FromImage(drawingSurface);

        }

        /// <summary>
        /// Closes the stream.
        /// </summary>
        public override void close()
        {
            // The native file is closed first, then the surface and its Graphics are disposed, so
            // no write may follow.
            LibEIFWrapper.closeEIF(handle);
            drawingSurface.Dispose();
            surfaceGraphics.Dispose();
        }


        /// <summary>
        /// Writes the given frame to the stream.
        /// </summary>
        /// <param name="frame">frame to write.</param>
        ///
        public override void write(Image video, Image key, bool creatAlphaforKey = true)
        {

            //convert video(Bitmap) to Bitmap

            Image tmpImage = CreateImageAndClearAlpha(video, PixelFormat.Format32bppPArgb);

            // The source height, not the canvas height, chooses the restacking: under HD_NTSC a
            // 488-row video selects 244-row copies even though tmpImage already has the surface
            // size.
            Image originalFileImage = ResizeByHeight(tmpImage, video.Height);



            Color fillColor = metadata.ClearColor;

            // With a key, the surface is cleared to a fully transparent fill and key frames are
            // enabled on the handle before each frame.
            if (metadata.HasKey)
            {
                fillColor = Color.FromArgb(0, fillColor);
                LibEIFWrapper.enableKeyFrames(handle, true);
            }

            surfaceGraphics.Clear(fillColor);

            int width = originalFileImage.Width;
            int height = originalFileImage.Height;

            // The 32-bit surface is locked as 24-bit RGB, so the library receives a converted
            // buffer without alpha.
            PixelFormat pixelFormat = PixelFormat.Format24bppRgb;


            // The flip comes before drawing, so the written rows are in reverse order.
            // CreateAlphaChannel does not flip, so mattes built from this image match that order.
            originalFileImage.RotateFlip(RotateFlipType.Rotate180FlipX);



            surfaceGraphics.DrawImage(originalFileImage, 0, 0, width, height);





            BitmapData data = drawingSurface.LockBits(new Rectangle(0, 0, drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, pixelFormat);
            LibEIFWrapper.setDescription(handle, metadata.Description);
            LibEIFWrapper.setHeight(handle, drawingSurface.Height);
            LibEIFWrapper.setWidth(handle, drawingSurface.Width);
            LibEIFWrapper.setTotalFrames(handle, metadata.TotalFrames);
            LibEIFWrapper.writeFrame(handle, data.Scan0, (int)metadata.LineRate);
            drawingSurface.UnlockBits(data);

            // Under a key there are three cases. Without a key image, the matte comes from the
            // frame's own alpha. With creatAlphaforKey false, the key is written as a plain colour
            // frame. Otherwise the key gets the same restacking and flip as the frame and becomes
            // a matte.
            if (metadata.HasKey && key == null)

            {
                CreateAlphaChannel(originalFileImage);
            }
            else if (metadata.HasKey && key != null)
            {
                if (!creatAlphaforKey)
                {
                    write(key);
                }
                else
                {
                    Image tmpA = ResizeByHeight(key, key.Height);
                    tmpA.RotateFlip(RotateFlipType.Rotate180FlipX);
                    CreateAlphaChannel(tmpA);
                    // ResizeByHeight returns key itself for other line rates, so tmpA is disposed
                    // only when it is a separate bitmap; key is disposed below.
                    if (tmpA != key)
                    { tmpA.Dispose(); tmpA = null; }
                }

            }
            if (video != null)
            { video.Dispose(); video = null; }
            if (key != null)
            { key.Dispose(); key = null; }
            if (tmpImage != null)
            { tmpImage.Dispose(); tmpImage = null; }
            if (originalFileImage != null)
            { originalFileImage.Dispose(); originalFileImage = null; }

        }


        /// <summary>
        /// Writes one colour frame by the same steps as the three-argument write, with no key
        /// frame, and disposes video.
        /// </summary>
        public void write(Image video)
        {
            //convert video(Bitmap) to Bitmap

            Image tmpImage = CreateImageAndClearAlpha(video, PixelFormat.Format32bppPArgb);

            Image originalFileImage = ResizeByHeight(tmpImage, video.Height);



            Color fillColor = metadata.ClearColor;

            if (metadata.HasKey)
            {
                fillColor = Color.FromArgb(0, fillColor);
                LibEIFWrapper.enableKeyFrames(handle, true);
            }

            surfaceGraphics.Clear(fillColor);

            int width = originalFileImage.Width;
            int height = originalFileImage.Height;

            PixelFormat pixelFormat = PixelFormat.Format24bppRgb;


            originalFileImage.RotateFlip(RotateFlipType.Rotate180FlipX);



            surfaceGraphics.DrawImage(originalFileImage, 0, 0, width, height);


            BitmapData data = drawingSurface.LockBits(new Rectangle(0, 0, drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, pixelFormat);
            LibEIFWrapper.setDescription(handle, metadata.Description);
            LibEIFWrapper.setHeight(handle, drawingSurface.Height);
            LibEIFWrapper.setWidth(handle, drawingSurface.Width);
            LibEIFWrapper.setTotalFrames(handle, metadata.TotalFrames);
            LibEIFWrapper.writeFrame(handle, data.Scan0, (int)metadata.LineRate);
            drawingSurface.UnlockBits(data);


            if (video != null)
            { video.Dispose(); video = null; }
            if (tmpImage != null)
            { tmpImage.Dispose(); tmpImage = null; }
            if (originalFileImage != null)
            { originalFileImage.Dispose(); originalFileImage = null; }
        }

        /// <summary>
        /// Prepares video as write does but sends only a key frame built from its alpha; the
        /// surface is cleared and not drawn on.
        /// </summary>
        public void creatAndWriteAlphaOnly(Image video)
        {
            //convert video(Bitmap) to Bitmap

            Image tmpImage = CreateImageAndClearAlpha(video, PixelFormat.Format32bppPArgb);

            Image originalFileImage = ResizeByHeight(tmpImage, video.Height);



            Color fillColor = metadata.ClearColor;

            if (metadata.HasKey)
            {
                fillColor = Color.FromArgb(0, fillColor);
                LibEIFWrapper.enableKeyFrames(handle, true);
            }

            surfaceGraphics.Clear(fillColor);


            originalFileImage.RotateFlip(RotateFlipType.Rotate180FlipX);


            CreateAlphaChannel(originalFileImage);

            if (video != null)
            { video.Dispose(); video = null; }
            if (tmpImage != null)
            { tmpImage.Dispose(); tmpImage = null; }
            if (originalFileImage != null)
            { originalFileImage.Dispose(); originalFileImage = null; }
        }






        /// <summary>
        /// Convert an RGB image to and EIF keyframe
        /// </summary>
        public void CreateAlphaChannel(Image frame)
        {
            // Both canvases hold the frame centred at the surface size: the 24-bit one becomes the
            // matte, and the premultiplied ARGB one supplies the alpha.
            Bitmap imageBMP = CreateImageAndClearAlpha(frame, PixelFormat.Format24bppRgb);
            Bitmap imageData = CreateImageAndClearAlpha(frame, PixelFormat.Format32bppPArgb);

            BitmapData data = imageBMP.LockBits(new Rectangle(0, 0, drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, imageBMP.PixelFormat);
            BitmapData dataA = imageData.LockBits(new Rectangle(0, 0, drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, imageData.PixelFormat);

            byte[] imageRGBData = new byte[data.Stride * data.Height];
            byte[] imageARGBData = new byte[dataA.Stride * dataA.Height];

            Marshal.Copy(data.Scan0, imageRGBData, 0, imageRGBData.Length);
            Marshal.Copy(dataA.Scan0, imageARGBData, 0, imageARGBData.Length);

            int x = 0;
            // i walks 3-byte RGB pixels while x walks 4-byte ARGB pixels (blue, green, red, alpha
            // in memory). They pair up when the 24-bit rows need no padding, e.g. width 720 gives
            // 2160 bytes per row. Each alpha value goes to all three channels: 128 gives grey
            // (128,128,128), opaque gives white and transparent gives black.
            for (int i = 0; i + 2 < imageRGBData.Length; i += 3)
            {
                byte tmpA = GetAlphaValues(x, imageARGBData);
                imageRGBData[i] = tmpA;
                imageRGBData[i + 1] = tmpA;
                imageRGBData[i + 2] = tmpA;
                x += 4;
            }

            Marshal.Copy(imageRGBData, 0, data.Scan0, imageRGBData.Length);

            // The key frame is taken from the locked buffer, so this call must come before
            // UnlockBits.
            LibEIFWrapper.writeKeyFrame(handle, data.Scan0);

            imageBMP.UnlockBits(data);
            imageData.UnlockBits(dataA);

            if (imageBMP != null)
            { imageBMP.Dispose(); imageBMP = null; }
            if (imageData != null)
            { imageData.Dispose(); imageData = null; }

        }

        /// <summary>
        /// Returns the alpha byte of the ARGB pixel at offset y, or 0 once the offset runs past the
        /// buffer.
        /// </summary>
        private byte GetAlphaValues(int y, byte[] imageARGBData)
        {
            if (y + 2 < imageARGBData.Length)
            {
                return imageARGBData[y + 3];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Returns a new bitmap in the given format at the surface's size, with tmpImage drawn
        /// centred on it. tmpImage is not changed, and the caller owns the result.
        /// </summary>
        private Bitmap CreateImageAndClearAlpha(Image tmpImage, PixelFormat pixel)
        {

            Bitmap clearImage = new Bitmap(drawingSurface.Width, drawingSurface.Height, pixel);
            Graphics surfaceGraphics = Graphics.FromImage(clearImage);
            Point offset = calculateOffset(drawingSurface, tmpImage);
            surfaceGraphics.DrawImage(tmpImage, offset.X, offset.Y, tmpImage.Width, tmpImage.Height);
            surfaceGraphics.Dispose();

            return clearImage;
        }


        /// <summary>
        /// For HD_NTSC and SD_625I, returns a new bitmap of Img's size that holds two copies of
        /// Img, each scaled to a fixed height and stacked. Any other line rate gets Img itself
        /// back.
        /// </summary>
        public Image ResizeByHeight(Image Img, int oriHeight)
        {
            if (metadata.LineRate == VideoLineRate.HD_NTSC)
            {
                //720 -> 720

                float oVaule = (oriHeight == 488) ? 244.0f : 243.5f;

                Bitmap bmp = new Bitmap(Img.Width, Img.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // HD_NTSC copies are 244 rows tall for a 488-row source and 243.5 otherwise. The
                // second copy always starts at 243.5, so 244-row copies overlap by half a row.
                g.DrawImage(Img, 0.0f, 0.0f, (float)bmp.Width, oVaule);
                g.DrawImage(Img, 0.0f, 243.5f, (float)bmp.Width, oVaule);
                // Only with 243.5-row copies is a one-pixel black line drawn across row 488.
                if (oVaule == 243.5)
                {
                    Pen blackPen = new Pen(Brushes.Black);
                    blackPen.Width = 1.0f;

                    g.DrawLine(blackPen, 0, 488, Img.Width, 488);
                    blackPen.Dispose();

                }


                g.Dispose();
                return bmp;
            }
            else
            {
                if (metadata.LineRate == VideoLineRate.SD_625I)
                {
                    //720 -> 720
                    Bitmap bmp = new Bitmap(Img.Width, Img.Height);
                    Graphics g = Graphics.FromImage(bmp);
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                    // SD_625I copies are 288 rows tall, and the second starts at 287.5.
                    g.DrawImage(Img, 0, 0, bmp.Width, (int)288);
                    g.DrawImage(Img, 0.0f, 287.5f, (float)bmp.Width, 288.0f);
                    g.Dispose();
                    return bmp;
                }
                else
                {
                    return Img;
                }
            }
        }


        /// <summary>
        /// Creates a new drawing surface using the supplied metadata.
        /// </summary>
        /// <param name="metadata">Image metadata.</param>
        /// <returns>drawing surface.</returns>
        private Bitmap createDrawingSurface(Metadata metadata)
        {

            // The size comes from FrameDefinitions for the line rate and stays fixed while the
            // stream is open.
            int width = FrameDefinitions.Width(metadata.LineRate);
            int height = FrameDefinitions.Height(metadata.LineRate);

            Bitmap image = new Bitmap(width, height);
            return image;
        }

        /// <summary>
        /// Calculate an origin offset to ensure that the contained image is 
        /// centered inside the container.
        /// </summary>
        /// <param name="containerImage">container image.</param>
        /// <param name="containedImage">contained image.</param>
        private Point calculateOffset(Image containerImage, Image containedImage)
        {
            // Each size is halved before subtracting, with integer division: container 720 and
            // image 641 give 360 - 320 = 40. A larger image gets a negative offset and is cropped.
            int dx = containerImage.Width / 2 - containedImage.Width / 2;
            int dy = containerImage.Height / 2 - containedImage.Height / 2;
            return new Point(dx, dy);
        }
    }
}
