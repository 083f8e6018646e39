/*
 * Wraps each refresh of the defocus page in a message object. The factory stores the target
 * control on a new message, along with any key or list the update needs, and the message's
 * UpdateUI later forwards to one method of that control's ViewModel. Nothing runs at creation; the
 * view model work happens only when UpdateUI is called. The key and list messages also override
 * GetHashCode so that their payload takes part in the hash.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Defocus
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the iDPM defocus page. Each message calls a single
    /// update method on the page's view model when it runs.
    /// </summary>
    public class iDPMDefocusUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateDefocusModeMessage(iDPMDefocus control)
        {
            return new UpdateDefocusModeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateDefocusParamMessage(iDPMDefocus control)
        {
            return new UpdateDefocusParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateNAMMatteParamMessage(iDPMDefocus control)
        {
            return new UpdateNAMMatteParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateNAMMatteChkBoxMessage(iDPMDefocus control)
        {
            return new UpdateNAMMatteChkBoxMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreatePathControlMessage(iDPMDefocus control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateMasterKeyMessage(iDPMDefocus control, iDPMMECommonModel masterKey)
        {
            // The key reference chosen now is the one UpdateMasterKey receives when the message
            // runs, whatever the view model's MasterKey holds by then.
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMDefocus control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateDefocusModeMessage : UIUpdateMessage<iDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateDefocusMode(); }
    }

    public class UpdateDefocusParamMessage : UIUpdateMessage<iDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateDefocusParam(); }
    }

    public class UpdateNAMMatteParamMessage : UIUpdateMessage<iDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateNAMMatteParam(); }
    }

    public class UpdateNAMMatteChkBoxMessage : UIUpdateMessage<iDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateNAMMatteChkBox(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<iDPMDefocus>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMDefocus>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            // With no key the hash is the base hash alone; otherwise the key's DID hash is XORed
            // in, so messages for keys with different DIDs usually hash apart even when the base
            // hash matches.
            if (MasterKey != null)
            {
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMDefocus>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            // List<T> does not override GetHashCode, so this mixes in the list's reference hash:
            // two different list instances with equal contents usually give different hashes,
            // while the same instance always gives the same one.
            if (AssignedList != null)
            {
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
