/*
 * Chooses a reader or writer for a file path by its extension, using two factory registries filled
 * once in the static constructor. Lookups lowercase the extension and walk a registry in
 * registration order, stopping at the first factory that lists it, so a later factory with the
 * same suffix is never reached. Input creation turns an ArgumentException from the factory into a
 * null result, while output creation lets every exception through. The listing methods merge each
 * factory's suffixes or MIME types into a new list on every call.
 */
using System;
using System.Collections.Generic;

using ImageStore_Converter.IxmeZo.Missouri.ImageIO.ByteArrayStreams;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.SingleHandleStreams;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.External;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams;
using ImageStore_Converter.IxmeZo.Missouri.Definition;

namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    public class ImageIO
    {

        /// <summary>
        /// Readers in lookup order; only the static constructor fills it and the input methods read
        /// it, so a factory must be added there to be found.
        /// </summary>
        private static List<FrameInputStreamFactory> inputStreamFactories;

        /// <summary>
        /// Writers in lookup order; DALNONEX, TGA and XtenDD have input factories but no output
        /// factory here, so their suffixes yield no writer unless another writer lists them.
        /// </summary>
        private static List<FrameOutputStreamFactory> outputStreamFactories;

        /// <summary>
        /// Registration order decides which factory wins a shared suffix. The first match is used,
        /// so "mivonor" files go to MIVONOR and never to a factory registered later.
        /// </summary>
        static ImageIO()
        {
            inputStreamFactories = new List<FrameInputStreamFactory>();
            outputStreamFactories = new List<FrameOutputStreamFactory>();

            inputStreamFactories.Add(new BitmapInputStreamFactory());
            inputStreamFactories.Add(new MIVONORInputStreamFactory());

            inputStreamFactories.Add(new FFMpegInputStreamFactory());
            inputStreamFactories.Add(new DALNONEXInputStreamFactory());
            inputStreamFactories.Add(new TGAInputStreamFactory());
            inputStreamFactories.Add(new EIFInputStreamFactory());
            inputStreamFactories.Add(new XtenDDInputStreamFactory());

            outputStreamFactories.Add(new BitmapOutputStreamFactory());
            outputStreamFactories.Add(new MIVONOROutputStreamFactory());
            outputStreamFactories.Add(new EIFOutputStreamFactory());
            outputStreamFactories.Add(new FFMpegOutputStreamFactory());
        }

        /// <summary>
        /// Suffixes from all input factories in registration order; duplicates are kept, so a
        /// suffix listed by two factories appears twice even though only the first factory is ever
        /// used.
        /// </summary>
        public static List<String> getSupportedInputStreamFileSuffixes()
        {
            List<String> suffixList = new List<String>();
            foreach (FrameInputStreamFactory factory in inputStreamFactories)
            {
                suffixList.AddRange(factory.getSupportedFileSuffixes());
            }
            return suffixList;
        }

        /// <summary>
        /// Same merge for MIME types; nothing in this class maps a MIME type back to a factory,
        /// because creation goes by suffix only.
        /// </summary>
        public static List<String> getSupportedInputStreamMIMETypes()
        {
            List<String> mimetypeList = new List<String>();
            foreach (FrameInputStreamFactory factory in inputStreamFactories)
            {
                mimetypeList.AddRange(factory.getSupportedMIMETypes());
            }
            return mimetypeList;
        }

        /// <summary>
        /// Returns null when no factory lists the suffix or when the chosen factory throws
        /// ArgumentException; any other exception propagates to the caller.
        /// </summary>
        public static FrameInputStream createFrameInputStream(String sourceFilePath, VideoLineRate lineRate)
        {
            FrameInputStream inputstream = null;
            // For example, "Clip.MIVONOR" becomes "mivonor". A path with no extension gives "", which no
            // factory lists, so the result is null.
            String fileSuffix = System.IO.Path.GetExtension(sourceFilePath).TrimStart('.').ToLower();
            foreach (FrameInputStreamFactory factory in inputStreamFactories)
            {
                if (factory.getSupportedFileSuffixes().Contains(fileSuffix))
                {
                    try
                    {
                        inputstream = factory.createInputStream(sourceFilePath, lineRate);
                    }
                    catch (ArgumentException)
                    {
                        // The factory rejected the file; null reports that, and the break below
                        // stops the search, so a second factory listing the same suffix is not
                        // tried.
                        inputstream = null;
                    }
                    break;
                }
            }
            return inputstream;
        }

        /// <summary>
        /// Same merge as for input, over the writer registry.
        /// </summary>
        public static List<String> getSupportedOutputStreamFileSuffixes()
        {
            List<String> suffixList = new List<string>();
            foreach (FrameOutputStreamFactory factory in outputStreamFactories)
            {
                suffixList.AddRange(factory.getSupportedFileSuffixes());
            }
            return suffixList;
        }

        public static List<String> getSupportedOutputStreamMIMETypes()
        {
            List<String> mimetypeList = new List<String>();
            foreach (FrameOutputStreamFactory factory in outputStreamFactories)
            {
                mimetypeList.AddRange(factory.getSupportedMIMETypes());
            }
            return mimetypeList;
        }

        /// <summary>
        /// Same first-match lookup as createFrameInputStream but with no catch: null comes back
        /// only when no writer lists the suffix, and the metadata is handed to the factory as
        /// given.
        /// </summary>
        public static FrameOutputStream createFrameOutputStream(String destinationFilePath, Metadata metadata)
        {
            FrameOutputStream outputStream = null;
            String fileSuffix = System.IO.Path.GetExtension(destinationFilePath).TrimStart('.').ToLower();
            foreach (FrameOutputStreamFactory factory in outputStreamFactories)
            {
                if (factory.getSupportedFileSuffixes().Contains(fileSuffix))
                {
                    outputStream = factory.createOutputStream(destinationFilePath, metadata);
                    break;
                }
            }
            return outputStream;
        }
    }
}
