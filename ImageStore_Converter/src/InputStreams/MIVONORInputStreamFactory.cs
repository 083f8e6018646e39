using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Builds a MIVONOR input stream.
    /// </summary>
    class MIVONORInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Creates a FrameInputStream to stream the file from.
        /// </summary>
        /// <param name="sourceFilePath">Path to the source file.</param>
        /// <returns>FrameInputStream</returns>
        public FrameInputStream createInputStream(string sourceFilePath)
        {
            // Maps the mivonor suffix and the image/mivonor MIME type to a MIVONORInputStream. A new list is
            // built on every call.
            return new MIVONORInputStream(sourceFilePath);
        }

        /// <summary>
        /// Gets a list of suffixes that this instance supports.
        /// </summary>
        public List<string> getSupportedFileSuffixes()
        {
            List<string> list = new List<string>();
            list.Add("mivonor");
            return list;
        }

        /// <summary>
        /// Returns a list of MIME types that this instance supports.
        /// </summary>
        public List<string> getSupportedMIMETypes()
        {
            List<string> list = new List<string>();
            list.Add("image/mivonor");
            return list;
        }
    }
}
