/*
 * Reports which inputs the FFMpeg reader accepts and creates an FFMpegInputStream for a given
 * path. Both lists are built afresh on each call, so a caller can change one without affecting
 * later calls.
 */
using System;
using System.Collections.Generic;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams
{
    public class FFMpegInputStreamFactory : FrameInputStreamFactory
    {
        public FrameInputStream createInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            // The stream's constructor throws ArgumentException when the native open fails, so a
            // bad file surfaces at this call.
            return new FFMpegInputStream(sourceFilePath, lineRate);
        }

        public List<String> getSupportedFileSuffixes()
        {
            // Fourteen lower-case suffixes with no leading dot. All eight suffixes of
            // MSVideoInputStreamFactory are also listed here.
            List<String> suffixes = new List<String>();
            suffixes.Add("avi");
            suffixes.Add("mp4");
            suffixes.Add("mpg");
            suffixes.Add("mpeg");
            suffixes.Add("mov");
            suffixes.Add("mpe");
            suffixes.Add("flv");
            suffixes.Add("wmv");
            suffixes.Add("3gp");
            suffixes.Add("mkv");
            suffixes.Add("mp1");
            suffixes.Add("mp2");
            suffixes.Add("m1v");
            suffixes.Add("mpv");
            return suffixes;
        }

        public List<String> getSupportedMIMETypes()
        {
            // Fourteen entries, one for each suffix above, each formed as movie/ followed by the
            // suffix.
            List<String> mimeTypes = new List<String>();
            mimeTypes.Add("movie/avi");
            mimeTypes.Add("movie/mpe");
            mimeTypes.Add("movie/mpg");
            mimeTypes.Add("movie/mpeg");
            mimeTypes.Add("movie/mov");
            mimeTypes.Add("movie/flv");
            mimeTypes.Add("movie/mp4");
            mimeTypes.Add("movie/wmv");
            mimeTypes.Add("movie/3gp");
            mimeTypes.Add("movie/mkv");
            mimeTypes.Add("movie/mp1");
            mimeTypes.Add("movie/mp2");
            mimeTypes.Add("movie/m1v");
            mimeTypes.Add("movie/mpv");            
            return mimeTypes;
        }      
    }
}
