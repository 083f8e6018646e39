/*
 * Turns borderline page refresh requests into message objects that each remember their target
 * control. Building a message runs nothing. Later its UpdateUI reads TargetControl.ViewModel and
 * calls one update method on it. The master-key and assigned-list messages also carry data, which
 * they hand over when UpdateUI runs, and they override GetHashCode so that this data is part of
 * the message's hash.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Borderline
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the borderline page. Each message calls a single
    /// update method on the page's view model when it runs.
    /// </summary>
    public class iDPMBorderLineUIUpdateMessageFactory
    {
        /// <summary>
        /// Each factory method only fills TargetControl, plus the data for the last two. UpdateUI
        /// dereferences the control, so it must be set before the message runs.
        /// </summary>
        public UIUpdateMessage CreatePathControlMessage(iDPMBorderline control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateAdjustPathMessage(iDPMBorderline control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateShadowEnabledMessage(iDPMBorderline control)
        {
            return new UpdateShadowEnabledMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateGlowModeMessage(iDPMBorderline control)
        {
            return new UpdateGlowModeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateCropModeMessage(iDPMBorderline control)
        {
            return new UpdateCropModeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateShadowParamMessage(iDPMBorderline control)
        {
            return new UpdateShadowParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateShadowColorParamMessage(iDPMBorderline control)
        {
            return new UpdateShadowColorParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateCropEdgeMessage(iDPMBorderline control)
        {
            return new UpdateCropEdgeMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateCropSoftnessMessage(iDPMBorderline control)
        {
            return new UpdateCropSoftnessMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateGlowParamMessage(iDPMBorderline control)
        {
            return new UpdateGlowParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateGlowColorParamMessage(iDPMBorderline control)
        {
            return new UpdateGlowColorParamMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateSoftwareOptionsListMessage(iDPMBorderline control)
        {
            return new UpdateSoftwareOptionsListMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateMasterKeyMessage(iDPMBorderline control, iDPMMECommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMBorderline control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    /// <summary>
    /// The plain messages carry no data and differ only in which view model method their UpdateUI
    /// calls.
    /// </summary>
    public class UpdatePathControlMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdateShadowEnabledMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateShadowEnabled(); }
    }

    public class UpdateGlowModeMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateGlowMode(); }
    }

    public class UpdateCropModeMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCropMode(); }
    }

    public class UpdateShadowParamMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateShadowParam(); }
    }

    public class UpdateShadowColorParamMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateShadowColorParam(); }
    }

    public class UpdateCropEdgeMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCropEdge(); }
    }

    public class UpdateCropSoftnessMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateCropSoftness(); }
    }

    public class UpdateGlowParamMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateGlowParam(); }
    }

    public class UpdateGlowColorParamMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateGlowColorParam(); }
    }

    public class UpdateSoftwareOptionsListMessage : UIUpdateMessage<iDPMBorderline>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateSoftwareOptionsList(); }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMBorderline>
    {
        /// <summary>
        /// Stored when the message is built; it may be null.
        /// </summary>
        public iDPMMECommonModel MasterKey { get; set; }

        /// <summary>
        /// Passes the stored key, so the view model receives the key from build time, not whichever
        /// key is current when the message runs.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        /// <summary>
        /// XORs the key's DID hash into the base hash. Given equal base hashes, messages for keys
        /// whose DIDs hash differently get different hashes, and a null key gives the base hash
        /// alone.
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

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMBorderline>
    {
        /// <summary>
        /// Held by reference, so changes made to the list after the message is built are seen when
        /// it runs.
        /// </summary>
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so this mixes in the list's identity.
                // Given equal base hashes, two messages holding different lists with the same
                // items hash differently, while messages holding the same list instance hash
                // alike.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }
}
