/*
 * Wraps each border page refresh in a UIUpdateMessage that holds its target control and the data
 * the refresh needs. When the message runs, UpdateUI calls one update method on that control's
 * view model. Messages that carry data override GetHashCode and XOR that data into the base hash.
 * As a result, two messages of one kind that hold different keys, lists, tabs or parameter types
 * can hash apart. The four border parameter messages share one type and differ only by ParamType,
 * and messages without data keep the base hash.
 */
using System.Collections.Generic;
using MMS_Master.Pages.eDPM.Common;
using MMS_Master.Pages.Shared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.eDPM.EDPM.Border
{
    /// <summary>
    /// Builds queued UI refresh messages bound to the eDPM border page. Each message calls a
    /// single update method on the page's view model when it runs.
    /// </summary>
    public class eDPMBorderUpdateMessageFactory
    {
        public UIUpdateMessage CreateMasterKeyMessage(eDPMBorder control, eDPMBusCommonModel masterKey)
        {
            return new UpdateMasterKeyMessage() { TargetControl = control, MasterKey = masterKey };
        }

        public UIUpdateMessage CreateAssignedListEffectUpdateMessage(eDPMBorder control, List<eDPMBusCommonModel> assignedList)
        {
            return new UpdateAssignedListEffectMessage() { TargetControl = control, AssignedList = assignedList };
        }

        public UIUpdateMessage CreateTabChangedMessage(eDPMBorder control, DPMContent tab)
        {
            return new UpdateTabChangedMessage() { TargetControl = control, Tab = tab };
        }

        public UIUpdateMessage CreateAdjustPathMessage(eDPMBorder control)
        {
            return new UpdateAdjustPathMessage() { TargetControl = control };
        }

        public UIUpdateMessage CreateBorderModeMessage(eDPMBorder control)
        {
            return new UpdateBorderModeMessage() { TargetControl = control };
        }

        /// <summary>
        /// Color, width, softness and opacity share UpdateBorderParamMessage; its Type picks which
        /// group UpdateParam refreshes.
        /// </summary>
        public UIUpdateMessage CreateBorderColorMessage(eDPMBorder control)
        {
            return new UpdateBorderParamMessage() { TargetControl = control, Type = ParamType.BorderColor };
        }

        public UIUpdateMessage CreateBorderWidthMessage(eDPMBorder control)
        {
            return new UpdateBorderParamMessage() { TargetControl = control, Type = ParamType.Width };
        }

        public UIUpdateMessage CreateBorderSoftnessMessage(eDPMBorder control)
        {
            return new UpdateBorderParamMessage() { TargetControl = control, Type = ParamType.Softness };
        }

        public UIUpdateMessage CreateBorderOpacityMessage(eDPMBorder control)
        {
            return new UpdateBorderParamMessage() { TargetControl = control, Type = ParamType.Opacity };
        }

        public UIUpdateMessage CreatePathControlMessage(eDPMBorder control)
        {
            return new UpdatePathControlMessage() { TargetControl = control };
        }
    }

    public class UpdateMasterKeyMessage : UIUpdateMessage<eDPMBorder>
    {
        public eDPMBusCommonModel MasterKey { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateMasterKey(MasterKey); }

        public override int GetHashCode()
        {
            // Hashes by the key's DID rather than the model reference; a null key keeps the base
            // hash unchanged.
            if (MasterKey != null)
            {
                return base.GetHashCode() ^ MasterKey.DID.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateAssignedListEffectMessage : UIUpdateMessage<eDPMBorder>
    {
        public List<eDPMBusCommonModel> AssignedList { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateEffectState(AssignedList); }

        public override int GetHashCode()
        {
            // List<T> hashes by reference, so two distinct lists with the same items count as
            // different messages.
            if (AssignedList != null)
            {
                return base.GetHashCode() ^ AssignedList.GetHashCode();
            }
            return base.GetHashCode();
        }
    }

    public class UpdateTabChangedMessage : UIUpdateMessage<eDPMBorder>
    {
        public DPMContent Tab { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateTabChanged(Tab); }

        public override int GetHashCode()
        {
            // The tab's hash separates, for example, a change to IDPMKeyer from a change to
            // ResizerKeyer.
            return base.GetHashCode() ^ Tab.GetHashCode();
        }
    }

    /// <summary>
    /// Carries no data, and running it toggles path adjustment on the page, so each run flips the
    /// mode once more.
    /// </summary>
    public class UpdateAdjustPathMessage : UIUpdateMessage<eDPMBorder>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateAdjustPath(); }
    }

    public class UpdateBorderModeMessage : UIUpdateMessage<eDPMBorder>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdateBorderMode(); }
    }

    public class UpdateBorderParamMessage : UIUpdateMessage<eDPMBorder>
    {
        public ParamType Type { get; set; }

        public override void UpdateUI() { TargetControl.ViewModel.UpdateParam(Type); }

        public override int GetHashCode()
        {
            // Folding in the parameter type keeps, for example, a width refresh and an opacity
            // refresh apart as separate messages.
            return base.GetHashCode() ^ Type.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes only the curve group: its three values, the path buttons and, if the group is
    /// checked, the knob bindings.
    /// </summary>
    public class UpdatePathControlMessage : UIUpdateMessage<eDPMBorder>
    {
        public override void UpdateUI() { TargetControl.ViewModel.UpdatePathControl(); }
    }
}
