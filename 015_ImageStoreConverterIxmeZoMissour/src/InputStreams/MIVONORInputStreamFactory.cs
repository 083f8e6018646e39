/*
 * Supplies MIVONOR readers to ImageIO, which registers this factory second, after the bitmap
 * factory, and matches lowercased extensions against its list.
 */
using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;
using ImageStore_Converter.IxmeZo.Missouri.Definition;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{

    /// <summary>
    /// Registers the reader for the "mivonor" file suffix.
    /// </summary>
    internal class MIVONORInputStreamFactory : FrameInputStreamFactory
    {

        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            return new MIVONORInputStream(sourceFilePath, lineRate);
        }

        /// <summary>
        /// A new list on each call, so callers may change it freely; the entry must stay lowercase
        /// to match ImageIO's lowercased extension.
        /// </summary>
        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixList = new List<String>();
            suffixList.Add("mivonor");
            return suffixList;
        }

        public List<String> getSupportedMIMETypes()
        {
            List<String> mimetypeList = new List<String>();
            mimetypeList.Add("image/mivonor");
            return mimetypeList;
        }
    }

}
