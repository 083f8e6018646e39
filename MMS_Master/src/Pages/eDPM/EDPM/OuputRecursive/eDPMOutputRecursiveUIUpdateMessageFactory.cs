/*
 * Builds the UI update messages that the output recursive page adds to the UIUpdater queue. Each
 * message keeps the page as its target, and its UpdateUI calls exactly one view model method. The
 * feature, param and path control messages carry no data. The master key and assigned list
 * messages carry their argument and fold it into their hash code.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.OuputRecursive
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM output recursive page. Each message
    /// calls a single update method on the page's view model when it runs.
    /// </summary>
    public class eDPMOutputRecursiveUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateFeatureMessage(eDPMOutputRecursive control)
        {
            return new UpdateFeatureMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateParamMessage(eDPMOutputRecursive control)
        {
            return new UpdateParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreatePathControlMessage(eDPMOutputRecursive control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateMasterKeyMessage(eDPMOutputRecursive control, eDPMBusCommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMOutputRecursive control, List<eDPMBusCommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateFeatureMessage : UIUpdateMessage<eDPMOutputRecursive>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateFeatures(); }
    }

    public class UpdateParamMessage : UIUpdateMessage<eDPMOutputRecursive>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateParams(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<eDPMOutputRecursive>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMOutputRecursive>
    {
        /// <summary>
        /// The key captured when the message was created; UpdateUI passes it on unchanged, even if
        /// it is null.
        /// </summary>
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            if (MasterKey != null)
            {
                // XORs in the hash of the key's DID. A null key falls back to the base hash, the
                // same as messages that carry no data.
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMOutputRecursive>
    {
        /// <summary>
        /// The list reference itself is stored, so the update reads the list's contents at the time
        /// it runs, not at creation time.
        /// </summary>
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so this hash depends on the list
                // instance: two lists with equal contents hash differently, while one list hashes
                // the same even after its contents change.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
