/*
 * Picks reader and writer factories by file extension and provides the 4K frame helpers used
 * around them. The static constructor fills three ordered factory lists once. The create methods
 * take the first factory whose suffix list holds the lowercased extension, so list order decides
 * which format claims a suffix that two factories share. The remaining methods work on 3840x2160
 * frames: size checks, splitting into four 1920x1080 pictures by quadrant or by an interleave of
 * two-pixel pairs across alternate rows, saving those to numbered files, and centring a frame on a
 * black 4K or HD canvas.
 */
namespace ImageStore_Converter.IxmeZo.Missouri.ImageIO
{
    using System;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Collections.Generic;

    using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;
    using ImageStore_Converter.IxmeZo.Missouri.ImageIO.OutputStreams;

    public class ImageIO
    {
        /**
        * 4K resolution
        **/
        const int width4K = 3840;
        const int height4K = 2160;

        /// <summary>
        /// Number of 1920x1080 pictures one 3840x2160 frame is split into; the split methods size
        /// their arrays with it.
        /// </summary>
        static int numQuads = 4;

        /// <summary>
        /// These lists are searched in insertion order. inputStreamStillFactories is read only by
        /// isStill, while inputStreamFactories serves all reading. BitmapOutputStreamFactory is
        /// added first to the output list, so every GDI+ encoder suffix it lists goes to it before
        /// any later writer is asked.
        /// </summary>
        private static List<FrameInputStreamFactory> inputStreamFactories;
        private static List<FrameOutputStreamFactory> outputStreamFactories;
        private static List<FrameInputStreamFactory> inputStreamStillFactories;
        static ImageIO()
        {
            inputStreamFactories = new List< FrameInputStreamFactory >();
            inputStreamStillFactories = new List<FrameInputStreamFactory>();
            outputStreamFactories = new List<FrameOutputStreamFactory>();

            //still file input stream only
            inputStreamStillFactories.Add(new BitmapInputStreamFactory());
            inputStreamStillFactories.Add(new MIVONORInputStreamFactory());
            inputStreamStillFactories.Add(new TGAInputStreamFactory());

            // Order matters: the first factory in this list that names a suffix is the one
            // createFrameInputStream uses.
            inputStreamFactories.Add(new BitmapInputStreamFactory());
            inputStreamFactories.Add(new MIVONORInputStreamFactory());
            inputStreamFactories.Add(new FFMpegInputStreamFactory());
            inputStreamFactories.Add(new DALNONEXInputStreamFactory());
            inputStreamFactories.Add(new TGAInputStreamFactory());
            inputStreamFactories.Add(new EIFInputStreamFactory());
            inputStreamFactories.Add(new XtenDDInputStreamFactory());

            //write  outputStreamFactories
            outputStreamFactories.Add(new BitmapOutputStreamFactory());
            outputStreamFactories.Add(new MIVONOROutputStreamFactory());
            outputStreamFactories.Add(new EIFOutputStreamFactory());
            outputStreamFactories.Add(new FFMpegOutputStreamFactory());
        }

        /// <summary>
        /// Joins each factory's list in registration order; AddRange does no filtering, so a suffix
        /// offered by two factories appears twice.
        /// </summary>
        public static List<String> getSupportedInputStreamFileSuffixes()
        {
            List<String> suffixes = new List<string>();
            foreach (FrameInputStreamFactory fisf in inputStreamFactories)
            {
                suffixes.AddRange(fisf.getSupportedFileSuffixes());
            }

            return suffixes;
        }

        public static List<String> getSupportedInputStreamMIMETypes()
        {
            List<String> mimeTypes = new List<string>();
            foreach (FrameInputStreamFactory fisf in inputStreamFactories)
            {
                mimeTypes.AddRange(fisf.getSupportedMIMETypes());
            }

            return mimeTypes;
        }

