using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.Definition;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    /// <summary>
    /// Interface for all FrameInputStreamFactory classes.
    /// </summary>
    internal interface FrameInputStreamFactory
    {

        /// <summary>
        /// Creates a new input stream for the given file path using the given image metadata.
        /// </summary>
        /// <param name="sourceFilePath">source file path.</param>
        /// <param name="lineRate">VideoLineRate.</param>
        /// <returns>A new FrameInputStream.</returns>
        FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate);

        /// <summary>
        /// Returns a list of supported file suffixes for this factory.
        /// </summary>
        List<String> getSupportedFileSuffixes();

        /// <summary>
        /// Returns a list of supported MIME types for this factory.
        /// </summary>
        List<String> getSupportedMIMETypes();

    }
}
