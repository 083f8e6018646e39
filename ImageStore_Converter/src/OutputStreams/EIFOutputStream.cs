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
    // EIF files to local disk.
    // </summary>
    // 
    public class EIFOutputStream : FrameOutputStream
    {
        /// <summary>
        /// Handle returned by openEIF. Every LibEIFWrapper call in this class passes it, and
        /// close() releases it.
        /// </summary>
        private int handle;     // The handle that represents one instance of libEIF
        
        private Bitmap drawingSurface;  // The Drawing Surface that will holde the converted image from the original input file
        private Graphics surfaceGraphics;   // Graphics surface that will be used for upsampling

        // <summary>
        // Constructor for writing EIFs
        // </summary>
        // <param name="sourceFilePath">The path to an EIF file.</param>
        // <param name="metadata">The metadata belonging to the frames that will be inserted
        //                        into the EIF file.</param>
        // <exception cref="IOException"/>
        // <exception cref="LibraryIOException"/>
        // 
        public EIFOutputStream(String sourceFilePath, Metadata metadata)
			: base(sourceFilePath, metadata)
		{
			// The library handle opens before the drawing surface exists. If createDrawingSurface
			// throws, the handle stays open.
			handle = LibEIFWrapper.openEIF(sourceFilePath, 'w');

            // Create the Drawing Surface used for the upsampling functionality.
            this.drawingSurface = createDrawingSurface(metadata);
            // This Graphics draws only onto drawingSurface, so it lives as long as the stream and
            // is disposed in close().
            this.surfaceGraphics = Graphics.FromImage(drawingSurface);
		}

        // <summary>
        // See FrameOutputStrea.close().
        // </summary>
        public override void close()
		{
			// The library handle is closed before the bitmap and its Graphics are released.
			LibEIFWrapper.closeEIF(handle);
			drawingSurface.Dispose();
			surfaceGraphics.Dispose();
		}

        // <summary>
        // See FrameOutputStream.write(Image).
        // </summary>
        // <exception cref="LibraryIOException"/>
        public override void write(Image video, Image key, bool creatAlphaforKey = true)
		{
			// The source is centred on a surface-sized premultiplied ARGB bitmap. ResizeByHeight
			// receives the original height, because for 525-line output it chooses 244 or 243.5
			// from that value.
			Image video2 = CreateImageAndClearAlpha(video, PixelFormat.Format32bppPArgb);
			Image tmpVideo = ResizeByHeight(video2, video.Height);
			Color clearColor = metadata.ClearColor;
			// With a key, the clear colour gets alpha 0, so the area outside the frame has no key.
			// Key frames are enabled again on every write.
			if (metadata.HasKey == true)
			{
				// No clear color for key frames
				clearColor = Color.FromArgb(0, clearColor);
				LibEIFWrapper.enableKeyFrames(handle, true);
			}
            if (true == metadata.HasAudio)
            {
                LibEIFWrapper.EnableAudioStreams(handle, true);
            }

            // The surface is cleared before each draw so that pixels from the previous frame
            // cannot remain where the new frame leaves gaps.
            surfaceGraphics.Clear(clearColor);

            int drawingWidth = tmpVideo.Width;
            int drawingHeight = tmpVideo.Height;
            PixelFormat pixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            // Rotate180FlipX is a vertical flip, so rows reach the library bottom row first. The
            // key image gets the same flip so both buffers stay row-aligned.
            tmpVideo.RotateFlip(RotateFlipType.Rotate180FlipX);
            surfaceGraphics.DrawImage(tmpVideo, 0, 0, drawingWidth, drawingHeight);

            // Locking as 24bpp RGB makes GDI+ convert the surface. The buffer holds 3 bytes per
            // pixel in rows of Stride bytes, with no alpha.
            System.Drawing.Imaging.BitmapData bmpData = drawingSurface.LockBits(new Rectangle(0, 0,
            drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, pixelFormat);

            // Provide some metadata.  Not required, but nice.
            LibEIFWrapper.setDescription(handle, metadata.Description);
			// The header takes the surface size, which comes from the line rate, not the size of
			// the source image.
			LibEIFWrapper.setHeight(handle, drawingSurface.Height);
			LibEIFWrapper.setWidth(handle, drawingSurface.Width);
			LibEIFWrapper.setTotalFrames(handle, metadata.TotalFrames);

			// With a key but no key image, the alpha of the video itself becomes the key. With a
			// key image, its colours or its alpha become the key. Without a key, the alpha pointer
			// is zero.
			if( metadata.HasKey == true && key == null)
			{
				CreateAlphaChannel(tmpVideo, bmpData);
			}
			else if(metadata.HasKey == true && key != null)
			{
				Image key2 = CreateImageAndClearAlpha(key, PixelFormat.Format32bppPArgb);
				Image tmpKey = ResizeByHeight(key2, key.Height);

				tmpKey.RotateFlip(RotateFlipType.Rotate180FlipX); //rotate 180 when write out
				// When creatAlphaforKey is false, the key image's RGB is written as the key
				// unchanged. When it is true, the key's alpha channel is spread to grey.
				if (false == creatAlphaforKey)
				{
					writeKey(tmpKey, bmpData);
				}
				else
				{
					CreateAlphaChannel(tmpKey, bmpData);
				}

				if ( tmpKey != null)
				{
					tmpKey.Dispose(); 
					tmpKey = null;
				}
				if ( key2 != null)
				{
					key2.Dispose(); 
					key2 = null;
				}
			}
            else// video only
            {
                IntPtr pAlphaSrc = IntPtr.Zero;
                LibEIFWrapper.writeVideoKeyFrame(handle, bmpData.Scan0, pAlphaSrc, (int)metadata.LineRate);
            }

			// The buffer is unlocked only after the library calls that read from Scan0 have
			// finished.
			drawingSurface.UnlockBits(bmpData);

			// This method disposes the video and key images it is given, so callers must not use
			// them after write.
			if( video != null)
			{
				video.Dispose();
				video = null;
			}
			if( key != null)
			{
				key.Dispose(); 
				key = null;
			}
			if( video2 != null)
			{
				video2.Dispose(); 
				video2 = null;
			}
			if( tmpVideo != null)
			{
				tmpVideo.Dispose(); 
				tmpVideo = null;
			}
		}
		//this is not common function ,and only for converting new subtitle pac to eif
		public void write(Image video)
		{
			// Writes video only through writeFrame. No key buffer is passed even when HasKey
			// enables key frames.
			Image video2 = CreateImageAndClearAlpha(video, PixelFormat.Format32bppPArgb);
			Image tmpVideo = ResizeByHeight(video2, video.Height);
			Color clearColor = metadata.ClearColor;
			if (metadata.HasKey == true)
			{
				// No clear color for key frames
				clearColor = Color.FromArgb(0, clearColor);
				LibEIFWrapper.enableKeyFrames(handle, true);
			}
            if (true == metadata.HasAudio)
            {
                LibEIFWrapper.EnableAudioStreams(handle, true);
            }

            surfaceGraphics.Clear(clearColor);

            int drawingWidth = tmpVideo.Width;
            int drawingHeight = tmpVideo.Height;
            PixelFormat pixelFormat = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
            tmpVideo.RotateFlip(RotateFlipType.Rotate180FlipX);
            surfaceGraphics.DrawImage(tmpVideo, 0, 0, drawingWidth, drawingHeight);
            System.Drawing.Imaging.BitmapData bmpData = drawingSurface.LockBits(new Rectangle(0, 0,
            drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, pixelFormat);

            // Provide some metadata.  Not required, but nice.
            LibEIFWrapper.setDescription(handle, metadata.Description);
			LibEIFWrapper.setHeight(handle, drawingSurface.Height);
			LibEIFWrapper.setWidth(handle, drawingSurface.Width);
			LibEIFWrapper.setTotalFrames(handle, metadata.TotalFrames);
			// Unlike write(Image, Image, bool), this call takes no alpha pointer.
			LibEIFWrapper.writeFrame(handle, bmpData.Scan0, (int)metadata.LineRate);

            drawingSurface.UnlockBits(bmpData);

			if( video != null)
			{
				video.Dispose();
				video = null;
			}
			if( video2 != null)
			{
				video2.Dispose(); 
				video2 = null;
			}
			if( tmpVideo != null)
			{
				tmpVideo.Dispose(); 
				tmpVideo = null;
			}
		}
		//this is not common function ,and only for converting alpha_only pac to eif need to process second alpha
		public void creatAndWriteAlphaOnly(Image video)
		{
			// Alpha-only path: the surface is cleared but never drawn or locked. Only the key made
			// from the alpha of video is written.
			Image video2 = CreateImageAndClearAlpha(video, PixelFormat.Format32bppPArgb);
			Image tmpVideo = ResizeByHeight(video2, video.Height);
			Color clearColor = metadata.ClearColor;
			if (metadata.HasKey == true)
			{
				// No clear color for key frames
				clearColor = Color.FromArgb(0, clearColor);
				LibEIFWrapper.enableKeyFrames(handle, true);
			}
            if (true == metadata.HasAudio)
            {
                LibEIFWrapper.EnableAudioStreams(handle, true);
            }

            surfaceGraphics.Clear(clearColor);

			tmpVideo.RotateFlip(RotateFlipType.Rotate180FlipX);

			// Null frameData makes CreateAlphaChannel pass a zero video pointer.
			CreateAlphaChannel(tmpVideo, null);

			if( video != null)
			{
				video.Dispose();
				video = null;
			}
			if( video2 != null)
			{
				video2.Dispose(); 
				video2 = null;
			}
			if( tmpVideo != null)
			{
				tmpVideo.Dispose(); 
				tmpVideo = null;
			}
		}

		/// <summary>
		/// Turns the alpha of frame into a grey 24bpp key image and writes it with frameData as
		/// video. Example: a pixel with alpha 128 becomes the bytes 128,128,128.
		/// </summary>
		public void CreateAlphaChannel(Image frame, BitmapData frameData)
		{
			// Both copies are surface-sized and centred the same way, so pixel n sits at the same
			// position in each buffer.
			Bitmap tmpImage = CreateImageAndClearAlpha(frame, PixelFormat.Format24bppRgb);
			Bitmap tmpAlpImage = CreateImageAndClearAlpha(frame, PixelFormat.Format32bppPArgb);

			BitmapData bmpData = tmpImage.LockBits(new Rectangle(0, 0,
				drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, tmpImage.PixelFormat);

			BitmapData AlpData = tmpAlpImage.LockBits(new Rectangle(0, 0,
				drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, tmpAlpImage.PixelFormat);


			// Buffer sizes use Stride, which includes any row padding.
			byte[] pImageBinaryData			= new byte[bmpData.Stride * bmpData.Height];
			byte[] pImageAlpBinaryData		= new byte[AlpData.Stride * AlpData.Height];

			System.Runtime.InteropServices.Marshal.Copy(bmpData.Scan0, pImageBinaryData, 0, pImageBinaryData.Length);
			System.Runtime.InteropServices.Marshal.Copy(AlpData.Scan0, pImageAlpBinaryData, 0, pImageAlpBinaryData.Length);

			int Num = 0;

			// i steps 3 bytes through the RGB buffer while Num steps 4 through the ARGB buffer.
			// For pixel 10, i=30 and Num=40, so the alpha is read from byte 43. The pairing holds
			// while width*3 is a multiple of 4, which makes 24bpp rows unpadded (for example
			// 720*3=2160).
			for (int i = 0; i + 2 < pImageBinaryData.Length; i += 3)
			{
				byte AlpValue = GetAlphaValues(Num, pImageAlpBinaryData);
				pImageBinaryData[i]     = AlpValue;
				pImageBinaryData[i + 1] = AlpValue;
				pImageBinaryData[i + 2] = AlpValue;
				Num += 4;
			}

			System.Runtime.InteropServices.Marshal.Copy(pImageBinaryData, 0, bmpData.Scan0, pImageBinaryData.Length);

            IntPtr pVideoSrc = (frameData != null) ? frameData.Scan0 : IntPtr.Zero;
            // With null frameData, only the key buffer is given to the library.
            LibEIFWrapper.writeVideoKeyFrame(handle, pVideoSrc, bmpData.Scan0, (int)metadata.LineRate);

            tmpImage.UnlockBits(bmpData);
			tmpAlpImage.UnlockBits(AlpData);

			if(tmpImage != null)
			{
				tmpImage.Dispose(); 
				tmpImage = null;
			}
			if(tmpAlpImage != null)
			{
				tmpAlpImage.Dispose(); 
				tmpAlpImage = null;
			}
		}

		/// <summary>
		/// Writes the RGB of frame, re-centred on a surface-sized bitmap, as the key signal without
		/// alpha extraction. frameData must not be null.
		/// </summary>
		public void writeKey(Image frame, BitmapData frameData)
		{
			Bitmap tmpImage = CreateImageAndClearAlpha(frame, PixelFormat.Format24bppRgb);

			BitmapData bmpData = tmpImage.LockBits(new Rectangle(0, 0,
				drawingSurface.Width, drawingSurface.Height), ImageLockMode.ReadWrite, tmpImage.PixelFormat);

			LibEIFWrapper.writeVideoKeyFrame(handle, frameData.Scan0, bmpData.Scan0, (int)metadata.LineRate);

			tmpImage.UnlockBits(bmpData);

			if(tmpImage != null)
			{
				tmpImage.Dispose(); 
				tmpImage = null;
			}
		}

		/// <summary>
		/// y is the byte offset of a BGRA pixel, and the fourth byte is its alpha. Offsets near the
		/// end return 0.
		/// </summary>
		private byte GetAlphaValues(int y, byte[] imageARGBData)
		{
			// imageARGBData: <b-g-r-a><b-g-r-a><b-g-r-a>...
			if( y + 2 < imageARGBData.Length)
			{
				return imageARGBData [y + 3];
			}
			else
			{
				return 0;
			}
		}

		/// <summary>
		/// Draws the image at its own size, centred on a new surface-sized bitmap in the given
		/// format. The caller disposes the result.
		/// </summary>
		private Bitmap CreateImageAndClearAlpha(Image tmpImage, PixelFormat pixel)
		{
			Bitmap newBmp = new Bitmap(drawingSurface.Width, drawingSurface.Height, pixel);
			Graphics newBmpGraphic = Graphics.FromImage(newBmp);
			// The offset is negative when the image is larger than the surface, which crops it
			// evenly on both sides.
			Point offset = calculateOffset(drawingSurface, tmpImage);
			newBmpGraphic.DrawImage(tmpImage, offset.X, offset.Y, tmpImage.Width, tmpImage.Height); 
			newBmpGraphic.Dispose();
			return newBmp;
		}
        // <summary>
        // For SD Scale images if needed by height and copy the even rows to the odd for a fieldwise image.
        // </summary>
        // <param name="Img">Image</param>
        // <param name="oriHeight">Height of Global image.</param>
        // <returns>Image</returns>
        public Image ResizeByHeight(Image Img, int oriHeight)
        {
            //added for scaling to a 422000 format image
            if (this.metadata.LineRate == VideoLineRate.SD_525I)
            {
                // For 525-line output, the image is drawn twice at half height, once at the top
                // and once from row 243.5. Example: a 488-high source gives h=244, so the halves
                // cover 0–244 and 243.5–487.5.
                float h = (oriHeight == 488) ? 244.0f : 243.5f;
                // The result keeps the size of Img, which is already surface-sized here.
                Bitmap resizedImage = new Bitmap(Img.Width, Img.Height);
                Graphics graph = Graphics.FromImage(resizedImage);
                graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graph.DrawImage(Img, 0.0f, 0.0f, (float)resizedImage.Width, h);
                graph.DrawImage(Img, 0.0f, 243.5f, (float)resizedImage.Width, h);
                // Happens only when the source height is not 488.
                if (h == 243.5) //draw a black line in the center of a 487 height image
                {
                    Pen bpen = new Pen(Brushes.Black);
                    bpen.Width = 1.0f;
                    graph.DrawLine(bpen, 0, 488, Img.Width, 488);
                    bpen.Dispose();
                }
                graph.Dispose();
                return resizedImage;
            }
            else
            {
                // For 625-line output, the halves are 288 rows each. The second starts at 287.5
                // and reaches 575.5.
                if (this.metadata.LineRate == VideoLineRate.SD_625I)
                {
                    Bitmap resizedImage = new Bitmap(Img.Width, Img.Height);
                    Graphics graph = Graphics.FromImage(resizedImage);
                    graph.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    graph.DrawImage(Img, 0, 0, resizedImage.Width, 288);
                    graph.DrawImage(Img, 0.0f, 287.5f, (float)resizedImage.Width, 288.0f);
                    graph.Dispose();

                    return resizedImage;
                }
                else
                    return Img;
            }

        }

		// <summary>
        // Creates the drawing surface that will be used to scale the original image properly to the
        // Line Rate. This ensures we do not compress the image and that we don't distort it for display purposes.
        // </summary>
		// <param name="metadata">Metadata containing the line rate.</param>
		// <returns>Bitmap.</returns>
        private Bitmap createDrawingSurface(Metadata metadata)
        {
            // The surface size depends only on the line rate. Every frame written is centred on
            // it.
            int width = FrameDefinitions.Width(metadata.LineRate);
            int height = FrameDefinitions.Height(metadata.LineRate);
            return new Bitmap(width, height);
        }

		// <summary>
        // This calculates the offset that is used to center the frame inside the drawingSurface.
        // </summary>
		// <param name="containerImage">This is the Bitmap that the containedImage will be contained by.</param>
		// <param name="containedImage">This is the image that will be contained by the containerImage.</param>
		// <return>A FramePoint containing the X and Y offset.</param>
        private Point calculateOffset(Image containerImage, Image containedImage)
        {

            // Each dimension is halved separately before subtracting. Example: a 720 container and
            // a 401 image give 360-200=160.
            int xPoint = containerImage.Width / 2 - containedImage.Width / 2;
            int yPoint = containerImage.Height / 2 - containedImage.Height / 2;
            return new Point(xPoint, yPoint);
        }
    }
}
