/*
 * Declares read-side entry points into LibXtenDD.dll through an int handle: open, loadFrames,
 * seek, readFrame, size and length queries and a key-signal check, then close. Unlike the other
 * readers, readFrame returns a bool, which default marshalling reads as a 4-byte Win32 BOOL.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    internal class LibXtenDDWrapper
    {

        [DllImport("LibXtenDD.dll", EntryPoint = "openXtenDD")]
        public static extern int openXtenDD(String sourceFilePath, char mode);
        [DllImport("LibXtenDD.dll", EntryPoint = "closeXtenDD")]
        public static extern void closeXtenDD(int handle);

        // DLL FUNCTIONS
        [DllImport("LibXtenDD.dll", EntryPoint = "readFrame")]
        public static extern bool readFrame(int handle, IntPtr destination);

        [DllImport("LibXtenDD.dll", EntryPoint = "seek")]
        public static extern void seek(int handle, int index);

        /// <summary>
        /// loadFrames has no counterpart in the other wrappers and takes only the handle.
        /// </summary>
        [DllImport("LibXtenDD.dll", EntryPoint = "loadFrames")]
        public static extern void loadFrames(int handle);

        [DllImport("LibXtenDD.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);

        [DllImport("LibXtenDD.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);

        [DllImport("LibXtenDD.dll", EntryPoint = "getLength")]
        public static extern int getLength(int handle);

        /// <summary>
        /// Reports whether the clip carries a key signal, as LibMIVONOR does.
        /// </summary>
        [DllImport("LibXtenDD.dll", EntryPoint = "hasKeySignal")]
        public static extern bool hasKeySignal(int handle);
    }

}
