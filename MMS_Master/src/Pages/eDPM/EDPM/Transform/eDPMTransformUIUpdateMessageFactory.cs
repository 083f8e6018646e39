/*
 * Builds the messages that the transform page queues on UIUpdater. Each message holds the page,
 * plus a master key or an assigned list where needed, and its UpdateUI makes one call to the
 * page's view model. As a result, channel and selection events reach the view model only when the
 * queue runs them.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.Transform
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM transform page. Each message calls a
    /// single update method on the page's view model when it runs.
    /// </summary>
    public class eDPMTransformUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateFrBkgdColorMessage(eDPMTransform control)
        {
            return new UpdateFrBkgdColorMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateResizerMessage(eDPMTransform control)
        {
            return new UpdateResizerMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateMasterKeyMessage(eDPMTransform control, eDPMBusCommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMTransform control, List<eDPMBusCommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateFrBkgdColorMessage : UIUpdateMessage<eDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateFrBkgdColor(); }
    }

    public class UpdateResizerMessage : UIUpdateMessage<eDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateResizer(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMTransform>
    {
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        /// <summary>
        /// XORs the base hash with the master key's DID hash. A null key falls back to the base
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            if (MasterKey != null)
            {
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMTransform>
    {
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so the list's identity is hashed, not its
                // contents: two distinct lists with the same items give different values.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
