/*
 * Wraps film look view-model refreshes in UI update messages. Each message holds the target page
 * and any argument, and its UpdateUI forwards to one view-model method: refresh the path controls,
 * take a new master key, or update the effect state of an assigned list. The two messages that
 * carry data override GetHashCode to mix that data in.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.FilmLook
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM film look page. Each message calls a
    /// single update method on the page's view model when it runs.
    /// </summary>
    public class eDPMFilmLookUIUpdateMessageFactory
    {
        public UIUpdateMessage CreatePathControlMessage(eDPMFilmLook control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateMasterKeyMessage(eDPMFilmLook control, eDPMBusCommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMFilmLook control, List<eDPMBusCommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<eDPMFilmLook>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMFilmLook>
    {
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            if (MasterKey != null)
            {
                // XOR folds the key's DID hash into the base hash, so messages for different keys
                // on the same page get different hashes. A null key keeps the base hash.
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMFilmLook>
    {
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so this mixes in the list instance's
                // identity, not its contents. Two separate lists with equal items give different
                // hashes.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
