/*
 * Builds UI update messages that target a Keyer_FrameStore control and carry either a keyer index
 * or an ME index. When a message's UpdateUI runs, it hands its index to the control's ViewModel,
 * which refreshes keyer or ME state. Each message's hash combines the base hash with its index.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Message factory for the keyer frame store control.
    /// </summary>
    public class KeyerFrameStoreUpdateUIMessageFactory
    {
        /// <summary>
        /// The index is stored as KeyerIndex and is later passed unchanged to the view model's
        /// UpdateKeyer.
        /// </summary>
        public UIUpdateMessage CreateUpdateKeyerMessage(Keyer_FrameStore control, int index)
        {
            UpdateKeyerFrameStoreMessage message = new UpdateKeyerFrameStoreMessage()
            {
                TargetControl = control,
                KeyerIndex = index
            };

            return message;
        }

        /// <summary>
        /// The index is stored as MEIndex and is later handed to the view model's UpdateME.
        /// </summary>
        public UIUpdateMessage CreateUpdateMEMessage(Keyer_FrameStore control, int index)
        {
            UpdateKeyerFrameStoreMEMessage message = new UpdateKeyerFrameStoreMEMessage()
            {
                TargetControl = control,
                MEIndex = index
            };

            return message;
        }
    }

    public class UpdateKeyerFrameStoreMessage : UIUpdateMessage<Keyer_FrameStore>
    {
        public int KeyerIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateKeyer(KeyerIndex);
        }

        /// <summary>
        /// XOR with the index makes two messages for the same base hash but different keyers, such
        /// as 2 and 3, hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ KeyerIndex.GetHashCode();
        }
    }
    public class UpdateKeyerFrameStoreMEMessage : UIUpdateMessage<Keyer_FrameStore>
    {
        public int MEIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateME(MEIndex);
        }

        /// <summary>
        /// XOR with MEIndex makes messages that differ only by ME index hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ MEIndex.GetHashCode();
        }
    }
}
