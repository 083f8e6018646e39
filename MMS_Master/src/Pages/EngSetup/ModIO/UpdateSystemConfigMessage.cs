/*
 * When run, calls UpdateSystemConfig on the target control's view model to refresh system
 * configuration.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class UpdateSystemConfigMessage : UIUpdateMessage<ModIOConfig>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSystemConfig();
        }
    }
}
