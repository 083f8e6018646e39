namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// What FTPManager reports to its FtpEvent handlers: the operation, its status and the paths
    /// it works on.
    /// </summary>
    public class FtpEventArgs
    {
        public FtpEventArgs(FtpOperation operation, FtpStatus status, string sourcePath, string targetPath)
        {
            Operation = operation;
            Status = status;
            SourcePath = sourcePath;
            TargetPath = targetPath;
        }

        public FtpOperation Operation { get; private set; }
        public FtpStatus Status { get; private set; }
        public string SourcePath { get; private set; }
        public string TargetPath { get; private set; }

        public override string ToString()
        {
            return string.Format("Operation={0} Status={1} SourcePath={2} TargetPath={3}", Operation, Status, SourcePath, TargetPath);
        }
    }
}
