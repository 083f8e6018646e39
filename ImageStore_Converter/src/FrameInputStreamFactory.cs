/*
 * Contract for a factory that reports the file suffixes and MIME types it handles and opens a
 * FrameInputStream for a path.
 */
using System;
using System.Collections.Generic;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    public interface FrameInputStreamFactory
    {
        List<String> getSupportedFileSuffixes();
        List<String> getSupportedMIMETypes();
        FrameInputStream createInputStream(String sourceFilePath);
    }
}
