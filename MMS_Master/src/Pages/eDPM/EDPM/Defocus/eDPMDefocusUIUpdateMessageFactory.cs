/*
 * Turns page events into deferred refresh work for the defocus page. Each factory method wraps the
 * target page in a message object, and that message's UpdateUI later calls one matching refresh
 * method on the page's view model. Two messages also carry a payload captured when the message is
 * created: the master key or the assigned channel list. The refresh therefore uses the value from
 * that moment. Those two messages fold their payload into GetHashCode, while the messages without
 * a payload keep the base hash.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.Defocus
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM defocus page. Each message calls a single
    /// update method on the page's view model when it runs.
    /// </summary>
    public class eDPMDefocusUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateDefocusModeMessage(eDPMDefocus control)
        {
            return new UpdateDefocusModeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateDefocusParamMessage(eDPMDefocus control)
        {
            return new UpdateDefocusParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateNAMMatteParamMessage(eDPMDefocus control)
        {
            return new UpdateNAMMatteParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateNAMMatteChkBoxMessage(eDPMDefocus control)
        {
            return new UpdateNAMMatteChkBoxMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreatePathControlMessage(eDPMDefocus control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        /// <summary>
        /// The key is stored as given. Null is allowed, and when the message runs it makes
        /// UpdateMasterKey disable the page.
        /// </summary>
        public UIUpdateMessage CreateMasterKeyMessage(eDPMDefocus control, eDPMBusCommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        /// <summary>
        /// The list reference itself is stored, so any change made to that list before the message
        /// runs is seen by UpdateEffectState.
        /// </summary>
        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMDefocus control, List<eDPMBusCommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateDefocusModeMessage : UIUpdateMessage<eDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateDefocusMode(); }
    }

    public class UpdateDefocusParamMessage : UIUpdateMessage<eDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateDefocusParam(); }
    }

    public class UpdateNAMMatteParamMessage : UIUpdateMessage<eDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateNAMMatteParam(); }
    }

    public class UpdateNAMMatteChkBoxMessage : UIUpdateMessage<eDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateNAMMatteChkBox(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<eDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMDefocus>
    {
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        /// <summary>
        /// Mixes the hash of the key's DID into the base hash, so messages for different keys
        /// usually hash apart. With no key, the base hash is returned unchanged.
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

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMDefocus>
    {
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        /// <summary>
        /// List&lt;T&gt; does not override GetHashCode, so this mixes in the identity of the list
        /// instance, not its contents. Two different lists holding the same channels give different
        /// hashes.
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
