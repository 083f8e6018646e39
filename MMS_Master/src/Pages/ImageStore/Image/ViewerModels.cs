using System.Windows;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image
{
    /// <summary>
    /// Deletes the image selected in the viewer from the image store, after the operator agrees.
    /// </summary>
    public class DeleteModel : ModelBase
    {
        private readonly ImageStore_ViewModel parent;

        public DeleteModel(ImageStore_ViewModel parent)
        {
            this.parent = parent;
        }

        public void DeleteItem(bool isStill)
        {
            uint imageID = parent.ClipID;
            if (imageID == 0)
                return;

            Dialog_Box dialog = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText,
                                               string.Format("{0} {1}?", LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Delete").InnerText, imageID.ToString("0000")),
                                               MessageBoxButton.YesNo);
            dialog.MMS_Icon = DialogBoxIcon.Confirmation;
            dialog.Owner = Application.Current.MainWindow;
            dialog.Topmost = true;
            dialog.ShowDialog();

            if (dialog.IsAccepted)
                SystemResources.Frame.ImageStore.DeleteImageItemByID(imageID);
        }
    }

    /// <summary>
    /// The text the viewer's image names are filtered by.
    /// </summary>
    public class SearchModel : ModelBase
    {
        private string searchText = string.Empty;

        public SearchModel(ImageStore_ViewModel parent)
        {
        }

        public string SearchText
        {
            get { return searchText; }
            private set { if (searchText != value) { searchText = value; OnPropertyChanged("SearchText"); } }
        }

        public void SetValue(string text)
        {
            SearchText = text ?? string.Empty;
        }
    }

    /// <summary>
    /// Chooses the thumbnail size (or list) of the viewer.
    /// </summary>
    public class ThumbnailViewModel : ModelBase
    {
        private readonly ImageStore_ViewModel parent;

        public ThumbnailViewModel(ImageStore_ViewModel parent)
        {
            this.parent = parent;
        }

        public void SetValue(ThumbnailView view)
        {
            parent.ThumbnailView = view;
        }
    }

    /// <summary>
    /// Renames (changes the description of) an image in the store.
    /// </summary>
    public class ChangeDescModel : ModelBase
    {
        public ChangeDescModel(ImageStore_ViewModel parent)
        {
        }

        public void SetValue(uint imageID, string description)
        {
            SystemResources.Frame.ImageStore.ModifyImageName(imageID, description);
        }
    }

    /// <summary>
    /// The panel the thumbnail view is chosen on; shown by the thumbnail view command.
    /// </summary>
    public class ThumbnailViewController : ModelBase
    {
        private Visibility visibility = Visibility.Collapsed;

        public ThumbnailViewController(ImageStore_ViewModel parent)
        {
        }

        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }
    }

    /// <summary>
    /// The freeze mode panel of the viewer.
    /// </summary>
    public class FreezePanelModel : ModelBase
    {
        private Visibility visibility = Visibility.Collapsed;

        public Visibility Visibility
        {
            get { return visibility; }
            set { if (visibility != value) { visibility = value; OnPropertyChanged("Visibility"); } }
        }
    }
}