        /// <summary>
        /// Returns null both when no factory lists the suffix and when the matching factory throws.
        /// The loop stops at the first match, so a later factory for the same suffix is never
        /// tried.
        /// </summary>
        public static FrameInputStream createFrameInputStream(String sourceFilePath)
        {
            FrameInputStream inputStream = null;
            // Example: C:\in\Clip.TGA gives tga. A path with no extension makes GetExtension
            // return an empty string, and Substring(1) then throws ArgumentOutOfRangeException to
            // the caller, outside the try.
            String fileSuffix = Path.GetExtension(sourceFilePath).Substring(1).ToLower();

            foreach (FrameInputStreamFactory ifsf in inputStreamFactories)
            {
                if (ifsf.getSupportedFileSuffixes().Contains(fileSuffix))
                {
                    try
                    {
                        inputStream = ifsf.createInputStream(sourceFilePath);
                    }
                    catch
                    { inputStream = null; }
                    break;
                }
            }

            return inputStream;
        }

        /// <summary>
        /// Decides from the suffix alone, without opening the file; any extension missing from the
        /// still list gives false.
        /// </summary>
        public static bool isStill(String sourceFilePath)
        {
            String fileSuffix = Path.GetExtension(sourceFilePath).Substring(1).ToLower();
            foreach (FrameInputStreamFactory ifsf in inputStreamStillFactories)
            {
                if (ifsf.getSupportedFileSuffixes().Contains(fileSuffix))
                {
                    return true;
                }
            }

            return false;

        }

        /// <summary>
        /// Decodes the whole file just to read its size. A load failure, or an InvalidCastException
        /// from a file that decodes to a metafile rather than a Bitmap, is caught and gives false.
        /// </summary>
        public static bool is4KImage(String filePath)
        {
            Bitmap image = null;
            try
            {
                image = (Bitmap)Image.FromFile(filePath);
            }
            catch (Exception ex)
            {
            }

            if (image != null)
            {
                // Only the exact size 3840x2160 counts, so 4096x2160 gives false.
                bool is4K = (image.Width == width4K) && (image.Height == height4K);
                image.Dispose();
                return is4K;
            }
            else
                return false;
        }

        public static bool is4KImageBitmap(Bitmap frame)
        {
            if (frame != null)
                return (frame.Width == width4K) && (frame.Height == height4K);
            else
                return false;
        }

        /// <summary>
        /// The threshold is 3840 * 0.75 = 2880, compared as a double: 2879 gives true and 2880
        /// gives false.
        /// </summary>
        public static bool isLessThan4KWidth(int width)
        {
            return (width < width4K * 0.75);
        }

        /// <summary>
        /// The threshold is 2160 * 0.75 = 1620: 1619 gives true and 1620 gives false.
        /// </summary>
        public static bool isLessThan4KHeight(int height)
        {
            return (height < height4K * 0.75);
        }

