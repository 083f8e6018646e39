namespace MMS_Master.Pages.ImageStore.Image.ClipsEdit
{
    /// <summary>
    /// The clip edit tab, with its own image store view.
    /// </summary>
    public class ImageStore_ClipEdit_ViewModel : ClipStoreBaseAreaViewModel
    {
        public ImageStore_ClipEdit_ViewModel()
        {
            ImageStoreView = new ImageStore_ViewModel();
        }

        public override string Name
        {
            get { return "Clip Edit"; }
        }

        public override ImageStoreArea AreaType
        {
            get { return ImageStoreArea.ClipEdit; }
        }
    }
}
