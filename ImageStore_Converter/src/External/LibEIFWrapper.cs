using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.External
{
    /// <summary>
    /// P/Invoke declarations for LibEIF.dll. Every call after openEIF takes the int handle it
    /// returned. No CharSet is set, so String and char are marshalled as ANSI and a path must be
    /// expressible in the system code page. A bool return is marshalled as a 4-byte Win32 BOOL, so
    /// the native functions must return int-sized values. getDescription returns IntPtr so the
    /// caller copies the text with PtrToStringAnsi. With a String return type, the marshaller would
    /// try to free the native memory with CoTaskMemFree. Frame buffers hold width * height * 4
    /// bytes; a 1920x1080 frame needs 8,294,400 bytes. writeVideoKeyFrame reads two buffers of that
    /// size, one for the video and one for the key.
    /// </summary>
    public class LibEIFWrapper
    {
        /// <summary>
        /// Opens an EIF input file and returns a handle.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern int openEIF(String sourceFilePath, char mode);

        /// <summary>
        /// Closes an EIF stream using the handle passed in
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void closeEIF(int handle);

        /// <summary>
        /// Gets the length of an EIF stream.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern int getLength(int handle);

        /// <summary>
        /// Reads a frame from EIF file.
        /// Populates 'destination' pointer for 'width' * 'height' * (32/8) (4bytes) bytes.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void readFrame(int handle, IntPtr destination);

        /// <summary>
        /// Does a stream have a key signal? (affirmative if data so far has had a key signal, only has meaning after reading a frame)
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern bool hasKeySignal(int handle);

        /// <summary>
        /// Does a stream have audio? (affirmative if data so far has audio)
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern bool hasAudio(int handle);

        /// <summary>
        /// Does a stream have progressive frames? (affirmative if data so far has progressive frames)
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern bool isProgressive(int handle);

        /// <summary>
        /// Does a stream have segmented frames? (affirmative if a data so far has segmented frames)
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern bool isSegmentedFrame(int handle);

        /// <summary>
        /// Writes a frame to EIF file.
        /// Reads from 'source' pointer for '_width' * '_height' * (32/8) (4bytes) bytes.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void writeFrame(int handle, IntPtr source, int videoLineRate);

        /// <summary>
        /// Writes a Key frame to EIF file.
        /// Reads from 'source' pointer for '_width' * '_height' * (32/8) (4bytes) bytes.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void writeKeyFrame(int handle, IntPtr source);

        /// <summary>
        /// Writes a Video Key frame to EIF file.
        /// Reads from 'vSource' and 'kSource' pointers for '_width' * '_height' * (32/8) (4bytes) bytes.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void writeVideoKeyFrame(int handle, IntPtr vSource, IntPtr kSource, int videoLineRate);

        /// <summary>
        /// Gets the description of this stream.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern IntPtr getDescription(int handle);

        /// <summary>
        /// Gets the width of the stream.
        /// 
        /// WARNING: If width is defined in pixels, some codecs (like DVCPRO) may have inaccurate width data.
        /// DVCPRO483 for example, merely reports width = 480 when actual width is 483.
        /// So don't count on aspect ratios without double-checking.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern int getWidth(int handle);

        /// <summary>
        /// Gets the height of the stream.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern int getHeight(int handle);

        /// <summary>
        /// Gets frame rate.  40 for 25i PAL, 48 for 29.97i NTSC, 320 for 24p, 400 for 25p, 480 for 29.97p/30.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern int getFrameRate(int handle);

        /// <summary>
        /// Sets a stream to enable or disable key frame support.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void enableKeyFrames(int handle, bool enable);

        /// <summary>
        /// Sets a stream to enable or disable audio support.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void EnableAudioStreams(int handle, bool enable);

        /// <summary>
        /// Sets the description of this stream.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void setDescription(int handle, String name);

        /// <summary>
        /// Sets the width of the stream.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void setWidth(int handle, int width);

        /// <summary>
        /// Sets the height of the stream.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void setHeight(int handle, int height);

        /// <summary>
        /// Sets total frame count of the stream.
        /// </summary>
        [DllImport("LibEIF.dll")]
        public static extern void setTotalFrames(int handle, int frames);
    }
}