        /// <summary>
        /// Splits the picture at filePath into four interleaved 1920x1080 files in tempDir, named
        /// from startID as four digits plus the source extension. For example, startID 12 and a
        /// .png source give 0012.png to 0015.png. startID is a value parameter, so the caller's
        /// counter does not advance. Any exception becomes false, and files saved before the
        /// exception stay on disk.
        /// </summary>
        public static bool generate2SI(String filePath, uint startID, String tempDir)
        {
            Bitmap image = null;
            bool ret = true;
            Bitmap[] quads = new Bitmap[numQuads];
            try
            {
                if (Path.GetExtension(filePath) == ".tga")
                {
                }
                else
                {
                    image = (Bitmap)Bitmap.FromFile(filePath);
                }

                Bitmap newBitmap = null;
                // Redrawing onto a new bitmap leaves only 32bpp ARGB or 24bpp RGB, the two layouts
                // the byte walk below handles (8 or 6 bytes per two-pixel step); every other
                // format, including 32bpp RGB, becomes 24bpp.
                if (image.PixelFormat == PixelFormat.Format32bppArgb)
                    newBitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
                else
                    newBitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);

                // Copying the DPI keeps DrawImage(image, 0, 0) at one source pixel per destination
                // pixel; with a different resolution that overload would scale the image.
                newBitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                Graphics g = Graphics.FromImage(newBitmap);
                g.DrawImage(image, 0, 0);
                g.Dispose();
                image.Dispose();
                image = newBitmap;

                int sourceX = 0;
                int sourceY = 0;
                BitmapData[] datacopy = new BitmapData[4];
                IntPtr[] scansptr = new IntPtr[numQuads];
                int[] scanbytes = new int[numQuads];
                for (int i = 0; i < quads.Length; i++)
                {
                    // Each quad first receives one quadrant at native scale: index 0 is top-left,
                    // 1 top-right, 2 bottom-left and 3 bottom-right. For a 3840x2160 source, quad
                    // 3 takes the source rectangle (1920, 1080, 1920, 1080).
                    quads[i] = new Bitmap(1920, 1080, image.PixelFormat);
                    Graphics grap = Graphics.FromImage(quads[i]);

                    sourceX = (i == 1 || i == 3) ? 1 : 0;
                    sourceY = (i == 2 || i == 3) ? 1 : 0;
                    grap.DrawImage(image, new Rectangle(0, 0, image.Width / 2, image.Height / 2), new Rectangle(sourceX * (image.Width / 2), sourceY * (image.Height / 2), image.Width / 2, image.Height / 2), GraphicsUnit.Pixel);

                    grap.Dispose();
                    // The quads stay locked until the end, so the filled arrays can be copied back
                    // through scansptr; stride times height sizes each array to the whole locked
                    // buffer.
                    datacopy[i] = quads[i].LockBits(new Rectangle(0, 0, quads[i].Width, quads[i].Height), ImageLockMode.ReadWrite, image.PixelFormat);
                    scansptr[i] = datacopy[i].Scan0;
                    scanbytes[i] = Math.Abs(datacopy[i].Stride) * quads[i].Height;
                }

                byte[][] rgbValues = new byte[][] { new byte[scanbytes[0]], new byte[scanbytes[1]], new byte[scanbytes[2]], new byte[scanbytes[3]] };
                for (int i = 0; i < rgbValues.Length; i++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(scansptr[i],
                        rgbValues[i], 0,
                        scanbytes[i]);
                }

                // copy original image and un-interleave data back:
                BitmapData pictCopy = image.LockBits(new Rectangle(0, 0,
                    image.Width, image.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite,
                    image.PixelFormat);
  
                // get point to array start:
                IntPtr ptrCopy = pictCopy.Scan0;
                int byteLenCopy = Math.Abs(pictCopy.Stride) * image.Height;
                byte[] rgbCopy = new byte[byteLenCopy];
                // copy all pixel data:
                                                   
                System.Runtime.InteropServices.Marshal.Copy(ptrCopy,
                         rgbCopy, 0,
                        byteLenCopy);

                int curPix = 0;
                int cnt = 1;
                int curBitmap = 1;
                int[] bytecnt = new int[numQuads];
                int byteStart = 0;
                // Each step copies two adjacent pixels (2 x 4 or 2 x 3 bytes). On the first source
                // row the pairs alternate between quad 1 and quad 2 (curBitmap is 1-based), on the
                // next row between quads 3 and 4, and so on, so each quad gets every other pair of
                // every other row.
                int byteperpix = image.PixelFormat == PixelFormat.Format32bppArgb ? 8 : 6;
                for (int i = 0; i < rgbCopy.Length; i += byteperpix )
                {
                    for (int j = 0; j < byteperpix; j++)
                    {
                        rgbValues[curBitmap - 1][byteStart + j] = rgbCopy[i+j];
                    }
                    bytecnt[curBitmap - 1] += byteperpix;
                    // byteStart becomes the fill position of the quad that takes the next pair:
                    // after quad 1 it reads quad 2's counter, after quad 2 quad 1's, and the same
                    // for 3 and 4. Example on the first row in 32bpp: pair 0 goes to quad 1 at
                    // offset 0, pair 1 to quad 2 at 0, pair 2 to quad 1 at 8.
                    byteStart = (curBitmap == 1 || curBitmap == 3) ? bytecnt[curBitmap] : bytecnt[curBitmap - 2];
                    curBitmap += (curBitmap % 2) == 0 ? -1 : 1;
                    curPix += 2;
                    // curPix counts source pixels, two per step, so a row ends at 3840, and the
                    // walk lines up with source rows only for a 3840-pixel width with no row
                    // padding. cnt counts rows from 1, so odd rows feed quads 1 and 2 and even
                    // rows feed quads 3 and 4; each row starts on the left quad of its pair, at
                    // that quad's own counter.
                    if(curPix == width4K)
                    {
                        curPix = 0;
                        cnt++;
                        if ((cnt % 2) == 0)
                        {
                            curBitmap = 3;
                            byteStart = bytecnt[2];
                        }
                        else
                        {
                            curBitmap = 1;
                            byteStart = bytecnt[0];
                        }
                  }

                }

                System.Runtime.InteropServices.Marshal.Copy(rgbCopy, 0, ptrCopy, byteLenCopy);
                image.UnlockBits(pictCopy);

                // Copying each array into its still-locked Scan0 and then calling UnlockBits
                // commits the interleaved pixels to the quad, so the Save that follows writes
                // them.
                for (int i = 0; i < quads.Length; i++)
                {
                    String newFilePath = tempDir + "\\" + startID.ToString("0000") + Path.GetExtension(filePath);
                    System.Runtime.InteropServices.Marshal.Copy(rgbValues[i],
                        0, scansptr[i],
                        scanbytes[i]);
                    quads[i].UnlockBits(datacopy[i]);
                    quads[i].Save(newFilePath);
                    startID++;
                    quads[i].Dispose();
                    quads[i] = null;
                }

                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
                if(newBitmap != null)
                {
                    newBitmap.Dispose();
                    newBitmap = null;
                }
                // Forces a full collection once the 4K pixel buffers are no longer referenced.
                GC.Collect();
            }
            catch (Exception ex)
            {
                ret = false;
                if (image != null)
                    image.Dispose();
            }
            return ret;
        }

