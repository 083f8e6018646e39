/*
 * Drives a touch-screen page where a user picks an eMem preference category, such as ME
 * partitions, aux buses, PBus devices or cues, then picks a sublevel and assigns it an eMem level,
 * or renames a misc eMem level through an on-screen keyboard. Category and sublevel clicks write
 * straight into the shared EMEMPrefModel singleton, which holds the current list
 * (MasterEMEMPrefList), the selected holder (MasterEMEMPref) and the misc level. In the other
 * direction, PropertyChanged handlers on frame resources either rebuild the model's output mapping
 * or queue UI update messages on the UIUpdater queue instead of touching controls directly.
 * OnLoaded and Resubscribe attach these handlers and CleanUpResources detaches them, so the two
 * must stay paired to avoid duplicate handlers. MainDisplay returns the page to its
 * category-button view.
 */
using System;
using System.Windows;
using System.Xml;
using System.ComponentModel;

using LogNut;
using Devices;
using CplParameters = Devices.CplParameters;
using SharedEnums;
using UIShared.UIUpdate;
using SwitcherMenuShared.Threading;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// Interaction logic for UserSetups_SPEmemPrefs.xaml
    /// </summary>
    public partial class UserSetups_SPEmemPrefs : PageBase
    {
        /// <summary>
        /// Created once in OnLoaded and reused by both name text boxes; the Tag set before
        /// ShowDialog tells Name_Enter which name the typed text belongs to. Any click handler that
        /// runs before OnLoaded finds it null, and the exception is logged.
        /// </summary>
        private SWR_Keyboard_Input keyboard;

        /// <summary>
        /// Shared by every change handler below to build the per-category messages that are added
        /// to UIUpdater's queue.
        /// </summary>
        SPEmemPrefsUIUpdateMessageFactory uiUpdateMessageFactory = new SPEmemPrefsUIUpdateMessageFactory();  

        #region "PageBase Methods"
        /// <summary>
        /// Set to 100 while the category buttons are shown and to 0 while a detail panel is open.
        /// The value lives in the _tabsOpacity dependency property, so XAML can bind to it.
        /// </summary>
        public int tabsOpacity
        {
            get { return (int)GetValue(_tabsOpacity); }
            set { SetValue(_tabsOpacity, value); }
        }

        /// <summary>
        /// Registered on this page type with no metadata, so the default value is 0 until OnLoaded
        /// sets 100.
        /// </summary>
        public static DependencyProperty _tabsOpacity = DependencyProperty.Register("tabsOpacity", typeof(int), typeof(UserSetups_SPEmemPrefs));
        
        /// <summary>
        /// UserSetups_SPEmemPrefs - Constructor
        /// </summary>
        public UserSetups_SPEmemPrefs()
        {
            // The model singleton is assigned before the XAML tree is built. A failure in either
            // step is only logged, which leaves the page constructed but possibly without its
            // controls.
            try
            {
                PageModel = EMEMPrefModel.Instance;
                InitializeComponent();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        } //end UserSetups_SPEmemPrefs()

        /// <summary>
        /// One-time setup: the page goes to the category view, the shared keyboard is built and
        /// wired, and change handlers are attached to frame resources. A single try covers the
        /// whole sequence, so one failing subscription skips every step after it.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                tabsOpacity = 100;

                keyboard = new SWR_Keyboard_Input();
                // Enter and Cancel are both routed back to this page; Name_Enter reads the
                // keyboard's Tag to decide which model property to write.
                keyboard.Enter += new SWR_Keyboard_Input.EnterEventHandler(Name_Enter);
                keyboard.Cancel += new SWR_Keyboard_Input.CancelEventHandler(Name_Cancel);
                // The keyboard is owned by the application main window, so ShowDialog is modal
                // over that window.
                keyboard.Owner = App.Current.MainWindow;

                SubscribeToAuxName();
                SubscribeToAuxProperty();
                SubscribeToImageStoreProperty();
                SubscribeToSystemModel();
                SubscribeToExternalDevicesProperty();
                SubscribeToPBusProperty();
                SubscribeToGPIOutputProperty();
                SubscribeToEMemLevels();
                // Detaching itself means later Loaded events do not rebuild the keyboard or attach
                // the handlers a second time; re-entry goes through Resubscribe instead.
                this.Loaded -= OnLoaded;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Re-attaches the same handlers as OnLoaded, plus those on the logical aux bus names, then
        /// resets the view with MainDisplay. It should follow CleanUpResources: calling it while
        /// the handlers are still attached adds a second copy of each, and every change would then
        /// run its handler twice.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeToAuxName();
                SubscribeToAuxProperty();
                SubscribeToImageStoreProperty();
                SubscribeToSystemModel();
                SubscribeToExternalDevicesProperty();
                SubscribeToPBusProperty();
                SubscribeToGPIOutputProperty();
                SubscribeToEMemLevels();
                SubscribeToLogicalAuxBusListProperties();
                MainDisplay();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        //unhook events
        public override void CleanUpResources()
        {                      
            // Handlers are detached first and the per-category state is reset afterward;
            // base.CleanUpResources runs last. An exception anywhere in the sequence is logged and
            // skips every call after it, base cleanup included.
            try
            {
                UnsubscribeToAuxName();
                UnsubscribeToAuxProperty();
                UnsubscribeToImageStoreProperty();
                UnsubscribeToSystemModel();
                UnsubscribeToExternalDevicesProperty();
                UnsubscribeToPBusProperty();
                UnsubscribeToGPIOutputProperty();
                UnSubscribeToLogicalAuxBusListProperties();
                ResetEmemPrefsStillStoreOutputState();
                ResetEmemPrefsSetDefState();
                ResetEmemPrefsRouterSuiteState();
                ResetEmemPrefsPBusState();
                ResetEmemPrefsMEState();
                ResetEmemPrefsMacroManagerState();
                ResetEmemPrefsMachineState();
                ResetEmemPrefsGPIOutputState();
                ResetEmemPrefsDVEState();
                ResetEmemPrefsBkgGenState();
                ResetEmemPrefsAuxState();
                ResetEmemPrefsCueState();
                ResetEmemPrefsEDPMExtState();
                ResetEmemPrefsBusLinkState();
                ResetEmemPrefsCameraSourceState();
                ResetEMemLevelsState();
                ResetPBus2DeviceConfigState();
                ResetExternalDeviceState();
                ResetAuxBusVVKStates();
                ResetGPIOutSysConfigState();
                ResetAuxBusMappingPerSuiteState();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region "Resource Updates"

        /// <summary>
        /// Looks up Devices.EMemLevel.Mnemonic for each eMem level
        /// </summary>
        public void SubscribeToEMemLevels()
        {
            try
            {
                foreach (EMemLevel ememLevel in SystemResources.Frame.EMemLevels)
                {                    
                    CplParameters.DeviceProperty deviceProperty = ememLevel.Mnemonic as CplParameters.DeviceProperty;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Subscribe to  aux bus name
        /// </summary>
        public void SubscribeToAuxName()
        {
            try
            {
                // Each output mapping exposes OriginSuite and AuxBus parameters, and a change to
                // either one runs OnAuxChanged. The "as" cast yields null for any other parameter
                // type, and the following dereference throws; the catch then logs it and leaves
                // the remaining mappings unsubscribed.
                foreach (OutputMapping outputMap in SystemResources.Frame.OutputMapping)
                {
                    CplParameters.DeviceProperty deviceProperty = outputMap.OriginSuite as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(OnAuxChanged);

                    deviceProperty = outputMap.AuxBus as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(OnAuxChanged);
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Unsubscribe to  aux bus name
        /// </summary>
        public void UnsubscribeToAuxName()
        {
            try
            {
                // Removal works with a fresh delegate because C# delegates compare equal when they
                // share target and method, so this detaches exactly what SubscribeToAuxName
                // attached.
                foreach (OutputMapping outputMap in SystemResources.Frame.OutputMapping)
                {
                    CplParameters.DeviceProperty deviceProperty = outputMap.OriginSuite as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(OnAuxChanged);

                    deviceProperty = outputMap.AuxBus as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(OnAuxChanged);
                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// AuxMappingPerSuite is a list of arrays, one array per entry of the list. Each AuxVVKName
        /// parameter gets OnAuxChanged. There is no local try, so a failure propagates to
        /// Resubscribe's catch. Only Resubscribe calls this method, not OnLoaded.
        /// </summary>
        private void SubscribeToLogicalAuxBusListProperties()
        {
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite.Count; i++)           
            {
                for (int j = 0; j < SystemResources.Frame.AuxMappingPerSuite[i].Length; j++)
                {
                    CplParameters.DeviceProperty deviceProperty = SystemResources.Frame.AuxMappingPerSuite[i][j].AuxVVKName as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged += new PropertyChangedEventHandler(OnAuxChanged);
                }
            }
        }

        /// <summary>
        /// Mirror of SubscribeToLogicalAuxBusListProperties. It is called from CleanUpResources and
        /// walks the same list of arrays in the same order.
        /// </summary>
        private void UnSubscribeToLogicalAuxBusListProperties()
        {
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite.Count; i++)
            {
                for (int j = 0; j < SystemResources.Frame.AuxMappingPerSuite[i].Length; j++)
                {
                    CplParameters.DeviceProperty deviceProperty = SystemResources.Frame.AuxMappingPerSuite[i][j].AuxVVKName as CplParameters.DeviceProperty;
                    deviceProperty.PropertyChanged -= new PropertyChangedEventHandler(OnAuxChanged);
                }
            }
        }

        /// <summary>
        /// Shared by the origin-suite, aux-bus and logical aux-name subscriptions. The flag is
        /// inverted on every call, even when the method then returns early. The rebuild runs only
        /// once every output mapping has both properties set.
        /// </summary>
        private void OnAuxChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Inverting rather than setting a value means any change produces a new flag value
                // that observers of the model can react to. For example, two changes in a row
                // return the flag to its starting value.
                EMEMPrefModel.Instance.IsAuxNameChanged = !EMEMPrefModel.Instance.IsAuxNameChanged;

                // A single mapping with a null OriginSuite or AuxBus value is enough to skip the
                // rebuild for all mappings.
                foreach (OutputMapping outputMap in SystemResources.Frame.OutputMapping)
                {
                    // The aux bus property is not yet valid on reboot, so we should not
                    // be updating these out puts yet.
                    if ((outputMap.OriginSuite.Property == null) ||
                        (outputMap.AuxBus.Property == null))
                    {
                        return;
                    }
                }

                // The page's dispatcher is handed to the model, so the update of the output
                // mapping can be routed to the UI thread.
                EMEMPrefModel.Instance.UpdateOutputMapping(UserControl.Dispatcher);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region "Event Handlers"

        /// <summary>
        /// OnNameEnter - event handler for keyboard input control
        /// </summary>
        private void Name_Enter(object sender, object value)
        {
            // Called when the on-screen keyboard confirms. The Tag string set by
            // OnMiscLevelName_Click or OnModuleName_Click picks the target property on the
            // currently selected misc eMem level.
            try
            {
                // This local shadows the keyboard field. Inside the try it is the sender; the
                // catch block below refers to the field.
                SWR_Keyboard_Input keyboard = sender as SWR_Keyboard_Input;

                // Any other Tag value writes nothing, but the keyboard is still collapsed.
                switch (keyboard.Tag.ToString())
                {

                    case "MiscLevelName":
                        // A cast to string is used, so a value that is not a string throws, and
                        // the keyboard is then collapsed in the catch.
                        EMEMPrefModel.Instance.MasterEMEMLevel.MemLevelName.Property = (string)value;
                        break;
                    case "ModuleName":
                        EMEMPrefModel.Instance.MasterEMEMLevel.Mnemonic.Property = (string)value;
                        break;
                }
                keyboard.Visibility = Visibility.Collapsed;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                keyboard.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// OnNameCancel - event handler for keyboard input control
        /// </summary>
        private void Name_Cancel(object sender)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                keyboard.Visibility = Visibility.Collapsed;
            }
        }


        /// <summary>
        /// OnBtnClicked - Click event handler for EMEM Prefs tabs
        /// </summary>
        protected void OnBtnClicked(object sender, RoutedEventArgs e)
        {
            // Shared click handler for every category button, dispatched on the button's Name.
            // Each case puts a localized sublevel title into SublevelName_txt, shows that
            // category's parameter panel, and points the model at the category's eMem holder list
            // and an initial entry. After the switch the category view is hidden and the attribute
            // panel shown. A name not listed still falls through to that view change.
            try
            {
                MMS_Master.CustomControls.MMS_Button btn = sender as MMS_Master.CustomControls.MMS_Button;
                // Each NameBase is an XPath query into the localization XML. When no node matches,
                // the title keeps whatever text it showed before.
                string NameBase = "";
                XmlNode xmlnode;

                switch (btn.Name)
                {
                    case "MEPartitions_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/MEPartitionSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        MEPartitions_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.ME;
                        // Index 0 assumes the list has at least one entry. An empty list throws,
                        // and the catch logs it, which also skips the panel switch after the
                        // switch statement.
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.ME[0];
                        break;
                    case "AuxBuses_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/AuxBusSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        AuxBuses_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.AuxVVK;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.AuxVVK[0];
                        break;
                    case "BkgndColors_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/BackgroundGeneratorSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        BkgndGen_params.Visibility = Visibility.Visible;
                        //***SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.BkgGen;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.BkgGen[0];
                        break;
                    case "Macros_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/MacroSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        Macro_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.MacroManager;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.MacroManager[0];
                        break;
                    case "ExternalDevices_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/DevClipStoreSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }                        
                        ExternalDevices_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.Machine;
                        uint clipStoreIpAddress = System.Convert.ToUInt32(SystemResources.Frame.SystemConfig_Global.ClipStoreIPAddress.Property);
                        string clipStoreIpAddressString = new System.Net.IPAddress(clipStoreIpAddress).ToString();
                        if (clipStoreIpAddressString == null || clipStoreIpAddressString == "0.0.0.0")
                        {
                            // set MasterEMEMPref to to first item in MasterEMEMPrefList
                            EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.Machine[0];
                        }
                        else
                        {
                            // set MasterEMEMPref to to last item in MasterEMEMPrefList
                            EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.Machine[28];
                        }
                        break;
                    case "PbusDevices_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/PBusDeviceSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        PbusDevices_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.PBus;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.PBus[0];
                        break;
                    case "GPIOutputs_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/GPIOutputSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        GPIOutputs_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.GPIOutput;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.GPIOutput[0];
                        break;
                    case "ImageStore_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/ImageStoreSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        ImageStore_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.StillStoreOutput;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.StillStoreOutput[0];
                        break;
                    case "RouterRmems_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/RouterRmemSublevel";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        RouterRmem_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.RouterSuite;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.RouterSuite[0];
                        break;
                    case "Cues_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/CueSublevel";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        Cues_params.Visibility = Visibility.Visible;

                        
                        // The suite ID is an enum read from the surface's global parameters. Its
                        // integer value indexes the Cue list directly: with suite 2 and four cue
                        // holders, Cue[2] is selected.
                        SuiteIDType suiteId = (SuiteIDType)SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property;
                        int ememPrefCount = SystemResources.Frame.EmemPrefs.Cue.Count;
                        // Only IDs 0 to 3 that also fall inside the list are used. For example,
                        // suite 3 with only three cue holders fails the check.
                        if ((int)suiteId >= 0 && (int)suiteId <= 3 && (int)suiteId < ememPrefCount)                        
                        {
                            EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.Cue;
                            EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.Cue[(int)suiteId];                           
                        }
                        else
                        {
                            // On an invalid ID the model keeps its previous list and selection,
                            // yet the cue panel is still made visible by the code after the
                            // switch.
                            LogManager.LogDebug("OnBtnClicked invalid current suite ID. Continuing...");
                        }
                        break;
                    case "eDPMExtLevelProxy_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/EDPMExtSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        eDPMExtLevelProxy_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.EDPMExtLevelProxy;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.EDPMExtLevelProxy[0];
                        break;
                    case "BusLink_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/BusLinkSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        busLink_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.BusLink;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.BusLink[0];
                        break;
                    case "CameraSource_btn":
                        NameBase = "//MMS_Master/UserSetups/SuitePrefs/CameraSourceSublevels";
                        xmlnode = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(NameBase);
                        if (xmlnode != null)
                        {
                            SublevelName_txt.Text = xmlnode.InnerText;
                        }
                        cameraSource_params.Visibility = Visibility.Visible;
                        //SECTION TO RUN THROUGH FOR MasterEMEMPref
                        EMEMPrefModel.Instance.MasterEMEMPrefList = SystemResources.Frame.EmemPrefs.CameraSource;
                        EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.CameraSource[0];
                        break;
                    // Misc has its own attribute panel, so it returns before the shared code below
                    // would show MainPanelAttr.
                    case "Misc_btn":
                        EmemPanel.Visibility = Visibility.Hidden;
                        MiscPanelAttr.Visibility = Visibility.Visible;
                        tabsOpacity = 0;
                        return;
                }
                // This is reached by every case except Misc, and also when no case matches.
                EmemPanel.Visibility = Visibility.Hidden;
                MainPanelAttr.Visibility = Visibility.Visible;
                tabsOpacity = 0;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// OnDoneBtnClicked - Click event handler for DoneBtn
        /// </summary>
        protected void OnDoneBtnClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                // The only step is the reset to the category view; the model's current list and
                // selection are left as they are.
                MainDisplay();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }//end OnDoneBtnClicked()

        
        /// <summary>
        /// MainDisplay Displays UI back to initial state
        /// </summary>
        private void MainDisplay()
        {
            // Each category's parameter panel is hidden here, whichever one was open, so the next
            // category click starts with only its own panel visible.
            try
            {
                EmemPanel.Visibility = Visibility.Visible;
                MainPanelAttr.Visibility = Visibility.Hidden;
                MiscPanelAttr.Visibility = Visibility.Hidden;

                MEPartitions_params.Visibility = Visibility.Hidden;
                AuxBuses_params.Visibility = Visibility.Hidden;
                BkgndGen_params.Visibility = Visibility.Hidden;
                Macro_params.Visibility = Visibility.Hidden;
                ExternalDevices_params.Visibility = Visibility.Hidden;
                PbusDevices_params.Visibility = Visibility.Hidden;
                GPIOutputs_params.Visibility = Visibility.Hidden;
                ImageStore_params.Visibility = Visibility.Hidden;
                RouterRmem_params.Visibility = Visibility.Hidden;
                Cues_params.Visibility = Visibility.Hidden;
                cameraSource_params.Visibility = Visibility.Hidden;
                eDPMExtLevelProxy_params.Visibility = Visibility.Hidden;
                busLink_params.Visibility = Visibility.Hidden;
                // Restores the value that OnBtnClicked set to 0 when it opened a panel.
                tabsOpacity = 100;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end MainDisplay()


        /// <summary>
        /// OnLearnButtonClicked - Click event handler for Learn Keyframe Button
        /// </summary>
        private void OnLearnButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Acts on the frame's master eMem level object directly rather than through
                // EMEMPrefModel.
                SystemResources.Frame.MasterEMEMLevel.LearnDefaultKeyframe();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnLearnButton_Click()

        
        /// <summary>
        /// OnFactoryDefaultButtonClicked - Click event handler for Factory Default Button
        /// </summary>
        private void OnFactoryDefaultClick(object sender, RoutedEventArgs e)
        {
          try{
                SystemResources.Frame.MasterEMEMLevel.SetDefaultKeyframeToFactoryDefaults();
           }
           catch (Exception ex)
           {
               LogManager.LogException(ex);
           }

        }//end OnFactoryDefaultClick()
       

        /// <summary>
        /// OnMasterEMEMPrefSelect called when user selects a list item in sublevels
        /// </summary>
        private void OnMasterEMEMPrefSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                Parameter_Group.MMS_Parameter_Group btn = sender as Parameter_Group.MMS_Parameter_Group;
                // The list item's Tag must hold an EMemHolder. The cast throws for any other Tag,
                // and the exception is logged.
                EMEMPrefModel.Instance.MasterEMEMPref = (EMemHolder)btn.Tag;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnMasterEMEMPrefSelect()


        /// <summary>
        /// OnEMEMLevelButtonClicked - Click event handler for EMEMLevel Buttons
        /// </summary>
        private void OnEMEMLevelButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box chk = sender as MMS_Master.CustomControls.MMS_Check_Box;
                // Convert.ToInt16 accepts a numeric Tag or a numeric string; for example, the
                // string "3" becomes 3. The level is written to whichever holder is currently
                // selected in the model.
                EMEMPrefModel.Instance.MasterEMEMPref.EMemLevel.Property = Convert.ToInt16(chk.Tag);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnEMEMLevelButton_Click()


        /// <summary>
        /// OnImageStoreSelect called when user selects a list item in sublevels
        /// </summary>
        private void OnImageStoreSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                // The Tag carries an EmemSublevelModel whose Index picks the holder in
                // StillStoreOutput. If the Tag is not that type, the "as" cast gives null and the
                // dereference is logged as an exception. The three select handlers below follow
                // the same pattern for Machine, PBus and GPIOutput.
                FrameworkElement btn = sender as FrameworkElement;
                MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel index = btn.Tag as MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel;
                EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.StillStoreOutput[index.Index];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnImageStoreSelect()

        /// <summary>
        /// OnExternalDevicesSelect called when user selects a list item in sublevels
        /// </summary>
        private void OnExternalDevicesSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement btn = sender as FrameworkElement;
                MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel index = btn.Tag as MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel;
                EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.Machine[index.Index];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        } //end OnExternalDevicesSelect()

        /// <summary>
        /// OnPBusSelect called when user selects a list item in sublevels
        /// </summary>
        private void OnPBusSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement btn = sender as FrameworkElement;
                MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel index = btn.Tag as MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel;
                EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.PBus[index.Index];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnPBusSelect()


        /// <summary>
        /// OnGPIOutputSelect called when user selects a list item in sublevels
        /// </summary>
        private void OnGPIOutputSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                FrameworkElement btn = sender as FrameworkElement;
                MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel index = btn.Tag as MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel;
                EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.GPIOutput[index.Index];
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnGPIOutputSelect()

        /// <summary>
        /// OnMiscButton_Click - Click event handler for Misc Buttons
        /// </summary>
        private void OnMiscButton_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box chk = sender as MMS_Master.CustomControls.MMS_Check_Box;
                // The Tag must already be an eEMemLevels value for this unboxing cast to succeed.
                EMEMPrefModel.Instance.CurrentMiscLevel = (eEMemLevels)chk.Tag;
                // The enum's integer value indexes the frame's eMem level list: a level whose
                // value is 2 selects EMemLevels[2].
                EMEMPrefModel.Instance.MasterEMEMLevel = SystemResources.Frame.EMemLevels[Convert.ToInt32(EMEMPrefModel.Instance.CurrentMiscLevel)];

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnMiscButton_Click()


        /// <summary>
        /// OnMiscLevelName_Click - Click event handler for Level Name Text Box
        /// </summary>
        private void OnMiscLevelName_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The input is cleared and the Tag set before ShowDialog, so Name_Enter writes the
                // text into the level name. Level names are limited to 15 characters.
                keyboard.Input = "";
                keyboard.Tag = "MiscLevelName";
                keyboard.InputLimit = 15;
                keyboard.HeaderMsg = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/KeypadHeader_EnterName").InnerText;
                keyboard.ShowDialog();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }//end OnMiscLevelName_Click()


        /// <summary>
        /// OnModuleName_Click - Click event handler for Level Name Text Box
        /// </summary>
        private void OnModuleName_Click(object sender, RoutedEventArgs e)
        {
            try{
                // Same flow as the level name, but the Tag routes the text to the mnemonic, with a
                // limit of 4 characters.
                keyboard.Input= "";
                keyboard.Tag = "ModuleName";
                keyboard.InputLimit = 4;
                // SelectSingleNode returning null would throw on InnerText here. The exception is
                // logged and the keyboard is not shown.
                keyboard.HeaderMsg = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/KeypadHeader_EnterName").InnerText;
                keyboard.ShowDialog();
           }
           catch (Exception ex)
           {
               LogManager.LogException(ex);
           }
        }//end OnModuleName_Click()


        /// <summary>
        /// OnAuxScrollItemSelect - Click event handler for Scroll Window Items
        /// </summary>
        private void OnAuxScrollItemSelect(object sender, RoutedEventArgs e)
        {
            try
            {
                Parameter_Group.MMS_Parameter_Group chk = sender as Parameter_Group.MMS_Parameter_Group;
                MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel num = chk.Tag as MMS_Master.Pages.UserPrefs.SuitePrefs.EmemSublevelModel;
                // The Tag's Index selects the holder from the AuxVVK list. The item is then
                // scrolled into view inside its scroll window.
                EMEMPrefModel.Instance.MasterEMEMPref = SystemResources.Frame.EmemPrefs.AuxVVK[num.Index];
                chk.BringIntoView();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region "Resource Updates"

        /// <summary>
        /// Subscribe to Aux ParamLevel and AuxBusName LogAuxBusName
        /// </summary>
        private void SubscribeToAuxProperty()
        {
            // A change to any aux bus's logical name, or to the eMem level of any aux eMem holder,
            // queues an aux bus UI update. These methods have no try of their own, so a failing
            // cast propagates to the caller's catch.
            foreach (AuxBus.AuxVVK aux in SystemResources.Frame.AuxBus.AuxBusesVVK)
            {
                ((INotifyPropertyChanged)aux.BusName.LogAuxBusName).PropertyChanged +=
                    new PropertyChangedEventHandler(OnAuxPropertyChanged);
            }

            foreach (EMemHolder auxEmemHolder in SystemResources.Frame.EmemPrefs.AuxVVK)
            {
                ((INotifyPropertyChanged)(auxEmemHolder.EMemLevel)).PropertyChanged +=
                    new PropertyChangedEventHandler(OnAuxPropertyChanged);
            }
        }


        private void UnsubscribeToAuxProperty()
        {
            foreach (AuxBus.AuxVVK aux in SystemResources.Frame.AuxBus.AuxBusesVVK)
            {
                ((INotifyPropertyChanged)aux.BusName.LogAuxBusName).PropertyChanged -=
                    new PropertyChangedEventHandler(OnAuxPropertyChanged);
            }

            foreach (EMemHolder auxEmemHolder in SystemResources.Frame.EmemPrefs.AuxVVK)
            {
                ((INotifyPropertyChanged)(auxEmemHolder.EMemLevel)).PropertyChanged -=
                    new PropertyChangedEventHandler(OnAuxPropertyChanged);
            }
        }


        private void OnAuxPropertyChanged(object sender, PropertyChangedEventArgs e)
        {            
            // The handler builds a message and adds it to the queue instead of updating controls
            // itself, so it can run whichever thread raises the change.
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateAuxBusUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }


        /// <summary>
        /// Subscribe to ImageStore parameters
        /// </summary>
        private void SubscribeToImageStoreProperty()
        {
            // Each still-store output holder's eMem level is watched, so any level change queues a
            // refresh of the image store view.
            foreach (EMemHolder imageStoreEmemHolder in SystemResources.Frame.EmemPrefs.StillStoreOutput)
            {
                ((INotifyPropertyChanged)(imageStoreEmemHolder.EMemLevel)).PropertyChanged +=
                    new PropertyChangedEventHandler(OnImageStoreEmemPropertyChanged);
            }
        }

        /// <summary>
        /// UnSubscribe to ImageStore parameters
        /// </summary>
        private void UnsubscribeToImageStoreProperty()
        {
            foreach (EMemHolder imageStoreEmemHolder in SystemResources.Frame.EmemPrefs.StillStoreOutput)
            {
                ((INotifyPropertyChanged)(imageStoreEmemHolder.EMemLevel)).PropertyChanged -=
                    new PropertyChangedEventHandler(OnImageStoreEmemPropertyChanged);
            }
        }

        /// <summary>
        /// OnImageStoreEmemPropertyChanged
        /// </summary>
        private void OnImageStoreEmemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateImageStoreUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        private void SubscribeToExternalDevicesProperty()
        {
            // Watches the eMem level of each Machine holder, the list behind the external devices
            // category.
            foreach (EMemHolder externalDeviceEmemHolder in SystemResources.Frame.EmemPrefs.Machine)
            {
                ((INotifyPropertyChanged)(externalDeviceEmemHolder.EMemLevel)).PropertyChanged +=
                    new PropertyChangedEventHandler(OnExternalDevicesEmemPropertyChanged);
            }
        }

        private void UnsubscribeToExternalDevicesProperty()
        {
            foreach (EMemHolder externalDeviceEmemHolder in SystemResources.Frame.EmemPrefs.Machine)
            {
                ((INotifyPropertyChanged)(externalDeviceEmemHolder.EMemLevel)).PropertyChanged -=
                    new PropertyChangedEventHandler(OnExternalDevicesEmemPropertyChanged);
            }
        }

        private void OnExternalDevicesEmemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateExternalDevicesUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        /// <summary>
        /// Subscribe to PBus parameters
        /// </summary>
        private void SubscribeToPBusProperty()
        {
            // Three sources feed the same handler: the PBus eMem levels, the PBus II device names
            // and the PBus 2 device config IDs.
            foreach (EMemHolder PBusEmemHolder in SystemResources.Frame.EmemPrefs.PBus)
            {
                ((INotifyPropertyChanged)(PBusEmemHolder.EMemLevel)).PropertyChanged +=
                    new PropertyChangedEventHandler(OnPBusEmemPropertyChanged);
            }
            
            foreach (PBusII pBus2DeviceConfig in SystemResources.Frame.PBus2DeviceConfigs)
            {
                ((INotifyPropertyChanged)pBus2DeviceConfig.DeviceName).PropertyChanged +=
                    new PropertyChangedEventHandler(OnPBusEmemPropertyChanged);
            }

            foreach (PBus2Device pBus2Device in SystemResources.Frame.PBus2Devices)
            {
                ((INotifyPropertyChanged)(pBus2Device.PBus2ConfigInfoDID)).PropertyChanged +=
                    new PropertyChangedEventHandler(OnPBusEmemPropertyChanged);
            }
            
            // One message is queued right away, so the PBus view is refreshed with current values
            // when the subscription is made, without waiting for a change.
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreatePBusUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        /// <summary>
        /// UnSubscribe to PBus parameters
        /// </summary>
        private void UnsubscribeToPBusProperty()
        {
            // Detaches the three sources in the same order in which SubscribeToPBusProperty
            // attached them. Unlike the subscribe side, no message is queued.
            foreach (EMemHolder PBusEmemHolder in SystemResources.Frame.EmemPrefs.PBus)
            {
                ((INotifyPropertyChanged)(PBusEmemHolder.EMemLevel)).PropertyChanged -=
                    new PropertyChangedEventHandler(OnPBusEmemPropertyChanged);
            }

            foreach (PBusII pBus2DeviceConfig in SystemResources.Frame.PBus2DeviceConfigs)
            {
                ((INotifyPropertyChanged)pBus2DeviceConfig.DeviceName).PropertyChanged -=
                    new PropertyChangedEventHandler(OnPBusEmemPropertyChanged);
            }

            foreach (PBus2Device pBus2Device in SystemResources.Frame.PBus2Devices)
            {
                ((INotifyPropertyChanged)(pBus2Device.PBus2ConfigInfoDID)).PropertyChanged -=
                    new PropertyChangedEventHandler(OnPBusEmemPropertyChanged);
            }
        }

        /// <summary>
        /// OnPBusEmemPropertyChanged
        /// </summary>
        private void OnPBusEmemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreatePBusUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        /// <summary>
        /// Subscribe to GPIOutput parameters
        /// </summary>
        private void SubscribeToGPIOutputProperty()
        {
            // Watches both the GPI output eMem levels and each output trigger name, because both
            // appear in the GPI output view.
            foreach (EMemHolder GPIOutputEmemHolder in SystemResources.Frame.EmemPrefs.GPIOutput)
            {
                ((System.ComponentModel.INotifyPropertyChanged)(GPIOutputEmemHolder.EMemLevel)).PropertyChanged +=
                    new PropertyChangedEventHandler(OnGPIOutputEmemPropertyChanged);
            }

            foreach (GPIOutSysConfig gpiOutSysConfig in SystemResources.Frame.GPIOutSysConfigs)
            {
                ((System.ComponentModel.INotifyPropertyChanged)(gpiOutSysConfig.TriggerName)).PropertyChanged +=
                    new PropertyChangedEventHandler(OnGPIOutputEmemPropertyChanged);
            }

            // As with PBus, one message is queued when the subscription is made, so the view is
            // refreshed with current values straight away.
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateGPIOutputUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        /// <summary>
        /// UnSubscribe to GPIOutput parameters
        /// </summary>
        private void UnsubscribeToGPIOutputProperty()
        {
            foreach (EMemHolder GPIOutputEmemHolder in SystemResources.Frame.EmemPrefs.GPIOutput)
            {
                ((System.ComponentModel.INotifyPropertyChanged)(GPIOutputEmemHolder.EMemLevel)).PropertyChanged -=
                    new PropertyChangedEventHandler(OnGPIOutputEmemPropertyChanged);
            }

            foreach (GPIOutSysConfig gpiOutSysConfig in SystemResources.Frame.GPIOutSysConfigs)
            {
                ((System.ComponentModel.INotifyPropertyChanged)(gpiOutSysConfig.TriggerName)).PropertyChanged -=
                    new PropertyChangedEventHandler(OnGPIOutputEmemPropertyChanged);
            }
        }

        /// <summary>
        /// OnGPIOutputEmemPropertyChanged
        /// </summary>
        private void OnGPIOutputEmemPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UIUpdateMessage uiUpdateMessage = uiUpdateMessageFactory.CreateGPIOutputUIMessage(this);
            UIUpdater.Instance.MessageQueue.Add(uiUpdateMessage);
        }

        #endregion
    }//end public partial class UserSetups_SPEmemPrefs
}//End namespace MMS_Master.Pages.UserPrefs.SuitePrefs
