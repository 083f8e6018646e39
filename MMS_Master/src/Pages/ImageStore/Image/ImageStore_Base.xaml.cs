using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using MMS_Master.Pages.ImageStore.Image.Clips;
using MMS_Master.Pages.ImageStore.Image.ClipsEdit;
using MMS_Master.Pages.ImageStore.Image.EnchiladaStills;
using UIShared.ContentManager;

namespace MMS_Master.Pages.ImageStore.Image
{
    public partial class ImageStore_Base : PageBase
    {
        private TabContentManager<IImageStoreViewerContent> imageStoreViewerContentManager;

        private TabContentManager<IImageStoreControllerContent> imageStoreControllerContentManager;

        private ImageStoreBaseUpdateUIMessageFactory uiUpdateMessageFactory;

        private ImageStoreBase_ViewModel viewModel;

        public ImageStore_Base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The view model is built on a worker thread. viewModel stays null until DoWork finishes,
        /// so code running here must not rely on it.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            var worker = new BackgroundWorker();
            worker.DoWork += BuildViewModel;
            worker.RunWorkerCompleted += BuildViewModelCompleted;
            worker.RunWorkerAsync();

            // RunWorkerCompleted is raised on this UI thread only after this method returns, so
            // both content managers exist before the DataContext is set.
            InitializeContentManagers();
        }

        /// <summary>
        /// Runs on the worker thread and must not touch UI elements. Subscribe attaches the
        /// PropertyChanged handler before BuildViewModelCompleted raises "Areas".
        /// </summary>
        private void BuildViewModel(object sender, DoWorkEventArgs e)
        {
            //creates the ImageStoreBase_ViewModel
            viewModel = new ImageStoreBase_ViewModel();

            // Factory for update UI messages
            uiUpdateMessageFactory = new ImageStoreBaseUpdateUIMessageFactory(this);

            // threaded subscribe (when it's thread safe) for when view model properties are changed to update the UI
            Subscribe();
        }

