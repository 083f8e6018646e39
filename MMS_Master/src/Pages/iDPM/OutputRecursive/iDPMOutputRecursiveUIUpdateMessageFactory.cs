/*
 * Builds UI refresh messages for the output recursive page and defines one message class per kind
 * of refresh. The page code queues these when DPM properties or the tab's selection manager
 * change. When a message runs, its UpdateUI calls the matching update method on the page's
 * ViewModel. Two classes override GetHashCode to fold in the master key or the assigned list.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.OutputRecursive
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the iDPM output recursive page. Each message
    /// calls a single update method on the page's view model when it runs.
    /// </summary>
    public class iDPMOutputRecursiveUIUpdateMessageFactory
    {
        /// <summary>
        /// Refreshes the mode, strobe and matte buttons and the switches.
        /// </summary>
        public UIUpdateMessage CreateFeatureMessage(iDPMOutputRecursive control)
        {
            return new UpdateFeatureMessage() { TargetControl = control };
        }

        /// <summary>
        /// Refreshes the wind, appearance and matte color groups, but not the curve group.
        /// </summary>
        public UIUpdateMessage CreateParamMessage(iDPMOutputRecursive control)
        {
            return new UpdateParamMessage() { TargetControl = control };
        }

        /// <summary>
        /// Refreshes the curve group, which also sets the path buttons.
        /// </summary>
        public UIUpdateMessage CreatePathControlMessage(iDPMOutputRecursive control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        /// <summary>
        /// On refresh, a null or unusable key disables the page.
        /// </summary>
        public UIUpdateMessage CreateMasterKeyMessage(iDPMOutputRecursive control, iDPMMECommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMOutputRecursive control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateFeatureMessage : UIUpdateMessage<iDPMOutputRecursive>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateFeatures(); }
    }

    public class UpdateParamMessage : UIUpdateMessage<iDPMOutputRecursive>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateParams(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<iDPMOutputRecursive>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMOutputRecursive>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        /// <summary>
        /// Only the master key's DID is mixed into the hash. With no master key the base hash is
        /// used.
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

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMOutputRecursive>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        /// <summary>
        /// List&lt;T&gt; hashes by reference, so two messages carrying the same list instance get
        /// the same hash whatever the list contains.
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
