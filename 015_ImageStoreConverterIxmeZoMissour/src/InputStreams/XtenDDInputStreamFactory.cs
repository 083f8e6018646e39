using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Top level factory for creating XtenDD input streams. Stream types 
    /// are determined by file suffix.
    /// </summary>
    internal class XtenDDInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Opens an input stream for the supplied XtenDD file using the 
        /// supplied video line rate.
        /// </summary>
        /// <param name="sourceFilePath">A file path for an XtenDD file.</param>
        /// <param name="lineRate">The video line rate of the input file.</param>
        /// <returns>An opened input stream.</returns>
        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            return new XtenDDInputStream(sourceFilePath, lineRate);
        }
        /// <summary>
        /// The suffix is given in lower case with no leading dot, the same form
        /// BitmapInputStreamFactory produces from the GDI+ decoder list.
        /// </summary>
        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();
            suffixes.Add("xtendd");
            return suffixes;
        }

        public List<string> getSupportedMIMETypes()
        {
            // A new list is built on every call, so a caller may change it without affecting later
            // calls.
            List<String> suffixes = new List<String>();
            suffixes.Add("image/xtendd");
            return suffixes;
        }
    }
}
