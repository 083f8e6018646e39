/*
 * Handles the conversion-configuration commands of the IO configuration page: single-channel
 * scaler, line-rate, format, gearbox and HDR settings, and bulk HDR changes over a range of
 * channels. Single-channel commands arrive in ExecuteConfigButtonCmd as an object array of value
 * then type, which dispatches to setters that write gearbox items, MatchSetDefScalars entries or
 * HDR property items on SystemResources.Frame. Bulk HDR commands first stage mode, color space,
 * bit depth, LUT and conversion choices in Auto* properties, and only write items when
 * ExecuteHDR_BulkEnterCmd walks the chosen range. Range limits are picked on a numeric keypad
 * dialog through GetNewRange and DisplayKeyPad, bounded by the frame's 16x8 and 8x4 channel counts
 * for the current direction. Every HDR write reads the stored item and copies it first, so fields
 * a command does not touch keep their values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using LogNut;
using CplClient;
using MMS_Master.Models.EngSetup;
using MMS_Master.Utility;
using SharedEnums;
using MMS_Master.CustomControls;
using static MMS_Master.Pages.PageModelBase;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class IOConfigVM : Pages.PageModelBase
    {
        #region Event Handlers       
        
        /// <summary>
        /// Two-stage timer: a tick shows the text held in Tag as the static window message. If that
        /// text was non-empty, the timer restarts for 2 seconds with Tag emptied. The next tick
        /// then writes an empty message and, finding Tag empty, leaves the timer stopped, so after
        /// the first tick a message stays for 2 seconds and then clears. A null Tag throws on
        /// ToString, and the exception is only logged.
        /// </summary>
        void OnEraseMessageBoxString_Tick(object sender, EventArgs e)
        {
            try
            {
                dispTimerClock.Stop();
                MMS_Window_Model.GetInstance().StaticMessage = dispTimerClock.Tag.ToString();
                if (dispTimerClock.Tag.ToString() != string.Empty)
                {
                    dispTimerClock.Interval = TimeSpan.FromSeconds(2);
                    dispTimerClock.Start();
                    dispTimerClock.Tag = string.Empty;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Hides the bulk configuration panel and leaves the stored range as it was.
        /// </summary>
        private void ExecuteBulkCancelCmd(object btnInfo)
        {
            BulkConfigVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the bulk panel and, for outputs only, pulls stale limits back inside the 16x8
        /// output count: an end beyond it is cut to the count, and a start beyond it returns to 1.
        /// With 16 outputs, a saved range of 20..24 becomes 1..16. Input limits are not adjusted
        /// here.
        /// </summary>
        private void ExecuteBulkConfigCmd(object btnInfo)
        {
            BulkConfigVisibility = Visibility.Visible;
            if (MasterConvConfigModel.IsOutput)
            {
                if (BulkRangeEnd > SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                {
                    BulkRangeEnd = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8;
                }
                if (BulkRangeStart > SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8)
                {
                    BulkRangeStart = 1;
                }
            }
        }

        /// <summary>
        /// Asks for a new start on the keypad, bounded by the 16x8 count for the current direction.
        /// The old start is offered as the initial text and is returned again if the keypad is
        /// closed without Enter.
        /// </summary>
        private void ExecuteBulkStartCmd(object btnInfo)
        {
            string caption = "System Start";

            BulkRangeStart = GetNewRange(caption, BulkRangeStart, (MasterConvConfigModel.IsOutput == true) ?
                SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 :
                SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
        }

        /// <summary>
        /// End counterpart of the start command, with the same bound. Start and end are not
        /// compared here.
        /// </summary>
        private void ExecuteBulkEndCmd(object btnInfo)
        {
            string caption = "System End";

            BulkRangeEnd = GetNewRange(caption, BulkRangeEnd, (MasterConvConfigModel.IsOutput == true) ?
                SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 :
                SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8);
        }

        /// <summary>
        /// Flips whether bulk HDR writes set DoConversion. SetBulkHdrSignalTypeModes reads this
        /// flag for each item in the second pass of ExecuteHDR_BulkEnterCmd.
        /// </summary>
        private void ExecuteToggleHDR_BulkConversionCmd(object obj)
        {
            AutoDoHDRBulkConversion = !AutoDoHDRBulkConversion;
        }

        /// <summary>
        /// The HDR bulk range covers both board sizes, so the keypad maximum is the 16x8 count plus
        /// the 8x4 count for the current direction; with 16 of each, the maximum is 32.
        /// </summary>
        private void ExecuteHDR_BulkStartCmd(object obj)
        {
            string caption = "System Start";

            if (MasterConvConfigModel.IsOutput == true)
            {
                int max = (SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                AutoHDRBulkRangeStart  = GetNewRange(caption, AutoHDRBulkRangeStart, max);
            }
            else 
            {
                int max = (SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                AutoHDRBulkRangeStart = GetNewRange(caption, AutoHDRBulkRangeStart, max);
            }
        }

        /// <summary>
        /// End counterpart of the HDR start command, using the same combined maximum for each
        /// direction.
        /// </summary>
        private void ExecuteHDR_BulkEndCmd(object obj)
        {
            string caption = "System End";

            if (MasterConvConfigModel.IsOutput == true)
            {
                int max = (SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4);
                AutoHDRBulkRangeEnd = GetNewRange(caption, AutoHDRBulkRangeEnd, max);
            }
            else
            {
                int max = (SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4);
                AutoHDRBulkRangeEnd = GetNewRange(caption, AutoHDRBulkRangeEnd, max);
            }
        }

        /// <summary>
        /// Hides the HDR bulk panel; staged modes, LUT and range stay as they are for the next time
        /// it opens.
        /// </summary>
        private void ExecuteHDR_BulkCancelCmd(object btnInfo)
        {
            BulkConfigHDR_Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Shows the HDR bulk panel and brings saved limits inside the combined count for the
        /// current direction. A start beyond the count restarts at 1, and an end beyond it becomes
        /// the count itself. With 16 + 16 channels, a saved range of 40..50 becomes 1..32.
        /// </summary>
        private void ExecuteHDR_BulkConfigCmd(object btnInfo)
        {
            BulkConfigHDR_Visibility = Visibility.Visible;
            if (MasterConvConfigModel.IsOutput)
            {
                int max = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4;

                // if previous config setting was at 4k just reset to 4K
                if (AutoHDRBulkRangeStart > max)
                {
                    AutoHDRBulkRangeStart = 1;
                }
                max = SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput8x4;
                // Output end is compared against the combined max and reset to it when beyond.
                if (AutoHDRBulkRangeEnd > max)
                {
                    AutoHDRBulkRangeEnd = max;
                }
            }
            else
            {  // input section
                // Same limit rule as the output branch, computed from the input 16x8 and 8x4
                // counts.
                int max = SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4;

                // if previous config setting was at 4k just reset to 4K
                if (AutoHDRBulkRangeStart > max)
                {
                    AutoHDRBulkRangeStart = 1;
                }
                max = SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8 +
                            SystemResources.Frame.ResourceModel.NumberOfVideoIOInput8x4;
                if (AutoHDRBulkRangeEnd > max)                                                            
                {
                    AutoHDRBulkRangeEnd = max;
                }
            }
        }

        /// <summary>
        /// Applies the staged HDR bulk settings to every channel from start to end, both 1-based
        /// and inclusive. A reversed range shows a message, with 10 passed as the second argument
        /// to DisplayWindowMsg, and writes nothing while leaving the panel open.
        /// </summary>
        private void ExecuteHDR_BulkEnterCmd(object obj)
        {
            if (AutoHDRBulkRangeStart > AutoHDRBulkRangeEnd)
            {
                DisplayWindowMsg("System Start Must be Less Than System End", 10);
                return;
            }

            // The panel hides only after the range check has passed.
            BulkConfigHDR_Visibility = Visibility.Collapsed;

            // clear all conversion
            for (uint i = (uint)AutoHDRBulkRangeStart; i <= AutoHDRBulkRangeEnd; ++i)
            {
                // Channel numbers become zero-based indexes here. For a range of 3..5, the first
                // pass writes indexes 2, 3 and 4 with DoConversion forced false, and the second
                // pass writes the same items again using the bulk conversion toggle.
                SetBulkHdrSignalTypeModes((int)i - 1, true);
            }
            // set new conversion
            for (uint i = (uint)AutoHDRBulkRangeStart; i <= AutoHDRBulkRangeEnd; ++i)
            {
                SetBulkHdrSignalTypeModes((int)i - 1);
            }
        }

        /// <summary>
        /// Lets the user pick a LUT for bulk HDR from the page's LUT list. Each offered entry is
        /// labelled by Commons.buildLutButtonText from its RegisterID and EMEMName. An empty list
        /// only changes the label text.
        /// </summary>
        private void ExecuteSelectLUTBulkHdrCmd(object obj)
        {
            if (LUTNameListIOConfig.Count > 0)
            {
                int max = LUTNameListIOConfig.Count;
                // The limit is the list size capped at maxNumberOfLutItmes; for example, 40
                // entries with a cap of 32 gives 32.
                if (max >= maxNumberOfLutItmes) max = maxNumberOfLutItmes;

                List<string> buildCustomLutName = new List<string>();

                int indx = 0;
                foreach (var eachItem in LUTNameListIOConfig)
                {
                    if (indx <= max)
                    {
                        string lutName = Commons.buildLutButtonText(eachItem.RegisterID, eachItem.EMEMName);
                        buildCustomLutName.Add(lutName);
                    }
                    indx++;
                }
                MMS_Master.CustomControls.ChooseLut dlg =
                new MMS_Master.CustomControls.ChooseLut(buildCustomLutName)
                {
                    Tag = 1,
                    Owner = Application.Current.MainWindow
                };
                // ShowDialog blocks until the chooser closes, and the choice is then read from
                // SelectedLutName and LutSelectionIndex.
                dlg.ShowDialog();
                // A selection that passes verifyLutSelection is stored in AutoLUT_HDRBulkSelection
                // and sets IsValidLUTSelection. Any other result clears the flag, and
                // SetBulkHdrSignalTypeModes then writes LUT 0 instead.
                if (Commons.verifyLutSelection(dlg.SelectedLutName))
                {
                    // add one on return so LUT index starts at 1
                    AutoLUT_HDRBulkSelection = (uint)(dlg.LutSelectionIndex + 1);
                    SelectedBulkHDR_LutName = Commons.trimLutSelectionButtonText(dlg.SelectedLutName);
                    IsValidLUTSelection = true;
                }
                else
                {
                    IsValidLUTSelection = false;
                }
            }
            else
            {
                // With no LUTs, the label says so and IsValidLUTSelection keeps its previous
                // value.
                SelectedBulkHDR_LutName = "List Unavailable";
            }
        }

        /// <summary>
        /// Single-channel LUT pick that builds the same chooser list as the bulk command. A
        /// confirmed choice is written at once by routing the 1-based index as text through
        /// ExecuteConfigButtonCmd with type LUT_Selection; for example, the third entry (index 2)
        /// goes out as "3".
        /// </summary>
        private void ExecuteSelectLUTClickCmd(object obj)
        {
            if (LUTNameListIOConfig.Count > 0)
            {
                int max = LUTNameListIOConfig.Count;
                if (max >= maxNumberOfLutItmes) max = maxNumberOfLutItmes;

                List<string> buildCustomLutName = new List<string>();

                int indx = 0;
                foreach (var eachItem in LUTNameListIOConfig)
                {
                    if (indx <= max)
                    {
                        if (indx <= max)
                        {
                            string lutName = Commons.buildLutButtonText(eachItem.RegisterID, eachItem.EMEMName);
                            buildCustomLutName.Add(lutName);
                        }
                    }
                    indx++;
                }
                MMS_Master.CustomControls.ChooseLut dlg =
                new MMS_Master.CustomControls.ChooseLut(buildCustomLutName)
                {
                    Tag = 1,
                    Owner = Application.Current.MainWindow
                };
                dlg.ShowDialog();
                if (Commons.verifyLutSelection(dlg.SelectedLutName))
                {
                    string buildSelectionMsg = (dlg.LutSelectionIndex + 1).ToString();
                    // The value-then-type array matches what the config buttons pass, so
                    // SetLUTSelection receives the current channel's SysIndex.
                    ExecuteConfigButtonCmd(new object[] { buildSelectionMsg, "LUT_Selection" });
                    // The label changes only after the write call returns. A cancelled or
                    // unverified choice leaves both the stored item and the label as they were.
                    SelectedLutName = Commons.trimLutSelectionButtonText(dlg.SelectedLutName);
                }
            }
            else
            {
                SelectedLutName = "List Unavailable";
            }
        }

        /// <summary>
        /// Stages one HDR bulk option from a button. btnInfo is an object array with the value at 0
        /// and the option type at 1. Nothing is written to the frame here; the staged Auto* values
        /// are applied by ExecuteHDR_BulkEnterCmd.
        /// </summary>
        private void ExecuteHDR_BulkConfigButtonCmd(object btnInfo)
        {
            // command is only for HDR bulk config
            try
            {
                object[] info = (object[])btnInfo;
                string modeType = info[1].ToString();
                string modeValue = info[0].ToString();

                // An empty value is ignored, and an unknown type falls to the default case. A
                // value that is not a member of the target enum makes Enum.Parse throw; the
                // exception is logged and the staged value is left unchanged.
                if ((null == modeValue) || (0 == modeValue.CompareTo("")))
                {
                    return;
                }

                switch (modeType)
                {
                    case "HDRModes":
                        {
                            AutoSetHDRBulkMode = (eHDRMode)Enum.Parse(typeof(eHDRMode), modeValue);
                            // Turning HDR off also stages the bit depth as OFF, matching how
                            // SetHDRMode clears BitDepth in the single-channel case.
                            if (AutoSetHDRBulkMode == eHDRMode.OFF)
                            {
                                AutoSetHDRBulkBitDepth = eHDR_10bitMode.OFF;
                            }
                        }
                        break;
                    case "HDRColorSpace":
                        AutoSetHDRBulkColorSpace = (eHDR_ColorSpace)Enum.Parse(typeof(eHDR_ColorSpace), modeValue);
                        break;
                    case "HDR_BitMode":
                        AutoSetHDRBulkBitDepth = (eHDR_10bitMode)Enum.Parse(typeof(eHDR_10bitMode), modeValue);
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // add more as needed
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Wraps DisplayKeyPad with a lower bound of 1, the old value as the initial text and the
        /// given maximum. Returns 0 if that call throws.
        /// </summary>
        private int GetNewRange(string caption, int oldRange, int max)
        {
            int indx = 0;

            try
            {
                indx = DisplayKeyPad(caption, oldRange.ToString(), 1, max);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return indx;
        }

        /// <summary>
        /// Shows the numeric keypad modally and returns an integer. Enter with a parseable number
        /// returns that number. Enter with empty text, a lone dot or text that does not parse
        /// returns 1. Closing without Enter returns the original text converted by Convert.ToInt32;
        /// if that conversion throws, the exception is logged and the initial 1 is returned. For
        /// example, cancelling over "7" returns 7, and entering "abc" returns 1.
        /// </summary>
        public int DisplayKeyPad(string msgHeader, string value, int min, int max)
        {
            int newValue = 1;

            try
            {
                // Handlers, KnobMin and KnobMax are set only when a keypad is created here.
                // Because the finally block drops the reference, a call that finds _keypad null
                // builds a fresh window with the current limits.
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += new SWR_Num_Input.EnterEventHandler(OnKeypadEnter);
                    _keypad.Cancel += new SWR_Num_Input.CancelEventHandler(OnKeypadCancel);
                    _keypad.KnobMax = max;
                    _keypad.KnobMin = min;
                    _keypad.Owner = Application.Current.MainWindow;
                }
                _keypad.IsKnobValue = false;
                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                // Tag serves as the Enter flag: it is reset to false before showing and set to
                // true only by OnKeypadEnter, so closing the keypad any other way counts as
                // cancel.
                _keypad.Tag = false;
                // The keypad is sized to 52% of the main window's height, for example 520 units
                // for a 1000-unit window.
                _keypad.Height = Application.Current.MainWindow.Height * 0.52;

                if (_keypad.ShowDialog().HasValue && (bool)_keypad.Tag)
                {
                    string input = _keypad.Input.ToString();
                    if (string.IsNullOrEmpty(input) || (input == ".") || !int.TryParse(input, out newValue))
                    {
                        newValue = 1;
                    }
                }
                else
                {
                    newValue = Convert.ToInt32(value);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            finally
            {
                _keypad = null;
            }

            return newValue;
        }

        /// <summary>
        /// Enter handler: stores the typed value in Input, or the keypad's KnobMax when IsDot
        /// reports the value as a dot, so a dot picks the maximum. With KnobMax 32, a dot makes
        /// DisplayKeyPad return 32. It then sets Tag to true, which DisplayKeyPad checks before
        /// accepting Input, and collapses the window.
        /// </summary>
        private void OnKeypadEnter(object sender, object Value)
        {
            _keypad = (SWR_Num_Input)sender;
            if (MMSMasterHelper.IsDot(Value))
            {
                _keypad.Input = _keypad.KnobMax;
            }
            else
            {
                _keypad.Input = Value;
            }
            _keypad.Tag = true;
            _keypad.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Cancel leaves Tag false, so DisplayKeyPad falls back to the original value; no other
        /// action is taken here.
        /// </summary>
        private void OnKeypadCancel(object sender)
        {
        }

        /// <summary>
        /// The sender is unboxed as a bool and the enable flag takes its negation: true disables
        /// bulk scaler mode, and false enables it.
        /// </summary>
        private void ExecuteBulkScalerFormatEnableCmd(object sender)
        {
            BulkScalerModeEnable = !(bool)sender;
        }

        /// <summary>
        /// Same negation rule for the bulk gearbox enable flag.
        /// </summary>
        private void ExecuteBulkGearboxFormatEnableCmd(object sender)
        {
            BulkGearboxModeEnable = !(bool)sender;
        }

        /// <summary>
        /// Single-channel dispatcher for the conversion buttons, also reused by the LUT chooser.
        /// btnInfo is an object array with the value at 0 and the setting type at 1. Empty values
        /// are ignored, and any exception from the cast, the enum parsing or the setters is logged
        /// rather than raised.
        /// </summary>
        private void ExecuteConfigButtonCmd(object btnInfo)
        {
            // include all conv config commands here
            try
            {
                object[] info = (object[])btnInfo;
                string modeType = info[1].ToString();
                string modeValue = info[0].ToString();

                if ((null == modeValue) || (0 == modeValue.CompareTo("")))
                    return;

                Devices.ListHDRProperties hdrModel = ((MasterConvConfigModel.IsOutput == true) ? 
                    SystemResources.Frame.ListCollection.HDRPropertiesOutput: 
                    SystemResources.Frame.ListCollection.HDRPropertiesInput) as Devices.ListHDRProperties;

                // SysIndex is the 1-based system index used by the HDR and LUT setters. On IP
                // boards, a start offset for the current direction is added: MatchSetDefIndex 4
                // gives 5, and with an output offset of 16 it would give 21. Other board types use
                // the plain 1-based number.
                int SysIndex = MasterConvConfigModel.MatchSetDefIndex + 1;         // SystemSettings index
                if (currentBoardType == ePhysicalResourceState.IP)
                {
                    if (MasterConvConfigModel.IsOutput == true)
                    {
                        SysIndex += startOutputIndexMod;
                    }
                    else
                    {
                        SysIndex += startInputIndexMod;
                    }
                }
                

                switch (modeType)
                {
                    // Scaler, line-rate, format and gearbox changes act on MasterConvConfigModel
                    // directly and may move the selection to another entry. The HDR and LUT cases
                    // use the SysIndex computed above.
                    case "eScalerModeID":
                        {
                            SetScalerMode(modeValue);
                        }
                        break;
                    case "E_ScalerLineRate":
                        {
                            SetLineRate(modeValue);
                        }
                        break;
                    case "eScalerFormat":
                        {
                            SetScalerFormat(modeValue);
                        }
                        break;
                    case "GearboxModes":  // gearbox modes
                        {
                            SetGearboxMode(modeValue);
                        }
                        break;
                    // bulk config block for individual format/gearbox commands
                    case "bulkScalerModeID":
                        {
                            // The bulk cases only store the parsed mode in the Bulk properties;
                            // nothing is written to the frame here.
                            BulkScalerMode = (eScalerModeID)Enum.Parse(typeof(eScalerModeID), modeValue);
                        }
                        break;
                    case "bulkGearboxModes":
                        {
                            BulkGearboxMode = (eGearBoxMode)Enum.Parse(typeof(eGearBoxMode), modeValue);
                        }
                        break;
                    case "HDRModes":         // hdr config section below
                        {
                            SetHDRMode(modeValue, SysIndex);
                        }
                        break;
                    case "HDRColorSpace":
                        {
                            SetHDRColorSpace(modeValue, SysIndex);
                        }
                        break;
                    case "HDR_BitMode":
                        {
                            SetHDRBitDepth(modeValue, SysIndex);
                        }
                        break;
                    case "LUT_Selection":
                        {
                            SetLUTSelection(modeValue, SysIndex);
                        }
                        break;
                    default:
                        break;
                }
            }
            catch (Exception ex)
            {
                // add more as needed
                LogManager.LogException(ex);
            }
        }

        // this is used for per frame on views vs single board IPG view
        bool IsGearboxMode4K()
        {
            // Reports whether the gearbox list item for the selected entry, taken from the output
            // or input list by direction, is in FORCE_4K or FORCE_DUALLINK_4K. It indexes the list
            // with MatchSetDefIndex directly, so it expects that index to point into the list.
            if (MasterConvConfigModel.IsOutput == true)
            {
                eGearBoxMode mode = GearboxOutputList[MasterConvConfigModel.MatchSetDefIndex].Mode;
                return ((mode == eGearBoxMode.FORCE_4K) || (mode == eGearBoxMode.FORCE_DUALLINK_4K));
            }
            else
            {
                eGearBoxMode mode = GearboxInputList[MasterConvConfigModel.MatchSetDefIndex].Mode;
                return ((mode == eGearBoxMode.FORCE_4K) || (mode == eGearBoxMode.FORCE_DUALLINK_4K));
            }
        }

        /// <summary>
        /// Writes a new scaler mode for the selected channel and may then move the selection to the
        /// first entry of its group. IPG and IP-type boards send a GearBoxItem that keeps the
        /// entry's gearbox id and mode. Other boards update MatchSetDefScalars by EntryID. Nothing
        /// is written when MatchSetDefIndex is -1, but the format buttons are still refreshed at
        /// the end.
        /// </summary>
        private void SetScalerMode(string value)
        {
            if (MasterConvConfigModel.MatchSetDefIndex != -1)
            {
                if ((MasterConvConfigModel.ResourceState == ePhysicalResourceState.IPG) ||
                    Commons.IsBoardStatusIPtypeBoard(MasterConvConfigModel.ResourceState))
                {
                    Devices.ListGearBox gearList = SystemResources.Frame.ListCollection.GearBoxList;
                    GearBoxItem gbItem = new GearBoxItem();
                    gbItem.ScalerMode = (eScalerModeID)Enum.Parse(typeof(eScalerModeID), value);

                    // data type is different as hardisk and runmode data
                    if (MasterConvConfigModel.IsOutput == true)
                    {
                        gbItem.Id = GearboxOutputList[MasterConvConfigModel.MatchSetDefIndex].GearboxID;
                        gbItem.Mode = GearboxOutputList[MasterConvConfigModel.MatchSetDefIndex].Mode;
                    }
                    else
                    {
                        gbItem.Id = GearboxInputList[MasterConvConfigModel.MatchSetDefIndex].GearboxID;
                        gbItem.Mode = GearboxInputList[MasterConvConfigModel.MatchSetDefIndex].Mode;
                    }

                    gearList.SetGearBoxItem(gbItem);

                    // update the status message
                    if (MasterConvConfigModel.IsOutput == true)
                    {
                        // The condition holds when the frame's quad-link video mode and the 4K
                        // result for the item's gearbox mode differ. In that case, an output whose
                        // index leaves remainder 1, 2 or 3 when divided by numOutputsPerBoard8x4
                        // is replaced by the entry 1, 2 or 3 places earlier. With a group size of
                        // 4, index 6 (remainder 2) moves to index 4.
                        if (((isQuadLinkFrameVideoMode(videoMode) == true) && (IsGearboxMode4K(gbItem.Mode) == false)) ||
                            ((isQuadLinkFrameVideoMode(videoMode) == false) && (IsGearboxMode4K(gbItem.Mode) == true)))
                        {
                            // zero based index odd are main section
                            if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 1)
                            {
                                // even are propagated
                                int i = MasterConvConfigModel.MatchSetDefIndex;
                                // The selection moves by replacing MasterConvConfigModel with an
                                // earlier list entry. The gearbox write above has already been
                                // sent for the original entry.
                                MasterConvConfigModel = GearboxOutputList[i - 1];
                            }
                            else if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 2)
                            {
                                // even are propagated
                                int i = MasterConvConfigModel.MatchSetDefIndex;
                                MasterConvConfigModel = GearboxOutputList[i - 2];
                            }
                            else if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 3)
                            {
                                // even are propagated
                                int i = MasterConvConfigModel.MatchSetDefIndex;
                                MasterConvConfigModel = GearboxOutputList[i - 3];
                            }
                        }
                    }
                    else
                    {
                        // Inputs skip this move in MATRIX_MODE. Otherwise, remainders 1 to 3 and 5
                        // to 7 step back to remainder 0 or 4. With a group size of 8, index 13
                        // (remainder 5) moves to 12, and index 11 (remainder 3) moves to 8.
                        if (gbItem.ScalerMode != eScalerModeID.MATRIX_MODE)
                        {
                            if (((isQuadLinkFrameVideoMode(videoMode) == true) && (IsGearboxMode4K(gbItem.Mode) == false)) ||
                                ((isQuadLinkFrameVideoMode(videoMode) == false) && (IsGearboxMode4K(gbItem.Mode) == true)))
                            {
                                if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 1  ||
                                    (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 5)
                                {
                                    // even are propagated
                                    int i = MasterConvConfigModel.MatchSetDefIndex;
                                    MasterConvConfigModel = GearboxInputList[i - 1];
                                }
                                else if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 2 ||
                                            (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 6)
                                {
                                    // even are propagated
                                    int i = MasterConvConfigModel.MatchSetDefIndex;
                                    MasterConvConfigModel = GearboxInputList[i - 2];
                                }
                                else if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 3 ||
                                            (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 7)
                                {
                                    // even are propagated
                                    int i = MasterConvConfigModel.MatchSetDefIndex;
                                    MasterConvConfigModel = GearboxInputList[i - 3];
                                }
                            }

                        }

                    }
                }
                else
                {
                    int id = MasterConvConfigModel.EntryID;   // use displayed index, random order from XGP = HW index
                    // The mode is passed as its numeric value and IsEMEM as 1 or 0 through
                    // Convert.ToUInt16.
                    UInt16 isEmem = Convert.ToUInt16(MasterConvConfigModel.IsEMEM);

                    SystemResources.Frame.MatchSetDefScalars.ModifyItem(id,
                        Convert.ToUInt16((eScalerModeID)Enum.Parse(typeof(eScalerModeID), value)),
                        isEmem);

                    // update the status message
                    if (MasterConvConfigModel.IsOutput == true)
                    {
                        // Here the 4K test uses the entry's current ScalerLineRate rather than a
                        // gearbox mode. The same quad-link mismatch rule decides whether to move
                        // the selection, and outputs step back through SetDefList.
                        if (((isQuadLinkFrameVideoMode(videoMode) == true) && (Is4K(MasterConvConfigModel.ScalerLineRate) == false)) ||
                        ((isQuadLinkFrameVideoMode(videoMode) == false) && (Is4K(MasterConvConfigModel.ScalerLineRate) == true)))
                        {
                            // zero based index odd are main section
                            if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 1)
                            {
                                // even are propagated
                                int i = MasterConvConfigModel.MatchSetDefIndex;
                                MasterConvConfigModel = SetDefList[i - 1];
                            }
                            else if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 2)
                            {
                                // even are propagated
                                int i = MasterConvConfigModel.MatchSetDefIndex;
                                MasterConvConfigModel = SetDefList[i - 2];
                            }
                            else if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 3)
                            {
                                // even are propagated
                                int i = MasterConvConfigModel.MatchSetDefIndex;
                                MasterConvConfigModel = SetDefList[i - 3];
                            }
                        }
                    }
                    else
                    {
                        // Inputs step back through MatchDefList and again skip the move in
                        // MATRIX_MODE; the mode string is parsed a second time for this test.
                        if ((eScalerModeID)Enum.Parse(typeof(eScalerModeID), value) != eScalerModeID.MATRIX_MODE) 
                        {
                            if (((isQuadLinkFrameVideoMode(videoMode) == true) && (Is4K(MasterConvConfigModel.ScalerLineRate) == false)) ||
                                ((isQuadLinkFrameVideoMode(videoMode) == false) && (Is4K(MasterConvConfigModel.ScalerLineRate) == true)))
                            {
                                if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 1 ||
                                    (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 5)
                                {
                                    // even are propagated
                                    int i = MasterConvConfigModel.MatchSetDefIndex;
                                    MasterConvConfigModel = MatchDefList[i - 1];
                                }
                                else if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 2 ||
                                            (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 6)
                                {
                                    // even are propagated
                                    int i = MasterConvConfigModel.MatchSetDefIndex;
                                    MasterConvConfigModel = MatchDefList[i - 2];
                                }
                                else if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 3 ||
                                            (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 7)
                                {
                                    // even are propagated
                                    int i = MasterConvConfigModel.MatchSetDefIndex;
                                    MasterConvConfigModel = MatchDefList[i - 3];
                                }
                            }
                        }
                    }
                }
            }
            // Runs with whichever entry is selected after any move, so the buttons show that
            // entry's line rate.
            UpdateFormatButtonDisplay(MasterConvConfigModel.ScalerLineRate);
        }

        /// <summary>
        /// Sets the selected entry's line rate, refreshes the format buttons with the new rate,
        /// then applies the same quad-link mismatch move as SetScalerMode, testing the new rate for
        /// 4K. With index -1, the C# remainder is negative (-1 % 4 is -1), so none of the branches
        /// moves the selection.
        /// </summary>
        private void SetLineRate(string value)
        {
            // line rate required for matrix mode to calc bounding region
            MasterConvConfigModel.SetVideoLineRate(
                Convert.ToInt16((E_ScalerLineRate)Enum.Parse(typeof(E_ScalerLineRate), value)));

            // update the status message
            UpdateFormatButtonDisplay((E_ScalerLineRate)Enum.Parse(typeof(E_ScalerLineRate), value));

            // Outputs step back through SetDefList by remainder 1 to 3. Inputs below use
            // MatchDefList with remainders 1 to 3 and 5 to 7.
            if (MasterConvConfigModel.IsOutput == true)
            {
                if (((isQuadLinkFrameVideoMode (videoMode) == true) && (Is4K((E_ScalerLineRate)Enum.Parse(typeof(E_ScalerLineRate), value)) == false)) ||
                    ((isQuadLinkFrameVideoMode(videoMode) == false) && (Is4K((E_ScalerLineRate)Enum.Parse(typeof(E_ScalerLineRate), value)) == true)))
                {
                    // zero based index odd are main section
                    if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 1)
                    {
                        // even are propagated
                        int i = MasterConvConfigModel.MatchSetDefIndex;
                        MasterConvConfigModel = SetDefList[i - 1];
                    }
                    else if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 2)
                    {
                        // even are propagated
                        int i = MasterConvConfigModel.MatchSetDefIndex;
                        MasterConvConfigModel = SetDefList[i - 2];
                    }
                    else if ((MasterConvConfigModel.MatchSetDefIndex % numOutputsPerBoard8x4) == 3)
                    {
                        // even are propagated
                        int i = MasterConvConfigModel.MatchSetDefIndex;
                        MasterConvConfigModel = SetDefList[i - 3];
                    }
                }
            }
            else
            {
                if (((isQuadLinkFrameVideoMode(videoMode) == true) && (Is4K((E_ScalerLineRate)Enum.Parse(typeof(E_ScalerLineRate), value)) == false)) ||
                        ((isQuadLinkFrameVideoMode(videoMode) == false) && (Is4K((E_ScalerLineRate)Enum.Parse(typeof(E_ScalerLineRate), value)) == true)))
                {
                    if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 1 ||
                        (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 5)
                    {
                        // even are propagated
                        int i = MasterConvConfigModel.MatchSetDefIndex;
                        MasterConvConfigModel = MatchDefList[i - 1];
                    }
                    else if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 2 ||
                                (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 6)
                    {
                        // even are propagated
                        int i = MasterConvConfigModel.MatchSetDefIndex;
                        MasterConvConfigModel = MatchDefList[i - 2];
                    }
                    else if ((MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 3 ||
                                (MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4) == 7)
                    {
                        // even are propagated
                        int i = MasterConvConfigModel.MatchSetDefIndex;
                        MasterConvConfigModel = MatchDefList[i - 3];
                    }
                }
            }
        }


        /// <summary>
        /// Parses the format name and stores its numeric value, narrowed to short, on the selected
        /// entry. It does not move the selection or refresh the buttons.
        /// </summary>
        private void SetScalerFormat(string value)
        {
            MasterConvConfigModel.SetVideoFormat((short)(eScalerFormat)Enum.Parse(typeof(eScalerFormat), value));
        }

        // by default toggle if match index == -1
        public void SetBulkHdrSignalTypeModes(int index, bool clearConversion = false)
        {
            // forces bulk mode behavior
            Devices.ListHDRProperties hdrListModel =                ((MasterConvConfigModel.IsOutput == true) ?
            SystemResources.Frame.ListCollection.HDRPropertiesOutput :
            SystemResources.Frame.ListCollection.HDRPropertiesInput) as Devices.ListHDRProperties;

            // Writes one bulk HDR item from the staged Auto* values, with IsOutput alone choosing
            // the list it is written to. index is zero-based and the Id written is index + 1, so
            // channel 3 arrives as index 2 and is stored with Id 3. With clearConversion true,
            // DoConversion is forced false regardless of the toggle.
            HDRPropertiesItem item = GetExistingItem(MasterConvConfigModel.IsOutput, index);    // hold all other values
            item.Mode = (uint)AutoSetHDRBulkMode;
            item.Id = (UInt16)(index + 1);
            item.ColorSpace = (uint)AutoSetHDRBulkColorSpace;
            item.BitDepth = (uint)AutoSetHDRBulkBitDepth;
            if (IsValidLUTSelection)
            {
                item.LUTSelection = AutoLUT_HDRBulkSelection;
            }
            else
            {
                item.LUTSelection = 0;
            }
            // UpdateLutFileName receives the LUT number being written, which is 0 when no valid
            // selection was made.
            UpdateLutFileName(item.LUTSelection);
            item.DoConversion = !clearConversion && AutoDoHDRBulkConversion;
            hdrListModel.SetHDRPropertiesItem(item);
        }

        /// <summary>
        /// Sets the HDR mode for one channel by its 1-based system index. The item is copied from
        /// storage first, so color space, LUT and conversion stay as they were. Choosing OFF also
        /// writes BitDepth 0 in the same item.
        /// </summary>
        public void SetHDRMode(string value, int index)
        {
            Devices.ListHDRProperties hdrListModel = GetHDRModel(MasterConvConfigModel.IsOutput, index);
            HDRPropertiesItem item = GetExistingItem(MasterConvConfigModel.IsOutput, index);    // hold all other values

            // gui needs to update to zero disables configuration section
            eHDRMode hdrMode = (eHDRMode)Enum.Parse(typeof(eHDRMode), value);
            if (hdrMode == eHDRMode.OFF) item.BitDepth = 0;

            item.Mode = (uint)hdrMode;
            item.Id = (UInt16)index;
            hdrListModel.SetHDRPropertiesItem(item);
        }

        /// <summary>
        /// Same read-copy-write pattern as SetHDRMode, changing only ColorSpace.
        /// </summary>
        public void SetHDRColorSpace(string value, int index)
        {
            Devices.ListHDRProperties hdrListModel = GetHDRModel(MasterConvConfigModel.IsOutput, index);
            HDRPropertiesItem item = GetExistingItem(MasterConvConfigModel.IsOutput, index);    // hold all other values

            eHDR_ColorSpace hdrMode = (eHDR_ColorSpace)Enum.Parse(typeof(eHDR_ColorSpace), value);
            item.ColorSpace = (uint)hdrMode;
            item.Id = (UInt16)index;
            hdrListModel.SetHDRPropertiesItem(item);
        }

        /// <summary>
        /// Same pattern, changing only BitDepth. An unknown name throws from Enum.Parse before
        /// anything is written.
        /// </summary>
        public void SetHDRBitDepth(string value, int index)
        {
            Devices.ListHDRProperties hdrListModel = GetHDRModel(MasterConvConfigModel.IsOutput, index);
            HDRPropertiesItem item = GetExistingItem(MasterConvConfigModel.IsOutput, index);    // hold all other values

            eHDR_10bitMode hdrMode = (eHDR_10bitMode)Enum.Parse(typeof(eHDR_10bitMode), value);
            item.BitDepth = (uint)hdrMode;
            item.Id = (UInt16)index;
            hdrListModel.SetHDRPropertiesItem(item);
        }

        /// <summary>
        /// Same pattern for the DoConversion flag at a 1-based system index.
        /// </summary>
        public void SetConversion(bool doConversion, int index)
        {
            // index is systemindex
            Devices.ListHDRProperties hdrListModel = GetHDRModel(MasterConvConfigModel.IsOutput, index);
            HDRPropertiesItem item = GetExistingItem(MasterConvConfigModel.IsOutput, index);    // hold all other values

            item.DoConversion = doConversion;
            item.Id = (UInt16)index;
            hdrListModel.SetHDRPropertiesItem(item);
        }

        /// <summary>
        /// Writes the 1-based LUT number for one channel. uint.Parse throws on text that is not a
        /// non-negative integer, and ExecuteConfigButtonCmd logs the exception. The list is chosen
        /// inline with the same rule as GetHDRModel: an output index above 192 goes to the input
        /// list, so output 193 is written to HDRPropertiesInput.
        /// </summary>
        private void SetLUTSelection(string value, int index)
        {
            uint lutCount = uint.Parse(value);

            Devices.ListHDRProperties hdrListModel =
            (((index <= 192) && (MasterConvConfigModel.IsOutput == true)) ?
            SystemResources.Frame.ListCollection.HDRPropertiesOutput :
            SystemResources.Frame.ListCollection.HDRPropertiesInput) as Devices.ListHDRProperties;
            HDRPropertiesItem item = GetExistingItem(MasterConvConfigModel.IsOutput, index);    // hold all other values
            item.LUTSelection = lutCount;
            item.Id = (UInt16)index;
            hdrListModel.SetHDRPropertiesItem(item);

        }

        /// <summary>
        /// Loads the stored item from the list picked by GetHDRModel and returns a new object with
        /// its six fields copied. Callers therefore change a separate object, and the change
        /// reaches storage when they pass it to SetHDRPropertiesItem.
        /// </summary>
        private HDRPropertiesItem GetExistingItem(bool isOutput, int index)
        {
            // copy existing data to maintain other settings/properties
            Devices.ListHDRProperties hdrListModel = GetHDRModel(isOutput, index);
            HDRPropertiesItem item = hdrListModel.LoadHDRPropertiesItem((UInt16)index);

            HDRPropertiesItem itemNew = new HDRPropertiesItem();

            itemNew.BitDepth = item.BitDepth;
            itemNew.Id = item.Id;
            itemNew.LUTSelection = item.LUTSelection;
            itemNew.ColorSpace = item.ColorSpace;
            itemNew.DoConversion = item.DoConversion;
            itemNew.Mode = item.Mode;

            return itemNew;
        }

        /// <summary>
        /// Picks the output or input HDR list. Any index above 192 goes to the input list even when
        /// isOutput is true: 192 with isOutput stays on outputs, but 193 does not.
        /// </summary>
        private Devices.ListHDRProperties GetHDRModel(bool isOutput, int index)
        {
            // for bulk config special case, 4k begin at indes 17 - 33
            // 4k is output only
            // 1080i (index range 192+ is input as index is 1 based and is zero based below, pass 1 else 0)
            // for configuration
            if (index > 192) isOutput = false;

            // copy existing data to maintain other settings/properties
            return ((isOutput) ?
            SystemResources.Frame.ListCollection.HDRPropertiesOutput :
            SystemResources.Frame.ListCollection.HDRPropertiesInput) as Devices.ListHDRProperties;
        }
    } // end class 
} //end namespace
