using System;
using System.Collections.Generic;

using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Top level factory for creating DALNONEX input streams. Stream types 
    /// are determined by file suffix.
    /// </summary>
    internal class DALNONEXInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Opens an input stream for the supplied DALNONEX file using the 
        /// supplied video line rate.
        /// </summary>
        /// <param name="sourceFilePath">A file path for an DALNONEX file.</param>
        /// <param name="lineRate">The video line rate of the input file.</param>
        /// <returns>An opened input stream.</returns>
        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            // Each call opens a new stream, and the caller must close it.
            return new DALNONEXInputStream(sourceFilePath, lineRate);
        }
        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();
            // The suffix is "gva" and the MIME type is "image/gva". Both lists are built fresh on
            // every call.
            suffixes.Add("gva");
            return suffixes;
        }

        public List<string> getSupportedMIMETypes()
        {
            List<String> suffixes = new List<String>();
            suffixes.Add("image/gva");
            return suffixes;
        }
    }
}
