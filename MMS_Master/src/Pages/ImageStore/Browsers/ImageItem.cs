using System;
using System.IO;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO;
using ImageStore_Converter.IxmeZo.Missouri.ImageIO.InputStreams;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// An image file on disk. A four-digit file name ("0012.eif") is the image ID; an audio file
    /// of the same name (".eaf" beside ".eif", ".iaf" beside ".isf") makes it a clip with audio.
    /// </summary>
    public class ImageItem : IImageItem
    {
        public ImageItem(FileInfo fileInfo)
        {
            Path = fileInfo.FullName;
            Extension = fileInfo.Extension;
            Description = System.IO.Path.GetFileNameWithoutExtension(fileInfo.Name);
            Content = fileInfo.Exists && fileInfo.Length > 0 ? "Y" : "N";

            uint imageID;
            uint.TryParse(Description, out imageID);
            ImageID = imageID;

            string audioExt = string.Equals(Extension, ".isf", StringComparison.OrdinalIgnoreCase) ? ".iaf" : ".eaf";
            HasAudio = File.Exists(System.IO.Path.ChangeExtension(Path, audioExt));
        }

        public uint ImageID { get; set; }
        public string Path { get; private set; }
        public string Extension { get; set; }
        public bool HasAudio { get; private set; }
        public string Description { get; set; }
        public string Content { get; set; }

        /// <summary>
        /// "MA" with an audio file, else "S".
        /// </summary>
        public string Type
        {
            get { return HasAudio ? "MA" : "S"; }
        }

        public string Format
        {
            get { return Extension.TrimStart('.').ToUpper(); }
        }

        /// <summary>
        /// The file's length as minutes:seconds:frames, read through ImageIO; "00:00:01" for a
        /// still (one frame). Empty when ImageIO cannot read the file (.isf).
        /// </summary>
        public string Length
        {
            get
            {
                ReadFile();
                return length;
            }
        }

        /// <summary>
        /// The frame rate ImageIO reads from the file (whole frames a second for an .eif).
        /// </summary>
        public float FrameRate
        {
            get
            {
                ReadFile();
                return frameRate;
            }
        }

        private string length;
        private float frameRate;

        /// <summary>
        /// Reads the length and frame rate once, when first asked for (the audio of an image store
        /// file is the audio file beside it).
        /// </summary>
        private void ReadFile()
        {
            bool audio;
            if (length == null)
                length = ReadLength(Path, out frameRate, out audio);
        }

        /// <summary>
        /// Opens the file through ImageIO once and gives its length as minutes:seconds:frames, its
        /// frame rate and whether it holds audio. Seconds count whole frame-rate periods where the
        /// file has a rate of more than one frame a second, so a one-frame file is "00:00:01".
        /// </summary>
        internal static string ReadLength(string path, out float frameRate, out bool hasAudio)
        {
            frameRate = 0;
            hasAudio = false;
            FrameInputStream input = ImageIO.createFrameInputStream(path);
            if (input == null)
                return string.Empty;

            int rate = input.FrameRate;
            // An .eif gives LibEIF's rate code (40 25i, 48 29.97i, 320 24p, 400 25p, 480 29.97p/30):
            // its frames a second, counted whole.
            if (input is EIFInputStream)
                rate = rate == 40 || rate == 400 ? 25 : rate == 48 || rate == 480 ? 30 : rate == 320 ? 24 : rate;
            int seconds = rate > 1 ? input.Length / rate : 0;
            int frames = rate > 1 ? input.Length % rate : input.Length;
            frameRate = rate;
            hasAudio = input.HasAudio;
            input.close();
            return string.Format("{0:00}:{1:00}:{2:00}", seconds / 60, seconds % 60, frames);
        }
    }
}
