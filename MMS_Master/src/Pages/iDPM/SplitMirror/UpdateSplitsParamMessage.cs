/*
 * Message whose UpdateUI asks the target control's view model to refresh the split parameters.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class UpdateSplitsParamMessage : UIUpdateMessage<iDPMSplitMirror>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSplitsParam();
        }
    }
}
