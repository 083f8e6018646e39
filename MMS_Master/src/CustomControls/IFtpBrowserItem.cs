/*
 * Read-only name, full name and extension of an FTP browser entry.
 */
namespace MMS_Master.CustomControls
{
    public interface IFTPBrowserItem
    {
        string Name { get; }
        string FullName { get; }
        string Extension { get; }
        

    }
}
