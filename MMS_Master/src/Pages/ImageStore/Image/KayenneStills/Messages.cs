/*
 * Deferred UI update messages for the stills viewer. The viewer's factory creates them, and
 * UIUpdater later runs UpdateUI, which refreshes the image list, the cache progress bar or the
 * logical sources.
 */
using UIShared.UIUpdate;
using UIShared.ViewModel;


namespace MMS_Master.Pages.ImageStore.Image.KayenneStills
{
    public class ImageListUpdateMessage : UIUpdateMessage<ImageStore_Stills_Viewer>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateImageList();
        }
    }

    public class CacheFieldUpdateMessage : UIUpdateMessage<ImageStore_Stills_Viewer>
    {
        public override void UpdateUI()
        {
            TargetControl.MenuModel.ViewerControl.ProgressBar.UpdateValue();
        }
    }

    public class UpdateLogicalSrcListMessage : UIUpdateMessage<ImageStore_Stills_Viewer>
    {
        public int LogicalSrcIndex { get; set; }

        public override void UpdateUI()
        {
            TargetControl.MenuModel.UpdateLogicalSource();
        }

        /// <summary>
        /// LogicalSrcIndex is XORed into the base hash code, so messages that differ only in index
        /// usually hash differently.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ LogicalSrcIndex.GetHashCode();
        }
    }
}
