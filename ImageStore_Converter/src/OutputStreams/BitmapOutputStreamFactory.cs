/*
 * Offers BitmapOutputStream for every file suffix that an installed GDI+ image encoder declares.
 * ImageIO registers this factory first for output, so createFrameOutputStream never passes these
 * suffixes on to later factories.
 */
namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    using System;
    using System.Drawing.Imaging;
    using System.Collections.Generic;

    public class BitmapOutputStreamFactory : FrameOutputStreamFactory
    {
        public FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata)
        {
            return new BitmapOutputStream(destinationFilePath, metadata);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<string>();
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                String filter = codec.FilenameExtension;
                String[] tmpStrList = filter.Split(';');

                foreach (String tmpStr in tmpStrList)
                {
                    // Encoder filters look like *.JPG;*.JPEG;*.JPE;*.JFIF. Substring(2) drops the
                    // leading *. and ToLower matches ImageIO's lowercased lookup, giving jpg,
                    // jpeg, jpe and jfif.
                    String tmpSuffix = tmpStr.Substring(2).ToLower();
                    suffixes.Add(tmpSuffix);
                }
            }

            return suffixes;
        }

        /// <summary>
        /// A fixed list that does not depend on the encoders enumerated above.
        /// </summary>
        public List<String> getSupportedMIMETypes()
        {
            List<String> mimeTypes = new List<string>();
            mimeTypes.Add("image/tiff");
            mimeTypes.Add("image/png");
            mimeTypes.Add("image/jpeg");
            mimeTypes.Add("image/x-icon");
            mimeTypes.Add("image/gif");
            mimeTypes.Add("image/bmp");

            return mimeTypes;
        }
    }
}
