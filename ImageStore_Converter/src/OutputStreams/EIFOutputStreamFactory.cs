using System;
using System.Collections.Generic;


namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams
{
    // <summary>
    // This class is an implementation of FrameOutputStreamFactory. This class
    // is used for obtaining a list of recognized MIMEtypes and file suffixes
    // of the EIF file format and creates a new instance of EIFOutputStream.
    // </summary>
    // 
    internal class EIFOutputStreamFactory : FrameOutputStreamFactory
    {
        // <summary>
        // See FrameOutputStreamFactory.createInputStream(string, Metadata).
        // </summary>
        // 
        public FrameOutputStream createOutputStream(String destinationFilePath, Metadata metadata)
        {
            // Creating the stream opens the destination file at once, so this can throw library or
            // IO errors.
            return new EIFOutputStream(destinationFilePath, metadata);
        }

        // <summary>
        // See FrameOutputStreamFactory.getSupportedFileSuffixes().
        // </summary>
        // 
        public List<String> getSupportedFileSuffixes()
        {
            // Suffixes are lower case and have no leading dot.
            List<String> result = new List<string>();
            result.Add("eif");
            return result;
        }

        // <summary>
        // See FrameOutputStreamFactory.getSupportedMIMETypes().
        // </summary>
        // 
        public List<String> getSupportedMIMETypes()
        {
            // This stream has a single MIME type.
            List<String> result = new List<string>();
            result.Add("image/eif");
            return result;
        }
    }
}
