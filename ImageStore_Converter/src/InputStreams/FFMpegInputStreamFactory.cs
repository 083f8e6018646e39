using System;
using System.Collections.Generic;
using System.Linq;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// A factory for creating an FFMpegInputStream to decode various MPEG-family codecs.
    /// </summary>
    public class FFMpegInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Construct a FrameInputStream for accessing a file.
        /// </summary>
        /// <param name="sourceFilePath"> The file from which to read frames as images. </param>
        /// <returns>The input stream for accessing the file.</returns>
        public FrameInputStream createInputStream(string sourceFilePath)
        {
            // A new stream is built on every call, and the caller owns it and is expected to close
            // it.
            return new FFMpegInputStream(sourceFilePath);
        }

        /// <summary>
        /// Get the file suffixes supported by this loader.
        /// </summary>
        /// <returns>A list of supported file suffixes.</returns>
        public List<String> getSupportedFileSuffixes()
        {
            // Suffixes are lowercase with no leading dot. A fresh list is built on every call, so
            // a caller can change the list it receives without affecting later calls.
            List<String> suffixes = new List<string>();
            suffixes.Add("avi");
            suffixes.Add("mp4");
            suffixes.Add("mpg");
            suffixes.Add("mpeg");
            suffixes.Add("mov");
            suffixes.Add("mpe");
            suffixes.Add("flv");
            suffixes.Add("wmv");
            suffixes.Add("3gp");
            suffixes.Add("mkv");

            //MPEG audio suffixes
            suffixes.Add("mp1");
            suffixes.Add("mp2");

            //MPEG video suffixes
            suffixes.Add("m1v");
            suffixes.Add("mpv");

            return suffixes;
        }

        /// <summary>
        /// Get the MIME types supported by this loader.
        /// </summary>
        /// <returns>A list of supported MIME types.</returns>
        public List<String> getSupportedMIMETypes()
        {
            // Each entry is "movie/" followed by one of the suffixes listed above, including the
            // audio and video ones. As with the suffixes, a fresh list is returned on every call.
            List<String> mimeTypes = new List<string>();
            mimeTypes.Add("movie/avi");
            mimeTypes.Add("movie/mpe");
            mimeTypes.Add("movie/mpg");
            mimeTypes.Add("movie/mpeg");
            mimeTypes.Add("movie/mov");
            mimeTypes.Add("movie/flv");
            mimeTypes.Add("movie/mp4");
            mimeTypes.Add("movie/wmv");
            mimeTypes.Add("movie/3gp");
            mimeTypes.Add("movie/mkv");

            //MPEG audio types
            mimeTypes.Add("movie/mp1");
            mimeTypes.Add("movie/mp2");

            //MPEG video types
            mimeTypes.Add("movie/m1v");
            mimeTypes.Add("movie/mpv");

            return mimeTypes;
        }
    }
}
