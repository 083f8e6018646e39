namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// A folder (bin) in an image store FTP listing, as GetFTPFolders returns it.
    /// </summary>
    public class BinItem
    {
        public BinItem(FTPManager.FtpFileInfo fileInfo)
        {
            Name = fileInfo.Name;
            Path = fileInfo.BasePath;
        }

        /// <summary>
        /// The folder name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The full store path of the folder.
        /// </summary>
        public string Path { get; private set; }
    }
}
