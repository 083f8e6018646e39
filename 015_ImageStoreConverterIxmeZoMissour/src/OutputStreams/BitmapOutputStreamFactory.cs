/*
 * Creates BitmapOutputStream writers. It reports the file suffixes that the installed GDI+ image
 * encoders can write, alongside a fixed list of six image MIME types.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams;
namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    public class BitmapOutputStreamFactory : FrameOutputStreamFactory
    {
        public FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata)
        {     
            return new BitmapOutputStream(destinationFilePath, metadata);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();

            // The list follows the encoders present at run time, so it can differ between
            // machines. It is rebuilt on each call.
            foreach (ImageCodecInfo info in ImageCodecInfo.GetImageEncoders())
            {
                String encoderExtensionList = info.FilenameExtension;
                String[] encoderExtensions = encoderExtensionList.Split(';');

                foreach (String extension in encoderExtensions)
                {
                    // FilenameExtension holds patterns such as *.BMP;*.DIB;*.RLE. Substring(2)
                    // drops the leading *. and ToLower then gives bmp, dib and rle.
                    String suffix = extension.Substring(2).ToLower();

                    suffixes.Add(suffix);
                }
            }

            return suffixes;
        }

        public List<String> getSupportedMIMETypes()
        {
            List<String> mimeTypes = new List<String>();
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
