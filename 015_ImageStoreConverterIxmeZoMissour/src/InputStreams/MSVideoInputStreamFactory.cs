/*
 * Maps eight common video suffixes and two MIME types to MSVideoInputStream, and builds that
 * stream for a given path.
 */
using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;
namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// The class has no access modifier, so the factory is internal to the assembly.
    /// </summary>
    class MSVideoInputStreamFactory : FrameInputStreamFactory
    {
        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            return new MSVideoInputStream(sourceFilePath, lineRate);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<string>();
            suffixes.Add("avi");
            suffixes.Add("mpe");
            suffixes.Add("mpg");
            suffixes.Add("mpeg");
            suffixes.Add("mov");
            suffixes.Add("flv");
            suffixes.Add("mp4");
            suffixes.Add("wmv");
            return suffixes;
        }

        public List<String> getSupportedMIMETypes()
        {
            List<String> mimeTypes = new List<string>();
            // Two MIME types in the video/ form cover all eight suffixes, unlike the movie/ names
            // used by FFMpegInputStreamFactory.
            mimeTypes.Add("video/mpeg");
            mimeTypes.Add("video/x-msvideo");
            return mimeTypes;
        }
    }
}
