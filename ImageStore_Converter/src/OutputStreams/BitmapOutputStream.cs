/*
 * Writes frames as single still images through GDI+. The constructor creates a canvas, sized from
 * the metadata's line rate, together with its Graphics. Each write clears the canvas, centres the
 * frame on it (merged with its key image when one is given) and saves the canvas to the same
 * destination path, so a later write replaces the earlier file. close releases the canvas and its
 * Graphics, after which write can no longer run.
 */
namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;

    public class BitmapOutputStream : FrameOutputStream
    {
        private Image drawingSurface;
        private Graphics surfaceGraphics;

        public BitmapOutputStream(String destinationFilePath, Metadata metadata)
            : base(destinationFilePath, metadata)
        {
            this.drawingSurface = createDrawingSurface(metadata);
            this.surfaceGraphics = Graphics.FromImage(this.drawingSurface);
        }

        public override void write(Image frame, Image keyframe, bool creatAlphaforKey = true)
        {
            Image saveImage = null;
            if (keyframe != null)
            {
                saveImage = CombinedKeyFrame((Bitmap)frame, (Bitmap)keyframe);
            }
            else
                saveImage = frame;
            Color clearColor = metadata.ClearColor;
            // With a key, the background keeps the clear colour's RGB but gets alpha 0, so areas
            // outside the frame come out transparent.
            if (metadata.HasKey)
            {
                clearColor = Color.FromArgb(0, clearColor);
            }
            this.surfaceGraphics.Clear(clearColor);

            Point offsetPoint = this.calculateOffset(this.drawingSurface, saveImage);
            int drawingWidth = saveImage.Width;
            int drawingHeight = saveImage.Height;

            // Passing the image's own width and height keeps one pixel per pixel; the overload
            // without a size scales by the image's DPI.
            this.surfaceGraphics.DrawImage(saveImage, offsetPoint.X, offsetPoint.Y, drawingWidth, drawingHeight);
            this.drawingSurface.Save(this.destinationFilePath);

            // write takes ownership: frame, keyframe and the merged image are all disposed, so
            // callers must not reuse what they pass in.
            if (frame != null)
            {
                frame.Dispose();
                frame = null;
            }

            if (keyframe != null)
            {
                keyframe.Dispose();
                keyframe = null;
            }

            if (saveImage != null)
            {
                saveImage.Dispose();
                saveImage = null;
            }
        }

        public override void close()
        {
            this.drawingSurface.Dispose();
            this.surfaceGraphics.Dispose();
        }

        private Image createDrawingSurface(Metadata metadata)
        {
            int width = ImageStore_Converter.IxmeZo.Missouri.Definition.FrameDefinitions.Width(metadata.LineRate);
            int height = ImageStore_Converter.IxmeZo.Missouri.Definition.FrameDefinitions.Height(metadata.LineRate);
            // Bitmap(width, height) creates a 32bpp ARGB canvas, which lets the transparent clear
            // colour survive wherever the saved format stores alpha.
            Image drawingSurface = new Bitmap(width, height);

            return drawingSurface;
        }

        /// <summary>
        /// Integer division centres the image and rounds odd differences toward zero: a 1920
        /// container and a 1279 image give 320. A larger image gets negative offsets and is cropped
        /// on both sides.
        /// </summary>
        private Point calculateOffset(Image containerImage, Image containedImage)
        {
            int offsetX = (containerImage.Width - containedImage.Width) / 2;
            int offsetY = (containerImage.Height - containedImage.Height) / 2;

            return new Point(offsetX, offsetY);
        }
    }
}
