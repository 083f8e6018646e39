using System;
using System.Drawing;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using System.Drawing.Imaging;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    /// <summary>
    /// Output stream for MIVONOR images.
    /// </summary>
    public class MIVONOROutputStream : FrameOutputStream
    {

        private int handle;
        private Bitmap drawingSurface;
        private Graphics surfaceGraphics;

        /// <summary>
        /// Opens a new MIVONOR output stream for the given file path using the given image metadata.
        /// </summary>
        /// <param name="sourceFilePath">destination file path.</param>
        /// <param name="metadata">image metadata.</param>
        public MIVONOROutputStream(String sourceFilePath, Metadata metadata)
            : base(sourceFilePath, metadata)
        {
            // The file is opened in write mode. The handle is used by every later LibMIVONORWrapper
            // call until close().
            this.handle = LibMIVONORWrapper.openMIVONOR(sourceFilePath, 'w');
            this.drawingSurface = createDrawingSurface(metadata);
            this.surfaceGraphics = Graphics.FromImage(drawingSurface);
        }

        /// <summary>
        /// Writes the given frame to the stream.
        /// </summary>
        /// <param name="frame">frame to write.</param>



        public override void write(Image frame, Image keyframe, bool creatAlphaforKey = true)
        {
            Color fillColor = metadata.ClearColor;
            if (metadata.HasKey)
            {
                // With a key, the background is fully transparent, so the area outside the frame
                // carries alpha 0.
                fillColor = Color.FromArgb(0, fillColor);
                // Key frames are enabled again on every write.
                LibMIVONORWrapper.enableKeyFrames(handle, true);
            };
            surfaceGraphics.Clear(fillColor);

            // The frame is drawn centred at its native size, so larger frames are cropped evenly.
            Point offset = calculateOffset(drawingSurface, frame);
            int width = frame.Width;
            int height = frame.Height;


            // Locked as 32bpp ARGB, so writeFrame receives 4 bytes per pixel including alpha.
            // Unlike EIF, there is no vertical flip and no separate key frame.
            PixelFormat pixelFormat = PixelFormat.Format32bppArgb;

            // keyframe and creatAlphaforKey are not read here, so any alpha comes from frame
            // itself.
            surfaceGraphics.DrawImage(frame, offset.X, offset.Y, width, height);


            BitmapData data = drawingSurface.LockBits(new Rectangle(0, 0, drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, pixelFormat);
            // Header fields are set again before each frame.
            LibMIVONORWrapper.setDescription(handle, metadata.Description);
            LibMIVONORWrapper.setHeight(handle, drawingSurface.Height);
            LibMIVONORWrapper.setWidth(handle, drawingSurface.Width);
            LibMIVONORWrapper.writeFrame(handle, data.Scan0);
            // Unlike the EIF and bitmap streams, frame and keyframe are not disposed here, and the
            // caller keeps ownership.
            drawingSurface.UnlockBits(data);

        }

        /// <summary>
        /// Closes the stream.
        /// </summary>
        public override void close()
        {
            LibMIVONORWrapper.closeMIVONOR(handle);
            drawingSurface.Dispose();
            surfaceGraphics.Dispose();
        }

        /// <summary>
        /// Creates a new drawing surface using the supplied metadata.
        /// </summary>
        /// <param name="metadata">Image metadata.</param>
        /// <returns>drawing surface.</returns>
        private Bitmap createDrawingSurface(Metadata metadata)
        {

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
            // For a 720-wide surface and a 700-wide frame, dx = 10.
            int dx = (containerImage.Width - containedImage.Width) / 2;
            int dy = (containerImage.Height - containedImage.Height) / 2;
            return new Point(dx, dy);
        }
    }
}
