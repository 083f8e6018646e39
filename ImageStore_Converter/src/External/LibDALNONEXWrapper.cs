using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// Read-only bindings to LibDALNONEX.dll: open, read, size and length, with no seek or write.
    /// </summary>
    internal class LibDALNONEXWrapper
    {

        /// <summary>
        /// The returned handle is passed to every other call in this class and freed with closeDALNONEX.
        /// </summary>
        [DllImport("LibDALNONEX.dll", EntryPoint = "openDALNONEX")]
        public static extern int openDALNONEX(String sourceFilePath, char mode);
        [DllImport("LibDALNONEX.dll", EntryPoint = "closeDALNONEX")]
        public static extern void closeDALNONEX(int handle);

        // DLL FUNCTIONS
        [DllImport("LibDALNONEX.dll", EntryPoint = "readFrame")]
        public static extern void readFrame(int handle, IntPtr destination);

        [DllImport("LibDALNONEX.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);

        [DllImport("LibDALNONEX.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);

        /// <summary>
        /// The frame count is exported as getLength, whereas LibFFMpeg exports it as length.
        /// </summary>
        [DllImport("LibDALNONEX.dll", EntryPoint = "getLength")]
        public static extern int getLength(int handle);


    }
}
