using System;
using MMS_Master.Pages.FileOps;

namespace MMS_Master.CustomControls
{
    /// <summary>
    /// An image file (".eif" or ".isf") in an image store FTP folder. The file name is the
    /// four-digit image ID; an audio file of the same ID (".eaf" or ".iaf") beside it makes the
    /// image a clip with audio.
    /// </summary>
    public class ImageStoreItem : IImageStoreBrowserItem, IImageStoreItem
    {
        private static readonly FTPManager ftpManager = new FTPManager();
        private bool? hasAudio;

        public ImageStoreItem(FTPManager.FtpFileInfo fileInfo, string imageStoreIP)
        {
            Name = fileInfo.Name;
            FileName = fileInfo.BasePath;
            Extension = fileInfo.Extension;
            ImageStoreIP = imageStoreIP;

            uint imageID;
            uint.TryParse(System.IO.Path.GetFileNameWithoutExtension(fileInfo.Name), out imageID);
            ImageID = imageID;
        }

        public uint ImageID { get; set; }

        /// <summary>
        /// The file name, e.g. "0012.eif".
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The full store path of the file, e.g. "suite1/folderA/0012.eif".
        /// </summary>
        public string FileName { get; private set; }

        public string Path
        {
            get { return FileName; }
        }

        public string Extension { get; set; }

        public string ImageStoreIP { get; private set; }

        /// <summary>
        /// "Y": a listed image file holds an image.
        /// </summary>
        public string Content
        {
            get { return "Y"; }
        }

        public bool HasAudio
        {
            get
            {
                if (!hasAudio.HasValue)
                {
                    string audioExt = string.Equals(Extension, ".isf", StringComparison.OrdinalIgnoreCase) ? ".iaf" : ".eaf";
                    hasAudio = ftpManager.FtpFileOrFolderExists(System.IO.Path.ChangeExtension(FileName, audioExt));
                }
                return hasAudio.Value;
            }
        }

        public string Type
        {
            get { return HasAudio ? "MA" : "S"; }
        }

        /// <summary>
        /// Fills the item's names and type. The store's own metadata service is not read; the
        /// type comes from the audio file beside the image.
        /// </summary>
        public void GetHTTPMetadata(ref string shortName, ref string name, ref string size, ref string type, ref string pixelAspectRatio, bool isLinux)
        {
            shortName = System.IO.Path.GetFileNameWithoutExtension(Name);
            name = Name;
            type = Type;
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
