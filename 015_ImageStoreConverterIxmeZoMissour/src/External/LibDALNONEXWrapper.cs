using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// P/Invoke bindings for LibDALNONEX.dll. Files are addressed by integer handles from openDALNONEX.
    /// </summary>
    class LibDALNONEXWrapper
    {

        /* Open a dalnonex file for reading or writing */
        [DllImport("LibDALNONEX.dll")]
        public static extern int openDALNONEX([MarshalAs(UnmanagedType.LPStr)] String sourceFilePath, char mode);

        /* Close a pointer to a dalnonex file */
        [DllImport("LibDALNONEX.dll")]
        public static extern void closeDALNONEX(int handle);

        /* Read next frame from file */
        [DllImport("LibDALNONEX.dll")]
        public static extern void readFrame(int handle, IntPtr destination);

        /* Get image width from the file header */
        [DllImport("LibDALNONEX.dll")]
        public static extern int getWidth(int handle);

        /* Get image height from the file header */
        [DllImport("LibDALNONEX.dll")]
        public static extern int getHeight(int handle);

        /* Get the total number of frames from the file header */
        [DllImport("LibDALNONEX.dll")]
        public static extern int getLength(int handle);

    }

}
