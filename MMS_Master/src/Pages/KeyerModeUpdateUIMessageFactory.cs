using UIShared.UIUpdate;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Builds the UI update messages of the keyer mode page; each one refreshes a part of Keyer_ViewModel when UpdateUI runs.
    /// </summary>
    public class KeyerModeUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateMEMessage(Keyer_Mode control, int did)
        {
            KeyerModeUpdateMEMessage message = new KeyerModeUpdateMEMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateUpdateKeyerMessage(Keyer_Mode control, int did)
        {
            KeyerModeUpdateKeyerMessage message = new KeyerModeUpdateKeyerMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateKeyerSourceMemoryMessage(Keyer_Mode control, int did)
        {
            KeyerModeSourceMemoryMessage message = new KeyerModeSourceMemoryMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateUpdateFrameSurfaceMessage(Keyer_Mode control, int did)
        {
            KeyerModeFrameSurfaceMessage message = new KeyerModeFrameSurfaceMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateUpdateMasterKeyerKnobPropertyMessage(Keyer_Mode control, int index)
        {
            KeyerModeMasterKeyerKnobPropertyMessage message = new KeyerModeMasterKeyerKnobPropertyMessage();
            message.TargetControl = control;
            message.ID = index;
            return message;
        }
    }

    /// <summary>
    /// Refreshes the ME with the DID.
    /// </summary>
    public class KeyerModeUpdateMEMessage : UIUpdateMessage<Keyer_Mode>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateME(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the keyer with the DID when it is the master keyer.
    /// </summary>
    public class KeyerModeUpdateKeyerMessage : UIUpdateMessage<Keyer_Mode>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateKeyer(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the source-memory-learned state of the keyer with the DID.
    /// </summary>
    public class KeyerModeSourceMemoryMessage : UIUpdateMessage<Keyer_Mode>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateKeyerSourceMemoryLearned(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes what the frame's surface settings show; the DID only tells messages apart.
    /// </summary>
    public class KeyerModeFrameSurfaceMessage : UIUpdateMessage<Keyer_Mode>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateFrameSurface();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Puts the master keyer's properties on the knobs.
    /// </summary>
    public class KeyerModeMasterKeyerKnobPropertyMessage : UIUpdateMessage<Keyer_Mode>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateMasterKeyerKnobProperty();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }
}