        /// <summary>
        /// Same interleave split as generate2SI, but the four 1920x1080 bitmaps are returned to the
        /// caller, who then owns them, instead of being saved. The caller's bitmap is not disposed:
        /// img points to the internal copy by the time cleanup runs. Any exception is swallowed and
        /// the array is returned as it stands, so entries may be null.
        /// </summary>
        public static Bitmap[] generate2SIBitmapList(Bitmap img)
        {
            Bitmap[] quads = new Bitmap[numQuads];
            try
            {
                Bitmap newBitmap = null;
                if (img.PixelFormat == PixelFormat.Format32bppArgb)
                    newBitmap = new Bitmap(img.Width, img.Height, PixelFormat.Format32bppArgb);
                else
                    newBitmap = new Bitmap(img.Width, img.Height, PixelFormat.Format24bppRgb);

                newBitmap.SetResolution(img.HorizontalResolution, img.VerticalResolution);
                Graphics g = Graphics.FromImage(newBitmap);
                g.DrawImage(img, 0, 0);
                g.Dispose();
                img = newBitmap;

                int sourceX = 0;
                int sourceY = 0;
                BitmapData[] datacopy = new BitmapData[4];
                IntPtr[] scansptr = new IntPtr[numQuads];
                int[] scanbytes = new int[numQuads];
                for (int i = 0; i < quads.Length; i++)
                {
                    if (img.PixelFormat == PixelFormat.Undefined)
                        quads[i] = new Bitmap(1920, 1080, PixelFormat.Format32bppArgb);
                    else
                        quads[i] = new Bitmap(1920, 1080, img.PixelFormat);

                    Graphics grap = Graphics.FromImage(quads[i]);

                    sourceX = (i == 1 || i == 3) ? 1 : 0;
                    sourceY = (i == 2 || i == 3) ? 1 : 0;
                    grap.DrawImage(img, new Rectangle(0, 0, img.Width / 2, img.Height / 2), new Rectangle(sourceX * (img.Width / 2), sourceY * (img.Height / 2), img.Width / 2, img.Height / 2), GraphicsUnit.Pixel);

                    grap.Dispose();
                    datacopy[i] = quads[i].LockBits(new Rectangle(0, 0, quads[i].Width, quads[i].Height), ImageLockMode.ReadWrite, img.PixelFormat);
                    scansptr[i] = datacopy[i].Scan0;
                    scanbytes[i] = Math.Abs(datacopy[i].Stride) * quads[i].Height;
                }

                byte[][] rgbValues = new byte[][] { new byte[scanbytes[0]], new byte[scanbytes[1]], new byte[scanbytes[2]], new byte[scanbytes[3]] };
                for (int i = 0; i < rgbValues.Length; i++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(scansptr[i],
                        rgbValues[i], 0,
                        scanbytes[i]);
                }

                // copy original image and un-interleave data back:
                BitmapData pictCopy = img.LockBits(new Rectangle(0, 0,
                    img.Width, img.Height), System.Drawing.Imaging.ImageLockMode.ReadWrite,
                    img.PixelFormat);

                // get point to array start:
                IntPtr ptrCopy = pictCopy.Scan0;
                int byteLenCopy = Math.Abs(pictCopy.Stride) * img.Height;
                byte[] rgbCopy = new byte[byteLenCopy];
                // copy all pixel data:

                System.Runtime.InteropServices.Marshal.Copy(ptrCopy,
                         rgbCopy, 0,
                        byteLenCopy);

                int curPix = 0;
                int cnt = 1;
                int curBitmap = 1;
                int[] bytecnt = new int[numQuads];
                int byteStart = 0;
                int byteperpix = img.PixelFormat == PixelFormat.Format32bppArgb ? 8 : 6;
                for (int i = 0; i < rgbCopy.Length; i += byteperpix)
                {
                    for (int j = 0; j < byteperpix; j++)
                    {
                        rgbValues[curBitmap - 1][byteStart + j] = rgbCopy[i + j];
                    }
                    bytecnt[curBitmap - 1] += byteperpix;
                    byteStart = (curBitmap == 1 || curBitmap == 3) ? bytecnt[curBitmap] : bytecnt[curBitmap - 2];
                    curBitmap += (curBitmap % 2) == 0 ? -1 : 1;
                    curPix += 2;
                    if (curPix == width4K)
                    {
                        curPix = 0;
                        cnt++;
                        if ((cnt % 2) == 0)
                        {
                            curBitmap = 3;
                            byteStart = bytecnt[2];
                        }
                        else
                        {
                            curBitmap = 1;
                            byteStart = bytecnt[0];
                        }
                    }
                }

                System.Runtime.InteropServices.Marshal.Copy(rgbCopy, 0, ptrCopy, byteLenCopy);
                img.UnlockBits(pictCopy);

                for (int i = 0; i < quads.Length; i++)
                {
                    System.Runtime.InteropServices.Marshal.Copy(rgbValues[i],
                        0, scansptr[i],
                        scanbytes[i]);
                    quads[i].UnlockBits(datacopy[i]);
                }

                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
                if (newBitmap != null)
                {
                    newBitmap.Dispose();
                    newBitmap = null;
                }
                GC.Collect();
            }
            catch (Exception ex) { }
            return quads;
        }


