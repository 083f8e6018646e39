using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using ImageStore_Converter.IxmeZo.Missouri.Definition;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO;

namespace ImageStoreConverterApp
{
    /// <summary>
    /// Runs one command of the menu's image-store library page (runImageStoreApp) through ImageIO.
    /// Each output line reaches the page as a status message; the exit code is 0 on success,
    /// otherwise 1. The page escapes the paths it sends (Uri.EscapeUriString) so that each stays one
    /// argument. Split parts and clips of consecutive IDs are named as ImageIO names them: the
    /// folder, a backslash, the four-digit ID and the extension.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Why a file that the image store keeps as .isf is not written.
        /// </summary>
        const string NoIsfWriter = "no ISF writer or codec is in this build";

        static int Main(string[] args)
        {
            try
            {
                if (args.Length < 2)
                {
                    Console.WriteLine("Usage: ImageStoreConverterApp is4k|is8k PATH, gen2SI|gen4k|gen8K2SI|gen8KSDQS PATH ID DIR, convert ..., createclipseq ... or createclip4kseq ...");
                    return 1;
                }

                string command = args[0];
                string path = Uri.UnescapeDataString(args[1]);
                bool done;
                switch (command)
                {
                    case "is4k":
                        done = ImageIO.is4KImage(path);
                        Console.WriteLine(path + (done ? " is a 4K image" : " is not a 4K image"));
                        break;

                    case "is8k":
                        done = is8KImage(path);
                        Console.WriteLine(path + (done ? " is an 8K image" : " is not an 8K image"));
                        break;

                    case "gen2SI":
                    case "gen4k":
                    case "gen8K2SI":
                    case "gen8KSDQS":
                        if (args.Length < 4)
                        {
                            Console.WriteLine(command + " needs PATH ID DIR");
                            return 1;
                        }
                        uint startID = uint.Parse(args[2]);
                        string tempDir = Uri.UnescapeDataString(args[3]);
                        Console.WriteLine("Splitting " + path + " into " + (command.StartsWith("gen8K") ? "4K" : "HD") + " images from ID " + startID.ToString("0000"));
                        // gen2SI and gen8K2SI split two-sample interleaved, gen4k and gen8KSDQS into
                        // the four quadrants.
                        if (command == "gen2SI")
                            done = ImageIO.generate2SI(path, startID, tempDir);
                        else if (command == "gen4k")
                            done = ImageIO.generateQuad(path, startID, tempDir);
                        else
                            done = generate8K(path, startID, tempDir, command == "gen8K2SI");
                        Console.WriteLine(done ? "Split " + path : "Unable to split " + path);
                        break;

                    case "convert":
                        done = convert(args);
                        break;

                    case "createclipseq":
                        done = createClipSequence(args);
                        break;

                    case "createclip4kseq":
                        done = createClip4KSequence(args);
                        break;

                    default:
                        Console.WriteLine(command + " is not a command of the converter");
                        return 1;
                }
                return done ? 0 : 1;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 1;
            }
        }

        /// <summary>
        /// True only for a 7680x4320 picture that ImageIO reads.
        /// </summary>
        static bool is8KImage(string filePath)
        {
            FrameInputStream input = ImageIO.createFrameInputStream(filePath);
            if (input == null)
                return false;
            bool is8K = input.Width == 7680 && input.Height == 4320;
            input.close();
            return is8K;
        }

