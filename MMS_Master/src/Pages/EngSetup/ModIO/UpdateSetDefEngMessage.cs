/*
 * When run, calls UpdateMatchSetDef with SET_DEF_ENG, the counterpart of
 * UpdateMatchDefEngMessage's MATCH_DEF_ENG call.
 */
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class UpdateSetDefEngMessage : UIUpdateMessage<ModIOConfig>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMatchSetDef(E_ModIOConfigModelType.SET_DEF_ENG);
        }
    }
}
