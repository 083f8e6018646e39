/*
 * Holds the display state and command handlers for an I/O conversion configuration page as one
 * part of a partial view model. Per-slot Visibility flags for merge, branch, quad-link and TICO
 * panels each raise their own change notice. Each also raises a notice for a read-only combined
 * property, which is Visible when any of its sources is Visible. Selecting a tile through
 * SelectMatchSetDefCmd stores the chosen entry in MasterConvConfigModel. The checkbox, clear,
 * bulk-enter and conversion-toggle handlers then act on whatever model is held there. Bulk and
 * toggle handlers push edited values into the frame's gearbox and HDR property lists, and
 * DisplayWindowMsg shows a status text on the shared window model with a timer.
 */
using System;
using System.Windows;
using System.Windows.Input;
using CplClient;
using CsLib;
using Devices;
using LogNut;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages.EngSetup.ModIO;
using MMS_Master.Properties;
using MMS_Master.Utility;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    public partial class IOConfigVM : Pages.PageModelBase
    {

            /// <summary>
            /// TICO panel flag for input slot 2. Like each slot flag below, its setter ignores an
            /// unchanged value. It then raises its own notice and the notice of the combined
            /// property it feeds, here MergeBranchInputs2.
            /// </summary>
            public Visibility TICOInputs2 
            {
                get { return ticoInputs2; }
                set 
                {
                    // The early return keeps a binding that writes back the same value from
                    // raising both notices again.
                    if (ticoInputs2 == value)
                        return;

                    ticoInputs2 = value;
                    OnPropertyChanged("TICOInputs2");
                    // MergeBranchInputs2 is computed on read and has no setter, so this extra
                    // notice is the only thing that tells a bound view to re-read it. Without it
                    // the combined slot would keep its old visibility after this flag changes.
                    OnPropertyChanged("MergeBranchInputs2");
                }
            }

        /// <summary>
        /// Feeds MergeBranchInputs3 together with MergeInputs3, BranchInputs3 and QuadLinkInputs3.
        /// </summary>
        public Visibility TICOInputs3
        {
            get { return ticoInputs3; }
            set
            {
                if (ticoInputs3 == value)
                    return;

                ticoInputs3 = value;
                OnPropertyChanged("TICOInputs3");
                OnPropertyChanged("MergeBranchInputs3");
            }
        }

        /// <summary>
        /// Feeds MergeBranchInputs4, the combined flag for input slot 4.
        /// </summary>
        public Visibility TICOInputs4
        {
            get { return ticoInputs4; }
            set
            {
                if (ticoInputs4 == value)
                    return;

                ticoInputs4 = value;
                OnPropertyChanged("TICOInputs4");
                OnPropertyChanged("MergeBranchInputs4");
            }
        }

        /// <summary>
        /// There are only two numbered output slots. This flag, MergeOutputs1, BranchOutputs1 and
        /// QuadLinkOutputs1 together decide MergeBranchOutputs1.
        /// </summary>
        public Visibility TICOOutputs1
        {
            get { return ticoOutputs1; }
            set
            {
                if (ticoOutputs1 == value)
                    return;

                ticoOutputs1 = value;
                OnPropertyChanged("TICOOutputs1");
                OnPropertyChanged("MergeBranchOutputs1");
            }
        }

        /// <summary>
        /// TICO flag for output slot 2, read by MergeBranchOutputs2.
        /// </summary>
        public Visibility TICOOutputs2
        {
            get { return ticoOutputs2; }
            set
            {
                if (ticoOutputs2 == value)
                    return;

                ticoOutputs2 = value;
                OnPropertyChanged("TICOOutputs2");
                OnPropertyChanged("MergeBranchOutputs2");
            }
        }


     


        /// <summary>
        /// Branch flags follow the same per-slot pattern: slot 1 notifies MergeBranchInputs1. The
        /// combined name raised here must match the slot number, or the wrong combined slot would
        /// refresh.
        /// </summary>
        public Visibility BranchInputs1
        {
            get { return branchInputs1; }
            set
            {
                if (branchInputs1 == value)
                    return;

                branchInputs1 = value;
                OnPropertyChanged("BranchInputs1");
                OnPropertyChanged("MergeBranchInputs1");
            }
        }

        public Visibility BranchInputs2
        {
            get { return branchInputs2; }
            set
            {
                if (branchInputs2 == value)
                    return;

                branchInputs2 = value;
                OnPropertyChanged("BranchInputs2");
                OnPropertyChanged("MergeBranchInputs2");
            }
        }

        public Visibility BranchInputs3
        {
            get { return branchInputs3; }
            set
            {
                if (branchInputs3 == value)
                    return;

                branchInputs3 = value;
                OnPropertyChanged("BranchInputs3");
                OnPropertyChanged("MergeBranchInputs3");
            }
        }

        public Visibility BranchInputs4
        {
            get { return branchInputs4; }
            set
            {
                if (branchInputs4 == value)
                    return;

                branchInputs4 = value;
                OnPropertyChanged("BranchInputs4");
                OnPropertyChanged("MergeBranchInputs4");
            }
        }

        /// <summary>
        /// Merge input flags pair with the branch, quad-link and TICO flags of the same slot. Any
        /// one of them being Visible is enough to show the combined slot.
        /// </summary>
        public Visibility MergeInputs1
        {
            get { return mergeInputs1; }
            set
            {
                if (mergeInputs1 == value)
                    return;

                mergeInputs1 = value;
                OnPropertyChanged("MergeInputs1");
                OnPropertyChanged("MergeBranchInputs1");
            }
        }

        public Visibility MergeInputs2
        {
            get { return mergeInputs2; }
            set
            {
                if (mergeInputs2 == value)
                    return;

                mergeInputs2 = value;
                OnPropertyChanged("MergeInputs2");
                OnPropertyChanged("MergeBranchInputs2");
            }
        }

        public Visibility MergeInputs3
        {
            get { return mergeInputs3; }
            set
            {
                if (mergeInputs3 == value)
                    return;

                mergeInputs3 = value;
                OnPropertyChanged("MergeInputs3");
                OnPropertyChanged("MergeBranchInputs3");
            }
        }

        public Visibility MergeInputs4
        {
            get { return mergeInputs4; }
            set
            {
                if (mergeInputs4 == value)
                    return;

                mergeInputs4 = value;
                OnPropertyChanged("MergeInputs4");
                OnPropertyChanged("MergeBranchInputs4");
            }
        }

        /// <summary>
        /// Merge and branch output flags for slot 1 both notify MergeBranchOutputs1.
        /// </summary>
        public Visibility MergeOutputs1
        {
            get { return mergeOutputs1; }
            set
            {
                if (mergeOutputs1 == value)
                    return;

                mergeOutputs1 = value;
                OnPropertyChanged("MergeOutputs1");
                OnPropertyChanged("MergeBranchOutputs1");
            }
        }

        public Visibility BranchOutputs1
        {
            get { return branchOutputs1; }
            set
            {
                if (branchOutputs1 == value)
                    return;

                branchOutputs1 = value;
                OnPropertyChanged("BranchOutputs1");
                OnPropertyChanged("MergeBranchOutputs1");
            }
        }

        public Visibility MergeOutputs2
        {
            get { return mergeOutputs2; }
            set
            {
                if (mergeOutputs2 == value)
                    return;

                mergeOutputs2 = value;
                OnPropertyChanged("MergeOutputs2");
                OnPropertyChanged("MergeBranchOutputs2");
            }
        }

        public Visibility BranchOutputs2
        {
            get { return branchOutputs2; }
            set
            {
                if (branchOutputs2 == value)
                    return;

                branchOutputs2 = value;
                OnPropertyChanged("BranchOutputs2");
                OnPropertyChanged("MergeBranchOutputs2");
            }
        }

        /// <summary>
        /// Quad-link flags are the third source of each combined slot; slot 1 here notifies
        /// MergeBranchInputs1.
        /// </summary>
        public Visibility QuadLinkInputs1
        {
            get { return quadLinkInputs1; }
            set
            {
                if (quadLinkInputs1 == value)
                    return;

                quadLinkInputs1 = value;
                OnPropertyChanged("QuadLinkInputs1");
                OnPropertyChanged("MergeBranchInputs1");
            }
        }

        public Visibility QuadLinkInputs2
        {
            get { return quadLinkInputs2; }
            set
            {
                if (quadLinkInputs2 == value)
                    return;

                quadLinkInputs2 = value;
                OnPropertyChanged("QuadLinkInputs2");
                OnPropertyChanged("MergeBranchInputs2");
            }
        }

        public Visibility QuadLinkInputs3
        {
            get { return quadLinkInputs3; }
            set
            {
                if (quadLinkInputs3 == value)
                    return;

                quadLinkInputs3 = value;
                OnPropertyChanged("QuadLinkInputs3");
                OnPropertyChanged("MergeBranchInputs3");
            }
        }

        public Visibility QuadLinkInputs4
        {
            get { return quadLinkInputs4; }
            set
            {
                if (quadLinkInputs4 == value)
                    return;

                quadLinkInputs4 = value;
                OnPropertyChanged("QuadLinkInputs4");
                OnPropertyChanged("MergeBranchInputs4");
            }
        }

        /// <summary>
        /// Quad-link output flags notify the output combined properties rather than the input ones.
        /// </summary>
        public Visibility QuadLinkOutputs1
        {
            get { return quadLinkOutputs1; }
            set
            {
                if (quadLinkOutputs1 == value)
                    return;

                quadLinkOutputs1 = value;
                OnPropertyChanged("QuadLinkOutputs1");
                OnPropertyChanged("MergeBranchOutputs1");
            }
        }

        public Visibility QuadLinkOutputs2
        {
            get { return quadLinkOutputs2; }
            set
            {
                if (quadLinkOutputs2 == value)
                    return;

                quadLinkOutputs2 = value;
                OnPropertyChanged("QuadLinkOutputs2");
                OnPropertyChanged("MergeBranchOutputs2");
            }
        }

          /// <summary>
          /// Combines the four output-1 sources with a logical OR: any source equal to Visible
          /// makes the slot Visible. Hidden and Collapsed sources both count as not shown. When
          /// none is Visible the result is Hidden, which keeps the slot's layout space instead of
          /// collapsing it. Example: MergeOutputs1 Collapsed, BranchOutputs1 Hidden and
          /// QuadLinkOutputs1 Visible give Visible.
          /// </summary>
          public Visibility MergeBranchOutputs1
        {
            get
            {
                return ((MergeOutputs1 == Visibility.Visible || BranchOutputs1 == Visibility.Visible || QuadLinkOutputs1 == Visibility.Visible || TICOOutputs1 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
           
        }

          /// <summary>
          /// Same rule for output slot 2. Being read-only, it only changes on screen when one of
          /// its four source setters raises its name.
          /// </summary>
          public Visibility MergeBranchOutputs2
          {
              get
              {
                  return ((MergeOutputs2 == Visibility.Visible || BranchOutputs2 == Visibility.Visible || QuadLinkOutputs2 == Visibility.Visible || TICOOutputs2 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
              }
          }

        /// <summary>
        /// OR of the merge, branch, quad-link and TICO flags for input slot 1. TICOInputs1 is read
        /// through its property like the other three.
        /// </summary>
        public Visibility MergeBranchInputs1
        {
            get
            {
                return ((MergeInputs1 == Visibility.Visible || BranchInputs1 == Visibility.Visible || QuadLinkInputs1 == Visibility.Visible || TICOInputs1 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
           
        }

        public Visibility MergeBranchInputs2
        {
            get
            {
                return ((MergeInputs2 == Visibility.Visible || BranchInputs2 == Visibility.Visible || QuadLinkInputs2 == Visibility.Visible || TICOInputs2 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
          
        }

        public Visibility MergeBranchInputs3
        {
            get
            {
                return ((MergeInputs3 == Visibility.Visible || BranchInputs3 == Visibility.Visible || QuadLinkInputs3 == Visibility.Visible || TICOInputs3 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
            
        }

        /// <summary>
        /// Input slot 4 uses the same four-source OR; each of its sources notifies this name from
        /// its setter.
        /// </summary>
        public Visibility MergeBranchInputs4
        {
            get
            {
                return ((MergeInputs4 == Visibility.Visible || BranchInputs4 == Visibility.Visible || QuadLinkInputs4 == Visibility.Visible || TICOInputs4 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
           
        }

        /// <summary>
        /// Match-definition flags form a second family of combined groups, keyed by slot 1 and slot
        /// 2.
        /// </summary>
        public Visibility BranchMatchDefs1
        {
            get { return branchMatchDefs1; }
            set
            {
                if (branchMatchDefs1 == value)
                    return;

                branchMatchDefs1 = value;
                OnPropertyChanged("BranchMatchDefs1");
                OnPropertyChanged("MergeBranchMatchDefs1");
            }
        }

        public Visibility BranchMatchDefs2
        {
            get { return branchMatchDefs2; }
            set
            {
                if (branchMatchDefs2 == value)
                    return;

                branchMatchDefs2 = value;
                OnPropertyChanged("BranchMatchDefs2");
                OnPropertyChanged("MergeBranchMatchDefs2");
            }
        }

        public Visibility MergeMatchDefs1
        {
            get { return mergeMatchDefs1; }
            set
            {
                if (mergeMatchDefs1 == value)
                    return;

                mergeMatchDefs1 = value;
                OnPropertyChanged("MergeMatchDefs1");
                OnPropertyChanged("MergeBranchMatchDefs1");
            }
        }

        public Visibility MergeMatchDefs2
        {
            get { return mergeMatchDefs2; }
            set
            {
                if (mergeMatchDefs2 == value)
                    return;

                mergeMatchDefs2 = value;
                OnPropertyChanged("MergeMatchDefs2");
                OnPropertyChanged("MergeBranchMatchDefs2");
            }
        }

        /// <summary>
        /// Set definitions have a single group with no slot number. MergeSetDefs, BranchSetDefs and
        /// QuadLinkSetDefs all notify MergeBranchSetDefs.
        /// </summary>
        public Visibility MergeSetDefs 
        {
            get { return mergeSetDefs; }
            set
            {
                if (mergeSetDefs == value)
                    return;

                mergeSetDefs = value;
                OnPropertyChanged("MergeSetDefs");
                OnPropertyChanged("MergeBranchSetDefs");
            }
        }

        public Visibility BranchSetDefs
        {
            get { return branchSetDefs; }
            set
            {
                if (branchSetDefs == value)
                    return;

                branchSetDefs = value;
                OnPropertyChanged("BranchSetDefs");
                OnPropertyChanged("MergeBranchSetDefs");
            }
        }

        public Visibility QuadLinkMatchDefs1
        {
            get { return quadLinkMatchDefs1; }
            set
            {
                if (quadLinkMatchDefs1 == value)
                    return;

                quadLinkMatchDefs1 = value;
                OnPropertyChanged("QuadLinkMatchDefs1");
                OnPropertyChanged("MergeBranchMatchDefs1");
            }
        }

        public Visibility QuadLinkMatchDefs2
        {
            get { return quadLinkMatchDefs2; }
            set
            {
                if (quadLinkMatchDefs2 == value)
                    return;

                quadLinkMatchDefs2 = value;
                OnPropertyChanged("QuadLinkMatchDefs2");
                OnPropertyChanged("MergeBranchMatchDefs2");
            }
        }

        public Visibility QuadLinkSetDefs 
        {
            get { return quadLinkSetDefs; }
            set
            {
                if (quadLinkSetDefs == value)
                    return;

                quadLinkSetDefs = value;
                OnPropertyChanged("QuadLinkSetDefs");
                OnPropertyChanged("MergeBranchSetDefs");
            }
        }


        /// <summary>
        /// Unlike the input and output groups, the set- and match-definition groups combine only
        /// three sources, with no TICO flag. When none of them is Visible the result is still
        /// Hidden.
        /// </summary>
        public Visibility MergeBranchSetDefs
        {
            get
            {
                return ((MergeSetDefs == Visibility.Visible || BranchSetDefs == Visibility.Visible || QuadLinkSetDefs == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
          
        }

        /// <summary>
        /// Example: MergeMatchDefs1 Hidden, BranchMatchDefs1 Visible and QuadLinkMatchDefs1
        /// Collapsed give Visible.
        /// </summary>
        public Visibility MergeBranchMatchDefs1
        {
            get
            {
                return ((MergeMatchDefs1 == Visibility.Visible || BranchMatchDefs1 == Visibility.Visible || QuadLinkMatchDefs1 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
            
        }

        public Visibility MergeBranchMatchDefs2
        {
            get
            {
                return ((MergeMatchDefs2 == Visibility.Visible || BranchMatchDefs2 == Visibility.Visible || QuadLinkMatchDefs2 == Visibility.Visible) ? Visibility.Visible : Visibility.Hidden);
            }
          
        }



        /// <summary>
        /// Among the video format properties only VideoMode skips unchanged values.
        /// </summary>
        public eFrameVideoMode VideoMode    
        {
            get { return videoMode; }
            set
            {
                if (videoMode == value)
                    return;

                videoMode = value;
                OnPropertyChanged("VideoMode");
            }
        }

        /// <summary>
        /// RefType and the format properties after it raise their notice on every assignment, even
        /// an unchanged one, so bindings re-read them each time.
        /// </summary>
        public eRefType RefType
        {
            get { return refType; }
            set
            {
                refType = value;
                OnPropertyChanged("RefType");
            }
        }

        public eVideoFrameRate VideoFrameRate
        {
            get { return videoFrameRate; }
            set
            {
                videoFrameRate = value;
                OnPropertyChanged("VideoFrameRate");
            }
        }

        public eScanType VideoInterlace
        {
            get { return videoInterlace; }
            set
            {
                videoInterlace = value;
                OnPropertyChanged("VideoInterlace");
            }
        }

        public ePixelRateType HDPixelRate
        {
            get { return hDPixelRate; }
            set
            {
                hDPixelRate = value;
                OnPropertyChanged("HDPixelRate");
            }
        }

        public eVideoAspect VideoAspect
        {
            get { return videoAspect; }
            set
            {
                videoAspect = value;
                OnPropertyChanged("VideoAspect");
            }
        }

        #region HDR Properties Changed
        /// <summary>
        /// C# string != compares contents, so assigning an equal string raises nothing. Null and
        /// the empty string count as different values and do raise a notice.
        /// </summary>
        public String SuiteName
        {
            get { return _suiteName; }
            set
            {
                if (_suiteName != value)
                {
                    _suiteName = value;
                    OnPropertyChanged("SuiteName");
                }
            }
        }
        public String SuiteHdrMode
        {
            get { return suiteHdrMode; }
            set
            {
                if (suiteHdrMode != value)
                {
                    suiteHdrMode = value;
                    OnPropertyChanged("SuiteHdrMode");
                }
            }
        }
        public String SuiteHdrColorSpace
        {
            get { return _suiteHdrColorSpace; }
            set
            {
                if (_suiteHdrColorSpace != value)
                {
                    _suiteHdrColorSpace = value;
                    OnPropertyChanged("SuiteHdrColorSpace");
                }
            }
        }

        public String SuiteHdr10BitDepth
        {
            get { return _suiteHdr10BitDepth; }
            set
            {
                if (_suiteHdr10BitDepth != value)
                {
                    _suiteHdr10BitDepth = value;
                    OnPropertyChanged("SuiteHdr10BitDepth");
                }
            }
        }
        #endregion

        /// <summary>
        /// Uses the same content comparison as the HDR suite strings above.
        /// </summary>
        public String ChannelLabel
        {
            get { return _channelLabel; }
            set
            {
                if (value != _channelLabel)
                {
                    _channelLabel = value;
                    OnPropertyChanged("ChannelLabel");
                }
            }
        }

        /// <summary>
        /// Replacing the whole array raises its notice. Writing one element, as tile selection does
        /// for the current video board, goes straight to the array and raises nothing.
        /// </summary>
        public IOConfigModel[] MasterConvConfigModels
        {
            get { return masterConvConfigModels; }
            set
            {
                masterConvConfigModels = value;
                OnPropertyChanged("MasterConvConfigModels");
            }
        }

        /// <summary>
        /// The selected model that the checkbox, clear, bulk and toggle handlers act on. The setter
        /// notifies every time, so reselecting the same tile still refreshes its bindings.
        /// </summary>
        public IOConfigModel MasterConvConfigModel
        {
            get { return masterConvConfigModel; }
            set
            {
                masterConvConfigModel = value;
                OnPropertyChanged("MasterConvConfigModel");
            }
        }

        /// <summary>
        /// Collapsed together with the four format visibilities below when automatic line rate is
        /// switched on.
        /// </summary>
        public Visibility SyncScaleVisibility
        {
            get { return syncScaleVisibility; }
            set
            {
                if (syncScaleVisibility != value)
                {    
                    syncScaleVisibility = value;
                    OnPropertyChanged("SyncScaleVisibility");
                }
            }
        }

        /// <summary>
        /// Like the other format visibilities, it skips the notice when the value does not change.
        /// </summary>
        public Visibility FormatLetterVisibility
        {
            get { return formatLetterVisibility; }
            set
            {
                if (formatLetterVisibility != value)
                {
                    formatLetterVisibility = value;
                    OnPropertyChanged("FormatLetterVisibility");
                }
            }
        }

        public Visibility FormatPillarVisibility
        {
            get { return formatPillarVisibility; }
            set
            {
                if (formatPillarVisibility != value)
                {
                    formatPillarVisibility = value;
                    OnPropertyChanged("FormatPillarVisibility");
                }
            }
        }

        public Visibility FormatHCenterCutVisibility
        {
            get { return formatHCenterCutVisibility; }
            set
            {
                if (formatHCenterCutVisibility != value)
                {
                    formatHCenterCutVisibility = value;
                    OnPropertyChanged("FormatHCenterCutVisibility");
                }
            }
        }

        public Visibility FormatVCenterCutVisibility
        {
            get { return formatVCenterCutVisibility; }
            set
            {
                if (formatVCenterCutVisibility != value)
                {
                    formatVCenterCutVisibility = value;
                    OnPropertyChanged("FormatVCenterCutVisibility");
                }
            }
        }




        /// <summary>
        /// These command properties are null until InitializeCommands assigns them, because
        /// auto-properties start at their default value.
        /// </summary>
        public ICommand ChangeVideoBoardCmd { get; set; }
        public ICommand CheckBoxCmd { get; set; }
        public ICommand SelectMatchSetDefCmd { get; set; }
        public ICommand ClearButtonCmd { get; set; }
        public ICommand ConfigButtonCmd { get; set; }
        public ICommand BulkEnterCmd { get; set; }
        public ICommand BulkCancelCmd { get; set; }
        public ICommand BulkConfigCmd { get; set; }
        public ICommand BulkStartCmd { get; set; }
        public ICommand BulkEndCmd { get; set; }
        public ICommand BulkScalerFormatEnableCmd { get; set; }
        public ICommand BulkGearboxFormatEnableCmd { get; set; }
        public ICommand SelectHdrLUT_Cmd { get; set; }
        public ICommand ToggleConversionEnableCommand { get; set; }
        public ICommand AutoCompleteCmd { get; set; }

        /// <summary>
        /// HDR bulk commands, each bound to its own handler in InitializeCommands.
        /// </summary>
        public ICommand BulkCancelHDR_Cmd { get; set; }
        public ICommand BulkConfigHDR_Cmd { get; set; }
        public ICommand ConfigButtonBulkHDR_Cmd { get; set; }
        public ICommand BulkEnterHDR_Cmd { get; set; }
        public ICommand BulkSelectHdrLUT_Cmd { get; set; }
        public ICommand BulkStartHDRCmd { get; set; }
        public ICommand BulkEndHDRCmd { get; set; }
        public ICommand ToggleConversionEnableHDRCommand { get; set; }

        #region Commands

        /// <summary>
        /// Binds each ICommand property to a RelayCommand over one Execute handler. The command
        /// parameter a binding supplies arrives as that handler's Object argument.
        /// </summary>
        private void InitializeCommands()
        {

            ChangeVideoBoardCmd = new RelayCommand(ExecuteChangeVideoBoardCmd);
            CheckBoxCmd = new RelayCommand(ExecuteCheckBoxCmd);
            SelectMatchSetDefCmd = new RelayCommand(ExecuteSelectMatchSetDefCmd);
            ClearButtonCmd = new RelayCommand(ExecuteClearButtonCmd);
            ConfigButtonCmd = new RelayCommand(ExecuteConfigButtonCmd);
            BulkEnterCmd = new RelayCommand(ExecuteBulkEnterCmd);
            BulkCancelCmd = new RelayCommand(ExecuteBulkCancelCmd);
            BulkConfigCmd = new RelayCommand(ExecuteBulkConfigCmd);
            BulkStartCmd = new RelayCommand(ExecuteBulkStartCmd);
            BulkEndCmd = new RelayCommand(ExecuteBulkEndCmd);
            BulkScalerFormatEnableCmd = new RelayCommand(ExecuteBulkScalerFormatEnableCmd);
            BulkGearboxFormatEnableCmd = new RelayCommand(ExecuteBulkGearboxFormatEnableCmd);
            SelectHdrLUT_Cmd = new RelayCommand(ExecuteSelectLUTClickCmd);
            AutoCompleteCmd = new RelayCommand(ExecuteAutoCompleteCmd);
            ToggleConversionEnableCommand = new RelayCommand(ExecuteToggleConversionCmd);

            BulkStartHDRCmd = new RelayCommand(ExecuteHDR_BulkStartCmd);
            BulkEndHDRCmd = new RelayCommand(ExecuteHDR_BulkEndCmd);
            BulkCancelHDR_Cmd = new RelayCommand(ExecuteHDR_BulkCancelCmd);
            BulkConfigHDR_Cmd = new RelayCommand(ExecuteHDR_BulkConfigCmd);
            BulkEnterHDR_Cmd = new RelayCommand(ExecuteHDR_BulkEnterCmd);
            BulkSelectHdrLUT_Cmd = new RelayCommand(ExecuteSelectLUTBulkHdrCmd);
            ToggleConversionEnableHDRCommand = new RelayCommand(ExecuteToggleHDR_BulkConversionCmd);
            ConfigButtonBulkHDR_Cmd = new RelayCommand(ExecuteHDR_BulkConfigButtonCmd);


        }

        /// <summary>
        /// Flips one checkbox on the selected model based on the parameter's text. "AutoEnable"
        /// toggles automatic line rate, "CropEnable" toggles crop, and any other text does nothing.
        /// A null parameter makes ToString throw, which the catch logs.
        /// </summary>
        private void ExecuteCheckBoxCmd(Object checkBoxInfo)
        {
            try
            {
                // Holds the state read before toggling; the new state written is its negation.
                Boolean autoEnable = false;

                switch (checkBoxInfo.ToString())
                {
                    case "AutoEnable":
                        autoEnable = MasterConvConfigModel.IsAutoEnabled;
                        MasterConvConfigModel.SetAutoLineRateEnable(!autoEnable);
                        // Refreshes the format buttons from the line rate in both directions of
                        // the toggle.
                        UpdateFormatButtonDisplay(MasterConvConfigModel.ScalerLineRate);

                        // autoEnable holds the old state, so this branch runs only when automatic
                        // mode was off and has just been turned on.
                        if (!autoEnable)
                        {
                            // The second argument turns the zero-based definition index into a
                            // one-based slot on its board. With a per-board count of 8, index 9
                            // gives 9 % 8 + 1 = 2.
                            CheckBranchMergeConversion(MasterConvConfigModel.ScalerLineRate, MasterConvConfigModel.MatchSetDefIndex % numInputsPerBoard8x4 + 1, MasterConvConfigModel.IsOutput, MasterConvConfigModel.ScalarModeID, MasterConvConfigModel.MatchSetDefIndex);
                            // These run after UpdateFormatButtonDisplay, so they override whatever
                            // it showed. All format and sync-scale buttons stay collapsed while
                            // automatic mode is on.
                            FormatLetterVisibility = Visibility.Collapsed;
                            FormatHCenterCutVisibility = Visibility.Collapsed;
                            FormatPillarVisibility = Visibility.Collapsed;
                            FormatVCenterCutVisibility = Visibility.Collapsed;
                            SyncScaleVisibility = Visibility.Collapsed;
                        }

                        break;

                    case "CropEnable":
                        // Reuses the same local for the crop state; crop changes do not touch the
                        // format buttons.
                        autoEnable = MasterConvConfigModel.IsCropEnabled;
                        MasterConvConfigModel.SetCropEnable(!autoEnable);

                        break;
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Makes the clicked tile the selected model. The parameter must be an object array of tile
        /// index, list name and board type. A non-numeric index returns with nothing changed. A
        /// failed cast or an index past a list's end throws, and the catch logs it.
        /// </summary>
        private void ExecuteSelectMatchSetDefCmd(Object tileInfo)
        {
            try
            {
                Object[] tileObj = (Object[])tileInfo;
                int tileIndex;
                // Stays 0 unless HDR is enabled; the LUT name is only refreshed below when HDR is
                // enabled.
                UInt32 HdrLUTIndex = 0;
                if (!int.TryParse(tileObj[0].ToString(), out tileIndex)) return;

                String listName = tileObj[1].ToString();
                // Enum.ToObject converts the raw third element to the board type without checking
                // that it is a defined member.
                ePhysicalResourceState boardType = (ePhysicalResourceState)Enum.ToObject(typeof(ePhysicalResourceState), tileObj[2]);

                // Fetched up front so it is ready once the chosen model turns out to be an HDR
                // resource.
                MMS_Master.Pages.EngSetup.ModIO.IOConfig MMWindow = MMS_Master.Pages.EngSetup.ModIO.IOConfig.GetInstance();

                if (listName == null) return;

                // Any list name other than "MatchDef" is treated as the set-definition side.
                if (listName.CompareTo("MatchDef") == 0)
                {
                    // Virtual 1x1 converters when IsMustangOrSalsa is set, and IP-type boards,
                    // read from the gearbox lists; other boards use the definition lists. The
                    // set-definition branch applies the same test.
                    if ((IsMustangOrSalsa && boardType == ePhysicalResourceState.kVirtual1x1Converter) || MMS_Master.Utility.Commons.IsBoardStatusIPtypeBoard(boardType))
                    {
                        MasterConvConfigModel = GearboxInputList[tileIndex];
                        if (IsHDREnabled)
                            HdrLUTIndex = GearboxInputList[tileIndex].LUTSelection;
                    }
                    else
                    {
                        MasterConvConfigModel = MatchDefList[tileIndex];
                        if (IsHDREnabled)
                            HdrLUTIndex = MatchDefList[tileIndex].LUTSelection;
                    }
                }
                else
                {
                    if ((IsMustangOrSalsa && boardType == ePhysicalResourceState.kVirtual1x1Converter) || MMS_Master.Utility.Commons.IsBoardStatusIPtypeBoard(boardType))
                    {
                        MasterConvConfigModel = GearboxOutputList[tileIndex];
                        if (IsHDREnabled)
                            HdrLUTIndex = GearboxOutputList[tileIndex].LUTSelection;
                    }
                    else
                    {
                        MasterConvConfigModel = SetDefList[tileIndex];
                        if (IsHDREnabled)
                            HdrLUTIndex = SetDefList[tileIndex].LUTSelection;
                    }
                }

                // Checks the resource state of the model just chosen, not the board type passed
                // in.
                if (MasterConvConfigModel.ResourceState == ePhysicalResourceState.kHDR)
                {
                    MMWindow.SetMatteKnobProperties();
                }

                // Remembers the selection for the current video board. As an element write, it
                // raises no MasterConvConfigModels notice.
                MasterConvConfigModels[CurrentVideoBoard] = MasterConvConfigModel;

                UpdateFormatButtonDisplay(MasterConvConfigModel.ScalerLineRate);

                UpdateSystemSuiteHdrValues(tileIndex, listName, boardType);
                if (IsHDREnabled)
                {
                    // Only output tiles update the LUT name, and only with HDR enabled, using the
                    // selection captured from the list entry above.
                    if (MasterConvConfigModel.IsOutput)
                    {
                        UpdateLutFileName(HdrLUTIndex);
                    }
                }
                
            
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// LutSelection is one-based, with 0 meaning none. Values from 1 to maxNumberOfLutItmes
        /// index LUTNameListIOConfig at LutSelection - 1, so 3 reads element 2. Zero or larger
        /// values show LutFileDefaultStr.
        /// </summary>
        private void UpdateLutFileName(UInt32 LutSelection)
        {
            if (LutSelection > 0 && LutSelection <= maxNumberOfLutItmes)
            {
                LutSelection -= 1;
                // Builds the button text from the entry's register ID and name, then trims it to
                // fit the selection button.
                String name = MMS_Master.Utility.Commons.buildLutButtonText(LUTNameListIOConfig[(int)LutSelection].RegisterID,
                                                                         LUTNameListIOConfig[(int)LutSelection].EMEMName);

                SelectedLutName = MMS_Master.Utility.Commons.trimLutSelectionButtonText(name);

            }
            else
            {
                SelectedLutName = LutFileDefaultStr;
            }
        }

        /// <summary>
        /// Clears the selected model. If none is selected, the exception is caught and logged
        /// rather than thrown.
        /// </summary>
        private void ExecuteClearButtonCmd(Object btnInfo)
        {
            try
            {
                MasterConvConfigModel.ClearAll();
                
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Applies the bulk scaler and gearbox modes to a range of gearbox entries on the selected
        /// model's side, then pushes each entry to the frame's gearbox list. BulkRangeStart and
        /// BulkRangeEnd are one-based and inclusive, so a range of 3 to 5 edits list indices 2, 3
        /// and 4.
        /// </summary>
        private void ExecuteBulkEnterCmd(Object btnInfo)
        {
            // A reversed range shows a message for 10 seconds and changes nothing. Equal ends edit
            // a single entry.
            if (BulkRangeStart > BulkRangeEnd)
            {
                DisplayWindowMsg("System Start Must be Less Than System End", 10);
                return;
            }


            // Returns before hiding the bulk panel when either list is null.
            if (GearboxOutputList == null || GearboxInputList == null)
                return;

            // Hidden before the loop, so the panel stays hidden even when every entry in the range
            // is skipped.
            BulkConfigVisibility = Visibility.Collapsed;

            for (int i = BulkRangeStart; i <= BulkRangeEnd; i++)
            {
                // The side is read from the selected model on each pass, so all entries in one run
                // come from the same list.
                if (MasterConvConfigModel.IsOutput)
                {
                    // Out-of-range or null entries are skipped for the edit, and the block below
                    // skips the same entries before pushing them.
                    if (i-1 < GearboxOutputList.Count && GearboxOutputList[i-1] != null)
                    {
                        // Each mode is written only if its enable flag is set. With both flags
                        // off, the loop still pushes every entry's current values.
                        if (BulkScalerModeEnable)
                        {
                            GearboxOutputList[i-1].ScalarModeID = BulkScalerMode;
                        }
                        if (BulkGearboxModeEnable)
                        {
                            GearboxOutputList[i-1].Mode = BulkGearboxMode;
                        }
                    }
                }
                else
                {
                    if (i-1 < GearboxInputList.Count && GearboxInputList[i-1] != null)
                    {
                        if (BulkScalerModeEnable)
                        {
                            GearboxInputList[i-1].ScalarModeID = BulkScalerMode;
                        }
                        if (BulkGearboxModeEnable)
                        {
                            GearboxInputList[i-1].Mode = BulkGearboxMode;
                        }
                    }
                }

                // Fetched on every pass, then used for the single push at the end of the pass.
                var gbList = SystemResources.Frame.ListCollection.GearBoxList;
                // A fresh item for each entry carries the scaler mode, mode and gearbox ID read
                // back after the edit above.
                var gbItem = new GearBoxItem();

                if (MasterConvConfigModel.IsOutput)
                {
                    if (i-1 >= GearboxOutputList.Count || GearboxOutputList[i-1] == null)
                        continue;
                    gbItem.ScalerMode = GearboxOutputList[i-1].ScalarModeID;
                    gbItem.Mode = GearboxOutputList[i-1].Mode;
                    gbItem.Id = GearboxOutputList[i - 1].GearboxID;
                }
                else
                {
                    if (i-1 >= GearboxInputList.Count || GearboxInputList[i-1] == null)
                        continue;
                    gbItem.ScalerMode = GearboxInputList[i-1].ScalarModeID;
                    gbItem.Mode = GearboxInputList[i-1].Mode;
                    gbItem.Id = GearboxInputList[i - 1].GearboxID;
                }

                // Called once for each entry that survived the range and null checks.
                gbList.SetGearBoxItem(gbItem);
            }
        }


        /// <summary>
        /// Only writes a debug log entry; the parameter is not used.
        /// </summary>
        private void ExecuteAutoCompleteCmd(Object sender)
        {
            LogManager.LogDebug("hello");

        }


        /// <summary>
        /// Flips HDR conversion for the selected model and writes the result both to the frame's
        /// HDR property list for its side and to the model. The list must be a ListHDRProperties
        /// and the model a ConvConfigModel for the write-back and the cast to succeed.
        /// </summary>
        private void ExecuteToggleConversionCmd(Object sender)
        {
            
                var hdrToggleList = (MasterConvConfigModel.IsOutput ? SystemResources.Frame.ListCollection.HDRPropertiesOutput
                                                      : SystemResources.Frame.ListCollection.HDRPropertiesInput) as ListHDRProperties;
                // IDs are one-based. On an HDR board the per-side start offset is added, so index
                // 4 with an output offset of 16 gives 5 + 16 = 21.
                int hdrID = MasterConvConfigModel.MatchSetDefIndex + 1;
                if (currentBoardType == ePhysicalResourceState.kHDR)
                {
                    if (MasterConvConfigModel.IsOutput)
                    {
                        hdrID = hdrID + startOutputIndexMod;
                    }
                    else
                    {
                        hdrID = hdrID + startInputIndexMod;
                    }
                }

                // Starts from the existing item for that ID, so its other settings are kept when
                // it is written back.
                var hpItem = GetExistingItem(MasterConvConfigModel.IsOutput, hdrID);
                hpItem.DoConversion = !hpItem.DoConversion;
                // The ID is narrowed to ushort, so it must fit in 0 to 65535.
                hpItem.Id = (ushort)hdrID;
                hdrToggleList.SetHDRPropertiesItem(hpItem);
                ((ConvConfigModel)MasterConvConfigModel).DoHDRConversion = hpItem.DoConversion;
            
        }


            #endregion

        /// <summary>
        /// Shows the message on the shared window model and starts dispTimerClock with an interval
        /// of delay seconds. new TimeSpan(0, 0, delay) takes hours, minutes and seconds in that
        /// order. The message is also stored in the timer's Tag.
        /// </summary>
        private void DisplayWindowMsg(String message, int delay)
        {
            try
            {
                MMS_Window_Model.GetInstance().StaticMessage = message;

                dispTimerClock.Interval = new TimeSpan(0, 0, delay);
                dispTimerClock.Start();
                dispTimerClock.Tag = message;

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
    }
}
