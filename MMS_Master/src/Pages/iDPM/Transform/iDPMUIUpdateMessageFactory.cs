/*
 * Wraps each kind of transform page refresh in its own message type, so a caller can queue the
 * refresh and have it run later through UpdateUI. The factory only sets TargetControl, plus the
 * assigned list for the effect message. A message reaches TargetControl.ViewModel only when
 * UpdateUI runs, so it uses whatever view model the control holds at that time.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Transform
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the transform page. Each message calls a single
    /// update method on the page's view model when it runs.
    /// </summary>
    public class iDPMUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateAdjustPathMessage(iDPMTransform control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdatePathControlMessage(iDPMTransform control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateTwoDMessage(iDPMTransform control)
        {
            return new UpdateTwoDMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateThreeDMessage(iDPMTransform control)
        {
            return new UpdateThreeDMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateCropMessage(iDPMTransform control)
        {
            return new UpdateCropMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateFeatureUpdateMessage(iDPMTransform control)
        {
            return new UpdateFeatureMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMTransform control, List<iDPMMECommonModel> assignedList)
        {
            // The list is stored by reference, not copied, so any changes the caller makes to it
            // before the message runs are what UpdateEffectState sees.
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<iDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateTwoDMessage : UIUpdateMessage<iDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateTwoDimensionParam(); }
    }

    public class UpdateThreeDMessage : UIUpdateMessage<iDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateThreeDimensionParam(); }
    }

    public class UpdateCropMessage : UIUpdateMessage<iDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCrop(); }
    }

    public class UpdateFeatureMessage : UIUpdateMessage<iDPMTransform>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCheckBox(); }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMTransform>
    {
        /// <summary>
        /// May be null; GetHashCode then uses the base hash alone, and UpdateEffectState receives
        /// null.
        /// </summary>
        public List<iDPMMECommonModel> AssignedList { get; set; }

        /// <summary>
        /// Passes the list on as stored, without checking it.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        /// <summary>
        /// The list reference goes into the hash, like the other pages' effect messages.
        /// </summary>
        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so this part of the hash follows the list
                // instance: two messages holding separate lists with the same items usually hash
                // differently, while two sharing one list get the same value mixed in.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
