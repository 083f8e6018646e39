/*
 * A WPF page that collects a source memory selection (master M/E, master device, source ID) and a
 * set of destination levels (M/Es, keyers, background busses, source ID), then runs copy, swap or
 * undo on the frame's CopySwapSource device. Routed commands and click handlers write the user's
 * choices into the CopySwapSourceMemModel taken from the page resources. CopySwapUndo then walks
 * every selected destination M/E with its selected keyers and background busses, building bit-flag
 * action values and a last-select marker, and makes one device call per destination. A handler on
 * the device's Busy property posts status messages; the constructor and Resubscribe attach it, and
 * CleanUpResources detaches it, so these calls must stay paired.
 */
using System;
using System.Windows.Input;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using MMS_Master.Localization;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Peers;

using SharedEnums;
using Devices;
using CplParameters = Devices.CplParameters;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Interaction logic for CopySwapSourceMem.xaml
    /// </summary>
    public partial class CopySwapSourceMem : PageBase
    {
        #region Commands

        /// <summary>
        /// Each command here has an Execute handler of the same name below, which reads the
        /// button's CommandParameter from args.Parameter.
        /// </summary>
        public static RoutedCommand LogicalSourceClick = new RoutedCommand("LogicalSourceClick", typeof(CopySwapSourceMem));
        public static RoutedCommand CancelClick = new RoutedCommand("CancelClick", typeof(CopySwapSourceMem));

        public static RoutedCommand SourceMESelect = new RoutedCommand("SourceMESelect", typeof(CopySwapSourceMem));
        public static RoutedCommand DefaultSourceSelect = new RoutedCommand("DefaultSourceSelect", typeof(CopySwapSourceMem));
        public static RoutedCommand SourceDeviceSelect = new RoutedCommand("SourceDeviceSelect", typeof(CopySwapSourceMem));
        public static RoutedCommand LogicalSourceSelect = new RoutedCommand("LogicalSourceSelect", typeof(CopySwapSourceMem));

        public static RoutedCommand DestMESelect = new RoutedCommand("DestMESelect", typeof(CopySwapSourceMem));
        public static RoutedCommand DestDeviceSelect = new RoutedCommand("DestDeviceSelect", typeof(CopySwapSourceMem));

        public static RoutedCommand Copy = new RoutedCommand("Copy", typeof(CopySwapSourceMem));
        public static RoutedCommand Swap = new RoutedCommand("Swap", typeof(CopySwapSourceMem));
        public static RoutedCommand Undo = new RoutedCommand("Undo", typeof(CopySwapSourceMem));

        #endregion

        #region Member Variables

        /// <summary>
        /// Source ID sent to the device for both source and destination when the matching All
        /// Sources toggle is checked.
        /// </summary>
        private int kAllSourceID = 0;
        /// <summary>
        /// The three mLastSel fields hold destination indices recorded by GetLastSelections before
        /// every operation; -1 means nothing was found, so no destination matches it in
        /// CopySwapUndo.
        /// </summary>
        private int mLastSelME = -1;
        private int mLastSelKeyer = -1;
        private int mLastSelBkgd = -1;
        /// <summary>
        /// Set once in the constructor and read by nearly every handler; if the resource lookup
        /// fails it stays null, and each handler then throws and only logs.
        /// </summary>
        private CopySwapSourceMemModel copySwapSourceMemModel;

        /// <summary>
        /// Chooses whether GetDestAction starts from the keyer flag or the background flag.
        /// </summary>
        private enum E_BusType
        {
            kKeyer = 0,
            kBkgd = 1,
        }

        #endregion

        /// <summary>
        /// InitializeComponent must run first so the Resources dictionary holding the model exists.
        /// The M/E auto-selection then needs the model, and the Busy subscription comes last. If
        /// any step throws, the later steps are skipped and the error is only logged.
        /// </summary>
        public CopySwapSourceMem()
        {
            try
            {
                InitializeComponent();

                // The ObjectDataProvider creates the model; the page works on that same instance,
                // so bindings in the markup and this code see the same state.
                ObjectDataProvider odp = this.Resources["CopySwapSourceMemModel"] as ObjectDataProvider;
                this.copySwapSourceMemModel = odp.Data as CopySwapSourceMemModel;

                // Replaces a source or destination master M/E that is null or disabled before the
                // user can start an operation.
                AutoSelectIsEnabledMESource();
                AutoSelectIsEnabledMEDest();

                SubscribeToCopySwapStatus();
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        #region Utility Functions

        /// <summary>
        /// Detaches the Busy handler before the base cleanup, so later status changes no longer
        /// write messages for this page.
        /// </summary>
        public override void CleanUpResources()
        {
            try
            {
                UnSubscribeToCopySwapStatus();
                ResetCopySwapSourceState();
                base.CleanUpResources();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Base resubscription runs first, then the master M/E choices are checked again, because
        /// M/Es may have been enabled or disabled meanwhile. The Busy handler is then reattached.
        /// Calling this twice without CleanUpResources in between adds the handler twice, and each
        /// status change would then be handled twice.
        /// </summary>
        public override void Resubscribe()
        {
            try
            {
                base.Resubscribe();

                AutoSelectIsEnabledMESource();
                AutoSelectIsEnabledMEDest();

                SubscribeToCopySwapStatus();
            }
            catch (Exception error)
            {
                LogNut.LogManager.LogException(error);
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Opens the logical source panel and records in IsSrcSource which side the next
        /// ExecuteLogicalSourceSelect writes to. Any parameter other than the two names leaves
        /// IsSrcSource unchanged, so the pick goes to whichever side was chosen last.
        /// </summary>
        protected void ExecuteLogicalSourceClick(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                Source_Buttons.Visibility = System.Windows.Visibility.Visible;

                switch (args.Parameter as string)
                {
                    case "FromSource_Params":
                        copySwapSourceMemModel.IsSrcSource = true;
                        break;

                    case "ToSource_Params":
                        copySwapSourceMemModel.IsSrcSource = false;
                        break;
                }                
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Only hides the panel; no model value changes, so a side chosen earlier in
        /// ExecuteLogicalSourceClick stays recorded.
        /// </summary>
        protected void ExecuteCancelClick(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                Source_Buttons.Visibility = System.Windows.Visibility.Collapsed;
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Choosing an explicit source M/E also leaves default-source mode. Like the other Execute
        /// selection handlers, it then disables Undo.
        /// </summary>
        protected void ExecuteSourceMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                // The as cast yields null for a parameter of any other type, and the model then
                // holds a null master M/E.
                copySwapSourceMemModel.Source.MasterME = args.Parameter as Devices.MixEffectBase;
                copySwapSourceMemModel.IsDefaultSource = false;

                SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// The stored flag is the inverse of the parameter: "True" turns default-source mode off
        /// and "False" turns it on. Convert.ToBoolean maps a null parameter to false, which turns
        /// default-source mode on.
        /// </summary>
        protected void ExecuteDefaultSourceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                bool IsEnabled = Convert.ToBoolean(args.Parameter);
                copySwapSourceMemModel.IsDefaultSource = !IsEnabled;

                SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// CopySwapUndo reads MasterDevice.DID first. If this cast yields null, every later Copy,
        /// Swap or Undo throws at that point and is only logged.
        /// </summary>
        protected void ExecuteSourceDeviceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                copySwapSourceMemModel.Source.MasterDevice = args.Parameter as Devices.CplParameters.DeviceBase;

                SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Writes the picked ID to the source or destination side, as set by
        /// ExecuteLogicalSourceClick, and then closes the panel. A parameter that is not numeric
        /// throws in Convert.ToInt32, so the panel stays open and Undo keeps its state.
        /// </summary>
        protected void ExecuteLogicalSourceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                if (copySwapSourceMemModel.IsSrcSource)
                {
                    copySwapSourceMemModel.Source.SourceID = Convert.ToInt32(args.Parameter);
                }
                else
                {
                    copySwapSourceMemModel.Dest.SourceID = Convert.ToInt32(args.Parameter);
                }

                Source_Buttons.Visibility = System.Windows.Visibility.Collapsed;

                SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Flips one destination M/E level on each press rather than setting it, so pressing the
        /// same button twice restores the level.
        /// </summary>
        protected void ExecuteDestMESelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int nNum = 0;

                // Button parameters "1" to "6" (ME1 to ME3, PGM/PST, ME4, EDPM, in the frame's M/E order)
                // map to indices 0 to 5.
                // Any other parameter leaves nNum at 0.
                switch (args.Parameter.ToString())
                {
                    case "1":
                        nNum = 0;
                        break;
                    case "2":
                        nNum = 1;
                        break;
                    case "3":
                        nNum = 2;
                        break;
                    case "4":
                        nNum = 3;
                        break;
                    case "5":
                        nNum = 4;
                        break;
                    case "6":
                        nNum = 5;
                        break;
                }

                // The current value is read and its inverse written. For example, parameter "3"
                // gives nNum 2, and a false MELevels[2] becomes true. A null parameter throws
                // earlier, at ToString, and is only logged.
                copySwapSourceMemModel.Dest.SetMELevels(nNum, !copySwapSourceMemModel.Dest.MELevels[nNum]);

                SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Digits toggle a destination keyer level and bus letters toggle a destination background
        /// level. For example, "4" flips KeyerLevels[3] and "U1" flips BusLevels[2]. Any other
        /// parameter changes no level, but Undo is still disabled.
        /// </summary>
        protected void ExecuteDestDeviceSelect(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                int nNum;

                switch (args.Parameter.ToString())
                {
                    case "1":
                    case "2":
                    case "3":
                    case "4":
                    case "5":
                    case "6":
                        nNum = GetKeyerLevelsIndex(args.Parameter.ToString());
                        copySwapSourceMemModel.Dest.SetKeyerLevels(nNum, !copySwapSourceMemModel.Dest.KeyerLevels[nNum]);
                        break;
                    case "A":
                    case "B":
                    case "U2":
                    case "U1":
                        nNum = GetBusLevelsIndex(args.Parameter.ToString());                        
                        copySwapSourceMemModel.Dest.SetBusLevels(nNum, !copySwapSourceMemModel.Dest.BusLevels[nNum]);
                        break;
                }

                SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Copies to every selected destination, then enables Undo unless default-source mode is
        /// on. The enable request can still leave the button disabled, because
        /// SetUndoButtonIsEnable also checks how many levels are selected.
        /// </summary>
        protected void ExecuteCopy(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                CopySwapUndo(eCopySwapAction.kCopy);
               
                if (!copySwapSourceMemModel.IsDefaultSource)
                    SetUndoButtonIsEnable(true);
                else
                    SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Unlike Copy, Swap asks to enable Undo even in default-source mode; the level-count check
        /// in SetUndoButtonIsEnable still applies.
        /// </summary>
        protected void ExecuteSwap(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                CopySwapUndo(eCopySwapAction.kSwap);

                SetUndoButtonIsEnable(true);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Sends undo for the same destinations as the current selection, then disables the button,
        /// so a second undo is only offered after another Copy or Swap.
        /// </summary>
        protected void ExecuteUndo(object sender, ExecutedRoutedEventArgs args)
        {
            try
            {
                CopySwapUndo(eCopySwapAction.kUndo);

                SetUndoButtonIsEnable(false);
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        #endregion

        #region User Interface Events

        /// <summary>
        /// Mirrors the From All Sources toggle onto the To toggle. A click on the To toggle is not
        /// copied back, so To can be all while From is one. A sender that is not a ToggleButton
        /// throws on the null cast result and is only logged.
        /// </summary>
        void OnAllSourcesClicked(object sender, RoutedEventArgs e)
        {
            try
            {
                ToggleButton btn = sender as ToggleButton;
                if (btn.Name == "FromAllSources_Button")
                {
                    ToAllSources_Button.IsChecked = btn.IsChecked;
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Sets every keyer level and every background bus level on one side to the box's new
        /// state. The button name selects the side, and names other than the two below change
        /// nothing. Unlike the Execute handlers, these bulk changes leave the Undo button as it is.
        /// </summary>
        void OnAllBussesClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box_Simple btn = sender as MMS_Master.CustomControls.MMS_Check_Box_Simple;
                bool bIsChecked = (bool)btn.IsChecked;

                if (btn.Name == "FromAllBusses_Button")
                {
                    for (int nCount = 0; nCount < copySwapSourceMemModel.Source.KeyerLevels.Length; nCount++)
                    {
                        copySwapSourceMemModel.Source.SetKeyerLevels(nCount, bIsChecked);
                    }

                    for (int nCount = 0; nCount < copySwapSourceMemModel.Source.BusLevels.Length; nCount++)
                    {
                        copySwapSourceMemModel.Source.SetBusLevels(nCount, bIsChecked);
                    }
                }
                else if (btn.Name == "ToAllBusses_Button")
                {
                    for (int nCount = 0; nCount < copySwapSourceMemModel.Dest.KeyerLevels.Length; nCount++)
                    {
                        copySwapSourceMemModel.Dest.SetKeyerLevels(nCount, bIsChecked);
                    }

                    for (int nCount = 0; nCount < copySwapSourceMemModel.Dest.BusLevels.Length; nCount++)
                    {
                        copySwapSourceMemModel.Dest.SetBusLevels(nCount, bIsChecked);
                    }
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Sets every M/E level on the source or destination side to the box's state. The side is
        /// chosen by button name, in the same way as OnAllBussesClick.
        /// </summary>
        void OnAllMEsEdpmClick(object sender, RoutedEventArgs e)
        {
            try
            {
                MMS_Master.CustomControls.MMS_Check_Box_Simple btn = sender as MMS_Master.CustomControls.MMS_Check_Box_Simple;
                bool bIsChecked = (bool)btn.IsChecked;

                if (btn.Name == "FromAllMEs_Button")
                {
                    for (int nCount = 0; nCount < copySwapSourceMemModel.Source.MELevels.Length; nCount++)
                    {
                        copySwapSourceMemModel.Source.SetMELevels(nCount, bIsChecked);
                    }
                }
                else if (btn.Name == "ToAllMEs_Button")
                {
                    for (int nCount = 0; nCount < copySwapSourceMemModel.Dest.MELevels.Length; nCount++)
                    {
                        copySwapSourceMemModel.Dest.SetMELevels(nCount, bIsChecked);
                    }
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Scrolls the checked button into view inside any enclosing ScrollViewer.
        /// </summary>
        protected void OnScrollViewerButtonChecked(object sender, RoutedEventArgs e)
        {
            try
            {
                ToggleButton tb = sender as ToggleButton;
                tb.BringIntoView();
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Disabling always applies. Enabling only happens when fewer than two destination M/E
        /// levels are selected and fewer than two keyer and bus levels are selected in total. For
        /// example, ME1 plus ME2 gives nMECount 2, and Key1 plus bus A gives nOtherCount 2, so
        /// either case keeps the button disabled. No selection at all passes the check.
        /// </summary>
        private void SetUndoButtonIsEnable(bool isEnabled)
        {
            try
            {
                if (isEnabled)
                {
                    // A button that is already enabled is left enabled without recounting the
                    // levels.
                    if (this.Undo_Button.IsEnabled != true)
                    {
                        int nMECount = 0;
                        int nOtherCount = 0;

                        for(int i=0; i< copySwapSourceMemModel.Dest.MELevels.Length; i++)
                        {
                            if (copySwapSourceMemModel.Dest.MELevels[i])
                            {
                                nMECount++;
                            }
                        }

                        for (int i = 0; i < copySwapSourceMemModel.Dest.KeyerLevels.Length; i++)
                        {
                            if (copySwapSourceMemModel.Dest.KeyerLevels[i])
                            {
                                nOtherCount++;
                            }
                        }

                        for (int i = 0; i < copySwapSourceMemModel.Dest.BusLevels.Length; i++)
                        {
                            if (copySwapSourceMemModel.Dest.BusLevels[i])
                            {
                                nOtherCount++;
                            }
                        }
                        
                        if (nMECount < 2 && nOtherCount < 2)
                        {
                            Undo_Button.IsEnabled = true;
                        }
                    }
                }
                else if(!isEnabled)
                {
                    if (Undo_Button.IsEnabled != false)
                    {
                        Undo_Button.IsEnabled = false;
                    }
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Maps keyer button numbers to array indices, so "1" gives 0 and "6" gives 5. A
        /// non-numeric string throws FormatException.
        /// </summary>
        private int GetKeyerLevelsIndex(string strNum)
        {
            return Convert.ToInt32(strNum) - 1;
        }

        /// <summary>
        /// A maps to 0, B to 1, U1 to 2 and U2 to 3. Any unknown string falls back to 0, the same
        /// slot as A.
        /// </summary>
        private int GetBusLevelsIndex(string strBus)
        {
            switch (strBus)
            {
                case "A":
                    return 0;
                case "B":
                    return 1;
                case "U1":
                    return 2;
                case "U2":
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// True only when To EDPM is checked together with at least one of To Key 1 to 4. Controls
        /// are looked up by name each call, and if any of the five is missing or not an
        /// MMS_Check_Box, the result is false.
        /// </summary>
        private bool IsEDPMCopying()
        {
            MMS_Master.CustomControls.MMS_Check_Box ToEDPM_Button = FindName("ToEDPM_Button") as MMS_Master.CustomControls.MMS_Check_Box;
            MMS_Master.CustomControls.MMS_Check_Box ToKey1_Button = FindName("ToKey1_Button") as MMS_Master.CustomControls.MMS_Check_Box;
            MMS_Master.CustomControls.MMS_Check_Box ToKey2_Button = FindName("ToKey2_Button") as MMS_Master.CustomControls.MMS_Check_Box;
            MMS_Master.CustomControls.MMS_Check_Box ToKey3_Button = FindName("ToKey3_Button") as MMS_Master.CustomControls.MMS_Check_Box;
            MMS_Master.CustomControls.MMS_Check_Box ToKey4_Button = FindName("ToKey4_Button") as MMS_Master.CustomControls.MMS_Check_Box;

            if (ToEDPM_Button != null && ToKey1_Button != null && ToKey2_Button != null && ToKey3_Button != null && ToKey4_Button != null)
            {
                if (ToEDPM_Button.IsChecked == true && (ToKey1_Button.IsChecked == true || ToKey2_Button.IsChecked == true ||
                    ToKey3_Button.IsChecked == true || ToKey4_Button.IsChecked == true))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the three markers, then records the highest selected index of each kind, because
        /// each loop overwrites its marker on every true entry. For example, MELevels true at 0 and
        /// 2 and BusLevels true at 0 and 1 give mLastSelME 2 and mLastSelBkgd 1, and the keyer
        /// marker stays -1. Exceptions leave the markers at -1.
        /// </summary>
        private void GetLastSelections()
        {
            try
            {
                mLastSelME = -1;
                mLastSelKeyer = -1;
                mLastSelBkgd = -1;

                // The mix count starts as the regular M/Es plus the EDPMs. Without EDPM copying it
                // is cut back to the regular M/Es only; with EDPM copying the keyer count is fixed
                // at 4 instead.
                int nNumOfMix = SystemResources.Frame.ResourceModel.NumberOfMEPerFrame + SystemResources.Frame.ResourceModel.NumberOfEDPM;
                int nNumOfKeyer = SystemResources.Frame.ResourceModel.NumberOfMEKeyer;
                int nNumOfBkgd = Devices.Frame.Instance.ResourceModel.NumberOfMEBackground;

                if (IsEDPMCopying())
                {
                    nNumOfKeyer = 4;
                }
                else
                {
                    nNumOfMix = SystemResources.Frame.ResourceModel.NumberOfMEPerFrame;
                }

                for (int i = 0; i < nNumOfMix; i++)
                {
                    if (copySwapSourceMemModel.Dest.MELevels[i])
                    {
                        mLastSelME = i;
                    }
                }

                for (int i = 0; i < nNumOfBkgd; i++)
                {
                    if (copySwapSourceMemModel.Dest.BusLevels[i])
                    {
                        mLastSelBkgd = i;
                    }
                }

                // The keyer marker is only searched when no background bus was found, or when EDPM
                // copying is on. With a background selected on a regular M/E, the last-select
                // marker therefore lands on a background bus.
                if (mLastSelBkgd == -1 || IsEDPMCopying())
                {
                    for (int i = 0; i < nNumOfKeyer; i++)
                    {
                        if (copySwapSourceMemModel.Dest.KeyerLevels[i])
                        {
                            mLastSelKeyer = i;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Picks the keyer or background flag from the source selection. CopySwapUndo computes this
        /// once and uses the same flag for every destination call.
        /// </summary>
        private int GetKeyerOrBkgdAction()
        {
            if (copySwapSourceMemModel.Source.IsKeyer())
                return Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoKeyer);
            else
                return Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoBkgd);
        }

        /// <summary>
        /// The four cases give these flags: From all and To all give AllSrc plus (OneDest or
        /// AllDest); From all and To one give AllSrc alone; From one and To all give OneSrc plus
        /// AllDest; From one and To one give OneSrc plus OneDest. An unset From toggle (null or
        /// false) takes the From-one path.
        /// </summary>
        private int GetNumberOfSourcesAction()
        {
            int Action = 0;

            if (FromAllSources_Button.IsChecked == true)
            {
                Action += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoAllSrc);
                if (ToAllSources_Button.IsChecked == true)
                {
                    Action += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoOneDest | SrcMemCopySwapInfo.kSrcMemCopySwapInfoAllDest); 
                }
            }
            else
            {
                Action += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoOneSrc);
                if (ToAllSources_Button.IsChecked == true)
                {
                    Action += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoAllDest); 
                }
                else
                {
                    Action += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoOneDest);
                }
            }

            return Action;
        }

        /// <summary>
        /// Builds the per-destination flags. To all gives AllSrc plus AllSrcAllDest; To not all
        /// with From unchecked gives OneSrc plus OneDest; From all with To one gives 0. Only the
        /// bits inside the master M/E and keyer masks are kept, and the result is added to the
        /// keyer or background flag chosen by type.
        /// </summary>
        private int GetDestAction(E_BusType type)
        {
            int nAction = 0;

            if (ToAllSources_Button.IsChecked == true)
            {
                nAction += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoAllSrc);

                nAction += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoAllSrcAllDest);
            }
            else if (FromAllSources_Button.IsChecked == false)
            {
                nAction += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoOneSrc);
                nAction += Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoOneDest);
            }

            int nMasterMEAction = nAction & Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoMasterMEMask);
            int nKeyerAction = nAction & Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoKeyerMask);

            if (type == E_BusType.kKeyer)
            {
                nAction = Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoKeyer) + nMasterMEAction + nKeyerAction;
            }
            else
            {
                nAction = Convert.ToInt16(SrcMemCopySwapInfo.kSrcMemCopySwapInfoBkgd) + nMasterMEAction + nKeyerAction;
            }

            return nAction;
        }

        /// <summary>
        /// Runs one operation on every selected destination. GetLastSelections must run first so
        /// that nLastSelect can flag the marked destination. The source-level action is computed
        /// once, and then each selected M/E gets one device call per selected keyer and, for
        /// indices below 5, one per selected background bus. Any exception stops the remaining
        /// calls and is only logged.
        /// </summary>
        private void CopySwapUndo(eCopySwapAction action)
        {
            try
            {
                GetLastSelections();

                // Throws if no master device is selected, which cancels the whole operation. In
                // default-source mode this value is replaced before every call.
                E_DID sourceME = copySwapSourceMemModel.Source.MasterDevice.DID;
                E_DID destKeyerBkgd;
                int nSource;
                int nDest;
                int nBlackCopy = 0;
                // nUnselect stays 0 for every call made here.
                int nUnselect = 0;
                int nLastSelect;
                int nAction = 0;
                int nDestAction = 0;
                nAction += GetKeyerOrBkgdAction();
                nAction += GetNumberOfSourcesAction();
                bool bSelectLastSelect = true;

                // With an explicit source, each side uses kAllSourceID when its All Sources toggle
                // is checked, and otherwise its own model ID. In default-source mode nBlackCopy is
                // 1, the From side is ignored, and both IDs come from the To side, so source and
                // destination IDs are equal.
                if (!copySwapSourceMemModel.IsDefaultSource)
                {
                    if (FromAllSources_Button.IsChecked == true)
                    {
                        nSource = kAllSourceID;
                    }
                    else
                    {
                        nSource = copySwapSourceMemModel.Source.SourceID;
                    }

                    if (ToAllSources_Button.IsChecked == true)
                    {
                        nDest = kAllSourceID;
                    }
                    else
                    {
                        nDest = copySwapSourceMemModel.Dest.SourceID;
                    }
                }
                else
                {
                    nBlackCopy = 1;
                    if (ToAllSources_Button.IsChecked == true)
                    {
                        nSource = kAllSourceID;
                        nDest = kAllSourceID;
                    }
                    else
                    {
                        nSource = copySwapSourceMemModel.Dest.SourceID;
                        nDest = copySwapSourceMemModel.Dest.SourceID;
                    }
                }

                // Index 5 is handled as the EDPM slot, matching the button order in
                // ExecuteDestMESelect. Example: with ME1 and ME3 (indices 0 and 2) and Key1 and
                // Key2 selected and no bus, the calls run (0,0), (0,1), (2,0), (2,1), and only
                // (2,1) gets nLastSelect 1.
                for (int nMeCount = 0; nMeCount < SystemResources.Frame.ResourceModel.NumberOfMEPerFrame + SystemResources.Frame.ResourceModel.NumberOfEDPM; nMeCount++)
                {
                    if (copySwapSourceMemModel.Dest.MELevels[nMeCount])
                    {
                        for (int nKeyerCount = 0; nKeyerCount < SystemResources.Frame.ResourceModel.NumberOfMEKeyer; nKeyerCount++)
                        {
                            if (copySwapSourceMemModel.Dest.KeyerLevels[nKeyerCount])
                            {
                                // The EDPM slot uses only its first four channels, so higher keyer
                                // indices are skipped there. Keyers on regular M/Es are not
                                // limited this way.
                                if (nMeCount == 5 && nKeyerCount >= 4)
                                {
                                    continue;
                                }

                                if (nMeCount == 5)
                                {
                                    destKeyerBkgd = SystemResources.Frame.EDPM[0].Channel[nKeyerCount].DID;
                                }
                                else
                                {
                                    destKeyerBkgd = SystemResources.Frame.ME[nMeCount].Keyers[nKeyerCount].DID;
                                }

                                nDestAction = GetDestAction(E_BusType.kKeyer);

                                // A keyer gets nLastSelect 1 only when both its M/E index and its
                                // keyer index equal the markers from GetLastSelections.
                                if (mLastSelME == nMeCount && mLastSelKeyer == nKeyerCount)
                                {
                                    nLastSelect = 1;
                                }
                                else
                                {
                                    nLastSelect = 0;
                                }
                                
                                // In default-source mode every destination becomes its own source,
                                // because sourceME is set again before each call.
                                if (copySwapSourceMemModel.IsDefaultSource)
                                {
                                    sourceME = destKeyerBkgd;
                                }

                                switch (action)
                                {
                                    case eCopySwapAction.kCopy:
                                        SystemResources.Frame.CopySwapSource.Copy(sourceME, destKeyerBkgd, nSource,
                                            nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                        break;
                                    case eCopySwapAction.kSwap:
                                        SystemResources.Frame.CopySwapSource.Swap(sourceME, destKeyerBkgd, nSource,
                                            nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                        break;
                                    case eCopySwapAction.kUndo:
                                        SystemResources.Frame.CopySwapSource.Undo(sourceME, destKeyerBkgd, nSource,
                                            nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                        break;
                                    case eCopySwapAction.kCopyAnotherSourceMemBus:
                                        SystemResources.Frame.CopySwapSource.CopyAnotherSrcMemBus(sourceME, destKeyerBkgd, nSource,
                                           nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                        break;
                                }

                                // This runs once, after the first device call. A Copy becomes
                                // CopyAnotherSrcMemBus for all later destinations, while Swap and
                                // Undo stay unchanged for every call.
                                if (bSelectLastSelect)
                                {
                                    if (action == eCopySwapAction.kCopy)
                                    {
                                        action = eCopySwapAction.kCopyAnotherSourceMemBus;
                                    }

                                    bSelectLastSelect = false;
                                }
                            }
                        }

                        // Background busses exist only for indices below 5, so the EDPM slot never
                        // gets background calls.
                        if (nMeCount < 5)
                        {
                            for (int nBkgdCount = 0; nBkgdCount < Devices.Frame.Instance.ResourceModel.NumberOfMEBackground; nBkgdCount++)
                            {
                                if (copySwapSourceMemModel.Dest.BusLevels[nBkgdCount])
                                {
                                    destKeyerBkgd = SystemResources.Frame.ME[nMeCount].Bkgds[nBkgdCount].DID;

                                    nDestAction = GetDestAction(E_BusType.kBkgd);

                                    // As for keyers, nLastSelect is 1 only when both this M/E
                                    // index and this bus index match the recorded markers.
                                    if (mLastSelME == nMeCount && mLastSelBkgd == nBkgdCount)
                                    {
                                        nLastSelect = 1;
                                    }
                                    else
                                    {
                                        nLastSelect = 0;
                                    }

                                    if(copySwapSourceMemModel.IsDefaultSource)
                                    {
                                        sourceME = destKeyerBkgd;
                                    }

                                    switch (action)
                                    {
                                        case eCopySwapAction.kCopy:
                                            SystemResources.Frame.CopySwapSource.Copy(sourceME, destKeyerBkgd, nSource,
                                                nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                            break;
                                        case eCopySwapAction.kSwap:
                                            SystemResources.Frame.CopySwapSource.Swap(sourceME, destKeyerBkgd, nSource,
                                                nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                            break;
                                        case eCopySwapAction.kUndo:
                                            SystemResources.Frame.CopySwapSource.Undo(sourceME, destKeyerBkgd, nSource,
                                                nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                            break;
                                        case eCopySwapAction.kCopyAnotherSourceMemBus:
                                            SystemResources.Frame.CopySwapSource.CopyAnotherSrcMemBus(sourceME, destKeyerBkgd, nSource,
                                                nDest, nAction, nDestAction, nUnselect, nBlackCopy, nLastSelect);
                                            break;
                                    }

                                    // Shares bSelectLastSelect with the keyer loop, so when any
                                    // keyer call came first, the switch from Copy has already
                                    // happened.
                                    if (bSelectLastSelect)
                                    {
                                        if (action == eCopySwapAction.kCopy)
                                        {
                                            action = eCopySwapAction.kCopyAnotherSourceMemBus;
                                        }

                                        bSelectLastSelect = false;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Keeps the current source master M/E if it is enabled. Otherwise it picks the first
        /// enabled entry of Frame.ME, then EDPM[0] if enabled, and else sets null, which an
        /// explicit source selection would then have to replace.
        /// </summary>
        private void AutoSelectIsEnabledMESource()
        {
            try
            {
                bool bIsAnyEnabled = false;
                if (copySwapSourceMemModel.Source.MasterME != null)
                {
                    bIsAnyEnabled = Convert.ToBoolean(copySwapSourceMemModel.Source.MasterME.IsEnabled.Property);
                }

                // A null master M/E counts as not enabled, so it is always replaced when any M/E
                // or the EDPM is enabled.
                if (!bIsAnyEnabled)
                {
                    foreach (var mix in SystemResources.Frame.ME)
                    {
                        if (Convert.ToBoolean(mix.IsEnabled.Property))
                        {
                            copySwapSourceMemModel.Source.MasterME = mix;
                            return;
                        }
                    }

                    if (Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property))
                    {
                        copySwapSourceMemModel.Source.MasterME = SystemResources.Frame.EDPM[0];
                    }
                    else
                    {
                        copySwapSourceMemModel.Source.MasterME = null;
                    }
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Applies the same fallback order as AutoSelectIsEnabledMESource to the destination master
        /// M/E: current if enabled, then the first enabled M/E, then EDPM[0], and else null.
        /// </summary>
        private void AutoSelectIsEnabledMEDest()
        {
            try
            {
                bool bIsAnyEnabled = false;

                if (copySwapSourceMemModel.Dest.MasterME != null)
                {
                    bIsAnyEnabled = Convert.ToBoolean(copySwapSourceMemModel.Dest.MasterME.IsEnabled.Property);
                }


                if (!bIsAnyEnabled)
                {
                    foreach (var mix in SystemResources.Frame.ME)
                    {
                        if (Convert.ToBoolean(mix.IsEnabled.Property))
                        {
                            copySwapSourceMemModel.Dest.MasterME = mix;
                            return;
                        }
                    }

                    if (Convert.ToBoolean(SystemResources.Frame.EDPM[0].IsEnabled.Property))
                    {
                        copySwapSourceMemModel.Dest.MasterME = SystemResources.Frame.EDPM[0];
                    }
                    else
                    {
                        copySwapSourceMemModel.Dest.MasterME = null;
                    }
                }
            }
            catch (Exception exception)
            {
                LogNut.LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Attaches the status handler to the Busy property of the frame's CopySwapSource. If Busy
        /// is not a DeviceProperty, the cast gives null, the attach throws, and no status messages
        /// appear.
        /// </summary>
        private void SubscribeToCopySwapStatus()
        {
            try
            {
                CplParameters.DeviceProperty deviceProperty = SystemResources.Frame.CopySwapSource.Busy as CplParameters.DeviceProperty;
                deviceProperty.PropertyChanged += CopySwapStatusPropertyChanged;
            }
            catch (Exception excep)
            {
                LogNut.LogManager.LogException(excep);
            }
        }

        /// <summary>
        /// Must mirror SubscribeToCopySwapStatus. Each call removes one attached copy of the
        /// handler, and removing one that is not attached has no effect.
        /// </summary>
        private void UnSubscribeToCopySwapStatus()
        {
            try
            {
                CplParameters.DeviceProperty deviceProperty =  SystemResources.Frame.CopySwapSource.Busy as CplParameters.DeviceProperty;  
                deviceProperty.PropertyChanged -= CopySwapStatusPropertyChanged;
            }
            catch (Exception excep)
            {
                LogNut.LogManager.LogException(excep);
            }
        }

        /// <summary>
        /// The new Busy value is read as text and parsed as an eCopySwapStatus name or number; text
        /// that parses to neither throws and is only logged. Completed sets the window's
        /// StaticMessage and InProgress sets its Message, both from localized strings. Idle, Ready
        /// and values outside the enum members post nothing.
        /// </summary>
        private void CopySwapStatusPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                CplParameters.DeviceProperty devProperty = sender as CplParameters.DeviceProperty;

                switch ((eCopySwapStatus)Enum.Parse(typeof(eCopySwapStatus), devProperty.Property.ToString()))
                {
                    case eCopySwapStatus.kCopySwapStateCompleted:
                        MMS_Window_Model.GetInstance().StaticMessage = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Common/OperationCompleted").InnerText; break;
                    case eCopySwapStatus.kCopySwapStateIdle: break;
                    case eCopySwapStatus.kCopySwapStateInProgress: 
                        MMS_Window_Model.GetInstance().Message = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/Common/OperationInProgress").InnerText;
                        break;
                    case eCopySwapStatus.kCopySwapStateReady: break; 
                }
            }
            catch (Exception excep)
            {
                LogNut.LogManager.LogException(excep);
            }
        }

        #endregion
    }
}
