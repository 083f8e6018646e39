/*
 * Builds UI update messages that target a ClipStoreViewer. Each factory method only creates a
 * message and stores the viewer in TargetControl, plus an extra value where the method takes one.
 * Nothing touches the viewer until something calls the message's UpdateUI. Each message class then
 * forwards that call to a single refresh method on the viewer's MenuModel. This keeps creating a
 * refresh request apart from running it.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore.Image
{
    public class ImageStoreClipViewerUIUpdateMessageFactory
    {
        public UIUpdateMessage CreateImageStoreOuputUpdateMessage(ClipStoreViewer control)
        {
            return new ImageStoreOuputUpdateMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateImageStoreInputUpdateMessage(ClipStoreViewer control)
        {
            return new ImageStoreInputUpdateMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateImageListUpdateMessage(ClipStoreViewer control)
        {
            return new UpdateImageListUpdateMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateCacheFieldUpdateMessage(ClipStoreViewer control)
        {
            return new UpdateCacheFieldUpdateMessage { TargetControl = control };
        }

        /// <summary>
        /// The index is stored on the message, where it takes part in GetHashCode.
        /// </summary>
        public UIUpdateMessage CreateUpdateLogicalSrcListMessage(int index, ClipStoreViewer control)
        {
            return new UpdateLogicalListMessage { TargetControl = control, LogicalSrcIndex = index };
        }

        /// <summary>
        /// isStillTab rides on the message and is handed to MenuModel.UpdateUI when the message
        /// runs.
        /// </summary>
        public UIUpdateMessage CreateImageControlUIUpdateMessage(bool isStillTab, ClipStoreViewer control)
        {
            return new ImageControlUIUpdateMessage { TargetControl = control, IsStillTab = isStillTab };
        }

        public UIUpdateMessage CreateImageSelectionUpdateMessage(ClipStoreViewer control)
        {
            return new UpdateImageSelectionUpdateMessage { TargetControl = control };
        }
    }

    #region Messages

    /// <summary>
    /// Each message class below does its work in UpdateUI by calling one refresh method through
    /// TargetControl.MenuModel.
    /// </summary>
    public class ImageStoreOuputUpdateMessage : UIUpdateMessage<ClipStoreViewer>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateImageStoreOuputList();
        }
    }
    public class ImageStoreInputUpdateMessage : UIUpdateMessage<ClipStoreViewer>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateImageStoreInputList();
        }
    }
    public class UpdateImageListUpdateMessage : UIUpdateMessage<ClipStoreViewer>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateImageList();
        }
    }
    public class UpdateCacheFieldUpdateMessage : UIUpdateMessage<ClipStoreViewer>
    {
        public override void UpdateUI()
        {
            // Goes through MenuModel to the viewer control's CacheInfo; a null link anywhere on
            // that chain throws NullReferenceException.
            TargetControl.MenuModel.ViewerControl.CacheInfo.UpdateValue();
        }
    }
    public class UpdateImageSelectionUpdateMessage : UIUpdateMessage<ClipStoreViewer>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateImageIDSelection();
        }
    }
    public class UpdateLogicalListMessage : UIUpdateMessage<ClipStoreViewer>
    {
        public int LogicalSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateLogicalSource();
        }

        /// <summary>
        /// XORs the base hash with the index hash. Int32.GetHashCode returns the value itself, so
        /// index 2 gives base ^ 2, and index 0 leaves the base hash unchanged.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ LogicalSrcIndex.GetHashCode();
        }
    }
    public class ImageControlUIUpdateMessage : UIUpdateMessage<ClipStoreViewer>
    {
        /// <summary>
        /// The flag is set by CreateImageControlUIUpdateMessage and read only when UpdateUI runs.
        /// </summary>
        public bool IsStillTab { get; set; }

        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateUI(IsStillTab);
        }
    }
    #endregion
}
