/*
 * Builds the thumbnail of a downloaded AVI while holding _lock. The file at TempPath is opened as
 * a video stream, the media detector renders frame 0 at the scaled size into an unmanaged buffer,
 * and the pixels after the bitmap header are wrapped in a GDI+ bitmap. That bitmap is flipped
 * upright and converted to a frozen WPF BitmapSource. Failures raise TriggerEvent with Failed, and
 * thrown ones are also logged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace MMS_Master.Pages.ImageStore.Image
{
    public partial class AviHttpManager
    {
        /// <summary>
        /// Reads the first frame of the downloaded AVI, scaled to fit TargetSize, into
        /// BitMapSource (which reports Completed); any failure reports Failed.
        /// </summary>
        private void RetrieveThumbnail()
        {
            IMediaDet mediaDet;
            _AMMediaType mediaType;

            lock (_lock)
            {
                if (!openVideoStream(TempPath, out mediaDet, out mediaType))
                {
                    TriggerEvent(DownloadEventType.Failed);
                    return;
                }

                IntPtr buffer = IntPtr.Zero;
                try
                {
                    // Scaling happens before the frame is requested, so the detector renders at
                    // the final size.
                    Size size = ScaleToFit(TargetSize, GetVideoSize(mediaType));

                    // The first call gives the size of the frame (header and 24-bit pixels), the
                    // second fills it.
                    int bufferSize = 0;
                    mediaDet.GetBitmapBits(0, ref bufferSize, IntPtr.Zero, size.Width, size.Height);
                    buffer = Marshal.AllocHGlobal(bufferSize);
                    mediaDet.GetBitmapBits(0, ref bufferSize, buffer, size.Width, size.Height);

                    int headerSize = Marshal.SizeOf(typeof(BITMAPINFOHEADER));
                    // Each 24-bit row is padded to a multiple of 4 bytes; a width of 101 gives 303
                    // bytes, rounded up to 304.
                    int stride = ((size.Width * 3) + 3) & ~3;
                    System.Windows.Media.Imaging.BitmapSource image;
                    // The pixels start right after the BITMAPINFOHEADER, and the Bitmap reads them
                    // in place, so the buffer must outlive it.
                    using (Bitmap frame = new Bitmap(size.Width, size.Height, stride, PixelFormat.Format24bppRgb, IntPtr.Add(buffer, headerSize)))
                    {
                        // The bits are stored bottom-up.
                        frame.RotateFlip(RotateFlipType.RotateNoneFlipY);
                        image = Bitmap2BitmapImage(frame);
                    }

                    if (image == null)
                    {
                        TriggerEvent(DownloadEventType.Failed);
                    }
                    else
                    {
                        // A frozen image can be read from threads other than the one that built
                        // it.
                        image.Freeze();
                        BitMapSource = image;
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                    TriggerEvent(DownloadEventType.Failed);
                }
                finally
                {
                    if (buffer != IntPtr.Zero)
                        Marshal.FreeHGlobal(buffer);
                    // Inside the try, the detector is released whether or not the frame was read.
                    Marshal.ReleaseComObject(mediaDet);
                }
            }
        }
    }
}
