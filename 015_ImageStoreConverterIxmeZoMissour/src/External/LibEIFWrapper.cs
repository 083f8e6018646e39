/*
 * Declares the native entry points of LibEIF.dll for opening, querying, reading and writing frame
 * files through an integer handle. openEIF returns the handle, every other call takes it, and
 * closeEIF ends its use. No CharSet is given, so strings cross as ANSI, char crosses as a single
 * ANSI byte and bool as a four-byte Win32 BOOL.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    public class LibEIFWrapper
    {
        /// <summary>
        /// mode is a single character. The input streams in this code pass 'r' to their own
        /// libraries' open calls, and FFMpegOutputStream passes 'w'.
        /// </summary>
        [DllImport("LibEIF.dll", EntryPoint = "openEIF")]
        public static extern int openEIF(String sourceFilePath, char mode);
        
        [DllImport("LibEIF.dll", EntryPoint = "closeEIF")]
        public static extern void closeEIF(int handle);

        [DllImport("LibEIF.dll", EntryPoint = "getLength")]
        public static extern int getLength(int handle);
        
        /// <summary>
        /// No buffer length is passed, so the destination must already be large enough for a whole
        /// frame. For their libraries' equivalents, the input streams here lock a getWidth by
        /// getHeight 32bpp bitmap and pass its Scan0.
        /// </summary>
        [DllImport("LibEIF.dll", EntryPoint = "readFrame")]
        public static extern void readFrame(int handle, IntPtr destination);
        
        [DllImport("LibEIF.dll", EntryPoint = "hasKeySignal")]
        public static extern bool hasKeySignal(int handle);

        [DllImport("LibEIF.dll", EntryPoint = "isProgressive")]
        public static extern bool isProgressive(int handle);

        [DllImport("LibEIF.dll", EntryPoint = "isSegmentedFrame")]
        public static extern bool isSegmentedFrame(int handle);
        
        [DllImport("LibEIF.dll", EntryPoint = "writeFrame")]
        public static extern void writeFrame(int handle, IntPtr source, int videoLineRate);
        
        [DllImport("LibEIF.dll", EntryPoint = "writeKeyFrame")]
        public static extern void writeKeyFrame(int handle, IntPtr source);
        
        /// <summary>
        /// Returns a raw pointer rather than a string. MIVONORInputStream turns its own library's
        /// equivalent into text with Marshal.PtrToStringAnsi.
        /// </summary>
        [DllImport("LibEIF.dll", EntryPoint = "getDescription")]
        public static extern IntPtr getDescription(int handle);
        
        [DllImport("LibEIF.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);

        [DllImport("LibEIF.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);

        [DllImport("LibEIF.dll", EntryPoint = "getFrameRate")]
        public static extern int getFrameRate(int handle);

        [DllImport("LibEIF.dll", EntryPoint = "enableKeyFrames")]
        public static extern void enableKeyFrames(int handle, bool enable);

        [DllImport("LibEIF.dll", EntryPoint = "setDescription")]
        public static extern void setDescription(int handle, String name);

        [DllImport("LibEIF.dll", EntryPoint = "setWidth")]
        public static extern void setWidth(int handle, int width);

        [DllImport("LibEIF.dll", EntryPoint = "setHeight")]
        public static extern void setHeight(int handle, int height);

        [DllImport("LibEIF.dll", EntryPoint = "setTotalFrames")]
        public static extern void setTotalFrames(int handle, int frames);
    }
}
