/*
 * Lets the user pick a source range and a destination range of one-based macro registers (1..999)
 * and copy, swap or delete them through the frame's MacroManager, which receives each ID minus
 * one. Register clicks and keypad entries write the chosen IDs into the shared MacroCopySwapModel
 * singleton, with -1 marking an unset value. ExecuteMacroOperation later reads them back and walks
 * the ranges one register at a time. Changes to the Record or Current macro property, and
 * readiness of the current surface macro status list, reset the source to a single register taken
 * from the device. The constructor and Resubscribe attach the list subscriptions and property
 * handlers that CleanUpResources removes, while the model's MacroItems holds macro names indexed
 * by register number.
 */
#region Using Directives
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using Panel_Control;
using Parameter_Group;

using CplList = Devices.CplList;
using CplParameters = Devices.CplParameters;
using ListMacroStatus = Devices.ListMacroStatus;
using ListMacroName = Devices.ListMacroName;
#endregion

namespace MMS_Master.Pages.Macros
{
    /// <summary>
    /// The copy/swap macros page
    /// </summary>
    public partial class Macro_CopySwap : PageBase
    {
        #region Command Definitions
        /// <summary>
        /// Handle several copy/swap operations
        /// </summary>
        public static RoutedCommand MacroOperationSelect = new RoutedCommand("MacroOperationSelect", typeof(Macro_CopySwap));
        public static RoutedCommand MacroOperation = new RoutedCommand("MacroOperation", typeof(Macro_CopySwap));
        public static RoutedCommand RangeSet = new RoutedCommand("SourceRangeSet", typeof(Macro_CopySwap));
        #endregion
        #region Member Variables
        /// <summary>
        /// One keypad window is reused for every macro ID entry; ShowKeypad stores in its Tag which
        /// field the next Enter belongs to.
        /// </summary>
        SWR_Num_Input _keypad = new SWR_Num_Input();
        /// <summary>
        /// Scratch values carried between keypad steps: the start ID typed first is kept here until
        /// the end ID arrives in a later OnKeypadEnter call, and then both are sorted and validated
        /// together.
        /// </summary>
        int _startMacroID = 0;
        int _endMacroID = 0;
        /// <summary>
        /// Holds the most recent dialog so ErrorMessage_Dialog can store the clicked result in its
        /// Tag and callers can read that result after ShowDialog returns.
        /// </summary>
        Dialog_Box _dlgBox;
        /// <summary>
        /// Macro IDs on this page are one-based register numbers from 1 to 999 inclusive; they are
        /// reduced by one before being passed to MacroManager.
        /// </summary>
        const int _minMacroID = 1;
        const int _maxMacroID = 999;
        /// <summary>
        /// Device macro IDs equal to this value are treated as having no macro; it equals
        /// ushort.MaxValue, the type the Record and Current properties are converted to.
        /// </summary>
        const int _invalidID = 65535;
        /// <summary>
        /// Both properties route their changes to OnMacroManagerCurrentChanged and are kept in
        /// fields so the same objects can have their handlers detached in CleanUpResources.
        /// </summary>
        private Devices.CplParameters.DeviceProperty _dpCurrent;   // Current Macro
        private Devices.CplParameters.DeviceProperty _dpRecord;    // Record Macro

        /// <summary>
        /// Localized captions and messages are read once, when the page object is built, from node
        /// paths under MMS_Master/Message.
        /// </summary>
        String startMacroIDNoTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/StartMacroIDNo").InnerText;
        String endMacroIDNoTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/EndMacroIDNo").InnerText;
        String confirmationTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText;
        String infoTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
        String selectRegMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/SelectReg").InnerText;
        String overwriteRegMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OverwriteReg").InnerText;
        String continueMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Continue").InnerText;
        String outOfRangeMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OutOfMacroRange").InnerText;
        String overlappingMsg = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/OverlappingMacros").InnerText;
        /// <summary>
        /// Named register controls looked up in the constructor: _fromRegister is PriReg_Ctrl
        /// (source) and _toRegister is SecReg_Ctrl (destination). Every handler null-checks them
        /// before use.
        /// </summary>
        private Register _fromRegister;
        private Register _toRegister;
        /// <summary>
        /// The delegates are kept in fields so that the same instances passed to the subscribe
        /// calls can be handed back when unsubscribing.
        /// </summary>
        private EventHandler macroNameListReadyHandler;
        private EventHandler currentSurfaceMacroStatusListHandler;

