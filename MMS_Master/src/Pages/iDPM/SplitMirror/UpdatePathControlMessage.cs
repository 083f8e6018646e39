/*
 * Message whose UpdateUI asks the target control's view model to refresh its path control.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.SplitMirror
{
    public class UpdatePathControlMessage : UIUpdateMessage<iDPMSplitMirror>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdatePathControl();
        }
    }
}
