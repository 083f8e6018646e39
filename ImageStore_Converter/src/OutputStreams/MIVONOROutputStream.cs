using System;

using System.Linq;

using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

using System.Drawing;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
	//
    // <summary>
    // This sub-class extends FrameOutputStream to provide an interface for writing
    // MIVONOR files to local disk.  MIVONOR support is mainly used for testing,
    // but can be useful for inserting any uncompressed frames.
    // KIFs are great for small frame sets, but are bulky compared
    // to their compressed EIF counterparts.
    // </summary>
    // 
    public class MIVONOROutputStream : FrameOutputStream
    {
        /// <summary>
        /// Handle returned by openMIVONOR. It is used by every LibMIVONORWrapper call here and released in
        /// close().
        /// </summary>
        private int handle;     // The handle that represents one instance of libEIF
        
        private Bitmap drawingSurface;  // The Drawing Surface that will holde the converted image from the original input file
        private Graphics surfaceGraphics;   // Graphics surface that will be used for upsampling

        // <summary>
        // Constructor for writing KIFs
        // </summary>
        // <param name="sourceFilePath">The path to a MIVONOR file.</param>
        // <param name="metadata">The metadata belonging to the frames that will be inserted
        //                        into the MIVONOR file.</param>
        // <exception cref="IOException"/>
        // <exception cref="LibraryIOException"/>
        // 
        public MIVONOROutputStream(String sourceFilePath, Metadata metadata)
			: base(sourceFilePath, metadata)
		{
			// The file opens before the drawing surface is created.
			handle = LibMIVONORWrapper.openMIVONOR(sourceFilePath, 'w');

            // Create the Drawing Surface used for the upsampling functionality.
            this.drawingSurface = createDrawingSurface(metadata);
            this.surfaceGraphics = Graphics.FromImage(drawingSurface);
		}

        // <summary>
        // See FrameOutputStrea.write(Image, Image).
        // </summary>
        public override void write(Image frame, Image keyframe, bool creatAlphaforKey = true)
		{
			// The clear colour fills the surface outside the centred frame. With a key, its alpha
			// is set to 0.
			Color  clearColor = metadata.ClearColor;
			if (metadata.HasKey == true)
			{
				// No clear color for key frames
				clearColor = Color.FromArgb(0, clearColor);
				LibMIVONORWrapper.enableKeyFrames(handle, true);
			}
			// The surface is cleared on every write so that nothing from the previous frame
			// remains.
			surfaceGraphics.Clear(clearColor);

            // The frame is centred at its own size, with no resize or flip.
            Point offset = calculateOffset(drawingSurface, frame);

			int drawingWidth = frame.Width;
			int drawingHeight = frame.Height;
            // 32bpp ARGB keeps alpha inside the single frame buffer, so no separate key buffer is
            // written.
            PixelFormat pixelFormat = System.Drawing.Imaging.PixelFormat.Format32bppArgb;

            surfaceGraphics.DrawImage(frame, offset.X, offset.Y, drawingWidth, drawingHeight);

            System.Drawing.Imaging.BitmapData bmpData = drawingSurface.LockBits(new Rectangle(0, 0,
            drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, pixelFormat);

            // Provide some metadata.  Not required, but nice.
            LibMIVONORWrapper.setDescription(handle, metadata.Description);
            LibMIVONORWrapper.setHeight(handle, drawingSurface.Height);
            LibMIVONORWrapper.setWidth(handle, drawingSurface.Width);

            // No line rate is passed. This stream does not dispose frame or keyframe, so the
            // caller keeps ownership.
            LibMIVONORWrapper.writeFrame(handle, bmpData.Scan0);

            drawingSurface.UnlockBits(bmpData);
        }

        // <summary>
        // See FrameOutputStrea.close().
        // </summary>
        public override void close()
		{
			// The library handle is closed before the bitmap and its Graphics are released.
			LibMIVONORWrapper.closeMIVONOR(handle);
			drawingSurface.Dispose();
			surfaceGraphics.Dispose();
		}

		// <summary>
        // Creates the drawing surface that will be used to scale the original image properly to the
        // Line Rate. This ensures we do not compress the image and that we don't distort it for display purposes.
        // </summary>
		// <param name="metadata">Metadata containing the line rate.</param>
		// <returns>Bitmap.</returns>
        private Bitmap createDrawingSurface(Metadata metadata)
        {
            int width  = FrameDefinitions.Width(metadata.LineRate);
            int height = FrameDefinitions.Height(metadata.LineRate);

            Bitmap drawingSurface = new Bitmap(width, height);
            return drawingSurface;
        }

		// <summary>
        // This calculates the offset that is used to center the frame inside the drawingSurface
        // </summary>
		// <param name="containerImage">This is the Image that the containedImage will be contained by.</param>
		// <param name="containedImage">This is the image that will be contained by the containerImage.</param>
		// <return>A FramePoint containing the X and Y offset.</param>
        private Point calculateOffset(Image containerImage, Image containedImage)
        {
            // Example: a 720 surface and a 401 frame give (720-401)/2 = 159.
            int xPoint = (containerImage.Width - containedImage.Width) / 2;
            int yPoint = (containerImage.Height - containedImage.Height) / 2;
            return new Point(xPoint, yPoint);
        }
    }
}
