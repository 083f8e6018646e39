/*
 * Runs a page for operating camera sources. The page picks a master camera source, can gather more
 * sources into an assigned set, and sends each control action to the master and, in multi-select
 * mode, to every assigned source. All selection state lives in the shared CameraModel.Instance,
 * and actions go out through the ListCameraSource setters. The page subscribes to the camera
 * source list when it is built and again in Resubscribe. When the list reports ready, the master
 * is chosen and assigned sources are refreshed once. A knob and a modal numeric keypad both pick
 * the master by camera ID, and CleanUpResources undoes the subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

using MMS_Master.CustomControls;

using Devices;
using LogNut;
using Parameter_Group;
using Panel_Control;
using SharedEnums;

using CamSrcItem = Devices.ListCameraSource.CamSrcItem;

namespace MMS_Master.Pages
{
    /// <summary>
    /// Interaction logic for SourceOps_Camera.xaml
    /// </summary>
    public partial class SourceOps_Camera : PageBase
    {
        
        /// <summary>
        /// Command objects
        /// </summary>
        public static RoutedCommand SetColorBarsOn = new RoutedCommand("SetColorBarsOn", typeof(SourceOps_Camera));
        /// <summary>
        /// Each command is created with this page type as its owner type, and each has a matching
        /// Execute handler below that reads CameraModel.Instance when invoked.
        /// </summary>
        public static RoutedCommand SetAutoIrisBlackOn = new RoutedCommand("SetAutoIrisBlackOn", typeof(SourceOps_Camera));
        public static RoutedCommand SetNDFilter = new RoutedCommand("SetNDFilter", typeof(SourceOps_Camera));
        public static RoutedCommand SetSceneFileFastRecall = new RoutedCommand("SetSceneFileFastRecall", typeof(SourceOps_Camera));
        public static RoutedCommand SetAllSources = new RoutedCommand("SetAllSources", typeof(SourceOps_Camera));
        public static RoutedCommand CameraSourceSelect = new RoutedCommand("CameraSourceSelect", typeof(SourceOps_Camera));
        public static RoutedCommand SetEmemSceneFile = new RoutedCommand("SetEmemSceneFile", typeof(SourceOps_Camera));
        public static RoutedCommand SetEmemEnable = new RoutedCommand("SetEmemEnable", typeof(SourceOps_Camera));
        
        /// <summary>
        /// One keypad dialog is built in the constructor and reused for every knob press.
        /// keypad_Enter replaces this field with its sender, which is the same dialog when only
        /// this page raises its events.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// This is the knob that last opened the keypad, set in OnExecuteKnobValueEnter.
        /// OnKeypad_Trim and OnStopUpdateTextInput attach the echo handler to this knob or detach
        /// it from it.
        /// </summary>
        private MMS_Knob_Control currentKeypadKnob;
        /// <summary>
        /// This delegate field holds OnCameraSourcesListReady so the same delegate instance can be
        /// passed to SubscribeToCameraSource and later to UnSubscribeFromCameraSource.
        /// </summary>
        private EventHandler cameraSourcesListReadyHandler;
        /// <summary>
        /// This guard makes UpdateAssignedCameraSources act only once per subscription. It is
        /// cleared in the constructor and in Resubscribe, and set after the first list-ready
        /// refresh.
        /// </summary>
        private bool updateAssignedCameraSources;

        public SourceOps_Camera()
        {
            try
            {
                InitializeComponent();

                InitializeInput();

                // The page works on the shared camera model singleton, so selection made here
                // survives page teardown and rebuild until the reset calls in CleanUpResources.
                PageModel = CameraModel.Instance;
                // Slot 0 of the model's knob array is the camera-select knob. The rest of the
                // array is filled elsewhere.
                PageModel.KnobControls[0] = CameraSelect_Knob;  // put main knob in its place

                updateAssignedCameraSources = false;

                _keypad = new SWR_Num_Input();
                // Enter commits a typed camera ID, Cancel only clears the master knob, Trim steps
                // the selection, and StopUpdateTextInput detaches the knob-to-keypad text echo.
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(keypad_Enter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(keypad_Cancel);
                _keypad.Trim += new SWR_Num_Input.TrimEventHandler(OnKeypad_Trim);
                _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
                // Owning the keypad by the main window ties the modal dialog to the application
                // window rather than to this page.
                _keypad.Owner = Application.Current.MainWindow;

                // The list subscription must be in place before the ready handler is registered,
                // because OnCameraSourcesListReady reads the list through
                // CameraModel.Instance.UpdateCameraSourceList.
                SystemResources.Frame.ListCollection.CameraSourceList.Subscribe();

                cameraSourcesListReadyHandler += OnCameraSourcesListReady;
                // The page's Dispatcher is passed together with the handler when registering for
                // the list-ready notification.
                SubscribeToCameraSource(cameraSourcesListReadyHandler,this.Dispatcher);
            }
            catch (Exception ex)
            {
                // Any failure during construction is logged and swallowed, so the page can exist
                // with parts of this setup not done.
                LogManager.LogException(ex);
            }
        }

        #region Initialization related functions

        /// <summary>
        /// Runs when the camera source list is ready. It refreshes the model's list, then chooses
        /// the master: a still-connected existing master keeps its position, and otherwise the
        /// first connected source is used. If no source is connected, the master becomes an empty
        /// CamSrcItem.
        /// </summary>
        private void OnCameraSourcesListReady(object sender, EventArgs e)
        {
            try
            {
                // Refreshing comes first because every later step indexes CamSourcesList.
                CameraModel.Instance.UpdateCameraSourceList();
                int cameraIndex = 0;


                if (CameraModel.Instance.MasterCameraSource == null)
                {
                    cameraIndex = AutoSelectCameraSource();
                }
                else
                {
                    // IsConnected is converted with Convert.ToBoolean, so any nonzero value counts
                    // as connected.
                    bool isConnected = Convert.ToBoolean(CameraModel.Instance.MasterCameraSource.IsConnected);

                    if (isConnected)
                    {
                        // The master's CameraIndex is kept and the master is re-read from
                        // CamSourcesList at that index below. This assumes CameraIndex still
                        // equals the item's position in the refreshed list.
                        cameraIndex = CameraModel.Instance.MasterCameraSource.CameraIndex; 
                        CameraModel.Instance.MasterCameraSource = null;
                    }
                    else
                    {
                        cameraIndex = AutoSelectCameraSource();
                    }
                }
               

                // The value -1 comes only from AutoSelectCameraSource when no listed source is
                // connected or the list is empty.
                if (cameraIndex != -1)
                {
                    CameraModel.Instance.MasterCameraSource = CameraModel.Instance.CamSourcesList[cameraIndex];
                }
                else
                {
                    // With no connected source the master is an empty item, as after a deselect.
                    CameraModel.Instance.MasterCameraSource = new CamSrcItem();
                }

                // Assigned sources are refreshed after the master is set, because that refresh
                // skips the master by CameraID.
                UpdateAssignedCameraSources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Teardown runs in reverse of setup. The ready handler is unregistered while the field
        /// still holds it, then removed from the field, then the list subscription is dropped.
        /// After that the model's engineering, EMEM and source states are reset, and the base
        /// cleanup runs last.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                // Unregistering must come before the -= on the next line. Otherwise the field
                // would no longer hold the delegate that was registered.
                UnSubscribeFromCameraSource(cameraSourcesListReadyHandler);

                cameraSourcesListReadyHandler -= OnCameraSourcesListReady;

                SystemResources.Frame.ListCollection.CameraSourceList.Unsubscribe();

                //Reset Engineering Setup state
                ResetEngSetupState();
                ResetCameraConfigEMEMState();
                ResetCameraSourcesState();

                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Repeats the constructor's subscription steps for a page that is shown again. It clears
        /// the one-shot guard so the next list-ready event refreshes assigned sources, and clears
        /// the master knob so no knob stays marked active from the earlier visit.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();

                updateAssignedCameraSources = false;

                SystemResources.Frame.ListCollection.CameraSourceList.Subscribe();

                cameraSourcesListReadyHandler += OnCameraSourcesListReady;
                SubscribeToCameraSource(cameraSourcesListReadyHandler,this.Dispatcher);

                PageModel.MasterKnobControl = null;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Scans CamSourcesList in order and returns the CameraIndex of the first source whose
        /// IsConnected converts to true. It returns -1 for an empty list or when none is connected.
        /// For example, with IsConnected values 0, 0, 1, 1, the third item's CameraIndex is
        /// returned.
        /// </summary>
        private int AutoSelectCameraSource()
        {
            int returnCameraIndex = -1;

            try
            {
                bool isConnected = false;

                foreach (CamSrcItem camSrcItem in CameraModel.Instance.CamSourcesList)
                {
                    isConnected = Convert.ToBoolean(camSrcItem.IsConnected);
                    if (isConnected)
                    {
                        returnCameraIndex = camSrcItem.CameraIndex;

                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return returnCameraIndex;
        }

        /// <summary>
        /// In multi-select with all sources selected, this brings the assigned set in line with the
        /// local suite. Non-master sources whose SuiteID equals WhatSuiteAmI are added, and sources
        /// of other suites are removed. Only changed items are notified.
        /// </summary>
        private void UpdateAssignedCameraSources()
        {
            try
            {
                if (!updateAssignedCameraSources)
                {
                    if (CameraModel.Instance.IsMultiSelect && CameraModel.Instance.IsAllSourcesSelected)
                    {
                        foreach (CamSrcItem camSrcItem in CameraModel.Instance.CamSourcesList)
                        {
                            // The master is compared by CameraID, so it is never put into the
                            // assigned set, even when it belongs to the local suite.
                            if (camSrcItem.CameraID != CameraModel.Instance.MasterCameraSource.CameraID)
                            {
                                if (camSrcItem.SuiteID == (int)SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property)
                                {
                                    if (!CameraModel.Instance.AssignCameraSources.ContainsKey(camSrcItem.CameraID))
                                    {
                                        CameraModel.Instance.AssignCameraSources.Add(camSrcItem.CameraID, camSrcItem);

                                        camSrcItem.Notify();
                                    }
                                }
                                else
                                {
                                    if (CameraModel.Instance.AssignCameraSources.ContainsKey(camSrcItem.CameraID))
                                    {
                                        CameraModel.Instance.AssignCameraSources.Remove(camSrcItem.CameraID);

                                        camSrcItem.Notify();
                                    }
                                }
                            }
                        }
                    }

                    // The guard is set even when multi-select or all-sources is off, so the
                    // refresh will not run again until Resubscribe clears it.
                    updateAssignedCameraSources = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Commits a camera ID typed into the keypad. The master becomes the list item with that
        /// CameraID. If none matches, the master is left unchanged, unlike the stepping done in
        /// SetNewKnobValue.
        /// </summary>
        protected void keypad_Enter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;

            try
            {
                // Values that MMSMasterHelper.IsDot accepts are ignored, and no master change is
                // made for them.
                if (!MMSMasterHelper.IsDot(Value))
                {

                    // Convert.ToInt16 throws for text that is not numeric or is outside the short
                    // range. The exception is logged, and the finally block still runs.
                    int cameraID = Convert.ToInt16(Value);
                    int cameraIndex = 0;

                    //Get camera index
                    foreach (CamSrcItem camSrcItem in CameraModel.Instance.CamSourcesList)
                    {
                        if (camSrcItem.CameraID.Equals(cameraID))
                        {
                            cameraIndex = camSrcItem.CameraIndex;

                            // The list is indexed by the matched item's CameraIndex, which relies
                            // on CameraIndex matching list position.
                            CameraModel.Instance.MasterCameraSource = CameraModel.Instance.CamSourcesList[cameraIndex];

                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                // The keypad is hidden and the master knob cleared on every path, including
                // ignored and failed input.
                _keypad.Visibility = Visibility.Collapsed;
                PageModel.MasterKnobControl = null;
            }
        }

        protected void keypad_Cancel(object sender)
        {
            PageModel.MasterKnobControl = null;
        }

        /// <summary>
        /// A keypad trim steps the selection live while the dialog stays open. If the keypad
        /// reports IsUpdateStopAwhile, the knob-to-keypad echo is attached again before the value
        /// is applied.
        /// </summary>
        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                if (_keypad.IsUpdateStopAwhile)
                {
                    currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                }
                if (!MMSMasterHelper.IsDot(Value))
                {
                    int cameraID = Convert.ToInt16(Value);
                    // The trimmed ID goes through SetNewKnobValue, so an ID with no matching
                    // source moves the master one position toward it.
                    SetNewKnobValue(cameraID);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Echoes a knob change into the open keypad's text, so turning the knob while the dialog
        /// is up keeps both displays the same.
        /// </summary>
        private void OnKeypadTextInputUpdated(object sender, object value)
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


        /// <summary>
        /// The keypad raises this when it stops following the knob, and the echo handler is
        /// detached from the knob that opened it.
        /// </summary>
        private void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Methods

        #region Set

        /// <summary>
        /// Makes the source whose CameraID equals cameraID the master. If no source matches, the
        /// master moves one list position toward the requested ID and stops at either end. For
        /// example, with the master ID 5 at index 2, a request for 7 that is not listed selects
        /// index 3, and a request for 3 selects index 1.
        /// </summary>
        private void SetNewKnobValue(int cameraID)
        {
            int cameraIndex = 0;

            bool found = false;
            foreach (CamSrcItem camSrcItem in CameraModel.Instance.CamSourcesList)
            {
                if (camSrcItem.CameraID.Equals(cameraID))
                {
                    cameraIndex = camSrcItem.CameraIndex;
                    CameraModel.Instance.MasterCameraSource = CameraModel.Instance.CamSourcesList[cameraIndex];
                    found = true;
                    break;
                }
            }

            if (!found)
            {
                // Requests equal to the current master's ID always match in the loop above, so
                // this branch only sees IDs strictly above or below it.
                if (CameraModel.Instance.MasterCameraSource.CameraID < cameraID)
                {
                    // The Count check stops a step past the last item. At index Count-1 the master
                    // stays where it is.
                    if (CameraModel.Instance.CamSourcesList.Count > CameraModel.Instance.MasterCameraSource.CameraIndex + 1)
                    {
                        cameraIndex = CameraModel.Instance.MasterCameraSource.CameraIndex + 1;
                        CameraModel.Instance.MasterCameraSource = CameraModel.Instance.CamSourcesList[cameraIndex];
                    }
                }
                else
                {
                    // A master already at index 0 stays put when asked to step lower.
                    if (CameraModel.Instance.MasterCameraSource.CameraIndex > 0)
                    {
                        cameraIndex = CameraModel.Instance.MasterCameraSource.CameraIndex - 1;
                        CameraModel.Instance.MasterCameraSource = CameraModel.Instance.CamSourcesList[cameraIndex];
                    }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Opens the numeric keypad for the pressed knob. The knob becomes the master knob and the
        /// current keypad knob, and its title, range and current value are copied into the keypad
        /// before the modal dialog is shown.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control mmsKnob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = mmsKnob;
                currentKeypadKnob = mmsKnob;

                string title = (sender as MMS_Knob_Control).Title;
                double knobValueMax = (sender as MMS_Knob_Control).KnobValueMax;
                double knobValueMin = (sender as MMS_Knob_Control).KnobValueMin;

                _keypad.HeaderMsg = title;
                _keypad.KnobMax = knobValueMax;
                _keypad.KnobMin = knobValueMin;

                IProperty prop = (sender as MMS_Knob_Control).KnobProperty;
                
                // The knob value is converted with Convert.ToInt16, which rounds to the nearest
                // whole number. A value outside the short range throws before the dialog opens,
                // and the exception is logged.
                _keypad.Input = Convert.ToInt16(currentKeypadKnob.KnobValue);
                // The knob's property object rides along in the keypad Tag. None of the keypad
                // handlers on this page read it.
                _keypad.Tag = prop;
                // This is attached before ShowDialog, which blocks until the keypad closes. Knob
                // moves made while it is open are echoed into the keypad text, and
                // OnStopUpdateTextInput or the keypad closing detaches the handler.
                currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                _keypad.ShowDialog();
                // ShowDialog has returned by this line, so the echo handler is removed after the
                // keypad closes.
                currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles a value set on a knob by stepping or jumping the master through SetNewKnobValue,
        /// then marks that knob as the master knob if it is not already.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control mmsKnob = (MMS_Knob_Control)sender;

                int cameraID = Convert.ToInt16(Value);
                SetNewKnobValue(cameraID);

                if (PageModel.MasterKnobControl != mmsKnob)
                    PageModel.MasterKnobControl = mmsKnob;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Handles a click on a source tile. In single-select mode, clicking the master clears it,
        /// and clicking any other source makes it the only selection. In multi-select mode,
        /// clicking the master clears the whole selection, and clicking another source toggles it
        /// in the assigned set, or makes it master when the master is empty. The clicked item is
        /// notified afterwards.
        /// </summary>
        private void ExecuteCameraSourceSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Parameter_Group mmsParameterButton = e.OriginalSource as MMS_Parameter_Group;
                // A tile whose Tag is not a CamSrcItem is ignored.
                CamSrcItem camSourceItem = mmsParameterButton.Tag as CamSrcItem;

                if (camSourceItem != null)
                {
                    if (CameraModel.Instance.IsMultiSelect)
                    {
                        if (CameraModel.Instance.MasterCameraSource.CameraID != camSourceItem.CameraID)
                        {
                            // An empty CamSrcItem, as set after a deselect, has a null CamName.
                            // The first source clicked then becomes master instead of being
                            // assigned.
                            if (CameraModel.Instance.MasterCameraSource.CamName == null)
                            {
                                CameraModel.Instance.MasterCameraSource = camSourceItem;
                                CameraModel.Instance.IsMultiSelectEnabled = true;
                            }
                            else if (!CameraModel.Instance.AssignCameraSources.ContainsKey(camSourceItem.CameraID))
                            {
                                CameraModel.Instance.AssignCameraSources.Add(camSourceItem.CameraID, camSourceItem);

                                // The +1 counts the master. With four listed sources, the master
                                // plus three assigned makes 3 + 1 == 4, and all-sources is marked
                                // selected.
                                if (CameraModel.Instance.AssignCameraSources.Count + 1 == CameraModel.Instance.CamSourcesList.Count)
                                {
                                    CameraModel.Instance.IsAllSourcesSelected = true;
                                }
                            }
                            else
                            {
                                CameraModel.Instance.AssignCameraSources.Remove(camSourceItem.CameraID);

                                // Removing any one assigned source means the set is no longer
                                // complete, so the all-sources flag is dropped.
                                if (CameraModel.Instance.IsAllSourcesSelected)
                                {
                                    CameraModel.Instance.IsAllSourcesSelected = false;
                                }
                            }
                        }
                        else
                        {
                            // Assigned items are notified before the Clear so their bindings see
                            // the change. Every list item is then notified again after the Clear.
                            foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                            {
                                assignedCameraSource.Notify();
                            }

                            CameraModel.Instance.AssignCameraSources.Clear();

                            foreach (CamSrcItem camSrcItem in CameraModel.Instance.CamSourcesList)
                            {
                                camSrcItem.Notify();
                            }

                            CameraModel.Instance.IsAllSourcesSelected = false;
                            CameraModel.Instance.MasterCameraSource = new CamSrcItem();
                            CameraModel.Instance.IsMultiSelectEnabled = false;
                        }
                    }
                    else
                    {
                        // Single-select keeps no assigned set, so it is emptied on every click
                        // before the master is toggled.
                        CameraModel.Instance.AssignCameraSources.Clear();

                        // This comparison is by reference, not by CameraID. Clicking the very item
                        // that is master deselects it.
                        if (CameraModel.Instance.MasterCameraSource != camSourceItem)
                        {
                            CameraModel.Instance.MasterCameraSource = camSourceItem;
                            CameraModel.Instance.IsMultiSelectEnabled = true;
                        }
                        else
                        {
                            CameraModel.Instance.MasterCameraSource = new CamSrcItem();
                            CameraModel.Instance.IsMultiSelectEnabled = false;
                        }
                    }

                    camSourceItem.Notify();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Toggles colour bars based on the master's current state only. The inverted value is sent
        /// to the master and to every assigned source, so all of them end up with the same setting.
        /// For example, a master reading 0 sends true to all.
        /// </summary>
        private void ExecuteSetColorBarsOn(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                byte masterColorBarsOn = CameraModel.Instance.MasterCameraSource.ColorBarsOn;
                bool setColorBarsOn = !Convert.ToBoolean(masterColorBarsOn);

                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetColorBarsOnItem(setColorBarsOn, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetColorBarsOnItem(setColorBarsOn, assignedCameraSource.CameraID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
	
	    /// <summary>
	    /// The command parameter picks which flag is toggled. "Black" uses the master's
	    /// AutoBlackOn, and any other value uses AutoIrisOn. The same string is passed on to
	    /// SetAutoIrisBlackOnItem, and the inverted master state is applied to the master and to
	    /// every assigned source.
	    /// </summary>
	    private void ExecuteSetAutoIrisBlackOn(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                string autoIrisButtonType = Convert.ToString(e.Parameter);
                byte masterAutoIrisBlackOn = CameraModel.Instance.MasterCameraSource.AutoIrisOn;

                if (autoIrisButtonType == "Black")
                {
                    masterAutoIrisBlackOn = CameraModel.Instance.MasterCameraSource.AutoBlackOn;  
                }

                bool setAutoIrisBlackOn = !Convert.ToBoolean(masterAutoIrisBlackOn);

                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetAutoIrisBlackOnItem(setAutoIrisBlackOn, CameraModel.Instance.MasterCameraSource.CameraID, autoIrisButtonType);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetAutoIrisBlackOnItem(setAutoIrisBlackOn, assignedCameraSource.CameraID, autoIrisButtonType);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
		
		/// <summary>
		/// Steps the master's ND filter one position and wraps between the CLEAR and F1_64 enum
		/// values. Any command parameter other than "Previous", including null, steps upward. For
		/// example, Next at F1_64 gives CLEAR, and Previous at CLEAR gives F1_64. The result is
		/// then sent to the master and to the assigned sources.
		/// </summary>
		private void ExecuteSetNDFilter(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                Button ndFilterButton = e.OriginalSource as Button;
                string buttonNDFilterStep = ndFilterButton.CommandParameter as string;

                int currentNDFilter = CameraModel.Instance.MasterCameraSource.NDFilter;
                int setNDFilter = currentNDFilter;

                if (buttonNDFilterStep == "Previous")
                {
                    setNDFilter--;
                }
                else
                {
                    setNDFilter++;
                }

                
                int maxNDFilter = Convert.ToInt32(eCameraNDFilter.F1_64);
                int minNDFilter = Convert.ToInt32(eCameraNDFilter.CLEAR);

                // The wrap only works if the eCameraNDFilter values from CLEAR to F1_64 form a
                // contiguous rising range, since the step is a plain ±1 on the integer.
                if (setNDFilter > maxNDFilter)
                {
                    setNDFilter = minNDFilter;
                }
                else if (setNDFilter < minNDFilter)
                {
                    setNDFilter = maxNDFilter;
                }

                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetNDFilterItem(setNDFilter, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetNDFilterItem(setNDFilter, assignedCameraSource.CameraID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The scene file number comes from the clicked check box's CommandParameter, and it is
        /// recalled on the master and, in multi-select, on each assigned source.
        /// </summary>
        private void ExecuteSetSceneFileFastRecall(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box fastRecallButton = e.OriginalSource as MMS_Check_Box;
                int sceneFile = Convert.ToInt32(fastRecallButton.CommandParameter);

                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetSceneFileItem(sceneFile, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetSceneFileItem(sceneFile, assignedCameraSource.CameraID);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The EMEM scene file is written only to the master's EMEM config object. Assigned sources
        /// are not touched here.
        /// </summary>
        private void ExecuteSetEmemSceneFile(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box ememButton = e.OriginalSource as MMS_Check_Box;
                ushort emem = Convert.ToUInt16(ememButton.CommandParameter);

                CameraModel.Instance.MasterCamConfigEMem.CameraSceneFile.Property = emem;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Flips EMEM enable using the check box state read before the toggle takes effect. The
        /// negation is written to the master's EmemSource and, in multi-select, to each assigned
        /// source. A null IsChecked converts to false, so true is written.
        /// </summary>
        private void ExecuteSetEmemEnable(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box ememEnableButton = e.OriginalSource as MMS_Check_Box;
                bool currentEmemEnableState = Convert.ToBoolean(ememEnableButton.IsChecked);

                #region Update EMEM State

                CameraModel.Instance.MasterCameraSource.EmemSource.EmemEnable.Property = !currentEmemEnableState;

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        assignedCameraSource.EmemSource.EmemEnable.Property = !currentEmemEnableState;
                    }
                }

                #endregion
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The check box state before the toggle decides the new all-sources value, and the model
        /// flag is always updated. Only in multi-select with the new value true are local-suite
        /// sources other than the master added. In every other case the assigned set is cleared and
        /// every listed source is notified.
        /// </summary>
        private void ExecuteSetAllSources(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box allSourcesButton = e.OriginalSource as MMS_Check_Box;
                bool isAllSourcesSelected = !Convert.ToBoolean(allSourcesButton.IsChecked);

                CameraModel.Instance.IsAllSourcesSelected = isAllSourcesSelected;

                if (CameraModel.Instance.IsMultiSelect & isAllSourcesSelected)
                {
                    foreach (CamSrcItem camSrcItem in CameraModel.Instance.CamSourcesList)
                    {
                        if (camSrcItem.CameraID != CameraModel.Instance.MasterCameraSource.CameraID)
                        {
                            // Only sources whose SuiteID equals this surface's WhatSuiteAmI value
                            // are gathered, which matches the rule used in
                            // UpdateAssignedCameraSources.
                            if (camSrcItem.SuiteID == (int)SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property)
                            {
                                if (!CameraModel.Instance.AssignCameraSources.ContainsKey(camSrcItem.CameraID))
                                {
                                    CameraModel.Instance.AssignCameraSources.Add(camSrcItem.CameraID, camSrcItem);

                                    camSrcItem.Notify();
                                }
                            }
                        }
                    }
                }
                else
                {
                    Dictionary<int, CamSrcItem> clone = new Dictionary<int, CamSrcItem>(CameraModel.Instance.AssignCameraSources);

                    // Clearing applies even outside multi-select, so turning all-sources on in
                    // single-select also empties the assigned set.
                    CameraModel.Instance.AssignCameraSources.Clear();

                    foreach (CamSrcItem camSrcItem in CameraModel.Instance.CamSourcesList)
                    {
                        camSrcItem.Notify();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Auto black acts as a momentary button. Pressing sends true and releasing sends false for
        /// the "Black" type, to the master and to every assigned source.
        /// </summary>
        private void OnMouseButtonUp_AutoBlack(object sender, MouseButtonEventArgs e)
        {
            try
            {
                bool setValue = false;
                string command = "Black";
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetAutoIrisBlackOnItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID, command);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetAutoIrisBlackOnItem(setValue, assignedCameraSource.CameraID, command);
                    }
                }

                Console.WriteLine("Auto Black false");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// This is the press half of the momentary auto-black pair. It sends true with the "Black"
        /// type to the master and to the assigned sources in multi-select.
        /// </summary>
        private void OnMouseButtonDown_AutoBlack(object sender, MouseButtonEventArgs e)
        {
            try
            {
                bool setValue = true;
                string command = "Black";
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetAutoIrisBlackOnItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID, command);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetAutoIrisBlackOnItem(setValue, assignedCameraSource.CameraID, command);
                    }
                }

                Console.WriteLine("Auto Black true");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The red tally is held on only while the button is down. Release sends false to the
        /// master and to the assigned sources.
        /// </summary>
        private void OnMouseButtonUp_Red(object sender, MouseButtonEventArgs e)
        {
            try
            {
                bool setValue = false;
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetTallyRedItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetTallyRedItem(setValue, assignedCameraSource.CameraID);
                    }
                }

                Console.WriteLine("Red false");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Pressing the red tally button sends true to the master and, in multi-select, to each
        /// assigned source, until the matching release handler sends false.
        /// </summary>
        private void OnMouseButtonDown_Red(object sender, MouseButtonEventArgs e)
        {
            try
            {
                bool setValue = true;
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetTallyRedItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetTallyRedItem(setValue, assignedCameraSource.CameraID);
                    }
                }

                Console.WriteLine("Red true");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The yellow tally follows the same momentary pattern as red. Release clears it on the
        /// master and on the assigned sources.
        /// </summary>
        private void OnMouseButtonUp_Yellow(object sender, MouseButtonEventArgs e)
        {
            try
            {

                bool setValue = false;
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetTallyYellowItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetTallyYellowItem(setValue, assignedCameraSource.CameraID);
                    }
                }

                Console.WriteLine("Yellow false");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Pressing the yellow tally button sets it on the master and on the assigned sources, and
        /// the release handler clears it again.
        /// </summary>
        private void OnMouseButtonDown_Yellow(object sender, MouseButtonEventArgs e)
        {
            try
            {
                bool setValue = true;
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetTallyYellowItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetTallyYellowItem(setValue, assignedCameraSource.CameraID);
                    }
                }

                Console.WriteLine("Yellow true");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The green tally is released the same way as red and yellow. False goes to the master and
        /// to each assigned source.
        /// </summary>
        private void OnMouseButtonUp_Green(object sender, MouseButtonEventArgs e)
        {
            try
            {
                bool setValue = false;
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetTallyGreenItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetTallyGreenItem(setValue, assignedCameraSource.CameraID);
                    }
                }

                Console.WriteLine("Green false");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Pressing the green tally button sets it true on the master and, in multi-select, on
        /// every assigned source.
        /// </summary>
        private void OnMouseButtonDown_Green(object sender, MouseButtonEventArgs e)
        {
            try
            {
                bool setValue = true;
                ListCameraSource cameraSourceList = SystemResources.Frame.ListCollection.CameraSourceList;

                cameraSourceList.SetTallyGreenItem(setValue, CameraModel.Instance.MasterCameraSource.CameraID);

                if (CameraModel.Instance.IsMultiSelect)
                {
                    foreach (CamSrcItem assignedCameraSource in CameraModel.Instance.AssignCameraSources.Values)
                    {
                        cameraSourceList.SetTallyGreenItem(setValue, assignedCameraSource.CameraID);
                    }
                }

                Console.WriteLine("Green true");
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region SubClass Callback
        /// <summary>
        /// When the camera model is locked, a checked parameter group is scrolled into view. When
        /// it is unlocked, the scroll position is left alone.
        /// </summary>
        protected void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Parameter_Group mmsChecked = sender as MMS_Parameter_Group;
                if (CameraModel.Instance.IsLocked)
                {
                    mmsChecked.BringIntoView();
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #endregion
        #endregion
    }
}
