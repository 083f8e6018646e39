/*
 * Defines four message types aimed at the ImageStore_Backup page; each one's UpdateUI calls a
 * single refresh method on that page's view model, so a sender chooses what gets refreshed by the
 * message type it sends.
 */
using MMS_Master.Pages.ImageStore;
using UIShared;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    /// <summary>
    /// The three auto-restore messages share one shape, each differing only in the view-model
    /// method it calls.
    /// </summary>
    public class UpdateISAutoReStoreMessageEnable : UIUpdateMessage<ImageStore_Backup>
    {
        public int DID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAutoReStoreEnable();
        }
    }

    public class UpdateISAutoReStoreMessageSave : UIUpdateMessage<ImageStore_Backup>
    {
        public int DID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAutoReStoreSave();
        }
    }

    public class UpdateISAutoReStoreMessageLoad : UIUpdateMessage<ImageStore_Backup>
    {
        public int DID { get; set; }

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateAutoReStoreLoad();
        }
    }

    /// <summary>
    /// Unlike the auto-restore messages, this one carries no DID value.
    /// </summary>
    public class UpdateImageStoreAvailableDiskSpaceMessage : UIUpdateMessage<ImageStore_Backup>
    {

        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateImageStoreAvailableDiskSpace();
        }
    }
}
