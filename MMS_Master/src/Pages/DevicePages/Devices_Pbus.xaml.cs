/*
 * A WPF page for configuring PBus devices, with its state held in the shared PBusModel singleton.
 * The constructor hooks PropertyChanged on device properties from SystemResources.Frame so the
 * model's items, master item and trigger display stay current, and it sets up one reusable modal
 * keypad for typing knob values. CleanUpResources detaches those handlers and resets the state,
 * and Resubscribe attaches them again, so the two must alternate to avoid duplicate handlers.
 * Trigger points are toggled by command, in single- or multi-select mode. TrigCheckedChange then
 * checks the "off" group whenever no trigger point is selected.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.DevicePages {
    
    /// <summary>
    /// Interaction logic for PBus DeviceControl page
    /// </summary>
    public partial class Devices_Pbus : PageBase {
        /// <summary>
        /// One keypad dialog is created in the constructor and reused for every knob; its Tag
        /// carries the property that Enter and Trim write to.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Holds the profile Enable properties that this page subscribed to, so CleanUpResources
        /// can detach the same instances and then empty the list.
        /// </summary>
        private List<Devices.CplParameters.DeviceProperty> _dpPBusEnable;
        /// <summary>
        /// Holds the config DeviceName properties; they share the Enable handler, so a name change
        /// also refreshes the master item.
        /// </summary>
        private List<Devices.CplParameters.DeviceProperty> _dpPBusDeviceName;
        /// <summary>
        /// Holds the device PBus2ConfigInfoDID properties; any change to one rebuilds the model's
        /// PBus items.
        /// </summary>
        private List<Devices.CplParameters.DeviceProperty> _dpPBus2ConfigInfoDID;
        /// <summary>
        /// Set when a knob opens the keypad; the trim and stop-update handlers attach and detach
        /// keypad text updates on this knob, so they depend on it being set first.
        /// </summary>
        private MMS_Master.CustomControls.MMS_Knob_Control _currentKeypadKnob;   
        
        
        #region Command declarations for the MMS Master system
        
        ///PBusTriggerSelect RoutedCommand
        public static RoutedCommand PBusTriggerSelect = new RoutedCommand("PBusTriggerSelect", typeof(Devices_Pbus));
        
        ///PBusSelect RoutedCommand
        public static RoutedCommand PBusSelect = new RoutedCommand("PBusSelect", typeof(Devices_Pbus));

        #endregion
        
        #region Construction
        /// <summary>
        /// Default Constructor
        /// </summary>
        public Devices_Pbus() {
            // Everything runs inside one try, so the first exception (for example an 'as' cast
            // yielding null) is logged and stops the rest of the setup.
            try {
                InitializeComponent();
                InitializeInput();
            
                PageModel = PBusModel.Instance;
           
                #region Initialize Keypad object
                // The keypad raises Enter, Cancel, Trim and StopUpdateTextInput; the last one
                // detaches the knob-to-keypad updates that Trim attaches again.
                _keypad = new SWR_Num_Input();
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(Keypad_Enter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(Keypad_Cancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                // to sync timming between data variable and keypad visualization
                _keypad.StopUpdateTextInput += new SWR_Num_Input.StopUpdateTextInputEventHandler(OnStopUpdateTextInput);
                // Setting Owner to the main window keeps the dialog opened by ShowDialog in
                // OnExecuteKnobValueEnter attached to that window.
                _keypad.Owner = Application.Current.MainWindow;
                #endregion
                
                _dpPBusEnable = new List<Devices.CplParameters.DeviceProperty>();
                _dpPBusDeviceName = new List<Devices.CplParameters.DeviceProperty>();
                // The constructor passes OnPBusEnabledChanged as a PropertyChangedEventHandler,
                // which selects the PropertyChangedEventArgs overload, the one that calls
                // UpdateMasterPBusItem.
                foreach(Devices.PBus2Device pbus2DeviceProfile in SystemResources.Frame.PBus2DeviceProfiles) {
                    Devices.CplParameters.DeviceProperty thisProperty = pbus2DeviceProfile.Enable as Devices.CplParameters.DeviceProperty;
                    thisProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPBusEnabledChanged);
                    _dpPBusEnable.Add(thisProperty);
                }
                foreach(Devices.PBusII pbus2Device in SystemResources.Frame.PBus2DeviceConfigs) {
                    Devices.CplParameters.DeviceProperty thisProperty = pbus2Device.DeviceName as Devices.CplParameters.DeviceProperty;
                    thisProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPBusEnabledChanged);
                    _dpPBusDeviceName.Add(thisProperty);
                }
                _dpPBus2ConfigInfoDID = new List<Devices.CplParameters.DeviceProperty>();
                // A change to any device's config DID triggers a full UpdatePBusItems.
                foreach(Devices.PBus2Device pBus2Device in SystemResources.Frame.PBus2Devices) {
                    Devices.CplParameters.DeviceProperty thisProperty = pBus2Device.PBus2ConfigInfoDID as Devices.CplParameters.DeviceProperty;
                    thisProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPBusConfigInfoDIDChanged);
                    _dpPBus2ConfigInfoDID.Add(thisProperty);
                }
                // Each trigger point of each trigger refreshes the off-group state when it
                // changes; these handlers are not kept in a list.
                foreach(Devices.PBus2Trigger pBus2Trigger in SystemResources.Frame.PBus2Triggers) {
                    foreach(Devices.PBus2Trigger.PBus2TriggerPoint point in pBus2Trigger.TriggerPoints) {
                        Devices.CplParameters.DeviceProperty thisProperty = point.TriggerPoint as Devices.CplParameters.DeviceProperty;
                        thisProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPBusTrigIsCheckedChanged);
                    }
                }

                // PBusItems must hold at least one entry here; item 0 becomes the master item
                // until ExecutePBusSelect picks another.
                PBusModel.Instance.MasterPBusItem = PBusModel.Instance.PBusItems[0];
                PBusModel.Instance.UpdatePBusItems();
                // Seeds the enabled flag from the rebuilt items;
                // OnPBusEnabledChanged(DependencyPropertyChangedEventArgs) recomputes it later.
                PBusModel.Instance.IsPBusEnabled = IsAllPBusEnabled();
                // The register knob is placed in knob slot 2; OnCanvasVisibleChanged separately
                // manages slot 0.
                PBusModel.Instance.KnobControls[2] = this.PBus_Register_Knob;
                SubscribeToPBusIsEnabledProperty();
                
               

            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }    
        #endregion

        #region Base Method Overrides

        #region Cleanup and Resubscribe Methods
        public override void CleanUpResources() {
            try {
                // Removing the handlers from the listed instances mirrors the adds in the
                // constructor and Resubscribe; clearing the lists afterwards keeps Resubscribe
                // from listing the same property twice.
                foreach(Devices.CplParameters.DeviceProperty _dpBind in _dpPBusEnable) _dpBind.PropertyChanged -= OnPBusEnabledChanged;
                foreach(Devices.CplParameters.DeviceProperty _dpBind in _dpPBusDeviceName) _dpBind.PropertyChanged -= OnPBusEnabledChanged;
                foreach(Devices.CplParameters.DeviceProperty _dpBind in _dpPBus2ConfigInfoDID) _dpBind.PropertyChanged -= OnPBusConfigInfoDIDChanged;
                _dpPBusEnable.Clear();
                _dpPBusDeviceName.Clear();
                _dpPBus2ConfigInfoDID.Clear();
                
                // Detaches OnDevicesPbusPropertyChanged from every device IsEnabled before the
                // reset steps below.
                UnsubscribeToPBusIsEnabledProperty();
                
                //Reset all of the PBus2DeviceConfig.DeviceName data before taking control of a new set by the user.                
                ResetPBus2DeviceConfigState();
                
                //Reset all of the PBus2Devices.Trimming data before taking control of a new set by the user.
                ResetPBus2DevicesState();
                
                //Reset all of the PBus2Enable data before taking control of a new set by the user.
                ResetPBus2DeviceProfilesState();
                
                //Reset all of the PBus2Triggers.Update data before taking control of a new set by the user.
                ResetPBus2TriggersState();
                
                
                
                // The base cleanup runs last, after this page's own handlers and state are
                // released.
                base.CleanUpResources();
                
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }        
        }
        public override void Resubscribe() {
            try {  
                // Re-attaches the handlers removed in CleanUpResources; calling this without a
                // cleanup first would attach each handler a second time.
                SubscribeToPBusIsEnabledProperty();
         
                
                // Repeats the constructor's subscriptions and refills the lists that
                // CleanUpResources emptied.
                foreach(Devices.PBus2Device pbus2DeviceProfile in SystemResources.Frame.PBus2DeviceProfiles) {
                    Devices.CplParameters.DeviceProperty thisProperty = pbus2DeviceProfile.Enable as Devices.CplParameters.DeviceProperty;
                    thisProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPBusEnabledChanged);
                    _dpPBusEnable.Add(thisProperty);
                }
                foreach(Devices.PBusII pbus2Device in SystemResources.Frame.PBus2DeviceConfigs) {
                    Devices.CplParameters.DeviceProperty thisProperty = pbus2Device.DeviceName as Devices.CplParameters.DeviceProperty;
                    thisProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPBusEnabledChanged);
                    _dpPBusDeviceName.Add(thisProperty);
                }
                foreach(Devices.PBus2Device pBus2Device in SystemResources.Frame.PBus2Devices) {
                    Devices.CplParameters.DeviceProperty thisProperty = pBus2Device.PBus2ConfigInfoDID as Devices.CplParameters.DeviceProperty;
                    thisProperty.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnPBusConfigInfoDIDChanged);
                    _dpPBus2ConfigInfoDID.Add(thisProperty);
                }
                
                // Rebuilds the items from the current device data, then resyncs the off group with
                // the current trigger selection.
                PBusModel.Instance.UpdatePBusItems();
                TrigCheckedChange();
                base.Resubscribe();
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion  
        #endregion
      
        #region Keypad methods
        private void Keypad_Enter(Object sender, Object Value) {
            try {
                // The sender is the keypad that raised Enter, and its Tag is the property set in
                // OnExecuteKnobValueEnter.
                _keypad = (SWR_Num_Input)sender;
                Devices.IProperty Prop = _keypad.Tag as Devices.IProperty;

                // for dot
                if (MMSMasterHelper.IsDot(Value) == false) {
                    // A non-dot entry is written as typed; a lone dot instead restores the
                    // property's default for the keypad's DataType.
                    Prop.Property = Value;
                }else {
                    Prop.SetDefaultProperty(_keypad.DataType);
                }

                // Hides the keypad and clears the master knob, the same release that Keypad_Cancel
                // performs.
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
                
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        //  fast trimming
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        private void OnKeypad_Trim(Object sender, Object Value) {
            try {
                // A dot is skipped during trimming, so only real values reach the property.
                if (MMSMasterHelper.IsDot(Value) == false) {
                    _keypad = (SWR_Num_Input)sender;
                    Devices.IProperty Prop = _keypad.Tag as Devices.IProperty;
                    Prop.Property = Value;
                }
                
                // to sync timming between data variable and keypad visualization
                if (_keypad.IsUpdateStopAwhile) {
                    // StopUpdateTextInput detached knob-to-keypad updates during a pause; when the
                    // keypad reports the pause state, the knob is subscribed again so its changes
                    // keep reaching the text field.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }

            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        private void Keypad_Cancel(Object sender) {
            try {
                // Cancel writes nothing back and only releases the master knob.
                PageModel.MasterKnobControl = null;
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion       

        #region Routed Command Event Handlers
        /// <summary>
        /// Execute PBusTriggerSelect Command
        /// Even when IsChecked property is false true curley bracket given, It dosen't work. 
        /// should use == operator to distinguish REASON!!!
        /// </summary>
        /// <param name="sender">Command Source.</param>
        /// <param name="e">Event arguments.</param>        
        protected void ExecutePBusTriggerSelect(Object sender, ExecutedRoutedEventArgs e) {
            try {
                PBusModel.PBusTriggerItem pbusTriggerItem = e.Parameter as PBusModel.PBusTriggerItem;

                // If MultiSelect_Button's IsChecked value is same as false, then the prior selection of Trigger point will be reset
                if (MultiSelect_Button.IsChecked == false) {
                    // In single-select mode, every selected point is cleared first, so the toggle
                    // below reads the chosen point after this clearing.
                    foreach(var triggerItem in PBusModel.Instance.PBusTriggerItems) {
                        if (Convert.ToBoolean(triggerItem.PBus2TriggerPoint.TriggerPoint.Property) == true)
                            triggerItem.PBus2TriggerPoint.TriggerPoint.Property = false;
                    }
                }

                // set the selected trigger point enable (IF olready enable, disable)
                if (Convert.ToBoolean(pbusTriggerItem.PBus2TriggerPoint.TriggerPoint.Property) == true)
                    pbusTriggerItem.PBus2TriggerPoint.TriggerPoint.Property = false;
                else
                    pbusTriggerItem.PBus2TriggerPoint.TriggerPoint.Property = true; // this include unchecked to checked UI
                               
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Execute PBusSelect Command
        /// </summary>
        /// <param name="sender">Command Source.</param>
        /// <param name="e">Event arguments.</param>        
        protected void ExecutePBusSelect(Object sender, ExecutedRoutedEventArgs e) {
            try {
                // The parameter's Index picks the item from PBusItems, so Index must be a valid
                // position in that list; a non-item parameter is ignored.
                PBusModel.PBusItem _SelectHardKey = e.Parameter as PBusModel.PBusItem;
                if (_SelectHardKey != null) {
                    PBusModel.Instance.MasterPBusItem = PBusModel.Instance.PBusItems[_SelectHardKey.Index];
                    // Refreshes the off group for the newly selected master item.
                    TrigCheckedChange();
                } 
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region User Event handlers
        private void OnExecuteTestTrigger(object sender, RoutedEventArgs e) {
            // Sends the test-trigger event using the DID of the first trigger item, so
            // PBusTriggerItems must not be empty.
            try {
                //This test message will be delevered internally
                CplClient.CPLProvider.Instance.Command.SetEvent(SharedEnums.E_EID.CG_TEST_PBUS_TRIGGER,
                    PBusModel.Instance.PBusTriggerItems[0].PBus2TriggerPoint.DID, 0, 0);
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }        
        private void OnExecuteLearnRecall(object sender, RoutedEventArgs e) {
            try {
                MMS_Master.CustomControls.MMS_Check_Box _CheckBox = sender as MMS_Master.CustomControls.MMS_Check_Box;
                
                // The checkbox Tag chooses which boolean on the master item's device is toggled;
                // unknown tags fall through to default and change nothing.
                switch(_CheckBox.Tag as string) {
                    case "RegisterLearn":
                        // Event update according as click button's PBUS2_LEARN_ENABLE
                        if (Convert.ToBoolean(PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2LearnEnable.Property))
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2LearnEnable.Property = false;
                        else
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2LearnEnable.Property = true;
                        break;
                        
                    case "RegisterRecall":
                        // Event update according as click button's PBUS2_RECALL_ENABLE
                        if (Convert.ToBoolean(PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2RecallEnable.Property))
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2RecallEnable.Property = false;
                        else
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2RecallEnable.Property = true;
                        break;
                        
                    case "KFLearn":
                        // Event update according as click button's PBUS2_LEARN_ATFKEYFRAME
                        if (Convert.ToBoolean(PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2LearnAtKeyframe.Property))
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2LearnAtKeyframe.Property = false;
                        else
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2LearnAtKeyframe.Property = true;
                        break;
                        
                    case "KFRecall":
                        // Event update according as click button's PBUS2_RECALL_ATFKEYFRAME
                        if (Convert.ToBoolean(PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2RecallAtKeyframe.Property))
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2RecallAtKeyframe.Property = false;
                        else
                            PBusModel.Instance.MasterPBusItem.PBus2Device.PBus2RecallAtKeyframe.Property = true;
                        break;
                        
                    default:
                        break;
                }
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        private void OnExecuteManualLearnRecall(object sender, RoutedEventArgs e) {
            try {
                MMS_Master.CustomControls.MMS_Button _Button = sender as MMS_Master.CustomControls.MMS_Button;

                // Learn and recall send a one-shot event carrying the master device's DID, in
                // contrast to the persistent flags toggled in OnExecuteLearnRecall.
                switch(_Button.Tag as string) {
                    case "ManualLearn":
                        CplClient.CPLProvider.Instance.Command.SetEvent(SharedEnums.E_EID.CG_PBUS_LEARN,
                                                 PBusModel.Instance.MasterPBusItem.PBus2Device.DID, 0, 0);
                        break;

                    case "ManualRecall":
                        CplClient.CPLProvider.Instance.Command.SetEvent(SharedEnums.E_EID.CG_PBUS_RECALL,
                                                 PBusModel.Instance.MasterPBusItem.PBus2Device.DID, 0, 0);
                        break;

                    default:
                        break;
                }
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        protected void OnKnobValueSet(Object sender, object Value) {
            try {
                // Writes the knob's new value straight into its bound property.
                MMS_Master.CustomControls.MMS_Knob_Control _KnobControl = (MMS_Master.CustomControls.MMS_Knob_Control)sender;
                Devices.IProperty KnobProp = _KnobControl.KnobProperty;
                KnobProp.Property = Value;

                // The knob that was turned becomes the master knob; the assignment is skipped when
                // it already is.
                if (PageModel.MasterKnobControl != _KnobControl) PageModel.MasterKnobControl = _KnobControl;
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }        
        
        protected void OnExecuteKnobValueEnter(Object sender, MouseButtonEventArgs e) {
            try {
                // Remembers the knob so the trim and stop-update handlers can reach it while the
                // keypad is open.
                _currentKeypadKnob = sender as MMS_Master.CustomControls.MMS_Knob_Control;
                Devices.CplParameters.DeviceProperty KnobProp = _currentKeypadKnob.KnobProperty as Devices.CplParameters.DeviceProperty;
                PageModel.MasterKnobControl = _currentKeypadKnob;

                // A knob with no value does not open the keypad, though it has still been made the
                // master knob above.
                if (_currentKeypadKnob.KnobValue != null) {
                    _keypad.Input = _currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = _currentKeypadKnob.Title.ToString();

                    _keypad.Tag = KnobProp;
                    _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;

                    // for <spinkey feature>.
                    _currentKeypadKnob.KnobValueChanged += new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                    // ShowDialog blocks until the keypad closes, so the KnobValueChanged
                    // subscription lasts only while the dialog is open.
                    _keypad.ShowDialog();
                    // Delegate equality compares target and method, so this new delegate removes
                    // the handler added above.
                    _currentKeypadKnob.KnobValueChanged -= new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
                }
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
               
        protected void OnKeypadTextInputUpdated(object sender, object value) {
            try {
                // Mirrors the knob's current value into the keypad's text while the dialog is
                // open.
                _keypad.UpdateTextInput(value.ToString());
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// When keypad scroll has stopped for a while
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="Value"></param>
        protected void OnStopUpdateTextInput(Object sender, Object Value) {
            try {
                // Stops mirroring knob values into the keypad until OnKeypad_Trim subscribes
                // again.
                _currentKeypadKnob.KnobValueChanged -= new MMS_Master.CustomControls.MMS_Knob_Control.KnobValueEventHandler(OnKeypadTextInputUpdated);
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        protected void OnCanvasVisibleChanged(Object sender, DependencyPropertyChangedEventArgs e) {
            try {
                // Only a change to visible acts; hiding a canvas leaves the knob slots as they
                // are.
                bool visible = Convert.ToBoolean(e.NewValue);
                if (visible) {
                    PageModel.MasterKnobControl = null;

                    FrameworkElement feCanvas = sender as FrameworkElement;
                    // The PBusCanvas name puts the register knob in slot 0; any other canvas name
                    // empties that slot.
                    switch(feCanvas.Name) {
                        case "PBusCanvas":
                            PageModel.KnobControls[0] = this.PBus_Register_Knob;
                            break;

                        default:
                            PageModel.KnobControls[0] = null;
                            break;
                    }
                }
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion
        
        #region Change Event handlers
        /// <summary>
        /// This overload takes DependencyPropertyChangedEventArgs, so it is not the one the
        /// constructor attaches; it recomputes the model's enabled flag from all items.
        /// </summary>
        protected void OnPBusEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
            try {
                // to set IsPbusEnabled dynamically as 'NOW STATUS'
                PBusModel.Instance.IsPBusEnabled = IsAllPBusEnabled();
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        private void OnDevicesPbusPropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            // Rebuilds the model's items whenever a device's IsEnabled changes.
            PBusModel.Instance.UpdatePBusItems();
        }
        
        private void OnPBusConfigInfoDIDChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            try {
                PBusModel.Instance.UpdatePBusItems();
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        private void OnPBusTrigIsCheckedChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            try {
                TrigCheckedChange();
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// The delegate type lets TrigCheckedChange queue itself onto the dispatcher.
        /// </summary>
        private delegate void PBusTrigIsCheckedChangedCallBack();
        
        private void TrigCheckedChange() {
            try {
                // A call from a non-UI thread is re-posted to the Dispatcher at Send priority and
                // returns; the posted call then runs the else branch on the UI thread.
                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess()) {
                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send, 
                                                new PBusTrigIsCheckedChangedCallBack(this.TrigCheckedChange));
                } else {
                    // The off group is unchecked as soon as one trigger point is true, and the
                    // loop returns right away; a null value counts as not selected.
                    foreach (PBusModel.PBusTriggerItem _TrigItem in PBusModel.Instance.PBusTriggerItems){
                        Devices.CplParameters.DeviceProperty TriggerPointProperty = _TrigItem.PBus2TriggerPoint.TriggerPoint as Devices.CplParameters.DeviceProperty;                        
                        if(TriggerPointProperty.Property != null) {
                            if((Boolean)TriggerPointProperty.Property) {
                                PBus1TrigOFF_Params.IsChecked = false;
                                return;
                            }
                        }
                    }
                    // Reached only when no trigger point is true; for example, with three points
                    // all false, the off group becomes checked.
                    if(PBus1TrigOFF_Params != null) {
                        PBus1TrigOFF_Params.IsChecked = true;
                    }    
                }
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }        
        }
        
        /// <summary>
        /// Handles Enable and DeviceName changes attached in the constructor and Resubscribe by
        /// refreshing the master item.
        /// </summary>
        private void OnPBusEnabledChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            try {
                PBusModel.Instance.UpdateMasterPBusItem();
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        /// <summary>
        /// Despite the name, returns true when at least one item qualifies: its profile Enable and
        /// device IsEnabled are true and its connected device name is non-empty; an exception logs
        /// and returns false.
        /// </summary>
        private bool IsAllPBusEnabled() {
            try {
                bool isAnyPBusEnabled = false;

                foreach(PBusModel.PBusItem _PBusItem in PBusModel.Instance.PBusItems) {
                    // Both flags are read before the PBus2 null check below.
                    bool IsPBusDeviceProfileEnable  = Convert.ToBoolean(_PBusItem.PBus2DeviceProfile.Enable.Property);
                    bool IsPBusDeiveIsEnable        = Convert.ToBoolean(_PBusItem.PBus2Device.IsEnabled.Property);

                    // An item without PBus2 ends the scan with false, even if an earlier item
                    // already qualified.
                    if (_PBusItem.PBus2 == null) {
                        return false; 
                    }

                    string ConnectDeviceName = string.Empty;
                    // A null name stays empty, so that item cannot qualify.
                    if (_PBusItem.PBus2.DeviceName.Property != null) ConnectDeviceName = _PBusItem.PBus2.DeviceName.Property.ToString();
                    
                    bool IsChecked = false;
                    if (IsPBusDeviceProfileEnable && IsPBusDeiveIsEnable && (ConnectDeviceName != String.Empty)) IsChecked = true;
                    else IsChecked = false;

                    // OR-accumulates across items; for example, flags (true, true, "A") on item 1
                    // and (false, true, "B") on item 2 give true.
                    isAnyPBusEnabled |= IsChecked;
                }

                return isAnyPBusEnabled;
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
                return false;
            }
        }
        
        private void OnTrigOff_Click(object sender, RoutedEventArgs e) {
            try {
                Parameter_Group.MMS_Parameter_Group MMS_Parameter_Group = sender as Parameter_Group.MMS_Parameter_Group;

                // Unchecking the off group clears every selected trigger point; if each write
                // raises PropertyChanged, TrigCheckedChange then sees none selected and checks the
                // off group again.
                if (MMS_Parameter_Group.IsChecked == false) {
                    foreach (PBusModel.PBusTriggerItem _TrigItem in PBusModel.Instance.PBusTriggerItems){
                        if (Convert.ToBoolean(_TrigItem.PBus2TriggerPoint.TriggerPoint.Property) == true)
                            _TrigItem.PBus2TriggerPoint.TriggerPoint.Property = false;
                    }                    
                } 

            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }
        
        #region ACTIVE / INACTIVE PBus Properties
        private void SubscribeToPBusIsEnabledProperty() {
            // IsEnabled is used through INotifyPropertyChanged so the page can listen for changes
            // to it.
            foreach(Devices.PBus2Device pbus2DevicesProfile in SystemResources.Frame.PBus2Devices) {
                ((System.ComponentModel.INotifyPropertyChanged)pbus2DevicesProfile.IsEnabled).PropertyChanged += OnDevicesPbusPropertyChanged;   
            }
        }
        
        private void UnsubscribeToPBusIsEnabledProperty() {
            // Must run over the same device collection as the subscribe method so each handler
            // added there is removed.
            foreach(Devices.PBus2Device pbus2DevicesProfile in SystemResources.Frame.PBus2Devices) {
                ((System.ComponentModel.INotifyPropertyChanged)pbus2DevicesProfile.IsEnabled).PropertyChanged -= OnDevicesPbusPropertyChanged;   
            }
        }

        #endregion

        #region Multi trigger selection/deselection
        /// <summary>
        /// Subscribed to PropertyChanged property of item object
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMultiSelectClicked(Object sender, RoutedEventArgs e) {
            try {
                MMS_Master.CustomControls.MMS_Check_Box_Simple SimpleCheckBox = sender as MMS_Master.CustomControls.MMS_Check_Box_Simple;

                // Only turning multi-select off acts; turning it on keeps the current selection.
                if (SimpleCheckBox.IsChecked == false) {
                    // Find a number of TriggerPoint
                    // if number of TriggerPoint is over 1,Triggerpoints deselected
                    int _Count = 0;                    
                    // Counts the selected trigger points; two or more are all cleared, while a
                    // single one is kept, so for example 3 selected become 0 and 1 stays 1.
                    foreach (PBusModel.PBusTriggerItem _item in PBusModel.Instance.PBusTriggerItems) {
                        if (Convert.ToBoolean(_item.PBus2TriggerPoint.TriggerPoint.Property) == true) _Count++;
                    }

                    if (_Count > 1) {
                        foreach (PBusModel.PBusTriggerItem _item in PBusModel.Instance.PBusTriggerItems) {
                            if (Convert.ToBoolean(_item.PBus2TriggerPoint.TriggerPoint.Property) == true)
                                _item.PBus2TriggerPoint.TriggerPoint.Property = false;
                        }
                    }
                }
            } catch (Exception ex) {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void MultiSelectOnLoaded(Object sender, RoutedEventArgs e) {
            // Refreshes the model's trigger points when the multi-select control loads.
            PBusModel.Instance.UpdatePBusTriggerPoints();
        }
        #endregion
        
    }
}
