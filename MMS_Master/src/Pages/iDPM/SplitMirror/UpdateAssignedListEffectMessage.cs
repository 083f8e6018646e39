/*
 * Message that carries a list of assigned items and, when run, passes it to the target view
 * model's effect-state update.
 */
namespace MMS_Master.Pages.iDPM.SplitMirror
{
    using System.Collections.Generic;
    using global::MMS_Master.Pages.iDPM.Common;
    using UIShared.UIUpdate;

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMSplitMirror>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateEffectState(this.AssignedList);
        }

        /// <summary>
        /// List&lt;T&gt; does not override GetHashCode, so this mixes in the list instance's
        /// identity, not its contents; a null list leaves only the base hash.
        /// </summary>
        public override int GetHashCode()
        {

            if (this.AssignedList != null)
            {
                return base.GetHashCode() ^ this.AssignedList.GetHashCode();
            }

            return base.GetHashCode();
        }
    }
}