        #endregion
        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public Macro_CopySwap()
        {
            // Any exception during setup is logged and swallowed, so a failure part way through
            // leaves the later steps (keypad events, property handlers, register lookups) undone.
            try
            {
                InitializeComponent();
                // Subscribe to Macro names
                SystemResources.Frame.ListCollection.MacroNameList.Subscribe();
                // The handler is registered after the MacroNameList subscription; CleanUpResources
                // undoes these steps in the opposite order.
                macroNameListReadyHandler += new EventHandler(OnMacroNamesListReady);
                SubscribeToMacroNames(macroNameListReadyHandler);
                // Configure the keypad
                _keypad.IsKnobValue = false;
                _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                // Setting the main window as owner keeps the keypad dialog displayed above it.
                _keypad.Owner = Application.Current.MainWindow;
                _keypad.IsTrimEnabled = false;
                // Retrieve current and record macro properties
                _dpCurrent = SystemResources.Frame.MacroManager.Current as Devices.CplParameters.DeviceProperty;
                // Record and Current share one handler because that handler reads both properties
                // and prefers Record.
                _dpCurrent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMacroManagerCurrentChanged);
                _dpRecord = SystemResources.Frame.MacroManager.Record as Devices.CplParameters.DeviceProperty;
                _dpRecord.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMacroManagerCurrentChanged);
                // Use in code
                _toRegister = FindName("SecReg_Ctrl") as Register;
                // FindName resolves names declared in the page's XAML; the as-casts yield null if
                // a control is absent, which is why the handlers check for null.
                _fromRegister = FindName("PriReg_Ctrl") as Register;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Command Handlers

