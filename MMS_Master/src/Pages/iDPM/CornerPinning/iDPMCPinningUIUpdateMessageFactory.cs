/*
 * Turns corner-pinning refresh requests into UIUpdateMessage objects, so callers can queue work
 * instead of calling the view model directly. Each Create method returns a new message holding the
 * target control plus any argument. Each message class's UpdateUI reads TargetControl.ViewModel
 * when it runs and makes one call on it. Three message types fold their arguments into
 * GetHashCode, so messages for one control but different keys, tabs or lists hash differently.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using MMS_Master.Pages.Shared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.CornerPinning
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the corner-pinning page. Each message calls a
    /// single update method on the page's view model when it runs.
    /// </summary>
    public class iDPMCPinningUIUpdateMessageFactory
    {
        /// <summary>
        /// A fresh message is built on every call; nothing is cached here, unlike the tab view
        /// model's factory, which reuses its item and software-option messages.
        /// </summary>
        public UIUpdateMessage CreateAdjustPathMessage(iDPMCornerPinning control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateCornerPinningUpdateMessage(iDPMCornerPinning control)
        {
            return new UpdateCornerPinningMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateCornerAdjustUpdateMessage(iDPMCornerPinning control)
        {
            return new UpdateCornerAdjustMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateCropAdjustUpdateMessage(iDPMCornerPinning control)
        {
            return new UpdateCropAdjustMessage() { TargetControl = control };
        }

        /// <summary>
        /// Refreshes the corner path's curve values and path buttons.
        /// </summary>
        public UIUpdateMessage CreateDefocusPathControlUpdateMessage(iDPMCornerPinning control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        /// <summary>
        /// The key is captured when the message is built and handed unchanged to UpdateMasterKey
        /// when the message runs.
        /// </summary>
        public UIUpdateMessage CreateMasterKeyMessage(iDPMCornerPinning control, iDPMMECommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateTabChangedMessage(iDPMCornerPinning control, DPMContent tab, iDPMMECommonModel masterKey)
        {
            return new UpdateTabChangedMessage() { TargetControl = control, Tab = tab, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMCornerPinning control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        /// <summary>
        /// ViewModel is read when the message runs, not when it is built.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdateCornerPinningMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCorner(); }
    }

    public class UpdateCornerAdjustMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCornerAdjust(); }
    }

    public class UpdateCropAdjustMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCropAdjust(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        /// <summary>
        /// Folding in the key's DID gives messages for different keys different hashes. With no
        /// key, the hash is the base one alone.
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

    public class UpdateTabChangedMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        public DPMContent Tab { get; set; }
        public iDPMMECommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateTabSelection(Tab, MasterKey); }

        /// <summary>
        /// Combines the base hash, the tab's hash and the key's DID. A missing key contributes 0,
        /// which leaves the XOR of the other two unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Tab.GetHashCode() ^ (MasterKey != null ? MasterKey.DID.GetHashCode() : 0);
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMCornerPinning>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        /// <summary>
        /// List&lt;T&gt; does not override GetHashCode, so this hashes by list identity. Two
        /// distinct lists with the same keys hash apart, and adding to the same list later leaves
        /// its hash unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
