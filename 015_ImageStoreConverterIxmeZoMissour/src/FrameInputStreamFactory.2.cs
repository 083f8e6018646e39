/*
 * Contract for a reader factory: ImageIO picks the first registered factory whose suffix list
 * holds a path's lowercased extension, then calls createInputStream.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;

using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    public interface FrameInputStreamFactory
    {
        FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate);

        List<String> getSupportedFileSuffixes();

        List<String> getSupportedMIMETypes();

    }

}
