/*
 * Handles the clip record tab's controller: a click on an output makes it the tab's master output.
 * The view model arrives through PageModel or ViewModel and must be set before Resubscribe or a
 * click runs, since both read it without a null check. Resubscribe refreshes only the output list
 * of the tab's image store view. The ViewModel setter also makes the view model the page's
 * DataContext.
 */
using System.Windows.Input;

namespace MMS_Master.Pages.ImageStore.Image.Clips
{
    /// <summary>
    /// Controller of the clip record tab: picks the master output of the tab's image store view.
    /// </summary>
    public partial class ImageStore_ClipRecord_Controller : PageBase, IImageStoreControllerContent
    {
        private ImageStore_ClipRecord_ViewModel viewModel;

        public ImageStore_ClipRecord_Controller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets MasterIndex before ClipID, so anything listening on the view sees the new output
        /// before the new image. A parameter that is not an ImageStoreOuputModel is ignored.
        /// </summary>
        private void ExecuteImageStoreClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            ImageStoreOuputModel value = e.Parameter as ImageStoreOuputModel;
            if (value != null)
            {
                viewModel.ImageStoreView.MasterIndex = value.Index;
                viewModel.ImageStoreView.IsCaptured = value.IsCapturedEnabled;
                viewModel.ImageStoreView.ClipID = value.DisplayImageID;
            }
        }

        public override void Resubscribe()
        {
            // Rebuilds the output models when the number of outputs has changed, then re-reads
            // each one.
            viewModel.ImageStoreView.UpdateImageStoreOuputList();
        }

        public override PageModelBase PageModel
        {
            get { return viewModel; }
            // Any other view model type throws InvalidCastException.
            protected set { viewModel = (ImageStore_ClipRecord_ViewModel)value; }
        }

        public UIShared.ViewModel.ModelBase ViewModel
        {
            get { return viewModel; }
            set
            {
                // The bindings of the page read the tab's view model.
                viewModel = (ImageStore_ClipRecord_ViewModel)value;
                DataContext = viewModel;
            }
        }
    }
}
