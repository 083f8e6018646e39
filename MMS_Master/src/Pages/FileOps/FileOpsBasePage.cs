namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Root of the file-operation pages (the XAML roots name it): a page with FileOpsBase's
    /// browser, utilities-panel and dialog handling.
    /// </summary>
    public class FileOpsBasePage : FileOpsBase
    {
    }
}
