/*
 * Declares LibMIVONOR.dll entry points around an int handle. A caller opens a file, then either
 * seeks and reads frames and the separate key channel, or sets metadata and writes frames, and
 * closes the handle at the end. hasKeySignal and enableKeyFrames deal with the key-frame side.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// Bindings to LibMIVONOR.dll. Unlike the other wrappers this class is public, and it both reads
    /// and writes, including a separate key-frame channel.
    /// </summary>
    public class LibMIVONORWrapper
    {

        /// <summary>
        /// The handle returned here must be closed with closeMIVONOR.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "openMIVONOR")]
        public static extern int openMIVONOR(String sourceFilePath, char mode);
        [DllImport("LibMIVONOR.dll", EntryPoint = "closeMIVONOR")]
        public static extern void closeMIVONOR(int handle);

        [DllImport("LibMIVONOR.dll", EntryPoint = "getLength")]
        public static extern int getLength(int handle);
        // DLL FUNCTIONS
        [DllImport("LibMIVONOR.dll", EntryPoint = "seek")]
        public static extern void seek(int handle, int position);
        /// <summary>
        /// readFrame and readKeyFrame both fill a buffer the caller supplies, through the same
        /// handle.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "readFrame")]
        public static extern void readFrame(int handle, IntPtr destination);
        [DllImport("LibMIVONOR.dll", EntryPoint = "readKeyFrame")]
        public static extern void readKeyFrame(int handle, IntPtr destination);

        /// <summary>
        /// Unlike the LibFFMpeg and LibVideo versions, this writeFrame takes no line-rate argument,
        /// so setWidth and setHeight are the only size inputs in this class.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "writeFrame")]
        public static extern void writeFrame(int handle, IntPtr source);
        [DllImport("LibMIVONOR.dll", EntryPoint = "hasKeySignal")]
        public static extern bool hasKeySignal(int handle);
        /// <summary>
        /// Returns an IntPtr, not a String, so the caller must turn it into text with one of the
        /// Marshal.PtrToString methods; the wrapper itself does nothing with the pointer.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "getDescription")]
        public static extern IntPtr getDescription(int handle);
        [DllImport("LibMIVONOR.dll", EntryPoint = "setDescription")]
        public static extern void setDescription(int handle, String name);

        [DllImport("LibMIVONOR.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);

        [DllImport("LibMIVONOR.dll", EntryPoint = "setWidth")]
        public static extern void setWidth(int handle, int width);

        [DllImport("LibMIVONOR.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);

        [DllImport("LibMIVONOR.dll", EntryPoint = "setHeight")]
        public static extern void setHeight(int handle, int height);

        [DllImport("LibMIVONOR.dll", EntryPoint = "enableKeyFrames")]
        public static extern void enableKeyFrames(int handle, bool enable);

    }
}
