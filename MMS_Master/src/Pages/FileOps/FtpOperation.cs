/*
 * FTP actions: download, upload, copy, delete and rename of files and folders, plus creating a
 * folder and renaming a bundle.
 */
namespace MMS_Master.Pages.FileOps
{
    public enum FtpOperation
    {
        DownloadFile,
        DownloadFolder,
        UploadFile,
        UploadFolder,
        CopyFile,
        CopyFolder,
        DeleteFile,
        DeleteFolder,
        RenameFile,
        RenameFolder,
        CreateFolder,
        RenameBundle
    }
}
