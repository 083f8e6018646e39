/*
 * HD actions on files, folders and bundles: copy, delete, rename and create folder.
 */
namespace MMS_Master.Pages.FileOps
{
    public enum HDOperation
    {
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
