/*
 * Handles the stills tab's controller. Resubscribe attaches handlers to the capture, record status
 * and record mode properties of every image store input and to the front source of every fill bus,
 * then refreshes the record state at once. CleanUpResources detaches those same handlers. Each
 * device change only adds an update message to the UI updater's queue, and the message later
 * refreshes the view model. Clicks select an output or run a still feature's SetValue.
 */
using System.ComponentModel;
using System.Windows.Input;
using Devices.ImageStore;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore.Image.EnchiladaStills
{
    /// <summary>
    /// Controller of the stills tab: picks the master output and runs the still features. Input
    /// and input bus changes are queued as messages that refresh the view model.
    /// </summary>
    public partial class ImageStore_Images_Controller : PageBase, IImageStoreControllerContent
    {
        private ImageStore_ImageStill_ViewModel viewModel;

        public ImageStore_Images_Controller()
        {
            InitializeComponent();
        }

        #region Subscriptions

        /// <summary>
        /// Subscribes to the lists as they are now, so an input or bus added later is not watched
        /// until the next Subscribe.
        /// </summary>
        private void Subscribe()
        {
            foreach (ImageStoreInput input in SystemResources.Frame.ImageStore.ImageStoreInputList)
            {
                ((INotifyPropertyChanged)input.CaptureVideo).PropertyChanged += OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.CaptureKey).PropertyChanged += OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.CaptureAudio).PropertyChanged += OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.RecordStatus).PropertyChanged += OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.RecordModeType).PropertyChanged += OnRecordElementPropertyChanged;
            }
            // Only the front source of each fill bus is watched.
            foreach (ImageStoreInputBus bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList)
                ((INotifyPropertyChanged)bus.BusSourceFront).PropertyChanged += OnInputBusPropertyChanged;
        }

        /// <summary>
        /// Must detach exactly the handlers Subscribe attached, or the device objects keep calling
        /// this page.
        /// </summary>
        private void UnSubscribe()
        {
            foreach (ImageStoreInput input in SystemResources.Frame.ImageStore.ImageStoreInputList)
            {
                ((INotifyPropertyChanged)input.CaptureVideo).PropertyChanged -= OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.CaptureKey).PropertyChanged -= OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.CaptureAudio).PropertyChanged -= OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.RecordStatus).PropertyChanged -= OnRecordElementPropertyChanged;
                ((INotifyPropertyChanged)input.RecordModeType).PropertyChanged -= OnRecordElementPropertyChanged;
            }
            foreach (ImageStoreInputBus bus in SystemResources.Frame.ImageStore.ImageStoreInputBusList.FillBusList)
                ((INotifyPropertyChanged)bus.BusSourceFront).PropertyChanged -= OnInputBusPropertyChanged;
        }

        public override void CleanUpResources()
        {
            UnSubscribe();
        }

        public override void Resubscribe()
        {
            // Subscribes first, so a device change during the refresh still queues a message.
            Subscribe();
            // Reads the current state once, because the handlers fire only on later changes.
            viewModel.UpdateRecordElement();
        }

        private void OnRecordElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every change adds a new message, including a change to any of the five properties of
            // any input.
            UIUpdater.Instance.MessageQueue.Add(new RecordElementUpdateMessage() { TargetControl = this });
        }

        private void OnInputBusPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Queues a separate message type for input bus changes.
            UIUpdater.Instance.MessageQueue.Add(new ImageInputBusUpdateMessage() { TargetControl = this });
        }

        #endregion

        #region Commands

        private void ExecuteImageStoreClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            ImageStoreOuputModel value = e.Parameter as ImageStoreOuputModel;
            if (value != null)
            {
                // Selects the output through MenuModel, which is the same object as viewModel.
                MenuModel.ImageStoreView.MasterIndex = value.Index;
                MenuModel.ImageStoreView.IsCaptured = value.IsCapturedEnabled;
                MenuModel.ImageStoreView.ClipID = value.DisplayImageID;
            }
        }

        private void ExecuteFeatureClickCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // The button's model comes as the parameter; a press runs its SetValue, and
            // non-feature parameters are ignored.
            FeatureBaseModel featureModel = e.Parameter as FeatureBaseModel;
            if (featureModel != null)
                featureModel.SetValue();
        }

        #endregion

        #region Models

        public override PageModelBase PageModel
        {
            get { return viewModel; }
            protected set { viewModel = (ImageStore_ImageStill_ViewModel)value; }
        }

        public UIShared.ViewModel.ModelBase ViewModel
        {
            get { return viewModel; }
            set
            {
                // The bindings of the page read the tab's view model.
                viewModel = (ImageStore_ImageStill_ViewModel)value;
                DataContext = viewModel;
            }
        }

        /// <summary>
        /// Typed access to the stills view model for update messages and click handlers.
        /// </summary>
        public ImageStore_ImageStill_ViewModel MenuModel
        {
            get { return viewModel; }
        }

        #endregion
    }
}
