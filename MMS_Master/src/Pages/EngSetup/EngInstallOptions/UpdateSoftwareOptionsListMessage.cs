/*
 * A queued message that, when run by the UI updater, rebuilds its target page's software option
 * list.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngInstallOptions
{
    public class UpdateSoftwareOptionsListMessage : UIUpdateMessage<Eng_InstallOptions>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSWOptionReportList();
        }
    }
}
