using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Builds a TGA input stream.
    /// </summary>
    class TGAInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Creates a FrameInputStream to stream the file from.
        /// </summary>
        /// <param name="sourceFilePath">Path to the source file.</param>
        /// <returns>FrameInputStream</returns>
        public FrameInputStream createInputStream(string sourceFilePath)
        {
            // Both tga and tpic suffixes, and both x-targa and x-tga MIME names, map to the same
            // reader. Suffixes carry no leading dot.
            return new TGAInputStream(sourceFilePath);
        }

        /// <summary>
        /// Gets a list of suffixes that this instance supports.
        /// </summary>
        public List<string> getSupportedFileSuffixes()
        {
            List<string> list = new List<string>();
            list.Add("tga");
            list.Add("tpic");
            return list;
        }

        /// <summary>
        /// Returns a list of MIME types that this instance supports.
        /// </summary>
        public List<string> getSupportedMIMETypes()
        {
            List<string> list = new List<string>();
            list.Add("image/x-targa");
            list.Add("image/x-tga");
            return list;
        }
    }
}
