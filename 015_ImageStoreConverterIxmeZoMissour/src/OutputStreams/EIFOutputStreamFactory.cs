using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    /// <summary>
    /// Top level factory for creating EIF output streams. Stream types 
    /// are determined by file suffix.
    /// </summary>
    internal class EIFOutputStreamFactory : FrameOutputStreamFactory
    {
        /// <summary>
        /// Opens an output stream for the supplied EIF file.
        /// </summary>
        /// <param name="destinationFilePath">destination file path.</param>
        /// <param name="metadata">target metadata.</param>
        /// <returns>An opened output stream.</returns>
        public FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata)
        {
            // Each call opens a new EIF file for writing, and the caller must close the stream.
            return new EIFOutputStream(destinationFilePath, metadata);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();

            // The suffix is given in lower case with no leading dot. A new list is built on every
            // call.
            suffixes.Add("eif");

            return suffixes;
        }

        public List<string> getSupportedMIMETypes()
        {
            List<String> suffixes = new List<String>();

            suffixes.Add("image/eif");

            return suffixes;
        }
    }
}
