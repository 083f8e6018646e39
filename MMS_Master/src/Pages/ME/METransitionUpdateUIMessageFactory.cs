/*
 * Wraps refresh requests for the ME transition page as message objects. Each factory method sets
 * TargetControl and ID on a new message and returns it as the base UIUpdateMessage, and nothing
 * touches the view model until UpdateUI is called. Of the message types here, only the master ME
 * message passes its ID to the view model; the rest call a refresh on METrans_ViewModel that takes
 * no argument. Each type with an ID folds it into its hash code by XOR with the base hash.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ME
{
    /// <summary>
    /// Builds the UI update messages of the ME transition page; each one refreshes a part of METrans_ViewModel when UpdateUI runs. The ID (a DID) only tells messages apart.
    /// </summary>
    public class METransitionUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateMEMessage(ME_Trans control, int did)
        {
            METransUpdateMEMessage message = new METransUpdateMEMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateUpdateKeyerMessage(ME_Trans control, int did)
        {
            METransUpdateKeyerMessage message = new METransUpdateKeyerMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateUpdatePartitionMessage(ME_Trans control, int did)
        {
            METransUpdatePartitionMessage message = new METransUpdatePartitionMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateUpdateBkgdMessage(ME_Trans control, int did)
        {
            METransUpdateBkgdMessage message = new METransUpdateBkgdMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        /// <summary>
        /// The name has no Message suffix, but like the others it only builds the message. The
        /// master change happens when UpdateUI runs.
        /// </summary>
        public UIUpdateMessage CreateUpdateMasterMEDID(ME_Trans control, int did)
        {
            METransUpdateMasterMEDIDMessage message = new METransUpdateMasterMEDIDMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateAutoTransInProcessMessage(ME_Trans control, int did)
        {
            METransAutoTransInProcessMessage message = new METransAutoTransInProcessMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        public UIUpdateMessage CreateBkgdTransPosMessage(ME_Trans control, int did)
        {
            METransBkgdTransPosMessage message = new METransBkgdTransPosMessage();
            message.TargetControl = control;
            message.ID = did;
            return message;
        }

        /// <summary>
        /// Sets only TargetControl; UpdatePanelTypeMessage gets no ID.
        /// </summary>
        public UIUpdateMessage CreateUpdatE_PanelTypeMessage(ME_Trans control)
        {
            UpdatePanelTypeMessage message = new UpdatePanelTypeMessage();
            message.TargetControl = control;
            return message;
        }
    }

    /// <summary>
    /// Refreshes the ME lists.
    /// </summary>
    public class METransUpdateMEMessage : UIUpdateMessage<ME_Trans>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            // UpdateME takes no argument here, unlike the effect send page's UpdateME(ID), so the
            // ID stored in this message does not reach the view model.
            TargetControl.ViewModel.UpdateME();
        }

        public override int GetHashCode()
        {
            // For a base hash h, ID 10 hashes to h ^ 10 and ID 12 to h ^ 12, so messages with
            // different IDs get different hash codes.
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the keyers of the selected ME.
    /// </summary>
    public class METransUpdateKeyerMessage : UIUpdateMessage<ME_Trans>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateKeyer();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the partition (transition) state of the selected ME.
    /// </summary>
    public class METransUpdatePartitionMessage : UIUpdateMessage<ME_Trans>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdatePartition();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the background buses of the selected ME.
    /// </summary>
    public class METransUpdateBkgdMessage : UIUpdateMessage<ME_Trans>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateBackground();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Makes the ME with the DID the master.
    /// </summary>
    public class METransUpdateMasterMEDIDMessage : UIUpdateMessage<ME_Trans>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            // The ID is the only value UpdateMasterMEDID receives, and it is not checked here, so
            // a wrong number picks a different ME rather than failing at this point.
            TargetControl.ViewModel.UpdateMasterMEDID(ID);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the auto-transition-in-progress state.
    /// </summary>
    public class METransAutoTransInProcessMessage : UIUpdateMessage<ME_Trans>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            // The message carries no state value of its own. What is shown comes from whatever
            // UpdateAutoTransInProcess reads when it runs.
            TargetControl.ViewModel.UpdateAutoTransInProcess();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }

    /// <summary>
    /// Refreshes the background transition position.
    /// </summary>
    public class METransBkgdTransPosMessage : UIUpdateMessage<ME_Trans>
    {
        public int ID { get; set; }

        public override void UpdateUI()
        {
            // UpdateUI needs TargetControl to be set. Every factory method sets it, so these
            // messages should be built through the factory.
            TargetControl.ViewModel.UpdateBkgdTransPosition();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ ID.GetHashCode();
        }
    }
}
