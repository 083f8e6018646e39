/*
 * Creates deferred update messages for the eDPM lighting page and defines their types. Each
 * factory method fills a message with the target control and, for some kinds, a payload. When
 * UpdateUI later runs, the message passes that payload to one method on the control's view model.
 * Message types that carry a payload override GetHashCode to XOR the base class hash with a hash
 * of that payload.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.Lighting
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM lighting page. Each message calls a
    /// single update method on the page's view model when it runs.
    /// </summary>
    public class eDPMLightingUIUpdateMessageFactory
    {
        /// <summary>
        /// The key is stored as given and is only read when UpdateUI runs, so changes made to that
        /// object before then are what the view model receives.
        /// </summary>
        public UIUpdateMessage CreateMasterKeyMessage(eDPMLighting control, eDPMBusCommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMLighting control, List<eDPMBusCommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }

        public UIUpdateMessage CreateLightTabUpdateMessage(eDPMLighting control, int index)
        {
            return new UpdateLightTabMessage() { TargetControl = control, Index = index };
        }

        public UIUpdateMessage CreateLightSourceUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightSourceMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateShadowControlUpdateMessage(eDPMLighting control)
        {
            return new UpdateShadowControlMessage() { TargetControl = control };
        }

        /// <summary>
        /// These feature methods all build the same message type and differ only in the ParamType
        /// value, which UpdateLightFeatures gets when the message runs.
        /// </summary>
        public UIUpdateMessage CreateLightPathControlUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.Curve };
        }

        public UIUpdateMessage CreatePositionControlUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.Position };
        }

        public UIUpdateMessage CreateRotationControlUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.Rotation };
        }

        public UIUpdateMessage CreateAppearanceControlUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.Appearance };
        }

        public UIUpdateMessage CreateFlareControlUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.Flare };
        }

        public UIUpdateMessage CreateLightColorUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.LightColor };
        }

        public UIUpdateMessage CreateFlareColorUpdateMessage(eDPMLighting control)
        {
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.FlareColor };
        }

        /// <summary>
        /// The independent flare intensity is shown in the flare group.
        /// </summary>
        public UIUpdateMessage CreateFlareIntensityUpdateMessage(eDPMLighting control)
        {
            // This yields a message equal in type and payload to the one from
            // CreateFlareControlUpdateMessage.
            return new UpdateLightFeatureMessage() { TargetControl = control, Type = ParamType.Flare };
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMLighting>
    {
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        /// <summary>
        /// When MasterKey is null, the hash falls back to the base hash alone; otherwise it mixes
        /// in the key's DID, not the whole key object.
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

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMLighting>
    {
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        /// <summary>
        /// The list is passed by reference, so UpdateEffectState sees its contents as they are when
        /// the message runs, not when it was created.
        /// </summary>
        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            if (AssignedList != null)
            {
                // List<T> does not override GetHashCode, so this hashes the list instance: two
                // different lists with identical items usually give different hashes.
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateLightTabMessage : UIUpdateMessage<eDPMLighting>
    {
        public int Index { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateLightTabChanged(Index); }

        public override int GetHashCode()
        {
            // int.GetHashCode returns the value itself, so Index 3 gives base hash XOR 3.
            return base.GetHashCode() ^ Index.GetHashCode();
        }
    }

    /// <summary>
    /// This type and UpdateShadowControlMessage have no payload and keep the base GetHashCode
    /// unchanged.
    /// </summary>
    public class UpdateLightSourceMessage : UIUpdateMessage<eDPMLighting>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateLightSource(); }
    }

    public class UpdateShadowControlMessage : UIUpdateMessage<eDPMLighting>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateShadowControl(); }
    }

    public class UpdateLightFeatureMessage : UIUpdateMessage<eDPMLighting>
    {
        public ParamType Type { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateLightFeatures(Type); }

        public override int GetHashCode()
        {
            // An enum's hash comes from its underlying value, so each ParamType changes the result
            // in a fixed way.
            return base.GetHashCode() ^ Type.GetHashCode();
        }
    }
}
