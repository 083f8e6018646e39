using System;
using System.Collections.Concurrent;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// P/Invoke bindings for LibFFMpeg.dll. Files are addressed by integer handles from openFFMpeg.
    /// </summary>
    class LibFFMpegWrapper
    {

        /* Open a video file for reading or writing */
        [DllImport("LibFFMpeg.dll")]
        public static extern int openFFMpeg([MarshalAs(UnmanagedType.LPStr)] String sourceFilePath, char mode);

        /* Close a pointer to a video file */
        [DllImport("LibFFMpeg.dll")]
        public static extern void closeFFMpeg(int handle);

        /* Read next frame from file */
        [DllImport("LibFFMpeg.dll")]
        public static extern void readFrame(int handle, IntPtr destination);

        /* Seek to a specific frame within the video file */
        [DllImport("LibFFMpeg.dll")]
        public static extern void seek(int handle, int index);

        /* Get image width from the file header */
        [DllImport("LibFFMpeg.dll")]
        public static extern int getWidth(int handle);

        /* Get image height from the file header */
        [DllImport("LibFFMpeg.dll")]
        public static extern int getHeight(int handle);

        /* Get the total number of frames in th video file */
        [DllImport("LibFFMpeg.dll")]
        public static extern int length(int handle);

        /* Set the file header title field */
        [DllImport("LibFFMpeg.dll")]
        public static extern void setDescription(int handle, [MarshalAs(UnmanagedType.LPStr)] String name);

        /* Set the file header width field */
        [DllImport("LibFFMpeg.dll")]
        public static extern void setWidth(int handle, int width);

        /* Set the file header height field */
        [DllImport("LibFFMpeg.dll")]
        public static extern void setHeight(int handle, int height);

        /* Set the file header framerate field */
        [DllImport("LibFFMpeg.dll")]
        public static extern void setFrameRate(int handle, int frameRate);

        /* Set the file header total frames field */
        [DllImport("LibFFMpeg.dll")]
        public static extern void setTotalFrames(int handle, int frames);

        /* Write next frame to file */
        [DllImport("LibFFMpeg.dll")]
        public static extern void writeFrame(int handle, IntPtr source, int videoLineRate);

    }

}
