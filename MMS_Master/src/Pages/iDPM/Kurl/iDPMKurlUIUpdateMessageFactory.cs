/*
 * Builds queued messages for the Kurl page. Each message holds the target page and, where needed,
 * a payload, and its UpdateUI calls one iDPMKurl_ViewModel method. Page turn, modulation, ripple,
 * slits and sphere requests all produce the same UpdateParamsMessage type. The GetHashCode
 * overrides mix the payload into the base hash, so the payload takes part in the hash.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Kurl
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the iDPM Kurl page. Each message calls a single
    /// update method on the page's view model when it runs.
    /// </summary>
    public class iDPMKurlUIUpdateMessageFactory
    {
        /// <summary>
        /// The key may be null, and UpdateMasterKey then disables the page.
        /// </summary>
        public UIUpdateMessage CreateMasterKeyMessage(iDPMKurl control, iDPMMECommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        /// <summary>
        /// The message stores the list reference, so later changes to that list are visible when
        /// the message runs.
        /// </summary>
        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMKurl control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }

        public UIUpdateMessage CreateAdjustPathMessage(iDPMKurl control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateKurlModeMessage(iDPMKurl control)
        {
            return new UpdateKurlModeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreatePathControlMessage(iDPMKurl control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        // Page turn, modulation, ripple, slits and sphere changes all refresh the mode's
        // switches and groups, which read whichever mode is current.
        public UIUpdateMessage CreatePageTurnRollMessage(iDPMKurl control)
        {
            return new UpdateParamsMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateModulationMessage(iDPMKurl control)
        {
            return new UpdateParamsMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateRippleMessage(iDPMKurl control)
        {
            return new UpdateParamsMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateSlitsMessage(iDPMKurl control)
        {
            return new UpdateParamsMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateSphereMessage(iDPMKurl control)
        {
            return new UpdateParamsMessage() { TargetControl = control };
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMKurl>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        /// <summary>
        /// Reads MasterKey at the moment UpdateUI runs, not when the message was created.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            if (MasterKey != null)
            {
                // XORs the key's DID hash into the base hash; without a key, the base hash alone
                // is returned.
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMKurl>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so this is a reference hash: two
                // different lists with equal contents hash differently.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMKurl>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdateKurlModeMessage : UIUpdateMessage<iDPMKurl>
    {
        /// <summary>
        /// UpdateKurlMode ends by refreshing the params as well.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateKurlMode(); }
    }

    public class UpdatePathControlMessage : UIUpdateMessage<iDPMKurl>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateParamsMessage : UIUpdateMessage<iDPMKurl>
    {
        /// <summary>
        /// Used by all five parameter-change requests.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateParams(); }
    }
}
