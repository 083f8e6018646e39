/*
 * Message whose UpdateUI asks the target control's view model to refresh the split features.
 */
namespace MMS_Master.Pages.iDPM.SplitMirror
{
    using UIShared.UIUpdate;

    public class UpdateSplitsFrFeatureMessage : UIUpdateMessage<iDPMSplitMirror>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateSplitsFr();
        }
    }
}
