/*
 * Register save and load. Each takes a target path, range text and an E_RegFileFlags mode, and
 * load also takes an offset; the interface adds cancel and a cancelled-state reset.
 */
namespace MMS_Master.Pages.FileOps
{
    public interface IFileOpsRegMgr
    {
        bool IsOpsInProgress { get; set; }
        bool IsShowFiles { get; set; }

        void SaveReg(string targetPath, string regRanges, E_RegFileFlags regFileFlag);
        void LoadReg(string targetPath, string regRanges, int offset, E_RegFileFlags regFileFlag);
        void Cancel();
        void SetIsOpsCancelledFalse();
        
    }
}
