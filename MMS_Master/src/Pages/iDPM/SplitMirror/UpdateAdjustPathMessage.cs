/*
 * Message whose UpdateUI asks the target split-mirror control's view model to refresh the adjust
 * path.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMSplitMirror>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAdjustPath();
        }
    }
}
