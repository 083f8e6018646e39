/*
 * Creates VideoOutputStream writers and reports avi and movie/avi as their only suffix and MIME
 * type. FFMpegOutputStreamFactory claims the same pair.
 */
using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    class VideoOutputStreamFactory : FrameOutputStreamFactory
    {
        /// <summary>
        /// Each call opens a new native video file through the VideoOutputStream constructor.
        /// </summary>
        public FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata)
        {
            return new VideoOutputStream(destinationFilePath, metadata);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();
            suffixes.Add("avi");
            return suffixes;
        }

        public List<String> getSupportedMIMETypes()
        {
            List<String> mimeTypes = new List<string>();
            mimeTypes.Add("movie/avi");
            return mimeTypes;
        }   
    }
}
