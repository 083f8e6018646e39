/*
 * Contract for a factory that reports its suffixes and MIME types and creates a FrameOutputStream
 * for a destination path and its Metadata.
 */
using System;
using System.Collections.Generic;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    public interface FrameOutputStreamFactory
    {
        List<String> getSupportedFileSuffixes();

        List<String> getSupportedMIMETypes();

        FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata);
    }
}
