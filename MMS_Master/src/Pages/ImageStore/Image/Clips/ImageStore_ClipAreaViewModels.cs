namespace MMS_Master.Pages.ImageStore.Image.Clips
{
    /// <summary>
    /// The clip record tab, with its own image store view.
    /// </summary>
    public class ImageStore_ClipRecord_ViewModel : ClipStoreBaseAreaViewModel
    {
        public ImageStore_ClipRecord_ViewModel()
        {
            ImageStoreView = new ImageStore_ViewModel();
        }

        public override string Name
        {
            get { return "Clip Record"; }
        }

        public override ImageStoreArea AreaType
        {
            get { return ImageStoreArea.ClipRecord; }
        }
    }
}
