/*
 * Wraps each corner-pinning page refresh as a queued UI message whose UpdateUI forwards its one
 * captured argument to the matching update method of TargetControl.ViewModel. The factory only
 * fills TargetControl and that argument. The GetHashCode overrides fold the argument into the base
 * hash, and messages with no argument keep the base hash unchanged.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.CornerPinning
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM corner-pinning page. Each message calls
    /// a single update method on the page's view model; a device id it carries goes into its hash,
    /// so changes from different devices are queued separately.
    /// </summary>
    public class eDPMCPinningUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateAdjustPathMessage(eDPMCornerPinning control)
        {
            // The view model flips IsAdjustPath on every delivery, so two of these messages cancel
            // each other; the path buttons are refreshed only on the switch to on.
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateTabChangedMessage(eDPMCornerPinning control, DPMContent tab)
        {
            // On delivery the group of the tab being left is stored in masterPrList and the new
            // tab's stored group becomes MasterParam, so the order of tab messages decides which
            // group each tab keeps.
            return new UpdateTabChangedMessage() { TargetControl = control, Tab = tab };
        }

        public UIUpdateMessage CreateMasterKeyMessage(eDPMCornerPinning control, eDPMBusCommonModel masterKey)
        {
            // A null key or one whose IsVisible is Collapsed disables the page and the knob panel
            // instead of refreshing the panels.
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMCornerPinning control, List<eDPMBusCommonModel> assignedList)
        {
            // The list goes to the view model as this same reference, and the message's hash comes
            // from that reference.
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }

        public UIUpdateMessage CreateCornerPinningUpdateMessage(eDPMCornerPinning control, E_DID did)
        {
            // Delivery re-runs UpdatePanel, which shows the corner, crop and adjust panels on the
            // iDPM tab or the edge panel on the resizer tab.
            return new UpdateCornerPinningMessage() { TargetControl = control, DID = did };
        }

        public UIUpdateMessage CreateEdgeCornerPinningUpdateMessage(eDPMCornerPinning control)
        {
            // Refreshes only the edge panel, whichever tab is shown.
            return new UpdateEdgeCornerPinningMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateCornerEdgeUpdateMessage(eDPMCornerPinning control, E_DID did)
        {
            // Refreshes the corner-edge panel and then every edge in EdgePanel.EdgeList.
            return new UpdateCornerEdgeMessage() { TargetControl = control, DID = did };
        }

        public UIUpdateMessage CreateCropUpdateMessage(eDPMCornerPinning control, E_DID did)
        {
            return new UpdateCropMessage() { TargetControl = control, DID = did };
        }

        /// <summary>
        /// Nothing is shown while MasterKey is null or yields no path control; otherwise
        /// eDPMCornerSetter picks the corner path on the iDPM tab or the resizer edge path on the
        /// resizer tab.
        /// </summary>
        public UIUpdateMessage CreatePathControlMessage(eDPMCornerPinning control, E_DID did)
        {
            return new UpdatePathControlMessage() { TargetControl = control, DID = did };
        }
    }

    /// <summary>
    /// Base of the messages that carry the id of the device that changed.
    /// </summary>
    public abstract class CPinningDIDMessage : UIUpdateMessage<eDPMCornerPinning>
    {
        public E_DID DID { get; set; }

        public override int GetHashCode()
        {
            // XOR folds the device id into the hash: a base hash of 12 with a DID hash of 5 gives
            // 12 ^ 5 = 9.
            return base.GetHashCode() ^ DID.GetHashCode();
        }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<eDPMCornerPinning>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdateTabChangedMessage : UIUpdateMessage<eDPMCornerPinning>
    {
        public DPMContent Tab { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateTabSelection(Tab); }

        public override int GetHashCode()
        {
            // The tab value joins the hash, so messages for different tabs hash apart.
            return base.GetHashCode() ^ Tab.GetHashCode();
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMCornerPinning>
    {
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            // A null key has no DID to read, so the base hash is used alone.
            if (MasterKey != null)
            {
                // The hash uses the key's DID and not the key object, so two keys with the same
                // DID hash alike.
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMCornerPinning>
    {
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so this hash follows the list instance,
                // not its contents.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateCornerPinningMessage : CPinningDIDMessage
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCornerPinning(DID); }
    }

    public class UpdateEdgeCornerPinningMessage : UIUpdateMessage<eDPMCornerPinning>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateEdgeCornerPinning(); }
    }

    public class UpdateCornerEdgeMessage : CPinningDIDMessage
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCornerEdge(DID); }
    }

    public class UpdateCropMessage : CPinningDIDMessage
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCrop(DID); }
    }

    public class UpdatePathControlMessage : CPinningDIDMessage
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(DID); }
    }
}
