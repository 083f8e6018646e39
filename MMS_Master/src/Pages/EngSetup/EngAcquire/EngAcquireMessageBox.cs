using MMS_Master.Localization;
using MMS_Master.Properties;
using MMS_Master.Utility;

namespace MMS_Master.Pages.EngSetup.EngAcquire
{
    /// <summary>
    /// The questions the Acquire Resources page asks the operator.
    /// </summary>
    public static class EngAcquireMessageBox
    {
        /// <summary>
        /// Warns that every resource of the group is about to be released; true when the operator
        /// confirms.
        /// </summary>
        public static bool ShowReleaseAllWarningDialog()
        {
            return Commons.ShowOkCancelWarning(LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/Message/Caution"), Resources.ENGSETUP_ACQUIRE_RELEASEALLWARNING);
        }
    }
}
