/*
 * Contract for a writer factory: ImageIO picks the first registered factory listing the lowercased
 * extension, and exceptions from createOutputStream reach ImageIO's caller unchanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    public interface FrameOutputStreamFactory
    {
        FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata);

        List<String> getSupportedFileSuffixes();

        List<String> getSupportedMIMETypes();
    }

}
