/*
 * Read-only bindings to LibTGA.dll: openTGA returns an int handle that readFrame, getWidth and
 * getHeight take, and closeTGA releases it. Unlike the video wrappers there is no length, seek or
 * write.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
        public class LibTGAWrapper
        {

            [DllImport("LibTGA.dll", EntryPoint = "openTGA")]
            public static extern int openTGA(String sourceFilePath, char mode);
            [DllImport("LibTGA.dll", EntryPoint = "closeTGA")]
            public static extern void closeTGA(int handle);

            // DLL FUNCTIONS
            [DllImport("LibTGA.dll", EntryPoint = "readFrame")]
            public static extern void readFrame(int handle, IntPtr destination);

            [DllImport("LibTGA.dll", EntryPoint = "getWidth")]
            public static extern int getWidth(int handle);

            [DllImport("LibTGA.dll", EntryPoint = "getHeight")]
            public static extern int getHeight(int handle);

        }

}
