using System;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    /// <summary>
    /// Output stream for Bitmap images.
    /// </summary>
    public class BitmapOutputStream : FrameOutputStream
    {
        private Image drawingSurface;
        private Graphics surfaceGraphics;

        /// <summary>
        /// Opens a new Bitmap output stream for the given file path using the given image metadata.
        /// </summary>
        /// <param name="destinationFilePath">destination file path.</param>
        /// <param name="metadata">image metadata.</param>
        public BitmapOutputStream(String destinationFilePath, Metadata metadata)
            : base(destinationFilePath, metadata)
        {
            drawingSurface = createDrawingSurface(metadata);
            surfaceGraphics = Graphics.FromImage(drawingSurface);


        }

        /// <summary>
        /// Writes the given frame to the stream.
        /// </summary>
        /// <param name="frame">frame to write.</param>



        public override void write(Image frame, Image keyframe, bool creatAlphaforKey = true)
        {
            // When a key is given, the frame is combined with it, so the blue channel of the key
            // becomes alpha in the saved image.
            Image a = null;

            if (keyframe != null)
            { a = this.CombinedKeyFrame((Bitmap)frame, (Bitmap)keyframe); }
            else
            { a = frame; }

            Color fillColor = metadata.ClearColor;
            if (metadata.HasKey)
            {
                // With a key, the background is fully transparent, so areas outside the frame have
                // alpha 0.
                fillColor = Color.FromArgb(0, fillColor);

            };
            surfaceGraphics.Clear(fillColor);

            Point offset = calculateOffset(drawingSurface, a);
            int width = a.Width;
            int height = a.Height;


            surfaceGraphics.DrawImage(a, offset.X, offset.Y, width, height);


            // Every write saves the whole surface to the same path, so a later write replaces the
            // earlier file.
            drawingSurface.Save(destinationFilePath);


            // frame and keyframe are disposed here. a may be frame itself, in which case the same
            // object is disposed twice.
            if (frame != null)
            { frame.Dispose(); frame = null; }
            if (keyframe != null)
            { keyframe.Dispose(); keyframe = null; }
            if (a != null)
            { a.Dispose(); a = null; }
        }

        /// <summary>
        /// Closes the stream.
        /// </summary>
        public override void close()
        {
            drawingSurface.Dispose();
            surfaceGraphics.Dispose();
        }

        /// <summary>
        /// Creates a new drawing surface using the supplied metadata.
        /// </summary>
        /// <param name="metadata">Image metadata.</param>
        /// <returns>drawing surface.</returns>
        private Image createDrawingSurface(Metadata metadata)
        {

            int width = FrameDefinitions.Width(metadata.LineRate);
            int height = FrameDefinitions.Height(metadata.LineRate);

            Image image = new Bitmap(width, height);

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
            // The offset is negative when the frame is larger than the surface, which crops it
            // evenly: (720 - 1920) / 2 = -600.
            int dx = (containerImage.Width - containedImage.Width) / 2;
            int dy = (containerImage.Height - containedImage.Height) / 2;
            return new Point(dx, dy);
        }
    }
}
