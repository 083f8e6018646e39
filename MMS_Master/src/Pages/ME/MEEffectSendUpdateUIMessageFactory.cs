/*
 * Turns the effect send page's change notifications into small message objects that carry the page
 * control and one integer. The matching ME_EffectSend view model refresh runs only when UpdateUI
 * is called. Each factory method creates a fresh message, sets TargetControl and, for every type
 * except the DPM list message, ID, then returns it typed as the base UIUpdateMessage. The message
 * types that have an ID fold it into the base hash, so two messages of one kind that differ only
 * in ID get different hash codes.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// Builds the UI update messages of the ME effect send page; each one refreshes a part of MEEffectSend_ViewModel when UpdateUI runs.
    /// </summary>
    public class MEEffectSendUpdateUIMessageFactory
    {
        /// <summary>
        /// The DID goes into ID unchanged and nothing is checked here, so an unknown DID reaches
        /// the view model as it is.
        /// </summary>
        public UIUpdateMessage CreateUpdateMEMessage(ME_EffectSend control, int did)
        {
            MEEffectSendUpdateMEMessage message = new MEEffectSendUpdateMEMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateKeyerPropertiesMessage(ME_EffectSend control, int did)
        {
            MEEffectSendKeyerPropertiesMessage message = new MEEffectSendKeyerPropertiesMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateBackgroundPropertiesMessage(ME_EffectSend control, int did)
        {
            MEEffectSendBackgroundPropertiesMessage message = new MEEffectSendBackgroundPropertiesMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateEDPMPropertiesMessage(ME_EffectSend control, int did)
        {
            MEEffectSendEDPMPropertiesMessage message = new MEEffectSendEDPMPropertiesMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateTEPropertiesMessage(ME_EffectSend control, int did)
        {
            MEEffectSendTEPropertiesMessage message = new MEEffectSendTEPropertiesMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        /// <summary>
        /// Here ID holds a bus index rather than a DID. The message has the same shape as the
        /// others; only the meaning of the number differs.
        /// </summary>
        public UIUpdateMessage CreateUpdateSelectedBusMessage(ME_EffectSend control, int index)
        {
            MEEffectSendSelectedBusMessage message = new MEEffectSendSelectedBusMessage();
            message.TargetControl = control;
            message.ID = index;
            return message;
        }

        /// <summary>
        /// ID holds the tab index, which is passed straight to UpdateTabSelection.
        /// </summary>
        public UIUpdateMessage CreateTabChangedMessage(ME_EffectSend control, int tabIndex)
        {
            MEEffectSendTabChangedMessage message = new MEEffectSendTabChangedMessage();
            message.TargetControl = control;
            message.ID = tabIndex;
            return message;
        }

        /// <summary>
        /// Takes no number: the DPM list message has no ID and sets only TargetControl.
        /// </summary>
        public UIUpdateMessage UpdateDPMListMessage(ME_EffectSend control)
        {
            MEEffectSendDPMListMessage message = new MEEffectSendDPMListMessage();
            message.TargetControl = control;
            return message;
        }
    }

    /// <summary>
    /// Refreshes the ME with the DID.
    /// </summary>
    public class MEEffectSendUpdateMEMessage : UIUpdateMessage<ME_EffectSend>
    {
        public int ID { get; set; }

        /// <summary>
        /// TargetControl.ViewModel is read when UpdateUI runs, not when the message is built, so
        /// the refresh goes to whatever view model the control holds at that moment.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateME(ID);
        }

        public override int GetHashCode()
        {
            // An int's hash code is the int itself, so for a base hash h, ID 3 gives h ^ 3 and ID
            // 5 gives h ^ 5, which differ.
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the keyer with the DID.
    /// </summary>
    public class MEEffectSendKeyerPropertiesMessage : UIUpdateMessage<ME_EffectSend>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateKeyerProperties(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the background bus with the DID.
    /// </summary>
    public class MEEffectSendBackgroundPropertiesMessage : UIUpdateMessage<ME_EffectSend>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateBackgroundProperties(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the eDPM channel with the DID.
    /// </summary>
    public class MEEffectSendEDPMPropertiesMessage : UIUpdateMessage<ME_EffectSend>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateEDPMProperties(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the transition elements; the DID only tells messages apart.
    /// </summary>
    public class MEEffectSendTEPropertiesMessage : UIUpdateMessage<ME_EffectSend>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateTEProperties();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Selects the bus at the index.
    /// </summary>
    public class MEEffectSendSelectedBusMessage : UIUpdateMessage<ME_EffectSend>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateSelectedBus(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Follows the selected tab.
    /// </summary>
    public class MEEffectSendTabChangedMessage : UIUpdateMessage<ME_EffectSend>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateTabSelection(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the DPM list.
    /// </summary>
    public class MEEffectSendDPMListMessage : UIUpdateMessage<ME_EffectSend>
    {
        /// <summary>
        /// There is no GetHashCode override, so with no ID, every message of this type uses the
        /// base hash alone.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateDPMList();
        }
    }
}
