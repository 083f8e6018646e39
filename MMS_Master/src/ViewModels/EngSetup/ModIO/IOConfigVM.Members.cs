/*
 * Builds the IO configuration page's board and port state, keeps it in step with the frame, and
 * works out what the page shows for the selected port. Subscribe attaches handlers to the board
 * status, gearbox and match/set def scalar lists. It also attaches handlers to the change events
 * of system switcher, system config, output mapping, aux mapping, match def and set def
 * properties. Unsubscribe detaches the same set, and Dispose goes through Unsubscribe. The static
 * helpers that list the watched properties serve both paths, so the attached and detached sets
 * match.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using CplClient;
using Devices;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.EngSetup;
using MMS_Master.Pages;
using SharedEnums;

namespace MMS_Master.ViewModels.EngSetup.ModIO
{
    /// <summary>
    /// Construction, subscriptions, board and list state, and the helpers of the IO configuration
    /// page. The board layout is 10 boards of 16x8 followed by 4 boards of 8x4.
    /// </summary>
    public partial class IOConfigVM : PageModelBase
    {
        #region Construction

        public static IOConfigVM Instance
        {
            get
            {
                // Builds the page model under padlock only when none exists; the constructor also
                // stores itself, so whichever instance was built last is returned.
                lock (padlock)
                {
                    return _instance ?? (_instance = new IOConfigVM());
                }
            }
        }

        public IOConfigVM()
        {
            // One board model per board slot, 14 in all, allocated before any of the
            // initialization calls below run.
            masterConvConfigModels = new IOConfigModel[numBoards];
            dispTimerClock = new DispatcherTimer();
            // Only the tick handler is attached here; the timer is not started in the constructor.
            dispTimerClock.Tick += new EventHandler(OnEraseMessageBoxString_Tick);
            IsHDREnabled = MMS_Window_Model.GetInstance().IsHDREnabled;
            InitializeCommands();
            CreateGearboxLookupDict();
            CreateLists();
            InitializeBoards();
            // These two calls come after the lists and boards are set up, and copy the frame's
            // current switcher and system config values into this model's properties.
            UpdateSystemSwitcher();
            UpdateSystemConfig();
            // Stored last, so a constructor that throws part way leaves the previous instance in
            // place.
            _instance = this;
        }

        public override void Subscribe()
        {
            // Each ListReady handler is attached before Subscribe on its list, so a ready event
            // raised as a result of subscribing already has a handler.
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady += OnIOBoardStatusListReady_8x4;
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Subscribe();
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ListReady += OnIOBoardStatusListReady_16x8;
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.Subscribe();
            SystemResources.Frame.ListCollection.GearBoxList.ListReady += OnGearboxListReady;
            SystemResources.Frame.ListCollection.GearBoxList.Subscribe();

            // Every watched property must be a DeviceProperty, or the cast throws and the handlers
            // after it are not attached. Subscribe and Unsubscribe must come in pairs: a second
            // Subscribe attaches every handler again, and each removal takes off only one copy.
            foreach (IProperty property in SystemSwitcherProperties())
                ((DeviceProperty)property).PropertyChanged += OnSystemSwitcherPropertyChanged;
            ((DeviceProperty)SystemResources.Frame.SystemConfig.VideoAspect).PropertyChanged += OnSystemConfigPropertyChanged;
            ((DeviceProperty)SystemResources.Frame.SystemConfig.FrameVideoMode).PropertyChanged += OnSystemConfigPropertyChanged;

            // Four properties of each output mapping entry share the one handler.
            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                foreach (IProperty property in OutputMappingProperties(SystemResources.Frame.OutputMapping[i]))
                    ((DeviceProperty)property).PropertyChanged += OnUpdateOutputMapping;
            }
            // AuxMappingPerSuite is indexed by suite, then by aux bus. AuxVVKName is the only aux
            // value GetOutputNamePropertyFromOutputMapping reads, and the only one watched.
            for (int suiteIndex = 0; suiteIndex < SystemResources.Frame.AuxMappingPerSuite.Count; suiteIndex++)
            {
                for (int auxIndex = 0; auxIndex < SystemResources.Frame.AuxMappingPerSuite[suiteIndex].Length; auxIndex++)
                    ((DeviceProperty)SystemResources.Frame.AuxMappingPerSuite[suiteIndex][auxIndex].AuxVVKName).PropertyChanged += OnUpdateAuxMappingPerSuite;
            }
            // Thirteen properties per match def and fourteen per set def are watched, as listed by
            // MatchDefProperties and SetDefProperties.
            foreach (MatchDef matchDef in SystemResources.Frame.MatchDefsEng)
            {
                foreach (IProperty property in MatchDefProperties(matchDef))
                    ((DeviceProperty)property).PropertyChanged += OnMatchDefEngPropertyChanged;
            }
            foreach (SetDefEng setDef in SystemResources.Frame.SetDefsEng)
            {
                foreach (IProperty property in SetDefProperties(setDef))
                    ((DeviceProperty)property).PropertyChanged += OnSetDefEngPropertyChanged;
            }
            SystemResources.Frame.MatchSetDefScalars.ListReady += OnMatchSetDefScalarsListReady;
            SystemResources.Frame.MatchSetDefScalars.Subscribe();
            // Both def lists are refreshed once on entry, so the page shows current values before
            // any change event arrives.
            UpdateMatchSetDefList(E_ModIOConfigModelType.MatchDef);
            UpdateMatchSetDefList(E_ModIOConfigModelType.SetDef);
            // The base Subscribe runs after all handlers are in place.
            base.Subscribe();
        }

        public override void Unsubscribe()
        {
            // Mirrors Subscribe in the same order, and also calls Unsubscribe on each list.
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.ListReady -= OnIOBoardStatusListReady_8x4;
            SystemResources.Frame.ListCollection.IOBoardStatus_8x4.Unsubscribe();
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.ListReady -= OnIOBoardStatusListReady_16x8;
            SystemResources.Frame.ListCollection.IOBoardStatus_16x8.Unsubscribe();
            SystemResources.Frame.ListCollection.GearBoxList.ListReady -= OnGearboxListReady;
            SystemResources.Frame.ListCollection.GearBoxList.Unsubscribe();

            // The same helpers as in Subscribe supply the properties, so the same set is read from
            // the frame for detaching.
            foreach (IProperty property in SystemSwitcherProperties())
                ((DeviceProperty)property).PropertyChanged -= OnSystemSwitcherPropertyChanged;
            ((DeviceProperty)SystemResources.Frame.SystemConfig.VideoAspect).PropertyChanged -= OnSystemConfigPropertyChanged;
            ((DeviceProperty)SystemResources.Frame.SystemConfig.FrameVideoMode).PropertyChanged -= OnSystemConfigPropertyChanged;

            for (int i = 0; i < SystemResources.Frame.OutputMapping.Count; i++)
            {
                foreach (IProperty property in OutputMappingProperties(SystemResources.Frame.OutputMapping[i]))
                    ((DeviceProperty)property).PropertyChanged -= OnUpdateOutputMapping;
            }
            for (int suiteIndex = 0; suiteIndex < SystemResources.Frame.AuxMappingPerSuite.Count; suiteIndex++)
            {
                for (int auxIndex = 0; auxIndex < SystemResources.Frame.AuxMappingPerSuite[suiteIndex].Length; auxIndex++)
                    ((DeviceProperty)SystemResources.Frame.AuxMappingPerSuite[suiteIndex][auxIndex].AuxVVKName).PropertyChanged -= OnUpdateAuxMappingPerSuite;
            }
            foreach (MatchDef matchDef in SystemResources.Frame.MatchDefsEng)
            {
                foreach (IProperty property in MatchDefProperties(matchDef))
                    ((DeviceProperty)property).PropertyChanged -= OnMatchDefEngPropertyChanged;
            }
            foreach (SetDefEng setDef in SystemResources.Frame.SetDefsEng)
            {
                foreach (IProperty property in SetDefProperties(setDef))
                    ((DeviceProperty)property).PropertyChanged -= OnSetDefEngPropertyChanged;
            }
            SystemResources.Frame.MatchSetDefScalars.ListReady -= OnMatchSetDefScalarsListReady;
            SystemResources.Frame.MatchSetDefScalars.Unsubscribe();
            base.Unsubscribe();
        }

        /// <summary>
        /// With disposing true the page also detaches from the frame; with false only the base
        /// runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) Unsubscribe();
            base.Dispose(disposing);
        }

        private static IProperty[] SystemSwitcherProperties()
        {
            // A new array on each call, holding the four switcher values that UpdateSystemSwitcher
            // reads.
            return new IProperty[]
            {
                SystemResources.Frame.SystemSwitcher.VideoImageResolution,
                SystemResources.Frame.SystemSwitcher.VideoFrameRate,
                SystemResources.Frame.SystemSwitcher.VideoInterlace,
                SystemResources.Frame.SystemSwitcher.HDPixelRate
            };
        }

        private static IProperty[] OutputMappingProperties(OutputMapping outputMapping)
        {
            // These are the four values GetOutputNamePropertyFromOutputMapping requires to be
            // non-null.
            return new IProperty[] { outputMapping.OutputName, outputMapping.OriginSuite, outputMapping.Origin, outputMapping.AuxBus };
        }

        /// <summary>
        /// The match def values that UpdateConvConfigModelListItemProperties copies to the model.
        /// </summary>
        private static IProperty[] MatchDefProperties(MatchDef matchDef)
        {
            return new IProperty[] { matchDef.Source, matchDef.ScalerLineRate, matchDef.InputFormat, matchDef.CropEnable, matchDef.Enable, matchDef.AutoEnable,
                matchDef.CropTop, matchDef.CropBottom, matchDef.CropLeft, matchDef.CropRight, matchDef.Hue, matchDef.Saturation, matchDef.Brightness };
        }

        /// <summary>
        /// The set def values that UpdateConvConfigModelListItemProperties copies to the model.
        /// </summary>
        private static IProperty[] SetDefProperties(SetDef setDef)
        {
            return new IProperty[] { setDef.Source, setDef.ScalerLineRate, setDef.Format, setDef.CropEnable, setDef.Enable, setDef.HorizontalOffset,
                setDef.VerticalOffset, setDef.CropTop, setDef.CropBottom, setDef.CropLeft, setDef.CropRight, setDef.Hue, setDef.Saturation, setDef.Brightness };
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each list setter raises its change only when a different collection object is assigned;
        /// adds and removes inside a collection are reported by the collection itself.
        /// </summary>
        public ObservableCollection<ConvConfigModel> MatchDefList
        {
            get { return _matchDefList; }
            set
            {
                if (_matchDefList == value) return;
                _matchDefList = value;
                OnPropertyChanged("MatchDefList");
            }
        }

        public ObservableCollection<ConvConfigModel> SetDefList
        {
            get { return _setDefList; }
            set
            {
                if (_setDefList == value) return;
                _setDefList = value;
                OnPropertyChanged("SetDefList");
            }
        }

        public ObservableCollection<ConvConfigModel> MatchDefListFiltered
        {
            get { return _matchDefListFiltered; }
            set
            {
                if (_matchDefListFiltered == value) return;
                _matchDefListFiltered = value;
                OnPropertyChanged("MatchDefListFiltered");
            }
        }

        public ObservableCollection<ConvConfigModel> SetDefListFiltered
        {
            get { return _setDefListFiltered; }
            set
            {
                if (_setDefListFiltered == value) return;
                _setDefListFiltered = value;
                OnPropertyChanged("SetDefListFiltered");
            }
        }

        public ObservableCollection<ConvConfigModel> GearboxInputList
        {
            get { return _gearboxInputList; }
            set
            {
                if (_gearboxInputList == value) return;
                _gearboxInputList = value;
                OnPropertyChanged("GearboxInputList");
            }
        }

        public ObservableCollection<ConvConfigModel> GearboxOutputList
        {
            get { return _gearboxOutputList; }
            set
            {
                if (_gearboxOutputList == value) return;
                _gearboxOutputList = value;
                OnPropertyChanged("GearboxOutputList");
            }
        }

        public ObservableCollection<ConvConfigModel> GearboxInputListFiltered1
        {
            get { return _gearboxInputListFiltered1; }
            set
            {
                if (_gearboxInputListFiltered1 == value) return;
                _gearboxInputListFiltered1 = value;
                OnPropertyChanged("GearboxInputListFiltered1");
            }
        }

        public ObservableCollection<ConvConfigModel> GearboxInputListFiltered2
        {
            get { return _gearboxInputListFiltered2; }
            set
            {
                if (_gearboxInputListFiltered2 == value) return;
                _gearboxInputListFiltered2 = value;
                OnPropertyChanged("GearboxInputListFiltered2");
            }
        }

        public ObservableCollection<ConvConfigModel> GearboxOutputListFiltered
        {
            get { return _gearboxOutputListFiltered; }
            set
            {
                if (_gearboxOutputListFiltered == value) return;
                _gearboxOutputListFiltered = value;
                OnPropertyChanged("GearboxOutputListFiltered");
            }
        }

        public ObservableCollection<IOConfigModel> IpSDIInputList
        {
            get { return _ipSDIInputList; }
            set
            {
                if (_ipSDIInputList == value) return;
                _ipSDIInputList = value;
                OnPropertyChanged("IpSDIInputList");
            }
        }

        public ObservableCollection<IOConfigModel> IpSDIInputListFiltered1
        {
            get { return _ipSDIInputListFiltered1; }
            set
            {
                if (_ipSDIInputListFiltered1 == value) return;
                _ipSDIInputListFiltered1 = value;
                OnPropertyChanged("IpSDIInputListFiltered1");
            }
        }

        public ObservableCollection<IOConfigModel> IpSDIInputListFiltered2
        {
            get { return _ipSDIInputListFiltered2; }
            set
            {
                if (_ipSDIInputListFiltered2 == value) return;
                _ipSDIInputListFiltered2 = value;
                OnPropertyChanged("IpSDIInputListFiltered2");
            }
        }

        public ObservableCollection<IOConfigModel> SDIOutputList
        {
            get { return _sDIOutputList; }
            set
            {
                if (_sDIOutputList == value) return;
                _sDIOutputList = value;
                OnPropertyChanged("SDIOutputList");
            }
        }

        public ObservableCollection<IOConfigModel> SDIOutputListFiltered
        {
            get { return _sDIOutputListFiltered; }
            set
            {
                if (_sDIOutputListFiltered == value) return;
                _sDIOutputListFiltered = value;
                OnPropertyChanged("SDIOutputListFiltered");
            }
        }

        /// <summary>
        /// No setter: bindings follow the changes made inside these collections.
        /// </summary>
        public ObservableCollection<bool> IsVideoBoardChecked
        {
            get { return _isVideoBoardChecked; }
        }

        public ObservableCollection<bool> IsBoardInSlot
        {
            get { return _isBoardInSlot; }
        }

        public ObservableCollection<String> IsConvGearboxBoardPresent
        {
            get { return _isConvGearboxBoardPresent; }
        }

        public ObservableCollection<ePhysicalResourceState> BoardType
        {
            get { return boardType; }
        }

        public ObservableCollection<short> BoardVersion
        {
            get { return boardVersion; }
        }

        /// <summary>
        /// The LUT names held by the frame; empty until the list has arrived.
        /// </summary>
        public ObservableCollection<ListEmemName.EmemNameItem> LUTNameListIOConfig
        {
            get
            {
                // Until the LUT list arrives, each read returns a new empty collection, so nothing
                // added to it is kept.
                return SystemResources.Frame.ListCollection.LUTNames.ItemList as ObservableCollection<ListEmemName.EmemNameItem>
                    ?? new ObservableCollection<ListEmemName.EmemNameItem>();
            }
        }

        public int CurrentVideoBoard
        {
            get { return currentVideoBoard; }
            set
            {
                if (currentVideoBoard == value) return;
                currentVideoBoard = value;
                OnPropertyChanged("CurrentVideoBoard");
            }
        }

        public ePhysicalResourceState CurrentBoardType
        {
            get { return currentBoardType; }
            set
            {
                if (currentBoardType == value) return;
                currentBoardType = value;
                OnPropertyChanged("CurrentBoardType");
            }
        }

        public bool NoBoardsPresent
        {
            get { return noBoardsPresent; }
            set
            {
                if (noBoardsPresent == value) return;
                noBoardsPresent = value;
                OnPropertyChanged("NoBoardsPresent");
            }
        }

        public bool EnableGearboxIP8x4
        {
            get { return enableGearboxIP8x4; }
            set
            {
                if (enableGearboxIP8x4 == value) return;
                enableGearboxIP8x4 = value;
                OnPropertyChanged("EnableGearboxIP8x4");
            }
        }

        public bool IsHDREnabled
        {
            get { return isHDREnabled; }
            set
            {
                if (isHDREnabled == value) return;
                isHDREnabled = value;
                OnPropertyChanged("IsHDREnabled");
            }
        }

        public bool IsHDRTabSelected
        {
            get { return isHDRTabSelected; }
            set
            {
                if (isHDRTabSelected == value) return;
                isHDRTabSelected = value;
                OnPropertyChanged("IsHDRTabSelected");
            }
        }

        public Visibility BulkConfigVisibility
        {
            get { return bulkConfigVisibility; }
            set
            {
                if (bulkConfigVisibility == value) return;
                bulkConfigVisibility = value;
                OnPropertyChanged("BulkConfigVisibility");
            }
        }

        public Visibility BulkConfigHDR_Visibility
        {
            get { return bulkConfigHDR_Visibility; }
            set
            {
                if (bulkConfigHDR_Visibility == value) return;
                bulkConfigHDR_Visibility = value;
                OnPropertyChanged("BulkConfigHDR_Visibility");
            }
        }

        public int BulkRangeStart
        {
            get { return bulkRangeStart; }
            set
            {
                if (bulkRangeStart == value) return;
                bulkRangeStart = value;
                OnPropertyChanged("BulkRangeStart");
            }
        }

        public int BulkRangeEnd
        {
            get { return bulkRangeEnd; }
            set
            {
                if (bulkRangeEnd == value) return;
                bulkRangeEnd = value;
                OnPropertyChanged("BulkRangeEnd");
            }
        }

        public eScalerModeID BulkScalerMode
        {
            get { return bulkScalerMode; }
            set
            {
                if (bulkScalerMode == value) return;
                bulkScalerMode = value;
                OnPropertyChanged("BulkScalerMode");
            }
        }

        public bool BulkScalerModeEnable
        {
            get { return bulkScalerModeEnable; }
            set
            {
                if (bulkScalerModeEnable == value) return;
                bulkScalerModeEnable = value;
                OnPropertyChanged("BulkScalerModeEnable");
            }
        }

        public eGearBoxMode BulkGearboxMode
        {
            get { return bulkGearboxMode; }
            set
            {
                if (bulkGearboxMode == value) return;
                bulkGearboxMode = value;
                OnPropertyChanged("BulkGearboxMode");
            }
        }

        public bool BulkGearboxModeEnable
        {
            get { return bulkGearboxModeEnable; }
            set
            {
                if (bulkGearboxModeEnable == value) return;
                bulkGearboxModeEnable = value;
                OnPropertyChanged("BulkGearboxModeEnable");
            }
        }

        public Visibility TICOInputs1
        {
            get { return ticoInputs1; }
            set
            {
                if (ticoInputs1 == value) return;
                ticoInputs1 = value;
                OnPropertyChanged("TICOInputs1");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The 4K scaler line rates.
        /// </summary>
        private static bool Is4K(E_ScalerLineRate lineRate)
        {
            // A rate missing from this list counts as non-4K. In CheckBranchMergeConversion that
            // turns quad link into merge on a quad-link frame, and hides branch on other frames.
            return lineRate == E_ScalerLineRate.SCLR_4K_SDQS ||
                   lineRate == E_ScalerLineRate.SCLR_4K_2SI ||
                   lineRate == E_ScalerLineRate.SCLR_2160P ||
                   lineRate == E_ScalerLineRate.Output3840x2160 ||
                   lineRate == E_ScalerLineRate.Output4096x2160;
        }

        /// <summary>
        /// The 4K gearbox modes, as IsGearboxMode4K() reads them for the selected port.
        /// </summary>
        public bool IsGearboxMode4K(eGearBoxMode mode)
        {
            // Only the two forced 4K modes count.
            return (mode == eGearBoxMode.FORCE_4K) || (mode == eGearBoxMode.FORCE_DUALLINK_4K);
        }

        /// <summary>
        /// Maps a gearbox list position back to its gearbox id (the reverse of the lookup tables
        /// built by CreateGearboxLookupDict).
        /// </summary>
        private eGearBoxID getGearboxIDFromIpIndex(bool isInput, int index)
        {
            // The lookup maps gearbox id to list position, so this searches by value; a position
            // with no entry yields default(eGearBoxID), the enum's zero value.
            Dictionary<eGearBoxID, int> lookup = isInput ? gearboxLookupDictInput : gearboxLookupDictOutput;
            return lookup.FirstOrDefault(x => x.Value == index).Key;
        }

        /// <summary>
        /// Check if Branch, Merge, or Quad Link mode is selected on a conversion board. Outputs
        /// come in one group of four per board (leader at index 1), inputs in two (leaders at 1
        /// and 5). A 4K line rate on a quad-link frame shows Quad Link, any other rate there shows
        /// Merge; a 4K line rate on another frame shows Branch.
        /// </summary>
        private void CheckBranchMergeConversion(E_ScalerLineRate lineRate, int index, bool isOutput, eScalerModeID mode, int matchSetDefIndex)
        {
            ObservableCollection<ConvConfigModel> list = isOutput ? SetDefList : MatchDefList;
            // An index outside the list, such as -1, leaves every row and indicator unchanged.
            if (list == null || matchSetDefIndex < 0 || matchSetDefIndex >= list.Count) return;

            // All three start hidden, so Normal mode leaves every indicator hidden and the port
            // enabled.
            Visibility merge = Visibility.Hidden;
            Visibility branch = Visibility.Hidden;
            Visibility quadLink = Visibility.Hidden;
            bool enable = true;

            if (mode != eScalerModeID.Normal)
            {
                // Reads the stored videoMode field, not the frame.
                if (isQuadLinkFrameVideoMode(videoMode))
                {
                    if (Is4K(lineRate))
                        quadLink = Visibility.Visible;
                    else
                    {
                        merge = Visibility.Visible;
                        enable = false;
                    }
                }
                else if (Is4K(lineRate))
                {
                    branch = Visibility.Visible;
                    enable = false;
                }
            }

            // Example: a non-Normal input at index 2 on a quad-link frame with a 1080I rate gives
            // merge and enable false, so that row is disabled. At index 5 the same settings keep
            // the row enabled and show MergeMatchDefs2.
            bool isLeader = isOutput ? (index == 1) : (index == 1 || index == 5);
            // The group leader always keeps its definitions.
            list[matchSetDefIndex].EnableMatchSetDef = isLeader || enable;
            // Only leaders set the group's indicators; the other rows only get their enable state.
            if (!isLeader) return;

            // Outputs have one group and inputs two: index 1 drives the first set of match def
            // indicators, index 5 the second.
            if (isOutput)
            {
                MergeSetDefs = merge;
                BranchSetDefs = branch;
                QuadLinkSetDefs = quadLink;
            }
            else if (index == 1)
            {
                MergeMatchDefs1 = merge;
                BranchMatchDefs1 = branch;
                QuadLinkMatchDefs1 = quadLink;
            }
            else
            {
                MergeMatchDefs2 = merge;
                BranchMatchDefs2 = branch;
                QuadLinkMatchDefs2 = quadLink;
            }
        }

        /// <summary>
        /// Shows the format buttons that fit the selected port: an HD picture on an SD display
        /// offers pillarbox and horizontal center cut, an SD picture on an HD display offers
        /// letterbox and vertical center cut. Sync scale is always offered. For a set def the
        /// frame aspect is the picture and the line rate the display; for a match def the other
        /// way round.
        /// </summary>
        private void UpdateFormatButtonDisplay(E_ScalerLineRate lineRate)
        {
            // Stays null for rates not listed, such as the 4K ones.
            bool? lineRateHD = null;
            if (lineRate == E_ScalerLineRate.SCLR_SD)
                lineRateHD = false;
            else if (lineRate == E_ScalerLineRate.SCLR_SD_16X9 ||
                     lineRate == E_ScalerLineRate.SCLR_720P ||
                     lineRate == E_ScalerLineRate.SCLR_1080I ||
                     lineRate == E_ScalerLineRate.SCLR_1080P_A ||
                     lineRate == E_ScalerLineRate.SCLR_1080P_B)
                lineRateHD = true;
            // Any aspect other than 4:3 counts as HD.
            bool aspectHD = VideoAspect != eVideoAspect.FOUR_BY_THREE;
            // With no selected port, the port is treated as an input (a match def).
            bool isOutput = MasterConvConfigModel != null && MasterConvConfigModel.IsOutput;

            // Example: a set def on a 16:9 frame (picture HD) with line rate SCLR_SD (display SD)
            // shows pillarbox and horizontal center cut. A match def with SCLR_SD on a 16:9 frame
            // has an SD picture on an HD display, and shows letterbox and vertical center cut.
            bool? pictureHD = isOutput ? aspectHD : lineRateHD;
            bool? displayHD = isOutput ? lineRateHD : aspectHD;

            // Comparing with == true and == false excludes null, so an unclassified rate selects
            // neither pair and only sync scale shows.
            bool hdOnSd = pictureHD == true && displayHD == false;
            bool sdOnHd = pictureHD == false && displayHD == true;

            SyncScaleVisibility = Visibility.Visible;
            FormatPillarVisibility = hdOnSd ? Visibility.Visible : Visibility.Collapsed;
            FormatHCenterCutVisibility = hdOnSd ? Visibility.Visible : Visibility.Collapsed;
            FormatLetterVisibility = sdOnHd ? Visibility.Visible : Visibility.Collapsed;
            FormatVCenterCutVisibility = sdOnHd ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Sends the new gearbox mode of the selected port, keeping its scaler mode.
        /// </summary>
        private void SetGearboxMode(string value)
        {
            // MasterConvConfigModel must be set before this is called; an index of -1 sends
            // nothing.
            if (MasterConvConfigModel.MatchSetDefIndex == -1) return;

            // The same MatchSetDefIndex addresses the gearbox output list or the gearbox input
            // list, depending on the port's direction.
            ConvConfigModel model = MasterConvConfigModel.IsOutput
                ? GearboxOutputList[MasterConvConfigModel.MatchSetDefIndex]
                : GearboxInputList[MasterConvConfigModel.MatchSetDefIndex];

            GearBoxItem gbItem = new GearBoxItem();
            gbItem.Id = model.GearboxID;
            // value must be the name or number of an eGearBoxMode, or Enum.Parse throws; nothing
            // here catches it.
            gbItem.Mode = (eGearBoxMode)Enum.Parse(typeof(eGearBoxMode), value);
            // The current scaler mode is sent along, so the item changes only the gearbox mode.
            gbItem.ScalerMode = model.ScalarModeID;
            SystemResources.Frame.ListCollection.GearBoxList.SetGearBoxItem(gbItem);
        }

        /// <summary>
        /// Returns the display name for one output mapping, or an empty string when the mapping
        /// or any of its four properties is null, or the origin is none of CPL, user-defined
        /// processing suite, ELAN or AUDIO.
        /// </summary>
        private string GetOutputNamePropertyFromOutputMapping(OutputMapping outputMapping)
        {
            // All four values must be present, even for origins that use only some of them.
            if (outputMapping != null &&
                outputMapping.Origin.Property != null &&
                outputMapping.OutputName.Property != null &&
                outputMapping.AuxBus.Property != null &&
                outputMapping.OriginSuite.Property != null)
            {
                // Enum.Parse on the text form accepts either the enum name or its numeric value.
                switch ((eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), outputMapping.Origin.Property.ToString()))
                {
                    case eOutputOrigin.OutputOriginCPL:
                    // CPL and user-defined suite outputs show the mapping's own output name.
                    case eOutputOrigin.OutputOriginUserDefinedProcessingSuite:
                        return outputMapping.OutputName.Property.ToString();
                    case eOutputOrigin.OutputOriginELAN:
                    case eOutputOrigin.OutputOriginAUDIO:
                        // ELAN and AUDIO outputs take the aux name of the mapped suite and aux
                        // bus. With OriginSuite parsing to suite 1 and AuxBus 2, the name comes
                        // from AuxMappingPerSuite[1][2]. Indexes outside those arrays throw to the
                        // caller.
                        int auxIdx = Convert.ToInt32(outputMapping.AuxBus.Property);
                        SuiteIDType suite = (SuiteIDType)Enum.Parse(typeof(SuiteIDType), outputMapping.OriginSuite.Property.ToString());
                        var auxName = SystemResources.Frame.AuxMappingPerSuite[(int)suite][auxIdx].AuxVVKName.Property;
                        return auxName == null ? string.Empty : auxName.ToString();
                }
            }

            // Reached for missing values and for any other origin.
            return string.Empty;
        }

        /// <summary>
        /// Returns the source shown for an output: the origin of its mapping, or an empty string
        /// when the origin is not set.
        /// </summary>
        private string GetOutputNamePropertyFromOutputMappingGearbox(OutputMapping outputMapping)
        {
            // A mapping with no origin gives empty text rather than throwing.
            if (outputMapping == null || outputMapping.Origin.Property == null) return string.Empty;
            return outputMapping.Origin.Property.ToString();
        }

        public void UpdateSystemSwitcher()
        {
            try
            {
                // Enum.ToObject takes the raw property value and throws for a null or non-integral
                // one. The throw is logged; properties assigned before the failing one keep their
                // new values, and those after it keep their old ones.
                RefType = (eRefType)Enum.ToObject(typeof(eRefType), SystemResources.Frame.SystemSwitcher.VideoImageResolution.Property);
                VideoFrameRate = (eVideoFrameRate)Enum.ToObject(typeof(eVideoFrameRate), SystemResources.Frame.SystemSwitcher.VideoFrameRate.Property);
                VideoInterlace = (eScanType)Enum.ToObject(typeof(eScanType), SystemResources.Frame.SystemSwitcher.VideoInterlace.Property);
                HDPixelRate = (ePixelRateType)Enum.ToObject(typeof(ePixelRateType), SystemResources.Frame.SystemSwitcher.HDPixelRate.Property);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        public void UpdateSystemConfig()
        {
            try
            {
                // If VideoAspect fails, VideoMode is not updated either.
                VideoAspect = (eVideoAspect)Enum.ToObject(typeof(eVideoAspect), SystemResources.Frame.SystemConfig.VideoAspect.Property);
                VideoMode = (eFrameVideoMode)Enum.ToObject(typeof(eFrameVideoMode), SystemResources.Frame.SystemConfig.FrameVideoMode.Property);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Refreshes the output name and source of the set def that shows output mapping entry
        /// index.
        /// </summary>
        public void UpdateOutputMapping(int index)
        {
            try
            {
                // Output mapping indexes count the 16x8 outputs first: with 80 of them, entry 83
                // maps to SetDefList[3]. Entries below that offset, or past the end of the list,
                // are ignored.
                int setDefIndex = index - modularStartIndexInOutputMapping;
                if (SetDefList == null || setDefIndex < 0 || setDefIndex >= SetDefList.Count) return;

                OutputMapping outputMapping = SystemResources.Frame.OutputMapping[index];
                // An exception here, such as a bad aux index, is caught below; OutputName keeps
                // its earlier text and OutputSource is not refreshed.
                SetDefList[setDefIndex].OutputName = GetOutputNamePropertyFromOutputMapping(outputMapping);
                SetDefList[setDefIndex].OutputSource = GetOutputNamePropertyFromOutputMappingGearbox(outputMapping);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Shows the suite, HDR settings and channel label of the selected tile.
        /// </summary>
        private void UpdateSystemSuiteHdrValues(int tileIndex, string listName, ePhysicalResourceState boardType)
        {
            IOConfigModel model = MasterConvConfigModel;
            // With no selected port, the suite and HDR fields keep their previous values.
            if (model == null) return;

            SuiteName = model.SuiteName;
            ChannelLabel = model.ChannelLabel;
            // HDR mode, color space and bit depth are shown as the text of their values.
            SuiteHdrMode = model.HDRMode.ToString();
            SuiteHdrColorSpace = model.HDRColorSpace.ToString();
            SuiteHdr10BitDepth = model.BitDepth.ToString();
        }

        /// <summary>
        /// Takes the HDR setting of the window model.
        /// </summary>
        public void UpdateHDR()
        {
            // The setter raises IsHDREnabled only when the value differs.
            IsHDREnabled = MMS_Window_Model.GetInstance().IsHDREnabled;
        }

        public IProperty GetHueKnobProperty()
        {
            // Returns null when no port is selected, so knob callers must handle null; the same
            // holds for the other two knob getters.
            if (MasterConvConfigModel != null) return MasterConvConfigModel.GetHueProperty();
            return null;
        }

        public IProperty GetBrightnessKnobProperty()
        {
            if (MasterConvConfigModel != null) return MasterConvConfigModel.GetBrightnessProperty();
            return null;
        }

        public IProperty GetSaturationKnobProperty()
        {
            if (MasterConvConfigModel != null) return MasterConvConfigModel.GetSaturationProperty();
            return null;
        }

        #endregion

        #region Fields

        /// <summary>
        /// 10 boards of 16x8 and 4 of 8x4 make the 14 of numBoards, giving 10x16 + 4x8 = 192 inputs
        /// and 10x8 + 4x4 = 96 outputs.
        /// </summary>
        private const int num16x8Boards = 10;
        private const int numBoards = 14;
        private const int numInputsPerBoard16x8 = 16;
        private const int numOutputsPerBoard16x8 = 8;
        private const int numInputsPerBoard8x4 = 8;
        private const int numOutputsPerBoard8x4 = 4;
        private const int maxNumberOfLutItmes = 16;
        /// <summary>
        /// Both LUT name fields start with this text.
        /// </summary>
        private const string LutFileDefaultStr = "---";

        /// <summary>
        /// The modular (8x4) inputs and outputs are numbered after the gearbox (16x8) ones.
        /// </summary>
        private int startInputIndexMod
        {
            // Read from the frame's resource model on each access, so these offsets follow that
            // model rather than the board constants above.
            get { return SystemResources.Frame.ResourceModel.NumberOfVideoIOInput16x8; }
        }

        private int startOutputIndexMod
        {
            get { return SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8; }
        }

        private int modularStartIndexInOutputMapping
        {
            // Same value as startOutputIndexMod; UpdateOutputMapping subtracts it to turn an
            // output mapping index into a set def row.
            get { return SystemResources.Frame.ResourceModel.NumberOfVideoIOOutput16x8; }
        }

        /// <summary>
        /// Each maps a gearbox id to its position in the gearbox input or output list;
        /// getGearboxIDFromIpIndex searches them in reverse.
        /// </summary>
        public Dictionary<eGearBoxID, int> gearboxLookupDictInput = new Dictionary<eGearBoxID, int>();
        public Dictionary<eGearBoxID, int> gearboxLookupDictOutput = new Dictionary<eGearBoxID, int>();

        private ObservableCollection<ConvConfigModel> _matchDefList;
        private ObservableCollection<ConvConfigModel> _setDefList;
        private ObservableCollection<ConvConfigModel> _matchDefListFiltered;
        private ObservableCollection<ConvConfigModel> _setDefListFiltered;
        private ObservableCollection<ConvConfigModel> _gearboxInputList;
        private ObservableCollection<ConvConfigModel> _gearboxOutputList;
        private ObservableCollection<ConvConfigModel> _gearboxInputListFiltered1;
        private ObservableCollection<ConvConfigModel> _gearboxInputListFiltered2;
        private ObservableCollection<ConvConfigModel> _gearboxOutputListFiltered;
        private ObservableCollection<IOConfigModel> _ipSDIInputList;
        private ObservableCollection<IOConfigModel> _ipSDIInputListFiltered1;
        private ObservableCollection<IOConfigModel> _ipSDIInputListFiltered2;
        private ObservableCollection<IOConfigModel> _sDIOutputList;
        private ObservableCollection<IOConfigModel> _sDIOutputListFiltered;
        private ObservableCollection<bool> _isVideoBoardChecked;
        private ObservableCollection<bool> _isBoardInSlot;
        private ObservableCollection<String> _isConvGearboxBoardPresent;
        private ObservableCollection<ePhysicalResourceState> boardType;
        private ObservableCollection<short> boardVersion;
        private int currentVideoBoard;
        private ePhysicalResourceState currentBoardType;
        private bool noBoardsPresent;
        private bool enableGearboxIP8x4;
        private bool isHDREnabled;
        private bool isHDRTabSelected;
        /// <summary>
        /// The bulk panels start collapsed, with a bulk range of 1 to 1.
        /// </summary>
        private Visibility bulkConfigVisibility = Visibility.Collapsed;
        private Visibility bulkConfigHDR_Visibility = Visibility.Collapsed;
        private int bulkRangeStart = 1;
        private int bulkRangeEnd = 1;
        private eScalerModeID bulkScalerMode;
        private bool bulkScalerModeEnable;
        private eGearBoxMode bulkGearboxMode;
        private bool bulkGearboxModeEnable;
        private int autoHDRBulkRangeStart = 1;
        private int autoHDRBulkRangeEnd = 1;
        private eHDRMode autoSetHDRBulkMode;
        private eHDR_ColorSpace autoHDRBulkColorSpace;
        private eHDR_10bitMode autoSetHDRBulkBitDepth;
        private bool autoDoHDRBulkConversion;
        private uint autoLUT_HDRBulkSelection;
        private string _SelectedBulkHDR_LutName = LutFileDefaultStr;
        private string _SelectedLutName = LutFileDefaultStr;
        private bool _IsValidLUTSelection;
        private SWR_Num_Input _keypad;
        private DispatcherTimer dispTimerClock;

        /// <summary>
        /// CheckBranchMergeConversion reads this field directly to tell whether the frame runs in a
        /// quad-link mode.
        /// </summary>
        private eFrameVideoMode videoMode;
        private eRefType refType;
        private eVideoFrameRate videoFrameRate;
        private eScanType videoInterlace;
        private ePixelRateType hDPixelRate;
        private eVideoAspect videoAspect;
        private string _suiteName;
        private string suiteHdrMode;
        private string _suiteHdrColorSpace;
        private string _suiteHdr10BitDepth;
        private string _channelLabel;
        /// <summary>
        /// One board model per slot, sized to numBoards by the constructor.
        /// </summary>
        private IOConfigModel[] masterConvConfigModels;
        private IOConfigModel masterConvConfigModel;

        /// <summary>
        /// These defaults match what UpdateFormatButtonDisplay gives for a rate it does not
        /// classify: only sync scale visible.
        /// </summary>
        private Visibility syncScaleVisibility = Visibility.Visible;
        private Visibility formatLetterVisibility = Visibility.Collapsed;
        private Visibility formatPillarVisibility = Visibility.Collapsed;
        private Visibility formatHCenterCutVisibility = Visibility.Collapsed;
        private Visibility formatVCenterCutVisibility = Visibility.Collapsed;

        /// <summary>
        /// All link-mode and TICO indicators start hidden; CheckBranchMergeConversion sets only the
        /// match def and set def groups.
        /// </summary>
        private Visibility ticoInputs1 = Visibility.Hidden;
        private Visibility ticoInputs2 = Visibility.Hidden;
        private Visibility ticoInputs3 = Visibility.Hidden;
        private Visibility ticoInputs4 = Visibility.Hidden;
        private Visibility ticoOutputs1 = Visibility.Hidden;
        private Visibility ticoOutputs2 = Visibility.Hidden;
        private Visibility branchInputs1 = Visibility.Hidden;
        private Visibility branchInputs2 = Visibility.Hidden;
        private Visibility branchInputs3 = Visibility.Hidden;
        private Visibility branchInputs4 = Visibility.Hidden;
        private Visibility mergeInputs1 = Visibility.Hidden;
        private Visibility mergeInputs2 = Visibility.Hidden;
        private Visibility mergeInputs3 = Visibility.Hidden;
        private Visibility mergeInputs4 = Visibility.Hidden;
        private Visibility quadLinkInputs1 = Visibility.Hidden;
        private Visibility quadLinkInputs2 = Visibility.Hidden;
        private Visibility quadLinkInputs3 = Visibility.Hidden;
        private Visibility quadLinkInputs4 = Visibility.Hidden;
        private Visibility branchOutputs1 = Visibility.Hidden;
        private Visibility branchOutputs2 = Visibility.Hidden;
        private Visibility mergeOutputs1 = Visibility.Hidden;
        private Visibility mergeOutputs2 = Visibility.Hidden;
        private Visibility quadLinkOutputs1 = Visibility.Hidden;
        private Visibility quadLinkOutputs2 = Visibility.Hidden;
        private Visibility branchMatchDefs1 = Visibility.Hidden;
        private Visibility branchMatchDefs2 = Visibility.Hidden;
        private Visibility mergeMatchDefs1 = Visibility.Hidden;
        private Visibility mergeMatchDefs2 = Visibility.Hidden;
        private Visibility quadLinkMatchDefs1 = Visibility.Hidden;
        private Visibility quadLinkMatchDefs2 = Visibility.Hidden;
        private Visibility branchSetDefs = Visibility.Hidden;
        private Visibility mergeSetDefs = Visibility.Hidden;
        private Visibility quadLinkSetDefs = Visibility.Hidden;

        #endregion
    }
}
