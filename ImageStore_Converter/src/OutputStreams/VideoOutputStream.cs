using System;



using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;

using System.Drawing;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    //
    // <summary>
    // This is a private class only used within this package to wrap
    // video output streams. It is not accessible from outside this package.
    // </summary>
    // 
    class VideoOutputStream : FrameOutputStream
    {
        private int handle;     // The handle that represents one instance of libVideo

        // <summary>
        // Constructor for writing video.  As libVideo is based on libav,
        // one can make use of the CODECs that are available from there.
        // </summary>
        // <param name="sourceFilePath">The path to a file that libav knows what to do with.</param>
        // <param name="metadata">The metadata belonging to the frames that will be inserted
        //                        into the file.  Be sure the metadata accurately describes
        //                        the image dimensions and pixel format.  The same pixel format
        //                        must be used for open() and all subsequent writes.</param>
        // <exception cref="IOException"/>
        // <exception cref="LibraryIOException"/>
        // 
        public VideoOutputStream(String sourceFilePath, Metadata metadata)
			: base(sourceFilePath, metadata)
		{
			// The frame rate is fixed when the file opens and cannot change for later writes.
			handle = LibVideoWrapper.openVideoFile(sourceFilePath, metadata.FrameRate );
		}

        // <summary>
        // See FrameOutputStrea.close().
        // </summary>
        public override void close()
		{
			LibVideoWrapper.closeVideoFile(handle);
		}

        // <summary>
        // See FrameOutputStrea.write(Image).
        // </summary>
        public override void write(Image video, Image key, bool creatAlphaforKey = true)
		{
			Bitmap tmpImage = null;
			// With a key, tmpImage is a new bitmap built from both images. Without one, it is the
			// video object itself.
			if( key != null )
			{
				tmpImage = CombinedKeyFrame((Bitmap)video, (Bitmap)key);
			}
			else
			{
				tmpImage = (Bitmap)video;
			}

			// The lock rectangle uses the size of video, so the combined image must be at least
			// that large.
			int drawingWidth = video.Width;
			int drawingHeight = video.Height;
			PixelFormat pixelFormat = PixelFormat.Format32bppArgb;

			// Vertical flip, so the library receives the bottom row first.
			tmpImage.RotateFlip(RotateFlipType.Rotate180FlipX);
			BitmapData bmpData = tmpImage.LockBits( new Rectangle(0, 0,
				drawingWidth, drawingHeight), ImageLockMode.ReadWrite, pixelFormat );

            // Provide some metadata.  Not required, but nice.
            LibVideoWrapper.setHeight(handle, drawingHeight);
            LibVideoWrapper.setWidth(handle, drawingWidth);
            LibVideoWrapper.setTotalFrames(handle, metadata.TotalFrames);

            LibVideoWrapper.writeFrame(handle, bmpData.Scan0, (int)metadata.LineRate);

            tmpImage.UnlockBits(bmpData);

			// Disposes the inputs as well. Callers must not reuse video or key after write.
			if( tmpImage != null)
			{
				tmpImage.Dispose(); 
				tmpImage = null;
			}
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
		}
    }
}
