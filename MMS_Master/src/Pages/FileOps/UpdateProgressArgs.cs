namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// The state of the running FTP transfer that FTPClient's progress timer reports each second.
    /// </summary>
    public class UpdateProgressArgs
    {
        public FtpOperation CurrentOperation { get; set; }
        public string FileName { get; set; }
        public long TotalLength { get; set; }
        public long TotalReadBytes { get; set; }
    }
}
