using System;
using System.Collections.Generic;

using System.Drawing.Imaging;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
	// <summary>
    // This class is an implementation of FrameInputStreamFactory. This class
    // will provide a list of recognized MIME types and File Suffixes of the Image file/Bitmap input stream.
    // Has a method to create a new instance of BitmapInputStream.
    // </summary>
    // 
    public class BitmapInputStreamFactory : FrameInputStreamFactory
    {
        // <summary>
        // See FrameInputStreamFactory.createInputStream(string).
        // </summary>
        // <exception cref="IOException"/>
        // 
        public FrameInputStream createInputStream(String sourceFilePath)
        {
            return new BitmapInputStream(sourceFilePath);
        }

        // <summary>
        // See FrameInputStreamFactory.getSupportedFileSuffixes().
        // </summary>
        // 
        public List<String> getSupportedFileSuffixes()
        {

            List<String> result = new List<string>();
            // Suffixes come from the GDI+ decoders installed on the machine. A pattern such as
            // "*.JPG;*.JPEG" gives "jpg" and "jpeg".
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach ( ImageCodecInfo codec in codecs)
            {
                string str = codec.FilenameExtension;
                string[] strArray = str.Split(';');
                foreach ( string s in strArray)
                {
                    // trim the "*." do lower case 
                    string fsuffix = s.Substring(2).ToLower();
                    result.Add(fsuffix);
                }

            }
            return result;
        }

        // <summary>
        // See FrameInputStreamFactory.getSupportedMIMETypes().
        // </summary>
        // 
        public List<String> getSupportedMIMETypes()
        {

            // This fixed list does not depend on the decoders that are installed.
            List<String> result = new List<string>();
            result.Add("image/tiff");
            result.Add("image/png");
            result.Add("image/jpeg");
            result.Add("image/jpg");
            result.Add("image/x-icon");
            result.Add("image/gif");
            result.Add("image/bmp");

            return result;
        }
    }
}
