using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// P/Invoke bindings for LibVideo.dll. Unlike the others, it opens a file with a frame rate
    /// rather than a mode character.
    /// </summary>
    class LibVideoWrapper
    {

        /* Open a video file for reading or writing */
        [DllImport("LibVideo.dll")]
        public static extern int openVideoFile([MarshalAs(UnmanagedType.LPStr)] String sourceFilePath, int frameRate);

        /* Close a pointer to a video file */
        [DllImport("LibVideo.dll")]
        public static extern void closeVideoFile(int handle);

        /* Get the total number of frames in th video file */
        [DllImport("LibVideo.dll")]
        public static extern int getLength(int handle);

        /* Seek to a specific frame within the video file */
        [DllImport("LibVideo.dll")]
        public static extern void seek(int handle, int position);

        /* Read next frame from file */
        [DllImport("LibVideo.dll")]
        public static extern void readFrame(int handle, IntPtr destination);

        /* Write next frame to file */
        [DllImport("LibVideo.dll")]
        public static extern void writeFrame(int handle, IntPtr source, int videoLineRate);

        /* Get image width from the file header */
        [DllImport("LibVideo.dll")]
        public static extern int getWidth(int handle);

        /* Get image height from the file header */
        [DllImport("LibVideo.dll")]
        public static extern int getHeight(int handle);

        /* Control whether keyframes are to be returned from the file */
        [DllImport("LibVideo.dll")]
        public static extern void enableKeyFrames(int handle, bool enable);

        /* Set the file header title field */
        [DllImport("LibVideo.dll")]
        public static extern void setDescription(int handle, [MarshalAs(UnmanagedType.LPStr)] String name);

        /* Set the file header width field */
        [DllImport("LibVideo.dll")]
        public static extern void setWidth(int handle, int width);

        /* Set the file header height field */
        [DllImport("LibVideo.dll")]
        public static extern void setHeight(int handle, int height);

        /* Set the file header total frames field */
        [DllImport("LibVideo.dll")]
        public static extern void setTotalFrames(int handle, int frames);

    }

}
