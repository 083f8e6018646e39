/*
 * When run, calls UpdateSystemSwitcher on the target control's view model to refresh the system
 * switcher.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class UpdateSystemSwitcherMessage : UIUpdateMessage<ModIOConfig>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSystemSwitcher();
        }
    }
}
