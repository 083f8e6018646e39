using SharedEnums;

namespace MMS_Master.Pages.FileOps
{
    /// <summary>
    /// Save and load of the source rules: the source table page over .GVL files, with its own view
    /// model.
    /// </summary>
    public class FileOps_SourceRules : FileOps_SourceTable
    {
        private readonly FileOps_SourceRules_ViewModel _rulesViewModel = FileOps_SourceRules_ViewModel.Instance;

        public override PageModelBase PageModel
        {
            get { return _rulesViewModel; }
        }

        protected override eFileTypes PageFileType { get { return eFileTypes.kFileTypeSourceRules; } }
        protected override FileOpsFileMgr FileMgr { get { return ShowFilesMgrModel.Instance.SourceRulesMgr; } }
        protected override string FileExtension { get { return ".GVL"; } }
        protected override void UpdateCancelEnabled(bool isVisible) { _rulesViewModel.UpdateCancelEnabled(isVisible); }
        protected override void DisableCancel() { _rulesViewModel.IsCancelEnabled = false; }
    }
}
