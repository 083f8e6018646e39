/*
 * Code-behind for an engineering setup page that pairs router sources with external devices and
 * edits router connection settings. Command handlers read the command parameter, check the
 * OperationMode and current selections of the shared EngRouterModel singleton, and then record a
 * selection, add or modify an entry, or show an error dialog. IP addresses and search text are
 * typed into a keypad and a keyboard window, both created once in the constructor, whose Enter
 * handlers write the result back. Changes to three router config properties are turned into
 * messages on the UIUpdater queue. Resubscribe and CleanUpResources attach and detach the same
 * list subscriptions and PropertyChanged handlers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using CplClient;
using Devices;
using Devices.CplParameters;
using drawing = System.Drawing;
using UIShared.UIUpdate;
using SharedEnums;

using CPLHelper = Devices.CPLHelper;
using RtrSrcExtDevDispItem = Devices.ListRouterExtDev.RtrSrcExtDevDispItem;
using MMS_Master.CustomControls;
using System.ComponentModel;

namespace MMS_Master.Pages.EngSetup
{
    /// <summary>
    /// Interaction logic for Eng_Router.xaml
    /// </summary>
    public partial class Eng_Router : PageBase 
    {

        #region Attributes
        #region Keypad
        /// <summary>
        /// One keypad serves both the primary and the secondary IP; the property being edited
        /// travels in its Tag from ExecuteRouterIPSet to OnKeypadEnter.
        /// </summary>
        private IP_Numerical_Input _keypad;
        /// <summary>
        /// Used for router source search text; its InputLimit is set to 15 each time the search
        /// opens.
        /// </summary>
        private SWR_Keyboard_Input keyboard;
        /// <summary>
        /// Holds the most recently opened error or info dialog; each dialog closes itself and
        /// unhooks through OnDialogBoxClicked.
        /// </summary>
        private Dialog_Box errorDlgBox;
        #endregion
        #endregion

        #region Members
        #region Instance
        /// <summary>
        /// Same object as EngRouterModel.Instance, which most handlers below use directly instead
        /// of this field.
        /// </summary>
        private EngRouterModel _viewModel;

        /// <summary>
        /// Creates the queued UI update messages that the router property handlers post to
        /// UIUpdater.
        /// </summary>
        public UIUpdateMessageFactory uiUpdateMessageFactory = new UIUpdateMessageFactory();
        #endregion
        #endregion

        #region Constructors
        /// <summary>
        /// Hooks OnListReady before subscribing to the router/external device list, then builds the
        /// XAML and subscribes the rest through Resubscribe. An exception at any step is only
        /// logged and skips the remaining steps, so a failure before the keypad or keyboard is
        /// created leaves that field null.
        /// </summary>
        public Eng_Router()
        {
            try
            {
                _viewModel = EngRouterModel.Instance;
                // After each list refresh OnListReady calls UpdateSelection so the current entry
                // selection is applied again.
                SystemResources.Frame.ListCollection.RouterExtDev.ListReady += new EventHandler(OnListReady);
                SystemResources.Frame.ListCollection.RouterExtDev.Subscribe();
                InitializeComponent();
                Resubscribe();
                _keypad = new IP_Numerical_Input();
                _keypad.Enter += OnKeypadEnter;
                _keypad.Cancel += OnKeypadCancel;
                // Owner ties the modal input windows to the main window.
                _keypad.Owner = Application.Current.MainWindow;
                keyboard = new SWR_Keyboard_Input();
                keyboard.Enter += OnKeyboardEnter;
                keyboard.Cancel += OnKeyboardCancel;
                keyboard.Owner = Application.Current.MainWindow;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion

        #region Commands

        #region AddViewToggleCmd

        public static RoutedCommand AddViewToggle = new RoutedCommand("AddViewToggle", typeof(Eng_Router));

        /// <summary>
        /// Cycles the mode: None goes to Add, Add goes back to None, and Edit goes to Add; any
        /// other mode is left unchanged.
        /// </summary>
        protected void ExecuteAddViewToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (EngRouterModel.Instance.OperationMode == EngRouterModes.None)
                    EngRouterModel.Instance.OperationMode = EngRouterModes.Add;
                else if (EngRouterModel.Instance.OperationMode == EngRouterModes.Edit)
                {
                    // Edit is first set to None so the model receives two separate assignments,
                    // leaving Edit and then entering Add.
                    EngRouterModel.Instance.OperationMode = EngRouterModes.None;
                    EngRouterModel.Instance.OperationMode = EngRouterModes.Add;
                }
                else if (EngRouterModel.Instance.OperationMode == EngRouterModes.Add)
                {
                    EngRouterModel.Instance.OperationMode = EngRouterModes.None;
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }


        #endregion

        #region EntryRemoveCmd

        public static RoutedCommand EntryRemove = new RoutedCommand("EntryRemove", typeof(Eng_Router));

        #endregion

        #region RouterSrcSelectElementCmd

        public static RoutedCommand RouterSourceSelect =
            new RoutedCommand("RouterSourceSelect", typeof(Eng_Router));

        /// <summary>
        /// The parameter is converted to text and checked by IsRtrSrcAvailable; an unavailable
        /// source only shows an error dialog. In Add mode the source either completes a pair with
        /// an already chosen device or is remembered until a device is picked; in Edit mode it
        /// replaces the source of the selected entry; in None mode nothing happens.
        /// </summary>
        protected void ExecuteRouterSourceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                string routerSource = args.Parameter.ToString();
                if (IsRtrSrcAvailable(routerSource))
                {
                    if (EngRouterModel.Instance.OperationMode == EngRouterModes.Add)
                    {
                        // Example: in Add mode with device X already chosen, clicking source S
                        // calls AddEntry(S); with no device chosen, S is stored as
                        // SelectedRouterSource and the next device click completes the pair.
                        if (EngRouterModel.Instance.SelectedExtDev != null)
                            AddEntry(routerSource);
                        else
                            SelectRouterSource(routerSource);
                    }
                    else if (EngRouterModel.Instance.OperationMode == EngRouterModes.Edit)
                        ModifyEntryRtrSrc(routerSource);
                }
                else
                {
                    // Dialog Box
                    errorDlgBox = new Dialog_Box(
                        Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText,
                        Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Router/RouterSrcEnteredError").InnerText,
                        MessageBoxButton.OK);
                    errorDlgBox.Owner = Application.Current.MainWindow;
                    errorDlgBox.MMS_Icon = DialogBoxIcon.Error;
                    // The handler is attached per dialog instance and removed again when that
                    // dialog is clicked.
                    errorDlgBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(OnDialogBoxClicked);
                    errorDlgBox.Topmost = true;
                    errorDlgBox.ShowDialog();
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region ExtDevSelectElementCmd

        public static RoutedCommand ExtDevSelect =
            new RoutedCommand("ExtDevSelect", typeof(Eng_Router));

        /// <summary>
        /// Mirrors ExecuteRouterSourceSelect for devices. Availability is checked by the numeric ID
        /// that GetDeviceID derives from the device's DID. The parameter is cast with "as", so a
        /// non-ExternalDevice parameter makes device null and the DID access throws; the exception
        /// is only logged.
        /// </summary>
        protected void ExecuteExtDevSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                ExternalDevice device = args.Parameter as ExternalDevice;
                if (IsExtDevAvailable(GetDeviceID(device.DID)))
                {
                    if (EngRouterModel.Instance.OperationMode == EngRouterModes.Add)
                    {
                        // "*" in SelectedRouterSource is treated as no source chosen yet: a device
                        // clicked then is stored by SelectExternalDevice, otherwise the pair is
                        // completed by AddEntry.
                        if (EngRouterModel.Instance.SelectedRouterSource != "*")
                            AddEntry(device);
                        else
                            SelectExternalDevice(device);
                    }
                    else if (EngRouterModel.Instance.OperationMode == EngRouterModes.Edit)
                        ModifyEntryExtDev(device);
                }
                else
                {
                    // Dialog Box
                    errorDlgBox = new Dialog_Box(
                        Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Error").InnerText,
                        Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Router/DeviceEnteredError").InnerText,
                        MessageBoxButton.OK);
                    errorDlgBox.Owner = Application.Current.MainWindow;
                    errorDlgBox.Topmost = true;
                    errorDlgBox.MMS_Icon = DialogBoxIcon.Error;
                    errorDlgBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(OnDialogBoxClicked);
                    errorDlgBox.ShowDialog();
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region EntrySelectCmd

        public static RoutedCommand EntrySelect =
            new RoutedCommand("EntrySelect", typeof(Eng_Router));

        /// <summary>
        /// The comparison is by reference, so clicking the entry that is already selected sets the
        /// mode to None, while any other item goes through SelectEntry into Edit mode.
        /// </summary>
        protected void ExecuteEntrySelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                RtrSrcExtDevDispItem item = args.Parameter as RtrSrcExtDevDispItem;
                if (item != EngRouterModel.Instance.SelectedEntry)
                    SelectEntry(item);
                else
                    EngRouterModel.Instance.OperationMode = EngRouterModes.None;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region RouterIPSetCmd

        public static RoutedCommand RouterIPSet = new RoutedCommand("RouterIPSet", typeof(Eng_Router));

        /// <summary>
        /// The parameter is the IProperty to edit, and the clicked element's Tag picks the header:
        /// "Primary" or "Secondary". Any other Tag leaves the previous header in place, and a null
        /// Tag throws and is logged before the keypad opens.
        /// </summary>
        protected void ExecuteRouterIPSet(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                IProperty ipObject = args.Parameter as IProperty;
                if (ipObject != null)
                {
                    _keypad.Input = ipObject.Property.ToString();
                    FrameworkElement fe = (FrameworkElement)args.OriginalSource;
                    String tag = fe.Tag.ToString();
                    if (tag == "Primary")
                    {
                        _keypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Router/PrimaryIP").InnerText;
                    }
                    else if (tag == "Secondary")
                    {
                        _keypad.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Router/SecondaryIP").InnerText;
                    }
                    // OnKeypadEnter reads this Tag back to know which property receives the typed
                    // address.
                    _keypad.Tag = ipObject;
                    // ShowDialog blocks until the keypad is dismissed.
                    _keypad.ShowDialog();
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region RouterSrcSearchCmd

        public static RoutedCommand RouterSourceSearch = new RoutedCommand("RouterSourceSearch", typeof(Eng_Router));

        /// <summary>
        /// Opens the keyboard prefilled with the current SelectedRouterSource; the typed text is
        /// handled in OnKeyboardEnter.
        /// </summary>
        protected void ExecuteRouterSourceSearch(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                keyboard.Input = EngRouterModel.Instance.SelectedRouterSource;
                keyboard.InputLimit = 15;
                keyboard.HeaderMsg = Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Router/SearchRtrSrc").InnerText;
                keyboard.ShowDialog();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region AutoScrollToggleCmd

        public static RoutedCommand AutoScrollToggle = new RoutedCommand("AutoScrollToggle", typeof(Eng_Router));

        protected void ExecuteAutoScrollToggle(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // SelectEntry reads this flag to decide whether to scroll the source list to the
                // selected entry.
                EngRouterModel.Instance.IsAutoScroll = !EngRouterModel.Instance.IsAutoScroll;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region RouterIfProtocolSelectCmd

        public static RoutedCommand RouterIfProtocolSelect =
            new RoutedCommand("RouterIfProtocolSelect", typeof(Eng_Router));

        protected void ExecuteRouterIfProtocolSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Convert.ToInt16 throws for non-numeric or out-of-range parameters; the exception
                // is logged and the property keeps its value. A successful write raises
                // PropertyChanged, which reaches OnRouterIfProtocolPropertyChanged.
                Int16 ProtoSelectBtnID = Convert.ToInt16(args.Parameter);
                SystemResources.Frame.SystemConfig.RouterIfProtocol.Property = ProtoSelectBtnID;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region RouterDestinationPollingMethodSelectCmd

        public static RoutedCommand RouterDestinationPollingMethodSelect =
            new RoutedCommand("RouterDestinationPollingMethodSelect", typeof(Eng_Router));

        protected void ExecuteRouterDestinationPollingMethodSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Convert.ToUInt32 throws OverflowException for a negative parameter, so such a
                // value never reaches the property.
                UInt32 DestinationPollingMethod = Convert.ToUInt32(args.Parameter);
                SystemResources.Frame.SystemConfig.RouterDestinationPollingMethod.Property = DestinationPollingMethod;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region RouterMSBetweenTakesSelectCmd

        public static RoutedCommand RouterMSBetweenTakesSelect =
            new RoutedCommand("RouterMSBetweenTakesSelect", typeof(Eng_Router));

        protected void ExecuteRouterMSBetweenTakesSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // As with the polling method, the converted value is written straight to the
                // config property, and its change handler queues the display refresh.
                UInt32 msBetweenTakes = Convert.ToUInt32(args.Parameter);
                SystemResources.Frame.SystemConfig.RouterMSBetweenTakes.Property = msBetweenTakes;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region RouterSetDefaultMSBetweenTakesSelectCmd

        public static RoutedCommand RouterSetDefaultMSBetweenTakesSelect =
            new RoutedCommand("RouterSetDefaulyMSBetweenTakesSelect", typeof(Eng_Router));

        protected void ExecuteRouterSetDefaultMSBetweenTakesSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // Writes the fixed value 50 to the same property that
                // ExecuteRouterMSBetweenTakesSelect sets.
                UInt32 defaultMSBetweenTakes = 50;
                SystemResources.Frame.SystemConfig.RouterMSBetweenTakes.Property = defaultMSBetweenTakes;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #endregion

        #region Helper Methods

        #region Event Handlers
        /// <summary>
        /// Attaches one handler to each of three config properties. CleanUpResources detaches them
        /// with new delegate instances, which works because delegate removal matches by target and
        /// method.
        /// </summary>
        private void SubscribeToRouterProperties()
        {
            DeviceProperty[] ipDeviceProps = new DeviceProperty[] { 
                SystemResources.Frame.RouterTypes[0].IPAddress as DeviceProperty,
                SystemResources.Frame.RouterTypes[1].IPAddress as DeviceProperty,
                SystemResources.Frame.Router.Connected as DeviceProperty };

            DeviceProperty RouterIfProtocolDeviceProp = SystemResources.Frame.SystemConfig.RouterIfProtocol as DeviceProperty;
            RouterIfProtocolDeviceProp.PropertyChanged += new PropertyChangedEventHandler(OnRouterIfProtocolPropertyChanged);

            DeviceProperty RouterDestinationPollingMethodDeviceProp = SystemResources.Frame.SystemConfig.RouterDestinationPollingMethod as DeviceProperty;
            RouterDestinationPollingMethodDeviceProp.PropertyChanged += new PropertyChangedEventHandler(OnRouterDestinationPollingMethodChanged);

            DeviceProperty RouterMSBetweenTakesDeviceProp = SystemResources.Frame.SystemConfig.RouterMSBetweenTakes as DeviceProperty;
            RouterMSBetweenTakesDeviceProp.PropertyChanged += new PropertyChangedEventHandler(OnRouterMSBetweenTakesChanged);
        }
        /// <summary>
        /// Only enqueues a message built for this page; the visible update happens when UIUpdater
        /// processes its queue. A sender that is not a DeviceProperty is ignored.
        /// </summary>
        protected void OnRouterIfProtocolPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateRouterProtolMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }

        }

        /// <summary>
        /// Same pattern as OnRouterIfProtocolPropertyChanged, with the polling method message.
        /// </summary>
        protected void OnRouterDestinationPollingMethodChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateRouterDestinationPollingMethodMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }

        }

        /// <summary>
        /// Same pattern, with the ms-between-takes message.
        /// </summary>
        protected void OnRouterMSBetweenTakesChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                UIUpdateMessage message = uiUpdateMessageFactory.CreateUpdateRouterMSBetweenTakesMessage(this);
                UIUpdater.Instance.MessageQueue.Add(message);
            }

        }


        #endregion
        #region MMSRadio

        /// <summary>
        /// The try/catch keeps an exception from the model setter out of the command handler; it is
        /// logged instead.
        /// </summary>
        private void SelectRouterSource(string routerSource)
        {
            try
            {
                EngRouterModel.Instance.SelectedRouterSource = routerSource;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        private void SelectExternalDevice(ExternalDevice device)
        {
            try
            {
                EngRouterModel.Instance.SelectedExtDev = device;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sets Edit mode before the entry ID, then, if auto scroll is on, scrolls the router
        /// source list to the button whose value equals the entry's source name.
        /// </summary>
        private void SelectEntry(RtrSrcExtDevDispItem item)
        {
            try
            {
                EngRouterModel.Instance.OperationMode = EngRouterModes.Edit;
                EngRouterModel.Instance.SelectedEntryID = item.EntryID;
                if (EngRouterModel.Instance.IsAutoScroll)
                    BringButtonIntoView(RouterSourcesItems, item.RtrSrcName);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Reassigns SelectedEntryID to itself so the model's setter runs again against the
        /// refreshed list; 0 is treated as no selection and is skipped.
        /// </summary>
        private void UpdateSelection()
        {
            try
            {
                if (EngRouterModel.Instance.SelectedEntryID != 0)
                    EngRouterModel.Instance.SelectedEntryID = EngRouterModel.Instance.SelectedEntryID;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Returns 0 when CPLHelper throws, so the availability check then receives 0.
        /// </summary>
        private UInt16 GetDeviceID(SharedEnums.E_DID did)
        {
            UInt16 deviceID = 0;
            try
            {
                deviceID = CPLHelper.GetExternalDeviceID(did);
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
            return deviceID;
        }

        /// <summary>
        /// Walks the control's template: the first child is the ScrollViewer, its content is the
        /// ItemsPresenter, and that presenter's first child is the VirtualizingWrapPanel. Columns
        /// are ViewportWidth / ChildWidth truncated to an int. If the viewport is narrower than one
        /// child, the column count is 0, the modulo below throws, and no scrolling happens.
        /// </summary>
        private void BringButtonIntoView(ItemsControl itemsControl, Object value)
        {
            try
            {
                if (VisualTreeHelper.GetChildrenCount(itemsControl) != 0)
                {
                    ScrollViewer sViewer = VisualTreeHelper.GetChild(itemsControl, 0) as ScrollViewer;
                    ItemsPresenter content = (ItemsPresenter)sViewer.Content;
                    VirtualizingWrapPanel wrapPanel = VisualTreeHelper.GetChild(content, 0) as VirtualizingWrapPanel;
                    int nPanelColumns = (int)(wrapPanel.ViewportWidth / wrapPanel.ChildWidth);
                    int i = 0;
                    double totalHeight = 0;
                    // Counts items until the match; a new row adds ChildHeight whenever (i - 1) is
                    // a multiple of the column count, so totalHeight ends at the bottom of the
                    // matched item's row. Example: 4 columns and ChildHeight 50; the 10th item
                    // starts rows at i = 1, 5 and 9, so totalHeight = 150 and the row top is 100.
                    foreach (var item in itemsControl.ItemsSource)
                    {
                        i++;
                        if ((i - 1) % nPanelColumns == 0)
                        {
                            totalHeight += wrapPanel.ChildHeight;
                        }
                        // Items are cast to CplClient.ListItem and matched by Equals on Value; if
                        // nothing matches, totalHeight covers every row.
                        if (((CplClient.ListItem)item).Value.Equals(value))
                            break;
                    }

                    // Continuing the example: with VerticalOffset 120, the row top 100 is at or
                    // above the offset, so the view scrolls to 100. With offset 0 and
                    // ViewportHeight 80, 150 >= 80, so it scrolls to 150 - 80 = 70, which puts the
                    // row's bottom at the viewport's bottom. A row already fully visible causes no
                    // scroll.
                    if (totalHeight - wrapPanel.ChildHeight <= wrapPanel.VerticalOffset) // This is the top row.
                        sViewer.ScrollToVerticalOffset(totalHeight - wrapPanel.ChildHeight);
                    else if (totalHeight >= (wrapPanel.ViewportHeight + wrapPanel.VerticalOffset)) // This is the bottom row.
                        sViewer.ScrollToVerticalOffset(totalHeight - wrapPanel.ViewportHeight);

                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion
        #endregion

        #region Overrides
        /// <summary>
        /// Undoes Resubscribe by dropping both list subscriptions and the three property handlers,
        /// resets router, router type and external device state, and then runs the base cleanup. An
        /// exception at any step skips the remaining steps, including the base call.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                SystemResources.Frame.ListCollection.RouterExtDev.Unsubscribe();
                SystemResources.Frame.ListCollection.RouterSources.Unsubscribe();
                DeviceProperty RouterIfProtocolDeviceProp = SystemResources.Frame.SystemConfig.RouterIfProtocol as DeviceProperty;
                RouterIfProtocolDeviceProp.PropertyChanged -= new PropertyChangedEventHandler(OnRouterIfProtocolPropertyChanged);

                DeviceProperty RouterDestinationPollingMethodDeviceProp = SystemResources.Frame.SystemConfig.RouterDestinationPollingMethod as DeviceProperty;
                RouterDestinationPollingMethodDeviceProp.PropertyChanged -= new PropertyChangedEventHandler(OnRouterDestinationPollingMethodChanged);

                DeviceProperty RouterMSBetweenTakesDeviceProp = SystemResources.Frame.SystemConfig.RouterMSBetweenTakes as DeviceProperty;
                RouterMSBetweenTakesDeviceProp.PropertyChanged -= new PropertyChangedEventHandler(OnRouterMSBetweenTakesChanged);
                ResetRouterState();
                ResetRouterTypeState();
                ResetExternalDeviceState();
                base.CleanUpResources();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Subscribes both lists, attaches the property handlers, then runs the base Resubscribe;
        /// CleanUpResources is its counterpart.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SystemResources.Frame.ListCollection.RouterExtDev.Subscribe();
                SystemResources.Frame.ListCollection.RouterSources.Subscribe();
                SubscribeToRouterProperties();
                base.Resubscribe();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }


        #endregion

        #region PageModel

        /// <summary>
        /// The setter casts, so assigning any model that is not an EngRouterModel throws
        /// InvalidCastException.
        /// </summary>
        public override PageModelBase PageModel { get { return ViewModel; } protected set { _viewModel = (EngRouterModel)value; } }

        #endregion

        #region Properties
        public EngRouterModel ViewModel
        {
            get { return _viewModel; }
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Raised by the router/external device list when its contents are ready.
        /// </summary>
        private void OnListReady(object sender, System.EventArgs e)
        {
            try
            {
                UpdateSelection();
            }
            catch (Exception excep)
            {
                LogNut.LogManager.LogException(excep);
            }
        }

        /// <summary>
        /// Reads the address from the keypad's text box instead of the Value argument, and hides
        /// the keypad before validating it. A valid address or an empty string is written to the
        /// IProperty stored in the Tag; anything else opens an info dialog and leaves the property
        /// unchanged.
        /// </summary>
        private void OnKeypadEnter(object sender, Object Value)
        {
            try
            {
                // _keypad is reassigned from the sender so the Tag and text are read from the
                // window that raised Enter.
                _keypad = (IP_Numerical_Input)sender;
                Object ipaddr = _keypad.Text_Input.Text;
                _keypad.Visibility = Visibility.Collapsed;
                if (ipaddr != null)
                {
                    if (MMSMasterHelper.IsValidIPAddress((string)ipaddr) || (string)ipaddr == "") // Empty string is an ok value as well.
                    {
                        IProperty ipObject = _keypad.Tag as IProperty;
                        ipObject.Property = ipaddr;
                    }
                    else
                    {
                        // Dialog Box
                        errorDlgBox = new Dialog_Box(
                                                Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText,
                                                Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText,
                                                MessageBoxButton.OK);
                        errorDlgBox.Owner = Application.Current.MainWindow;
                        errorDlgBox.Topmost = true;
                        errorDlgBox.MMS_Icon = DialogBoxIcon.Info;
                        errorDlgBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(OnDialogBoxClicked);
                        errorDlgBox.ShowDialog();
                    }
                }
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        private void OnKeypadCancel(object sender)
        {
            try
            {
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        private void OnKeyboardEnter(object sender, object value)
        {
            try
            {
                // The entered text goes to SearchRouterSource, and the keyboard is hidden only
                // after the search returns; if the search throws, the keyboard stays visible.
                String routerSource = value.ToString();

                SearchRouterSource(routerSource);
                keyboard.Visibility = Visibility.Collapsed;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        private void OnKeyboardCancel(object sender)
        {
        }
        /// <summary>
        /// Closes whichever dialog raised the event and detaches this handler from it, so each
        /// dialog instance is handled once; the local variable shadows the errorDlgBox field.
        /// </summary>
        private void OnDialogBoxClicked(object sender, DialogBoxEventArgs e)
        {
            try
            {
                Dialog_Box errorDlgBox = sender as Dialog_Box;
                errorDlgBox.Close();
                errorDlgBox.DialogBoxClicked -= new Dialog_Box.DialogBoxEventHandler(OnDialogBoxClicked);
            }
            catch (Exception excep)
            {
                LogNut.LogManager.LogException(excep);
            }
        }
        #endregion
    }
}
