/*
 * Turns the Kurl page's refresh requests into UI update messages. Each message keeps the target
 * page and any argument, and its UpdateUI calls one view-model method. The page adds them to
 * UIUpdater's queue from its device and selection handlers, so those handlers do not call the view
 * model themselves. The master key and assigned-list messages mix their data into GetHashCode.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.Kurl
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM Kurl page. Each message calls a single
    /// update method on the page's view model when it runs.
    /// </summary>
    public class eDPMKurlUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateMasterKeyMessage(eDPMKurl control, eDPMBusCommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMKurl control, List<eDPMBusCommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }

        /// <summary>
        /// Carries no state. The view model flips IsAdjustPath each time one of these runs, so
        /// every queued message toggles the flag once.
        /// </summary>
        public UIUpdateMessage CreateAdjustPathMessage(eDPMKurl control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateKurlModeMessage(eDPMKurl control)
        {
            return new UpdateKurlModeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreatePathControlMessage(eDPMKurl control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        // Page turn, modulation, ripple, slits and sphere changes all refresh the mode's
        // switches and groups, which read whichever mode is current.
        public UIUpdateMessage CreateParamsMessage(eDPMKurl control)
        {
            return new UpdateParamsMessage() { TargetControl = control };
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMKurl>
    {
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            if (MasterKey != null)
            {
                // XOR adds the key's DID hash to the base hash, so messages for different keys on
                // the same page get different hashes. A null key keeps the base hash.
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMKurl>
    {
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> hashes by instance, so two separate lists with equal items give
                // different hashes.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<eDPMKurl>
    {
        /// <summary>
        /// Runs a toggle, so two of these messages cancel each other out.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdateKurlModeMessage : UIUpdateMessage<eDPMKurl>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateKurlMode(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<eDPMKurl>
    {
        /// <summary>
        /// Reloads only the curve group and, through it, the path buttons.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateParamsMessage : UIUpdateMessage<eDPMKurl>
    {
        /// <summary>
        /// Refreshes the mode switches, patterns and non-curve groups, but not the mode buttons.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateParams(); }
    }
}
