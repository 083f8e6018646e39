/*
 * Exposes LibMIVONOR.dll, which MIVONORInputStream drives on one handle. It opens the file with
 * mode 'r', reads the length once and enables key frames. It then moves through the file with
 * seek, readFrame and readKeyFrame. The write and setter calls are declared here as well.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// P/Invoke bindings into LibMIVONOR.dll. Each call takes the integer handle returned by openMIVONOR,
    /// and that handle must be released with closeMIVONOR.
    /// </summary>
    public class LibMIVONORWrapper
    {
        /// <summary>
        /// MIVONORInputStream treats a return value of -1 as a failed open.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "openMIVONOR")]
        public static extern int openMIVONOR(String sourceFilePath, char mode);

        [DllImport("LibMIVONOR.dll", EntryPoint = "closeMIVONOR")]
        public static extern void closeMIVONOR(int handle);    

        /// <summary>
        /// MIVONORInputStream calls this once at open and keeps the value, so its Length and
        /// Remaining never query it again.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "getLength")]
        public static extern int getLength(int handle);

        /// <summary>
        /// The stream copies the position into its own index right after this call. The two
        /// counters stay in step only while native seeks go through MIVONORInputStream.seek.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "seek")]
        public static extern void seek(int handle, int position);

        [DllImport("LibMIVONOR.dll", EntryPoint = "readFrame")]
        public static extern void readFrame(int handle, IntPtr destination);

        /// <summary>
        /// Fills the destination with the key signal. MIVONORInputStream calls
        /// enableKeyFrames(handle, true) before any of these reads.
        /// </summary>
        [DllImport("LibMIVONOR.dll", EntryPoint = "readKeyFrame")]
        public static extern void readKeyFrame(int handle, IntPtr destination);

        [DllImport("LibMIVONOR.dll", EntryPoint = "writeFrame")]
        public static extern void writeFrame(int handle, IntPtr source);

        [DllImport("LibMIVONOR.dll", EntryPoint = "hasKeySignal")]
        public static extern bool hasKeySignal(int handle);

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