        /// <summary>
        /// Cuts frame into its four quadrants at native scale, in the order top-left, top-right,
        /// bottom-left, bottom-right, each on a new 1920x1080 bitmap in the default 32bpp ARGB
        /// format. On success the frame is disposed, so the caller gives up ownership; after an
        /// exception it is not disposed and entries may be null. A source smaller than 3840x2160
        /// leaves the rest of each quad undrawn.
        /// </summary>
        public static Bitmap[] generateQuadBitmapList(Bitmap frame)
        {
            Bitmap[] quads = new Bitmap[numQuads];
            try
            {
                Graphics grap;
                int sourceY = 0;
                int sourceX = 0;
                for (int i = 0; i < numQuads; i++)
                {
                    quads[i] = new Bitmap(1920, 1080);
                    grap = Graphics.FromImage(quads[i]);

                    sourceX = (i == 1 || i == 3) ? 1 : 0;
                    sourceY = (i == 2 || i == 3) ? 1 : 0;
                    grap.DrawImage(frame, new Rectangle(0, 0, frame.Width / 2, frame.Height / 2), new Rectangle(sourceX * (frame.Width / 2), sourceY * (frame.Height / 2), frame.Width / 2, frame.Height / 2), GraphicsUnit.Pixel);

                    grap.Dispose();
                }

                if(frame != null)
                {
                    frame.Dispose( );
                    frame = null;
                }
                GC.Collect();
            }
            catch (Exception ex)
            { }

            return quads;
        }

