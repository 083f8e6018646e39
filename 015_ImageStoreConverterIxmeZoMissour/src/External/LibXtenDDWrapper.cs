/*
 * Binds LibXtenDD.dll for handle-based frame reads, seeking by index, and size and length queries.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// The class has no access modifier, so these bindings are internal to the assembly.
    /// </summary>
    class LibXtenDDWrapper
    {
        [DllImport("LibXtenDD.dll", EntryPoint = "openXtenDD")]
        public static extern int openXtenDD(String sourceFilePath, char mode);
        
        [DllImport("LibXtenDD.dll", EntryPoint = "closeXtenDD")]
        public static extern void closeXtenDD(int handle);
        
        /// <summary>
        /// Unlike the other readFrame bindings in this document, this one returns a bool, which is
        /// marshalled as a four-byte Win32 BOOL.
        /// </summary>
        [DllImport("LibXtenDD.dll", EntryPoint = "readFrame")]
        public static extern bool readFrame(int handle, IntPtr destination);
        
        [DllImport("LibXtenDD.dll", EntryPoint = "seek")]
        public static extern void seek(int handle, int index);
        
        [DllImport("LibXtenDD.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);
        
        [DllImport("LibXtenDD.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);
        
        [DllImport("LibXtenDD.dll", EntryPoint = "getLength")]
        public static extern int getLength(int handle);
    }
}
