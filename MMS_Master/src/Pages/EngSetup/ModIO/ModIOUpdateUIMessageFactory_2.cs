/*
 * Builds deferred UI update messages for the ModIO configuration control. Each factory method
 * creates one message type and stores the given ModIOConfig_2 control as its TargetControl. The
 * output-mapping method also stores the row index. The message is returned typed as the base
 * UIUpdateMessage. When a message's UpdateUI runs, it calls one refresh method on that control's
 * view model, so TargetControl must be set before UpdateUI is invoked.
 */
using MMS_Master.ViewModels.EngSetup.ModIO;
using SharedEnums;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// Factory class that creates ModIO UI update messages
    /// </summary>
    public class ModIOUpdateUIMessageFactory_2
    {
        /// <summary>
        /// Creates the update ModIO configuration UI message.
        /// </summary>
        /// <param name="control">The control.</param>
        /// <returns>UIUpdateMessage.</returns>
        public UIUpdateMessage CreateUpdateModIOConfigMessage(ModIOConfig_2 control)
        {
            // Nothing is refreshed here; the view model is touched only when UpdateUI is invoked
            // on the returned message.
            UpdateModIOConfigMessage_2 msg = new UpdateModIOConfigMessage_2();
            msg.TargetControl = control;
            return msg;
        }

        public UIUpdateMessage CreateUpdateSystemSwitcherMessage(ModIOConfig_2 control)
        {
            UpdateSystemSwitcherMessage_2 msg = new UpdateSystemSwitcherMessage_2();
            msg.TargetControl = control;
            return msg;
        }

        public UIUpdateMessage CreateUpdateSystemConfigMessage(ModIOConfig_2 control)
        {
            UpdateSystemConfigMessage_2 msg = new UpdateSystemConfigMessage_2();
            msg.TargetControl = control;
            return msg;
        }

        public UIUpdateMessage CreateUpdateMatchDefEngMessage(ModIOConfig_2 control)
        {
            UpdateMatchDefEngMessage_2 msg = new UpdateMatchDefEngMessage_2();
            msg.TargetControl = control;
            return msg;
        }

        public UIUpdateMessage CreateUpdateSetDefEngMessage(ModIOConfig_2 control)
        {
            UpdateSetDefEngMessage_2 msg = new UpdateSetDefEngMessage_2();
            msg.TargetControl = control;
            return msg;
        }

        public UIUpdateMessage CreateUpdateOutputMappingMessage(ModIOConfig_2 control, int index)
        {
            UpdateOutputMappingMessage_2 msg = new UpdateOutputMappingMessage_2();
            msg.TargetControl = control;
            // The index travels with the message so UpdateUI can refresh just that mapping; it is
            // also mixed into the hash code.
            msg.OutputMappingIndex = index;
            return msg;
        }

        /// <summary>
		/// Create UpdateModularBoardStatusList message
		/// </summary>
		/// <param name="control">The control.</param>
		/// <returns>UIUpdateMessage.</returns>
        public UIUpdateMessage CreateUpdateModularBoardStatusListMessage(ModIOConfig_2 control)
        {
            UpdateModularBoardStatusListMessage_2 msg = new UpdateModularBoardStatusListMessage_2();
            msg.TargetControl = control;

            return msg;
        }
    }

    /// <summary>
    /// Update ModIO Configuration message
    /// </summary>
    public class UpdateModIOConfigMessage_2 : UIUpdateMessage<ModIOConfig_2>
    {
        public override void UpdateUI()
        {
            // This config message refreshes through UpdateMatchSetDefScalars rather than a
            // separate config method.
            TargetControl.ViewModel.UpdateMatchSetDefScalars();
        }
    }

    public class UpdateSystemSwitcherMessage_2 : UIUpdateMessage<ModIOConfig_2>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSystemSwitcher();
        }
    }

    public class UpdateSystemConfigMessage_2 : UIUpdateMessage<ModIOConfig_2>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSystemConfig();
        }
    }

    public class UpdateMatchDefEngMessage_2 : UIUpdateMessage<ModIOConfig_2>
    {
        public override void UpdateUI()
        {
            // The Match and Set messages share one view model method and differ only in the model
            // type passed: Control here, Engineering in UpdateSetDefEngMessage_2.
            TargetControl.ViewModel.UpdateMatchSetDef(E_ModIOConfigModelType.Control);
        }
    }

    public class UpdateSetDefEngMessage_2 : UIUpdateMessage<ModIOConfig_2>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMatchSetDef(E_ModIOConfigModelType.Engineering);
        }
    }

    public class UpdateOutputMappingMessage_2 : UIUpdateMessage<ModIOConfig_2>
    {
        public int OutputMappingIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateOutputMapping(OutputMappingIndex);
        }

        public override int GetHashCode()
        {
            // XOR folds the mapping index into the base hash, so two messages for the same control
            // with indices such as 0 and 3 normally hash differently.
            return base.GetHashCode() ^ OutputMappingIndex.GetHashCode();
        }
    }

    /// <summary>
    /// UpdateModularBoardStatusList class.
    /// </summary>
    public class UpdateModularBoardStatusListMessage_2 : UIUpdateMessage<ModIOConfig_2>
    {
        /// <summary>
        /// Updates UI
        /// </summary>
        public override void UpdateUI()
        {
            // Refreshes the modular board status list through the view model.
            TargetControl.ViewModel.UpdateModularBoardStatus();
        }
    }
}
