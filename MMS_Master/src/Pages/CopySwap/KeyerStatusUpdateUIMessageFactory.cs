using UIShared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// This is a factory and message class for UI update keyer status from CopySwapBuses
    /// </summary>
    public class KeyerStatusUpdateUIMessageFactory
    {
        /// <summary>
        /// When the built message's UpdateUI runs, it calls control.UpdateKeyer(index).
        /// </summary>
        public UIUpdateMessage CreateUpdateKeyerMessage(CopySwapBuses control, int index)
        {
            var msg = new UpdateKeyerStatusPanelMessage
            {
                TargetControl = control,
                KeyerIndex = index
            };
            return msg;
        }
    }

    /// <summary>
    /// message class for updating keyer status on the UI
    /// </summary>
    public class UpdateKeyerStatusPanelMessage : UIUpdateMessage<CopySwapBuses>
    {
        public int KeyerIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.UpdateKeyer(KeyerIndex);
        }

        public override int GetHashCode()
        {
            // KeyerIndex is folded into the base hash, so messages for one control that differ
            // only by keyer index hash differently.
            return base.GetHashCode() ^ KeyerIndex.GetHashCode();
        }
    }
}
