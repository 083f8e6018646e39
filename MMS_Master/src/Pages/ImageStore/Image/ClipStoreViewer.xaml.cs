/*
 * Shows image store clips and stills as a thumbnail grid. The user picks an image ID by clicking,
 * typing on a keypad or turning a knob, and the choice can be loaded onto an image store output.
 * OnLoaded builds the text keyboard and the two numeric keypads, then calls Resubscribe, which
 * assigns the knob slots and hooks device lists and properties. Most hooked handlers do not touch
 * controls directly; they add a message from uiUpdateMessageFactory to UIUpdater's queue. All
 * selection paths end in ImageSelection and SetSelectImageID, which update MenuModel.ClipID and,
 * when allowed, the master output. CleanUpResources unhooks everything before resetting page
 * state.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using Devices;
using Devices.ImageStore;
using Devices.CplList;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using SharedEnums;
using SwitcherMenuShared.Threading;
using UIShared.UIUpdate;
using UIShared.ViewModel;
using MMS_Master;

namespace MMS_Master.Pages.ImageStore.Image
{
    public partial class ClipStoreViewer : PageBase, IImageStoreViewerContent, INotifyPropertyChanged
    {
        //Num_Input setting
        private SWR_Num_Input imageIDKeyPad;
        /// <summary>
        /// Shared text dialog for description edits and searches; its Tag records whether the user
        /// confirmed: false is set before each ShowDialog and on Cancel, true only in
        /// Keyboard_Enter.
        /// </summary>
        private SWR_Keyboard_Input keyboard;
        /// <summary>
        /// Passed to the UI update message factory and to the delete model, so the same page class
        /// serves both the still tab and the clip tab.
        /// </summary>
        public bool IsStillMenuTab;

        #region Keypad instance

        /// <summary>
        /// Numeric keypad for editing knob values; its Tag holds the DeviceProperty being edited,
        /// and the keypad handlers reassign this field from their sender.
        /// </summary>
        private SWR_Num_Input keypad;
        /// <summary>
        /// Knob whose KnobValueChanged is hooked to OnKeypadTextInputUpdated while the keypad is
        /// open, so hardware knob turns are echoed into the keypad text.
        /// </summary>
        private MMS_Knob_Control currentKeypadKnob;
        /// <summary>
        /// Taken from the "ImageViewSource" resource in OnLoaded and null before that; refreshing
        /// its View reruns OnImageStoresFilter on every item.
        /// </summary>
        public CollectionViewSource ImgSrcCollectionView;
        /// <summary>
        /// The ready handlers are kept in fields so the exact delegate that was added can be
        /// removed again when unsubscribing.
        /// </summary>
        private EventHandler logicallistReadyHandler;
        private EventHandler imageStillsReadyHandler;
        private EventHandler reservedImageListReadyHandler;
        /// <summary>
        /// Backing store for PageModel, ViewModel and MenuModel; MenuModel dereferences it, so it
        /// must be set before Subscribe runs.
        /// </summary>
        private ClipStoreBaseAreaViewModel viewModel;

        #endregion Keypad instance

        /// <summary>
        /// Creates the queued UI update messages; every message receives this page so the updater
        /// can act on its controls.
        /// </summary>
        private ImageStoreClipViewerUIUpdateMessageFactory uiUpdateMessageFactory;

        public ClipStoreViewer(bool isStillMenuTab)
        {
            // Stored before InitializeComponent so it is already set when the page loads and
            // subscribes.
            IsStillMenuTab = isStillMenuTab;
            uiUpdateMessageFactory = new ImageStoreClipViewerUIUpdateMessageFactory();

            InitializeComponent();
        }

        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Limited to 15 characters with special characters allowed; owned by the main window
            // so it opens over it as a modal dialog.
            keyboard = new SWR_Keyboard_Input
            {
                InputLimit = 15,
                DataContext = KeyboardInputType.ChangeDescription,
                IsSpecialCharAllow = true,
                IsSpecialStringAllow = true,
                Owner = Application.Current.MainWindow
            };
            keyboard.Enter += Keyboard_Enter;
            keyboard.Cancel += Keyboard_Cancel;

            // A 7-character limit fits an "ID.output" entry such as "8999.12"; the knob range is 1
            // to 8999.
            imageIDKeyPad = new SWR_Num_Input
            {
                HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/EnterImageID").InnerText,
                CharLimit = 7,
                KnobMax = 8999,
                KnobMin = 1,
                IsKnobValue = false,
                IsCalculateTrimInPage = true,
                Owner = Application.Current.MainWindow,
            };

            imageIDKeyPad.Enter += ImageIDKeypad_Enter;
            // Trim fires while the user is still typing, so the selection follows the partial
            // input before Enter is pressed.
            imageIDKeyPad.Trim += ImageIDKeypad_Trim;
            imageIDKeyPad.Header_Label.FontSize = 22;
            
            // Created with defaults; its title, range, value and Tag are filled in for each knob
            // in OnExecuteKnobValueEnter.
            keypad = new SWR_Num_Input();
            keypad.Enter += OnKeypadEnter;
            keypad.Cancel += OnKeypadCancel;
            keypad.Trim += OnKeypadTrim;
            keypad.StopUpdateTextInput += OnStopUpdateTextInput;
            keypad.Owner = Application.Current.MainWindow;
            // TryFindResource returns null when the key is missing, and later Refresh calls would
            // then fail, so the XAML must define this resource.
            ImgSrcCollectionView = (CollectionViewSource)TryFindResource("ImageViewSource");
            // Runs last because several subscriptions call their handlers at once, and
            // OnMenuModelPropertyChanged uses ImgSrcCollectionView and the dialogs built above.
            Resubscribe();
        }

        #region Memento Pattern

        /// <summary>
        /// Slot 0 gets ImageKnobs while that panel is visible and Knob1 otherwise;
        /// ImageKnobsPropertyChanged keeps the slot in sync afterwards. Slots 1 to 4 are fixed.
        /// Several Subscribe calls below invoke their handler straight away, so a first refresh is
        /// queued without waiting for a device event.
        /// </summary>
        private void Subscribe()
        {

            //Assign knob property to knob control
            //Checking the visibility of two knob that control rWidth and Flip
            if (MenuModel.KnobPanel.ImageKnobs.Visibility == Visibility.Visible)
            {
                MenuModel.KnobControls[0] = ImageKnobs;
            }
            else
            {
                MenuModel.KnobControls[0] = Knob1;
            }

            MenuModel.KnobControls[1] = Knob2;
            MenuModel.KnobControls[2] = AudioOffsetKnob;
            MenuModel.KnobControls[3] = Knob4;
            MenuModel.KnobControls[4] = JogClipKnob;
            //Sub some basic sytem collection which need to put during switching page
            SubscribeToSystemModel();
            SubscribeToImageList();
            SubscribeToReserveList();
            SubscribeToPageProperty();  // includes Knob bindings
            SubscribeToLogicalSrcList();
            SubscribeToCacheInfoProperty();
            SubscribeToSWOptionList();
            SubscribeToImageStoreInput();
            SubscribeToWindowProperty();
            SubscribeToFrameVideoSetting();
            SubscribeToImageStoreOutput();
        }

        /// <summary>
        /// Mirrors Subscribe so no device object keeps a reference to this page after it is cleaned
        /// up.
        /// </summary>
        private void UnSubscribe()
        {
            UnsubscribeToSystemModel();
            UnsubscribeToImageList();
            UnsubscribeToReserveList();
            UnsubscribeToPageProperty();
            UnSubscribeToImageStoreOutput();
            UnsubscribeFromLogicalSrcList();
            UnsubscribeToCacheInfoProperty();
            UnsubscribeFromSWOptionList();
            UnSubscribeToImageStoreInput();
            UnSusbcribeToWindowProperty();
            UnSubscribeToFrameVideoSetting();
        }

        public override void CleanUpResources()
        {
            // Unhooking comes first so the state resets below cannot trigger handlers that queue
            // messages for this page.
            UnSubscribe();

            ResetStillStoreState();
            ResetImageStoreOutputState();
            ResetImageStoreInputState();
            ResetImageStoreInputBusState();

            base.CleanUpResources();
        }

        /// <summary>
        /// Hooks this page's events before the base class runs its own resubscription.
        /// </summary>
        public override void Resubscribe()
        {
            Subscribe();
            base.Resubscribe();
        }

        #endregion

        #region Software Option

        public void SubscribeToSWOptionList()
        {
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += OnSWOptionListReady;
            // Called once by hand so the controls reflect the options already loaded, not only
            // those that arrive later.
            OnSWOptionListReady(null, EventArgs.Empty);
        }

        public void UnsubscribeFromSWOptionList()
        {
            SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= OnSWOptionListReady;
        }

        #endregion

        #region Main window Status

        public void SubscribeToWindowProperty()
        {
            MMS_Window_Model.GetInstance().PropertyChanged += MainWindowPropertyChanged;

            // Queues the first image control refresh, which is otherwise sent only when
            // IsImageStoreConnected changes.
            var msg = uiUpdateMessageFactory.CreateImageControlUIUpdateMessage(IsStillMenuTab, this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        public void UnSusbcribeToWindowProperty()
        {
            MMS_Window_Model.GetInstance().PropertyChanged -= MainWindowPropertyChanged;
        }

        #endregion

        #region ImageList

        private void SubscribeToImageList()
        {
            imageStillsReadyHandler = OnImageListReady;
            SystemResources.Frame.ImageStore.ImageList.ListReady += imageStillsReadyHandler;
            // Null arguments are fine because OnImageListReady ignores both of them.
            OnImageListReady(null, null);
        }

        private void UnsubscribeToImageList()
        {
            SystemResources.Frame.ImageStore.ImageList.ListReady -= imageStillsReadyHandler;
            // Removing the only target leaves the field null; the next SubscribeToImageList
            // assigns a fresh delegate.
            imageStillsReadyHandler -= OnImageListReady;
        }

        private void SubscribeToReserveList()
        {
            // The reserve list uses the same handler as the image list, so a ready event from
            // either list queues one image list rebuild.
            reservedImageListReadyHandler = OnImageListReady;
            SystemResources.Frame.ImageStore.ReserveList.ListReady += reservedImageListReadyHandler;
            OnImageListReady(null, null);
        }

        private void UnsubscribeToReserveList()
        {
            SystemResources.Frame.ImageStore.ReserveList.ListReady -= reservedImageListReadyHandler;
            reservedImageListReadyHandler -= OnImageListReady;
        }

        /// <summary>
        /// A change of frame video mode queues the same image list update as a list-ready event.
        /// </summary>
        private void SubscribeToFrameVideoSetting()
        {
            ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.FrameVideoMode).PropertyChanged += VideoFrameRatePropertyChanged;
        }

        private void UnSubscribeToFrameVideoSetting()
        {
            ((INotifyPropertyChanged)SystemResources.Frame.SystemConfig.FrameVideoMode).PropertyChanged -= VideoFrameRatePropertyChanged;
        }

        #endregion

        #region ImageStore Output

        /// <summary>
        /// Each listed property of every output shares one handler, so a change on any output
        /// queues one whole-output update for the page, not one for each property.
        /// </summary>
        private void SubscribeToImageStoreOutput()
        {
            foreach (ImageStoreOutput imageStoreOutput in SystemResources.Frame.ImageStore.ImageStoreOutputList)
            {
                IProperty[] ios = 
                    { 
                        imageStoreOutput.Mute, 
                        imageStoreOutput.IsEnabled, 
                        imageStoreOutput.SourceOnAir, 
                        imageStoreOutput.DisplayImageID, 
                        imageStoreOutput.OutputStatus,
                        imageStoreOutput.Operation.ChannelInput,
                        imageStoreOutput.CurrTimeCodeField,
                        imageStoreOutput.TransportMode,
                        imageStoreOutput.ImageStoreAudioOffset,
                        imageStoreOutput.IsEditOutput 
                    };

                foreach (IProperty io in ios)
                {
                    ((INotifyPropertyChanged)io).PropertyChanged += OnImageStoreOuputChanged;
                }
            }
        }

        /// <summary>
        /// Removes the handler from each property hooked above, one by one.
        /// </summary>
        private void UnSubscribeToImageStoreOutput()
        {
            foreach (ImageStoreOutput imageStoreOutput in SystemResources.Frame.ImageStore.ImageStoreOutputList)
            {
                ((INotifyPropertyChanged)imageStoreOutput.Mute).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.IsEnabled).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.SourceOnAir).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.DisplayImageID).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.OutputStatus).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.CurrTimeCodeField).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.TransportMode).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.Operation.ChannelInput).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.ImageStoreAudioOffset).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.ImageStoreKeyOffset).PropertyChanged -= OnImageStoreOuputChanged;
                ((INotifyPropertyChanged)imageStoreOutput.IsEditOutput).PropertyChanged -= OnImageStoreOuputChanged;
            }
        }

        #endregion

        #region ImageStore Input

        /// <summary>
        /// Only RecordEnable and RecordStatus are watched on each input; either one changing queues
        /// an input update.
        /// </summary>
        private void SubscribeToImageStoreInput()
        {
            foreach (ImageStoreInput imageStoreInput in SystemResources.Frame.ImageStore.ImageStoreInputList)
            {
                IProperty[] ios = //For now, using this so we know whether we're capturing just one frame
                { 
                    imageStoreInput.RecordEnable,
                    imageStoreInput.RecordStatus,
                };

                foreach (IProperty io in ios)
                {
                    ((INotifyPropertyChanged)io).PropertyChanged += OnImageStoreInputChanged;
                }
            }
        }

        private void UnSubscribeToImageStoreInput()
        {
            // Removes the handler from both input properties on every input.
            foreach (ImageStoreInput imageStoreInput in SystemResources.Frame.ImageStore.ImageStoreInputList)
            {
                 ((INotifyPropertyChanged)imageStoreInput.RecordEnable).PropertyChanged -= OnImageStoreInputChanged;
                 ((INotifyPropertyChanged)imageStoreInput.RecordStatus).PropertyChanged -= OnImageStoreInputChanged;
            }
        }

        #endregion

        #region Logical Source

        private void SubscribeToLogicalSrcList()
        {

            // The delegate is stored so UnsubscribeFromLogicalSrcList can pass the same instance
            // to the base class helper.
            logicallistReadyHandler = OnLogicalSourceListReady;
            SubscribeToLogicalSources(logicallistReadyHandler);
            // Queues the first source list update immediately, without waiting for a ready event.
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler -= OnLogicalSourceListReady;
        }

        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            // Passes a cap of 12 to the factory when it builds the logical source list message.
            const int maxLogicalSrcCount = 12;//12 logical sources to show
            var msg = uiUpdateMessageFactory.CreateUpdateLogicalSrcListMessage(maxLogicalSrcCount, this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        #endregion

        private void SubscribeToPageProperty()
        {
            // Listens to the menu model for list, filter, selection and input source changes, and
            // to the image knob panel for its visibility.
            MenuModel.PropertyChanged += OnMenuModelPropertyChanged;

            MenuModel.KnobPanel.ImageKnobs.PropertyChanged += ImageKnobsPropertyChanged;
        }

        private void UnsubscribeToPageProperty()
        {
            MenuModel.PropertyChanged -= OnMenuModelPropertyChanged;

            MenuModel.KnobPanel.ImageKnobs.PropertyChanged -= ImageKnobsPropertyChanged;
        }

        #region ImageStore Cache Property
        /// <summary>
        /// A change to either the cached field count or the cache maximum queues a cache info
        /// update.
        /// </summary>
        private void SubscribeToCacheInfoProperty()
        {
            ((INotifyPropertyChanged)SystemResources.Frame.StillStore.CachedFields).PropertyChanged += OnImageStoreCachePropertyChanged;
            ((INotifyPropertyChanged)SystemResources.Frame.StillStore.MaxCache).PropertyChanged += OnImageStoreCachePropertyChanged;
        }

        private void UnsubscribeToCacheInfoProperty()
        {
            ((INotifyPropertyChanged)SystemResources.Frame.StillStore.CachedFields).PropertyChanged -= OnImageStoreCachePropertyChanged;
            ((INotifyPropertyChanged)SystemResources.Frame.StillStore.MaxCache).PropertyChanged -= OnImageStoreCachePropertyChanged;
        }
        #endregion

        #region Event Handlers

        private void MainWindowPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every other window property is ignored; only a change in the image store connection
            // rebuilds the image controls.
            if (e.PropertyName.Equals("IsImageStoreConnected"))
            {
                var msg = uiUpdateMessageFactory.CreateImageControlUIUpdateMessage(IsStillMenuTab, this);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        #region Software Option Handlers

        private void OnSWOptionListReady(object sender, EventArgs e)
        {
            var msg = uiUpdateMessageFactory.CreateImageControlUIUpdateMessage(IsStillMenuTab, this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        #endregion

        #region StillStore Handlers

        /// <summary>
        /// Shared by image list, reserve list and frame-rate events; each call queues a separate
        /// message.
        /// </summary>
        private void OnImageListReady(object sender, EventArgs e)
        {
            var msg = uiUpdateMessageFactory.CreateImageListUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        private void OnImageStoreOuputChanged(object sender, PropertyChangedEventArgs e)
        {
            var msg = uiUpdateMessageFactory.CreateImageStoreOuputUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        private void OnImageStoreInputChanged(object sender, PropertyChangedEventArgs e)
        {
            var msg = uiUpdateMessageFactory.CreateImageStoreInputUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        private void VideoFrameRatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var msg = uiUpdateMessageFactory.CreateImageListUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        private void OnImageStoreCachePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var msg = uiUpdateMessageFactory.CreateCacheFieldUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        #endregion

        /// <summary>
        /// A list change or a filter flag change reruns the filter, refreshes the selection and
        /// scrolls to the selected clip. A change of ClipID or ThumbnailView only scrolls.
        /// IsUpdateInputSource refreshes the source buttons and scrolls to the current input
        /// source. All other properties are ignored.
        /// </summary>
        private void OnMenuModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ClipList") || e.PropertyName.Equals("IsIncludeStills") || e.PropertyName.Equals("IsIncludeClips"))
            {
                ImgSrcCollectionView.View.Refresh();

                var msg = uiUpdateMessageFactory.CreateImageSelectionUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(msg);
                BringLogBtnIntoView(MenuModel.ClipID);
            }
            else if (e.PropertyName.Equals("ClipID") || e.PropertyName.Equals("ThumbnailView"))
            {
                BringLogBtnIntoView(MenuModel.ClipID);
            }
            else if (e.PropertyName.Equals("IsUpdateInputSource"))
            {
                SourceItemsControl.Items.Refresh();
                UpdateInputSourceBtnToView(MenuModel.InputSource.SourceID);
            }
        }

        /// <summary>
        /// Keeps knob slot 0 matched to whichever knob panel is visible; viewModel.ImageStoreView
        /// is the same object as MenuModel.
        /// </summary>
        private void ImageKnobsPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("Visibility"))
            {
                //Checking the visibility of two knob that control rWidth and Flip
                //to bind the control knob according to the visibility
                if (MenuModel.KnobPanel.ImageKnobs.Visibility == Visibility.Visible)
                {
                    viewModel.ImageStoreView.KnobControls[0] = ImageKnobs;
                }
                else
                {
                    viewModel.ImageStoreView.KnobControls[0] = Knob1;
                }
            }
        }

        /// <summary>
        /// Lets BringLogBtnIntoView be queued on the dispatcher with its image ID argument.
        /// </summary>
        private delegate void BringIntoViewCallBack(uint imageId);

        /// <summary>
        /// Calls from another thread are sent to the UI thread at Send priority, the highest, and
        /// return at once. Nothing scrolls while the menu is locked, for ID 0, or for an ID that is
        /// not in ClipList.
        /// </summary>
        private void BringLogBtnIntoView(uint imageId)
        {
            if (Dispatcher != null && !Dispatcher.CheckAccess())
            {
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, new BringIntoViewCallBack(BringLogBtnIntoView), imageId);
                return;
            }

            if (MenuModel.IsLocked) return;

            if (imageId > 0 && MenuModel.ClipList.Exists(a => a.ImageID == imageId))
            {
                UpdateImageBtnToView(imageId);
            }
        }

        /// <summary>
        /// Walks ItemsSource and adds one row height each time an item starts a new row (count %
        /// itemPerRow == 1), so selectionOffset ends at the bottom of the target's row. Example:
        /// Medium view with 4 per row, target 6th: counts 1 and 5 add rows, so offset = 2 rows and
        /// the row top = 1 row. If the top is above the current offset, the view scrolls so the row
        /// is at the top. If the bottom is past the viewport, the row is aligned to the bottom.
        /// </summary>
        private void UpdateImageBtnToView(uint id)
        {
            // Get parent panel itemsControl
            if (ImageStoreViewer != null)
            {
                // Relies on the template's first visual child being a ScrollViewer whose content
                // is an ItemsPresenter holding a VirtualizingWrapPanel.
                var scrollViewer = VisualTreeHelper.GetChild(ImageStoreViewer, 0) as ScrollViewer;
                var itemsPresenter = (ItemsPresenter)scrollViewer.Content;
                var wrapPanel = VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;

                // Must match the panel's real column count for the view mode, or the computed row
                // will not be the one the item is shown on.
                int itemPerRow = GetColumnCount();

                double selectionOffset = 0;
                int count = 0;
                foreach (var item in ImageStoreViewer.ItemsSource)
                {
                    count++;
                    if (count % itemPerRow == 1)
                        selectionOffset += wrapPanel.ChildHeight;
                    if (((ClipThumbnailModel)item).ImageID == id)
                        break;
                }
                // bringIntoView
                if (selectionOffset - wrapPanel.ChildHeight <= wrapPanel.VerticalOffset)
                    scrollViewer.ScrollToVerticalOffset(selectionOffset - wrapPanel.ChildHeight);
                else if (selectionOffset >= wrapPanel.ViewportHeight + wrapPanel.VerticalOffset)
                    scrollViewer.ScrollToVerticalOffset(selectionOffset - wrapPanel.ViewportHeight);
                else if (selectionOffset == wrapPanel.ChildHeight * 4)
                    scrollViewer.ScrollToVerticalOffset(0);
            }
        }

        /// <summary>
        /// Same row arithmetic as UpdateImageBtnToView, with a fixed 7 buttons per row. It runs
        /// only once the template has produced visual children, and has no reset-to-top case.
        /// </summary>
        private void UpdateInputSourceBtnToView(int id)
        {
            const int itemPerRow = 7;
            double selectionOffset = 0;
            int count = 0;

            // Get parent panel itemsControl
            if (SourceItemsControl != null
            && VisualTreeHelper.GetChildrenCount(SourceItemsControl) != 0)
            {
                var scrollViewer = VisualTreeHelper.GetChild(SourceItemsControl, 0) as System.Windows.Controls.ScrollViewer;
                var itemsPresenter = (System.Windows.Controls.ItemsPresenter)scrollViewer.Content;
                var wrapPanel = VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;

                foreach (var item in SourceItemsControl.ItemsSource)
                {
                    count++;
                    if (count % itemPerRow == 1)
                        selectionOffset += wrapPanel.ChildHeight;
                    if (((LogicalSourceModel)item).SourceAliasID == id)
                        break;
                }
                // bringIntoView
                if (selectionOffset - wrapPanel.ChildHeight <= wrapPanel.VerticalOffset)
                    scrollViewer.ScrollToVerticalOffset(selectionOffset - wrapPanel.ChildHeight);
                else if (selectionOffset >= wrapPanel.ViewportHeight + wrapPanel.VerticalOffset)
                    scrollViewer.ScrollToVerticalOffset(selectionOffset - wrapPanel.ViewportHeight);
            }
        }

        /// <summary>
        /// Used after a new search, so that filtered results are shown from their first row.
        /// </summary>
        private void ScrollImageStoreViewerToTop()
        {
            if (ImageStoreViewer != null)
            {
                var scrollViewer = VisualTreeHelper.GetChild(ImageStoreViewer, 0) as ScrollViewer;
                scrollViewer.ScrollToTop();
            }
        }
        /// <summary>
        /// Items per row for each thumbnail size; these figures drive the scroll arithmetic above.
        /// </summary>
        private int GetColumnCount()
        {
            switch (MenuModel.ThumbnailView)
            {
                case ThumbnailView.Large:
                    return 3;

                case ThumbnailView.List:
                    return 2;

                case ThumbnailView.Medium:
                    return 4;

                case ThumbnailView.Small:
                    return 5;

                default:
                    return 0;
            }
        }
        #region Command
        private void ExecuteGoToImageID(object sender, ExecutedRoutedEventArgs e)
        {
            // Preloads the current ClipID so the user can edit it rather than start from empty;
            // ShowDialog blocks until the keypad closes.
            imageIDKeyPad.Input = MenuModel.ClipID.ToString();
            imageIDKeyPad.ShowDialog();
        }

        private void ExecuteThumbnailViewClicked(object sender, ExecutedRoutedEventArgs e)
        {
            MenuModel.ViewerControl.ViewerType.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// A click always sets ClipID, but passing false means the image loads onto the output only
        /// when auto-load is on. An input update is then queued.
        /// </summary>
        private void ExecuteThumbnailClick(object sender, ExecutedRoutedEventArgs e)
        {
            var clipThumbnail = e.Parameter as ClipThumbnailModel;

            if (clipThumbnail != null)
            {
                MenuModel.ClipID = clipThumbnail.ImageID;
                SetSelectImageID(clipThumbnail.ImageID,false);
                MenuModel.TriggerOnClickChanged();

                var msg = uiUpdateMessageFactory.CreateImageStoreInputUpdateMessage(this);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        /// <summary>
        /// Edits the description of the selected clip. ShowDialog blocks, so Tag can be read right
        /// after it returns, and the new text is applied only if Enter set Tag to true. Nothing
        /// opens when ClipID is not in ClipList.
        /// </summary>
        private void ExecuteDescriptionChange(object sender, ExecutedRoutedEventArgs e)
        {
            var changeModel = e.Parameter as ChangeDescModel;
            if (changeModel != null)
            {
                var imageName = MenuModel.ClipList.Find(a => a.ImageID == MenuModel.ClipID);

                if (imageName != null)
                {
                    keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/ChangeDesc").InnerText;
                    keyboard.Tag = false;
                    keyboard.Input = imageName.ImageName;
                    keyboard.ShowDialog();

                    if ((bool)keyboard.Tag)
                    {
                        changeModel.SetValue(MenuModel.ClipID, keyboard.Input.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Applies the new search text only when confirmed, then reruns the filter and returns the
        /// grid to its top row.
        /// </summary>
        private void ExecuteSearchImageDesc(object sender, ExecutedRoutedEventArgs e)
        {
            var searchModel = e.Parameter as SearchModel;
            if (searchModel != null)
            {
                keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Common/Search").InnerText;
                keyboard.Tag = false;
                keyboard.Input = searchModel.SearchText;
                keyboard.ShowDialog();

                if ((bool)keyboard.Tag)
                {
                    searchModel.SetValue(keyboard.Input.ToString());
                    ImgSrcCollectionView.View.Refresh();
                    ScrollImageStoreViewerToTop();
                }
            }
        }

        //The Default behaviour of View function can't run proper
        //So need to add the filter function to filter the view source
        private void OnImageStoresFilter(object sender, FilterEventArgs e)
        {
            // The page's own kind is always shown: stills on the still page, clips elsewhere. The
            // other kind is shown only when its include flag is set. Items that pass must also
            // contain the search text as a case-sensitive ordinal substring; an empty search text
            // matches every name.
            var result = false;
            var item = e.Item as ClipThumbnailModel;

            // The page counts as a still page only when its model is the still view model.
            var isStill = PageModel is MMS_Master.Pages.ImageStore.Image.EnchiladaStills.ImageStore_ImageStill_ViewModel;

            if (item.IsSingleFrame)
                // if it is a still onge, show it only if IsIncludeStills == true
                result = isStill || MenuModel.IsIncludeStills;
            else
                // if it is a clip one, show it only if IsIncludeClips == true
                result = !isStill || MenuModel.IsIncludeClips;


            //Filter the search from the filtered clip media
            e.Accepted = result && (item.ImageName.IndexOf(MenuModel.ViewerControl.Search.SearchText, StringComparison.Ordinal) >= 0);
        }


        private void ExecuteImageFeatureClicked(object sender, ExecutedRoutedEventArgs e)
        {
            // Each feature model applies its own change through SetValue; any other parameter type
            // is ignored.
            var featureModel = e.Parameter as FeatureBaseModel;
            if (featureModel != null)
            {
                featureModel.SetValue();
            }
        }

        private void ExecuteDeleteClick(object sender, ExecutedRoutedEventArgs e)
        {
            var deleteModel = MenuModel.ViewerControl.Delete;
            if (deleteModel != null)
            {
                // Tells the delete model which tab it runs on through IsStillMenuTab.
                deleteModel.DeleteItem(IsStillMenuTab);
            }
        }

        private void ExecuteInputSourceCancelCmd(object sender, ExecutedRoutedEventArgs e)
        {
            // Unchecks and hides the input source panel, which closes it.
            MenuModel.InputSource.IsChecked = false;
            MenuModel.InputSource.Visibility = Visibility.Collapsed;
        }

        #endregion

        #region ImageID Num_Input

        private void Keyboard_Enter(object sender, object value)
        {
            // Marks the dialog as confirmed for the code that reads Tag after ShowDialog returns.
            keyboard.Tag = true;
            keyboard.Visibility = Visibility.Collapsed;
        }

        private void Keyboard_Cancel(object sender)
        {
            keyboard.Tag = false;
        }

        /// <summary>
        /// Selects the typed ID, closes the keypad and releases the master knob, so knob input is
        /// no longer routed to it.
        /// </summary>
        private void ImageIDKeypad_Enter(object sender, object Value)
        {
            string strValue = Value.ToString();
            ImageSelection(strValue);

            imageIDKeyPad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        private void ImageIDKeypad_Trim(object sender, object Value)
        {
            string strValue = Value.ToString();
            ImageSelection(strValue);
        }

        /// <summary>
        /// Three forms are accepted. A plain ID such as "25" selects it and loads it only under
        /// auto-load. "." alone reloads the ID now shown on the master output. "25.2" loads ID 25
        /// on output 2 if that output is enabled and makes it the master. Input that fails to parse
        /// is ignored without any message.
        /// </summary>
        private void ImageSelection(string input)
        {
            uint ImageID = 0;

            if (!input.Contains("."))
            {
                if (!uint.TryParse(input, out ImageID))
                    return;
                SetSelectImageID(ImageID, false);
            }
            else
            {
                if (input.Equals(".")) //Get the current frame out in the currently selected output
                {
                    ImageID = GetChannelNextImageID();
                    SetSelectImageID(ImageID, true);
                }
                else if (input.Contains("."))
                {
                    int outIdx = 0;
                    //switch by channel
                    string[] parts = input.Split('.');
                    if (parts.Length.Equals(2)
                        && uint.TryParse(parts[0], out ImageID)
                        && int.TryParse(parts[1], out outIdx))
                    {
                        // The user types outputs from 1, but the list index starts at 0, so "25.2"
                        // targets index 1.
                        outIdx -= 1;
                        if (outIdx >= 0
                            && outIdx < SystemResources.Frame.ImageStore.NumberOfImageStoreOutput
                            && (bool)SystemResources.Frame.ImageStore.ImageStoreOutputList[outIdx].IsEnabled.Property)
                        {
                            MenuModel.MasterIndex = outIdx;
                            SetSelectImageID(ImageID, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the DisplayImageID of the master output, or 0 when MasterIndex is out of range
        /// or that output has no value yet.
        /// </summary>
        private uint GetChannelNextImageID()
        {
            uint ImageID = 0;

            if (MenuModel.MasterIndex >= 0
                && MenuModel.MasterIndex < SystemResources.Frame.ImageStore.NumberOfImageStoreOutput)
            {
                IProperty currentID = SystemResources.Frame.ImageStore.ImageStoreOutputList[MenuModel.MasterIndex].DisplayImageID;
                if (currentID.Property != null)
                    ImageID = Convert.ToUInt32(currentID.Property);
            }
            return ImageID;
        }

        /// <summary>
        /// Does nothing unless imageID is in ClipList. When it is found, ClipID is set; the image
        /// is loaded onto the master output only when MasterIndex is valid and auto-load is on or
        /// overrideAutoLoad is true. IsCaptured is cleared before the load.
        /// </summary>
        private void SetSelectImageID(uint imageID, bool overrideAutoLoad)
        {
            ClipThumbnailModel newItem = MenuModel.ClipList.Find(a => a.ImageID == imageID);
            if (newItem != null)
            {
                MenuModel.ClipID = newItem.ImageID;

                if (MenuModel.MasterIndex >= 0
                    && MenuModel.MasterIndex < SystemResources.Frame.ImageStore.NumberOfImageStoreOutput
                    && (MenuModel.IsAutoLoad || overrideAutoLoad ))
                {
                    if (MenuModel.IsCaptured)
                        MenuModel.IsCaptured = false;

                   // The load goes through the view model's output list, not through
                   // SystemResources directly.
                   MenuModel.ImageStoreOutputList[MenuModel.MasterIndex].SetImageID(imageID);
                }
            }
        }

        #endregion ImageID Num_Input

        #region Keypad

        /// <summary>
        /// A knob without a DeviceProperty is the image ID knob, so it opens the image ID keypad
        /// instead. Otherwise the keypad gets the knob's value, title and range, with the property
        /// stored in Tag. KnobValueChanged is then hooked so turns of the physical knob update the
        /// keypad text while it is open.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            currentKeypadKnob = sender as MMS_Knob_Control;
            FrameworkElement element = (FrameworkElement)sender;
            MMS_Knob_Control knobControl = (sender as MMS_Knob_Control);
            DeviceProperty deviceProperty = knobControl.KnobProperty as DeviceProperty;
            PageModel.MasterKnobControl = knobControl;

            // if the knob is an ImageStore device attribute (has no device property) use the image id input box instead
            if (deviceProperty == null)
            {
                ExecuteGoToImageID(null, null);
            }
            else if (knobControl.KnobValue != null)
            {
                keypad.Input = Convert.ToInt32(knobControl.KnobValue);
                keypad.HeaderMsg = knobControl.Title.ToString();
                keypad.Tag = deviceProperty;
                keypad.KnobMax = knobControl.KnobValueMax;
                keypad.KnobMin = knobControl.KnobValueMin;

                //subscribe KnobValueChanged -- Avid knob update
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;

                keypad.ShowDialog();
            }
        }

        //Overrided config change to handle knob hardware control
        protected void OnKnobValueSet(object sender, object Value)
        {
            // A knob with a property writes the value straight to it. The image ID knob instead
            // asks MenuModel.GetImageID for the next ID in the knob's direction, starting from
            // ClipID. That ID goes through ImageSelection as a plain ID, so auto-load rules apply.
            // In both cases the knob then becomes the master knob.
            MMS_Knob_Control knobControl;
            knobControl = (MMS_Knob_Control)sender;
            IProperty KnobProp = knobControl.KnobProperty;

            // if it is an attribute change
            if (KnobProp != null)
            {
                E_Cpl2SetType setType = knobControl.IsKnobHardware ? E_Cpl2SetType.Hardware : E_Cpl2SetType.Software;
                KnobProp.Property = Value;
            }
            // else if it is an image ID change
            else
            {
                bool isStill = PageModel is MMS_Master.Pages.ImageStore.Image.EnchiladaStills.ImageStore_ImageStill_ViewModel;
                uint val = MenuModel.GetImageID( MenuModel.ClipID, knobControl.IsValueIncrease, isStill);
                ImageSelection(val.ToString());
            }

            if (PageModel.MasterKnobControl != knobControl)
                PageModel.MasterKnobControl = knobControl;
        }

        protected void OnJogKnobValueSet(object sender, object value)
        {
            // Steps the master output forward or back, depending on the knob's direction. Any
            // exception from the jog call is logged and dropped, and the property's SetType is set
            // back to Software either way.
            MMS_Knob_Control knobControl = (MMS_Knob_Control)sender;

            try
            {
                if (PageModel.MasterKnobControl != knobControl)
                    PageModel.MasterKnobControl = knobControl;

                if (knobControl.IsValueIncrease)
                {
                    SystemResources.Frame.ImageStore.ImageStoreOutputList[MenuModel.MasterIndex].ForwardJog();
                }
                else
                {
                    SystemResources.Frame.ImageStore.ImageStoreOutputList[MenuModel.MasterIndex].ReverseJog();
                }
            }
            catch (System.Exception Ex)
            {
                LogManager.LogException(Ex);
            }

            knobControl.KnobProperty.SetType = E_Cpl2SetType.Software;
        }

        /// <summary>
        /// Values are written to the property while the user is trimming. When the trim bar has
        /// paused, knob echoing is hooked again. A dot-only value, which the helper treats as
        /// empty, is not written.
        /// </summary>
        protected void OnKeypadTrim(object sender, object Value)
        {
            keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = keypad.Tag as DeviceProperty;

            // if user stops updating TrimBar
            if (keypad.IsUpdateStopAwhile)
            {
                //resubscribe KnobValueChanged -- Avid knob update
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }

            if (!MMSMasterHelper.IsDot(Value))
            {
                prop.Property = Value;
            }
        }

        /// <summary>
        /// A dot-only or empty entry resets the property to its default for the keypad's data type;
        /// anything else is written. The keypad then closes and the master knob is released.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
            keypad = (SWR_Num_Input)sender;
            DeviceProperty prop = keypad.Tag as DeviceProperty;

            // if the text is empty, or only had a non valid char.
            if (MMSMasterHelper.IsDot(Value))
            {
                prop.SetDefaultProperty(keypad.DataType);
            }
            else
            {
                prop.Property = Value; // still trim
            }

            keypad.Visibility = Visibility.Collapsed;
            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            // Cancel only releases the master knob; the property keeps whatever trims were already
            // written to it.
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// Stops echoing knob turns into the keypad text while the user works the trim bar;
        /// OnKeypadTrim hooks it again once updates have stopped for a while.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            //unsubscribe KnobValueChanged -- Avid knob update
            currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            // Copies the knob's new value into the open keypad's text.
            keypad.UpdateTextInput(Value.ToString());
        }

        #endregion Keypad

        #endregion 

        #region IImageStoreViewerContent

        /// <summary>
        /// The setter casts, so a page model that is not a ClipStoreBaseAreaViewModel throws
        /// InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return viewModel; }

            protected set { viewModel = (ClipStoreBaseAreaViewModel)value; }
        }

        /// <summary>
        /// Same backing field as PageModel, but setting it also raises PropertyChanged so bindings
        /// to ViewModel update.
        /// </summary>
        public ModelBase ViewModel
        {
            get { return viewModel; }
            set
            {
                viewModel = (ClipStoreBaseAreaViewModel)value; 
                OnPropertyChanged("ViewModel"); 
            }
        }

        /// <summary>
        /// Shortcut to the image store view model that almost every handler on this page reads.
        /// </summary>
        public ImageStore_ViewModel MenuModel
        {
            get { return viewModel.ImageStoreView; }
        }

        #endregion

        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name when any listener is attached; with no
        /// listeners it does nothing.
        /// </summary>
        protected void OnPropertyChanged( string propertyName )
        {
            if( PropertyChanged != null )
            {
                PropertyChanged( this, new PropertyChangedEventArgs( propertyName ) );
            }
        }
        #endregion
    }
}
