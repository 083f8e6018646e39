/*
 * Wraps each UI refresh of the match/set definition setup page as a message object. The factory
 * builds a new message per call, sets its TargetControl, and for output mappings also sets the
 * index. Later, the message's UpdateUI forwards to the matching refresh method on that control's
 * ViewModel. TargetControl must be set before UpdateUI runs, because every UpdateUI dereferences
 * it and its ViewModel; creating messages through the factory ensures this.
 */
using UIShared.UIUpdate;
using MMS_Master.Localization;

/// <summary>
/// This file consists of the production versions of all the classes that are
/// used for sending messages from the Model to the View to update the UI
/// </summary>
namespace MMS_Master.Pages.EngSetup.EngMatchSetDefSetup
{
    public class EngMatchSetDefSetupUpdateUIMessageFactory
    {
        /// <summary>
        /// Each Create method returns a fresh message, so repeated calls never share an instance.
        /// </summary>
        public UIUpdateMessage CreateUpdateMatchSetDefScalarsMessage(Eng_MatchSetDefSetup control)
        {
            UpdateMatchSetDefScalarsMessage message = new UpdateMatchSetDefScalarsMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateSystemSwitcherMessage(Eng_MatchSetDefSetup control)
        {
            UpdateSystemSwitcherMessage message = new UpdateSystemSwitcherMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateSystemConfigMessage(Eng_MatchSetDefSetup control)
        {
            UpdateSystemConfigMessage message = new UpdateSystemConfigMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateMatchDefEngMessage(Eng_MatchSetDefSetup control)
        {
            UpdateMatchDefEngMessage message = new UpdateMatchDefEngMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateSetDefEngMessage(Eng_MatchSetDefSetup control)
        {
            UpdateSetDefEngMessage message = new UpdateSetDefEngMessage();
            message.TargetControl = control;
            return message;
        }

        /// <summary>
        /// The index travels in the message so the ViewModel knows which single output mapping to
        /// refresh.
        /// </summary>
        public UIUpdateMessage CreateUpdateOutputMappingMessage(Eng_MatchSetDefSetup control, int index)
        {
            UpdateOutputMappingMessage message = new UpdateOutputMappingMessage();
            message.TargetControl = control;
            message.OutputMappingIndex = index;
            return message;
        }

        public UIUpdateMessage CreateUpdateModularBoardStatusListMessage(Eng_MatchSetDefSetup control)
        {
            UpdateModularBoardStatusListMessage message = new UpdateModularBoardStatusListMessage();
            message.TargetControl = control;
            return message;
        }
    }

    public class UpdateMatchSetDefScalarsMessage : UIUpdateMessage<Eng_MatchSetDefSetup>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateMatchSetDefScalars();
        }
    }

    public class UpdateSystemSwitcherMessage : UIUpdateMessage<Eng_MatchSetDefSetup>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateSystemSwitcher();
        }
    }

    public class UpdateSystemConfigMessage : UIUpdateMessage<Eng_MatchSetDefSetup>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateSystemConfig();
        }
    }

    public class UpdateMatchDefEngMessage : UIUpdateMessage<Eng_MatchSetDefSetup>
    {
        public override void UpdateUI()
        {
            // MatchDef and SetDef refreshes share one ViewModel method, and the message type
            // chooses which enum value it receives.
            this.TargetControl.ViewModel.UpdateMatchSetDef(MatchSetDef_ViewModel.E_MatchSetDefModelType.MatchDef);
        }
    }

    public class UpdateSetDefEngMessage : UIUpdateMessage<Eng_MatchSetDefSetup>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateMatchSetDef(MatchSetDef_ViewModel.E_MatchSetDefModelType.SetDef);
        }
    }

    public class UpdateOutputMappingMessage : UIUpdateMessage<Eng_MatchSetDefSetup>
    {

        /// <summary>
        /// Set by the factory and read only when UpdateUI runs.
        /// </summary>
        public int OutputMappingIndex
        {
            get;
            set;
        }

        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateOutputMapping(this.OutputMappingIndex);
        }

        /// <summary>
        /// XORs the index into the base hash, so messages for the same control but different
        /// mappings hash differently. For example, since an int hashes to itself, index 0 leaves
        /// the base hash unchanged, while index 3 flips its two lowest bits.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.OutputMappingIndex.GetHashCode();
        }
    }

    public class UpdateModularBoardStatusListMessage : UIUpdateMessage<Eng_MatchSetDefSetup>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateModularBoardStatus();
        }
    }
}
