/*
 * When run, refreshes the target control's view model by calling UpdateMatchSetDef with
 * MATCH_DEF_ENG.
 */
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class UpdateMatchDefEngMessage : UIUpdateMessage<ModIOConfig>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMatchSetDef(E_ModIOConfigModelType.MATCH_DEF_ENG);
        }
    }
}
