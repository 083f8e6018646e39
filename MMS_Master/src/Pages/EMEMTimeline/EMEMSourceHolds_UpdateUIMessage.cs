/*
 * Builds UI update messages that tie an EMEMSourceHolds control to one refresh of its view model.
 * The factory fills in the target control, plus an aux bus index for aux updates. When each
 * message's UpdateUI runs later, it calls the matching UpdateKeyer, UpdateBkgd or UpdateAuxBus on
 * that control's ViewModel.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EMEMTimeline
{
    public class SourceHoldUpdateUIMessageFactory
    {
        /// <summary>
        /// Create update keyer info message.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIUpdateMessage CreateUpdateKeyerMessage(EMEMSourceHolds control)
        {
            var updateMessage = new UpdateKeyerMessage
            {
                TargetControl = control
            };

            return updateMessage;
        }

        /// <summary>
        /// Create update bkgd info message.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public UIUpdateMessage CreateUpdateBkgdMessage(EMEMSourceHolds control)
        {
            var updateMessage = new UpdateBkgdMessage
            {
                TargetControl = control
            };

            return updateMessage;
        }

        /// <summary>
        /// Create update AuxBuse message.
        /// </summary>
        /// <param name="control"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public UIUpdateMessage CreateAuxBusesMessage(EMEMSourceHolds control, int index)
        {
            var updateMessage = new UpdateAuxBusesMessage
            {
                TargetControl = control,
                AuxBusIndex = index
            };

            return updateMessage;
        }
    }

    public class UpdateKeyerMessage : UIUpdateMessage<EMEMSourceHolds>
    {
        public override void UpdateUI()
        {
            // UpdateUI reaches the view model through TargetControl, so the factory must have set
            // TargetControl before the message runs.
            this.TargetControl.ViewModel.UpdateKeyer();
        }
    }

    public class UpdateBkgdMessage : UIUpdateMessage<EMEMSourceHolds>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateBkgd();
        }
    }

    public class UpdateAuxBusesMessage : UIUpdateMessage<EMEMSourceHolds>
    {
        public int AuxBusIndex
        {
            get;
            set;
        }
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateAuxBus(AuxBusIndex);
        }
        /// <summary>
        /// Mixes AuxBusIndex into the base hash with XOR, so messages for the same control but
        /// different aux buses usually hash apart; index 0 leaves the base hash unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return  base.GetHashCode() ^ AuxBusIndex.GetHashCode();
        }
    }
}
