namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    using System;

    /// <summary>
    /// Contract for ImageIO lookups. Suffixes are compared with the lower-cased extension minus its
    /// dot, so entries must be lower case with no dot.
    /// </summary>
    public interface FrameInputStreamFactory
    {
        /// <summary>
        /// May throw. createFrameInputStream turns a throw into a null result.
        /// </summary>
        FrameInputStream createInputStream(String sourceFilePath);

        /**
     * Gets the supported file suffixes of this factory. Suffix means file extension.
     * For example, dalnonex, gvr, epo.
     *
     * @return    supported file suffixes
     */
        System.Collections.Generic.List<String> getSupportedFileSuffixes();

        /**
         * Gets the supported MIME types of this factory. There are some well defined MIME types in which apple.avi MIME type is video/x-msvideo
         * Please refer to the host developer's MIME types.
         * 
         * @return    supported MIME types
         */
        System.Collections.Generic.List<String> getSupportedMIMETypes();
    }
}
