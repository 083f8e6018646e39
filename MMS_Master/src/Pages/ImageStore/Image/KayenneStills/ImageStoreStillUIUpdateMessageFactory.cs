/*
 * Builds the deferred UI update messages that the stills viewer page puts on the UIUpdater queue.
 * Each method creates a new message and sets the given viewer as its TargetControl. When the queue
 * runs the message, its UpdateUI reaches that viewer's MenuModel.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore.Image.KayenneStills
{
    public class ImageStoreStillUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateImageListUpdateMessage(ImageStore_Stills_Viewer control)
        {
            ImageListUpdateMessage updateMessage = new ImageListUpdateMessage()
            {
                TargetControl = control
            };

            return updateMessage;
        }

        public UIUpdateMessage CreateCacheFieldUpdateMessage(ImageStore_Stills_Viewer control)
        {
            CacheFieldUpdateMessage updateMessage = new CacheFieldUpdateMessage()
            {
                TargetControl = control
            };

            return updateMessage;
        }

        /// <summary>
        /// The index is stored as LogicalSrcIndex, which only feeds the message's hash code; its
        /// UpdateUI does not read it.
        /// </summary>
        public UIUpdateMessage CreateUpdateLogicalSrcListMessage(int index, ImageStore_Stills_Viewer control)
        {
            UpdateLogicalSrcListMessage updateMessage = new UpdateLogicalSrcListMessage()
            {
                TargetControl = control,
                LogicalSrcIndex = index
            };

            return updateMessage;
        }
    }
}
