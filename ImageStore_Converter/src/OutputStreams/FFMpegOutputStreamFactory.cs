/*
 * Creates FFMpegOutputStream writers and claims only the avi suffix and the movie/avi MIME type.
 */
using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    /// <summary>
    /// VideoOutputStreamFactory claims the same suffix and MIME type, so both writers match an avi
    /// path.
    /// </summary>
    class FFMpegOutputStreamFactory : FrameOutputStreamFactory
    {
        public FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata)
        {
            return new FFMpegOutputStream(destinationFilePath, metadata);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();
            suffixes.Add("avi");
            return suffixes;
        }

        public List<String> getSupportedMIMETypes()
        {
            List<String> mimeTypes = new List<String>();
            mimeTypes.Add("movie/avi");
            return mimeTypes;
        }   
    }
}