        /// <summary>
        /// Splits a still into four parts of half its width and height (3840x2160 of an 8K still),
        /// saved with consecutive IDs from startID as generateQuad saves its parts: the quadrants
        /// (top-left, top-right, bottom-left, bottom-right), or two-sample interleaved as
        /// generate2SI splits (pixel pairs of even rows alternate between parts 1 and 2, those of
        /// odd rows between parts 3 and 4). 24- and 32-bit sources are read as 32-bit ARGB.
        /// </summary>
        static bool generate8K(string filePath, uint startID, string tempDir, bool twoSampleInterleave)
        {
            FrameInputStream input = ImageIO.createFrameInputStream(filePath);
            if (input == null)
                return false;
            Bitmap image = new Bitmap(input.read());
            input.close();

            int width = image.Width / 2;
            int height = image.Height / 2;
            BitmapData source = image.LockBits(new Rectangle(0, 0, image.Width, image.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            int[] sourceRow = new int[image.Width];
            int[] partRow = new int[width];
            for (int i = 0; i < 4; i++)
            {
                Bitmap part = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                BitmapData data = part.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                for (int y = 0; y < height; y++)
                {
                    int sourceY = twoSampleInterleave ? y * 2 + i / 2 : (i / 2) * height + y;
                    Marshal.Copy(source.Scan0 + sourceY * source.Stride, sourceRow, 0, sourceRow.Length);
                    for (int x = 0; x < width; x++)
                        partRow[x] = twoSampleInterleave ? sourceRow[(x & ~1) * 2 + (x & 1) + (i % 2) * 2] : sourceRow[(i % 2) * width + x];
                    Marshal.Copy(partRow, 0, data.Scan0 + y * data.Stride, width);
                }
                part.UnlockBits(data);
                part.Save(tempDir + "\\" + (startID + (uint)i).ToString("0000") + Path.GetExtension(filePath));
                part.Dispose();
            }
            image.UnlockBits(source);
            image.Dispose();
            return true;
        }

        /// <summary>
        /// convert SRC TARGET DESC WAS4K LINERATE FRAMERATE MAXEIF MAXISF QLM SINGLE4K S8K2SI MODE
        /// (ConvertToCorrectFileExt): writes the still, movie or store file SRC as TARGET with the
        /// Metadata the arguments give. The page does not escape DESC, which may hold spaces, so the
        /// nine arguments after it are read from the end. With QLM, a 3840x2160 source that is not
        /// itself a part (WAS4K) becomes four HD parts, TARGET and the three IDs after it.
        /// </summary>
        static bool convert(string[] args)
        {
            int n = args.Length;
            if (n < 12)
            {
                Console.WriteLine("convert needs SRC TARGET DESC WAS4K LINERATE FRAMERATE MAXEIF MAXISF QLM SINGLE4K S8K2SI MODE");
                return false;
            }
            string source = Uri.UnescapeDataString(args[1]);
            string target = Uri.UnescapeDataString(args[2]);
            string description = string.Join(" ", args, 3, n - 12);
            bool was4K = bool.Parse(args[n - 9]);
            VideoLineRate lineRate = (VideoLineRate)Enum.Parse(typeof(VideoLineRate), args[n - 8]);
            int frameRate = int.Parse(args[n - 7]);
            int maxEif = int.Parse(args[n - 6]);
            bool qlm = bool.Parse(args[n - 4]);
            bool single4K = bool.Parse(args[n - 3]);

            FrameInputStream input = ImageIO.createFrameInputStream(source);
            if (input == null || input.Width <= 0 || input.Length <= 0)
            {
                Console.WriteLine("Unable to read " + source);
                return false;
            }

            // The store keeps a clip of more than MAXEIF frames, or any file at 1080i23.98, as .isf.
            if (isIsf(target) || (target.ToLower().EndsWith(".eif") && (lineRate == VideoLineRate.HD1080I2398 || (input.Length > 1 && input.Length > maxEif))))
            {
                Console.WriteLine("Unable to convert " + source + ": the image store keeps it as .isf (" + input.Length + " frames at " + args[n - 8] + ", at most " + maxEif + " in .eif), and " + NoIsfWriter);
                input.close();
                return false;
            }

            Console.WriteLine("Converting " + source + " (" + input.Width + "x" + input.Height + ", " + input.Length + " frames) to " + target + " at " + args[n - 8] + ", " + args[n - 1]);
            bool split = qlm && !was4K && input.Width == 3840 && input.Height == 2160;
            FrameOutputStream[] outputs = new FrameOutputStream[split ? 4 : 1];
            for (int i = 0; i < outputs.Length; i++)
            {
                Metadata metadata = new Metadata();
                metadata.LineRate = storeLineRate(lineRate, split ? 1920 : input.Width, split ? 1080 : input.Height, single4K || was4K, split || was4K);
                metadata.Description = split ? description + "-" + (i + 1) : description;
                metadata.FrameRate = frameRate;
                metadata.TotalFrames = input.Length;
                metadata.HasKey = input.HasKeySignal;
                outputs[i] = ImageIO.createFrameOutputStream(split ? partPath(target, i) : target, metadata);
                if (outputs[i] == null)
                {
                    Console.WriteLine("No writer for " + target);
                    return false;
                }
            }

            for (int frame = 0; frame < input.Length; frame++)
            {
                Image video = input.read();
                Image key = input.HasKeySignal ? input.readKeyFrame() : null;
                // A key with alpha (a movie's frame) gives its alpha, a store file's grey key its
                // own grey.
                bool keyFromAlpha = key == null || Image.IsAlphaPixelFormat(key.PixelFormat);
                if (split)
                {
                    Bitmap[] videoParts = ImageIO.generateQuadBitmapList((Bitmap)video);
                    Bitmap[] keyParts = key != null ? ImageIO.generateQuadBitmapList((Bitmap)key) : new Bitmap[4];
                    for (int i = 0; i < 4; i++)
                        outputs[i].write(videoParts[i], keyParts[i], keyFromAlpha);
                }
                else
                    outputs[0].write(video, key, keyFromAlpha);
            }
            foreach (FrameOutputStream output in outputs)
                output.close();
            input.close();

            Console.WriteLine(split ? "Converted " + source + " into " + target + " and the three IDs after it" : "Converted " + source + " to " + target);
            return true;
        }

        /// <summary>
        /// createclipseq SRCDIR START END TARGETID TARGET MODE (CreateClipFromSequence): one clip
        /// at TARGET whose frames are the one-frame stills with IDs START to END in SRCDIR (named
        /// by their four-digit ID), in ID order, at the line rate MODE.
        /// </summary>
        static bool createClipSequence(string[] args)
        {
            if (args.Length < 7)
            {
                Console.WriteLine("createclipseq needs SRCDIR START END TARGETID TARGET MODE");
                return false;
            }
            string sourceDir = Uri.UnescapeDataString(args[1]);
            uint startID = uint.Parse(args[2]);
            uint endID = uint.Parse(args[3]);
            uint targetID = uint.Parse(args[4]);
            string target = Uri.UnescapeDataString(args[5]);
            VideoLineRate lineRate = (VideoLineRate)Enum.Parse(typeof(VideoLineRate), args[6]);
            if (isIsf(target))
            {
                Console.WriteLine("Unable to create " + target + ": " + NoIsfWriter);
                return false;
            }

            List<string> stills = new List<string>();
            for (uint id = startID; id <= endID; id++)
            {
                foreach (string file in Directory.GetFiles(sourceDir, id.ToString("0000") + ".*"))
                {
                    FrameInputStream still = ImageIO.createFrameInputStream(file);
                    if (still == null)
                        continue;
                    bool isStill = still.Width > 0 && still.Length == 1;
                    still.close();
                    if (isStill)
                    {
                        stills.Add(file);
                        break;
                    }
                }
            }
            if (stills.Count == 0)
            {
                Console.WriteLine("No stills with IDs " + startID.ToString("0000") + " to " + endID.ToString("0000") + " in " + sourceDir);
                return false;
            }

            Console.WriteLine("Creating clip " + target + " of " + stills.Count + " stills");
            return writeClips(new List<string>[] { stills }, new string[] { target }, lineRate, false, targetID.ToString("0000"));
        }

        /// <summary>
        /// createclip4kseq SOURCE N ORIGID TARGETID LINERATE MAXLEN CACHE TEMPDIR EXT
        /// (CreateClipFrom4KSequence): the parts of the N stills that the split commands left in
        /// TEMPDIR from TARGETID on (four consecutive IDs a still, in ID order) become four clips
        /// TEMPDIR\(TARGETID + q)EXT, clip q holding part q of each still in order. SOURCE is not
        /// read; MAXLEN and CACHE (when the frame gave one) bound N.
        /// </summary>
        static bool createClip4KSequence(string[] args)
        {
            if (args.Length < 10)
            {
                Console.WriteLine("createclip4kseq needs SOURCE N ORIGID TARGETID LINERATE MAXLEN CACHE TEMPDIR EXT");
                return false;
            }
            int count = int.Parse(args[2]);
            uint originalID = uint.Parse(args[3]);
            uint targetID = uint.Parse(args[4]);
            VideoLineRate lineRate = (VideoLineRate)Enum.Parse(typeof(VideoLineRate), args[5]);
            int maxLength = int.Parse(args[6]);
            int cacheSize = int.Parse(args[7]);
            string tempDir = Uri.UnescapeDataString(args[8]);
            string ext = args[9];
            if (isIsf(ext))
            {
                Console.WriteLine("Unable to create the clips of " + count + " stills as " + ext + ": " + NoIsfWriter);
                return false;
            }
            if (count > maxLength || (cacheSize > 0 && count > cacheSize))
            {
                Console.WriteLine("Unable to create clips of " + count + " stills: at most " + maxLength + (cacheSize > 0 ? " (clip length " + cacheSize + ")" : ""));
                return false;
            }

            List<string>[] parts = { new List<string>(), new List<string>(), new List<string>(), new List<string>() };
            int found = 0;
            for (uint id = targetID; found < count * 4 && id <= 9999; id++)
            {
                string part = findStill(tempDir + "\\" + id.ToString("0000"));
                if (part != null)
                {
                    parts[found % 4].Add(part);
                    found++;
                }
            }
            if (found < count * 4)
            {
                Console.WriteLine("Found " + found + " of the " + count * 4 + " parts of " + count + " stills in " + tempDir);
                return false;
            }

            string[] targets = new string[4];
            for (int i = 0; i < 4; i++)
                targets[i] = tempDir + "\\" + (targetID + (uint)i).ToString("0000") + ext;
            Console.WriteLine("Creating four clips of " + count + " stills from ID " + targetID.ToString("0000"));
            return writeClips(parts, targets, lineRate, true, originalID.ToString("0000"));
        }

        /// <summary>
        /// Writes clip i of the stills in stills[i] to targets[i], each still one frame; the line
        /// rate follows the size of the first still (parts of split stills when split is set).
        /// </summary>
        static bool writeClips(List<string>[] stills, string[] targets, VideoLineRate lineRate, bool split, string description)
        {
            for (int i = 0; i < targets.Length; i++)
            {
                FrameInputStream input = ImageIO.createFrameInputStream(stills[i][0]);
                Metadata metadata = new Metadata();
                metadata.LineRate = storeLineRate(lineRate, input.Width, input.Height, split, split);
                metadata.Description = split ? description + "-" + (i + 1) : description;
                metadata.TotalFrames = stills[i].Count;
                metadata.HasKey = input.HasKeySignal;
                input.close();
                FrameOutputStream output = ImageIO.createFrameOutputStream(targets[i], metadata);
                if (output == null)
                {
                    Console.WriteLine("No writer for " + targets[i]);
                    return false;
                }

                foreach (string still in stills[i])
                {
                    input = ImageIO.createFrameInputStream(still);
                    Image video = input.read();
                    Image key = input.HasKeySignal ? input.readKeyFrame() : null;
                    output.write(video, key, key == null || Image.IsAlphaPixelFormat(key.PixelFormat));
                    input.close();
                }
                output.close();
                Console.WriteLine("Created " + targets[i] + " (" + stills[i].Count + " frames)");
            }
            return true;
        }

        /// <summary>
        /// The line rate a frame is kept at: a 3840x2160 frame at UHD3 in a single-link 4K mode or
        /// as a part of an 8K still (uhd); a part of a split UHD still at 1080p when the mode's rate
        /// is UHD3; else the mode's rate.
        /// </summary>
        static VideoLineRate storeLineRate(VideoLineRate lineRate, int width, int height, bool uhd, bool part)
        {
            if (uhd && width == 3840 && height == 2160)
                return VideoLineRate.UHD3;
            if (part && lineRate == VideoLineRate.UHD3)
                return VideoLineRate.HD_1080p;
            return lineRate;
        }

        static bool isIsf(string pathOrExt)
        {
            return pathOrExt.ToLower().EndsWith(".isf");
        }

        /// <summary>
        /// TARGET's folder and extension with the ID i after TARGET's own ("..\0005.eif" and 2 give
        /// "..\0007.eif"), as the page names the parts it loads.
        /// </summary>
        static string partPath(string target, int i)
        {
            int nameStart = target.LastIndexOfAny(new char[] { '\\', '/' }) + 1;
            uint id = uint.Parse(Path.GetFileNameWithoutExtension(target.Substring(nameStart)));
            return target.Substring(0, nameStart) + (id + (uint)i).ToString("0000") + Path.GetExtension(target);
        }

        /// <summary>
        /// The still that a split command saved under this name (folder, backslash and ID) with one
        /// of the extensions ImageIO reads as a still; null when there is none.
        /// </summary>
        static string findStill(string name)
        {
            foreach (string suffix in ImageIO.getSupportedInputStreamFileSuffixes())
            {
                string path = name + "." + suffix;
                if (ImageIO.isStill(path) && File.Exists(path))
                    return path;
            }
            return null;
        }
    }
}
