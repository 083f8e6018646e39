using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Builds a video input stream.
    /// </summary>
    class MSVideoInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Creates a FrameInputStream to stream the file from.
        /// </summary>
        /// <param name="sourceFilePath">Path to the source file.</param>
        /// <returns>FrameInputStream</returns>
        public FrameInputStream createInputStream(string sourceFilePath)
        {
            // Maps the common video suffixes to MSVideoInputStream, which always reports no key
            // signal and no audio.
            return new MSVideoInputStream(sourceFilePath);
        }

        /// <summary>
        /// Gets a list of suffixes that this instance supports.
        /// </summary>
        public List<string> getSupportedFileSuffixes()
        {
            List<string> list = new List<string>();
            // All suffixes go to the same native reader and are listed without a leading dot. Only
            // two MIME types are listed, so a lookup by MIME type covers fewer formats than a
            // lookup by suffix.
            list.Add("avi");
            list.Add("mpe");
            list.Add("mpg");
            list.Add("mpeg");
            list.Add("mov");
            list.Add("flv");
            list.Add("mp4");
            list.Add("wmv");
            return list;
        }

        /// <summary>
        /// Returns a list of MIME types that this instance supports.
        /// </summary>
        public List<string> getSupportedMIMETypes()
        {
            List<string> list = new List<string>();
            list.Add("video/mpeg");
            list.Add("video/x-msvideo");
            return list;
        }
    }
}
