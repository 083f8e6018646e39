/*
 * Backs a WPF page that edits which source ID each surface-panel button is assigned to, across
 * four columns per row and six bank types (Aux, ME1–ME4, MEPgmPst). On load it builds the row list
 * and picks the first row's first cell as MasterButtonMap. It then hooks PropertyChanged on every
 * row's four ButtonAssignmentID properties, so device-side changes refresh the displayed names
 * through SetButtonMappingName. Keypad, keyboard, knob and special-button input ends in
 * SetAllButtonAssignmentID or SetAllButtonAssignmentIDToDefault, which write into the shared
 * button lists for each listed button count and each selected bank. Panel events keep
 * CurrentButtonCountList in step with the connected panel, and count or bank changes move the
 * handlers across the change and refresh the filtered row view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;
using Devices;
using SharedEnums;
using Devices.CplParameters;
using UIShared.UIUpdate;
using MMS_Master.CustomControls;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Interaction logic for UserSetups_PPButtonMapping.xaml
    /// </summary>
    public partial class UserSetups_PPButtonMapping : PageBase
    {
        #region Members
        /// <summary>
        /// Backing field for both ViewModel and PageModel. The constructor sets it from the static
        /// UserSetups_PPButtonMapping_ViewModel.Instance. The PageModel setter can replace it, but
        /// that setter casts, so assigning any other PageModelBase type throws
        /// InvalidCastException.
        /// </summary>
        private UserSetups_PPButtonMapping_ViewModel _viewModel;
        /// <summary>
        /// Used only in UpdatePanelButtonCount, around the membership test and the SetButtonCount
        /// call. That code runs inside a dispatcher callback on the UI thread.
        /// </summary>
        private readonly object lockList = new object();
        /// <summary>
        /// Holds the delegate that SubscribeToLogicalSrcList registers, so
        /// UnsubscribeFromLogicalSrcList can pass the same instance back to
        /// UnsubscribeFromLogicalSources. Each SubscribeToLogicalSrcList call overwrites it with a
        /// new instance.
        /// </summary>
        private EventHandler logicallistReadyHandler;
        #endregion

        #region Contructor
        public UserSetups_PPButtonMapping()
        {
            try
            {
                // A new view model object becomes the binding source for the XAML bindings of this
                // page.
                this.DataContext = new UserSetups_PPButtonMapping_ViewModel();
                // Code-behind reads through _viewModel, which comes from the static Instance
                // rather than from the object assigned to DataContext on the line above. Bindings
                // and code-behind share state only when these are the same object.
                _viewModel = UserSetups_PPButtonMapping_ViewModel.Instance;
                // InitializeComponent must run before InitializeInput and before any handler
                // touches named controls such as AllCheckBox, Source_List or ButtonControl.
                this.InitializeComponent();
                InitializeInput();
                // Made once per page object, here rather than in OnLoaded. From now on every
                // MasterButtonMapChanged raised by the view model reaches OnMasterSourceIDChanged.
                ViewModel.MasterButtonMapChanged += OnMasterSourceIDChanged;
            }
            catch (System.Exception ex)
            {
                // A failure in any step, including XAML loading, is only logged, and the page
                // keeps whatever state the failing step left behind.
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Loaded and Unloaded Event Handlers
        /// <summary>
        /// Registers OnLogicalSourceListReady with the base page's logical-source notifications,
        /// then calls it once directly. The direct call fills in names even when the list was
        /// already complete before subscribing. Called from OnLoaded and Resubscribe; each call
        /// creates a new delegate and stores it in logicallistReadyHandler.
        /// </summary>
        private void SubscribeToLogicalSrcList()
        {
            logicallistReadyHandler = new EventHandler(OnLogicalSourceListReady);
            SubscribeToLogicalSources(logicallistReadyHandler);
            // for catch up because OnLogicalSourceListReady() may not be triggered by the events above
            OnLogicalSourceListReady(null, EventArgs.Empty);
        }

        /// <summary>
        /// Undoes SubscribeToLogicalSrcList with the stored delegate. Afterwards the field has the
        /// method removed from its own invocation list, which leaves it null when that method was
        /// its only entry.
        /// </summary>
        private void UnsubscribeFromLogicalSrcList()
        {
            UnsubscribeFromLogicalSources(logicallistReadyHandler);
            logicallistReadyHandler -= OnLogicalSourceListReady;
        }

        /// <summary>
        /// Runs when the view model reports a new master cell. It reads that cell's assignment ID
        /// and queues a logical-source update message, built by _uiUpdateMessageFactory for this
        /// page, on the shared UIUpdater queue. A null MasterButtonMap queues nothing, and a
        /// conversion failure is logged.
        /// </summary>
        private void OnMasterSourceIDChanged(string name)
        {
            try
            {
                if (ViewModel.MasterButtonMap != null)
                {
                    // Convert.ToInt16 gives 0 for a null Property and throws OverflowException
                    // outside -32768..32767. For example, a cell holding 12 queues source 12, and
                    // an empty cell queues source 0.
                    int selectedSourceID = Convert.ToInt16(ViewModel.MasterButtonMap.ButtonAssignmentID.Property);
                    var updateMsg = _uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, selectedSourceID);
                    UIUpdater.Instance.MessageQueue.Add(updateMsg);
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Wires up the page on load, in an order the later steps rely on. Subscriptions come
        /// first, then the collection view, source list and alias names. After that come the bank
        /// selection, the panel events, the row list and master cell, and the assignment-ID
        /// handlers. Last come the keypad and keyboard windows, the knob slot and a view refresh.
        /// Any exception stops the remaining steps and is logged.
        /// </summary>
        protected override void OnLoaded(object sender, RoutedEventArgs e)
        {
            try
            {
                SubscribeToLogicalSrcList();
                SubscribeToSystemModel();
                // Every later Refresh call goes through this field. If the resource is not found,
                // TryFindResource returns null and the Refresh at the end of this method throws.
                _BtnMapCollectionView = (CollectionViewSource)TryFindResource("ButtonMapViewSource");
                // Source_List is stored on the view model so that Keyboard_Enter and
                // ExecuteShowAllSelect can push filter text to it.
                ViewModel.SourceListInstance = Source_List;
                ViewModel.UpdateListSrcAliasNames();

                // When SelectedButtonMapType is empty, AddAllSelectedButtonMapType returns the six
                // banks in fixed order. Otherwise it returns the missing banks followed by the
                // previous selection.
                List<ButtonMappingIDType> selectedItems = new List<ButtonMappingIDType>();
                selectedItems = AddAllSelectedButtonMapType();
                ViewModel.SelectedButtonMapType = selectedItems;
                // The last entry becomes CurrentButtonMapType. For a fresh six-bank list that is
                // MePgmPst, at index 5.
                ViewModel.CurrentButtonMapType = ViewModel.SelectedButtonMapType[ViewModel.SelectedButtonMapType.Count - 1];

                // The button-count, panel-type and panel-status subscriptions are added each time
                // this method runs to this point.
                SubscribeToPanelButtonCount();
                SubscribeToPanelType();
                Devices.Panel.Instance.PanelStatusChanged += OnPanelStatusChanged;
                //Reset the default all selected
                AllCheckBox.IsChecked = true;
                // Outside the designer only: the row list and master selection depend on device
                // data.
                if (!MMSMasterHelper.IsInDesignMode)
                {
                    // Rebuilds ButtonMapItems before anything reads rows from it.
                    ViewModel.UpdateButtonMapItems();
                    // Selects row 1, column 1 as the initial master cell so that later writes have
                    // a MasterButtonMap. With no rows, MasterButtonMap keeps its previous value.
                    if (ViewModel.ButtonMapItems.Count > 0)
                    {
                        ViewModel.MasterButtonMap = ViewModel.ButtonMapItems[0].FirstButtonMap;
                        ViewModel.CurrentRowNumber = ViewModel.ButtonMapItems[0].Number;
                        ViewModel.CurrentColumnNumber = 1;
                    }
                }
                // Must follow UpdateButtonMapItems so the handlers attach to the rows just built.
                // It also pushes each row's current IDs into the displayed names.
                SubscribeToBtnAssignIDPropChanged();

                // A new keypad window is created on each run. Its Enter, Cancel, Trim and
                // StopUpdateTextInput events drive assignment writes and the link between knob and
                // keypad text.
                _keypad = new SWR_Num_Input();
                _keypad.Enter += Keypad_Enter;
                _keypad.Cancel += Keypad_Cancel;
                _keypad.Trim += OnKeypad_Trim;
                _keypad.StopUpdateTextInput += OnStopUpdateTextInput;
                // Owning the dialog by the main window keeps it above that window while open.
                _keypad.Owner = Application.Current.MainWindow;

                // The text keyboard only needs Enter, which applies the logical-source filter.
                _keyboard = new SWR_Keyboard_Input();
                _keyboard.Enter += Keyboard_Enter;
                _keyboard.Owner = Application.Current.MainWindow;

                // Slot 0 of KnobControls holds the source-number knob from load onward;
                // OnCanvasVisibleChanged later rewrites slots 0 and 1.
                ViewModel.KnobControls[0] = SourceNumber_Select_Knob;
                // Re-runs the row filter now that counts, banks and the master cell are set.
                _BtnMapCollectionView.View.Refresh();
                base.OnLoaded(sender, e);
                // Detaches this handler from Loaded, but only after a full pass. If an earlier
                // step threw, it stays attached and runs again on the next load.
                this.Loaded -= OnLoaded;
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Attaches one handler per column to every row's four ButtonAssignmentID properties and
        /// pushes each current value into the view model's names. A row index comes from bits 12–19
        /// of the property's DID; for columns two to four it is reduced by one, two or three times
        /// the row count. Example with 35 rows: a second-column DID whose bits 12–19 hold 40 gives
        /// 40 - 35 = 5. Calling this twice without UnsubscribeToBtnAssignIDPropChanged in between
        /// attaches each handler twice.
        /// </summary>
        private void SubscribeToBtnAssignIDPropChanged()
        {
            try
            {
                int srcID = 0;
                // Subscribe property changed event to check item state
                foreach (var buttonMapItem in ViewModel.ButtonMapItems)
                {
                    DeviceProperty buttonMapObj = buttonMapItem.FirstButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj.PropertyChanged += OnFirstBtnAssignIDChanged;

                    DeviceProperty buttonMapObj1 = buttonMapItem.SecondButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj1.PropertyChanged += OnSecondBtnAssignIDChanged;

                    DeviceProperty buttonMapObj2 = buttonMapItem.ThirdButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj2.PropertyChanged += OnThirdBtnAssignIDChanged;

                    DeviceProperty buttonMapObj3 = buttonMapItem.FourthButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj3.PropertyChanged += OnFourthBtnAssignIDChanged;

                    // A null Property means no value yet, and that cell's name is left as it was.
                    if (buttonMapObj.Property != null)
                    {
                        // Masking with 0xFF000 and shifting right by 12 keeps bits 12–19; for
                        // instance a DID of 0x05123 gives 0x05000 >> 12 = 5.
                        srcID = (((int)buttonMapObj.DID & 0xFF000) >> 12);
                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.First);
                    }
                    if (buttonMapObj1.Property != null)
                    {
                        srcID = (((int)buttonMapObj1.DID & 0xFF000) >> 12);
                        // Second-column DIDs follow the first-column block, so subtracting the row
                        // count turns them back into a row index.
                        srcID -= ViewModel.ButtonMapItems.Count;

                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj1.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Second);
                    }
                    if (buttonMapObj2.Property != null)
                    {
                        srcID = (((int)buttonMapObj2.DID & 0xFF000) >> 12);
                        // Third column: subtract twice the row count. With 20 rows, 47 becomes 7.
                        srcID -= (ViewModel.ButtonMapItems.Count * 2);

                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj2.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Third);
                    }
                    if (buttonMapObj3.Property != null)
                    {
                        srcID = (((int)buttonMapObj3.DID & 0xFF000) >> 12);
                        // Fourth column: subtract three times the row count. With 15 rows, 49
                        // becomes 4.
                        srcID -= (ViewModel.ButtonMapItems.Count * 3);
                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj3.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Fourth);
                    }

                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Removes the four handlers from each row currently in ButtonMapItems. It only reaches
        /// rows present at the time of the call. That is why callers run it before changing the
        /// count or bank, and run the subscribe method afterward.
        /// </summary>
        private void UnsubscribeToBtnAssignIDPropChanged()
        {
            try
            {
                // Unsubscribe property changed event
                foreach (var buttonMapItem in ViewModel.ButtonMapItems)
                {
                    DeviceProperty buttonMapObj = buttonMapItem.FirstButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj.PropertyChanged -= OnFirstBtnAssignIDChanged;

                    DeviceProperty buttonMapObj1 = buttonMapItem.SecondButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj1.PropertyChanged -= OnSecondBtnAssignIDChanged;

                    DeviceProperty buttonMapObj2 = buttonMapItem.ThirdButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj2.PropertyChanged -= OnThirdBtnAssignIDChanged;

                    DeviceProperty buttonMapObj3 = buttonMapItem.FourthButtonMap.ButtonAssignmentID as DeviceProperty;
                    buttonMapObj3.PropertyChanged -= OnFourthBtnAssignIDChanged;
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Refreshes a row's first-column name when its assignment ID changes. Changes on a DID
        /// that is not in any selected bank's list for the current button count are ignored. The
        /// value is converted before that test, so a non-numeric Property throws and is logged even
        /// for an ignored DID.
        /// </summary>
        private void OnFirstBtnAssignIDChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                IProperty changedObj = sender as IProperty;
                // Convert.ToInt32 of a null Property gives 0.
                int newSrcID = Convert.ToInt32(changedObj.Property);
                if (!isItemInActiveListByDID(changedObj.DID))
                    return;
                // The first column needs no subtraction: the masked DID bits are the row index
                // directly.
                int controlIndex = (((int)changedObj.DID & 0xFF000) >> 12);
               
                ViewModel.SetButtonMappingName(controlIndex, newSrcID, UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.First);
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same steps as OnFirstBtnAssignIDChanged for the second column. The row index is the
        /// masked DID bits minus ButtonMapItems.Count.
        /// </summary>
        private void OnSecondBtnAssignIDChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                IProperty changedObj = sender as IProperty;
                int newSrcID = Convert.ToInt32(changedObj.Property);
                if (!isItemInActiveListByDID(changedObj.DID))
                    return;
                int controlIndex = (((int)changedObj.DID & 0xFF000) >> 12);
                // With 25 rows, masked bits of 31 give row index 6.
                controlIndex -= ViewModel.ButtonMapItems.Count;

                ViewModel.SetButtonMappingName(controlIndex, newSrcID, UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Second);
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same steps for the third column, with twice the row count subtracted.
        /// </summary>
        private void OnThirdBtnAssignIDChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                IProperty changedObj = sender as IProperty;
                int newSrcID = Convert.ToInt32(changedObj.Property);
                if (!isItemInActiveListByDID(changedObj.DID))
                    return;
                int controlIndex = (((int)changedObj.DID & 0xFF000) >> 12);
                // With 20 rows, masked bits of 45 give row index 5.
                controlIndex -= (ViewModel.ButtonMapItems.Count * 2);

                ViewModel.SetButtonMappingName(controlIndex, newSrcID, UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Third);
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same steps for the fourth column, with three times the row count subtracted.
        /// </summary>
        private void OnFourthBtnAssignIDChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                IProperty changedObj = sender as IProperty;
                int newSrcID = Convert.ToInt32(changedObj.Property);
                if (!isItemInActiveListByDID(changedObj.DID))
                    return;
                int controlIndex = (((int)changedObj.DID & 0xFF000) >> 12);
                // With 15 rows, masked bits of 50 give row index 5.
                controlIndex -= (ViewModel.ButtonMapItems.Count * 3);

                ViewModel.SetButtonMappingName(controlIndex, newSrcID, UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Fourth);
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Hooks PanelButtonCountChanged to the panel's button-count properties, using the panel
        /// type known to the window model at load time. OnPanelTypeChanged later repeats the
        /// hookup, keyed by panel name, with a remove-then-add.
        /// </summary>
        private void SubscribeToPanelButtonCount()
        {
            // A BririlorPanel follows only the ME count, not the AUX count.
            if (MMS_Window_Model.GetInstance().PanelType != E_PanelType.BririlorPanel)
            {
                Devices.Panel.Instance.State["PANEL.BUTTONCOUNT.AUX"].PropertyChanged += PanelButtonCountChanged;
            }
            
            // The ME count is hooked for every panel type.
            Devices.Panel.Instance.State["PANEL.BUTTONCOUNT.ME"].PropertyChanged += PanelButtonCountChanged;
        }
        /// <summary>
        /// Each OnLoaded run attaches OnPanelTypeChanged, which rebinds the button-count handlers
        /// when the panel type changes.
        /// </summary>
        private void SubscribeToPanelType()
        {
            Devices.Panel.Instance.PanelTypeChanged += OnPanelTypeChanged;
        }
        /// <summary>
        /// Applies one reported button count with the given fallback by forwarding to
        /// UpdatePanelButtonCount; it attaches no handler.
        /// </summary>
        private void SubscribeToPanelButtonCount(PanelDeviceProperty newButtonCount, int defaultButtonCount)
        {
            UpdatePanelButtonCount(newButtonCount, defaultButtonCount);
        }

        /// <summary>
        /// Queued at Background priority, so it runs on the UI thread after pending higher-priority
        /// work. A null property does nothing. An empty string or a negative report keeps the
        /// fallback count. A report of 0 is stored as 0 and then skipped. A count already in
        /// CurrentButtonCountList is left alone; any other positive count is added through
        /// SetButtonCount. Example on a TakoPanel: "25" adds 25, and "-3" adds the fallback 15
        /// unless 15 is listed.
        /// </summary>
        private void UpdatePanelButtonCount(PanelDeviceProperty buttonCount, int defaultButtonCount)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Background,
           new Action(() =>
           {
               int buttonCountInt = defaultButtonCount;
               if (buttonCount != null)
               {
                   if (!string.IsNullOrEmpty((string)buttonCount.Property))
                   {
                       // Parsed twice, once to test the sign and once to store it. "-3" keeps
                       // defaultButtonCount, while "0" replaces it with 0.
                       if (Convert.ToInt16(buttonCount.Property) >= 0)
                           buttonCountInt = Convert.ToInt16((string)buttonCount.Property);
                   }

                   lock (lockList)
                   {
                       // Only a positive count not already listed reaches SetButtonCount.
                       // SetButtonCount toggles, so calling it with a listed count would remove
                       // that count.
                       if (buttonCountInt > 0)
                       {
                           if (!ViewModel.CurrentButtonCountList.Contains(buttonCountInt))
                           {
                               SetButtonCount(buttonCountInt);
                           }
                       }
                   }
               }
           }));
        }

        /// <summary>
        /// Handles a change of either PANEL.BUTTONCOUNT property. The first report while
        /// firstPanelButtonMessage is set clears CurrentButtonCountList, so the panel's counts
        /// replace whatever was selected before. Later reports are added alongside. A null Property
        /// is ignored and leaves the flag set.
        /// </summary>
        private void PanelButtonCountChanged(object sender, PropertyChangedEventArgs e)
        {
            PanelDeviceProperty changedObj = sender as PanelDeviceProperty;
            if (changedObj.Property != null)
            {
                if (firstPanelButtonMessage)
                {
                    // The list is cleared directly, without SetButtonCount, so CurrentButtonCount
                    // and the handlers catch up the next time SetButtonCount runs.
                    ViewModel.CurrentButtonCountList.Clear();
                    firstPanelButtonMessage = false;
                }
                // Fallback sizes for an empty or negative report: 15 for TakoPanel, 20 for
                // BririlorPanel, 35 for any other type.
                if(MMS_Window_Model.GetInstance().PanelType == E_PanelType.TakoPanel)
                {
                    SubscribeToPanelButtonCount(changedObj, 15);
                }
                else if (MMS_Window_Model.GetInstance().PanelType == E_PanelType.BririlorPanel)
                {
                    SubscribeToPanelButtonCount(changedObj, 20);
                }
                else
                {
                    SubscribeToPanelButtonCount(changedObj, 35);
                }
            }
        }
        /// <summary>
        /// Copies each panel status text to the window's StaticMessage. When the text equals the
        /// localized NoPanelCom message, the next button-count report starts a new count list.
        /// </summary>
        private void OnPanelStatusChanged(object sender, Devices.Panel.PanelMessageEventArgs e)
        {
            try
            {
                MMS_Window_Model.GetInstance().StaticMessage = e.PanelMessage;
                // The comparison is against the text of the localized node, so it depends on the
                // panel sending the same localized string.
                if (e.PanelMessage.Equals(MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(
                                   "//MMS_Master/Message/NoPanelCom")
                                   .InnerText))
                {
                    firstPanelButtonMessage = true; //Reset the flag to show button count message
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Runs when the panel reports a new type; e.PanelMessage carries the type name. Setting
        /// firstPanelButtonMessage means the next count report clears CurrentButtonCountList before
        /// adding to it. Each removal takes off one handler instance, and the following addition
        /// puts one back.
        /// </summary>
        private void OnPanelTypeChanged(object sender, Devices.Panel.PanelMessageEventArgs e)
        {
            try
            {
                firstPanelButtonMessage = true; //Reset the flag to show button count message

                string panelType = e.PanelMessage;
                //Remove the event and then add again to prevent subscriber from being subscribed twice
                Devices.Panel.Instance.State["PANEL.BUTTONCOUNT.AUX"].PropertyChanged -= PanelButtonCountChanged;
                Devices.Panel.Instance.State["PANEL.BUTTONCOUNT.ME"].PropertyChanged -= PanelButtonCountChanged;

                // The same rule keyed by the panel name string: ZEPHYR and BRIRILOR follow only the
                // ME count.
                if (!panelType.Equals("ZEPHYR") && !panelType.Equals("BRIRILOR"))
                {
                    Devices.Panel.Instance.State["PANEL.BUTTONCOUNT.AUX"].PropertyChanged += PanelButtonCountChanged;
                }
                Devices.Panel.Instance.State["PANEL.BUTTONCOUNT.ME"].PropertyChanged += PanelButtonCountChanged;
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Derives a count from the module list's crossbar type: Fifteen gives 15, Twenty 20,
        /// TwentyFive 25 and ThirtyFive 35. Any other type leaves 0 and nothing changes. The count
        /// goes through SetButtonCount, which toggles, so calling this when that count is already
        /// listed removes it.
        /// </summary>
        public void SetDefaultButtonCount()
        {
            try
            {

                E_CrossbarTypes crossBarType = Devices.Panel.Instance.ModuleList.CrossBarType;
                int defaultButtonCount = 0;

                switch (crossBarType)
                {
                    case E_CrossbarTypes.Fifteen:
                        defaultButtonCount = 15;
                        break;
                    case E_CrossbarTypes.Twenty:
                        defaultButtonCount = 20;
                        break;
                    case E_CrossbarTypes.TwentyFive:
                        defaultButtonCount = 25;
                        break;
                    case E_CrossbarTypes.ThirtyFive:
                        defaultButtonCount = 35;
                        break;
                }
                if (defaultButtonCount > 0)
                {
                    SetButtonCount(defaultButtonCount);
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Applies keyboard text as the logical-source filter, on both the filter model and the
        /// source-list control, then hides the keyboard. A null value instead sets a localized
        /// prompt as the header and leaves the keyboard open. After an exception the keyboard is
        /// hidden once the error is logged.
        /// </summary>
        private void Keyboard_Enter(object sender, object value)
        {
            try
            {
                if (value != null)
                {
                    string filterText = value.ToString();
                    ViewModel.LogSrcFilterModel.FilterText = filterText;
                    ViewModel.SourceListInstance.SetFilterText(filterText);
                    _keyboard.Visibility = Visibility.Collapsed;
                }
                else
                {
                    _keyboard.HeaderMsg = MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode(
                                "//MMS_Master/UserSetups/PanelPrefs/KeyboardMsg").InnerText;

                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                _keyboard.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Handles Enter on the numeric keypad. The sender replaces _keypad, so
        /// SetAllButtonAssignmentIDToDefault reads the data type of the keypad that raised the
        /// event. A dot entry resets the selected cells to their defaults. Any other value must
        /// parse as an int; otherwise int.Parse throws, nothing is written and the keypad stays
        /// visible. Example: entering 12 writes 12 into the master cell for each listed count and
        /// selected bank.
        /// </summary>
        private void Keypad_Enter(object sender, object Value)
        {
            try
            {
                _keypad = (SWR_Num_Input)sender;
                if (!MMSMasterHelper.IsDot(Value))
                {
                    SetAllButtonAssignmentID(int.Parse(Value.ToString()));
                }
                else
                {
                    SetAllButtonAssignmentIDToDefault();
                }
                // Reached only when the write path did not throw.
                _keypad.Visibility = Visibility.Collapsed;
                // Reset the value to default value of the current knob 
                // because the logical source might have been changed
                PageModel.MasterKnobControl = null;
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Applies a trimmed keypad value at once without closing the keypad; a dot value writes
        /// nothing. When the keypad reports IsUpdateStopAwhile, the knob-to-keypad text link is
        /// attached again on the last knob opened. OnStopUpdateTextInput detaches one instance per
        /// call.
        /// </summary>
        private void OnKeypad_Trim(object sender, object Value)
        {
            try
            {
                if (!MMSMasterHelper.IsDot(Value))
                {
                    _keypad = (SWR_Num_Input)sender;
                    SetAllButtonAssignmentID(int.Parse(Value.ToString()));
                }
                if (_keypad.IsUpdateStopAwhile)
                {
                    // Uses _currentKeypadKnob, which OnExecuteKnobValueEnter set when the keypad
                    // was opened.
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Writes nothing. Only the master knob reference is cleared, as on Enter.
        /// </summary>
        private void Keypad_Cancel(object sender)
        {
            try
            {
                // Reset the value to default value of the current knob 
                // because the logical source might have been changed
                PageModel.MasterKnobControl = null;
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #region Filter Events
        /// <summary>
        /// Opens the text keyboard preloaded with the filter knob's value and title. ShowDialog
        /// blocks until the keyboard closes, and Keyboard_Enter applies the filter. The knob
        /// becomes MasterKnobControl even when its value is null and no dialog opens.
        /// </summary>
        protected void OnExecuteFilterKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                MMS_Knob_Control tempKnob = sender as MMS_Knob_Control;
                PageModel.MasterKnobControl = tempKnob;
                if (tempKnob.KnobValue != null)
                {
                    _keyboard.Input = tempKnob.KnobValue;
                    _keyboard.HeaderMsg = tempKnob.Title.ToString();
                    _keyboard.ShowDialog();
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Opens the numeric keypad for the clicked knob and loads it with the knob's value, title,
        /// range and the property it edits. The knob becomes MasterKnobControl first, and stays so
        /// when its value is null and no keypad opens.
        /// </summary>
        protected void OnExecuteKnobValueEnter(object sender, MouseButtonEventArgs e)
        {
            try
            {
                _currentKeypadKnob = sender as MMS_Knob_Control;
                // knobProp is null when KnobProperty is not a DeviceProperty; it is stored in Tag
                // either way.
                DeviceProperty knobProp = _currentKeypadKnob.KnobProperty as DeviceProperty;

                // Hold the reference to current knob control.
                PageModel.MasterKnobControl = _currentKeypadKnob;

                if (_currentKeypadKnob.KnobValue != null)
                {
                    _keypad.Input = _currentKeypadKnob.KnobValue;
                    _keypad.HeaderMsg = _currentKeypadKnob.Title.ToString();
                    // Tag carries the DeviceProperty so the keypad side can tell which property
                    // the entry targets.
                    _keypad.Tag = knobProp; // stores the property which it is going to be change

                    // The keypad gets the knob's maximum and minimum, copied at open time.
                    _keypad.KnobMax = _currentKeypadKnob.KnobValueMax;
                    _keypad.KnobMin = _currentKeypadKnob.KnobValueMin;

                    // Attached before the modal ShowDialog so turning the knob while the keypad is
                    // open updates its text. OnStopUpdateTextInput or the close detaches it.
                    _currentKeypadKnob.KnobValueChanged += OnKeypadTextInputUpdated;

                    _keypad.ShowDialog();
                    // Runs after the modal dialog returns and removes one instance of the link
                    // handler.
                    _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Turns a knob event into an assignment write. A hardware knob reports a step that is
        /// added to the knob's current value, so current 10 plus step 2 gives 12; an on-screen knob
        /// reports the new value itself. With filtering on, the filter model picks the next source
        /// from the current value and the turn direction, and nothing is written if it finds none.
        /// The knob then becomes MasterKnobControl.
        /// </summary>
        protected void OnKnobValueSet(object sender, object Value)
        {
            try
            {
                MMS_Knob_Control tempKnob = (MMS_Knob_Control)sender;
                _isKnobHardware = tempKnob.IsKnobHardware;
                // The knob's current value must convert to an int; a non-numeric KnobValue throws
                // and is logged before anything is written.
                int currentKnobFilterID = Convert.ToInt32(tempKnob.KnobValue);
                int newKnobFilterID;

                if (_isKnobHardware)
                {
                    newKnobFilterID = currentKnobFilterID + Convert.ToInt32(Value);
                    _isKnobHardware = false;
                }
                else
                {
                    newKnobFilterID = Convert.ToInt32(Value);
                }

                if (ViewModel.LogSrcFilterModel.IsFilter)
                {
                    // -32768 is short.MinValue, used only as a start value: GetSourceInt sets it
                    // through out, and its return value decides whether it is used.
                    short filteredNewSrcID = -32768;
                    if (ViewModel.LogSrcFilterModel.GetSourceInt(tempKnob.IsValueIncrease, currentKnobFilterID, out filteredNewSrcID))
                    {
                        _isKnobHardware = false;
                        SetKnobValue(_isKnobHardware, filteredNewSrcID);
                    }
                }
                else
                {
                    SetKnobValue(_isKnobHardware, newKnobFilterID);
                }
                
                // Hold the reference to current knob control.
                if (PageModel.MasterKnobControl != tempKnob)
                    PageModel.MasterKnobControl = tempKnob;
                // Cleared before a normal return so the next event starts from the knob's own
                // IsKnobHardware.
                _isKnobHardware = false;
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Chooses the write path. The plain SetAllButtonAssignmentID maps the master index onto
        /// each listed button count. The two-argument overload uses that index unchanged and
        /// subtracts the knob's current value when _isKnobHardware is set.
        /// </summary>
        private void SetKnobValue(bool isKnobHardware, int newValue)
        {
            if (isKnobHardware)
            {
                SetAllButtonAssignmentID(newValue, true);
            }
            else
            {
                SetAllButtonAssignmentID(newValue);
            }
        }

        /// <summary>
        /// Mirrors a knob value into the open keypad's text while the link is attached. A null
        /// value makes ToString throw, and the error is logged.
        /// </summary>
        protected void OnKeypadTextInputUpdated(object sender, object value)
        {
            try
            {
                _keypad.UpdateTextInput(value.ToString());
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Raised by the keypad to stop mirroring; detaches one instance of
        /// OnKeypadTextInputUpdated from the last knob opened with the keypad. Before any knob was
        /// opened, _currentKeypadKnob is null and the attempt is logged.
        /// </summary>
        protected void OnStopUpdateTextInput(object sender, object Value)
        {
            try
            {
                _currentKeypadKnob.KnobValueChanged -= OnKeypadTextInputUpdated;
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Canvas Event Handlers
        //Because the bring into view of scroll viewer will let the other to bring into view too
        private delegate void BringIntoVieweCallBack(int sourceAliasID);
        //SetButtonCount sometimes update a list which is in a different as the UI so we need to invole the function to solve the problem;
        private delegate void SetButtonCountCallBack(int buttonCount);

        /// <summary>
        /// Acts only when a canvas becomes visible, that is, when NewValue is true. It clears
        /// MasterKnobControl and sets knob slots 0 and 1 to the source-number and source-filter
        /// knobs for the canvas named SourceCanvas. Any other canvas empties both slots, and hiding
        /// a canvas changes nothing.
        /// </summary>
        protected void OnCanvasVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            try
            {
                bool isValueChanged = Convert.ToBoolean(e.NewValue);
                if (isValueChanged)
                {
                    PageModel.MasterKnobControl = null; // No default value for button mapping

                    FrameworkElement canvas = sender as FrameworkElement;
                    switch (canvas.Name)
                    {
                        case "SourceCanvas":
                            PageModel.KnobControls[0] = SourceNumber_Select_Knob;
                            PageModel.KnobControls[1] = SourceFilter_Select_Knob;
                            break;
                        default:
                            PageModel.KnobControls[0] = null;
                            PageModel.KnobControls[1] = null;
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Scrolls the checked toggle button into view within its enclosing ScrollViewer.
        /// </summary>
        protected void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button checkedButton = sender as MMS_Toggle_Button;
                checkedButton.BringIntoView();
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #endregion

        /// <summary>
        /// Rebuilds the source alias names, then each row's four displayed mapping names from the
        /// current assignment IDs. It uses the same DID-to-row arithmetic as
        /// SubscribeToBtnAssignIDPropChanged, then asks the view model to set the master logical
        /// source. It is called directly with a null sender from SubscribeToLogicalSrcList, so it
        /// must not depend on sender.
        /// </summary>
        private void OnLogicalSourceListReady(object sender, EventArgs e)
        {
            try
            {
                // Alias names are refreshed first so that the names set below resolve against the
                // new list.
                ViewModel.UpdateListSrcAliasNames();
                int srcID = 0;
                foreach (var buttonMapItem in ViewModel.ButtonMapItems)
                {
                    DeviceProperty buttonMapObj = buttonMapItem.FirstButtonMap.ButtonAssignmentID as DeviceProperty;

                    DeviceProperty buttonMapObj1 = buttonMapItem.SecondButtonMap.ButtonAssignmentID as DeviceProperty;

                    DeviceProperty buttonMapObj2 = buttonMapItem.ThirdButtonMap.ButtonAssignmentID as DeviceProperty;

                    DeviceProperty buttonMapObj3 = buttonMapItem.FourthButtonMap.ButtonAssignmentID as DeviceProperty;

                    // Cells whose Property is null keep their existing names.
                    if (buttonMapObj.Property != null)
                    {
                        srcID = (((int)buttonMapObj.DID & 0xFF000) >> 12);
                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.First);
                    }
                    if (buttonMapObj1.Property != null)
                    {
                        srcID = (((int)buttonMapObj1.DID & 0xFF000) >> 12);
                        // Second-column offset: with 35 rows, 38 becomes 3.
                        srcID -= ViewModel.ButtonMapItems.Count;

                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj1.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Second);
                    }
                    if (buttonMapObj2.Property != null)
                    {
                        srcID = (((int)buttonMapObj2.DID & 0xFF000) >> 12);
                        srcID -= (ViewModel.ButtonMapItems.Count * 2);

                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj2.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Third);
                    }
                    if (buttonMapObj3.Property != null)
                    {
                        srcID = (((int)buttonMapObj3.DID & 0xFF000) >> 12);
                        srcID -= (ViewModel.ButtonMapItems.Count * 3);
                        ViewModel.SetButtonMappingName(srcID, Convert.ToInt32(buttonMapObj3.Property),
                            UserSetups_PPButtonMapping_ViewModel.ButtonMappingType.Fourth);
                    }
                }
                // Runs after each row has been refreshed.
                ViewModel.SetMasterLogicalSource();
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region Commands
        /// <summary>
        /// Static routed commands identified by name and owner type. The Execute methods further
        /// down take ExecutedRoutedEventArgs, the handler signature for such commands.
        /// </summary>
        public static RoutedCommand ButtonCountSelect = new RoutedCommand("ButtonCountSelect", typeof(UserSetups_PPButtonMapping));
        public static RoutedCommand ButtonMapSelect = new RoutedCommand("ButtonMapSelect", typeof(UserSetups_PPButtonMapping));
        public static RoutedCommand SpecialButtonSelect = new RoutedCommand("SpecialButtonSelect", typeof(UserSetups_PPButtonMapping));
        public static RoutedCommand SourceSelect = new RoutedCommand("SourceSelect", typeof(UserSetups_PPButtonMapping));
        public static RoutedCommand LockSelect = new RoutedCommand("LockSelect", typeof(UserSetups_PPButtonMapping));
        public static RoutedCommand ShowAllSelect = new RoutedCommand("ShowAllSelect", typeof(UserSetups_PPButtonMapping));
        #endregion

        #region Check Box Select
        /// <summary>
        /// Updates the set of selected banks from a check box whose Tag is Aux, ME1–ME4, MEPgmPst
        /// or All. It edits a copy of SelectedButtonMapType, keeps AllCheckBox in step, then swaps
        /// the copy into the view model. While at least one bank remains, the last one becomes
        /// CurrentButtonMapType, with the handlers moved across the change. The row view is
        /// refreshed in all cases. Example: unchecking ME2 from all six leaves five, clears All,
        /// and keeps the last remaining entry current.
        /// </summary>
        private void OnBanksClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box_Simple checkBox = sender as MMS_Check_Box_Simple;
                var tag = checkBox.Tag as string;
                // A copy is needed because SelectedButtonMapType is cleared below, which would
                // otherwise empty the list being built.
                List<ButtonMappingIDType> tempSelectedType = new List<ButtonMappingIDType>(ViewModel.SelectedButtonMapType);

                if (checkBox.IsChecked == true)
                {
                    switch (tag)
                    {
                        case "Aux":
                            tempSelectedType.Add(ButtonMappingIDType.Aux);
                            break;
                        case "ME1":
                            tempSelectedType.Add(ButtonMappingIDType.Me1);
                            break;
                        case "ME2":
                            tempSelectedType.Add(ButtonMappingIDType.Me2);
                            break;
                        case "ME3":
                            tempSelectedType.Add(ButtonMappingIDType.Me3);
                            break;
                        case "ME4":
                            tempSelectedType.Add(ButtonMappingIDType.Me4);
                            break;
                        case "MEPgmPst":
                            tempSelectedType.Add(ButtonMappingIDType.MePgmPst);
                            break;
                        case "All":
                            // All rebuilds the list with every bank, keeping previously selected
                            // ones at the end in their order.
                            tempSelectedType = AddAllSelectedButtonMapType();
                            break;
                    }
                    // Six is the number of bank types, so a list of six re-checks All.
                    if (tempSelectedType.Count == 6)
                        AllCheckBox.IsChecked = true;
                    
                }
                else
                {
                    switch (tag)
                    {
                        case "Aux":
                            tempSelectedType.Remove(ButtonMappingIDType.Aux);
                            break;
                        case "ME1":
                            tempSelectedType.Remove(ButtonMappingIDType.Me1);
                            break;
                        case "ME2":
                            tempSelectedType.Remove(ButtonMappingIDType.Me2);
                            break;
                        case "ME3":
                            tempSelectedType.Remove(ButtonMappingIDType.Me3);
                            break;
                        case "ME4":
                            tempSelectedType.Remove(ButtonMappingIDType.Me4);
                            break;
                        case "MEPgmPst":
                            tempSelectedType.Remove(ButtonMappingIDType.MePgmPst);
                            break;
                        case "All":
                            // Unchecking All empties the selection. The assignment writers only
                            // touch selected banks, so later writes change nothing until a bank is
                            // checked again.
                            tempSelectedType.Clear();
                            break;
                    }
                    // Any list shorter than six clears All.
                    if (tempSelectedType.Count < 6)
                        AllCheckBox.IsChecked = false;
                }

                // Clear runs on the old list object; anything still holding that object sees it
                // empty.
                ViewModel.SelectedButtonMapType.Clear();
                ViewModel.SelectedButtonMapType = tempSelectedType;

                // With no bank selected, the current type and the handlers stay as they were.
                if (ViewModel.SelectedButtonMapType.Count != 0)
                {
                    UnsubscribeToBtnAssignIDPropChanged();
                
                    // Handlers come off before CurrentButtonMapType changes and go back on after
                    // it, so they end up on the rows ButtonMapItems holds then.
                    ViewModel.CurrentButtonMapType = ViewModel.SelectedButtonMapType[ViewModel.SelectedButtonMapType.Count - 1];
                
                    SubscribeToBtnAssignIDPropChanged();
                }

                _BtnMapCollectionView.View.Refresh();
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Command Methods
        /// <summary>
        /// Toggles the count given as command parameter in CurrentButtonCountList. A parameter that
        /// is not integer text makes int.Parse throw FormatException, and this method has no catch.
        /// </summary>
        private void ExecuteButtonCountSelect(object sender, ExecutedRoutedEventArgs e)
        {
            int buttonCountInt = int.Parse(e.Parameter.ToString());
            SetButtonCount(buttonCountInt);
        }

        // Event hanlder for the button count check box
        private void OnButtonCountSelect(object sender, RoutedEventArgs e)
        {
            // The check box Tag carries the count as text, such as "25". Each click, checking or
            // unchecking, toggles it in or out of CurrentButtonCountList through SetButtonCount.
            MMS_Check_Box_Simple checkBox = sender as MMS_Check_Box_Simple;
            var tag = checkBox.Tag as string;
            int buttonCountInt = int.Parse(tag);
            SetButtonCount(buttonCountInt);
        }

        /// <summary>
        /// Makes the clicked cell the master cell. The button's Tag holds the 1-based row number
        /// and Tag2 the column, 1 to 4. The previous cell's check flag is cleared before the new
        /// one is set, so only the new cell keeps its flag from this change. The cell's assignment
        /// ID is then sent to the view model's logical-source selection.
        /// </summary>
        private void ExecuteButtonMapSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Toggle_Button button = e.OriginalSource as MMS_Toggle_Button;
                SurfacePanelMappingButton maplist = e.Parameter as SurfacePanelMappingButton;

                // The previous row and column are read before they are overwritten; they choose
                // the flag to clear.
                int _rowNumber = ViewModel.CurrentRowNumber;
                int _columnNumber = ViewModel.CurrentColumnNumber;

                // The cast requires Tag to hold a boxed int; Tag2 is parsed from its text.
                ViewModel.CurrentRowNumber = (int)button.Tag;
                ViewModel.CurrentColumnNumber = int.Parse(button.Tag2.ToString());              
                ViewModel.MasterButtonMap = maplist;

                if (_columnNumber == 1)
                {
                    // Rows are 1-based, so row r is ButtonMapItems[r - 1].
                    ViewModel.ButtonMapItems[_rowNumber - 1].FirstButtonIsCheck = false;
                }
                else if (_columnNumber == 2)
                {
                    ViewModel.ButtonMapItems[_rowNumber - 1].SecondButtonIsCheck = false;
                }
                else if (_columnNumber == 3)
                {
                    ViewModel.ButtonMapItems[_rowNumber - 1].ThirdButtonIsCheck = false;
                }
                else if (_columnNumber == 4)
                {
                    ViewModel.ButtonMapItems[_rowNumber - 1].FourthButtonIsCheck = false;
                }

                // Check the item which is selected
                if (ViewModel.CurrentColumnNumber == 1)
                {
                    ViewModel.ButtonMapItems[ViewModel.CurrentRowNumber - 1].FirstButtonIsCheck = true;
                }
                else if (ViewModel.CurrentColumnNumber == 2)
                {
                    ViewModel.ButtonMapItems[ViewModel.CurrentRowNumber - 1].SecondButtonIsCheck = true;
                }
                else if (ViewModel.CurrentColumnNumber == 3)
                {
                    ViewModel.ButtonMapItems[ViewModel.CurrentRowNumber - 1].ThirdButtonIsCheck = true;
                }
                else if (ViewModel.CurrentColumnNumber == 4)
                {
                    ViewModel.ButtonMapItems[ViewModel.CurrentRowNumber - 1].FourthButtonIsCheck = true;
                }
                // Convert.ToInt16 maps a null Property to 0.
                ViewModel.UpdateSelectedLogicalSource(Convert.ToInt16(maplist.ButtonAssignmentID.Property));
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Maps special-button names to fixed negative IDs: Delegate -1, SecondShift -2, ThirdShift
        /// -3 and FourthShift -4. None maps to 0, SameAsFirst to the current row's first-column ID,
        /// and unknown names do nothing. A negative ID makes the writers fill all four columns of
        /// the row at once.
        /// </summary>
        private void ExecuteSpecialButtonSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                string targetValue = e.Parameter as string;
                switch (targetValue)
                {
                    case "Delegate":
                        SetAllButtonAssignmentID(-1);
                        break;
                    case "SecondShift":
                        SetAllButtonAssignmentID(-2);
                        break;
                    case "ThirdShift":
                        SetAllButtonAssignmentID(-3);
                        break;
                    case "FourthShift":
                        SetAllButtonAssignmentID(-4);
                        break;
                    case "SameAsFirst":
                        // SameAsFirst takes the current row's first-column value and writes it
                        // through the usual path. A negative first-column ID therefore fills all
                        // four columns.
                        int firstButtonMap = Convert.ToInt32(ViewModel.ButtonMapItems[ViewModel.CurrentRowNumber - 1].FirstButtonMap.ButtonAssignmentID.Property);
                        SetAllButtonAssignmentID(firstButtonMap);
                        break;
                    case "None":
                        SetAllButtonAssignmentID(0);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Writes the chosen source ID into the selected cells, then queues a logical-source update
        /// for it. The write comes first, so the value is in place before the message is queued.
        /// </summary>
        private void OnSourceIDSelect(int selectedID)
        {
            SetAllButtonAssignmentID(selectedID);
            var updateMsg = _uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this, selectedID);
            UIUpdater.Instance.MessageQueue.Add(updateMsg);
        }

        /// <summary>
        /// Acts only when the show-all box is unchecked: the filter model's text becomes "None" and
        /// the source list's filter is emptied. Checking the box does nothing here.
        /// </summary>
        private void ExecuteShowAllSelect(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                MMS_Check_Box checkbox = e.OriginalSource as MMS_Check_Box;
                if (checkbox.IsChecked == false)
                {
                    ViewModel.LogSrcFilterModel.FilterText = "None";
                    ViewModel.SourceListInstance.SetFilterText(string.Empty);
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Filters the button-map rows. It accepts rows whose Number is at most CurrentButtonCount:
        /// with a count of 20, rows 1–20 show and 21 onward hide, and a count of 0 hides every row.
        /// For each accepted row it also sets the four check flags so that only the column holding
        /// MasterButtonMap is checked. A row without the master cell keeps its flags.
        /// </summary>
        private void OnButtonMapFilter(object sender, FilterEventArgs e)
        {
            try
            {
                UserSetups_PPButtonMapping_ViewModel.ButtonMapItem item = e.Item as UserSetups_PPButtonMapping_ViewModel.ButtonMapItem;
                if (item.Number <= ViewModel.CurrentButtonCount)
                {
                    e.Accepted = true;
                    // Columns are tried in order, and the first one equal to MasterButtonMap is
                    // checked.
                    if (item.FirstButtonMap.Equals(ViewModel.MasterButtonMap))
                    {
                        item.FirstButtonIsCheck = true;
                        item.SecondButtonIsCheck = false;
                        item.ThirdButtonIsCheck = false;
                        item.FourthButtonIsCheck = false;
                    }
                    else if (item.SecondButtonMap.Equals(ViewModel.MasterButtonMap))
                    {
                        item.FirstButtonIsCheck = false;
                        item.SecondButtonIsCheck = true;
                        item.ThirdButtonIsCheck = false;
                        item.FourthButtonIsCheck = false;
                    }
                    else if (item.ThirdButtonMap.Equals(ViewModel.MasterButtonMap))
                    {
                        item.FirstButtonIsCheck = false;
                        item.SecondButtonIsCheck = false;
                        item.ThirdButtonIsCheck = true;
                        item.FourthButtonIsCheck = false;
                    }
                    else if (item.FourthButtonMap.Equals(ViewModel.MasterButtonMap))
                    {
                        item.FirstButtonIsCheck = false;
                        item.SecondButtonIsCheck = false;
                        item.ThirdButtonIsCheck = false;
                        item.FourthButtonIsCheck = true;
                    }
                }
                else
                {
                    e.Accepted = false;
                }

            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        //To set the correct list of button assisingment id
        private void SetAllButtonAssignmentID(int id)
        {
            try
            {
                // For each count in CurrentButtonCountList and each selected bank, writes id into
                // the matching shared list at the master cell's index, Number - 1. Me4 uses the
                // ListME50 lists, and counts other than 35, 25, 20 and 15 are skipped. Example:
                // counts [35, 20] with Aux and ME1 selected give four calls, each mapping the
                // index onto its own count.
                foreach (int numOfRowButton in ViewModel.CurrentButtonCountList)
                {
                    switch (numOfRowButton)
                    {
                        case 35:
                            // Number - 1 is the master cell's 0-based position in the current
                            // count's list; the callee translates it when numOfRowButton differs.
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            break;
                        case 25:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            break;
                        case 20:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            break;
                        case 15:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, numOfRowButton);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Reports whether a DID belongs to any selected bank's list for CurrentButtonCount. It
        /// checks banks in the order Aux, ME1, ME2, ME3, ME4 (ListME50), MEPgmPst. A count other
        /// than 35, 25, 20 or 15, or an empty bank selection, gives false, which makes the
        /// assignment-ID handlers ignore the change.
        /// </summary>
        private bool isItemInActiveListByDID(E_DID did)
        {
            bool isItemInList = false;
            switch (ViewModel.CurrentButtonCount)
            {
                case 35:
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListAux, did);
                    // Stops at the first list holding the DID; later banks are not searched.
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME1, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME2, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME3, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME50, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListMEPgmPst, did);
                    break;
                case 25:
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListAux, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME1, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME2, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME3, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME50, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListMEPgmPst, did);
                    break;
                case 20:
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListAux, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME1, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME2, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME3, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME50, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListMEPgmPst, did);
                    break;
                case 15:
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListAux, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME1, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME2, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME3, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME50, did);
                    if (isItemInList)
                        break;
                    if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                        isItemInList = IsItemInList(
                            SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListMEPgmPst, did);
                    break;
                default:
                    break;
            }
            return isItemInList;
        }

        /// <summary>
        /// Linear search comparing each button's ButtonAssignmentID.DID with did. An exception
        /// during the walk, such as a null item, is logged and the result is false.
        /// </summary>
        private bool IsItemInList(System.Collections.ObjectModel.ObservableCollection<SurfacePanelMappingButton> items, E_DID did)
        {
            bool isItemInList = false;
            try
            {
                foreach (var item in items)
                {
                    if (item.ButtonAssignmentID.DID == did)
                    {
                        isItemInList = true;
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
            return isItemInList;
        }

        /// <summary>
        /// Same count and bank walk as SetAllButtonAssignmentID(int), but it calls the
        /// five-argument SetIndividualShiftButtonAssignmentID. That callee uses Number - 1 as the
        /// index in every count's list without translating between counts. Reached from
        /// SetKnobValue when it is given true.
        /// </summary>
        private void SetAllButtonAssignmentID(int id, bool isKnobHW)
        {
            try
            {
                foreach (int numOfRowButton in ViewModel.CurrentButtonCountList)
                {
                    switch (numOfRowButton)
                    {
                        case 35:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            break;
                        case 25:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            break;
                        case 20:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            break;
                        case 15:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentID(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, id, true, numOfRowButton);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Walks the same counts and banks as SetAllButtonAssignmentID(int), but resets cells to
        /// defaults through SetIndividualShiftButtonAssignmentIDToDefault. It uses index Number - 1
        /// without translating between counts. Called from Keypad_Enter for a dot entry.
        /// </summary>
        private void SetAllButtonAssignmentIDToDefault()
        {
            try
            {
                foreach (int numOfRowButton in ViewModel.CurrentButtonCountList)
                {
                    switch (numOfRowButton)
                    {
                        case 35:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar35Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            break;
                        case 25:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar25Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            break;
                        case 20:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar20Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            break;
                        case 15:
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Aux))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListAux,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me1))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME1,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me2))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME2,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me3))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME3,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.Me4))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListME50,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            if (ViewModel.SelectedButtonMapType.Contains(ButtonMappingIDType.MePgmPst))
                                SetIndividualShiftButtonAssignmentIDToDefault(
                                    SystemResources.Frame.SurfacePanelMappingButtons.CrossBar15Button.ListMEPgmPst,
                                                                    ViewModel.MasterButtonMap.Number - 1, numOfRowButton);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// True when either the new or the current ID is negative: (7, -2) and (-1, 5) give true,
        /// while (7, 3) gives false, and 0 is not special. A true result makes the writers fill all
        /// four column slots of the row instead of one cell.
        /// </summary>
        private bool IsSpecialID(int id, int currentID)
        {
            if (id < 0 || currentID < 0)
            {
                return true;
            }
            else
                return false;
        }
        
        /// <summary>
        /// Writes id into one list, either at the master cell's position or, when IsSpecialID
        /// holds, into all four column slots of the current row. Each list is four consecutive
        /// blocks of buttonCount entries, one block per column, so row r of column c sits at (c -
        /// 1) * buttonCount + r - 1. SetType is PRESS_ABSOLUTE when _isKnobHardware is set and
        /// NORMAL otherwise. Convert.ToInt16 throws for IDs outside -32768..32767; the error is
        /// logged after any earlier writes in the call.
        /// </summary>
        private void SetIndividualShiftButtonAssignmentID(
            System.Collections.ObjectModel.ObservableCollection<SurfacePanelMappingButton> items
            , int currentIndex, int id, int buttonCount)
        {
            try
            {
                // Only set if it's in the current panel tvel
                if (ViewModel.CurrentButtonCount != buttonCount)
                {
                    // Example: current count 35, target list 20, column 2, currentIndex 36. Then
                    // indexInCurrentLevel = 36 - 35 = 1, and the index in the 20-button list
                    // becomes 1 + 20 = 21.
                    int indexInCurrentLevel = currentIndex - (ViewModel.CurrentColumnNumber - 1) * ViewModel.CurrentButtonCount;
                    currentIndex = indexInCurrentLevel + ((ViewModel.CurrentColumnNumber - 1) * buttonCount);
                    // An offset at or above the target panel's button count leaves that list
                    // unchanged.
                    if (indexInCurrentLevel >= buttonCount)
                        return;
                }
                // Read at the possibly translated index, so the special-ID test looks at this
                // list's own cell.
                int currentID = Convert.ToInt32(items[currentIndex].ButtonAssignmentID.Property);
                if (IsSpecialID(id, currentID))
                {
                    // The four slots use CurrentRowNumber, not the translated index: row 3 in a
                    // 20-button list gives 2, 22, 42 and 62.
                    int firstIndex = ViewModel.CurrentRowNumber - 1;
                    int secondIndex = ViewModel.CurrentRowNumber + buttonCount - 1;
                    int thirdIndex = ViewModel.CurrentRowNumber + (buttonCount * 2) - 1;
                    int fourthIndex = ViewModel.CurrentRowNumber + (buttonCount * 3) - 1;

                    if (_isKnobHardware)
                    {
                        items[firstIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        items[secondIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        items[thirdIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        items[fourthIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                    }
                    else
                    {
                        items[firstIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.NORMAL;
                        items[secondIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.NORMAL;
                        items[thirdIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.NORMAL;
                        items[fourthIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.NORMAL;
                    }

                    items[firstIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                    items[secondIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                    items[thirdIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                    items[fourthIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                }
                else
                {
                    // Single-cell case: only the master cell's SetType and value change.
                    if (_isKnobHardware)
                    {
                        items[currentIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                    }
                    else
                    {
                        items[currentIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.NORMAL;
                    }
                    items[currentIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                }
                
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Knob-driven writer that uses currentIndex as given and takes SetType from
        /// _isKnobHardware. When _isKnobHardware is set, the master cell receives id minus the
        /// master knob's current value, so id 12 with the knob at 10 writes 2. In the special case
        /// only the master cell's SetType is touched. The row's other column slots are written with
        /// id, except the slot equal to currentIndex.
        /// </summary>
        private void SetIndividualShiftButtonAssignmentID(
            System.Collections.ObjectModel.ObservableCollection<SurfacePanelMappingButton> items
            , int currentIndex, int id, bool isKnobHW,  int buttonCount)
        {
            try
            {
                int currentID = Convert.ToInt32(items[currentIndex].ButtonAssignmentID.Property);
                if (IsSpecialID(id, currentID))
                {
                    int firstIndex = ViewModel.CurrentRowNumber - 1;
                    int secondIndex = ViewModel.CurrentRowNumber + buttonCount - 1;
                    int thirdIndex = ViewModel.CurrentRowNumber + (buttonCount*2) - 1;
                    int fourthIndex = ViewModel.CurrentRowNumber + (buttonCount * 3) - 1;

                    if (_isKnobHardware)
                    {
                        items[currentIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        // To update the value when it's knob hardware
                        int filterValue = id - Convert.ToInt32(PageModel.MasterKnobControl.KnobValue);
                        // With the knob at 10 and id -1, the stored value is -11.
                        items[currentIndex].ButtonAssignmentID.Property = Convert.ToInt16(filterValue);
                    }
                    else
                    {
                        items[currentIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.NORMAL;
                    }

                    // Each slot is compared with currentIndex so that the master cell is not
                    // overwritten with id after its own assignment.
                    if(currentIndex != firstIndex)
                        items[firstIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                    if (currentIndex != secondIndex)
                        items[secondIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                    if (currentIndex != thirdIndex)
                        items[thirdIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                    if (currentIndex != fourthIndex)
                        items[fourthIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                }
                else
                {
                    if (_isKnobHardware)
                    {
                        items[currentIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        // To update the value when it's knob hardware
                        id -= Convert.ToInt32(PageModel.MasterKnobControl.KnobValue); 
                    }
                    else
                    {
                        items[currentIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.NORMAL;
                    }
                    // In the single-cell case the value written has the knob value subtracted only
                    // when _isKnobHardware is set.
                    items[currentIndex].ButtonAssignmentID.Property = Convert.ToInt16(id);
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Resets cells to the default for the data type of _keypad, the keypad that raised Enter.
        /// When the cell holds a negative ID, all four column slots of the current row are reset,
        /// as with IsSpecialID; otherwise only the master cell is reset. SetType becomes
        /// PRESS_ABSOLUTE only when _isKnobHardware is set, and otherwise keeps its current value.
        /// </summary>
        private void SetIndividualShiftButtonAssignmentIDToDefault(
            System.Collections.ObjectModel.ObservableCollection<SurfacePanelMappingButton> items
            , int currentIndex, int buttonCount)
        {
            try
            {
                int currentID = Convert.ToInt32(items[currentIndex].ButtonAssignmentID.Property);
                if (currentID < 0)
                {
                    // Same block layout as the writers: row r sits at r - 1 plus 0, 1, 2 or 3
                    // times buttonCount.
                    int firstIndex = ViewModel.CurrentRowNumber - 1;
                    int secondIndex = ViewModel.CurrentRowNumber + buttonCount - 1;
                    int thirdIndex = ViewModel.CurrentRowNumber + (buttonCount * 2) - 1;
                    int fourthIndex = ViewModel.CurrentRowNumber + (buttonCount * 3) - 1;

                    if (_isKnobHardware)
                    {
                        items[firstIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        items[secondIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        items[thirdIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                        items[fourthIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                    }

                    items[firstIndex].ButtonAssignmentID.SetDefaultProperty(_keypad.DataType);
                    items[secondIndex].ButtonAssignmentID.SetDefaultProperty(_keypad.DataType);
                    items[thirdIndex].ButtonAssignmentID.SetDefaultProperty(_keypad.DataType);
                    items[fourthIndex].ButtonAssignmentID.SetDefaultProperty(_keypad.DataType);
                }
                else
                {
                    if (_isKnobHardware)
                    {
                        items[currentIndex].ButtonAssignmentID.SetType = E_Cpl2SetType.PRESS_ABSOLUTE;
                    }

                    items[currentIndex].ButtonAssignmentID.SetDefaultProperty(_keypad.DataType);
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Returns a list holding every bank. Banks not previously selected come first, in the
        /// fixed order Aux, ME1, ME2, ME3, ME4, MEPgmPst, followed by the previous selection in its
        /// own order. Callers take the last entry as CurrentButtonMapType, so the most recently
        /// selected bank stays current. Example: a previous [Me2, Aux] gives [Me1, Me3, Me4,
        /// MePgmPst, Me2, Aux]. The view model's own list is copied, not changed.
        /// </summary>
        private List<ButtonMappingIDType> AddAllSelectedButtonMapType()
        {
            List<ButtonMappingIDType> listPreviousSelectedItems 
                = new List<ButtonMappingIDType>(ViewModel.SelectedButtonMapType);
            List<ButtonMappingIDType> orderedSelectedType = new List<ButtonMappingIDType>();
            try
            {
                if (listPreviousSelectedItems.Count != 0)
                {
                    if (!listPreviousSelectedItems.Contains(ButtonMappingIDType.Aux))
                        orderedSelectedType.Add(ButtonMappingIDType.Aux);
                    if (!listPreviousSelectedItems.Contains(ButtonMappingIDType.Me1))
                        orderedSelectedType.Add(ButtonMappingIDType.Me1);
                    if (!listPreviousSelectedItems.Contains(ButtonMappingIDType.Me2))
                        orderedSelectedType.Add(ButtonMappingIDType.Me2);
                    if (!listPreviousSelectedItems.Contains(ButtonMappingIDType.Me3))
                        orderedSelectedType.Add(ButtonMappingIDType.Me3);
                    if (!listPreviousSelectedItems.Contains(ButtonMappingIDType.Me4))
                        orderedSelectedType.Add(ButtonMappingIDType.Me4);
                    if (!listPreviousSelectedItems.Contains(ButtonMappingIDType.MePgmPst))
                        orderedSelectedType.Add(ButtonMappingIDType.MePgmPst);

                    // Appending the previous entries last keeps the last of them at the end.
                    for (int i = 0; i < listPreviousSelectedItems.Count; i++)
                        orderedSelectedType.Add(listPreviousSelectedItems[i]);
                }
                else
                {
                    // With no previous selection, the fixed order alone is returned, ending in
                    // MePgmPst.
                    orderedSelectedType.Add(ButtonMappingIDType.Aux);
                    orderedSelectedType.Add(ButtonMappingIDType.Me1);
                    orderedSelectedType.Add(ButtonMappingIDType.Me2);
                    orderedSelectedType.Add(ButtonMappingIDType.Me3);
                    orderedSelectedType.Add(ButtonMappingIDType.Me4);
                    orderedSelectedType.Add(ButtonMappingIDType.MePgmPst);
                }

                return orderedSelectedType;
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
                return orderedSelectedType;
            }
        }

        /// <summary>
        /// Toggles buttonCount in CurrentButtonCountList and updates everything that depends on it.
        /// Off the UI thread it re-posts itself at Send priority and returns at once. On the UI
        /// thread it moves the handlers across the change and sets CurrentButtonCount to the last
        /// listed count, or 0 when the list is empty. It then refreshes the rows, queues a
        /// logical-source update for the master cell, and re-scrolls when the count shrank.
        /// Example: [35] plus 20 gives [35, 20] with current 20; passing 35 again gives [20].
        /// </summary>
        private void SetButtonCount(int buttonCount)
        {
            try
            {
                //SetButtonCount sometimes update a list which is in a different as the UI so we need to invole the function to solve the problem;
                if (Dispatcher != null && !Dispatcher.CheckAccess())
                {
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Send,
                        new SetButtonCountCallBack(SetButtonCount), buttonCount);
                }
                else
                {
                    // Handlers come off while ButtonMapItems still holds the rows they were
                    // attached to.
                    UnsubscribeToBtnAssignIDPropChanged();
                    if (ViewModel.CurrentButtonCountList.Contains(buttonCount))
                    {
                        ViewModel.CurrentButtonCountList.Remove(buttonCount);
                    }
                    else
                    {
                        ViewModel.CurrentButtonCountList.Add(buttonCount);
                    }

                    // Kept for the comparison below: scrolling is only needed when the count got
                    // smaller.
                    int lastButtonCount = ViewModel.CurrentButtonCount;
                    ViewModel.CurrentButtonCount = GetButtonCount();
                    ViewModel.CurrentButtonCountList = ViewModel.CurrentButtonCountList; // To notify the property changed

                    // Reattaches to the rows present after the count change and refreshes their
                    // names.
                    SubscribeToBtnAssignIDPropChanged();

                    _BtnMapCollectionView.View.Refresh();

                    // To update the highest selected logical source according to the current button count
                    if (ViewModel.MasterButtonMap != null && ViewModel.MasterButtonMap.ButtonAssignmentID.Property != null)
                    {
                        // Values outside the short range throw here and are logged; the list
                        // change above stays applied.
                        var updateMsg = _uiUpdateMessageFactory.CreateUpdateLogicalSourceMessage(this,
                            Convert.ToInt16(ViewModel.MasterButtonMap.ButtonAssignmentID.Property));
                        UIUpdater.Instance.MessageQueue.Add(updateMsg);
                    }

                    // Scroll the button control to the correct location
                    if (lastButtonCount > ViewModel.CurrentButtonCount)
                    {
                        // ButtonControl's first visual child is taken as a ScrollViewer whose
                        // content is an ItemsPresenter, and that presenter's first child as a
                        // VirtualizingWrapPanel. Before the template is applied there are no
                        // children, and scrolling is skipped.
                        if (VisualTreeHelper.GetChildrenCount(ButtonControl) != 0)
                        {
                            ScrollViewer viewer = VisualTreeHelper.GetChild(ButtonControl, 0) as ScrollViewer;
                            ItemsPresenter presenter = (ItemsPresenter)(viewer.Content);
                            VirtualizingWrapPanel wrapPanel = VisualTreeHelper.GetChild(presenter, 0) as VirtualizingWrapPanel;

                            // Scrolls to the selected row: row 5 with a ChildHeight of 40 gives an
                            // offset of 160.
                            viewer.ScrollToVerticalOffset((ViewModel.CurrentRowNumber - 1) * wrapPanel.ChildHeight);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The most recently added count is the one used; an empty list gives 0, which makes the
        /// row filter hide every row.
        /// </summary>
        private int GetButtonCount()
        {
            if (ViewModel.CurrentButtonCountList.Count > 0)
            {
                return ViewModel.CurrentButtonCountList[ViewModel.CurrentButtonCountList.Count - 1];
            }
            else
                return 0;
        }
        #endregion

        /// <summary>
        /// Restores the page's subscriptions when it is shown again. Logical sources come first;
        /// then CurrentButtonCount is recomputed from the last listed count and base.Resubscribe
        /// runs. After that the assignment-ID handlers and system model are attached again and the
        /// row view is refreshed. When the count did not change, MasterButtonMap is set to null and
        /// back so the view model sees a changed value. Finally the next panel report is set to
        /// rebuild the count list.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                SubscribeToLogicalSrcList();

                // SelectionChanged isn't being invoked when there's no change in the ButtonCount selection
                int oldButtonCount = ViewModel.CurrentButtonCount;
                if (ViewModel.CurrentButtonCountList.Count > 0)
                {
                    // Uses the last listed count, the same rule as GetButtonCount.
                    ViewModel.CurrentButtonCount = ViewModel.CurrentButtonCountList[ViewModel.CurrentButtonCountList.Count - 1];
                }
                else
                {
                    ViewModel.CurrentButtonCount = 0;
                }
                
                base.Resubscribe();

                // Attaches to the rows present after the count update; CleanUpResources removes
                // the same handlers.
                SubscribeToBtnAssignIDPropChanged();

                SubscribeToSystemModel();

                _BtnMapCollectionView.View.Refresh();
                // Refresh the master button map
                if (oldButtonCount.Equals(ViewModel.CurrentButtonCount))
                {
                    SurfacePanelMappingButton tempBtmMap = ViewModel.MasterButtonMap;
                    // Two assignments, null and then the saved cell, so each one changes the
                    // value.
                    ViewModel.MasterButtonMap = null;
                    ViewModel.MasterButtonMap = tempBtmMap;
                }

                // The next PANEL.BUTTONCOUNT report clears CurrentButtonCountList before adding
                // its count.
                firstPanelButtonMessage = true; //Reset the flag to show button count message
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Releases the assignment-ID handlers, the system model, the mapping-button state and the
        /// logical-source subscription, then runs the base clean-up. The handlers must come off
        /// while ButtonMapItems still holds the rows they were attached to. Any exception skips the
        /// remaining steps and is logged.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnsubscribeToBtnAssignIDPropChanged();
                UnsubscribeToSystemModel();
                ResetSurfacePanelMappingButtonState();
                UnsubscribeFromLogicalSrcList();
                base.CleanUpResources();
            }
            catch (System.Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        #region Properties
        /// <summary>
        /// Exposes the same view model to the base page; the setter casts, so only a
        /// UserSetups_PPButtonMapping_ViewModel can be assigned.
        /// </summary>
        public override PageModelBase PageModel
        {
            get { return _viewModel; }
            protected set { _viewModel = (UserSetups_PPButtonMapping_ViewModel)value; }
        }
        /// <summary>
        /// Typed access used throughout this page; returns the same object as PageModel.
        /// </summary>
        public UserSetups_PPButtonMapping_ViewModel ViewModel
        {
            get { return _viewModel; }
        }
        #endregion

        #region Private Control Member
        /// <summary>
        /// Replaced on each OnLoaded run and again by the sender in Keypad_Enter and OnKeypad_Trim.
        /// SetIndividualShiftButtonAssignmentIDToDefault reads its DataType.
        /// </summary>
        private SWR_Num_Input _keypad;
        /// <summary>
        /// Text keyboard for the source filter, created in OnLoaded and shown by
        /// OnExecuteFilterKnobValueEnter.
        /// </summary>
        private SWR_Keyboard_Input _keyboard;
        /// <summary>
        /// Set from the knob in OnKnobValueSet and cleared before it returns. The per-list writers
        /// read it to pick PRESS_ABSOLUTE or NORMAL and, in the knob-driven writer, to subtract the
        /// knob value.
        /// </summary>
        private bool _isKnobHardware;
        /// <summary>
        /// Last knob opened with the keypad; the link between its KnobValueChanged and the keypad
        /// text is attached and detached through it.
        /// </summary>
        private MMS_Knob_Control _currentKeypadKnob;
        /// <summary>
        /// View over the ButtonMapViewSource resource. Its Refresh re-runs row filtering after
        /// count, bank or master-cell changes.
        /// </summary>
        private CollectionViewSource _BtnMapCollectionView;
        /// <summary>
        /// Starts true. The first button-count report while it is true clears
        /// CurrentButtonCountList and sets it false. OnPanelStatusChanged, OnPanelTypeChanged and
        /// Resubscribe set it again.
        /// </summary>
        private bool firstPanelButtonMessage = true;
        /// <summary>
        /// Builds the logical-source update messages that this page queues on UIUpdater.
        /// </summary>
        private PanelPrefButtonMappingUpdateUIMessageFactory _uiUpdateMessageFactory
            = new PanelPrefButtonMappingUpdateUIMessageFactory();
        #endregion
    }
}
