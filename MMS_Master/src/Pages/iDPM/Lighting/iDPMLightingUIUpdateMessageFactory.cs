/*
 * Builds UI refresh messages for the lighting page and defines one message class per kind of
 * refresh. Each message holds the target page plus any values, and its UpdateUI calls the matching
 * update method on the page's ViewModel. Some classes override GetHashCode to fold their values
 * into the base hash. A message built by a factory method does nothing until whatever consumes it
 * calls UpdateUI.
 */
using System.Collections.Generic;
using MMS_Master.Pages.iDPM.Common;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.iDPM.Lighting
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the lighting page. Each message calls a single
    /// update method on the page's view model when it runs; values it carries go into its hash,
    /// so messages for different lights or parameters are queued separately.
    /// </summary>
    public class iDPMLightingUIUpdateMessageFactory
    {
        /// <summary>
        /// Carries no values, so its hash is the base hash alone.
        /// </summary>
        public UIUpdateMessage CreateAdjustPathUpdateMessage(iDPMLighting control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateLightSourceUpdateMessage(iDPMLighting control)
        {
            return new UpdateLightSourceMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateShadowControlUpdateMessage(iDPMLighting control)
        {
            return new UpdateShadowControlMessage() { TargetControl = control };
        }

        /// <summary>
        /// The light index is kept in the message so the refresh targets that light's path
        /// controls, not whichever light the page shows when the message runs.
        /// </summary>
        public UIUpdateMessage CreateLightPathControlUpdateMessage(iDPMLighting control, int lightIndex)
        {
            return new UpdateLightPathControlMessage() { TargetControl = control, LightIndex = lightIndex };
        }

        /// <summary>
        /// TabIndex is passed to the view model but is not mixed into this message's hash.
        /// </summary>
        public UIUpdateMessage CreateLightTabUpdateMessage(iDPMLighting control, int tabIndex)
        {
            return new UpdateLightTabMessage() { TargetControl = control, TabIndex = tabIndex };
        }

        /// <summary>
        /// Light index and parameter type both go into the hash. For example, light 2 with a type
        /// whose integer value is 1 gives 2 * 31 + 1 = 63.
        /// </summary>
        public UIUpdateMessage CreateLightUpdateMessage(iDPMLighting control, int lightIndex, ParamType type)
        {
            return new UpdateLightMessage() { TargetControl = control, LightIndex = lightIndex, Type = type };
        }

        public UIUpdateMessage CreateMasterKeyUpdateMessage(iDPMLighting control, iDPMMECommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(iDPMLighting control, List<iDPMMECommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }
    }

    public class UpdateAdjustPathMessage : UIUpdateMessage<iDPMLighting>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdateLightSourceMessage : UIUpdateMessage<iDPMLighting>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateLightSource(); }
    }

    public class UpdateShadowControlMessage : UIUpdateMessage<iDPMLighting>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateShadowControl(); }
    }

    public class UpdateLightPathControlMessage : UIUpdateMessage<iDPMLighting>
    {
        public int LightIndex { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateLightPathControl(LightIndex); }

        /// <summary>
        /// XORs the light index into the base hash, so index 0 leaves the base hash unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ LightIndex.GetHashCode();
        }
    }

    public class UpdateLightTabMessage : UIUpdateMessage<iDPMLighting>
    {
        public int TabIndex { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateLightTabChanged(TabIndex); }
    }

    public class UpdateLightMessage : UIUpdateMessage<iDPMLighting>
    {
        public int LightIndex { get; set; }
        public ParamType Type { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateLightFeatures(LightIndex, Type); }

        /// <summary>
        /// An int's GetHashCode is its own value, so this XORs 63 into the base hash for light 2
        /// and type value 1. Pairs stay distinct while type values are below 31.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (LightIndex * 31 + (int)Type).GetHashCode();
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<iDPMLighting>
    {
        public iDPMMECommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        /// <summary>
        /// Only the master key's DID is mixed in. With no master key the base hash is used as is.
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

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<iDPMLighting>
    {
        public List<iDPMMECommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        /// <summary>
        /// List&lt;T&gt; does not override GetHashCode, so this hash depends on which list instance
        /// is carried, not on its contents.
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
