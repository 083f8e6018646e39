/*
 * Backs a multiviewer preferences page. It holds which multiviewer input is selected, whether that
 * input shows a logical source, switched preview or an aux bus, and which one. It also keeps one
 * aux bus list per suite and a table of tile rectangles for the preview canvas. UpdateMuViewer
 * rebuilds MuViewerInputListModel from a device list, then feeds the selected entry's aux bus and
 * source back through the selection properties, which tick the matching aux bus entry and source.
 * UpdateMuViewerMode fills MULayoutDataList with 16 tiles for the chosen mode. The IsSuit1 to
 * IsSuit4 flags choose which suite's aux list supplies names and check marks, and the constructor
 * builds every list before any update can run.
 */
using Devices;
using Devices.CplParameters;
using Devices.ResourceAcquisition;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Imaging;
using UIShared.UIResources;
using MMS_Master.Pages.EngSetup;
using SourceDispItem = Devices.ListSrcAliasNames.SourceDispItem;
using MuViewerInputDispItem = Devices.ListMuViewerInput.MuViewerInputDispItem;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class UserSetup_SPMVPrefs_ViewModel : PageModelBase
    {
        /// <summary>
        /// Each preview image is fetched once from the shared BitmapImagePool while the view model
        /// is being constructed, because field initializers run before the constructor body. The
        /// read-only property below returns the same stored instance every time it is read.
        /// </summary>
        private BitmapSource preview22 = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/preview22.jpg");
        public BitmapSource Preview22
        {
            get
            {
                return preview22;
            }
        } 
        
        private BitmapSource preview444 = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/preview444.jpg");
        public BitmapSource Preview444
        {
            get
            {
                return preview444;
            }
        }

        private BitmapSource preview336 = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/preview336.jpg");
        public BitmapSource Preview336
        {
            get
            {
                return preview336;
            }
        }

        private BitmapSource preview446 = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/preview446.jpg");
        public BitmapSource Preview446
        {
            get
            {
                return preview446;
            }
        }
    
        private BitmapSource preview266 = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/preview266.jpg");
        public BitmapSource Preview266
        {
            get
            {
                return preview266;
            }
        }

        private BitmapSource preview4444 = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/preview4444.jpg");
        public BitmapSource Preview4444
        {
            get
            {
                return preview4444;
            }
        }

        /// <summary>
        /// Loaded the same way as the preview images, before the constructor body runs, and exposed
        /// read-only for binding.
        /// </summary>
        private BitmapSource _muviewerImage = BitmapImagePool.Instance.GetBitmapResource("Bitmaps/muviewer.jpg");
        public BitmapSource MUviewerImage
        {
            get
            {
                return _muviewerImage;
            }
        }

        /// <summary>
        /// These two values index SystemResources.Frame.AuxMappingPerSuite in
        /// UpdateMasterRouterControl, first by suite and then by bus. They stay 0 unless this class
        /// assigns them, because both setters are private.
        /// </summary>
        public int MasterOriginSuite { get; private set; }
        public int MasterAuxBus { get; private set; }
        
        /// <summary>
        /// Zero-based index of the selected multiviewer input. selectedPhysicalOutputID is kept at
        /// this value plus one, which is why the two start at 0 and 1.
        /// </summary>
        private int selectedPhysicalOutput = 0;
        private ushort selectedPhysicalOutputID=1;
        /// <summary>
        /// Zero-based aux bus of the selection. selectedAuxBusVisibleID normally holds this value
        /// plus one, and 0 there means no bus is shown, which is the state ResetAuxBus leaves.
        /// </summary>
        private int selectedAuxBus=0;
        private int selectedAuxBusVisibleID;
        /// <summary>
        /// SrcAliasID of the selected logical source. It is pushed to SourceListInstance through
        /// UpdateFixedOutputSourceIsChecked whenever it changes.
        /// </summary>
        private int selectedFixedOutputSource = 0;
        
        /// <summary>
        /// Suite flags. They choose which of the four LogicalAuxBus lists supplies aux names and
        /// check marks for the multiviewer inputs.
        /// </summary>
        private bool isSuit1 = false;
        
        private bool isSuit2 = false;
        
        private bool isSuit3 = false;
        
        private bool isSuit4 = false;
        
        /// <summary>
        /// Mirrors the source list's scroll lock. The setter forwards every change to
        /// SourceListInstance.
        /// </summary>
        private bool isScrollLocked = false;


        /// <summary>
        /// Starts in mode 1, matching the constructor, which builds the mode 1 layout before
        /// anything else.
        /// </summary>
        private E_MultiViewerMode currentLayoutType = E_MultiViewerMode.kMuViewerMode1;
        /// <summary>
        /// Like most setters here, this one compares first and raises OnPropertyChanged only when
        /// the value really changes. SelectedPhysicalOutput and CurrentSelectedMU are the
        /// exceptions: they always notify and always run their side effects.
        /// </summary>
        public E_MultiViewerMode CurrentLayoutType
        {
            get 
            {
                return currentLayoutType;
            }
            set
            {
                if (currentLayoutType != value)
                {
                    currentLayoutType = value;
                    OnPropertyChanged("CurrentLayoutType");
                }
            }
        }

        /// <summary>
        /// Holds the multiviewer tally mode. UpdateMuViewerTally writes it from outside, and it
        /// starts with tally off.
        /// </summary>
        private E_MultiViewerTally currentMUTally = E_MultiViewerTally.kMuVuTallyOff;
        public E_MultiViewerTally CurrentMUTally
        {
            get
            {
                return currentMUTally;
            }
            set
            {
                if (currentMUTally == value)
                    return;
                
                currentMUTally = value;
                OnPropertyChanged("CurrentMUTally");
            }
        }
        
        /// <summary>
        /// Starts at 1, and a change notification is raised only on a real change.
        /// </summary>
        private int _ActiveMultiViewerIndex = 1;
        public int ActiveMultiViewerIndex
        {
            get
            {
                return _ActiveMultiViewerIndex;
            }
            set
            {
                if (_ActiveMultiViewerIndex == value)
                    return;
                
                _ActiveMultiViewerIndex = value;
                OnPropertyChanged("ActiveMultiViewerIndex");
            }
        }
        
        /// <summary>
        /// When more than one suite flag is true, UpdateMuViewer and UpdateAuxBusIsChecked use the
        /// lowest-numbered suite. UpdateAuxBusNameMuViewerList instead checks each flag against the
        /// suite it is given.
        /// </summary>
        public bool IsSuit1
        {
            get
            {
                return isSuit1;
            }
            
            set
            {
                if (isSuit1 != value)
                {
                    isSuit1 = value;
                    OnPropertyChanged("IsSuit1");
                }
            }
        }
          
        public bool IsSuit2
        {
            get
            {
                return isSuit2;
            }
            
            set
            {
                if (isSuit2 != value)
                {
                    isSuit2 = value;
                    OnPropertyChanged("IsSuit2");
                }
            }
        }
        
        public bool IsSuit3
        {
            get
            {
                return isSuit3;
            }
            
            set
            {
                if (isSuit3 != value)
                {
                    isSuit3 = value;
                    OnPropertyChanged("IsSuit3");
                }
            }
        }
        
        public bool IsSuit4
        {
            get
            {
                return isSuit4;
            }
            
            set
            {
                if (isSuit4 != value)
                {
                    isSuit4 = value;
                    OnPropertyChanged("IsSuit4");
                }
            }
        }
        
        /// <summary>
        /// The new lock state reaches SourceListInstance before listeners are notified. While the
        /// list is locked, UpdateMuViewer still refreshes names and the selected origin but does
        /// not recompute SelectedOutputType.
        /// </summary>
        public bool IsScrollLocked
        {
            get
            {
                return isScrollLocked;
            }
            
            set
            {
                if (isScrollLocked != value)
                {
                    isScrollLocked = value;
                    SourceListInstance.SetScrolllock(isScrollLocked);
                    OnPropertyChanged("IsScrollLocked");
                }
            }
        }
        
        /// <summary>
        /// Zero-based aux bus of the selected input. A real change re-ticks the matching entry in
        /// the active suite's aux list.
        /// </summary>
        public int SelectedAuxBus
        {
            get
            {
                return selectedAuxBus;
            }
            set
            {
                if (selectedAuxBus != value)
                {
                    selectedAuxBus = value;             
                    OnPropertyChanged("SelectedAuxBus");     
                    
                    UpdateAuxBusIsChecked(value);
                }

                // This runs even when the bus did not change. After ResetAuxBus has set the
                // visible ID to 0, assigning the same bus again restores it. Example: bus 2 gives
                // a visible ID of 3.
                SelectedAuxBusVisibleID = selectedAuxBus + 1;
            }
        }

        /// <summary>
        /// One-based bus number shown to the user, with 0 meaning no bus. SelectedAuxBus and
        /// ResetAuxBus write it.
        /// </summary>
        public int SelectedAuxBusVisibleID 
        { 
            get
            {
                return selectedAuxBusVisibleID;
            }
            set
            {
                if (selectedAuxBusVisibleID != value)
                {
                    selectedAuxBusVisibleID = value;
                    OnPropertyChanged("SelectedAuxBusVisibleID");
                }             
            }
        }
        
        /// <summary>
        /// Selecting an input has no equality check, so assigning the current index again re-reads
        /// the entry from MuViewerInputListModel. CurrentSelectedMU depends on this to refresh
        /// after the list is rebuilt.
        /// </summary>
        public int SelectedPhysicalOutput
        {
            get
            {
                return selectedPhysicalOutput;
            }

            set
            {
                selectedPhysicalOutput = value;
                // The ID is the index plus one, so input 0 is shown as 1 and input 7 as 8.
                SelectedPhysicalOutputID = (ushort)(value + 1);
                OnPropertyChanged("SelectedPhysicalOutput");

                // If the list has no entry at this index yet, for example before UpdateMuViewer
                // has filled it, only the index and ID change.
                if (MuViewerInputListModel.Count > value)
                {                    
                    SelectedAuxBus = MuViewerInputListModel[value].AuxBusID;
                    SelectedFixedOutputSource = MuViewerInputListModel[value].SrcAliasID;

                    // Explicit refresh of the aux tick and the source selection. The two setters
                    // above skip their own refresh when their value is unchanged, and a rebuilt
                    // list still needs the marks reapplied.
                    UpdateAuxBusIsChecked(MuViewerInputListModel[value].AuxBusID);
                    UpdateFixedOutputSourceIsChecked(MuViewerInputListModel[value].SrcAliasID);
                }
            }
        }
        
        /// <summary>
        /// SrcAliasID of the chosen logical source. On a change, the source list selection is
        /// updated before listeners are told.
        /// </summary>
        public int SelectedFixedOutputSource
        {
            get
            {
                return selectedFixedOutputSource;
            }
            set
            {
                if (selectedFixedOutputSource != value)
                {
                    selectedFixedOutputSource = value;
                    
                    UpdateFixedOutputSourceIsChecked(value);
                    OnPropertyChanged("SelectedFixedOutputSource");
                }
            }
        }

        /// <summary>
        /// One-based number of the selected input. SelectedPhysicalOutput keeps it equal to the
        /// index plus one.
        /// </summary>
        public ushort SelectedPhysicalOutputID
        {
            get
            {
                return selectedPhysicalOutputID;
            }
            set
            {
                if (selectedPhysicalOutputID != value)
                {
                    selectedPhysicalOutputID = value;
                    OnPropertyChanged("SelectedPhysicalOutputID");
                }
            }
        }

        private string selectedOutputName;
        /// <summary>
        /// Name of the selected output. UpdatePhysicalOutputName sets it only for the output whose
        /// index equals selectedPhysicalOutput.
        /// </summary>
        public string SelectedOutputName
        {
            get
            {
                return selectedOutputName;
            }
            set
            {
                if (selectedOutputName != value)
                {
                    selectedOutputName = value;
                    OnPropertyChanged("SelectedOutputName");
                }
            }
        }

        private string auxSourceFilterText = "None";
        /// <summary>
        /// Null or empty input is stored as "None". The comparison uses the incoming value, so
        /// assigning an empty string while the text is already "None" still raises a notification.
        /// </summary>
        public string AuxSourceFilterText
        {
            get { return auxSourceFilterText; }
            set
            {
                if (auxSourceFilterText != value)
                {
                    if (string.IsNullOrEmpty(value))
                    {
                        auxSourceFilterText = "None";
                    }
                    else
                    {
                        auxSourceFilterText = value;
                    }

                    OnPropertyChanged("AuxSourceFilterText");                    
                }
            }
        }

        
        /// <summary>
        /// Kind of origin for the selected input. UpdateSelectedOutputType derives it from the
        /// input's Origin field, and it starts as LogicalSource.
        /// </summary>
        private eOutputOrigin selectedOutputType = eOutputOrigin.LogicalSource;
        public eOutputOrigin SelectedOutputType
        {
            get
            {
                return selectedOutputType;
            }
            set
            {
                if (selectedOutputType != value)
                {
                    selectedOutputType = value;       
                    OnPropertyChanged("SelectedOutputType"); 
                }
            }
        }

        /// <summary>
        /// Starts at Suite1 and notifies only on change.
        /// </summary>
        private SuiteIDType selectedOriginSuite = SuiteIDType.Suite1;
        public SuiteIDType SelectedOriginSuite
        {
            get
            {
                return selectedOriginSuite;
            }
            set
            {
                if (selectedOriginSuite != value)
                {
                    selectedOriginSuite = value;
                    OnPropertyChanged("SelectedOriginSuite");
                }
            }
        }
             
        /// <summary>
        /// Starts disabled and notifies only on change.
        /// </summary>
        private bool isOutputNamePGEnabled = false;
        public bool IsOutputNamePGEnabled
        {
            get
            {
                return isOutputNamePGEnabled;
            }
            set
            {
                if (isOutputNamePGEnabled != value)
                {
                    isOutputNamePGEnabled = value;
                    OnPropertyChanged("IsOutputNamePGEnabled"); 
                }
            }
        }

        /// <summary>
        /// Loaded by UpdateMasterRouterControl from the router control property of the master aux
        /// bus when the selected output is refreshed.
        /// </summary>
        private bool isMasterRouterControlSelected = false;
        public bool IsMasterRouterControlSelected
        {
            get { return isMasterRouterControlSelected; }
            set
            {
                if (isMasterRouterControlSelected != value)
                {
                    isMasterRouterControlSelected = value;
                    OnPropertyChanged("IsMasterRouterControlSelected");
                }
            }
        }

        /// <summary>
        /// Each of these four clip store selection flags starts false and notifies only on change.
        /// </summary>
        private bool isAuxClipStore1Selected = false;
        public bool IsAuxClipStore1Selected
        {
            get { return isAuxClipStore1Selected; }
            set
            {
                if (isAuxClipStore1Selected != value)
                {
                    isAuxClipStore1Selected = value;
                    OnPropertyChanged("IsAuxClipStore1Selected");
                }
            }
        }

        private bool isAuxClipStore2Selected = false;
        public bool IsAuxClipStore2Selected
        {
            get { return isAuxClipStore2Selected; }
            set
            {
                if (isAuxClipStore2Selected != value)
                {
                    isAuxClipStore2Selected = value;
                    OnPropertyChanged("IsAuxClipStore2Selected");
                }
            }
        }

        private bool isAuxClipStore3Selected = false;
        public bool IsAuxClipStore3Selected
        {
            get { return isAuxClipStore3Selected; }
            set
            {
                if (isAuxClipStore3Selected != value)
                {
                    isAuxClipStore3Selected = value;
                    OnPropertyChanged("IsAuxClipStore3Selected");
                }
            }
        }

        private bool isAuxClipStore4Selected = false;
        public bool IsAuxClipStore4Selected
        {
            get { return isAuxClipStore4Selected; }
            set
            {
                if (isAuxClipStore4Selected != value)
                {
                    isAuxClipStore4Selected = value;
                    OnPropertyChanged("IsAuxClipStore4Selected");
                }
            }
        }

        /// <summary>
        /// Each of these four clip store enable flags starts false and notifies only on change.
        /// </summary>
        private bool isAuxClipStore1Enabled = false;
        public bool IsAuxClipStore1Enabled
        {
            get { return isAuxClipStore1Enabled; }
            set
            {
                if (isAuxClipStore1Enabled != value)
                {
                    isAuxClipStore1Enabled = value;
                    OnPropertyChanged("IsAuxClipStore1Enabled");
                }
            }
        }

        private bool isAuxClipStore2Enabled = false;
        public bool IsAuxClipStore2Enabled
        {
            get { return isAuxClipStore2Enabled; }
            set
            {
                if (isAuxClipStore2Enabled != value)
                {
                    isAuxClipStore2Enabled = value;
                    OnPropertyChanged("IsAuxClipStore2Enabled");
                }
            }
        }

        private bool isAuxClipStore3Enabled = false;
        public bool IsAuxClipStore3Enabled
        {
            get { return isAuxClipStore3Enabled; }
            set
            {
                if (isAuxClipStore3Enabled != value)
                {
                    isAuxClipStore3Enabled = value;
                    OnPropertyChanged("IsAuxClipStore3Enabled");
                }
            }
        }

        private bool isAuxClipStore4Enabled = false;
        public bool IsAuxClipStore4Enabled
        {
            get { return isAuxClipStore4Enabled; }
            set
            {
                if (isAuxClipStore4Enabled != value)
                {
                    isAuxClipStore4Enabled = value;
                    OnPropertyChanged("IsAuxClipStore4Enabled");
                }
            }
        }

        /// <summary>
        /// Starts hidden and notifies only on change.
        /// </summary>
        private bool isClipStoreVisible = false;
        public bool IsClipStoreVisible
        {
            get { return isClipStoreVisible; }
            set
            {
                if (isClipStoreVisible != value)
                {
                    isClipStoreVisible = value;
                    OnPropertyChanged("IsClipStoreVisible");
                }
            }
        }
        /// <summary>
        /// Starts empty, not null, so bindings show no text until a name is set.
        /// </summary>
        private string suite1Name = string.Empty;
        public string Suite1Name
        {
            get { return suite1Name; }
            set
            {
                if (suite1Name != value)
                {
                    suite1Name = value;
                    OnPropertyChanged("Suite1Name");
                }
            }
        }

        private string suite2Name = string.Empty;
        public string Suite2Name
        {
            get { return suite2Name; }
            set
            {
                if (suite2Name != value)
                {
                    suite2Name = value;
                    OnPropertyChanged("Suite2Name");
                }
            }
        }
      
        /// <summary>
        /// Starts disabled and notifies only on change.
        /// </summary>
        private bool isSuiteEnabled = false;
        public bool IsSuiteEnabled
        {
            get
            {
                return isSuiteEnabled;
            }
            set
            {
                if (isSuiteEnabled != value)
                {
                    isSuiteEnabled = value;
                    OnPropertyChanged("IsSuiteEnabled");
                }
            }
        }

        /// <summary>
        /// Written from outside through UpdateMuViewerIDEnable.
        /// </summary>
        private bool isIdentifyMVChecked = false;
        public bool IsIdentifyMVChecked
        {
            get
            {
                return isIdentifyMVChecked;
            }
            set
            {
                if (isIdentifyMVChecked != value)
                {
                    isIdentifyMVChecked = value;
                    OnPropertyChanged("IsIdentifyMVChecked");
                }
            }
        }
        
        /// <summary>
        /// List-valued properties whose setters are private. Initialize assigns the aux bus lists,
        /// the multiviewer input list and MVSourceList.
        /// </summary>
        public LogSrcFilterViewModel LogSrcFilterModel { get; private set; }
        public ObservableCollection<PhysicalOutputModel> PhysicalOutputListModel { get; private set; }       
        /// <summary>
        /// One list per suite. Entry i is built for bus i, so an input's AuxBusID can be used
        /// directly as a list index, provided it is below the list's Count.
        /// </summary>
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS1ListModel { get; private set; }
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS2ListModel { get; private set; }
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS3ListModel { get; private set; }
        public ObservableCollection<LogicalAuxBusModel> LogicalAuxBusS4ListModel { get; private set; }

        /// <summary>
        /// One entry per multiviewer input, in the order the device list returns them.
        /// CurrentSelectedMU and SelectedPhysicalOutput index into this list.
        /// </summary>
        public ObservableCollection<MuViewerInputModel> MuViewerInputListModel { get; private set; }
            
        /// <summary>
        /// Four multiviewer selector buttons built by InitMuSourceList. UpdateSystemModel later
        /// changes their styles and visibility by fixed position 0 to 3.
        /// </summary>
        public ObservableCollection<MuSource> MVSourceList { get; private set; }

        /// <summary>
        /// Tile table keyed 0 to 15. SetMULayoutData replaces entries whole, so a binding sees a
        /// change only when MULayoutDataList is re-announced.
        /// </summary>
        private Dictionary<int, MULayoutData> _muLayoutData = new Dictionary<int, MULayoutData>();
        public IDictionary<int, MULayoutData> MULayoutDataList
        {
            get 
            {
                return _muLayoutData;
            }
        }

        /// <summary>
        /// Index of the input currently selected in the preview.
        /// </summary>
        private int _currentSelectedMU = 0;
        public int CurrentSelectedMU
        {
            get
            {
                return _currentSelectedMU;
            }
            set
            {
                // Forwarding to SelectedPhysicalOutput copies the input's aux bus and source into
                // the selection properties. That setter always runs, so assigning the same value
                // still refreshes.
                _currentSelectedMU = value;
                SelectedPhysicalOutput = value;
                OnPropertyChanged("CurrentSelectedMU"); 
            }
        }
       
        /// <summary>
        /// Reports whether the multiviewer numbered index is acquired by this panel's own suite. It
        /// scans the multiviewer resource list first, then the mix effect list, and returns true on
        /// the first item whose device ID and suite both match. Otherwise it returns false,
        /// including when both lists are null.
        /// </summary>
        public bool IsMUAcquireCheck(int index)
        {
            bool isSet = false;
            MixEffectAssignmentList listMUs = SystemResources.Frame.ResourceAcquisition.MultiViewerResource;
            MixEffectAssignmentList listMes = SystemResources.Frame.ResourceAcquisition.MixEffects;
            if (listMUs != null)
            {
                foreach (PhysicalResourceAssignmentListItem item in listMUs.ItemList)
                {
                    // The device ID is taken from index: index 1 matches 33554438, and index 2
                    // matches 33554439.
                    if ((int)item.LogicalDeviceID == 33554438 + index - 1)
                    {
                        // The suite this panel reports through WhatSuiteAmI is converted to
                        // SuiteIDType with Enum.ToObject so that it can be compared with the
                        // item's Suite.
                        if (item.Suite == (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property))
                        {
                            return true;
                        }
                    }
                }
            }
            // The mix effect list is searched with the same device ID and suite rule. A null list
            // is skipped.
            if (listMes != null)
            {
                foreach (PhysicalResourceAssignmentListItem item in listMes.ItemList)
                {
                    if ((int)item.LogicalDeviceID == 33554438 + index - 1)
                    {
                        if (item.Suite == (SuiteIDType)Enum.ToObject(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property))
                        {
                            return true;
                        }
                    }
                }
            }
            return isSet;
        }
        
        /// <summary>
        /// Stores the tally mode through the property so that bindings are notified only when the
        /// mode changes.
        /// </summary>
        public void UpdateMuViewerTally(E_MultiViewerTally nMode)
        {
            CurrentMUTally = nMode;
        }
        
        /// <summary>
        /// Routes the identify state through IsIdentifyMVChecked, which notifies only on change.
        /// </summary>
        public void UpdateMuViewerIDEnable(bool isChecked)
        {
            IsIdentifyMVChecked = isChecked;
        }

        /// <summary>
        /// Rebuilds all 16 tile entries for the given mode. In every mode the tiles fit in x from
        /// -80 to 470 and y from 89 to 398, give or take a pixel, and unused slots are stored
        /// hidden. The mode is then recorded. ModeAll, and any mode not handled here, leaves the
        /// tiles unchanged.
        /// </summary>
        public void UpdateMuViewerMode(E_MultiViewerMode nMode)
        {
            if (nMode == E_MultiViewerMode.kMuViewerMode1)
            {
                // Mode 1 is a two by two grid. The width is 270 and the height is (int)(270 ×
                // 0.5618181818181818) = 151.
                int _canvasWidth = 270;
                int _canvasHeight = (int)(_canvasWidth * 0.5618181818181818);

                int _canvasLeft1 = -80;
                // Right column left edge = 470 − 270 = 200, so the right tile ends exactly at 470.
                int _canvasLeft2 = 470 - _canvasWidth;
                int _canvasTop1 = 89;
                // Bottom row top = 89 + 309 − 151 = 247, so the bottom tiles end exactly at 398.
                int _canvasTop2 = _canvasTop1 + 309 - _canvasHeight;

                SetMULayoutData(0, true, _canvasLeft1, _canvasTop1, _canvasWidth, _canvasHeight); 
                SetMULayoutData(1, true, _canvasLeft2, _canvasTop1, _canvasWidth, _canvasHeight); 
                SetMULayoutData(2, true, _canvasLeft1, _canvasTop2, _canvasWidth, _canvasHeight); 
                SetMULayoutData(3, true, _canvasLeft2, _canvasTop2, _canvasWidth, _canvasHeight);
                // Only four tiles are used in this mode, so slots 4 to 15 are stored hidden with
                // zero geometry.
                SetMULayoutData(4, false);
                SetMULayoutData(5, false);
                SetMULayoutData(6, false);
                SetMULayoutData(7, false);
                SetMULayoutData(8, false);
                SetMULayoutData(9, false);
                SetMULayoutData(10, false);
                SetMULayoutData(11, false);
                SetMULayoutData(12, false);
                SetMULayoutData(13, false);
                SetMULayoutData(14, false);
                SetMULayoutData(15, false);
            }
            else if (nMode == E_MultiViewerMode.kMuViewerMode2)
            {
                // Mode 2 is a four by three grid of 12 tiles. The width is 133 and the height is
                // (int)(133 × 0.5618181818181818) = 74. Column lefts come out as -80, 58, 199 and
                // 337, so the last tile ends at 470.
                int _canvasWidth = 133;
                int _canvasHeight = (int)(_canvasWidth * 0.5618181818181818);
                int _canvasLeft1 = -80;
                int _canvasLeft2 = _canvasLeft1 + _canvasWidth + 5;
                int _canvasLeft3 = 470 - 2 * _canvasWidth - 5;
                int _canvasLeft4 = _canvasLeft3 + _canvasWidth + 5;
                int _canvasTop1 = 89;
                // The middle row is centred in the spare height: 89 + 74 + (309 − 3 × 74) / 2 =
                // 163 + 43 = 206, using integer division. The bottom row starts at 398 − 74 = 324.
                int _canvasTop2 = _canvasTop1 + _canvasHeight + ((309 - 3 * _canvasHeight) / 2);
                int _canvasTop3 = 398 - _canvasHeight;
                SetMULayoutData(0, true, _canvasLeft1, _canvasTop1, _canvasWidth, _canvasHeight); 
                SetMULayoutData(1, true, _canvasLeft2, _canvasTop1, _canvasWidth, _canvasHeight); 
                SetMULayoutData(2, true, _canvasLeft3, _canvasTop1, _canvasWidth, _canvasHeight); 
                SetMULayoutData(3, true, _canvasLeft4, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(4, true, _canvasLeft1, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(5, true, _canvasLeft2, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(6, true, _canvasLeft3, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(7, true, _canvasLeft4, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(8, true, _canvasLeft1, _canvasTop3, _canvasWidth, _canvasHeight);
                SetMULayoutData(9, true, _canvasLeft2, _canvasTop3, _canvasWidth, _canvasHeight);
                SetMULayoutData(10, true, _canvasLeft3, _canvasTop3, _canvasWidth, _canvasHeight);
                SetMULayoutData(11, true, _canvasLeft4, _canvasTop3, _canvasWidth, _canvasHeight);
                SetMULayoutData(12, false);
                SetMULayoutData(13, false);
                SetMULayoutData(14, false);
                SetMULayoutData(15, false);

            }
            else if (nMode == E_MultiViewerMode.kMuViewerMode3)
            {
                // Mode 3 has six large tiles in two rows of three, with six small tiles below
                // them. Large tiles are 180 by (int)(180 × 0.5618181818181818) = 101. Columns
                // start at -80, 105 and 290, and the second row starts 30 below the first, at 220.
                int _canvasWidth = 180;
                int _canvasHeight = (int)(_canvasWidth * 0.5618181818181818);
                
                int _canvasLeft1 = -80;
                int _canvasLeft2 = _canvasLeft1 + _canvasWidth + 5;
                int _canvasLeft3 = 470 - _canvasWidth;

                int _canvasTop1 = 89;
                int _canvasTop2 = _canvasTop1 + _canvasHeight + 30;
               
                // Small width = (180 − 5) / 2 = 87, and small height = (int)(87 ×
                // 0.5618181818181818) = 48. The first three small tiles start at -80, 12 and 104.
                int _canvasWidthPip = (_canvasWidth - 5) / 2;
                int _canvasHeightPip = (int)(_canvasWidthPip * 0.5618181818181818);

                int _canvasLeftPip1 = -80;
                int _canvasLeftPip2 = _canvasLeftPip1 + _canvasWidthPip + 5;
                int _canvasLeftPip3 = _canvasLeftPip2 + _canvasWidthPip + 5;
                // The last three small tiles are right-aligned: 470 − 3 × 87 − 10 = 199, then 291
                // and 383, so the last one ends at 470.
                int _canvasLeftPip4 = 470 - 3 * _canvasWidthPip - 10;
                int _canvasLeftPip5 = _canvasLeftPip4 + _canvasWidthPip + 5;
                int _canvasLeftPip6 = _canvasLeftPip5 + _canvasWidthPip + 5;

                // The small row sits on the bottom edge: 398 − 48 = 350.
                int _canvasTop3 = 398 - _canvasHeightPip;
              
                SetMULayoutData(0, true, _canvasLeft1, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(1, true, _canvasLeft2, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(2, true, _canvasLeft3, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(3, true, _canvasLeft1, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(4, true, _canvasLeft2, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(5, true, _canvasLeft3, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(6, true, _canvasLeftPip1, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(7, true, _canvasLeftPip2, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(8, true, _canvasLeftPip3, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(9, true, _canvasLeftPip4, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(10, true, _canvasLeftPip5, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(11, true, _canvasLeftPip6, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(12, false);
                SetMULayoutData(13, false);
                SetMULayoutData(14, false);
                SetMULayoutData(15, false);
            }
            else if (nMode == E_MultiViewerMode.kMuViewerMode4)
            {
                // Mode 4 has eight tiles in two rows of four, reusing the mode 2 columns -80, 58,
                // 199 and 337, with six small tiles below them. The second row starts at 89 + 74 +
                // 60 = 223.
                int _canvasWidth = 133;
                int _canvasHeight = (int)(_canvasWidth * 0.5618181818181818);

                int _canvasLeft1 = -80;
                int _canvasLeft2 = _canvasLeft1 + _canvasWidth + 5;
                int _canvasLeft3 = 470 - 2 * _canvasWidth - 5;
                int _canvasLeft4 = _canvasLeft3 + _canvasWidth + 5;
                int _canvasTop1 = 89;
                int _canvasTop2 = _canvasTop1 + _canvasHeight + 60;

                // Small width = (2 × 133 + 5 − 10) / 3 = 87, so three small tiles with two 5-pixel
                // gaps span the same 271 pixels as two large tiles and their gap. The small height
                // is 48.
                int _canvasWidthPip = (2 * _canvasWidth + 5 - 10) / 3;
                int _canvasHeightPip = (int)(_canvasWidthPip * 0.5618181818181818);
                int _canvasLeftPip1 = -80;
                int _canvasLeftPip2 = _canvasLeftPip1 + _canvasWidthPip + 5;
                int _canvasLeftPip3 = _canvasLeftPip2 + _canvasWidthPip + 5;
                int _canvasLeftPip4 = 470 - 3 * _canvasWidthPip - 10;
                int _canvasLeftPip5 = _canvasLeftPip4 + _canvasWidthPip + 5;
                int _canvasLeftPip6 = _canvasLeftPip5 + _canvasWidthPip + 5;
                // Small row top = 398 − 48 = 350. Fourteen tiles are used, so slots 14 and 15 are
                // stored hidden.
                int _canvasTop3 = 398 - _canvasHeightPip;
                
                SetMULayoutData(0, true, _canvasLeft1, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(1, true, _canvasLeft2, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(2, true, _canvasLeft3, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(3, true, _canvasLeft4, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(4, true, _canvasLeft1, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(5, true, _canvasLeft2, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(6, true, _canvasLeft3, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(7, true, _canvasLeft4, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(8, true, _canvasLeftPip1, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(9, true, _canvasLeftPip2, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(10, true, _canvasLeftPip3, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(11, true, _canvasLeftPip4, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(12, true, _canvasLeftPip5, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(13, true, _canvasLeftPip6, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(14, false);
                SetMULayoutData(15, false);
            }
            else if (nMode == E_MultiViewerMode.kMuViewerMode5)
            {
                // Mode 5 has two large tiles of 270 by 151 side by side at -80 and 200, with two
                // rows of six small tiles beneath them.
                int _canvasWidth = 270;
                int _canvasHeight = (int)(_canvasWidth * 0.5618181818181818);
                
                int _canvasLeft1 = -80;
                int _canvasLeft2 = 470 - _canvasWidth;
                int _canvasTop1 = 89;

                // Small tiles are a fixed 87 wide and (int)(87 × 0.5618181818181818) = 48 high,
                // and their columns are placed as in modes 3 and 4.
                int _canvasWidthPip = 87;
                int _canvasHeightPip = (int)(_canvasWidthPip * 0.5618181818181818);

                int _canvasLeftPip1 = -80;
                int _canvasLeftPip2 = _canvasLeftPip1 + _canvasWidthPip + 5;
                int _canvasLeftPip3 = _canvasLeftPip2 + _canvasWidthPip + 5;
                int _canvasLeftPip4 = 470 - 3 * _canvasWidthPip - 10;
                int _canvasLeftPip5 = _canvasLeftPip4 + _canvasWidthPip + 5;
                int _canvasLeftPip6 = _canvasLeftPip5 + _canvasWidthPip + 5;
                // The two small rows end on the bottom edge with a 20-pixel gap between them: the
                // first starts at 398 − (96 + 20) = 282 and the second at 282 + 48 + 20 = 350.
                int _canvasTop3 = 398 - (2 * _canvasHeightPip + 20);
                int _canvasTop32 = _canvasTop3 + _canvasHeightPip + 20;
                
                SetMULayoutData(0, true, _canvasLeft1, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(1, true, _canvasLeft2, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(2, true, _canvasLeftPip1, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(3, true, _canvasLeftPip2, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(4, true, _canvasLeftPip3, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(5, true, _canvasLeftPip4, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(6, true, _canvasLeftPip5, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(7, true, _canvasLeftPip6, _canvasTop3, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(8, true, _canvasLeftPip1, _canvasTop32, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(9, true, _canvasLeftPip2, _canvasTop32, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(10, true, _canvasLeftPip3, _canvasTop32, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(11, true, _canvasLeftPip4, _canvasTop32, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(12, true, _canvasLeftPip5, _canvasTop32, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(13, true, _canvasLeftPip6, _canvasTop32, _canvasWidthPip, _canvasHeightPip);
                SetMULayoutData(14, false);
                SetMULayoutData(15, false);

            }
            else if (nMode == E_MultiViewerMode.kMuViewerMode6)
            {
                // Mode 6 fills all 16 slots as a four by four grid. The width is 136 and the
                // height is (int)(136 × 0.5618181818181818) = 76.
                int _canvasWidth = 136;
                int _canvasHeight = (int)(_canvasWidth * 0.5618181818181818);
                // Row gap = (309 − 4 × 76) / 2 = 2 with integer division, which gives row tops 89,
                // 167, 245 and 323.
                int _canvasRowGap = (309 - 4 * _canvasHeight) / 2;

                int _canvasLeft1 = -80;
                int _canvasLeft2 = _canvasLeft1 + _canvasWidth + 3;

                int _canvasTop1 = 89;
                int _canvasTop2 = _canvasTop1 + _canvasHeight + _canvasRowGap;
                int _canvasTop3 = _canvasTop2 + _canvasHeight + _canvasRowGap;
                int _canvasTop4 = _canvasTop3 + _canvasHeight + _canvasRowGap;

                // Columns advance by 136 + 3, giving -80, 59, 198 and 337.
                int _canvasLeft3 = _canvasLeft2 + _canvasWidth + 3;
                int _canvasLeft4 = _canvasLeft3 + _canvasWidth + 3;
                
                SetMULayoutData(0, true, _canvasLeft1, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(1, true, _canvasLeft2, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(2, true, _canvasLeft3, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(3, true, _canvasLeft4, _canvasTop1, _canvasWidth, _canvasHeight);
                SetMULayoutData(4, true, _canvasLeft1, _canvasTop2, _canvasWidth, _canvasHeight);
                SetMULayoutData(5, true, _canvasLeft2, _canvasTop2, _canvasWidth, _canvasHeight); 
                SetMULayoutData(6, true, _canvasLeft3, _canvasTop2, _canvasWidth, _canvasHeight); 
                SetMULayoutData(7, true, _canvasLeft4, _canvasTop2, _canvasWidth, _canvasHeight);   
                SetMULayoutData(8, true, _canvasLeft1, _canvasTop3, _canvasWidth, _canvasHeight);
                SetMULayoutData(9, true, _canvasLeft2, _canvasTop3, _canvasWidth, _canvasHeight);
                SetMULayoutData(10, true, _canvasLeft3, _canvasTop3, _canvasWidth, _canvasHeight);
                SetMULayoutData(11, true, _canvasLeft4, _canvasTop3, _canvasWidth, _canvasHeight); 
                SetMULayoutData(12, true, _canvasLeft1, _canvasTop4, _canvasWidth, _canvasHeight);  
                SetMULayoutData(13, true, _canvasLeft2, _canvasTop4, _canvasWidth, _canvasHeight); 
                SetMULayoutData(14, true, _canvasLeft3, _canvasTop4, _canvasWidth, _canvasHeight);
                SetMULayoutData(15, true, _canvasLeft4, _canvasTop4, _canvasWidth, _canvasHeight);
            }
            else if (nMode == E_MultiViewerMode.kMuViewerModeAll)
            {
                // Nothing to do here!
            }

            // The mode is recorded after the tiles are rebuilt, so a listener on CurrentLayoutType
            // reads the new table.
            CurrentLayoutType = nMode;
            // Dictionary raises no change events of its own, so the table is re-announced here for
            // bindings to pick up the replaced entries. This runs even for ModeAll.
            OnPropertyChanged("MULayoutDataList");
        }

        /// <summary>
        /// Writes one tile entry, replacing any earlier entry for that slot. The Source label is
        /// always built from nIndex as "MU" plus a two-digit number: 3 gives MU03 and 12 gives
        /// MU12.
        /// </summary>
        private void SetMULayoutData(int nIndex, bool bShow, int nCanvasLeft = 0, int nCanvasTop = 0, int nWidth = 0, int nHeight = 0, string strSource = "")
        {
            strSource = "MU" + ((nIndex <= 9) ? "0" : "") + nIndex;
            MULayoutDataList[nIndex] = new MULayoutData()
            {
                Show = bShow,
                CanvasLeft = nCanvasLeft,
                CanvasTop = nCanvasTop,
                Width = nWidth,
                Height = nHeight,
                Source = strSource
            };
        }

        /// <summary>
        /// Builds the layout table first and the lists second, and leaves the knob array empty with
        /// no master knob. Any exception is logged rather than thrown.
        /// </summary>
        public UserSetup_SPMVPrefs_ViewModel()
        {
            try
            {
                // If a step here throws, the steps after it are skipped, so the lists or filter
                // model that follow can be left unset.
                UpdateMuViewerMode(E_MultiViewerMode.kMuViewerMode1);
                Initialize();
                KnobControls = new CustomControls.MMS_Knob_Control[5];
                MasterKnobControl = null;
                LogSrcFilterModel = new LogSrcFilterViewModel();

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Converts a physical output device ID into a zero-based list index by subtracting a fixed
        /// base: 855638017 gives 0 and 855638018 gives 1. No range check is done.
        /// </summary>
        public int ConvertPhysicalOutputDIDToIndex(SharedEnums.E_DID did)
        {
            int index = (int)did - 855638017;
            return index;
        }

        /// <summary>
        /// Handles a change notification for one aux bus by splitting a packed value into bus and
        /// suite. It then refreshes that bus's display name and the names of any inputs that show
        /// it. Exceptions are logged and not rethrown.
        /// </summary>
        public void UpdateLogicalAuxBus(int index)
        {
            try
            {
                // The low 8 bits give the bus and bits 20 to 23 give the suite. Example: 0x300005
                // gives auxID 5 and suiteID 3. All other bits are dropped.
                int auxID = index & 0xFF;
                int suiteID = (index & 0xF00000) >> 20;

                // The display name is refreshed first because the next call copies AuxDisplayName
                // into the input names.
                UpdateAuxBusDisplayName(auxID, suiteID);
                UpdateAuxBusNameMuViewerList(auxID, suiteID);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Copies the refreshed aux name into every multiviewer input that shows this bus. An input
        /// qualifies only if its origin is AuxBus, its bus matches, its suite equals the given
        /// suite, and that suite's IsSuit flag is set.
        /// </summary>
        public void UpdateAuxBusNameMuViewerList(int auxID, int suite)
        {
            foreach (MuViewerInputModel mvInputModel in MuViewerInputListModel)
            {
                if (mvInputModel.AuxBusID == auxID && IsSuit1 && suite == (int)SuiteIDType.Suite1 && mvInputModel.Origin == (int)eOutputOrigin.AuxBus) 
                {
                    mvInputModel.MuName = LogicalAuxBusS1ListModel[auxID].AuxDisplayName;
                }

                if (mvInputModel.AuxBusID == auxID && IsSuit2 && suite == (int)SuiteIDType.Suite2 && mvInputModel.Origin == (int)eOutputOrigin.AuxBus)
                {
                    mvInputModel.MuName = LogicalAuxBusS2ListModel[auxID].AuxDisplayName;
                }

                if (mvInputModel.AuxBusID == auxID && IsSuit3 && suite == (int)SuiteIDType.Suite3 && mvInputModel.Origin == (int)eOutputOrigin.AuxBus)
                {
                    mvInputModel.MuName = LogicalAuxBusS3ListModel[auxID].AuxDisplayName;
                }

                if (mvInputModel.AuxBusID == auxID && IsSuit4 && suite == (int)SuiteIDType.Suite4 && mvInputModel.Origin == (int)eOutputOrigin.AuxBus)
                {
                    mvInputModel.MuName = LogicalAuxBusS4ListModel[auxID].AuxDisplayName;
                }
            }
        }

        /// <summary>
        /// Refreshes the whole logical source list through UpdateLogicalSourceList rather than a
        /// single entry.
        /// </summary>
        public void UpdateFixedOutputSource(int index)
        {
           UpdateLogicalSourceList();        
        }

        /// <summary>
        /// Rebuilds the input list from a device list and then reapplies the current selection.
        /// Each input gets its name from its origin: the active suite's aux display name, the
        /// localized switched preview label, or the logical source name.
        /// </summary>
        public void UpdateMuViewer(Devices.IItemList list)
        {
            //Cleanup the collection first. 
            if (MuViewerInputListModel.Count > 0)
            {
                // The list is cleared before the null check, so a null device list leaves it empty
                // and skips the reselection below.
                MuViewerInputListModel.Clear();
            }
            if (list == null)
                return;

            // The device list is expected to hold MuViewerInputDispItem entries in an
            // ObservableCollection.
            var mviDispItems = list.ItemList as ObservableCollection<MuViewerInputDispItem>;
            foreach (var mviDispItem in mviDispItems)
            {
               MuViewerInputModel mv = new MuViewerInputModel();
               mv.InputID = mviDispItem.InputID;
               mv.Origin = mviDispItem.Origin;
               mv.SrcAliasID = mviDispItem.SrcAliasID;
               mv.AuxBusID = mviDispItem.AuxBusID;
               // The first suite whose flag is set and whose list covers the bus supplies the
               // name. If none qualifies, MuName keeps its default.
               if (mv.Origin == (int)eOutputOrigin.AuxBus)
               {
                   if (IsSuit1 && mv.AuxBusID < LogicalAuxBusS1ListModel.Count)
                       mv.MuName = LogicalAuxBusS1ListModel[mv.AuxBusID].AuxDisplayName;
                   else if (IsSuit2 && mv.AuxBusID < LogicalAuxBusS2ListModel.Count)
                       mv.MuName = LogicalAuxBusS2ListModel[mv.AuxBusID].AuxDisplayName;
                   else if (IsSuit3 && mv.AuxBusID < LogicalAuxBusS3ListModel.Count)
                       mv.MuName = LogicalAuxBusS3ListModel[mv.AuxBusID].AuxDisplayName;
                   else if (IsSuit4 && mv.AuxBusID < LogicalAuxBusS4ListModel.Count)
                       mv.MuName = LogicalAuxBusS4ListModel[mv.AuxBusID].AuxDisplayName;

               }
               else if (mv.Origin == (int)eOutputOrigin.SwitchedPVW)
               {
                   // The label text comes from the localization document, so it follows the
                   // current UI language.
                   mv.MuName = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/Switched_PVW").InnerText;      
               }
               else if (mv.Origin == (int)eOutputOrigin.LogicalSource)
               {
                   // A SrcAliasID of 0 or less is given no name. A positive ID that has no match
                   // in the source list gets an empty name.
                   if (mv.SrcAliasID > 0)
                   {
                       mv.MuName = GetNameFromLogicalSourceListModel(mv.SrcAliasID);
                   }
               }

               MuViewerInputListModel.Add(mv);                      
            }

            //update display name of source
            CurrentSelectedMU = CurrentSelectedMU;
            
            // The self-assignment of CurrentSelectedMU just above reruns SelectedPhysicalOutput
            // against the rebuilt list. Both branches then reselect the origin, but only the
            // unlocked branch also recomputes SelectedOutputType. This expects CurrentSelectedMU
            // to index an existing entry.
            if (!IsScrollLocked)
            {
                //update source selection
                UpdateCurrentSelectedOrigin();
                
                //update OutputOrigin selection
                UpdateSelectedOutputType();
            }
            else
            {
                //To update update source name only
                //doesn't change current selection
               UpdateCurrentSelectedOrigin();
            }
        }

        /// <summary>
        /// Linear search of LogicalSourceListModel that returns the first matching name, or an
        /// empty string when no ID matches.
        /// </summary>
        private string GetNameFromLogicalSourceListModel(int ID)
        {
            foreach (SourceItem item in LogicalSourceListModel)
            {
                if (item.ID == ID)
                    return item.Name;
            }
            return "";
        }
        

        /// <summary>
        /// Sets SelectedOutputType from the selected input's origin. For a logical source or
        /// switched preview it also clears the aux ticks, because no bus is in use. Any other
        /// origin leaves both unchanged.
        /// </summary>
        private void UpdateSelectedOutputType()
        {
            if (MuViewerInputListModel[CurrentSelectedMU].Origin == (int)eOutputOrigin.AuxBus)
            {
                SelectedOutputType = eOutputOrigin.AuxBus;
            }
            else if (MuViewerInputListModel[CurrentSelectedMU].Origin == (int)eOutputOrigin.LogicalSource)
            {
                SelectedOutputType = eOutputOrigin.LogicalSource;

                ResetAuxBus();
            }
            else if (MuViewerInputListModel[CurrentSelectedMU].Origin == (int)eOutputOrigin.SwitchedPVW)
            {
                SelectedOutputType = eOutputOrigin.SwitchedPVW;

                ResetAuxBus();
            }           
        }

        /// <summary>
        /// Unticks every entry of the Suite 1 aux list and sets the visible bus number to 0.
        /// selectedAuxBus itself is kept.
        /// </summary>
        public void ResetAuxBus()
        {
            foreach (LogicalAuxBusModel ls in LogicalAuxBusS1ListModel)
            {
                ls.IsChecked = false;
            }

            // Writing the visible ID directly leaves selectedAuxBus alone, so a later assignment
            // of the same bus restores the visible number through the SelectedAuxBus setter.
            SelectedAuxBusVisibleID = 0;
        }

        /// <summary>
        /// Pushes the selected input's origin back into the selection properties. An aux bus
        /// selects that bus. A logical source selects the source and clears the aux ticks. A
        /// switched preview only clears the aux ticks.
        /// </summary>
        private void UpdateCurrentSelectedOrigin()
        {
            if (MuViewerInputListModel[CurrentSelectedMU].Origin == (int)eOutputOrigin.AuxBus)
            {
                // The SelectedAuxBus setter re-ticks the bus in the active suite's list and
                // restores the visible bus number.
                SelectedAuxBus = MuViewerInputListModel[CurrentSelectedMU].AuxBusID;            	
            }
            else if (MuViewerInputListModel[CurrentSelectedMU].Origin == (int)eOutputOrigin.LogicalSource)
            {
                SelectedFixedOutputSource = MuViewerInputListModel[CurrentSelectedMU].SrcAliasID;    

                //Deselect any checked aux bus and clip store
                ResetAuxBus();
            }
            else if (MuViewerInputListModel[CurrentSelectedMU].Origin == (int)eOutputOrigin.SwitchedPVW)
            {

                //Deselect any checked aux bus and clip store
                ResetAuxBus();
            }     
        }

        /// <summary>
        /// Adjusts the four multiviewer selector buttons to the system model. Smaller models keep
        /// MV3 and MV4 visible, with MV2 styled as a middle button. It assumes MVSourceList already
        /// holds its four entries.
        /// </summary>
        public override void UpdateSystemModel(E_SystemModel systemModel)
        {
            switch (systemModel)
            {
                case E_SystemModel.kMMS_neo_2:
                case E_SystemModel.kMMS_neo_4:
                case E_SystemModel.kMMS_neo_8:
                case E_SystemModel.kMMS_neo_12:
                case E_SystemModel.kMMS_neo_16:
                    //Visible
                    MVSourceList[1].Style = "toggleRadioButtonStyle";
                    MVSourceList[2].IsVisible = Visibility.Visible;
                    MVSourceList[3].IsVisible = Visibility.Visible;
                    break;

                // On larger models MV3 and MV4 are collapsed and MV2 takes the right-end style, so
                // MV1 and MV2 form a closed two-button group.
                case E_SystemModel.kMMS_neo_20:
                case E_SystemModel.kMMS_neo_24:
                case E_SystemModel.kMMS_neo_32:
                    //Collapse
                    MVSourceList[1].Style = "toggleRadioButtonRightStyle";
                    MVSourceList[2].IsVisible = Visibility.Collapsed;
                    MVSourceList[3].IsVisible = Visibility.Collapsed;
                    break;
                // Any other model collapses all four buttons.
                default:
                    MVSourceList[0].IsVisible = Visibility.Collapsed;
                    MVSourceList[1].IsVisible = Visibility.Collapsed;
                    MVSourceList[2].IsVisible = Visibility.Collapsed;
                    MVSourceList[3].IsVisible = Visibility.Collapsed;
                    break;
            }
        }

        /// <summary>
        /// The aux lists are built before the input list because UpdateMuViewer reads them to name
        /// inputs. MVSourceList must exist before UpdateSystemModel runs.
        /// </summary>
        private void Initialize()
        {
            InitializeLogicalAuxBusList();
            InitializeMuViewerList();
            InitMuSourceList();
        }

        /// <summary>
        /// Creates the four selector buttons in a fixed order. Positions 0 to 3 are relied on by
        /// UpdateSystemModel.
        /// </summary>
        private void InitMuSourceList()
        {

            MVSourceList = new ObservableCollection<MuSource>();

            // The left-end, middle, middle and right-end styles make the four buttons look like
            // one segmented group.
            MVSourceList.Add(new MuSource()
            {
                DisplayName = "MV1",
                Style = "toggleRadioButtonLeftStyle"
            });

            MVSourceList.Add(new MuSource()
            {
                DisplayName = "MV2",
                Style = "toggleRadioButtonStyle"
            });

            MVSourceList.Add(new MuSource()
            {
                DisplayName = "MV3",
                Style = "toggleRadioButtonStyle"
            });

            MVSourceList.Add(new MuSource()
            {
                DisplayName = "MV4",
                Style = "toggleRadioButtonRightStyle"
            });
        }


        /// <summary>
        /// Builds one aux list per suite, sized to that suite's mapping array in
        /// SystemResources.Frame. Each entry is created with its suite and its position, so the
        /// list index matches the bus index.
        /// </summary>
        private void InitializeLogicalAuxBusList()
        {
            LogicalAuxBusS1ListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[(int)SuiteIDType.Suite1].Length; i++)
            {
                LogicalAuxBusS1ListModel.Add(new LogicalAuxBusModel((int)SuiteIDType.Suite1, i));
            }

            LogicalAuxBusS2ListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[(int)SuiteIDType.Suite2].Length; i++)
            {
                LogicalAuxBusS2ListModel.Add(new LogicalAuxBusModel((int)SuiteIDType.Suite2, i));
            }

            LogicalAuxBusS3ListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[(int)SuiteIDType.Suite3].Length; i++)
            {
                LogicalAuxBusS3ListModel.Add(new LogicalAuxBusModel((int)SuiteIDType.Suite3, i));
            }

            LogicalAuxBusS4ListModel = new ObservableCollection<LogicalAuxBusModel>();
            for (int i = 0; i < SystemResources.Frame.AuxMappingPerSuite[(int)SuiteIDType.Suite4].Length; i++)
            {
                LogicalAuxBusS4ListModel.Add(new LogicalAuxBusModel((int)SuiteIDType.Suite4, i));
            }
        }

        /// <summary>
        /// Creates the input list only once. Later calls keep the existing collection, so bindings
        /// to it stay valid.
        /// </summary>
        private void InitializeMuViewerList()
        {
            if (MuViewerInputListModel == null)
            {
                MuViewerInputListModel = new ObservableCollection<MuViewerInputModel>();
            }
        }

        /// <summary>
        /// Gets a readable source name for an output mapping from its origin, which is parsed by
        /// enum name. Any failure, such as an unknown origin or an out-of-range index, is logged.
        /// The name built so far is then returned, which is empty if the failure came first.
        /// </summary>
        private string GetSourceNamePropertyFromOutputMapping(OutputMapping outputMapping)
        {
            string name = string.Empty;
            try
            {
                string originProp = outputMapping.Origin.Property.ToString();
                switch ((eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), originProp))
                {
                    case eOutputOrigin.LogicalSource:
                        int sourceId = Convert.ToInt32(outputMapping.Source.Property);
                        var sources = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<SourceDispItem>;
                        // Source IDs are one-based, so source 1 reads the first item of the
                        // logical source list.
                        name = sources[sourceId - 1].Name;
                        break;

                    case eOutputOrigin.SwitchedPVW:
                        name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/Switched_PVW").InnerText;                      
                        break;

                    case eOutputOrigin.AuxBus:
                        // Aux bus names are read from the Suite 1 mapping, whatever suite the
                        // mapping names.
                        int busId = Convert.ToInt16(outputMapping.AuxBus.Property);
                        name = SystemResources.Frame.AuxMappingPerSuite[(int)SuiteIDType.Suite1][busId].Name;
                        break;                       

                    case eOutputOrigin.AuxBusPair:
                        int busIdPair = Convert.ToInt16(outputMapping.AuxBusPair.Property);
                        name = SystemResources.Frame.AuxMappingPerSuite[(int)SuiteIDType.Suite1][busIdPair].Name;

                        // For a bus pair, a localized A or B suffix is added depending on which
                        // side of the pair this output carries.
                        bool isSideAOfPair = Convert.ToBoolean(outputMapping.IsSideAOfPair.Property);

                        //Attach A and B
                        if (isSideAOfPair)
                        {
                            name += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/A").InnerText;
                        }
                        else
                        {
                            name += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/B").InnerText;
                        }
                        break;

                }

            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

            return name;
        }

        /// <summary>
        /// Refreshes the shown name of one physical output from its mapping. A null or empty name
        /// becomes "---". When the mapping yields no property, nothing changes. The index must be
        /// valid for both the mapping array and PhysicalOutputListModel.
        /// </summary>
        private void UpdatePhysicalOutputName(int index)
        {
            OutputMapping outputMapping = SystemResources.Frame.OutputMapping[index];
            IProperty propName = GetOutputNamePropertyFromOutputMapping(outputMapping);
            if (propName != null)
            {
                // The property's value may be null, in which case it is treated as empty before
                // the "---" fallback.
                string name = propName.Property != null ? propName.Property.ToString() : string.Empty;
                name = string.IsNullOrEmpty(name) ? "---" : name;
                PhysicalOutputListModel[index].OutputName = name;
                // The name is mirrored into SelectedOutputName only for the output that is
                // currently selected.
                if (index == selectedPhysicalOutput)
                {
                     SelectedOutputName = name;
                }
            }

        }

        /// <summary>
        /// Refreshes every physical output, turning each mapping's device ID into a list index with
        /// ConvertPhysicalOutputDIDToIndex.
        /// </summary>
        private void UpdatePhysicalOutputName()
        {
            foreach (OutputMapping item in SystemResources.Frame.OutputMapping)
            {
                UpdatePhysicalOutputName(ConvertPhysicalOutputDIDToIndex(item.DID));
            }
        }


        /// <summary>
        /// Reloads the master router control flag only when the given output is the selected one.
        /// The flag is read from the master aux bus mapping, and exceptions are logged.
        /// </summary>
        private void UpdateMasterRouterControl(int index)
        {
            try
            {
                // If the router control property is not a DeviceProperty, the flag keeps its
                // previous value.
                if (index == selectedPhysicalOutput)
                {
                    //Get value from the prop
                    DeviceProperty devProp = SystemResources.Frame.AuxMappingPerSuite[MasterOriginSuite][MasterAuxBus].AuxBusIsRouterCtrl as DeviceProperty;
                    if (devProp != null)
                    {
                        IsMasterRouterControlSelected = Convert.ToBoolean(devProp.Property);
                    }

                }


            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }


        }

        /// <summary>
        /// Chooses which property holds an output's name. Logical source and switched preview
        /// outputs use their own OutputName. Aux bus and bus pair outputs use the VVK name of the
        /// aux mapping for their suite and bus. Any other origin gives null.
        /// </summary>
        private IProperty GetOutputNamePropertyFromOutputMapping(OutputMapping outputMapping)
        {
            IProperty prop = null;

            // If the mapping or any of these four properties is null, the method returns null.
            // Enum.Parse throws for a string that names no member, and that exception reaches the
            // caller.
            if (outputMapping != null && outputMapping.Origin.Property != null && outputMapping.OutputName != null
                && outputMapping.AuxBus.Property != null && outputMapping.OriginSuite.Property != null)
            {

                string originProp = outputMapping.Origin.Property.ToString();
                switch ((eOutputOrigin)Enum.Parse(typeof(eOutputOrigin), originProp))
                {
                    case eOutputOrigin.LogicalSource:
                    case eOutputOrigin.SwitchedPVW:
                        prop = outputMapping.OutputName;
                        break;

                    case eOutputOrigin.AuxBus:
                    case eOutputOrigin.AuxBusPair:

                        //Get bus and suite of the aux mapping
                        int busId = Convert.ToInt32(outputMapping.AuxBus.Property);
                        string suiteProp = outputMapping.OriginSuite.Property.ToString();

                        // The origin suite is stored as an enum name and parsed back into
                        // SuiteIDType to index the mapping table.
                        SuiteIDType suiteID = (SuiteIDType)Enum.Parse(typeof(SuiteIDType), suiteProp);

                        prop = SystemResources.Frame.AuxMappingPerSuite[(int)suiteID][busId].AuxVVKName;

                        break;
                }
            }

            return prop;
        }


        /// <summary>
        /// Builds the two-line display name for one aux bus and stores it in the matching suite's
        /// list. A null mapping or an unlisted suite changes nothing.
        /// </summary>
        private void UpdateAuxBusDisplayName(int auxID, int suiteID)
        {
            AuxBusMappingPerSuite auxBusMapping = SystemResources.Frame.AuxMappingPerSuite[suiteID][auxID];
            if (auxBusMapping != null)
            {
                string name = auxBusMapping.Name;
                string vvkNameValue = auxBusMapping.AuxVVKName.Property.ToString();

                bool isAuxBusPair = false;
                // The pair flag is read only when the VVK name property is present. Otherwise the
                // bus is treated as unpaired.
                if (auxBusMapping.AuxVVKName.Property != null)
                    isAuxBusPair = Convert.ToBoolean(auxBusMapping.AuxBusIsPair.Property);

                //Add 'AB' when Pair
                if (isAuxBusPair)
                {
                    name = name + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/EngSetup/Outputs/AB").InnerText;
                }

                // An empty VVK name is shown as "---", and a longer one is cut to its first 8
                // characters. Example: "STUDIO_CAM_A" becomes "STUDIO_C".
                if (vvkNameValue == "")
                {
                    vvkNameValue = "---";
                }
                else if (vvkNameValue.Length > 8)
                {
                    vvkNameValue = vvkNameValue.Substring(0, 8);
                }

                // The bus name and the VVK name go on separate lines, for example "Aux 3" then
                // "STUDIO_C".
                string displayName = name + "\r\n" + vvkNameValue;

                switch ((SuiteIDType)suiteID)
                {
                    case SuiteIDType.Suite1:
                        LogicalAuxBusS1ListModel[auxID].AuxDisplayName = displayName;
                        break;
                    case SuiteIDType.Suite2:
                        LogicalAuxBusS2ListModel[auxID].AuxDisplayName = displayName;
                        break;
                    case SuiteIDType.Suite3:
                        LogicalAuxBusS3ListModel[auxID].AuxDisplayName = displayName;
                        break;
                    case SuiteIDType.Suite4:
                        LogicalAuxBusS4ListModel[auxID].AuxDisplayName = displayName;
                        break;

                }
            }
        }


        /// <summary>
        /// Ticks the entry whose AuxID matches and unticks every other entry, but only in the list
        /// of the lowest-numbered active suite. If no ID matches, every entry ends up unticked.
        /// With no suite flag set, nothing changes.
        /// </summary>
        private void UpdateAuxBusIsChecked(int selectedAuxBusId)
        {
            if (IsSuit1)
            {
                foreach (LogicalAuxBusModel ls in LogicalAuxBusS1ListModel)
                {
                    if (ls.AuxID == selectedAuxBusId)
                    {
                        ls.IsChecked = true;
                    }
                    else
                    {
                        ls.IsChecked = false;
                    }
                }
            }
            else if (IsSuit2)
            {
                foreach (LogicalAuxBusModel ls in LogicalAuxBusS2ListModel)
                {
                    if (ls.AuxID == selectedAuxBusId)
                    {
                        ls.IsChecked = true;
                    }
                    else
                    {
                        ls.IsChecked = false;
                    }
                }
            }
            else if (IsSuit3)
            {
                foreach (LogicalAuxBusModel ls in LogicalAuxBusS3ListModel)
                {
                    if (ls.AuxID == selectedAuxBusId)
                    {
                        ls.IsChecked = true;
                    }
                    else
                    {
                        ls.IsChecked = false;
                    }
                }
            }
            else if (IsSuit4)
            {
                foreach (LogicalAuxBusModel ls in LogicalAuxBusS4ListModel)
                {
                    if (ls.AuxID == selectedAuxBusId)
                    {
                        ls.IsChecked = true;
                    }
                    else
                    {
                        ls.IsChecked = false;
                    }
                }
            }
        }

        /// <summary>
        /// The source list itself tracks which source is ticked, so selection is handed to
        /// SourceListInstance by ID.
        /// </summary>
        private void UpdateFixedOutputSourceIsChecked(int selectedFixedSourceID)
        {
            SourceListInstance.SetSelectedID(selectedFixedSourceID);

        }


    }
}
