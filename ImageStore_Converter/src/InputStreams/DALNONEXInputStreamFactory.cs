using System;
using System.Collections.Generic;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// A factory for creating an DALNONEXInputStream to decode GVA files.
    /// </summary>
    class DALNONEXInputStreamFactory : FrameInputStreamFactory
    {        
        /// <summary>
        /// Construct a frame input stream for decoding GVA files.
        /// </summary>
        /// <param name="sourceFilePath">The path to the file to open for decoding.</param>
        /// <returns>The input stream for accessing the file.</returns>
        public FrameInputStream createInputStream(string sourceFilePath)
        {
            // This factory maps the "gva" suffix and MIME type to DALNONEXInputStream.
            return new DALNONEXInputStream(sourceFilePath);
        }

        /// <summary>
        /// Get the file suffixes supported by this loader.
        /// </summary>
        /// <returns>A list of supported file suffixes.</returns>
        public List<String> getSupportedFileSuffixes()
        {
            // There is one lowercase suffix with no leading dot, and a fresh list is built on
            // every call.
            List<String> suffixes = new List<string>();
            suffixes.Add("gva");

            return suffixes;
        }

        /// <summary>
        /// Get the MIME types supported by this loader.
        /// </summary>
        /// <returns>A list of supported MIME types.</returns>
        public List<String> getSupportedMIMETypes()
        {
            // The only MIME type is "image/gva", and a fresh list is returned on every call.
            List<String> mimeTypes = new List<string>();
            mimeTypes.Add("image/gva");

            return mimeTypes;
        }
    }
}
