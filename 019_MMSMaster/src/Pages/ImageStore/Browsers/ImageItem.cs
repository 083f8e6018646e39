using System;
using System.IO;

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

        public string Length
        {
            get { return string.Empty; }
        }

        public float FrameRate
        {
            get { return 0; }
        }
    }
}
