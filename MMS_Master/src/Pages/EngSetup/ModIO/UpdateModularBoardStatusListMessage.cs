/*
 * When run, calls UpdateModularBoardStatus on the target control's view model to refresh board
 * status.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class UpdateModularBoardStatusListMessage : UIUpdateMessage<ModIOConfig>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateModularBoardStatus();
        }
    }
}
