/*
 * Offers TGAInputStream for the tga and tpic suffixes and two Targa MIME types, and creates that
 * stream for a given path.
 */
using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    class TGAInputStreamFactory : FrameInputStreamFactory
    {
        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            return new TGAInputStream(sourceFilePath, lineRate);
        }

        /// <summary>
        /// Builds a new list on each call, in lower case with no dot, which matches the suffix
        /// style of the other factories.
        /// </summary>
        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();
            suffixes.Add("tga");
            suffixes.Add("tpic");
            return suffixes;
        }

        public List<String> getSupportedMIMETypes()
        {
            List<String> mimeTypes = new List<String>();
            mimeTypes.Add("image/x-targa");
            mimeTypes.Add("image/x-tga");            
            return mimeTypes;
        }   
    }
}
