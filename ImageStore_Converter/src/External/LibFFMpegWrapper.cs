/*
 * Declares entry points into LibFFMpeg.dll for both reading and writing video, keyed by the int
 * handle that openFFMpeg returns and closeFFMpeg releases. Readers query size, length, frame rate
 * and audio, seek by index and copy frames into memory the caller supplies. Writers set
 * description, size, frame rate and total frames, then pass frames to writeFrame. No state is kept
 * on the managed side, so the caller owns both the handle and every frame buffer.
 */
using System;
using System.Runtime.InteropServices;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    internal class LibFFMpegWrapper
    {

        [DllImport("LibFFMpeg.dll", EntryPoint = "openFFMpeg")]
        public static extern int openFFMpeg(String sourceFilePath, char mode);
        [DllImport("LibFFMpeg.dll", EntryPoint = "closeFFMpeg")]
        public static extern void closeFFMpeg(int handle);

        // DLL FUNCTIONS
        [DllImport("LibFFMpeg.dll", EntryPoint = "readFrame")]
        public static extern void readFrame(int handle, IntPtr destination);

        // DLL FUNCTIONS
        [DllImport("LibFFMpeg.dll", EntryPoint = "seek")]
        public static extern void seek(int handle, int index);

        [DllImport("LibFFMpeg.dll", EntryPoint = "getWidth")]
        public static extern int getWidth(int handle);

        [DllImport("LibFFMpeg.dll", EntryPoint = "getHeight")]
        public static extern int getHeight(int handle);

        /// <summary>
        /// Bound to the native export named length, not getLength as in the other wrappers, so the
        /// EntryPoint must stay as it is if the method is renamed.
        /// </summary>
        [DllImport("LibFFMpeg.dll", EntryPoint = "length")]
        public static extern int length(int handle);

        /// <summary>
        /// The frame rate can be read as a float, truncated to an int, or as a numerator and
        /// denominator pair.
        /// </summary>
        [DllImport("LibFFMpeg.dll", EntryPoint = "getFrameRate")]
        public static extern float getFrameRate(int handle);

        [DllImport("LibFFMpeg.dll", EntryPoint = "getFrameRateTruncated")]
        public static extern int getFrameRateTruncated(int handle);

        [DllImport("LibFFMpeg.dll", EntryPoint = "getFrameRateNumerator")]
        public static extern int getFrameRateNumerator(int handle);

        [DllImport("LibFFMpeg.dll", EntryPoint = "getFrameRateDenominator")]
        public static extern int getFrameRateDenominator(int handle);

        [DllImport("LibFFMpeg.dll", EntryPoint = "hasAudio")]
        public static extern bool hasAudio(int handle);

        [DllImport("LibFFMpeg.dll", EntryPoint = "setDescription")]
        public static extern void setDescription(int handle, String name);

        [DllImport("LibFFMpeg.dll", EntryPoint = "setWidth")]
        public static extern void setWidth(int handle, int width);

        [DllImport("LibFFMpeg.dll", EntryPoint = "setHeight")]
        public static extern void setHeight(int handle, int height);

        /// <summary>
        /// Only a whole-number rate can be passed here, unlike the float that getFrameRate returns.
        /// </summary>
        [DllImport("LibFFMpeg.dll", EntryPoint = "setFrameRate")]
        public static extern void setFrameRate(int handle, int frameRate);

        [DllImport("LibFFMpeg.dll", EntryPoint = "setTotalFrames")]
        public static extern void setTotalFrames(int handle, int frames);

        [DllImport("LibFFMpeg.dll", EntryPoint = "writeFrame")]
        public static extern void writeFrame(int handle, IntPtr source, int videoLineRate);
    }
}
