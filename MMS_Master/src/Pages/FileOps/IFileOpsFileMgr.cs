/*
 * File save and load jobs with in-progress and show-files flags, cancellation, and a call that
 * resets the cancelled state to false.
 */
namespace MMS_Master.Pages.FileOps
{
    public interface IFileOpsFileMgr
    {
        bool IsOpsInProgress { get; set; }
        bool IsShowFiles { get; set; }
        void CreateFileOpsSaveJob(string targetPath, string fileName);
        void CreateFileOpsLoadJob(string targetPath, string fileName); 
        void Cancel();
        void SetIsOpsCancelledFalse();
    }
}
