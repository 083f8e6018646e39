namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    using System;

    /// <summary>
    /// Same suffix rule as the input factories: lower case, with no dot.
    /// </summary>
    public interface FrameOutputStreamFactory
    {
        /// <summary>
        /// Exceptions are not caught by createFrameOutputStream and reach its caller.
        /// </summary>
        FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata);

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
