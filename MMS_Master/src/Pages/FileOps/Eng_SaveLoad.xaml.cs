using SharedEnums;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Save and load of the engineering setup: the source table page over .GVE files, with its own
    /// view model.
    /// </summary>
    public class Eng_SaveLoad : FileOps_SourceTable
    {
        private readonly Eng_SaveLoad_ViewModel _engViewModel = Eng_SaveLoad_ViewModel.Instance;

        public override PageModelBase PageModel
        {
            get { return _engViewModel; }
        }

        protected override eFileTypes PageFileType { get { return eFileTypes.kFileTypeEngineeringSetup; } }
        protected override FileOpsFileMgr FileMgr { get { return ShowFilesMgrModel.Instance.EngSetupMgr; } }
        protected override string FileExtension { get { return ".GVE"; } }
        protected override void UpdateCancelEnabled(bool isVisible) { _engViewModel.UpdateCancelEnabled(isVisible); }
        protected override void DisableCancel() { _engViewModel.IsCancelEnabled = false; }
    }
}
