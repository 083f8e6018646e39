namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Input;
    using Devices;
    using Devices.CplParameters;
    using LogNut;
    using UIShared.UIUpdate;

    using Parameter_Group;
    using Localization;

    using SharedEnums;
    using MMS_Master.CustomControls;

    /// <summary>
    /// Interaction logic for UserSetups_SPResourceAllocation.xaml
    /// </summary>
    public partial class UserSetups_SPResourceAllocation : PageBase
    {
        #region DATA MEMBERS

        /// <summary>
        /// Stores the view model for this page.
        /// </summary>
        private ResourceAllocation_ViewModel _viewModel;

        /// <summary>
        /// Contains the handler method when the Resource Allocation list is ready.
        /// </summary>
        EventHandler ResourceAllocListReadyHandler;

        /// <summary>
        /// Contains the handler method when the Software Options list is ready.
        /// </summary>
        private EventHandler SoftwarelistReadyHandler;

        /// <summary>
        /// Creates the UI update messages for this page.
        /// </summary>
        private ResourceAllocUpdateUIMessageFactory _uiUpdateMessageFactory = new ResourceAllocUpdateUIMessageFactory();

        /// <summary>
        /// Number Input keypad
        /// </summary>
        private SWR_Num_Input _keypad;

        /// <summary>
        /// Parameter group that opened the keypad
        /// </summary>
        private MMS_Parameter_Group_Event _currentKeypadParameterGroup;
        #endregion DATA MEMBERS

        #region COMMANDS

        public static RoutedCommand RsrcAllocSelect = new RoutedCommand("RsrcAllocSelect", typeof(UserSetups_SPResourceAllocation));
        public static RoutedCommand AppAllocSelect = new RoutedCommand("AppAllocSelect", typeof(UserSetups_SPResourceAllocation));
        public static RoutedCommand AuxTransRateSelect = new RoutedCommand("AuxTransRateSelect", typeof(UserSetups_SPResourceAllocation));

        #endregion COMMANDS

        #region CONSTRUCTORS

        /// <summary>
        /// Initializes a new instance of the <see cref="UserSetups_SPResourceAllocation"/> class.
        /// </summary>
        public UserSetups_SPResourceAllocation()
        {
            try
            {
                // Initialize the ViewModel class
                _viewModel = new ResourceAllocation_ViewModel();
                // Resubscribe runs before InitializeComponent, so _viewModel must already be set;
                // otherwise ViewModel is null and the exception is logged inside Resubscribe,
                // leaving the page unsubscribed.
                this.Resubscribe();

                // Initialize the view
                InitializeComponent();

                // Initialize the page - MUST COME AFTER INIT OF COMPONENT
                InitializeInput();

                //init keypad
                _keypad = new SWR_Num_Input();
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                _keypad.Owner = Application.Current.MainWindow;
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion CONSTRUCTORS

        #region OVERRIDES

        /// <summary>
        /// When overridden in a derived class, is responsible for clearing all resources
        /// (subscriptions) from the CPL.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // These run first. If one throws, the rest of the cleanup, including the base
                // call, is skipped.
                UnSubscribeFromAuxTransRateProperties();
                UnSubscribeFromLevelAssignProperties();

                // The view model drops its own subscriptions before the selection states are
                // reset.
                ViewModel.Unsubscribe();

                // Reset M/E Selection State
                this.ResetMEState();

                // Reset Keyer Selection State
                this.ResetKeyerState();

                // Reset Surface Control Point State
                this.ResetSurfaceCtlPointState();

                // Reset System Switcher State
                this.ResetSystemSwitcherState();

                // Unsubscribe when the user moves to another page.
                UnsubscribeFromResourceAllocation(this.ResourceAllocListReadyHandler);
                // Each Resubscribe appends one copy of this handler to the field, and each cleanup
                // removes one, so the two calls must stay paired. The combined delegate is handed
                // to UnsubscribeFromResourceAllocation before this line shrinks it.
                this.ResourceAllocListReadyHandler -= new EventHandler(OnResourceAllocListReady);
                // Unsubscribe when the user moves to another page.
                SystemResources.Frame.ListCollection.ResourceAllocation.Unsubscribe();
                // Stop listening to the software options list.
                SystemResources.Frame.ListCollection.SoftwareOptions.ListReady -= SoftwarelistReadyHandler;
                // This must follow the ListReady removal above, because that removal uses the
                // stored delegate; this line then empties the field.
                this.SoftwarelistReadyHandler -= new EventHandler(OnSWOptionListReady);

                // Call base class last.
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// When overridden in a derived class, is responsible for all <see cref="CPLDeviceBase"/> object
        /// subscriptions to the CPL dictated by the <see cref="CPLParamObject.SubscriptionType"/>.
        /// </summary>
        public override void Resubscribe()
        {
            // This pairs with CleanUpResources: every handler added here is removed there.
            try
            {
                SubscribeToAuxTransRateProperties();
                SubscribeToLevelAssignProperties();

                //update hdr 
                ViewModel.UpdateHDR();

                // Subscribe the view model
                ViewModel.Subscribe();
                // Subscribe to the resource allocation list.
                SystemResources.Frame.ListCollection.ResourceAllocation.Subscribe();
                // Subscribe when the page is loaded.
                this.ResourceAllocListReadyHandler += new EventHandler(OnResourceAllocListReady);

                // Subcribe to resource allocation handler.
                SubscribeToResourceAllocation(this.ResourceAllocListReadyHandler);

                // Assignment rather than +=, so the field always holds exactly one delegate, which
                // CleanUpResources removes from ListReady.
                this.SoftwarelistReadyHandler = new EventHandler(OnSWOptionListReady);
                SystemResources.Frame.ListCollection.SoftwareOptions.ListReady += SoftwarelistReadyHandler;

                // Update UI
                OnSWOptionListReady(null, EventArgs.Empty);

                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }        
        }

        private void SubscribeToAuxTransRateProperties()
        {
            DeviceProperty autoTransRateProperty = SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate as DeviceProperty;
            // The as cast is not checked. A property that is not a DeviceProperty throws here, and
            // Resubscribe's catch then skips every later subscription.
            autoTransRateProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);

            DeviceProperty vidModeProperty = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            // The video mode feeds the same handler because the rate is shown against the frame
            // rate (see the SecFrame built from GetVideoFrameRate), so a mode change must redraw
            // it.
            vidModeProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);
        }

        private void UnSubscribeFromAuxTransRateProperties()
        {
            DeviceProperty autoTransRateProperty = SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate as DeviceProperty;
            // Removing a new delegate works because delegates compare equal on target and method.
            autoTransRateProperty.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);

            DeviceProperty vidModeProperty = SystemResources.Frame.SystemConfig.FrameVideoMode as DeviceProperty;
            vidModeProperty.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAuxTransRate);
        }

        /// <summary>
        /// To subscribe each KeyerLevelAssignProperty to update it when it is changed/.
        /// </summary>
        private void SubscribeToLevelAssignProperties()
        {
            //register event for all keyers about it level assignment so, it will update UI automatically
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                // Unsubscribing walks the same ME and keyer collections, so it only detaches every
                // handler if those collections are unchanged.
                foreach (IKeyer key in me.Keyers)
                {
                    DeviceProperty level = key.LevelAssign as DeviceProperty;
                    level.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAssignedKeyersName);
                }
            }
        }

        /// <summary>
        /// To unsubscribe each KeyerLevelAssignProperty from its change notification.
        /// </summary>
        private void UnSubscribeFromLevelAssignProperties()
        {
            //unregister event for all keyers about it level assignment
            foreach (MixEffectBase me in SystemResources.Frame.ME)
            {
                foreach (IKeyer key in me.Keyers)
                {
                    DeviceProperty level = key.LevelAssign as DeviceProperty;
                    level.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnUpdateAssignedKeyersName);
                }
            }
        }

        private void OnUpdateAuxTransRate(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                // The DID tells the message which of the two subscribed properties changed.
                int did = (int)dp.DID;

                // Create the UI update message
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateAuxTransRateMessage(this, did);
                // Queue the message for the UI updater
                UIUpdater.Instance.MessageQueue.Add(message); 
            }
        }

        private void OnUpdateAssignedKeyersName(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty dp = sender as DeviceProperty;
            if (dp != null)
            {
                int meID = 0;
                // Translate DID to ME ID.
                Devices.CPLHelper.GetMEID(dp.DID, out meID, true);

                // Create the UI update message
                UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateAssignedKeyersMessage(this, meID);
                // Queue the message for the UI updater
                UIUpdater.Instance.MessageQueue.Add(message); 
            }
        }
        #endregion

        /// <summary>
        /// Method used to update the Resource Allocation list model collections.
        /// </summary>
        /// <param name="index">Index at which the Resource Allocation list was updated.</param>
        private void OnUpdateRsrcAllocList(int index)
        {
            // Create the UI update message
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateRsrcAllocListMessage(this);
            // Queue the message for the UI updater
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        /// <summary>
        /// Method used to update the Selected Resource.
        /// </summary>
        /// <param name="index">Index of the selected resource.</param>
        private void OnUpdateSelectedResource(int index)
        {
            // Create the UI update message
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateSelectedResourceMessage(this, index);
            // Queue the message for the UI updater
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        private void OnSWOptionListReady(object sender, EventArgs e)
        {
            // Create the UI update message
            UIUpdateMessage message = _uiUpdateMessageFactory.CreateUpdateRsrcAllocListMessage(this);
            // Queue the message for the UI updater
            UIUpdater.Instance.MessageQueue.Add(message);
        }

        #region PROPERTIES

        /// <summary>
        /// Gets or sets the view model for the Resource Allocation Page.
        /// </summary>
        /// <value>The view model.</value>
        public override PageModelBase PageModel
        {
            // Assigning any model other than ResourceAllocation_ViewModel throws
            // InvalidCastException.
            protected set { _viewModel = (ResourceAllocation_ViewModel)value; }
            get { return _viewModel; }
        }

        /// <summary>
        /// Gets the resource allocation view model.
        /// </summary>
        /// <value>The view model.</value>
        public ResourceAllocation_ViewModel ViewModel
        {
            get { return _viewModel; }
        }

        #endregion PROPERTIES

        #region INotifyPropertyChanged Members
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(string propertyName)
        {
            // The handler is copied first, so a listener removed between the null check and the
            // call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion //INotifyPropertyChanged Members

        #region keypad number input
        private void OnKeypadEnter(object sender, object Value)
        {
            try
            {
                _keypad = (SWR_Num_Input)sender;

                //dot for reset
                if (!MMSMasterHelper.IsDot(Value))
                {
                    // Any non-dot value is expected to be a SecFrame. Its float value is what gets
                    // stored as the rate.
                    CplClient.SecFrame secFrame = (CplClient.SecFrame)Value;
                    SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property = (float)secFrame;
                }
                else
                {
                    // A dot entry resets the rate to the default for the keypad's data type
                    // instead of writing a value.
                    SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.SetDefaultProperty(_keypad.DataType);
                }
                // The keypad is hidden rather than discarded, so the instance created in the
                // constructor is reused for the next entry.
                _keypad.Visibility = Visibility.Collapsed;

                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                //if Dot is pushed, the value is left unchanged while trimming
                if (!MMSMasterHelper.IsDot(Value))
                {
                    // Trimming writes the rate live on each step. A dot leaves the stored rate
                    // unchanged.
                    _keypad = (SWR_Num_Input)sender;

                    CplClient.SecFrame secFrame = (CplClient.SecFrame)Value;
                    SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property = (float)secFrame;
                }

                // After a pause in knob echoing, this reattaches the knob handler so knob turns
                // again reach the keypad.
                if (_keypad.IsUpdateStopAwhile)
                {
                    //aux transition rate
                    string headerMsg = _keypad.HeaderMsg;
                    // The header text identifies the rate keypad. Both sides must read the same
                    // localization node or the match fails.
                    if (headerMsg == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/EnterRate").InnerText)
                    {
                        _currentKeypadParameterGroup.Field1Changed += new MMS_Parameter_Group_Event.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        private void OnKeypadCancel(object sender)
        {
        }

        /// <summary>
        /// Forwards the knob value as text into the open keypad.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
      
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                //aux transition rate
                string headerMsg = _keypad.HeaderMsg;
                if (headerMsg == LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/EnterRate").InnerText)
                {
                    // This pairs with the subscriptions made when the keypad opened and when it
                    // was trimmed.
                    _currentKeypadParameterGroup.Field1Changed -= new MMS_Parameter_Group_Event.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region EVENTS

        /// <summary>
        /// Method used to handle the Resource Allocation list ready event.
        /// </summary>
        /// <param name="sender">Object that calls this method.</param>
        /// <param name="e">Arguments associated with the call.</param>
        private void OnResourceAllocListReady(object sender, EventArgs e)
        {
            try
            {
                // Update the screen once list is ready
                OnUpdateRsrcAllocList(54);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion EVENTS

        protected void ExecuteRsrcAllocSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Parameter_Group rsrcAllocSelected = e.OriginalSource as MMS_Parameter_Group;

                if (rsrcAllocSelected != null)
                {
                    // Only a parameter group bound to a RsrcAllocModel selects a resource;
                    // anything else is ignored.
                    RsrcAllocModel rsrcAlloc = rsrcAllocSelected.DataContext as RsrcAllocModel;

                    if (rsrcAlloc != null)
                    {
                        OnUpdateSelectedResource(rsrcAlloc.ResourceIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        protected void ExecuteAppAllocSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Skips the command when no row exists at the selected index, for example when the
                // list is empty.
                if (ViewModel.RsrcAllocListModel.Count > ViewModel.SelectedResource)
                {
                    // Convert.ToInt32 of a null parameter gives 0. The value is then cast to a
                    // byte, which wraps: 300 becomes 44.
                    int selSWOptIndex = Convert.ToInt32(e.Parameter);

                    //since resource allocation is between resource and application.
                    //both indexes are sent to controller to do the chekcing at lower level.
                    byte[] tmpByte = new byte[3] { (byte)ViewModel.RsrcAllocListModel[ViewModel.SelectedResource].MEID,
                                                   (byte)ViewModel.RsrcAllocListModel[ViewModel.SelectedResource].PartID, 
                                                   (byte)selSWOptIndex};

                    // The payload is ME ID, part ID and software option index, three bytes,
                    // matching the length argument.
                    CplClient.CPLProvider.Instance.Command.SetEvent(SystemResources.DIDEventCache.RESOURCE_ALLOCATION_TABLE, SharedEnums.E_DID.ROOT, tmpByte, 3);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
      
        protected void ExecuteAuxTransRateSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // The keypad opens only when both values are present, since the SecFrame below needs
            // the rate and the frame rate.
            if ((SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property != null) &&
                (SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null))
            {
                //parameter group
                _currentKeypadParameterGroup = e.OriginalSource as MMS_Parameter_Group_Event;
                _keypad.IsKnobValue = false;

                _keypad.Input = SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property;
                //header
                _keypad.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/EnterRate").InnerText;

                //current auto transition rate
                string value = SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property.ToString();

                // Pairs the stored rate with the current video frame rate so the keypad can show
                // it in seconds and frames.
                CplClient.SecFrame input = new CplClient.SecFrame(Convert.ToSingle(value), PageHelper.GetVideoFrameRate());
                input.IsInput = true;

                _keypad.Input = input;


                // While the keypad is open, knob changes on the parameter group are echoed into
                // the keypad text. OnStopUpdateTextInput detaches this.
                _currentKeypadParameterGroup.Field1Changed += new MMS_Parameter_Group_Event.KnobValueEventHandler(OnKeypadTextInputUpdated);

                _keypad.ShowDialog();
            }
        }
    }
}
