using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Maps the eif suffix and the image/eif MIME type to an EIFInputStream. Each call builds a new
    /// list, so changing a returned list leaves later calls unaffected.
    /// </summary>
    public class EIFInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Creates a FrameInputStream to stream the file from.
        /// </summary>
        /// <param name="sourceFilePath">Path to the source file.</param>
        /// <returns>FrameInputStream</returns>
        public FrameInputStream createInputStream(string sourceFilePath)
        {
            return new EIFInputStream(sourceFilePath);
        }

        /// <summary>
        /// Gets a list of suffixes that this instance supports.
        /// </summary>
        public List<string> getSupportedFileSuffixes()
        {
            List<string> list = new List<string>();
            // The suffix is listed without a leading dot and in lower case, so callers must
            // compare in that form.
            list.Add("eif");
            return list;
        }

        /// <summary>
        /// Returns a list of MIME types that this instance supports.
        /// </summary>
        public List<string> getSupportedMIMETypes()
        {
            List<string> list = new List<string>();
            list.Add("image/eif");
            return list;
        }
    }
}
