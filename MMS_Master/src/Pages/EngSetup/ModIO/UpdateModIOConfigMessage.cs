/*
 * When run, calls UpdateMatchSetDefScalars on the target control's view model, the message
 * CreateUpdateModIOConfigMessage returns.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class UpdateModIOConfigMessage : UIUpdateMessage<ModIOConfig>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMatchSetDefScalars();
        }
    }
}
