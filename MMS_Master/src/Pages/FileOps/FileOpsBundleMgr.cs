namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Save and load of the bundled show files (engineering setup, suite preferences). A bundle
    /// moves like any other file job; with no file name the frame's whole temp folder is the copy
    /// source, which is how a bundle travels.
    /// </summary>
    public class FileOpsBundleMgr : FileOpsFileMgr
    {
    }
}
