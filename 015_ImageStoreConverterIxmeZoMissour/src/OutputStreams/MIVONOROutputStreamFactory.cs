using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{

    /// <summary>
    /// Registers the writer for the "mivonor" file suffix. Suffix matching in ImageIO is lowercase, so
    /// entries must be lowercase.
    /// </summary>
    class MIVONOROutputStreamFactory : FrameOutputStreamFactory
    {

        public FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata)
        {
            return new MIVONOROutputStream(destinationFilePath, metadata);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixList = new List<string>();
            // Must be lowercase to match the lowercased extension that ImageIO looks up.
            suffixList.Add("mivonor");
            return suffixList;
        }

        public List<String> getSupportedMIMETypes()
        {
            List<String> mimetypeList = new List<string>();
            mimetypeList.Add("image/mivonor");
            return mimetypeList;
        }

    }

}