        /// <summary>
        /// Executes when a register is selected or recalled
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteRegisterSelectRecall(Object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // Source is the Register control that raised the command and Parameter is the
                // clicked item; the control's name decides whether the click sets the source or
                // the destination.
                Register reg = e.Source as Register;
                Register.RegisterItem item = e.Parameter as Register.RegisterItem;
                int regNumber = item.RegisterNumber;
                switch (reg.Name)
                {
                    // A click on the source control makes the source a single register and also
                    // sets it as the master register number.
                    case "PriReg_Ctrl": // Register Select
                        MacroCopySwapModel.Instance.MasterRegisterNumber = regNumber;
                        MacroCopySwapModel.Instance.SrcStartMacroID = regNumber;
                        MacroCopySwapModel.Instance.SrcEndMacroID = regNumber;
                        // Disable IsForceNoRegisterChecked
                        if (_fromRegister != null)
                        {
                            _fromRegister.IsForceNoRegisterChecked = false;
                        }
                        // Reset destination macros if they are not a single register
                        bool isSingle = isSingleRegister(MacroCopySwapModel.Instance.DestStartMacroID,
                                                                MacroCopySwapModel.Instance.DestEndMacroID);
                        // A single destination, including the unset -1/-1 pair, still fits the new
                        // one-register source and is kept. A multi-register destination no longer
                        // matches the source length, so it is cleared.
                        if (!isSingle)
                        {
                            MacroCopySwapModel.Instance.DestStartMacroID = -1;
                            MacroCopySwapModel.Instance.DestEndMacroID = -1;
                        }
                        break;
                    case "SecReg_Ctrl": // Register Recall
                        // The destination length mirrors the source. For example, source 10..12
                        // gives range 2, so clicking register 20 sets destination 20..22, while
                        // clicking 998 gives 998..1000 and fails the range check.
                        int range = MacroCopySwapModel.Instance.SrcEndMacroID - MacroCopySwapModel.Instance.SrcStartMacroID;
                        if (!isValidRange(regNumber, regNumber + range))
                        {
                            ShowErrorMsg(infoTitle, outOfRangeMsg, MessageBoxButton.OK);
                            break;
                        }
                        // Overlap is checked only for ranges, so with a single source the
                        // destination may equal the source. For example, with source 10..12,
                        // clicking 11 gives 11..13, which overlaps and is rejected.
                        if (range != 0 && isOverlapped(MacroCopySwapModel.Instance.SrcStartMacroID,
                                                       MacroCopySwapModel.Instance.SrcEndMacroID,
                                                       regNumber, regNumber + range))
                        {
                            ShowErrorMsg(infoTitle, overlappingMsg, MessageBoxButton.OK);
                            break;
                        }
                        MacroCopySwapModel.Instance.DestStartMacroID = regNumber;
                        MacroCopySwapModel.Instance.DestEndMacroID = regNumber + range;
                        // Enable IsForceNoRegisterChecked if source is not single register
                        bool isSingleRegistered = isSingleRegister(MacroCopySwapModel.Instance.SrcStartMacroID,
                                                                MacroCopySwapModel.Instance.SrcEndMacroID);
                        if (_toRegister != null)
                        {
                            // The destination control's flag is set exactly when the source spans
                            // more than one register.
                            _toRegister.IsForceNoRegisterChecked = !isSingleRegistered;
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executed when copy/swap/delete is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteMacroOperationSelect(Object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // The command parameter is stored as the pending operation; ExecuteMacroOperation
                // treats 0 as copy, 1 as swap and 2 as delete.
                int operation = Convert.ToInt32(e.Parameter);
                MacroCopySwapModel.Instance.MasterMacroOp = operation;
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executed when copy/swap is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteMacroOperation(Object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // All IDs here are one-based register numbers read from the model, and -1 marks an
                // unset value.
                int caller = MacroCopySwapModel.Instance.MasterMacroOp;
                int source1ID = MacroCopySwapModel.Instance.SrcStartMacroID;
                int source2ID = MacroCopySwapModel.Instance.SrcEndMacroID;
                int dest1ID = MacroCopySwapModel.Instance.DestStartMacroID;
                int dest2ID = MacroCopySwapModel.Instance.DestEndMacroID;
                bool isSourceSingle = isSingleRegister(source1ID, source2ID);
                bool isDestSingle = isSingleRegister(dest1ID, dest2ID);


                switch (caller)
                {
                    // Delete uses only the source range and ignores the destination. For example,
                    // source 3..5 calls DeleteMacro with 2, 3 and 4.
                    case 2: // Delete
                        if (isSourceSingle)
                        {
                            SystemResources.Frame.MacroManager.DeleteMacro((short)(source1ID - 1));
                        }
                        else
                        {
                            for (int i = source1ID; i <= source2ID; i++)
                            {
                                SystemResources.Frame.MacroManager.DeleteMacro((short)(i - 1));
                            }
                        }
                        break;                       
                    case 0: // Copy paste
                    case 1: // Swap
                        // && binds tighter than ||, so the operation stops when the whole source
                        // or the whole destination is unset.
                        if (source1ID == -1 && source2ID == -1 || dest1ID == -1 && dest2ID == -1)
                        {
                            ShowErrorMsg(infoTitle, selectRegMsg, MessageBoxButton.OK);
                            return;
                        }
                        if (isSourceSingle && isDestSingle)
                        {
                            // Only copy asks before overwriting; swap runs without this prompt.
                            if (caller == 0) // Copy paste only
                            {
                                // The MacroItems index equals the register number because index 0
                                // holds the placeholder item, so this reads the destination
                                // macro's name.
                                string name = MacroCopySwapModel.Instance.MacroItems[dest1ID].RegisterName;

                                // The prompt appears only when the destination differs from the
                                // source and already has a name; an empty name counts as a free
                                // register.
                                if (source1ID != dest1ID && !String.IsNullOrEmpty(name))
                                {
                                    ShowErrorMsg(confirmationTitle, overwriteRegMsg + name + continueMsg, MessageBoxButton.YesNo);
                                    // ShowDialog inside ShowErrorMsg blocks until
                                    // ErrorMessage_Dialog stores the clicked result in Tag, so the
                                    // answer can be read here; No aborts the copy.
                                    System.Windows.Forms.DialogResult dlgResult = (System.Windows.Forms.DialogResult)_dlgBox.Tag;

                                    if (dlgResult == System.Windows.Forms.DialogResult.No) return;
                                }
                            }

                            PerformMacroOperation(caller, source1ID, dest1ID);
                        }
                        else
                        {
                            if (caller == 0) // Copy paste only 
                            {
                                string name1 = MacroCopySwapModel.Instance.MacroItems[dest1ID].RegisterName;
                                // The second name belongs to the last destination register. For
                                // example, source 3..5 with a destination starting at 10 reads the
                                // names at indexes 10 and 12.
                                string name2 = MacroCopySwapModel.Instance.MacroItems[dest1ID + (source2ID - source1ID)].RegisterName;

                                // Both ends of the destination must be named for the prompt to
                                // appear; registers named only inside the range do not trigger it.
                                if (source1ID != dest1ID && !String.IsNullOrEmpty(name1) && !String.IsNullOrEmpty(name2))
                                {
                                    ShowErrorMsg(confirmationTitle, overwriteRegMsg + name1 + "-" + name2 + continueMsg,
                                                    MessageBoxButton.YesNo);
                                    System.Windows.Forms.DialogResult dlgResult = (System.Windows.Forms.DialogResult)_dlgBox.Tag;
                                    
                                    if (dlgResult == System.Windows.Forms.DialogResult.No) return;
                                }
                            }

                            // Each source register goes to the matching destination register in
                            // ascending order. For example, copying 3..5 to 10 calls
                            // PerformMacroOperation(0,3,10), (0,4,11) and (0,5,12).
                            for (int i = source1ID; i <= source2ID; i++)
                            {
                                PerformMacroOperation(caller, i, dest1ID);
                                dest1ID++;
                            }
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Callback function which is executed when register range of source/destination macro is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecuteRangeSet(Object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // OriginalSource is cast to the Parameter_Group that raised the command, and its
                // name picks whether the keypad edits the source or the destination.
                Parameter_Group.Parameter_Group selectedGroup = e.OriginalSource as Parameter_Group.Parameter_Group;
                switch (selectedGroup.Name)
                {
                    case "Source_Params":
                        // Only the start ID is asked for here; for the source, OnKeypadEnter then
                        // chains on to the end ID. A -1 start opens the keypad pre-filled with 1
                        // through ShowKeypad.
                        if (MacroCopySwapModel.Instance.SrcStartMacroID == -1)
                            ShowKeypad(startMacroIDNoTitle, null, E_RegInputType.kSourceStart);
                        else
                            ShowKeypad(startMacroIDNoTitle, Convert.ToUInt32(MacroCopySwapModel.Instance.SrcStartMacroID), E_RegInputType.kSourceStart);
                        break;
                    // The destination takes only a start ID; its end is derived from the source
                    // length when Enter is pressed.
                    case "Destination_Params":
                        if (MacroCopySwapModel.Instance.DestStartMacroID == -1)
                            ShowKeypad(startMacroIDNoTitle, null, E_RegInputType.kDestStart);
                        else
                            ShowKeypad(startMacroIDNoTitle, Convert.ToUInt32(MacroCopySwapModel.Instance.DestStartMacroID), E_RegInputType.kDestStart);
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion

        #region Event Handlers
        /// <summary>
        /// Executed when Enter is selected
        /// </summary>
        private void OnKeypadEnter(object sender, object value)
        {
            try
            {
                // Tag holds the E_RegInputType set by ShowKeypad; its text form is parsed back
                // into the enum to tell which field this entry completes.
                switch ((E_RegInputType)Enum.Parse(typeof(E_RegInputType), _keypad.Tag.ToString()))
                {
                    // The start ID is validated on its own, and then the same keypad is retargeted
                    // to the end ID. ShowKeypad reopens the keypad only if it is collapsed;
                    // otherwise it just updates the header, value and Tag.
                    case E_RegInputType.kSourceStart:
                        _startMacroID = Convert.ToInt32(value);
                        if (isValidReg(_startMacroID))
                        {
                            if (MacroCopySwapModel.Instance.SrcEndMacroID == -1)
                                ShowKeypad(endMacroIDNoTitle, null, E_RegInputType.kSourceEnd);
                            else
                                ShowKeypad(endMacroIDNoTitle, Convert.ToUInt32(MacroCopySwapModel.Instance.SrcEndMacroID), E_RegInputType.kSourceEnd);
                        }
                        else
                        {
                            ShowErrorMsg(infoTitle, outOfRangeMsg, MessageBoxButton.OK);
                        }
                        break;
                    case E_RegInputType.kSourceEnd:
                        _endMacroID = Convert.ToInt32(value);
                        // End IDs entered in either order are accepted. For example, start 12
                        // followed by end 10 becomes 10..12.
                        SortRange(ref _startMacroID, ref _endMacroID);
                        if (isValidRange(_startMacroID, _endMacroID))
                        {
                            // Only a fully valid range reaches the model. On failure the message
                            // is shown and the keypad is not collapsed here, so another value can
                            // be entered.
                            MacroCopySwapModel.Instance.SrcStartMacroID = _startMacroID;
                            MacroCopySwapModel.Instance.SrcEndMacroID = _endMacroID;
                            // Enable IsForceNoRegisterChecked if source macro registers are not single register
                            if ( _fromRegister != null )
                            {
                                if ( _startMacroID != _endMacroID )
                                    _fromRegister.IsForceNoRegisterChecked = true;
                                else
                                    _fromRegister.IsForceNoRegisterChecked = false;
                            }
                            // Reset destination macros
                            MacroCopySwapModel.Instance.DestStartMacroID = -1;
                            // The destination is cleared because its length depended on the
                            // previous source.
                            MacroCopySwapModel.Instance.DestEndMacroID = -1;
                            _keypad.Visibility = Visibility.Collapsed;
                        }
                        else
                        {
                            ShowErrorMsg(infoTitle, outOfRangeMsg, MessageBoxButton.OK);
                        }
                        break;
                    case E_RegInputType.kDestStart:
                        // The destination length follows the source. For example, source 10..12
                        // with 20 entered gives 20..22, while entering 998 gives 998..1000 and is
                        // rejected as out of range.
                        int range = MacroCopySwapModel.Instance.SrcEndMacroID - MacroCopySwapModel.Instance.SrcStartMacroID;
                        _startMacroID = Convert.ToInt32(value);
                        _endMacroID = _startMacroID + range;
                        if (isValidRange(_startMacroID, _endMacroID))
                        {
                            bool isSingle = isSingleRegister(_startMacroID, _endMacroID);
                            // With a one-register source no overlap check is made, so the
                            // destination may be the source register itself.
                            if (isSingle)
                            {
                                MacroCopySwapModel.Instance.DestStartMacroID = _startMacroID;
                                MacroCopySwapModel.Instance.DestEndMacroID = _startMacroID;
                                // Disable IsForceNoRegisterChecked
                                if (_toRegister != null)
                                {
                                    _toRegister.IsForceNoRegisterChecked = false;
                                }
                                _keypad.Visibility = Visibility.Collapsed;
                            }
                            else
                            {
                                // A multi-register destination must not share any register with
                                // the source. For example, source 10..12 rejects destination
                                // 11..13 but accepts 13..15.
                                if (!isOverlapped(MacroCopySwapModel.Instance.SrcStartMacroID,
                                                MacroCopySwapModel.Instance.SrcEndMacroID,
                                                _startMacroID, _endMacroID))
                                {
                                    MacroCopySwapModel.Instance.DestStartMacroID = _startMacroID;
                                    MacroCopySwapModel.Instance.DestEndMacroID = _endMacroID;
                                    // Enable IsForceNoRegisterChecked if destination macro registers are not single register
                                    if (_toRegister != null)
                                    {
                                        // Start and end always differ on this branch, so the true
                                        // arm is the one taken.
                                        if (_startMacroID != _endMacroID)
                                            _toRegister.IsForceNoRegisterChecked = true;
                                        else
                                            _toRegister.IsForceNoRegisterChecked = false;
                                    }
                                    _keypad.Visibility = Visibility.Collapsed;
                                }
                                else
                                {
                                    ShowErrorMsg(infoTitle, overlappingMsg, MessageBoxButton.OK);
                                }
                            }
                        }
                        else
                        {
                            ShowErrorMsg(infoTitle, outOfRangeMsg, MessageBoxButton.OK);
                        }
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Executed when Cancel is selected
        /// </summary>
        void OnKeypadCancel(object sender)
        {
            // Cancel has no effect on the page; the stored source and destination stay unchanged.
            try
            {

            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Callback function for Error message dialog box.
        /// </summary> 
        private void ErrorMessage_Dialog(object sender, DialogBoxEventArgs e)
        {
            try
            {
                // The result is stored before the dialog closes so that callers of ShowErrorMsg
                // can read it from Tag once ShowDialog returns.
                _dlgBox.Tag = e.Result;
                _dlgBox.Close();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// PropertyChanged event handler for Macro current
        /// </summary>
        private void OnMacroManagerCurrentChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Record is preferred over Current; each holds a zero-based device ID, and 65535
                // means none. For example, Record 65535 with Current 4 makes register 5 the
                // source, while both at 65535 leave the model untouched.
                ushort currentMacroID = Convert.ToUInt16(SystemResources.Frame.MacroManager.Record.Property);
                if (currentMacroID == _invalidID)
                {
                    currentMacroID = Convert.ToUInt16(SystemResources.Frame.MacroManager.Current.Property);
                    if (currentMacroID == _invalidID)
                    {
                        return;
                    }
                }
                // Converts the zero-based device index into the one-based register number used
                // throughout the page.
                currentMacroID++;
                MacroCopySwapModel.Instance.MasterRegisterNumber = Convert.ToInt32(currentMacroID);
                MacroCopySwapModel.Instance.SrcStartMacroID = MacroCopySwapModel.Instance.MasterRegisterNumber;
                MacroCopySwapModel.Instance.SrcEndMacroID = MacroCopySwapModel.Instance.MasterRegisterNumber;
                // The destination is cleared and both register flags are reset because the source
                // has just become a single register.
                MacroCopySwapModel.Instance.DestStartMacroID = -1;
                MacroCopySwapModel.Instance.DestEndMacroID = -1;
                // Disable IsForceNoRegisterChecked
                if (_fromRegister != null)
                {
                    _fromRegister.IsForceNoRegisterChecked = false;
                }
                // Disable IsForceNoRegisterChecked
                if (_toRegister != null)
                {
                    _toRegister.IsForceNoRegisterChecked = false;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Event handler invoked when the MacroStatus collection is ready.
        /// </summary>
        private void OnMacroStatusListReady(object sender, EventArgs args)
        {
            // Status values 2 and 8 skip the update; any other value resets the source from the
            // first status item.
            int devicestatus = Convert.ToInt32(SystemResources.Frame.MacroManager.Status.Property);
            if (devicestatus != 2 &&
                devicestatus != 8)
            {
                ListMacroStatus macroStatus = SystemResources.Frame.ListCollection.CurrentSurfaceMacroStatus as ListMacroStatus;
                // The loop breaks after one pass, so only the first item is read; an empty list
                // changes nothing.
                foreach (ListMacroStatus.MacroStatusDispItem item in macroStatus.ItemList)
                {
                    // A valid zero-based ID becomes its one-based register number; 65535 or above
                    // falls back to register 1.
                    if (item.MacroID < _invalidID)
                    {
                        MacroCopySwapModel.Instance.MasterRegisterNumber = item.MacroID + 1;
                    }
                    else
                    {
                        MacroCopySwapModel.Instance.MasterRegisterNumber = 1;
                    }
                    MacroCopySwapModel.Instance.SrcStartMacroID = MacroCopySwapModel.Instance.MasterRegisterNumber;
                    MacroCopySwapModel.Instance.SrcEndMacroID = MacroCopySwapModel.Instance.MasterRegisterNumber;
                    break;
                }
            }
        }
        /// <summary>
        /// Event handler invoked when the macro names collection is ready
        /// </summary>
        private void OnMacroNamesListReady(object sender, EventArgs e)
        {
            try
            {
                // The model is not changed here; instead, a message carrying it is posted to the
                // UI updater's queue. Exceptions are logged and rethrown, unlike in the page's
                // other handlers.
                UpdateMacroNamesMessage msg = new UpdateMacroNamesMessage { Model = MacroCopySwapModel.Instance };
                UIShared.UIUpdate.UIUpdater.Instance.MessageQueue.Add(msg);
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                throw;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Performs macro operations
        /// </summary>
        /// <param name="opState">Operation selected.</param>
        /// <param name="macro1ID">Source macroID</param>
        /// <param name="macro2ID">Destination macroID</param>
        private void PerformMacroOperation(int opState, int macro1ID, int macro2ID)
        {
            try
            {
                // Register numbers are one-based, while MacroManager takes zero-based shorts. For
                // example, copying register 3 to 10 calls CopyPasteMacros(2, 9). Delete (2) and
                // any other value do nothing here, because ExecuteMacroOperation deletes directly.
                switch (opState)
                {
                    case 0: // Copy paste                        
                        SystemResources.Frame.MacroManager.CopyPasteMacros((short)(macro1ID-1), (short)(macro2ID-1));
                        break;
                    case 1: // Swap
                        SystemResources.Frame.MacroManager.SwapMacros((short)(macro1ID-1), (short)(macro2ID-1));
                        break;
                    default:
                        break;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shows the keypad for entering a macro ID
        /// </summary>
        /// <param name="headerMsg">Header message</param>
        /// <param name="input">Input data</param>
        /// <param name="regInputType">Which macro ID is being entered</param>
        private void ShowKeypad(string headerMsg, object input, E_RegInputType regInputType)
        {
            try
            {
                _keypad.HeaderMsg = headerMsg;
                // A null input means there is no current value, so the keypad starts at 1, the
                // lowest valid ID.
                if (input != null)
                    _keypad.Input = input;
                else
                {
                    _keypad.Input = Convert.ToUInt32(1);
                }
                // Tag tells OnKeypadEnter which field the next Enter completes.
                _keypad.Tag = regInputType;
                // The dialog is opened only when the keypad is collapsed; if it is already
                // showing, as during the start-to-end chain, only its header, value and Tag
                // change.
                if ( _keypad.Visibility == Visibility.Collapsed )
                    _keypad.ShowDialog();
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shows the input value Error message.
        /// </summary>
        /// <param name="title">Message Box Title</param>
        /// <param name="message">Message to display</param>
        /// <param name="msgBoxType">Message Box type</param>
        void ShowErrorMsg(string title, string message, MessageBoxButton msgBoxType)
        {
            try
            { 
                // OK shows an information message, and YesNo asks a question whose answer the
                // caller reads from _dlgBox.Tag.
                switch (msgBoxType)
                {
                    case MessageBoxButton.OK:
                        _dlgBox = new Dialog_Box(title, message, MessageBoxButton.OK);
                        break;
                    case MessageBoxButton.YesNo:
                        _dlgBox = new Dialog_Box(title, message, MessageBoxButton.YesNo);
                        break;
                }
                // ShowDialog blocks until the user clicks; ErrorMessage_Dialog then stores the
                // result and closes the box.
                _dlgBox.DialogBoxClicked += new Dialog_Box.DialogBoxEventHandler(ErrorMessage_Dialog);
                _dlgBox.Owner = Application.Current.MainWindow;
                _dlgBox.Topmost = true;
                _dlgBox.MMS_Icon = DialogBoxIcon.Info;
                _dlgBox.ShowDialog();               
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Check if the source/destination registers are same
        /// </summary>
        /// <param name="startMacroID">Selected start macro ID</param>
        /// <param name="endMacroID">Selected end macro ID</param>
        /// <returns></returns>
        private bool isSingleRegister(int startMacroID, int endMacroID)
        {
            // Equal IDs count as a single register, and this includes the unset pair -1 and -1.
            bool result = false;
            if (startMacroID == endMacroID)
                result = true;

            return result;
        }

        /// <summary>
        /// Check if the selected macro range is valid
        /// </summary>
        /// <param name="startMacroID">Start macro ID</param>
        /// <param name="endMacroID">End macro ID</param>
        private bool isValidRange(int startMacroID, int endMacroID)
        {
            // Both ends must lie in 1..999. Order is not checked here, so callers either sort the
            // pair or derive the end from the start first.
            if (isValidReg(startMacroID) && isValidReg(endMacroID))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Check if the selected macro ID is valid
        /// </summary>
        /// <param name="macroID">macro ID</param>
        private bool isValidReg(int macroID)
        {
            // The bounds are inclusive: 1 and 999 pass, while 0 and 1000 fail.
            if (macroID < _minMacroID || macroID > _maxMacroID)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Check if the source/destination macros are overlapped.
        /// </summary>
        /// <param name="srcStartMacroID">Source start macro id</param>
        /// <param name="srcEndMacroID">Source end macro id</param>
        /// <param name="destStartMacroID">Destination start macro id</param>
        /// <param name="destEndMacroID">Destination end macro id</param>
        private bool isOverlapped(int srcStartMacroID, int srcEndMacroID, int destStartMacroID, int destEndMacroID)
        {
            // Ranges are treated as inclusive. The four tests check whether an end of either range
            // falls inside the other, which catches both partial overlap and full containment. For
            // example, source 5..8 with destination 7..10 is true at the first test, while
            // destination 9..12 passes all four and returns false.
            if (destStartMacroID >= srcStartMacroID && destStartMacroID <= srcEndMacroID)
                return true;
            else if (destEndMacroID >= srcStartMacroID && destEndMacroID <= srcEndMacroID)
                return true;
            else if (srcStartMacroID >= destStartMacroID && srcStartMacroID <= destEndMacroID)
                return true;
            else if (srcEndMacroID >= destStartMacroID && srcEndMacroID <= destEndMacroID)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Ascending order
        /// </summary>
        /// <param name="startMacroID">Selected start macro ID</param>
        /// <param name="endMacroID">Selected end macro ID</param>
        private void SortRange(ref int startMacroID, ref int endMacroID)
        {
            int temp = 0;
            // The values are swapped only when out of order, so equal values stay as they are.
            if (startMacroID > endMacroID)
            {
                temp = startMacroID;
                startMacroID = endMacroID;
                endMacroID = temp;
            }
        }

        #endregion

        /// <summary>
        /// Tears down what the constructor and Resubscribe set up: the name list and status list
        /// subscriptions, and then the Record and Current property handlers. Removing a new
        /// delegate for the same method on this instance works because delegates compare equal by
        /// target and method. ResetMacroState and ResetMacroManagerState run before the property
        /// handlers are detached.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnsubscribeFromMacroNames(macroNameListReadyHandler);
                macroNameListReadyHandler -= new EventHandler(OnMacroNamesListReady);
                SystemResources.Frame.ListCollection.MacroNameList.Unsubscribe();

                // currentSurfaceMacroStatusListHandler receives a value only in Resubscribe; this
                // removal uses whatever it currently holds.
                SystemResources.Frame.ListCollection.CurrentSurfaceMacroStatus.ListReady -= currentSurfaceMacroStatusListHandler;
                currentSurfaceMacroStatusListHandler -= OnMacroStatusListReady;
                SystemResources.Frame.ListCollection.CurrentSurfaceMacroStatus.Unsubscribe();

                ResetMacroState();
                ResetMacroManagerState();
                _dpCurrent.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMacroManagerCurrentChanged);
                _dpRecord.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(OnMacroManagerCurrentChanged);

                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Restores the page's subscriptions. Unlike the constructor, it also subscribes to the
        /// current surface macro status list, whose ListReady event drives OnMacroStatusListReady.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                currentSurfaceMacroStatusListHandler += OnMacroStatusListReady;
                SystemResources.Frame.ListCollection.CurrentSurfaceMacroStatus.ListReady += currentSurfaceMacroStatusListHandler;
                SystemResources.Frame.ListCollection.CurrentSurfaceMacroStatus.Subscribe();

                SystemResources.Frame.ListCollection.MacroNameList.Subscribe();
                macroNameListReadyHandler += new EventHandler(OnMacroNamesListReady);
                SubscribeToMacroNames(macroNameListReadyHandler);
                // Retrieve macro properties
                _dpCurrent = SystemResources.Frame.MacroManager.Current as Devices.CplParameters.DeviceProperty;
                _dpCurrent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMacroManagerCurrentChanged);
                _dpRecord = SystemResources.Frame.MacroManager.Record as Devices.CplParameters.DeviceProperty;
                _dpRecord.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnMacroManagerCurrentChanged);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

    }

	/// <summary>
	/// The singleton page model for the copy/swap macros page
	/// </summary>
    public class MacroCopySwapModel : PageModelBase
    {

        #region Data Members

        /// <summary>
        /// The shared instance is static, so the selections stored in it persist across page
        /// instances for the life of the process.
        /// </summary>
        static MacroCopySwapModel instance = null;

        /// <summary>
        /// The index equals the register number: index 0 is a disabled placeholder, and
        /// UpdateMacroItems places register N at index N.
        /// </summary>
        private ObservableCollection<Register.RegisterItem> macroItems;

        /// <summary>
        /// The selected ranges start as register 1; the page writes -1 to mark a value as unset.
        /// </summary>
        private int srcStartMacroID = 1;
        private int srcEndMacroID = 1;
        private int destStartMacroID = 1;
        private int destEndMacroID = 1;
        /// <summary>
        /// Read by the page's operation handler as 0 for copy, 1 for swap and 2 for delete.
        /// </summary>
        private int masterMacroOp = 0;
        /// <summary>
        /// Set from register clicks on the source control and from the current or recorded device
        /// macro.
        /// </summary>
        private int masterRegisterNumber;
        #endregion
        #region Public Properties

        /// <summary>
        /// Created on first access; since the constructor is private, this property is the only way
        /// to obtain the model.
        /// </summary>
        public static MacroCopySwapModel Instance
        {
            get { if (instance == null) { instance = new MacroCopySwapModel(); } return instance; }
        }

        public ObservableCollection<Register.RegisterItem> MacroItems
        {
            get { return macroItems; }
            set
            {
                macroItems = value;
                // Each setter raises PropertyChanged with its property name so bindings refresh;
                // values are stored without any range checks.
                OnPropertyChanged("MacroItems");
            }
        }

        public int SrcStartMacroID
        {
            get { return srcStartMacroID; }
            set
            {
                srcStartMacroID = value;
                OnPropertyChanged("SrcStartMacroID");
            }
        }
        public int SrcEndMacroID
        {
            get { return srcEndMacroID; }
            set
            {
                srcEndMacroID = value;
                OnPropertyChanged("SrcEndMacroID");
            }
        }
        public int DestStartMacroID
        {
            get { return destStartMacroID; }
            set
            {
                destStartMacroID = value;
                OnPropertyChanged("DestStartMacroID");
            }
        }
        public int DestEndMacroID
        {
            get { return destEndMacroID; }
            set
            {
                destEndMacroID = value;
                OnPropertyChanged("DestEndMacroID");
            }
        }
        public int MasterMacroOp 
        {
            get { return masterMacroOp; }
            set 
            {
                masterMacroOp = value;
                OnPropertyChanged("MasterMacroOp");
            }
        }
        public int MasterRegisterNumber
        {
            get { return masterRegisterNumber; }
            set
            {
                masterRegisterNumber = value;
                OnPropertyChanged("MasterRegisterNumber");
            }
        }
        #endregion
        #region Constructors
        MacroCopySwapModel()
        {
            // The placeholder at index 0 keeps MacroItems aligned so that index N holds register N
            // once the names load.
            MacroItems = new ObservableCollection<Register.RegisterItem>(){
                                                                          new Register.RegisterItem()
                                                                            {
                                                                                RegisterNumber=0,
                                                                                RegisterName="None",
                                                                                RegisterPanelName="None",
                                                                                RegisterComment="None",
                                                                                IsEnabled=false
                                                                            }
                                                                        };
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Update MacroNames.
        /// </summary>
        public void UpdateMacroItems()
        {
            try
            {
                // Update Macro names
                ListMacroName macroNameList = SystemResources.Frame.ListCollection.MacroNameList;
                int count = 1;
                // The name list's lock is held while ItemList is enumerated and MacroItems is
                // rebuilt.
                using ( macroNameList.DataLock.AcquireLock())
                {
                    foreach (ListMacroName.MacroNameItem macroItem in macroNameList.ItemList)
                    {
                        Register.RegisterItem items = new Register.RegisterItem()
                        {
                            RegisterNumber = count,
                            RegisterName = macroItem.MacroName,
                            RegisterPanelName = macroItem.MacroPanelName,
                            RegisterComment = macroItem.MacroComment,
                            IsEnabled=true
                        };
                        // Existing entries are replaced in place and new ones appended. Entries
                        // beyond the current list are removed after the loop.
                        if (count < MacroItems.Count)
                        {
                            // Because count starts at 1, the placeholder at index 0 is never
                            // replaced. For example, a list holding the placeholder plus 5 entries
                            // that receives 3 names replaces indexes 1..3, leaves count at 4, and
                            // the loop below then removes indexes 5 and 4.
                            MacroItems[count] = items;
                        }
                        else
                        {
                            MacroItems.Add(items);
                        }
                        count++;
                    }

                    // After the loop, count is one past the last name, which is exactly the wanted
                    // Count; with no names, only the placeholder remains.
                    while (MacroItems.Count > count)
                    {
                        MacroItems.RemoveAt(MacroItems.Count - 1);
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogManager.LogException(ex);
                // Rethrown after logging, so the caller still sees the failure.
                throw;
            }
        }
        #endregion
    }
}
