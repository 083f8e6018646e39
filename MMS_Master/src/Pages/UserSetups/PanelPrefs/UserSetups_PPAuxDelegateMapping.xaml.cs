using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using MMS_Master.CustomControls;
using Devices;
using CplParameters = Devices.CplParameters;
using UIShared.UIUpdate;
using LogNut;
using SwitcherMenuShared.Threading;
using UIShared;
using MMS_Master.Localization;
using SharedEnums;
using Panel = Devices.Panel;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Interaction logic for UserSetups_PPAuxDelegateMapping.xaml
    /// </summary>
    public partial class UserSetups_PPAuxDelegateMapping : PageBase
    {
        // The Page Model that stores all the properties
        private UserSetups_PP_LocalAuxDelegMap_ViewModel _viewModel = null;

        // The Definition for the ViewModel (Page Model)
        override public PageModelBase PageModel
        {
            get
            {
                return _viewModel;
            }
            protected set
            {
                _viewModel = (UserSetups_PP_LocalAuxDelegMap_ViewModel)value;
            }
        }
      
        // Public Property for the Page's ViewModel that the UI subscribes to.
        public UserSetups_PP_LocalAuxDelegMap_ViewModel ViewModel
        {
            get
            {
                return _viewModel;
            }
        }

        // Implemented to ensure all properties are updated in the same thread as the CPL response. Cleans up any errors
        // associated with the UI receiving update requests while the response is being processed.
        private AuxDelegateMappingUpdateUIMessageFactory uiUpdateMessageFactory = new AuxDelegateMappingUpdateUIMessageFactory();
        private SWR_Keyboard_Input keyboard = new SWR_Keyboard_Input();

        public UserSetups_PPAuxDelegateMapping()
        {
            try
            {
                // Create a page model
                this.DataContext = new UserSetups_PP_LocalAuxDelegMap_ViewModel();

                // Setup the view model
                _viewModel = UserSetups_PP_LocalAuxDelegMap_ViewModel.Instance;

                // Initializing the component (i.e. a UI)
                InitializeComponent();

                // Initialize keyboard input functionality
                InitializeInput();

                // Set the initial Aux Bus button count
                SetButtonCount(E_CrossbarTypes.k15self);
                
                /* Subscriptions are only necessary these properties are never updated by a panel user (i.e. there is
                * no mechanism for the UI to change these values ). */
                Resubscribe();
            }
            catch (Exception ex)
            {
                // Log this exception message   
                LogManager.LogException(ex);
                throw ex;
            }
        }

        /// <summary>
        /// This method will be called at first construction and then subsequently if already in this page
        /// and the user selects Clean Reinit button on toolbar.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeToSystemModel();
                SubscribeToAuxDelegListProperties();
                SubscribeToEngLogonProperties();
                SubscribeToLogicalAuxBusListProperties();
                SubscribeToISAcquiredDeviceID();

                // Bririlor panels report their button count through MEPanelButtonCount, and all
                // other panels through AuxPanelButtonCount. Only one of them is subscribed.
                if (MMS_Window_Model.GetInstance().PanelType == E_PanelType.BririlorPanel)
                {
                    SubscribeToBririlorPanelButtonCount();
                }
                else
                {
                    SubscribeToPanelButtonCount();
                }

                base.Resubscribe();
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed. A failure partway leaves the earlier
                // subscriptions attached, the later ones missing and base.Resubscribe not called.
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// This method should be called when leaving the page or when the clean reinit button is selected.
        /// </summary>
        public override void CleanUpResources()
        {
            // Unsubscribe to the system model
            UnsubscribeToSystemModel();

            // Unsubscribe to all local aux delegation list properies so the UI has the ability to update it values
            UnSubscribeFromAuxDelegListProperties();

            // Unsubscribe to all Logical Aux Busses so the UI has the ability to update it values
            UnSubscribeFromLogicalAuxBusListProperties();

            // Panel button count handlers are removed before the state resets below, so a late
            // count change cannot queue a layout update during teardown.
            UnSubscribeFromPanelButtonCount();

            UnSubscribeFromEngLogonProperties();

            UnSubscribeFromISAcquiredDeviceID();

            // Reset the LocalButton delegation state
            ResetLocalAuxBusDelegationState();

            // Reset the Aux Bus VVK states
            ResetAuxBusVVKStates();

            // Reset the Eng Setup state
            ResetEngSetupState();

            // Base cleanup runs last, after this page's own handlers are gone.
            base.CleanUpResources();
        }

        /// <summary>
        /// Method used to subscribe to local aux delegation list properies so the UI has the ability to update it values
        /// </summary>
        private void SubscribeToAuxDelegListProperties()
        {
            // Each call adds another handler per property, so every subscribe must be paired with
            // UnSubscribeFromAuxDelegListProperties. Otherwise one change queues duplicate
            // updates.
            foreach (AuxBusDelegation auxBusDelegation in SystemResources.Frame.LocalAuxBusDelegButtonMap)
            {
                foreach (AuxBusDelegation auxBusDeleg in auxBusDelegation.AuxBusDelegations)
                {
                    // Every AuxBusID must be a CplParameters.DeviceProperty. Any other type makes
                    // the cast yield null and the += below throw.
                    CplParameters.DeviceProperty delegMapping = auxBusDeleg.AuxBusID as CplParameters.DeviceProperty;
                    delegMapping.PropertyChanged += OnUpdateAuxDelegate;
                }
            }
        }

        /// <summary>
        /// Method used to unsubscribe to local aux delegation list properies so the UI has the ability to update it values
        /// </summary>
        private void UnSubscribeFromAuxDelegListProperties()
        {
            foreach (AuxBusDelegation auxBusDelegation in SystemResources.Frame.LocalAuxBusDelegButtonMap)
            {
                foreach (AuxBusDelegation auxBusDeleg in auxBusDelegation.AuxBusDelegations)
                {
                    CplParameters.DeviceProperty delegMapping = auxBusDeleg.AuxBusID as CplParameters.DeviceProperty;
                    delegMapping.PropertyChanged -= OnUpdateAuxDelegate;
                }
            }
        }

        /// <summary>
        /// Method used to subscribe to all Logical Aux Busses so the UI has the ability to update it values
        /// </summary>
        private void SubscribeToLogicalAuxBusListProperties()
        {
            // If AuxBusesVVK is null at this point, no names are watched until the next
            // Resubscribe, even if the list is filled later.
            if (SystemResources.Frame.AuxBus.AuxBusesVVK != null)
            {
                foreach (AuxBus.AuxVVK auxVVK in SystemResources.Frame.AuxBus.AuxBusesVVK)
                {
                    CplParameters.DeviceProperty logAuxBusName = auxVVK.BusName.LogAuxBusName as CplParameters.DeviceProperty;
                    logAuxBusName.PropertyChanged += OnUpdateLogicalAuxBus;
                }
            }
        }

        /// <summary>
        /// Method used to unsubscribe from all Logical Aux Busses so the UI has the ability to update it values
        /// </summary>
        private void UnSubscribeFromLogicalAuxBusListProperties()
        {
            if (SystemResources.Frame.AuxBus.AuxBusesVVK != null)
            {
                foreach (AuxBus.AuxVVK auxVVK in SystemResources.Frame.AuxBus.AuxBusesVVK)
                {
                    CplParameters.DeviceProperty logAuxBusName = auxVVK.BusName.LogAuxBusName as CplParameters.DeviceProperty;
                    logAuxBusName.PropertyChanged -= OnUpdateLogicalAuxBus;
                }
            }
        }

        /// <summary>
        /// Method used to subscribe to the  engineering roles and panel prefs that the UI has the ability to update
        /// </summary>
        private void SubscribeToEngLogonProperties()
        {
            // EICLoginMode must be a CplParameters.DeviceProperty, or the cast yields null and the
            // subscription throws.
            CplParameters.DeviceProperty mode = SystemResources.Frame.EngSetups.EngLogon.EICLoginMode as CplParameters.DeviceProperty;
            mode.PropertyChanged += OnUpdateCurrentSuite;
        }

        /// <summary>
        /// Method used to unsubscribe to the engineering roles and panel prefs that the UI has the ability to update.
        /// </summary>
        private void UnSubscribeFromEngLogonProperties()
        {
            CplParameters.DeviceProperty mode = SystemResources.Frame.EngSetups.EngLogon.EICLoginMode as CplParameters.DeviceProperty;
            mode.PropertyChanged -= OnUpdateCurrentSuite;
        }

        /// <summary>
        /// Method used to subscribe to the image store devices' acquired device IDs, so the internal destinations follow them
        /// </summary>
        private void SubscribeToISAcquiredDeviceID()
        {
            foreach (ImageStoreDevice imageStoreDevice in SystemResources.Frame.ImageStoreDevices)
            {
                CplParameters.DeviceProperty acquiredDeviceID = imageStoreDevice.Extra.AcquiredDeviceID as CplParameters.DeviceProperty;
                acquiredDeviceID.PropertyChanged += OnISAcquiredDeviceID;
            }
        }

        /// <summary>
        /// Method used to unsubscribe from the image store devices' acquired device IDs.
        /// </summary>
        private void UnSubscribeFromISAcquiredDeviceID()
        {
            foreach (ImageStoreDevice imageStoreDevice in SystemResources.Frame.ImageStoreDevices)
            {
                CplParameters.DeviceProperty acquiredDeviceID = imageStoreDevice.Extra.AcquiredDeviceID as CplParameters.DeviceProperty;
                acquiredDeviceID.PropertyChanged -= OnISAcquiredDeviceID;
            }
        }

        private void SubscribeToPanelButtonCount()
        {
            PanelDeviceProperty aux_panelButtonCount = Panel.Instance.AuxPanelButtonCount;
            // A panel without this property leaves the page on whatever layout is already set.
            if (aux_panelButtonCount != null)
            { 
                aux_panelButtonCount.PropertyChanged += OnPanelButtonCount; 
            }
        }

        private void SubscribeToBririlorPanelButtonCount()
        {
            PanelDeviceProperty me_panelButtonCount = Panel.Instance.MEPanelButtonCount;
            if (me_panelButtonCount != null)
            {
                me_panelButtonCount.PropertyChanged += OnPanelButtonCount;
            }
        }

        private void UnSubscribeFromPanelButtonCount()
        {
            // Both properties are detached whatever the panel type. Removing a handler that was
            // never added is a no-op for C# events.
            PanelDeviceProperty aux_panelButtonCount = Panel.Instance.AuxPanelButtonCount;
            if (aux_panelButtonCount != null)
            { 
                aux_panelButtonCount.PropertyChanged -= OnPanelButtonCount; 
            }

            PanelDeviceProperty me_panelButtonCount = Panel.Instance.MEPanelButtonCount;
            if (me_panelButtonCount != null)
            {
                me_panelButtonCount.PropertyChanged -= OnPanelButtonCount;
            }
        }

        private void OnPanelButtonCount(Object sender, PropertyChangedEventArgs e)
        {
            // A sender that is not a PanelDeviceProperty becomes null and resets the layout to the
            // 15-button default.
            var bc = sender as PanelDeviceProperty;
            UpdatePanelButtonCount(bc);
        }

        private void UpdatePanelButtonCount(PanelDeviceProperty buttonCount)
        {
            // A missing or empty panel value gives the 15-button layout. This differs from the
            // 20-button fallback in GetCrossbarType, which applies only to parsed values.
            E_CrossbarTypes val = E_CrossbarTypes.k15self; //default
            if (buttonCount != null)
            {
                if(!String.IsNullOrEmpty((string)buttonCount.Property))
                {
                    // The property string must be a name or number of E_PanelPrefButtonCount.
                    // Otherwise Enum.Parse throws ArgumentException back into the code that raised
                    // PropertyChanged.
                    E_PanelPrefButtonCount ButtonCount = (E_PanelPrefButtonCount)(Enum.Parse(typeof(E_PanelPrefButtonCount), buttonCount.Property.ToString()));
                    val = GetCrossbarType(ButtonCount);
                }
            }
            //use new crossbar type to change the aux bus mapping buttons
            SetButtonCount(val);
        }

        /// <summary>
        /// This method is apart of the implementation for AuxBusDelegationMapping.xaml and it's associated ViewModel.
        /// Handle DeviceProperty Changed event from the associated changed DeviceProperty. This method simply adds
        /// to the list that the UIUpdater thread pulls from so that the state of the UI can be updated with different
        /// dispatchers. Note the MessageQueue that is being used in this method is thread safe, because it is a MessageQueue
        /// and a MessageQueue is a SynchronizedCollection. Lastly this method assumes the ViewModel BaseAddress is
        /// Menu:\MMS_Master or Menu:\Panel.
        /// </summary>
        private void OnUpdateAuxDelegate(Object sender, PropertyChangedEventArgs e)
        {
            var aux = sender as CplParameters.DeviceProperty;
            if (aux != null)
            {
                // Update Selected Aux Button
                int index = ViewModel.ConvertAuxDelegateMappingDIDToIndex(aux.DID);
                UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateAuxDelegMessage(this, index);
                // MessageQueue.Add is the hand-off point, so the order of Add calls is the order
                // in which updates are queued.
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        /// <summary>
        /// This method is apart of the implementation for AuxBusDelegationMapping.xaml and it's associated ViewModel.
        /// Handle DeviceProperty Changed event from the associated changed DeviceProperty. This method simply adds
        /// to the list that the UIUpdater thread pulls from so that the state of the UI can be updated with different
        /// dispatchers. Note the MessageQueue that is being used in this method is thread safe, because it is a MessageQueue
        /// and a MessageQueue is a SynchronizedCollection. Lastly this method assumes the ViewModel BaseAddress is
        /// Menu:\MMS_Master or Menu:\Panel.
        /// </summary>
        private void OnUpdateLogicalAuxBus(Object sender, PropertyChangedEventArgs e)
        {
            var aux = sender as CplParameters.DeviceProperty;
            if (aux != null)
            {
                // Update Selected Logical Aux Bus Name
                int DIDValue = Convert.ToInt32(aux.DID);
                // Keeps only the low eight bits of the device ID as the logical aux bus number, so
                // ids run 0 to 255. For example, a DID whose integer value is 0x1203 gives id 3.
                int id = DIDValue & 0x00FF;
                UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateLogicalAuxBusMessage(this, id);
                UIUpdater.Instance.MessageQueue.Add(msg);
            }
        }

        /// <summary>
        /// This method is apart of the implementation for AuxBusDelegationMapping.xaml and it's associated ViewModel.
        /// Update the Selected Aux Bus ID in the Message Queue. This method assumes the ViewModel BaseAddress is
        /// Menu:\MMS_Master or Menu:\Panel.
        /// </summary>
        /// <Arugument did>
        /// This parameter is the currently selected log aux bus delegation mapping device id.
        /// </Argument>
        private void UpdateSelectedAuxBusIDInMessageQueue(E_DID did)
        {
            // The DID is turned into the button position in the ViewModel's mapping before it is
            // queued.
            int index = ViewModel.ConvertAuxDelegateMappingDIDToIndex(did);
            UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateAuxDelegMessage(this, index);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// This method is apart of the implementation for AuxBusDelegationMapping.xaml and it's associated ViewModel.
        /// Update the Aux Btns owned by the Panel Preferences Mapping related to the total number of Outs. This
        /// method assumes the ViewModel BaseAddress is
        /// Menu:\MMS_Master or Menu:\Panel.
        /// </summary>
        private void OnUpdateAuxDelegVisibility(int index)
        {
            UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateAuxDelegVisibilityMessage(this, index);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// This method is apart of the implementation for AuxBusDelegationMapping.xaml and it's associated ViewModel.
        /// Update the IS Acquired DeviceID. This method assumes the ViewModel BaseAddress is
        /// Menu:\MMS_Master or Menu:\Panel.
        /// </summary>
        private void OnISAcquiredDeviceID(Object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateInternalDestinationsMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// This method is apart of the implementation for AuxBusDelegationMapping.xaml and it's associated ViewModel.
        /// Handle DeviceProperty Changed event from the associated changed DeviceProperty. This method simply adds
        /// to the list that the UIUpdater thread pulls from so that the state of the UI can be updated with different
        /// dispatchers. Note the MessageQueue that is being used in this method is thread safe, because it is a MessageQueue
        /// and a MessageQueue is a SynchronizedCollection. Lastly this method assumes the ViewModel BaseAddress is
        /// Menu:\MMS_Master or Menu:\Panel.
        /// </summary>
        private void OnUpdateCurrentSuite(Object sender, PropertyChangedEventArgs e)
        {
            // Update the Engineering Current Suite
            UIUpdateMessage msg = uiUpdateMessageFactory.CreateUpdateCurrentSuiteMessage(this);
            UIUpdater.Instance.MessageQueue.Add(msg);
        }

        /// <summary>
        /// This method is an event handler that handles bringing the selected device delegation
        /// in the SubScrollViewerControl into view.
        /// </summary>
        private void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            // Only MMS_Toggle_Button senders are scrolled into view, and any other sender is
            // ignored.
            MMS_Toggle_Button toggleBtn = sender as MMS_Toggle_Button;
            if (toggleBtn != null)
            {
                // Bring sender into view
                toggleBtn.BringIntoView();
            }
        }

        /// <summary>
        /// This method is an button click handler that handles setting the selected device delegation
        /// in the SubScrollViewerControl.
        /// </summary>
        private void OnAuxLogicalBus_Click(object sender, RoutedEventArgs e)
        {
            short index = 0;
            MMS_Toggle_Button toggle = sender as MMS_Toggle_Button;
            if (toggle != null)
            {
                // Find the device mapping based on which Local Aux Button was pushed in the SubScrollViewerControl.
                if (toggle.Tag.GetType() == typeof(ePanelAuxDelegation))
                {
                    index = Convert.ToInt16(toggle.Tag);
                }
                else
                {
                    index = Convert.ToInt16(toggle.Tag.ToString());
                }
                // This writes the device property only. The on-screen selection changes later,
                // when that property raises PropertyChanged and OnUpdateAuxDelegate queues the
                // update.
                SystemResources.Frame.LocalAuxBusDelegButtonMap[ViewModel.MasterButtonMap].AuxBusDelegations[ViewModel.SelectedAuxDelegBtnIndex].AuxBusID.Property = index;
            }
        }

        /// <summary>
        /// This method is an button click handler that handles setting the selected local aux delegation
        /// mapping in this page.
        /// </summary>
        private void OnLocalButtonDelegation_Click(object sender, RoutedEventArgs e)
        {
            MMS_Toggle_Button toggle = sender as MMS_Toggle_Button;
            if (toggle != null)
            {
                // Validate that this is a button we're interested and then set the current
                // button index so when we click SubScroll ViewerControl buttons we know which device to change
                if (toggle.Tag != null)
                {
                    // Tag must convert to an int that is a valid position in AuxBusDelegations for
                    // the current MasterButtonMap, or the lookup below throws.
                    ViewModel.SelectedAuxDelegBtnIndex = Convert.ToInt32(toggle.Tag);

                    // Update the current view
                    UpdateSelectedAuxBusIDInMessageQueue(SystemResources.Frame.LocalAuxBusDelegButtonMap[ViewModel.MasterButtonMap].AuxBusDelegations[ViewModel.SelectedAuxDelegBtnIndex].DID);
                }
            }
        }
        
        /// <summary>
        /// This method is an button click handler that handles setting the the currently selected logical
        /// aux bus names' so they can be changed on the panel.
        /// </summary>
        private void OnAuxNameChangeClick(object sender, RoutedEventArgs e)
        {
            var btn = sender as MMS_Toggle_Button;
            if (btn != null && btn.Tag != null && btn.Value != null)
            {
                // Validate that this is a button we're interested and then set the current
                // button index so when we click SubScroll ViewerControl buttons we know which device to change
                ViewModel.SelectedAuxDelegBtnIndex = Convert.ToInt32(btn.Tag);

                // Update the current view
                UpdateSelectedAuxBusIDInMessageQueue(SystemResources.Frame.LocalAuxBusDelegButtonMap[ViewModel.MasterButtonMap].AuxBusDelegations[ViewModel.SelectedAuxDelegBtnIndex].DID);

                // Fill the textbox with the current LocalButton Name.
                var auxBusID = SystemResources.Frame.LocalAuxBusDelegButtonMap[ViewModel.MasterButtonMap].AuxBusDelegations[ViewModel.SelectedAuxDelegBtnIndex].AuxBusID.Property;
                int busIndex = auxBusID != null ? Convert.ToInt32(auxBusID) : -1;
                keyboard.Input = (busIndex >= Convert.ToInt32(SharedEnums.ePanelAuxDelegation.AuxBusA) && busIndex <= SystemResources.Frame.AuxBus.AuxBusesVVK.Count - 1)
                    ? SystemResources.Frame.AuxBus.AuxBusesVVK[busIndex]?.BusName?.LogAuxBusName?.Property?.ToString() : null;

                // Set the text entry settings and attach the event handlers.
                keyboard.InputLimit = 12;
                keyboard.HeaderMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/OutName").InnerText + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Limitto12Char").InnerText; 
                // Handlers are attached on every open. OnAuxNameEnter and OnKeyboardCancel each
                // detach both, so an open that ends through either one leaves no handler behind.
                // If one path stopped detaching, the next open would run OnAuxNameEnter more than
                // once.
                keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(OnAuxNameEnter);
                keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(OnKeyboardCancel);

                // Setup the keyboard to display
                keyboard.Owner = Application.Current.MainWindow;
                // ShowDialog blocks here until the keyboard window closes.
                keyboard.ShowDialog();
            }
        }

        /// <summary>
        /// This method is an button click handler that handles updating the ViewModel dependency properties
        /// to scale the ScrollViewer and local aux buttons. It is tied to the ViewModel's ApplyButtonCount property.
        /// </summary>
        private void OnButtonCount_Click(object sender, RoutedEventArgs e)
        {
            var btn = sender as MMS_Toggle_Button;
            if(btn != null)
            {
                // Tag.ToString() must be a name or number of E_PanelPrefButtonCount. This changes
                // only the page layout and writes nothing to the panel property.
                E_PanelPrefButtonCount btnCount = (E_PanelPrefButtonCount)Enum.Parse(typeof(E_PanelPrefButtonCount), btn.Tag.ToString());
                E_CrossbarTypes type = GetCrossbarType(btnCount);
                SetButtonCount(type);
            }
        }

        /// <summary>
        /// This is an event handler related to the SWR_KeyboardInput class. This method will handle updating the labels
        /// once the user has entered the new information.
        /// </summary>
        private void OnAuxNameEnter(object sender, object value)
        {
            // The keyboard is hidden before the handlers are detached and the name is written.
            keyboard.Visibility = Visibility.Collapsed;
            keyboard.Enter -= OnAuxNameEnter;
            keyboard.Cancel -= OnKeyboardCancel;
            if (SystemResources.Frame.LocalAuxBusDelegButtonMap[ViewModel.MasterButtonMap].AuxBusDelegations[ViewModel.SelectedAuxDelegBtnIndex].AuxBusID.Property != null)
            {
                int index = Convert.ToInt32(SystemResources.Frame.LocalAuxBusDelegButtonMap[ViewModel.MasterButtonMap].AuxBusDelegations[ViewModel.SelectedAuxDelegBtnIndex].AuxBusID.Property);
                // Only values from AuxBusA up to the last entry of AuxBusesVVK are logical bus
                // indexes with a renameable name. Lower delegation values and out-of-range values
                // leave every name unchanged.
                if (index >= Convert.ToInt32(SharedEnums.ePanelAuxDelegation.AuxBusA)   // Is this a device we should update
                    && index <= SystemResources.Frame.AuxBus.AuxBusesVVK.Count - 1)
                    SystemResources.Frame.AuxBus.AuxBusesVVK[index].BusName.LogAuxBusName.Property = value;    // If so, update it
            }
        }

        /// <summary>
        /// This is an event handler related to the SWR_KeyboardInput class. This method will be called when the
        /// user exits the keyboard with the Cancel button or by using the clean reinit button.
        /// </summary>
        private void OnKeyboardCancel(object sender)
        {
            // Cancel also detaches the Enter handler, so a cancelled entry can never rename a bus
            // on a later open.
            keyboard.Enter -= OnAuxNameEnter;
            keyboard.Cancel -= OnKeyboardCancel;
            keyboard.Visibility = Visibility.Collapsed;
        }
        /// <summary>
        /// This method will determine the local button count from the panel's aux bus type.
        /// </summary>
        private void SetDefaultButtonCount()
        {
            // Set the panel default button count based on model type.  Get the string from the module 
            E_CrossbarTypes type = (E_CrossbarTypes)(Enum.Parse(typeof(E_CrossbarTypes),
                 Panel.Instance.ModuleList.AuxBusType.ToString()));
            // AuxBusType's string form must be a name or number of E_CrossbarTypes, or Enum.Parse
            // throws.
            SetButtonCount(type);
        }

        /// <summary>
        /// set the button count associated with crossbar type
        /// </summary>
        private void SetButtonCount(E_CrossbarTypes crossbarType)
        {
            // Set up the master button map to get used later in OnUpdateAuxDelegVisibility
            ViewModel.MasterButtonMap = Convert.ToInt32(crossbarType);
            // Update the Local Aux Btns panel mapping visibilities based on how many local outs the system currently has
            OnUpdateAuxDelegVisibility(ViewModel.MasterButtonMap);

            // Just set the first button in the Local Aux Btns to be the focused local aux button
            if (ViewModel.SelectedAuxDelegBtnIndex != 0)
                ViewModel.SelectedAuxDelegBtnIndex = 0;
            else
                UpdateSelectedAuxBusIDInMessageQueue(SystemResources.Frame.LocalAuxBusDelegButtonMap[ViewModel.MasterButtonMap].AuxBusDelegations[ViewModel.SelectedAuxDelegBtnIndex].DID);
        }

        /// <summary>
        /// Helper function to get the type of crossbar based on the panel prefs button count values.
        /// This isn't exactly type safe, but I'm not sure how best to baseline the button count 
        /// designations w/ crossbar types
        /// </summary>
        private E_CrossbarTypes GetCrossbarType(E_PanelPrefButtonCount buttonCount)
        {
            // Button counts that match none of the cases fall back to the 20-button crossbar.
            // CrossbarDefault maps to Unknown, whose numeric value is then used as a list index in
            // SetButtonCount.
            E_CrossbarTypes type = E_CrossbarTypes.k20self; //default
            if (buttonCount == E_PanelPrefButtonCount.k15Button)
            {
                type = E_CrossbarTypes.k15self;
            }
            else if (buttonCount == E_PanelPrefButtonCount.k20Button)
            {
                type = E_CrossbarTypes.k20self;
            }
            else if (buttonCount == E_PanelPrefButtonCount.k25Button)
            {
                type = E_CrossbarTypes.k25self;
            }
            else if (buttonCount == E_PanelPrefButtonCount.CrossbarDefault ||
                buttonCount == E_PanelPrefButtonCount.CrossbarDefault)
            {
                type = E_CrossbarTypes.Unknown;
            }
            return type;
        }
    }
}
