/*
 * Turns change notifications on the aux button map page into queued UI update messages. The
 * factory builds a message aimed at the page, and each message's UpdateUI later calls the matching
 * refresh method on the page's view model.
 */
using System;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public class EngAuxButtonMappingUpdateMessageFactory
    {
        public UIUpdateMessage CreateUpdateAuxPanelPropertyMessage(int index, Eng_AuxButtonMap control)
        {
            UpdatePaneNamelListPropertyMessage message = new UpdatePaneNamelListPropertyMessage()
            {
                TargetControl = control,
                Index = index
            };

            return message;
        }

        public UIUpdateMessage CreateUpdateLogicalSrcListMessage(int index, Eng_AuxButtonMap control)
        {
            UpdateLogicalSrcListMessage message = new UpdateLogicalSrcListMessage()
            {
                TargetControl = control,
                LogicalSrcIndex = index
            };

            return message;
        }

        public UIUpdateMessage CreateUpdateButtonMappingMessage(Eng_AuxButtonMap control)
        {
            UpdateButtonMappingMessage message = new UpdateButtonMappingMessage()
            {
                TargetControl = control
            };

            return message;
        }

    }

    public class UpdateButtonMappingMessage : UIUpdateMessage<Eng_AuxButtonMap>
    {

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateButtonMappingSource();
        }
    }

    public class UpdateLogicalSrcListMessage : UIUpdateMessage<Eng_AuxButtonMap>
    {
        public int LogicalSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateLogicalSource();
        }

        /// <summary>
        /// XORs the base hash with LogicalSrcIndex, so messages with different indices usually hash
        /// differently. UpdateUI itself never reads the index.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ LogicalSrcIndex.GetHashCode();
        }
    }


    public class UpdatePaneNamelListPropertyMessage : UIUpdateMessage<Eng_AuxButtonMap>
    {
        public int Index { get; set; }

        /// <summary>
        /// Index is passed along, but UpdateAuxPanel refreshes every panel model whatever its
        /// value.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAuxPanel(Index);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ Index.GetHashCode();
        }
    }
}
