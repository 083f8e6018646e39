using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.Definition;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Top level factory for creating EIF input streams. Stream types 
    /// are determined by file suffix.
    /// </summary>
    public class EIFInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Opens an input stream for the supplied eif file using the 
        /// supplied video line rate.
        /// </summary>
        /// <param name="sourceFilePath">A file path for an eif file.</param>
        /// <param name="lineRate">The video line rate of the input file.</param>
        /// <returns>An opened input stream.</returns>
        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            // Each call opens a new stream, and the caller must close it.
            return new EIFInputStream(sourceFilePath, lineRate);

        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();
            // The suffix is given in lower case with no leading dot. A new list is built on every
            // call, so callers may change it.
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
