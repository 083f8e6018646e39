using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using ImageStore_Converter.IxmeZo.Missouri.Definition;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    /// <summary>
    /// Top level factory for creating bitmap input streams. Stream types 
    /// are determined by file suffix.
    /// </summary>
    public class BitmapInputStreamFactory : FrameInputStreamFactory
    {
        /// <summary>
        /// Opens an input stream for the supplied bitmap file using the 
        /// supplied video line rate.
        /// </summary>
        /// <param name="sourceFilePath">A file path for an bitmap file.</param>
        /// <param name="lineRate">The video line rate of the input file.</param>
        /// <returns>An opened input stream.</returns>
        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            return new BitmapInputStream(sourceFilePath, lineRate);
        }

        public List<String> getSupportedFileSuffixes()
        {
            List<String> suffixes = new List<String>();
            // The list follows whatever decoders GDI+ reports when this is called.
            foreach (ImageCodecInfo info in ImageCodecInfo.GetImageDecoders())
            {
                String extensions = info.FilenameExtension;
                String[] extensionsList = extensions.Split(';');
                foreach (String extension in extensionsList)
                {
                    // FilenameExtension has the form "*.BMP;*.DIB". Substring(2) drops "*." and
                    // ToLower gives "bmp" and "dib".
                    String suffix = extension.Substring(2).ToLower();
                    suffixes.Add(suffix);
                }
            }
            return suffixes;
        }

        /// <summary>
        /// This is a fixed list that is not taken from the decoders, so it can differ from the
        /// supported suffixes.
        /// </summary>
        public List<string> getSupportedMIMETypes()
        {
            List<String> types = new List<String>();
            types.Add("image/tiff");
            types.Add("image/png");
            types.Add("image/jpeg");
            types.Add("image/x-icon");
            types.Add("image/gif");
            types.Add("image/bmp");
            return types;
        }
    }
}