        /// <summary>
        /// File-to-file form of the quadrant cut. It loads filePath and saves the quadrants to
        /// tempDir as startID, startID+1 and so on, formatted 0000 with the source extension, and
        /// returns false on any exception. Example: startID 40 with a .bmp source writes 0040.bmp
        /// to 0043.bmp.
        /// </summary>
        public static bool generateQuad(String filePath, uint startID, String tempDir)
        {
            bool ret = true;
            try
            {
                Bitmap image = null;
                image = (Bitmap)Bitmap.FromFile(filePath);
                Bitmap quad;
                Graphics grap;
                int sourceY = 0;
                int sourceX = 0;
                String newFilePath = null;
                for (int i = 0; i < 4; i++)
                {
                    newFilePath = tempDir + "\\" + startID.ToString("0000") + Path.GetExtension(filePath);

                    quad = new Bitmap(1920, 1080);
                    grap = Graphics.FromImage(quad);

                    sourceX = (i == 1 || i == 3) ? 1 : 0;
                    sourceY = (i == 2 || i == 3) ? 1 : 0;
                    grap.DrawImage(image, new Rectangle(0, 0, image.Width / 2, image.Height / 2), new Rectangle(sourceX * (image.Width / 2), sourceY * (image.Height / 2), image.Width / 2, image.Height / 2), GraphicsUnit.Pixel);

                    grap.Dispose();
                    quad.Save(newFilePath);
                    startID++;
                    quad.Dispose();
                    quad = null;
                }
                if (image != null)
                {
                    image.Dispose();
                    image = null;
                }
                GC.Collect();
            }
            catch (Exception ex)
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Centres frame at native size on a black 3840x2160 canvas in the same pixel format;
        /// nothing is scaled. Example: a 1920x1080 frame is placed at (960, 540). A frame larger
        /// than 4K gets negative offsets and is cropped evenly on both sides. The caller keeps
        /// ownership of frame and owns the result.
        /// </summary>
        public static Bitmap upconvertImage(Bitmap frame, String filePath)
        {
            Bitmap newBitmap = new Bitmap(width4K, height4K, frame.PixelFormat);
            // Graphics.FromImage throws for indexed pixel formats, so an indexed frame fails at
            // this step.
            Graphics grap = Graphics.FromImage(newBitmap);
            grap.Clear(Color.Black);
            grap.DrawImage(frame, new Rectangle((width4K - frame.Width) / 2, (height4K - frame.Height) / 2, frame.Width, frame.Height), new Rectangle(0, 0, frame.Width, frame.Height), System.Drawing.GraphicsUnit.Pixel);
            grap.Dispose();
            return newBitmap;
        }

        /// <summary>
        /// Centres the frame the same way on a black 1920x1080 canvas, cropping rather than
        /// scaling: a 3840x2160 frame gets offset (-960, -540), so only its central 1920x1080
        /// region is kept.
        /// </summary>
        public static Bitmap downconvertImage(Bitmap frame, String filePath)
        {
            Bitmap newBitmap = new Bitmap(1920, 1080, frame.PixelFormat);
            Graphics grap = Graphics.FromImage(newBitmap);
            grap.Clear(Color.Black);
            grap.DrawImage(frame, new Rectangle((1920 - frame.Width) / 2, (1080 - frame.Height) / 2, frame.Width, frame.Height), new Rectangle(0, 0, frame.Width, frame.Height), System.Drawing.GraphicsUnit.Pixel);
            grap.Dispose();
            return newBitmap;
        }

        public static List<String> getSupportedOutputStreamFileSuffixes()
        {
            List<String> suffixes = new List<string>();
            foreach (FrameOutputStreamFactory fosf in outputStreamFactories)
            {
                suffixes.AddRange(fosf.getSupportedFileSuffixes());
            }

            return suffixes;
        }

        public static List<String> getSupportedOutputStreamMIMETypes()
        {
            List<String> mimeTypes = new List<string>();
            foreach (FrameOutputStreamFactory fosf in outputStreamFactories)
            {
                mimeTypes.AddRange(fosf.getSupportedMIMETypes());
            }

            return mimeTypes;
        }

        /// <summary>
        /// Unlike createFrameInputStream, nothing is caught here: a factory exception reaches the
        /// caller, and null comes back only when no factory lists the suffix. A path without an
        /// extension throws from Substring(1), as on the input side.
        /// </summary>
        public static FrameOutputStream createFrameOutputStream(String destinationFilePath, Metadata metadata)
        {
            FrameOutputStream outputStream = null;
            String fileSuffix = Path.GetExtension(destinationFilePath).Substring(1).ToLower();

            foreach (FrameOutputStreamFactory ofsf in outputStreamFactories)
            {
                if (ofsf.getSupportedFileSuffixes().Contains(fileSuffix))
                {
                    outputStream = ofsf.createOutputStream(destinationFilePath, metadata);
                    break;
                }
            }

            return outputStream;
        }
    }
}