        /// <summary>
        /// Notify that the build view model has completed.  Use the Dispatch thread to
        /// update the data context and any other screen UI elements
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BuildViewModelCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The DataContext is set before the ClipEdit area is added, so the tab control already
            // holds the areas when the handler attached in Subscribe sees this "Areas" change and
            // selects the first of them.
            this.DataContext = viewModel;
            this.ViewModel.AddClipEditViewModel();
        }

        /// <summary>
        /// Initializes the default tab and its content controls. Adds
        /// the initialized controls to the control collections and passes
        /// those collections to the appropriate content managers.
        /// </summary>
        private void InitializeContentManagers()
        {
            // Each area gets one viewer and one controller. The content managers switch them in
            // place of the tab control's own content.
            imageStoreViewerContentManager = new TabContentManager<IImageStoreViewerContent>(imageStoreViewerGrid.Children);

            //Add image viewers
            imageStoreViewerContentManager.Add(ImageStoreArea.EnchiladaStills, new ClipStoreViewer(true));
            // One clip viewer instance is shared by the Clips, ClipRecord and ClipEdit tabs; only
            // stills gets its own viewer.
            var clipViewerStore = new ClipStoreViewer(false);
            imageStoreViewerContentManager.Add(ImageStoreArea.Clips, clipViewerStore);
            imageStoreViewerContentManager.Add(ImageStoreArea.ClipRecord, clipViewerStore);
            imageStoreViewerContentManager.Add(ImageStoreArea.ClipEdit, clipViewerStore);

            imageStoreControllerContentManager = new TabContentManager<IImageStoreControllerContent>(imageStoreControllerGrid.Children);
            TabContentManager<IImageStoreControllerContent> tabContentManager = imageStoreControllerContentManager;
            tabContentManager.Add(ImageStoreArea.EnchiladaStills, new ImageStore_Images_Controller());
            tabContentManager.Add(ImageStoreArea.Clips, new ImageStore_Clips_Controller());
            tabContentManager.Add(ImageStoreArea.ClipRecord, new ImageStore_ClipRecord_Controller());
            tabContentManager.Add(ImageStoreArea.ClipEdit, new ImageStore_ClipEdit_Controller());
        }

        # region Subscription Support
        private void Subscribe()
        {
            SubscribeToSystemModel();
            // Create UI message from view model property changes
            ViewModel.PropertyChanged += ViewModelPropertyChanged;
        }

        /// <summary>
        /// Unsubscribe the tabs from showing and the view model
        /// from passing away messages
        /// </summary>
        private void Unsubscribe()
        {
            UnsubscribeToSystemModel();
            ViewModel.PropertyChanged -= ViewModelPropertyChanged;
        }
        # endregion

        private void OnTabSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var selector = sender as Selector;
            // selected is null when the tab control has no item selected. Show is still called
            // with it.
            var selected = selector.SelectedItem as ImageStoreBaseAreaViewModel;

            // Show the new content we are selecting
            Show(selected);

            // Update the knob controls related to die ImageStore_.. tab
            if (PageModel != null && selected != null && selected.ImageStoreView != null)
            {
                // The knob assignment only changes when the area has an ImageStoreView; otherwise
                // the previous assignment stays.
                PageModel.KnobControls = selected.ImageStoreView.KnobControls;
            }
        }

        

        /// <summary>
        /// Handle property changes from the ViewModel. Adds messages to the
        /// message queue for each relevant ViewModel property change.
        /// 
        /// Note:
        /// Child ViewModels should have setups for OnPropertyChanged and
        /// pass such events using event bubbling up to this ViewModel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Areas":
                    // Any change to Areas resets the selection to the first area, which is always
                    // stills when Areas is not empty.
                    tabControl.SelectedItem = this.ViewModel.Areas.FirstOrDefault();
                    var selected = (ImageStoreBaseAreaViewModel)tabControl.SelectedItem;
                    if (selected == null) 
                            return;

                    // Update the knob controls related to die ImageStore_.. tab
                    if (selected.ImageStoreView == null)
                    {
                        // Areas without an ImageStoreView fall back to their own knob controls.
                        PageModel.KnobControls = selected.KnobControls;
                    }
                    else
                    {
                        PageModel.KnobControls = selected.ImageStoreView.KnobControls;
                    }
                    break;
            }
        }

        /// <summary>
        /// Both managers clean up their current content before either shows the new tab. The null
        /// checks cover selection changes raised before InitializeContentManagers has run.
        /// </summary>
        private void Show(ImageStoreBaseAreaViewModel viewModel)
        {
            if (imageStoreViewerContentManager != null)
            {
                imageStoreViewerContentManager.UnsubscribeShow(viewModel);
            }

            if (imageStoreControllerContentManager != null)
            {
                imageStoreControllerContentManager.UnsubscribeShow(viewModel);
            }

            if (imageStoreViewerContentManager != null)
            {
                imageStoreViewerContentManager.SubscribeShow(viewModel);
            }

            if (imageStoreControllerContentManager != null)
            {
                imageStoreControllerContentManager.SubscribeShow(viewModel);
            }
        }

        /// <summary>
        /// Assumes OnLoaded has already created both content managers.
        /// </summary>
        public override void Resubscribe()
        {
            Subscribe();
            imageStoreViewerContentManager.Resubscribe();
            imageStoreControllerContentManager.Resubscribe();

            base.Resubscribe();
        }

        public override void CleanUpResources()
        {
            Unsubscribe();
            imageStoreViewerContentManager.CleanUp();
            imageStoreControllerContentManager.CleanUp();
            base.CleanUpResources();
        }

        #region Properties

        /// <summary>
        /// PageModel and ViewModel share one field. Assigning anything other than an
        /// ImageStoreBase_ViewModel throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return viewModel; }
            protected set { viewModel = (ImageStoreBase_ViewModel)value; }
        }

        public ImageStoreBase_ViewModel ViewModel
        {
            get { return viewModel; }
        }
        #endregion
    }
}
