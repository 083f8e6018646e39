/*
 * Binds the LibTGA.dll calls that open a TGA file by path, read its pixels into caller memory and
 * report its size.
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
        
        /// <summary>
        /// No length is passed, so the destination must be sized from getWidth and getHeight
        /// beforehand.
        /// </summary>
        [DllImport("LibTGA.dll", EntryPoint = "readFrame")]
        public static extern void readFrame(int handle, IntPtr destination);

        [DllImport("LibTGA.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);
        
        [DllImport("LibTGA.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);
    }
}
