/*
 * Code-behind for the still image browser page. It listens to the frame's image list, logical
 * sources, video resolution, still-store cache fields, thumbnail downloads and its own view model.
 * Most of these events turn into messages from the factory that are queued on UIUpdater, so the
 * view model refreshes when that queue runs rather than inside the event. Keypad, keyboard and
 * knob input become either image selections, which mostly end in SetSelectImageID, or writes to a
 * DeviceProperty. Subscribe and UnSubscribe must stay mirrored; Resubscribe and CleanUpResources
 * call them when the page is shown again or torn down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;
using MMS_Master.CustomControls;
using Devices;
using Devices.CplParameters;
using SharedEnums;
using UIShared.ContentManager;
using UIShared.UIUpdate;
using UIShared.ViewModel;

namespace MMS_Master.Pages.ImageStore.Image.KayenneStills
{
    public partial class ImageStore_Stills_Viewer : PageBase, IImageStoreViewerContent
    {
        #region Private Members

        /// <summary>
        /// Dialog for typing an image ID, limited to 6 characters and a knob range of 1 to 8999.
        /// Both its Enter and Trim events run ImageSelection, so the selection follows the text as
        /// it is typed.
        /// </summary>
        private SWR_Num_Input imageIDKeyPad = null;
        /// <summary>
        /// Rename dialog. Its Tag is the result flag: it is cleared before ShowDialog and set to
        /// true only by Keyboard_Enter.
        /// </summary>
        private SWR_Keyboard_Input keyboard = null;
        /// <summary>
        /// Shared dialog for every knob bound to a DeviceProperty. Its Tag holds the property being
        /// edited. OnKeypadTrim and OnKeypadEnter reassign this field to the sender.
        /// </summary>
        private SWR_Num_Input keypad = null;
        /// <summary>
        /// The knob most recently pressed. While the keypad is open, this knob's KnobValueChanged
        /// event is bridged into the keypad text.
        /// </summary>
        private MMS_Knob_Control currentKeypadKnob = null;
        /// <summary>
        /// Lets BringLogBtnIntoView post itself to the dispatcher together with the image ID.
        /// </summary>
        private delegate void BringIntoViewCallBack(uint imageId);
        private ImageStoreStillUIUpdateMessageFactory uiUpdateMessageFactory;
        /// <summary>
        /// View over the "ImageViewSource" resource. It is refreshed when the view model's
        /// ImageList changes and after every thumbnail download event.
        /// </summary>
        public System.Windows.Data.CollectionViewSource ImgSrcCollectionView;

        /// <summary>
        /// The handler delegates are kept in fields so that the unsubscribe calls remove the same
        /// instances that were added.
        /// </summary>
        private EventHandler logicallistReadyHandler;

        private EventHandler imageStillsReadyHandler;
        private EventHandler reservedImageListReadyHandler;
        /// <summary>
        /// The single backing field behind PageModel, ViewModel and MenuModel.
        /// </summary>
        private ImageStore_Stills_ViewModel viewModel;
        #endregion

        #region Public Members

        public ImageStore_Stills_Viewer()
            : base()
        {
            uiUpdateMessageFactory = new ImageStoreStillUIUpdateMessageFactory();
            InitializeComponent();
            keyboard = new SWR_Keyboard_Input();
            keyboard.InputLimit = 15;
            keyboard.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/ChangeDesc").InnerText;
            keyboard.DataContext = KeyboardInputType.ChangeDescription;
            keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Keyboard_Enter);
            keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Keyboard_Cancel);
            keyboard.IsSpecialCharAllow = true;
            keyboard.IsSpecialStringAllow = true;
            // Owner is set so each dialog stays above the main window.
            keyboard.Owner = Application.Current.MainWindow;

            imageIDKeyPad = new SWR_Num_Input();
            imageIDKeyPad.Enter += new SWR_Num_Input.EnterEventHandler(ImageIDKeypad_Enter);
            imageIDKeyPad.Trim += new SWR_Num_Input.TrimEventHandler(ImageIDKeypad_Trim);
            imageIDKeyPad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/ImageStore/Playback/EnterImageID").InnerText;
            imageIDKeyPad.Header_Label.FontSize = 22;
            imageIDKeyPad.CharLimit = 6;
            imageIDKeyPad.KnobMax = 8999;
            imageIDKeyPad.KnobMin = 1;
            imageIDKeyPad.IsKnobValue = false;
            imageIDKeyPad.IsCalculateTrimInPage = true;
            imageIDKeyPad.Owner = Application.Current.MainWindow;

            keypad = new SWR_Num_Input();
            keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
            keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
            keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypadTrim);
            keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            keypad.Owner = Application.Current.MainWindow;

            // TryFindResource returns null rather than throwing when the key is not found.
            ImgSrcCollectionView = (CollectionViewSource)TryFindResource("ImageViewSource");
        }

        #endregion

        #region Private Methods

        private void Subscribe()
        {
            // PageModel must already be assigned here. Knob slots 0 to 3 are filled again on every
            // Resubscribe.
            PageModel.KnobControls[0] = Knob1;
            PageModel.KnobControls[1] = Knob2;
            PageModel.KnobControls[2] = Knob3;
            PageModel.KnobControls[3] = Knob4;

            // Each of these subscribe calls also runs its handler once, so current data is queued
            // without waiting for the next event.
            this.SubscribeToImageList();
            this.SubscribeToLogicalSrcList();
            this.SubscribeToPageProperty();
        }

        private void UnSubscribe()
        {
            this.UnsubscribeToImageList();
            this.UnsubscribeFromLogicalSrcList();
            this.UnsubscribeToPageProperty();
        }

        private void SubscribeToImageList()
        {
            imageStillsReadyHandler = new EventHandler(OnImageListReady);
            SystemResources.Frame.ImageStore.ImageList.ListReady += imageStillsReadyHandler;
            // The direct call with null arguments queues one immediate image list update.
            OnImageListReady(null, null);
        }

        private void UnsubscribeToImageList()
        {
            SystemResources.Frame.ImageStore.ImageList.ListReady -= imageStillsReadyHandler;
            imageStillsReadyHandler -= new EventHandler(OnImageListReady);
        }

        /// <summary>
        /// Shares OnImageListReady, so a ready reserve list triggers the same image list update as
        /// the main list.
        /// </summary>
        private void SubscribeToReserveList()
        {
            reservedImageListReadyHandler = new EventHandler(OnImageListReady);
            SystemResources.Frame.ImageStore.ReserveList.ListReady += reservedImageListReadyHandler;
            OnImageListReady(null, null);
        }

        private void UnsubscribeToReserveList()
        {
            SystemResources.Frame.ImageStore.ReserveList.ListReady -= reservedImageListReadyHandler;
            reservedImageListReadyHandler -= new EventHandler(OnImageListReady);
        }

        /// <summary>
        /// Nothing is refreshed here. The queued message later calls MenuModel.UpdateImageList when
        /// UIUpdater processes it.
        /// </summary>
        private void OnImageListReady(object sender, EventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateImageListUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void SubscribeToLogicalSrcList()
        {
            logicallistReadyHandler = new EventHandler(OnLogicalSourceListReady);
            SubscribeToLogicalSources(logicallistReadyHandler);
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler -= new EventHandler(OnLogicalSourceListReady);
        }

        /// <summary>
        /// The index only rides along on the message as LogicalSrcIndex. UpdateUI calls
        /// MenuModel.UpdateLogicalSource whatever its value.
        /// </summary>
        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            int index = 12;
            UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateLogicalSrcListMessage(index, this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Three of these sources are objects outside the page. Every += here must have its -= in
        /// UnsubscribeToPageProperty, or those objects keep calling, and keep alive, a page that
        /// has been cleaned up.
        /// </summary>
        private void SubscribeToPageProperty()
        {
            (SystemResources.Frame.SystemSwitcher.VideoImageResolution as INotifyPropertyChanged).PropertyChanged += OnSystemVideoImageResolutionPropertyChanged;
            (SystemResources.Frame.StillStore.CachedFields as INotifyPropertyChanged).PropertyChanged += OnImageStoreCachePropertyChanged;
            UrlToThumbnail2Converter.Instance.ThumbnailDownloadEvent += OnThumbnailDownload;
            MenuModel.PropertyChanged += OnStillViewModelPropertyChanged;
        }

        private void UnsubscribeToPageProperty()
        {
            (SystemResources.Frame.SystemSwitcher.VideoImageResolution as INotifyPropertyChanged).PropertyChanged -= OnSystemVideoImageResolutionPropertyChanged;
            (SystemResources.Frame.StillStore.CachedFields as INotifyPropertyChanged).PropertyChanged -= OnImageStoreCachePropertyChanged;
            UrlToThumbnail2Converter.Instance.ThumbnailDownloadEvent -= OnThumbnailDownload;
            MenuModel.PropertyChanged -= OnStillViewModelPropertyChanged;
        }

        /// <summary>
        /// Any property change on the resolution object, whatever its name, queues a full image
        /// list update.
        /// </summary>
        private void OnSystemVideoImageResolutionPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateImageListUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// A change to the cached fields queues a message that updates the viewer's progress bar.
        /// </summary>
        private void OnImageStoreCachePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage message = uiUpdateMessageFactory.CreateCacheFieldUpdateMessage(this);
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Unlike the other handlers, this runs at once instead of being queued. A change to
        /// ImageList refreshes the view so it is re-evaluated. A change to ImageID or ThumbnailView
        /// scrolls the selected image into view, because the view type changes how many columns
        /// there are.
        /// </summary>
        private void OnStillViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals("ImageList"))
            {
                ImgSrcCollectionView.View.Refresh();
            }
            else if (e.PropertyName.Equals("ImageID") || e.PropertyName.Equals("ThumbnailView"))
            {
                BringLogBtnIntoView(MenuModel.ImageID);
            }
        }

        /// <summary>
        /// A failure shows a message in the main window and a completed download clears it. Every
        /// event type then refreshes the view and the still-store thumbnail.
        /// </summary>
        private void OnThumbnailDownload(string url, UrlToThumbnail2Converter.DownloadEventType eventType)
        {
            if (eventType == UrlToThumbnail2Converter.DownloadEventType.Failed)
            {
                MMS_Window_Model.GetInstance().StaticMessage = GetMessageFromUrl(url);
            }
            else if (eventType == UrlToThumbnail2Converter.DownloadEventType.Completed)
            {
                MMS_Window_Model.GetInstance().StaticMessage = string.Empty;
            }
            ImgSrcCollectionView.View.Refresh();
            MenuModel.StillStoreModel.UpdateThumbnailImage();
        }

        /// <summary>
        /// Only the second '&amp;'-separated part is used. For example, a URL whose second part is
        /// "id=42" gives "42 Thumbnail load failed". A URL with no '&amp;' gives an empty string,
        /// which clears the window message.
        /// </summary>
        private string GetMessageFromUrl(string url)
        {
            if (url.Contains('&'))
            {
                string[] components = url.Split(new char[] { '&' });
                return string.Format("{0} Thumbnail load failed", components[1].Replace("id=", string.Empty));
            }
            else
                return string.Empty;
        }

        private void ExecuteFeatureButtonClicked(object sender, ExecutedRoutedEventArgs e)
        {
            // Parameters of any other type are ignored.
            FeatureModelBase featureModel = e.Parameter as FeatureModelBase;

            if (featureModel != null)
            {
                featureModel.SetValue();
            }
        }

        private void ExecuteDescriptionChange(object sender, ExecutedRoutedEventArgs e)
        {
            ChangeDescModel changeDescModel = e.Parameter as ChangeDescModel;
            // Renaming needs a selected image (ImageID is not 0) that can also be found in
            // ImageList; otherwise nothing happens.
            if (changeDescModel != null && MenuModel.ImageID != 0)
            {
                ImageThumbnailModel imgthumbnailmodel = MenuModel.ImageList.Find(thumbnail => thumbnail.ImageID == MenuModel.ImageID);
                if (imgthumbnailmodel != null)
                {
                    // Tag is reset before the dialog opens, so a cancelled or closed dialog does
                    // not reuse the previous true result.
                    keyboard.Tag = false;
                    keyboard.Input = imgthumbnailmodel.ImageName;
                    keyboard.ShowDialog();
                    if ((bool)keyboard.Tag)
                    {
                        changeDescModel.SetValue(MenuModel.ImageID, keyboard.Input.ToString());
                    }
                }
            }
        }

        private void ExecuteGoToImageID(object sender, ExecutedRoutedEventArgs e)
        {
            // The keypad starts with the current ID filled in. This method is also called with
            // null arguments from OnExecuteKnobValueEnter, which is fine because it reads neither
            // argument.
            imageIDKeyPad.Input = MenuModel.ImageID.ToString();
            imageIDKeyPad.ShowDialog();
        }

        private void ExecuteChangeViewCmd(object sender, ExecutedRoutedEventArgs e)
        {
            MenuModel.ViewerControl.ViewerType.Visibility = Visibility.Visible;
        }

        private void ExecuteAutoLoadCmd(object sender, ExecutedRoutedEventArgs e)
        {
            MenuModel.IsAutoLoad = !MenuModel.IsAutoLoad;
        }

        private void ExecuteThumbnailClick(object sender, ExecutedRoutedEventArgs e)
        {
            ImageThumbnailModel selectedModel = e.Parameter as ImageThumbnailModel;

            if (selectedModel != null)
            {
                // ImageID is set even if SetSelectImageID then finds no matching item.
                // SetSelectImageID also handles the auto-load into the still store.
                MenuModel.ImageID = selectedModel.ImageID;
                SetSelectImageID(selectedModel.ImageID);
            }
        }

        private void ExecuteCancelCmd(object sender, ExecutedRoutedEventArgs e)
        {
            //Uncheck the toggle button when clicking close.
            MenuModel.CaptureStill.InputSource.IsChecked = false;
        }

        private void Keyboard_Enter(object sender, object value)
        {
            // The window is hidden rather than closed so that the same instance can be shown
            // again; a closed WPF window cannot be shown again.
            keyboard.Tag = true;
            keyboard.Visibility = Visibility.Hidden;
        }

        private void Keyboard_Cancel(object sender)
        {
            keyboard.Tag = false;
        }

        private void ImageIDKeypad_Enter(object sender, object Value)
        {
            string fullStr = Value.ToString();
            // Hiding the dialog and clearing MasterKnobControl end the keypad session. Trim does
            // neither, so it only previews the selection.
            ImageSelection(fullStr);
            imageIDKeyPad.Visibility = Visibility.Hidden;
            PageModel.MasterKnobControl = null;
        }

        private void ImageIDKeypad_Trim(object sender, object Value)
        {
            string fullStr = Value.ToString();
            ImageSelection(fullStr);
        }

        /// <summary>
        /// Parses the text as follows. "42" selects image 42. Empty text does nothing. "." selects
        /// the image after the one on the current still-store channel. "42.2" first makes
        /// ProgramList[1] the StillStore and then selects 42. If the channel number is out of
        /// range, the StillStore is left unchanged but 42 is still selected. "42." and "1.2.3" fail
        /// the two-part check and are ignored.
        /// </summary>
        private void ImageSelection(string input)
        {
            uint id = 0;

            if (!input.Contains("."))
            {
                if (input.Length == 0)
                    return;
                id = Convert.ToUInt32(input);
                SetSelectImageID(id);
            }
            else
            {
                if (input.Equals("."))
                {
                    id = GetChannelNextImageID();
                    SetSelectImageID(id);
                }
                else if (input.Contains("."))
                {
                    int selectedIndex = 0;
                    string[] Value = input.Split(new char[] { '.' });
                    if (Value.Length.Equals(2) && Value[0].Length > 0 && Value[1].Length > 0)
                    {
                        id = Convert.ToUInt32(Value[0]);
                        selectedIndex = Convert.ToInt32(Value[1]) - 1;
                        if (selectedIndex >= 0 && selectedIndex < MenuModel.StillStoreModel.ProgramList.Count)
                        {
                            // The channel is switched before SetSelectImageID, so an auto-load
                            // goes into the newly chosen still store.
                            MenuModel.StillStore = MenuModel.StillStoreModel.ProgramList[selectedIndex];
                        }
                        SetSelectImageID(id);
                    }
                }
            }

        }

        /// <summary>
        /// Returns 0 when there is no still store, when its display ID is 0, or when the image list
        /// has no next image.
        /// </summary>
        private uint GetChannelNextImageID()
        {
            uint imageId = 0;

            if (MenuModel.StillStore != null)
            {
                uint programImageID = Convert.ToUInt32(MenuModel.StillStore.DisplayImageID);

                if (programImageID != 0)
                {
                    ListImageMetaData.ImageDispItem currentImage = SystemResources.Frame.ImageList.GetNextImage(programImageID);
                    if (currentImage != null)
                    {
                        imageId = currentImage.ImageID;
                    }
                }
            }

            return imageId;
        }

        /// <summary>
        /// Only IDs found in the frame's image list are applied. The still store loads the image
        /// only when a still store is set, nothing is captured and auto-load is on.
        /// </summary>
        private void SetSelectImageID(uint imageID)
        {
            ListImageMetaData.ImageDispItem imageDispItem = SystemResources.Frame.ImageList.GetImageDispItem(imageID);

            if (imageDispItem != null)
            {
                MenuModel.ImageID = imageDispItem.ImageID;

                if (MenuModel.StillStore != null && !MenuModel.IsCaptured && MenuModel.IsAutoLoad)
                {
                    MenuModel.StillStore.SetImageID(imageID);
                }
            }
        }

        /// <summary>
        /// A press on a knob without a DeviceProperty (the image knob) opens the image ID keypad. A
        /// press on a property knob opens the shared keypad with the knob's value, title and range,
        /// stores the property in Tag, and bridges knob turns into the keypad text until
        /// OnStopUpdateTextInput removes the bridge.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            currentKeypadKnob = sender as MMS_Knob_Control;
            MMS_Knob_Control knobControl = sender as MMS_Knob_Control;
            DeviceProperty property = knobControl.KnobProperty as DeviceProperty;

            // The pressed knob becomes the master knob before either dialog opens. Enter and
            // Cancel clear it again.
            PageModel.MasterKnobControl = knobControl;

            if (property == null)
            {
                ExecuteGoToImageID(null, null);
            }
            else if (knobControl.KnobValue != null)
            {
                keypad.Input = knobControl.KnobValue;
                keypad.HeaderMsg = knobControl.Title.ToString();
                keypad.Tag = property;

                keypad.KnobMax = knobControl.KnobValueMax;
                keypad.KnobMin = knobControl.KnobValueMin;

                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                keypad.ShowDialog();
            }
        }

        /// <summary>
        /// A knob with a property writes the new value directly. Without a property it steps to the
        /// next or previous image and goes through ImageSelection, so auto-load applies. At the end
        /// of the list GetImageID returns the current ID, so the selection does not change.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            MMS_Knob_Control selectedKnob = null;

            // We know the source is a knob. Cast explicitly (no implicit) to ensure knob.
            selectedKnob = (MMS_Knob_Control)sender;
            IProperty function = selectedKnob.KnobProperty;

            if (function != null)
            {
                function.Property = Value;
            }
            else
            {
                uint imageId = GetImageID(MenuModel.ImageID, selectedKnob.IsValueIncrease);
                ImageSelection(imageId.ToString());
            }

            if (!(PageModel.MasterKnobControl == selectedKnob))
                PageModel.MasterKnobControl = selectedKnob;
        }

        protected void OnKeypadTrim(object sender, object Value)
        {
            keypad = (SWR_Num_Input)sender;
            DeviceProperty property = keypad.Tag as DeviceProperty;

            // If the keypad had paused live updates, the knob bridge is attached again.
            if (keypad.IsUpdateStopAwhile)
            {
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
            }

            // A lone dot is not a value, so it is not written while the user is still typing.
            if (!MMSMasterHelper.IsDot(Value))
            {
                property.Property = Value;
            }
        }

        private void OnKeypadEnter(object sender, object Value)
        {
            keypad = (SWR_Num_Input)sender;
            DeviceProperty property = keypad.Tag as DeviceProperty;
          
            // When Enter is pressed with only a dot, the property is reset to its default for the
            // keypad's DataType.
            if (MMSMasterHelper.IsDot(Value))
            {
                property.SetDefaultProperty(keypad.DataType);
            }
            else
            {
                property.Property = Value;
            }

            keypad.Visibility = Visibility.Hidden;
            PageModel.MasterKnobControl = null;
        }

        private void OnKeypadCancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            // Detaches the bridge so that knob turns do not overwrite text the user is typing.
            currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
        }

        protected void OnKeypadTextInputUpdated(object sender, object Value)
        {
            keypad.UpdateTextInput(Value.ToString());
        }

        public override void CleanUpResources()
        {
            // Unsubscribing first stops new update messages from being queued while the
            // still-store state is being reset.
            UnSubscribe();
            ResetStillStoreState();
            ResetStillStoreOutputState();
            ResetStillStoreInputState();
            ResetChannelPairState();
            ResetStillStoreInputPairState();
        }

        public override void Resubscribe()
        {
            // This runs Subscribe again, which reassigns the knobs and fires each ready handler
            // once.
            Subscribe();
        }

        private void BringLogBtnIntoView(uint imageId)
        {
            if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
            {
                // Calls from other threads are posted to the UI thread at Send, the highest
                // dispatcher priority. The call then runs this method again on that thread.
                this.Dispatcher.BeginInvoke(DispatcherPriority.Send, new BringIntoViewCallBack(BringLogBtnIntoView), imageId);
            }
            else
            {
                // Scrolling is skipped while the model is locked.
                if (!MenuModel.IsLocked)
                {
                    UpdateImageBtnToView(imageId);
                }
            }
        }

        
        /// <summary>
        /// Scrolls so that the row holding image id is visible. The code assumes the template's
        /// first child is a ScrollViewer whose content is an ItemsPresenter, and that the
        /// presenter's first child is a VirtualizingWrapPanel.
        /// </summary>
        private void UpdateImageBtnToView(uint id)
        {
            if (ImageStoreViewer != null)
            {
                ScrollViewer scrollviewer = VisualTreeHelper.GetChild(ImageStoreViewer, 0) as ScrollViewer;
                ItemsPresenter itemsPresenter = (ItemsPresenter)scrollviewer.Content;
                VirtualizingWrapPanel panel = VisualTreeHelper.GetChild(itemsPresenter, 0) as VirtualizingWrapPanel;
                int columnCount = GetColumnCount();
                double index = 0;
                int count = 0;

                foreach (ImageThumbnailModel item in ImageStoreViewer.ItemsSource)
                {
                    count++;
                    // Each row adds ChildHeight at its first item, so index becomes the bottom of
                    // the target row. For example, with Medium (4 columns) and the target as the
                    // 6th item, items 1 and 5 each add a row, so index is 2 × ChildHeight. If id
                    // is not found, index is the bottom of the last row.
                    if (count % columnCount == 1)
                    {
                        index += panel.ChildHeight;                        
                    }

                    if (item.ImageID == id)
                    {
                        break;
                    }
                }

                // If the top of the row is at or above the current offset, the view scrolls so
                // that row is at the top. If the bottom of the row is at or below the viewport
                // bottom, the view scrolls so the row ends at the bottom. Otherwise the view does
                // not move.
                if (index - panel.ChildHeight <= panel.VerticalOffset)
                    scrollviewer.ScrollToVerticalOffset(index - panel.ChildHeight);
                else if (index >= (panel.ViewportHeight + panel.VerticalOffset))
                    scrollviewer.ScrollToVerticalOffset(index - panel.ViewportHeight);

            }
        }

        private int GetColumnCount()
        {
            // The number of thumbnails per row for each view type, used to find row boundaries.
            switch (MenuModel.ThumbnailView)
            {
                case ThumbnailView.Large: return 3;
                case ThumbnailView.List: return 2;
                case ThumbnailView.Medium: return 4;
                case ThumbnailView.Small: return 5;
                default: return 0;
            }
        }

        private uint GetImageID(uint currentId, bool isIncreasing)
        {
            uint imageId = currentId;
            ListImageMetaData.ImageDispItem image = null;

            // Asks the frame's image list for the neighbour in the requested direction. If there
            // is none, the current ID is returned unchanged.
            image = (isIncreasing == true) ? SystemResources.Frame.ImageList.GetNextImage(imageId) : SystemResources.Frame.ImageList.GetPreviousImage(imageId);

            if (image != null)
            {
                imageId = image.ImageID;
            }

            return imageId;
        }

        #endregion

        #region IImageStoreViewerContent implementation

        /// <summary>
        /// PageModel, ViewModel and MenuModel all read and write viewModel. The setters cast, so
        /// assigning any other model type throws InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return viewModel; }
            protected set { viewModel = (ImageStore_Stills_ViewModel)value; }
        }

        public ModelBase ViewModel
        {
            get { return viewModel; }

            set
            {
                viewModel = (ImageStore_Stills_ViewModel)value;
                // Only this setter raises PropertyChanged; assigning through PageModel does not.
                OnPropertyChanged("ViewModel");
            }
        }

        public ImageStore_Stills_ViewModel MenuModel
        {
            get { return viewModel; }
        }

        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion
    }


}
