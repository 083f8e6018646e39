/*
 * Downloads a clip file over HTTP into a uniquely named .avi file in a temp folder, then hands
 * control to RetrieveThumbnail, either when the asynchronous download ends or at once if the file
 * already exists. The helpers below do the later steps: they open the file with a media detector
 * COM object and find a video stream, read its frame size from the format block, shrink a target
 * size to the same aspect ratio, and turn a GDI bitmap into a WPF BitmapSource. Results reach
 * callers through ThumbnailDownloadEvent. Setting BitMapSource reports Completed and errors report
 * Failed. Each report also deletes the temp file. The constructor starts this work, so a handler
 * attached after construction only sees events raised later.
 */
using System;
using System.Net;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Media;
using System.Runtime.InteropServices;
using System.Windows.Media.Converters;
using System.Windows.Interop;
using System.IO;
using Microsoft.Win32;
using System.Drawing.Imaging;
using System.Drawing;
using MMS_Master.Utility;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// Creates a thumnail from an HTTP request
    /// </summary>
    public partial class AviHttpManager
    {
        /// <summary>
        /// Kept only when a download is actually started, so Dispose can detach OnDownloadCompleted
        /// and dispose the client.
        /// </summary>
        private WebClient webClient;
        private Uri httpUrl;
        private static object _lock = new object();
        /// <summary>
        /// Each stream's majortype is compared with this value in openVideoStream to pick the video
        /// stream.
        /// </summary>
        public static System.Guid MEDIATYPE_Video = new System.Guid(0x73646976, 0x0000, 0x0010, 0x80, 0x00, 0x00, 0xAA, 0x00, 0x38, 0x9B, 0x71);
        /// <summary>
        /// Passed back in every ThumbnailDownloadEvent so a subscriber can match the result to its
        /// image.
        /// </summary>
        private uint imageID = 0;
        private string tempPath = string.Empty;
        private BitmapSource bitmapSource;
        /// <summary>
        /// Default bounds for the thumbnail; ScaleToFit reduces one side of such a size to keep the
        /// source aspect ratio.
        /// </summary>
        private System.Drawing.Size targetSize = new System.Drawing.Size(110, 63);

        #region Properties

        /// <summary>
        /// On Failed, imageSource is whatever BitMapSource holds at that moment, which may be null.
        /// </summary>
        public delegate void ThumbnailDownloadHandler(uint imageID, BitmapSource imageSource, DownloadEventType downloadType);

        public enum DownloadEventType
        {
            Completed = 0,
            Failed = 1
        }

        public event ThumbnailDownloadHandler ThumbnailDownloadEvent;

        /// <summary>
        /// Set by the constructor. IsFileExist checks this path, and TriggerEvent deletes it.
        /// </summary>
        public string TempPath
        {
            get { return tempPath; }
            set 
            {
                tempPath = value;                                
            }
        }

        public uint ImageID
        {
            get { return imageID; }
            set { imageID = value; }
        }

        public System.Drawing.Size TargetSize
        {
            get { return targetSize; }
            set { targetSize = value; }
        }

        public BitmapSource BitMapSource
        {
            get 
            {
                return bitmapSource;
            }
            set 
            {
                //notify gui of completed task
                bitmapSource = value;
                // Assigning null still goes through TriggerEvent. No subscriber is called, but the
                // temp file is deleted.
                TriggerEvent(DownloadEventType.Completed);                
            }
        }

        public Uri HttpUrl
        {
            get { return httpUrl; }
            set { httpUrl = value; }
        }

        #endregion

        #region Unmanaged Structures

        /// <summary>
        /// Fields exist only to give the struct the same layout as the native rectangle, so
        /// VIDEOINFOHEADER marshals at the right offsets.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            private int left;
            private int top;
            private int right;
            private int bottom;
        }

        /// <summary>
        /// Sequential layout mirrors the GDI header, so PtrToStructure in GetVideoSize can read
        /// biWidth and biHeight.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct BITMAPINFOHEADER
        {
            public uint biSize;
            public int biWidth;
            public int biHeight;
            public ushort biPlanes;
            public ushort biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public int biXPelsPerMeter;
            public int biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
        }

        //Note that the file that's being read from an .avi and writting to a bitmap file must be from C# source code compiled to x86, otherwise the program will crash when you try reading the members of this struct.
        [StructLayout(LayoutKind.Sequential)]
        public struct VIDEOINFOHEADER
        {
            public RECT rcSource;
            public RECT rcTarget;
            public uint dwBitRate;
            public uint dwBitErrorRate;
            public long AvgTimePerFrame;
            public BITMAPINFOHEADER bmiHeader;
        }

        /// <summary>
        /// Frees the HBITMAP that Bitmap2BitmapImage obtains from GetHbitmap.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        #endregion

        #region Constructors

        public AviHttpManager(uint imgID, Uri url)
        {
            HttpUrl = url;
            ImageID = imgID;
            // The "N" format gives 32 hex digits without dashes, and the ID is padded to at least
            // four digits, so image 7 ends in "_0007.avi". The fresh Guid gives each instance its
            // own file.
            TempPath = @"C:\Images\Temp\" + Guid.NewGuid().ToString("N") + "_" + ImageID.ToString("0000") + ".avi";

            if (!Directory.Exists(@"C:\Images\Temp"))
            {
                try
                {
                    Directory.CreateDirectory(@"C:\Images\Temp");
                    FileFolderSystemHelper.CreateSharedFolderIfNo(@"C:\Images");
                }
                catch (Exception)
                {
                    LogNut.LogManager.LogError("Unable to create directory C:\\Images");
                    // If the folder cannot be created, the constructor returns before downloading,
                    // and no ThumbnailDownloadEvent is raised at all.
                    return;
                }
            }

            // Starts the work as part of construction.
            GetHttpFile(url);
        }

        #endregion

        /// <summary>
        /// Determines if the file has been written
        /// </summary>
        public bool IsFileExist
        {
            get { return File.Exists(TempPath); }
        }

        /// <summary>
        /// Downloads an avi file from an HTTP request
        /// </summary>
        /// <param name="url"></param>
        private void GetHttpFile(Uri url)
        {
            try
            {
                // A file already at TempPath skips the download and goes straight to thumbnail
                // extraction.
                if (!IsFileExist)
                {
                    HttpUrl = url;
                    webClient = new WebClient();
                    webClient.DownloadFileCompleted += new AsyncCompletedEventHandler(OnDownloadCompleted);
                    // Returns immediately. The file is written in the background, and
                    // OnDownloadCompleted runs when the transfer ends.
                    webClient.DownloadFileAsync(HttpUrl, TempPath);
                }
                else
                {
                    RetrieveThumbnail();
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);

                // Failed also deletes whatever part of the temp file exists.
                TriggerEvent(DownloadEventType.Failed);
            }
        }

        /// <summary>
        /// Runs when DownloadFileAsync ends for any reason and passes straight on to
        /// RetrieveThumbnail without reading e.
        /// </summary>
        private void OnDownloadCompleted(object sender, AsyncCompletedEventArgs e)
        {
            RetrieveThumbnail();
        }

        /// <summary>
        /// Opens the video file and finds its video stream
        /// </summary>
        /// <param name="videoFile"></param>
        /// <returns></returns>
        private bool openVideoStream(string videoFile, out IMediaDet mediaDet, out _AMMediaType aMMediaType)
        {
            bool videoStreamFound = false;
            // Both out values are assigned before the try, so they are set on every return path.
            mediaDet = new MediaDetClass();
            aMMediaType = new _AMMediaType();
            try
            {
                if (!string.IsNullOrEmpty(videoFile))
                {
                    mediaDet.Filename = videoFile;
                    int outputStreams = mediaDet.OutputStreams;
                    // Every stream is scanned without a break, so if several are video streams,
                    // the last one is kept.
                    for (int index = 0; index < outputStreams; ++index)
                    {
                        mediaDet.CurrentStream = index;
                        _AMMediaType streamMediaType = mediaDet.StreamMediaType;
                        if (streamMediaType.majortype == AviHttpManager.MEDIATYPE_Video)
                        {
                            aMMediaType = streamMediaType;
                            videoStreamFound = true;
                        }
                    }
                }
            }
            catch (COMException exc)
            {
                LogNut.LogManager.LogException(exc);
                // Only COMException is handled here. Any other exception leaves the method after
                // the finally block has run.
                TriggerEvent(DownloadEventType.Failed);
            }
            finally
            {
                if (!videoStreamFound)
                {
                    // When no video stream was found, the COM object is released and mediaDet
                    // comes back null with a false result. On success the caller holds mediaDet
                    // and is responsible for releasing it.
                    Marshal.ReleaseComObject(mediaDet);
                    mediaDet = null;
                }
            }
            return videoStreamFound;
        }

        public bool IsFileLocked(string filename)
        {
            bool IsFileLocked = false;

            FileStream fs = null;
            try
            {
                // OpenOrCreate with FileShare.None means an existing file counts as locked if
                // anyone else has it open. A missing file is created empty and reported as not
                // locked.
                fs = File.Open(filename, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);                
            }
            catch (IOException ex)
            {
                // Only IOException marks the file as locked. Other exceptions, such as access
                // denied, propagate.
                IsFileLocked = true;
                LogNut.LogManager.LogException(ex);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }

            return IsFileLocked;
        }

        /// <summary>
        /// Converts the bitmap to BitmapSource.
        /// </summary>
        /// <param name="bitmap"></param>
        /// <returns></returns>
        private BitmapSource Bitmap2BitmapImage(System.Drawing.Bitmap bitmap)
        {
            BitmapSource result = null;

            // GetHbitmap allocates a GDI object that the finally block releases with DeleteObject,
            // even when the conversion throws.
            IntPtr hBitmap = bitmap.GetHbitmap();

            try
            {
                result = Imaging.CreateBitmapSourceFromHBitmap(
                    hBitmap,
                    IntPtr.Zero,
                    Int32Rect.Empty,
                    BitmapSizeOptions.FromEmptyOptions());
            }
            catch (Win32Exception)
            {
                // A Win32Exception from the conversion yields null instead of an exception.
                result = null;
            }
            finally
            {
                DeleteObject(hBitmap);
            }

            return result;
        }


        /// <summary>
        /// Gets video size from an aMMediaType
        /// </summary>
        /// <param name="mediaType">media format</param>
        /// <returns>video size</returns>
        private System.Drawing.Size GetVideoSize(_AMMediaType mediaType)
        {
            VIDEOINFOHEADER vHeader = new VIDEOINFOHEADER();
            // Treats pbFormat as a VIDEOINFOHEADER block. Under the GDI convention, biHeight is
            // negative for a top-down bitmap, and that sign is passed through unchanged.
            vHeader = (VIDEOINFOHEADER)Marshal.PtrToStructure(mediaType.pbFormat, typeof(VIDEOINFOHEADER));

            return new System.Drawing.Size(vHeader.bmiHeader.biWidth, vHeader.bmiHeader.biHeight);
        }

        /// <summary>
        /// Scales a size to a matching aspect ratio
        /// </summary>
        /// <param name="target"></param>
        /// <param name="original"></param>
        /// <returns></returns>
        private System.Drawing.Size ScaleToFit(System.Drawing.Size target, System.Drawing.Size original)
        {
            // Compares the aspect ratios by cross-multiplying and keeps the constraining side. For
            // 110x63 against 640x480, 63*640=40320 is not greater than 110*480=52800, so width
            // becomes 63*640/480=84, giving 84x63. For 1920x1080, height becomes 110*1080/1920=61,
            // with integer division truncating. An original with a zero dimension throws
            // DivideByZeroException.
            if (target.Height * original.Width > target.Width * original.Height)
                target.Height = (target.Width * original.Height) / original.Width;
            else target.Width = (target.Height * original.Width) / original.Height;
            return target;
        }

        /// <summary>
        /// Triggers the event if the event exists
        /// </summary>
        private void TriggerEvent(DownloadEventType downloadType)
        {
            // Exceptions from a handler or from the delete are logged and not rethrown, so callers
            // of TriggerEvent never see them.
            try
            {
                // Subscribers are called for Failed, and for Completed only when a bitmap exists.
                // The temp file is deleted in every case.
                if (ThumbnailDownloadEvent != null && (BitMapSource != null || downloadType == DownloadEventType.Failed))
                {
                    // get the event and invoke the handler
                    ThumbnailDownloadEvent(imageID, BitMapSource, downloadType);
                }

                //delete thumbnail file when done
                FileFolderSystemHelper.DeleteFile(TempPath);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region IDisposable

        private bool isDispose = false;
        /// <summary>
        /// Lets the owner see that Dispose has been called.
        /// </summary>
        public bool IsDispose { get { return isDispose; } }
        
        public void Dispose()
        {
            this.isDispose = true;

            if (this.webClient != null)
            {
                // A new delegate for the same method and target compares equal, so this removes
                // the handler added in GetHttpFile, and OnDownloadCompleted no longer runs for
                // this client.
                this.webClient.DownloadFileCompleted -= new AsyncCompletedEventHandler(OnDownloadCompleted);
                this.webClient.Dispose();
                this.webClient = null;
            }
        }
        #endregion
    }
}
