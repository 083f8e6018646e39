/*
 * Builds UI update messages that each target one Eng_SwitcherTally control, and defines those
 * messages. Every factory method only sets TargetControl (the source-list message also sets an
 * index) and returns the message. When a message's UpdateUI runs, it calls exactly one refresh
 * method on the control's view model, or Update on one of its PGM, look-ahead, bus or aux panels.
 */
using UIShared.UIUpdate;
using MMS_Master.Pages.EngSetup.EngSwitcherTally;

namespace MMS_Master.Pages.EngSetup.EngSwitcherTally
{
    public class EngTallyUpdateMessageFactory
    {
        /// <summary>
        /// The index is stored on the message and used in its hash code; UpdateUI itself refreshes
        /// the whole engineering source property and does not read it.
        /// </summary>
        public UIUpdateMessage CreateUpdateEngSrcListMessage(Eng_SwitcherTally control, int index)
        {
            UpdateEngsourceListMessage message = new UpdateEngsourceListMessage();
            message.TargetControl = control;
            message.EngSrcIndex = index;
            return message;
        }

        public UIUpdateMessage CreateUpdateRelayNumberMessage(Eng_SwitcherTally control)
        {
            UpdateRelayNumberMessage message = new UpdateRelayNumberMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateCalculationMessage(Eng_SwitcherTally control)
        {
            UpdateCalculationMessage message = new UpdateCalculationMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateSuiteMessage(Eng_SwitcherTally control)
        {
            UpdateSuiteMessage message = new UpdateSuiteMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateCalcLevelMessage(Eng_SwitcherTally control)
        {
            UpdateCalcLevelMessage message = new UpdateCalcLevelMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateTallyTypeMessage(Eng_SwitcherTally control)
        {
            UpdateTallyTypeMessage message = new UpdateTallyTypeMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateOutputTallyMessage(Eng_SwitcherTally control)
        {
            UpdateOutputTallyMessage message = new UpdateOutputTallyMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateLookAheadTallyMessage(Eng_SwitcherTally control)
        {
            UpdateLookAheadTallyMessage message = new UpdateLookAheadTallyMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateBusTallyMessage(Eng_SwitcherTally control)
        {
            UpdateBusTallyMessage message = new UpdateBusTallyMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateAuxMessage(Eng_SwitcherTally control)
        {
            UpdateAuxMessage message = new UpdateAuxMessage();
            message.TargetControl = control;
            return message;
        }
    }

    /// <summary>
    /// Refreshes the engineering source property of the target control's view model.
    /// </summary>
    public class UpdateEngsourceListMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public int EngSrcIndex { get; set; }
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateEngSourceProperty();
        }

        /// <summary>
        /// XOR-ing the base hash with EngSrcIndex lets messages for the same control but different
        /// source indexes hash differently; for example index 3 flips the low two bits of the base
        /// hash.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ EngSrcIndex.GetHashCode();
        }
    }

    /// <summary>
    /// Rebuilds the relay number list on the target view model.
    /// </summary>
    public class UpdateRelayNumberMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRelayNumberList();
        }
    }

    /// <summary>
    /// Refreshes the calculation property on the target view model.
    /// </summary>
    public class UpdateCalculationMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateCalcProperty();
        }
    }

    /// <summary>
    /// Refreshes the suite property on the target view model.
    /// </summary>
    public class UpdateSuiteMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSuiteProperty();
        }
    }

    /// <summary>
    /// The calc-level refresh runs through UpdateMEIndex on the target view model.
    /// </summary>
    public class UpdateCalcLevelMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMEIndex();
        }
    }

    /// <summary>
    /// Refreshes the tally type shown on the target view model.
    /// </summary>
    public class UpdateTallyTypeMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateTallyType();
        }
    }

    /// <summary>
    /// Redraws the PGM panel, the output-tally panel of the view model.
    /// </summary>
    public class UpdateOutputTallyMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.PGMPanel.Update();
        }
    }

    /// <summary>
    /// Redraws the look-ahead tally panel.
    /// </summary>
    public class UpdateLookAheadTallyMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.LAPanel.Update();
        }
    }

    /// <summary>
    /// Redraws the bus tally panel.
    /// </summary>
    public class UpdateBusTallyMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.BusPanel.Update(); 
        }
    }

    /// <summary>
    /// Redraws the aux panel.
    /// </summary>
    public class UpdateAuxMessage : UIUpdateMessage<Eng_SwitcherTally>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.AuxPanel.Update();
        }
    }
}
