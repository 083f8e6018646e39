/*
 * Declares LibVideo.dll entry points that read and write video through an int handle. Unlike the
 * other wrappers, the open call takes a frame rate instead of a mode character, and this class has
 * no setFrameRate, so the rate can only be given when the handle is created. Reading uses
 * getLength, seek and readFrame, and writing uses the setters, setTotalFrames and writeFrame.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    internal class LibVideoWrapper
    {

        [DllImport("LibVideo.dll", EntryPoint = "openVideoFile")]
        public static extern int openVideoFile(String sourceFilePath, int frameRate);
        [DllImport("LibVideo.dll", EntryPoint = "closeVideoFile")]
        public static extern void closeVideoFile(int handle);

        [DllImport("LibVideo.dll", EntryPoint = "getLength")]
        public static extern int getLength(int handle);

        [DllImport("LibVideo.dll", EntryPoint = "seek")]
        public static extern void seek(int handle, int position);

        // DLL FUNCTIONS
        [DllImport("LibVideo.dll", EntryPoint = "readFrame")]
        public static extern void readFrame(int handle, IntPtr destination);

        
        /// <summary>
        /// Same signature as writeFrame in LibFFMpeg, with the line rate passed as a plain int.
        /// </summary>
        [DllImport("LibVideo.dll", EntryPoint = "writeFrame")]
        public static extern void writeFrame(int handle, IntPtr source, int videoLineRate);
        /// <summary>
        /// Width and height can be both read and set on the same handle.
        /// </summary>
        [DllImport("LibVideo.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);

        [DllImport("LibVideo.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);

        /// <summary>
        /// Key-frame switch, with the same signature as in LibMIVONOR.
        /// </summary>
        [DllImport("LibVideo.dll", EntryPoint = "enableKeyFrames")]
        public static extern void enableKeyFrames(int handle, bool enable);

        [DllImport("LibVideo.dll", EntryPoint = "setDescription")]
        public static extern void setDescription(int handle, String name);

        [DllImport("LibVideo.dll", EntryPoint = "setWidth")]
        public static extern void setWidth(int handle, int width) ;

        [DllImport("LibVideo.dll", EntryPoint = "setHeight")]
        public static extern void setHeight(int handle, int height);

        [DllImport("LibVideo.dll", EntryPoint = "setTotalFrames")]
        public static extern void setTotalFrames(int handle, int frames);

    }
}
