/*
 * Backs the aux bus page of source operations. It keeps one row per device aux bus source plus two
 * virtual rows, Switched Preview and Preview Primary, appended after them, and copies the selected
 * row's device values into bindable properties for source selection, YUV correction, RGB
 * correction knobs and aux transitions. The public Update methods reread SystemResources.Frame and
 * push the results into properties that raise change notifications. SelectedAuxBusSource is the
 * shared state most refreshes read, and UpdateSelectedAuxBusSource can move it, so it runs before
 * the steps that depend on the index. Virtual rows are recognised by comparing AuxBusType with the
 * two localized strings loaded in the constructor.
 */
using CplClient;
using Devices;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Models.SourceOps;
using MMS_Master.Pages;
using MMS_Master.Pages.SourceOps;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Text;
using System.Windows;
using CplParameters = Devices.CplParameters;
using SourceOpsAuxBusHelper = MMS_Master.Pages.SourceOps.SourceOpsAuxBusHelper;

namespace MMS_Master.ViewModels.SourceOps
{
    /// <summary>
    /// Inherits OnPropertyChanged, the overridable Dispose(bool) and the list, filter and knob
    /// members used below (SourceListInstance, LogicalSourceListModel, KnobControls,
    /// MasterKnobControl, IsMocha) from PageModelBase.
    /// </summary>
    public class SourceOpsAuxBusVM : PageModelBase
    {
        #region Variables

        #region Private Member Variables
        /// <summary>
        /// Position in AuxBusSourceListModel, not a device ID. With N device sources, 0 to N-1 are
        /// real sources, N is the Switched Preview row and N+1 is the Preview Primary row.
        /// </summary>
        private int selectedAuxBusSource;
        /// <summary>
        /// Holds a logical source alias ID, not a list position. The property setter also pushes it
        /// into SourceListInstance.
        /// </summary>
        private int selectedLogicalSource = 0;
        /// <summary>
        /// Numeric value of an E_ColorCorrectorPropertyGroup member. Every reader turns it back
        /// into the enum with Enum.Parse on its decimal text.
        /// </summary>
        private int selectedRGBCorrector;

        /// <summary>
        /// Starts on SourceSelect, which matches the three visibility defaults below (only source
        /// select visible), so no UpdateTabItemVisibility call is needed at construction.
        /// </summary>
        private E_TabItemName selectedTabItem = E_TabItemName.SourceSelect;
        private Visibility sourceSelectVisibility = Visibility.Visible;
        private Visibility yuvCorrectionVisibility = Visibility.Collapsed;
        private Visibility rgbCorrectionVisibility = Visibility.Collapsed;

        /// <summary>
        /// Shared by the YUV and RGB correction views. Its setter can refuse true; see
        /// YUVRGBIsEnabled.
        /// </summary>
        private bool yuvRGBIsEnabled = true;
        private bool rgbLicenseIsEnabled = true;

        /// <summary>
        /// Set only through UpdateCorrectorMode, which clears both flags first, so at most one is
        /// true and both stay false for an unrecognised surface mode.
        /// </summary>
        private bool isGainLiftMode = true;
        private bool isBlackWhiteMode = false;

        /// <summary>
        /// UpdateCorrectorColor clears all three before setting one, so at most one colour is
        /// flagged at a time.
        /// </summary>
        private bool isRedSelected = false;
        private bool isBlueSelected = false;
        private bool isGreenSelected = false;

        private bool isLocked = false;

        /// <summary>
        /// Value, bound device property and upper limit for the source number knob, filled by
        /// UpdateSourceNumberKnob for whichever row type is selected.
        /// </summary>
        private object sourceNumberValue;
        private CplParameters.DeviceProperty sourceNumberProperty;
        private int sourceNumberValueMax;

        /// <summary>
        /// The three knob slots are written by UpdateRGBKnobsProperties. Knobs 1 and 2 switch
        /// between Gain/Lift and White/Black with the corrector mode, and knob 3 always carries
        /// Gamma.
        /// </summary>
        private string knob1Title;
        private object knob1Value;
        private CplParameters.DeviceProperty knob1Property;

        private string knob2Title;
        private object knob2Value;
        private CplParameters.DeviceProperty knob2Property;

        private string knob3Title;
        private object knob3Value;
        private CplParameters.DeviceProperty knob3Property;

        /// <summary>
        /// Checked states and captions of the two change-apply buttons. They always stand for the
        /// two colours other than the selected corrector (see UpdateChangesApplyProperties).
        /// </summary>
        private bool isChangeApplyButton1 = false;
        private bool isChangeApplyButton2 = false;

        private string changeApplyButton1Name = string.Empty;
        private string changeApplyButton2Name = string.Empty;
        private string changeApplyTitle = string.Empty;

        /// <summary>
        /// Localized captions read in the constructor. They double as the AuxBusType of the two
        /// virtual rows, and every virtual-row test compares against them.
        /// </summary>
        private string switchedPreview = string.Empty;
        private string previewPrimary = string.Empty;
        /// <summary>
        /// True only while the Switched Preview row is selected, as decided in
        /// UpdateLogicalSource(int).
        /// </summary>
        private bool visibleMEReentryAndPri = false;

        /// <summary>
        /// Backing field of AuxBusSources. After initialization it refers to the same collection
        /// object as AuxBusSourceListModel.
        /// </summary>
        private ObservableCollection<AuxBusSourcesModel> _auxBusSources;

        /// <summary>
        /// Guards Dispose(bool) so that a second call, or the finalizer after an explicit Dispose,
        /// does nothing.
        /// </summary>
        private bool _isDisposed = false;
        #endregion

        #region Public Properties
        /// <summary>
        /// Lazily created shared instance, built on the first read of this property. The
        /// constructor is public, so other instances can still be created directly and will not be
        /// the one returned here.
        /// </summary>
        public static SourceOpsAuxBusVM Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SourceOpsAuxBusVM();
                }
                return instance;
            }
        }

        public int SelectedAuxBusSource
        {
            get
            {
                return selectedAuxBusSource;
            }
            set
            {
                if (selectedAuxBusSource != value)
                {
                    selectedAuxBusSource = value;
                    OnPropertyChanged("SelectedAuxBusSource");
                }
            }
        }

        public int SelectedLogicalSource
        {
            get
            {
                return selectedLogicalSource;
            }
            set
            {
                // An unchanged value returns early, so SourceListInstance is not told to reselect
                // and no notification is raised.
                if (selectedLogicalSource == value)
                    return;
                selectedLogicalSource = value;
                // The source list selection is updated before the change notification, so anything
                // reacting to SelectedLogicalSource already sees the list pointing at the new ID.
                SourceListInstance.SetSelectedID(selectedLogicalSource);
                OnPropertyChanged("SelectedLogicalSource");
            }
        }

        public E_TabItemName SelectedTabItem
        {
            get
            {
                return selectedTabItem;
            }
            set
            {
                // This setter raises no notification of its own. Bindings see the tab change
                // through the three visibility properties that UpdateTabItemVisibility sets.
                if (selectedTabItem != value)
                {
                    selectedTabItem = value;
                    UpdateTabItemVisibility();
                }
            }
        }

        public Visibility SourceSelectVisibility
        {
            get
            {
                return sourceSelectVisibility;
            }
            set
            {
                if (sourceSelectVisibility != value)
                {
                    sourceSelectVisibility = value;
                    OnPropertyChanged("SourceSelectVisibility");
                }
            }
        }

        public Visibility YUVCorrectionVisibility
        {
            get
            {
                return yuvCorrectionVisibility;
            }
            set
            {
                if (yuvCorrectionVisibility != value)
                {
                    yuvCorrectionVisibility = value;
                    OnPropertyChanged("YUVCorrectionVisibility");
                }
            }
        }

        public Visibility RGBCorrectionVisibility
        {
            get
            {
                return rgbCorrectionVisibility;
            }
            set
            {
                if (rgbCorrectionVisibility != value)
                {
                    rgbCorrectionVisibility = value;
                    OnPropertyChanged("RGBCorrectionVisibility");
                }
            }
        }

        public bool YUVRGBIsEnabled
        {
            get
            {
                return yuvRGBIsEnabled;
            }
            set
            {
                // When IsMocha is true, the assigned value is ignored and the flag is forced to
                // false, notifying only if it was true. On that path the correction views stay
                // disabled whatever UpdateYUVRGBEnabled computes.
                if (IsMocha)
                {
                    if (yuvRGBIsEnabled == true)
                    {
                        yuvRGBIsEnabled = false;
                        OnPropertyChanged("YUVRGBIsEnabled");
                    }
                }
                else
                {
                    if (yuvRGBIsEnabled != value)
                    {
                        yuvRGBIsEnabled = value;
                        OnPropertyChanged("YUVRGBIsEnabled");
                    }
                }
            }
        }

        public bool RGBLicenseIsEnabled
        {
            get
            {
                return rgbLicenseIsEnabled;
            }
            set
            {
                if (rgbLicenseIsEnabled != value)
                {
                    rgbLicenseIsEnabled = value;
                    OnPropertyChanged("RGBLicenseIsEnabled");
                }
            }
        }

        public int SelectedRGBCorrector
        {
            get
            {
                return selectedRGBCorrector;
            }
            set
            {
                if (selectedRGBCorrector != value)
                {
                    selectedRGBCorrector = value;
                    OnPropertyChanged("SelectedRGBCorrector");
                }
            }
        }

        public bool IsGainLiftMode
        {
            get
            {
                return isGainLiftMode;
            }
            set
            {
                if (isGainLiftMode != value)
                {
                    isGainLiftMode = value;
                    OnPropertyChanged("IsGainLiftMode");
                }
            }
        }

        public bool IsBlackWhiteMode
        {
            get
            {
                return isBlackWhiteMode;
            }
            set
            {
                if (isBlackWhiteMode != value)
                {
                    isBlackWhiteMode = value;
                    OnPropertyChanged("IsBlackWhiteMode");
                }
            }
        }

        public bool IsRedSelected
        {
            get
            {
                return isRedSelected;
            }
            set
            {
                if (isRedSelected != value)
                {
                    isRedSelected = value;
                    OnPropertyChanged("IsRedSelected");
                }
            }
        }

        public bool IsBlueSelected
        {
            get
            {
                return isBlueSelected;
            }
            set
            {
                if (isBlueSelected != value)
                {
                    isBlueSelected = value;
                    OnPropertyChanged("IsBlueSelected");
                }
            }
        }

        public bool IsGreenSelected
        {
            get
            {
                return isGreenSelected;
            }
            set
            {
                if (isGreenSelected != value)
                {
                    isGreenSelected = value;
                    OnPropertyChanged("IsGreenSelected");
                }
            }
        }

        public bool IsLocked
        {
            get
            {
                return isLocked;
            }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        public object SourceNumberValue
        {
            get { return sourceNumberValue; }
            set
            {
                // The value is an object, so != compares references. A number boxed again with the
                // same value counts as a change and raises the notification again. The same holds
                // for the three knob value setters.
                if (sourceNumberValue != value)
                {
                    sourceNumberValue = value;
                    OnPropertyChanged("SourceNumberValue");
                }
            }
        }

        public CplParameters.DeviceProperty SourceNumberProperty
        {
            get { return sourceNumberProperty; }
            set
            {
                if (sourceNumberProperty != value)
                {
                    sourceNumberProperty = value;
                    OnPropertyChanged("SourceNumberProperty");
                }
            }
        }

        public int SourceNumberValueMax
        {
            get { return sourceNumberValueMax; }
            set
            {
                if (sourceNumberValueMax != value)
                {
                    sourceNumberValueMax = value;
                    OnPropertyChanged("SourceNumberValueMax");
                }
            }
        }

        public string Knob1Title
        {
            get { return knob1Title; }
            set
            {
                if (knob1Title != value)
                {
                    knob1Title = value;
                    OnPropertyChanged("Knob1Title");
                }
            }
        }

        public object Knob1Value
        {
            get { return knob1Value; }
            set
            {
                if (knob1Value != value)
                {
                    knob1Value = value;
                    OnPropertyChanged("Knob1Value");
                }
            }
        }

        public CplParameters.DeviceProperty Knob1Property
        {
            get { return knob1Property; }
            set
            {
                if (knob1Property != value)
                {
                    knob1Property = value;
                    OnPropertyChanged("Knob1Property");
                }
            }
        }

        public string Knob2Title
        {
            get { return knob2Title; }
            set
            {
                if (knob2Title != value)
                {
                    knob2Title = value;
                    OnPropertyChanged("Knob2Title");
                }
            }
        }

        public object Knob2Value
        {
            get { return knob2Value; }
            set
            {
                if (knob2Value != value)
                {
                    knob2Value = value;
                    OnPropertyChanged("Knob2Value");
                }
            }
        }

        public CplParameters.DeviceProperty Knob2Property
        {
            get { return knob2Property; }
            set
            {
                if (knob2Property != value)
                {
                    knob2Property = value;
                    OnPropertyChanged("Knob2Property");
                }
            }
        }

        public string Knob3Title
        {
            get { return knob3Title; }
            set
            {
                if (knob3Title != value)
                {
                    knob3Title = value;
                    OnPropertyChanged("Knob3Title");
                }
            }
        }

        public object Knob3Value
        {
            get { return knob3Value; }
            set
            {
                if (knob3Value != value)
                {
                    knob3Value = value;
                    OnPropertyChanged("Knob3Value");
                }
            }
        }

        public CplParameters.DeviceProperty Knob3Property
        {
            get { return knob3Property; }
            set
            {
                if (knob3Property != value)
                {
                    knob3Property = value;
                    OnPropertyChanged("Knob3Property");
                }
            }
        }

        public bool IsChangeApplyButton1
        {
            get { return isChangeApplyButton1; }
            set
            {
                if (isChangeApplyButton1 != value)
                {
                    isChangeApplyButton1 = value;
                    OnPropertyChanged("IsChangeApplyButton1");
                }
            }
        }

        public bool IsChangeApplyButton2
        {
            get { return isChangeApplyButton2; }
            set
            {
                if (isChangeApplyButton2 != value)
                {
                    isChangeApplyButton2 = value;
                    OnPropertyChanged("IsChangeApplyButton2");
                }
            }
        }

        public string ChangeApplyButton1Name
        {
            get { return changeApplyButton1Name; }
            set
            {
                if (changeApplyButton1Name != value)
                {
                    changeApplyButton1Name = value;
                    OnPropertyChanged("ChangeApplyButton1Name");
                }
            }
        }

        public string ChangeApplyButton2Name
        {
            get { return changeApplyButton2Name; }
            set
            {
                if (changeApplyButton2Name != value)
                {
                    changeApplyButton2Name = value;
                    OnPropertyChanged("ChangeApplyButton2Name");
                }
            }
        }

        public string ChangeApplyTitle
        {
            get { return changeApplyTitle; }
            set
            {
                if (changeApplyTitle != value)
                {
                    changeApplyTitle = value;
                    OnPropertyChanged("ChangeApplyTitle");
                }
            }
        }

        // "Preview Primary" | "Switched Preview"
        public string SwitchedPreview
        {
            get
            {
                return switchedPreview;
            }
            set
            {
                if (switchedPreview != value)
                {
                    switchedPreview = value;
                    OnPropertyChanged("SwitchedPreview");
                }
            }
        }

        // "Preview Primary"
        public string PreviewPrimary
        {
            get
            {
                return previewPrimary;
            }
            set
            {
                if (previewPrimary != value)
                {
                    previewPrimary = value;
                    OnPropertyChanged("PreviewPrimary");
                }
            }
        }

        public bool VisibleMEReentryAndPri
        {
            get
            {
                return visibleMEReentryAndPri;
            }
            set
            {
                if (visibleMEReentryAndPri != value)
                {
                    visibleMEReentryAndPri = value;
                    OnPropertyChanged("VisibleMEReentryAndPri");
                }
            }
        }

        /// <summary>
        /// Device aux bus sources plus the two virtual rows. For example, 9 sources give 11 rows,
        /// indices 0 to 10. UpdateAuxBusSrcListModel rebuilds the row list when its count differs
        /// from this value.
        /// </summary>
        public int AuxBusSrcListModelCount
        {
            get
            {
                return SystemResources.Frame.AuxBus.Sources.Count + 2;
            }
        }

        public int LogicalSourceListModelCount
        {
            get
            {
                // Counts only when the logical source list is an ObservableCollection of
                // SourceDispItem. Any other list type gives 0, which becomes the source number
                // knob maximum.
                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> aliaslisttarget = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
                if (aliaslisttarget != null)
                {
                    return aliaslisttarget.Count;
                }
                return 0;
            }
        }

        #endregion

        #region YUVModel

        public YUVModel YUVCorrection { get; private set; }

        #endregion

        #region RGBModel

        /// <summary>
        /// Red, green and blue are filled from the selected bus's device colour functions. Their
        /// IsCCGraphActive flags come from UpdateChangesApplyProperties.
        /// </summary>
        public RGBModel RedCorrection { get; private set; }
        public RGBModel BlueCorrection { get; private set; }
        public RGBModel GreenCorrection { get; private set; }
        /// <summary>
        /// Built with the same first argument as RedCorrection in Initialize. No update method here
        /// writes to it.
        /// </summary>
        public RGBModel MasterRGBCorrection { get; private set; }

        #endregion

        #region Aux Bus Transition Model
        /// <summary>
        /// A single transition model shared by all rows. UpdateAuxTransition overwrites it from the
        /// selected row, and the rate methods set its text.
        /// </summary>
        public AuxBusTransitionModel AuxBusTrans { get; private set; }

        /// <summary>
        /// Set to -1 in the constructor. It is the alias ID given to the Preview Primary row
        /// appended to LogicalSourceForMEReentryAndPri, and the logical source selected when
        /// Switched Preview is in Preview Primary mode.
        /// </summary>
        public int PreviewPrimaryID { get; private set; }

        /// <summary>
        /// Collection of Models used in Aux Bus Source List.
        /// </summary>
        public ObservableCollection<AuxBusSourcesModel> AuxBusSourceListModel { get; private set; }

        /// <summary>
        /// Initialization and reinitialization assign AuxBusSourceListModel to this property. When
        /// the same collection object is assigned again, the equality check skips the notification,
        /// and the collection's own change events carry the refill.
        /// </summary>
        public ObservableCollection<AuxBusSourcesModel> AuxBusSources
        {
            get { return _auxBusSources; }
            set
            {
                if (_auxBusSources == value) return;

                _auxBusSources = value;
                OnPropertyChanged("AuxBusSources");
            }
        }

        /// <summary>
        /// Rows for the logical sources that IsMEReentrySources accepts, followed by one Preview
        /// Primary row. UpdateLogicalSource() rebuilds it in place.
        /// </summary>
        public ObservableCollection<AuxBusLogicalSrcModel> LogicalSourceForMEReentryAndPri { get; private set; }

        #endregion

        /// <summary>
        /// <see cref="LogSrcFilterViewModel"/>
        /// </summary>
        public LogSrcFilterViewModel LogicalSourceFilterModel
        {
            get;
            private set;
        }

        #endregion

        #region CTOR/DTOR
        public SourceOpsAuxBusVM()
        {
            try
            {
                // The two captions must be loaded before Initialize, because
                // InitializeAuxBusSourceListModel uses them as the AuxBusType of the virtual rows
                // and every later comparison depends on them.
                SwitchedPreview = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/SwitchedPreview").InnerText;
                PreviewPrimary = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/PreviewPrimary").InnerText;
                // Set before Initialize so that any logical source row built from it carries -1
                // rather than the default 0.
                PreviewPrimaryID = -1;
                Initialize();
                // Five empty knob slots with no master knob. Nothing here fills them.
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
                LogicalSourceFilterModel = new LogSrcFilterViewModel();
                // Boxed 0 as the starting knob value, replaced by UpdateSourceNumberKnob once a
                // row is selected.
                SourceNumberValue = 0;
            }
            catch (Exception exc)
            {
                // Any failure is only logged. The instance is then returned with whatever steps
                // had completed, so later members may be null; for example, AuxBusSourceListModel
                // is null if Initialize failed early.
                LogManager.LogException(exc);
            }
        }


        /// <summary>
        /// The finalizer passes false, which releases nothing and only marks the instance disposed.
        /// </summary>
        ~SourceOpsAuxBusVM()
        {
            Dispose(false);
        }

        /// <summary>
        /// Releases the row handlers through Dispose(true), then suppresses the finalizer because
        /// nothing is left for it to do.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (_isDisposed)
            {
                return;
            }

            // Each row model removes its property-changed handlers before the list is dropped, so
            // the row objects no longer reach back into this view model through those handlers.
            // AuxBusSources refers to the same collection object, so it also shows as empty after
            // the Clear.
            if (disposing)
            {
                foreach (AuxBusSourcesModel model in AuxBusSourceListModel)
                {
                    model.RemovePropertyChangedEventHandlers();
                }
                AuxBusSourceListModel.Clear();
                AuxBusSourceListModel = null;
            }

            _isDisposed = true;
        }

        #endregion CTOR/DTOR


        #region Updates/Events
        /// <summary>
        /// AuxBus/Sources
        /// </summary>
        public void UpdateAuxBusSource(int index)
        {
            // Runs in dependency order. The row list is refreshed (and rebuilt if the count
            // changed) first, then the selection may snap to a bus's A entry, and only then are
            // the knob and logical source read for the final index. The index argument is not
            // used.
            UpdateAuxBusSrcListModel();
            UpdateSelectedAuxBusSource();
            UpdateSourceNumberKnob();
            UpdateSelectedLogicalSource();
        }

        /// <summary>
        /// The argument is ignored; the YUV values are reread for the currently selected bus.
        /// </summary>
        public void UpdateAuxVVK(int index)
        {
            UpdateAuxVVKProperties();
        }

        /// <summary>
        /// The index is read as an E_ColorCorrectorPropertyGroup number. Enum.Parse accepts any
        /// numeric text, so a value that matches no case skips the colour refresh, but the knobs
        /// are still refreshed.
        /// </summary>
        public void UpdateRGB(int index)
        {
            switch ((E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), index.ToString()))
            {
                case E_ColorCorrectorPropertyGroup.kRed:
                    UpdateRedProperties();
                    break;
                case E_ColorCorrectorPropertyGroup.kGreen:
                    UpdateGreenProperties();
                    break;
                case E_ColorCorrectorPropertyGroup.kBlue:
                    UpdateBlueProperties();
                    break;
            }
            // Runs after the colour model update so the knobs show the same device values just
            // copied into the colour models.
            UpdateRGBKnobsProperties();
        }

        /// <summary>
        /// The colour selection must change before the knobs and change-apply buttons are rebuilt,
        /// because both read SelectedRGBCorrector.
        /// </summary>
        public void UpdateRGBCorrectorColor(int index)
        {
            UpdateCorrectorColor(index);
            UpdateRGBKnobsProperties();
            UpdateChangesApplyProperties();
        }

        /// <summary>
        /// The mode is read first because UpdateRGBKnobsProperties chooses White/Black or Gain/Lift
        /// from IsBlackWhiteMode.
        /// </summary>
        public void UpdateSurface(int index)
        {
            UpdateCorrectorMode();
            UpdateRGBKnobsProperties();
            UpdateChangesApplyProperties();
        }

        /// <summary>
        /// A clip store change can change whether correction is allowed on the selected bus, so
        /// only the enable flag is recomputed.
        /// </summary>
        public void UpdateAuxClipStore(int index)
        {
            UpdateYUVRGBEnabled();
        }

        #endregion Updates/Events

        #region Functions

        /// <summary>
        /// Full refresh after the user picks a row. It sets the index, lets it snap to the bus's A
        /// entry, then rereads every dependent group for the final index.
        /// </summary>
        public void UpdateSelectedAuxBusSource(int index)
        {
            SelectedAuxBusSource = index;
            UpdateSelectedAuxBusSource();
            UpdateSourceNumberKnob();
            UpdateSelectedLogicalSource();
            // The YUV, knob, enable and colour steps each check SelectedAuxBusSource against the
            // device source count, so on a virtual row they leave the previous values in place.
            UpdateAuxVVKProperties();
            UpdateRGBKnobsProperties();
            UpdateYUVRGBEnabled();
            // Indexes the row list directly with the selection, so it relies on the index being a
            // valid row position.
            UpdateAuxTransition();
            UpdateRedProperties();
            UpdateGreenProperties();
            UpdateBlueProperties();
        }

        /// <summary>
        /// Only the entry at position 8 is read, and only when the list has at least nine items. A
        /// shorter or differently typed list leaves RGBLicenseIsEnabled unchanged.
        /// </summary>
        public void UpdateSWOptionReportList()
        {
            List<Devices.ListSoftwareOpt.SoftwareOptItem> sourcelist = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as List<Devices.ListSoftwareOpt.SoftwareOptItem>;
            if ((sourcelist != null) && (sourcelist.Count > 8))
            {
                RGBLicenseIsEnabled = sourcelist[8].RGBColorCorrector;
            }
        }

        /// <summary>
        /// Refreshes the ME/reentry list for the current selection, then only the near-source names
        /// and IDs of every row, without the full row rebuild.
        /// </summary>
        public void UpdateLogicalSourceAndAuxBusSrcNearName()
        {
            UpdateLogicalSource(SelectedAuxBusSource);
            UpdateAuxBusSrcNearName();
        }

        /// <summary>
        /// Updates the logical source list if there is any changes.
        /// Circumvent keyboard lag.
        /// </summary>
        public void UpdateLogicalSource(int selectedAuxBus)
        {
            try
            {
                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> aliaslisttarget = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
                // When the logical source list is missing or of another type, the method returns
                // before touching visibility or the ME/reentry rows.
                if (aliaslisttarget == null)
                {
                    return;
                }

                //When a virtual preview  Aux Bus is selected, automatically
                //make Logical sources visible.  Note there are no bindings tied
                //to this rule.
                if (AuxBusSourceListModel != null && AuxBusSourceListModel[selectedAuxBus].AuxBusType.Equals(SwitchedPreview))
                {
                    // The filter is cleared in both the filter model and the shared source list so
                    // that the view shows the whole unfiltered list. Other row types only hide the
                    // ME/reentry list and leave the filter as it is.
                    VisibleMEReentryAndPri = true;
                    if (LogicalSourceFilterModel != null)
                    {
                        LogicalSourceFilterModel.FilterText = string.Empty;
                        SourceListInstance.SetFilterText(string.Empty);
                    }
                }
                else
                {
                    VisibleMEReentryAndPri = false;
                }
                UpdateLogicalSource();
            }
            catch (Exception ex)
            {
                // An out-of-range selectedAuxBus, or any failure while rebuilding the list, ends
                // here. It is logged with the inner exception's message appended, and partial
                // updates remain.
                string errorLog = "UpdateLogicalSourceList FAILED: " + ex.Message;
                if (ex.InnerException != null)
                    errorLog += ex.InnerException.Message;
                LogManager.LogException(errorLog, ex);
            }
        }

        /// <summary>
        /// Circumvent keyboard lag.
        /// </summary>
        private void UpdateLogicalSource()
        {
            try
            {

                // A null logical source collection skips the refresh entirely, including
                // UpdateLogicalSourceList.
                if (SystemResources.Frame.ListCollection.LogicalSources == null)
                    return;

                // The main logical source list is refreshed before the ME/reentry rows are
                // rebuilt.
                UpdateLogicalSourceList();
                int i = 0;
                // Rows are kept in alias list order. Only aliases whose ID appears among the
                // switched preview sources (IsMEReentrySources) get a row, and i counts them.
                Devices.ListSrcAliasNames aliaslist = SystemResources.Frame.ListCollection.LogicalSources as Devices.ListSrcAliasNames;
                if (aliaslist != null)
                {
                    foreach (var item in aliaslist.ItemList)
                    {
                        if (!IsMEReentrySources(item.SourceAliasID))
                        {
                            continue;
                        }

                        AuxBusLogicalSrcModel model;
                        // Rows are reused by position and appended; rows beyond the last one
                        // written are removed at the end.
                        if (i < LogicalSourceForMEReentryAndPri.Count)
                        {
                            model = LogicalSourceForMEReentryAndPri[i];
                        }
                        else
                        {
                            model = new AuxBusLogicalSrcModel(i, this);
                            LogicalSourceForMEReentryAndPri.Add(model);
                        }

                        // Existing row objects are renamed and re-pointed rather than replaced, so
                        // bound items keep their identity across refreshes.
                        model.Name = item.Name;
                        model.SourceAliasID = item.SourceAliasID;
                        i++;
                    }
                }

                // There is an issue with binding not refreshing itself unless the item is added after the initial status is set.
                // Originally, the Logical Source for ME and Reentry show only Source and Preview Primary, however the binding
                // does not see any item unless PreviewPrimary is set again. As such, the stand alone code below has been added
                // to resolve this issue. This code will be revisit anytime soon.
                if (LogicalSourceForMEReentryAndPri.Count != 0 && i != 0)
                {
                    // Appends or reuses exactly one Preview Primary row after the accepted
                    // sources. For example, 5 aliases with 2 accepted leave i = 2, so row 2
                    // becomes Preview Primary with ID PreviewPrimaryID.
                    AuxBusLogicalSrcModel model;
                    if (i < LogicalSourceForMEReentryAndPri.Count)
                    {
                        model = LogicalSourceForMEReentryAndPri[i];
                    }
                    else
                    {
                        model = new AuxBusLogicalSrcModel(i, this);
                        LogicalSourceForMEReentryAndPri.Add(model);
                    }
                    model.Name = PreviewPrimary;
                    model.SourceAliasID = PreviewPrimaryID;
                }
                // Trims the list to the accepted rows plus Preview Primary. With i = 2, three rows
                // remain. With no accepted source, i = 0, so the list is emptied and no Preview
                // Primary row is kept.
                int meReentryCount = (i != 0) ? i + 1 : 0;
                while (LogicalSourceForMEReentryAndPri.Count > meReentryCount)
                    LogicalSourceForMEReentryAndPri.RemoveAt(LogicalSourceForMEReentryAndPri.Count - 1);
            }
            catch (Exception ex)
            {
                string errorLog = "UpdateLogicalSourceList FAILED: " + ex.Message;
                if (ex.InnerException != null)
                    errorLog += ex.InnerException.Message;
                LogManager.LogException(errorLog, ex);
            }
        }

        /// <summary>
        /// Same steps as UpdateLogicalSource(int), but a StringBuilder collects step markers and
        /// the trail is written to the trace when the verbose menu trace switch is on.
        /// </summary>
        public void UpdateLogicalSourceTracer(int selectedAuxBus)
        {
            try
            {
                // Variables for stress test
                StringBuilder sb = new StringBuilder("Updating Logical Sources: 0 ");

                // Every trace write is conditional on MenuTraceSwitch.TraceVerbose and uses
                // p_category, so with the switch off only the list work remains.
                Trace.WriteLineIf(LogManager.MenuTraceSwitch.TraceVerbose, sb.ToString(), p_category);

                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> aliaslisttarget = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;

                if (aliaslisttarget == null)
                {
                    sb.Append("No logical sources found. No action required.");
                    Trace.WriteLineIf(LogManager.MenuTraceSwitch.TraceVerbose, sb.ToString(), p_category);
                    return;
                }

                // Each appended number marks a point that was reached. For example, " 1  2  3  4
                // 5  6  8 " means the Switched Preview branch ran with a filter model present, and
                // " 1  7  8 " means another row type was selected.
                sb.Append(" 1 ");

                //When a virtual preview  Aux Bus is selected, automatically
                //make Logical sources visible.  Note there are no bindings tied
                //to this rule.
                if (AuxBusSourceListModel != null && AuxBusSourceListModel[selectedAuxBus].AuxBusType.Equals(SwitchedPreview))
                {
                    sb.Append(" 2 ");
                    VisibleMEReentryAndPri = true;
                    if (LogicalSourceFilterModel != null)
                    {
                        sb.Append(" 3 ");
                        LogicalSourceFilterModel.FilterText = string.Empty;
                        sb.Append(" 4 ");
                        SourceListInstance.SetFilterText(string.Empty);
                        sb.Append(" 5 ");
                    }
                    sb.Append(" 6 ");
                }
                else
                {
                    sb.Append(" 7 ");
                    VisibleMEReentryAndPri = false;
                }

                sb.Append(" 8 ");

                Trace.WriteLineIf(LogManager.MenuTraceSwitch.TraceVerbose, sb.ToString(), p_category);

                // The marker trail is written again after the refresh, with the same text it had
                // before.
                UpdateLogicalSource();

                Trace.WriteLineIf(LogManager.MenuTraceSwitch.TraceVerbose, sb.ToString(), p_category);
            }
            catch (Exception ex)
            {
                string errorLog = "UpdateLogicalSourceList FAILED: " + ex.Message;
                if (ex.InnerException != null)
                    errorLog += ex.InnerException.Message;
                LogManager.LogException(errorLog, ex);
            }
        }

        /// <summary>
        /// Traced variant that rebuilds the main logical source list and the ME/reentry rows in a
        /// single pass over the alias list, with i indexing main rows and k indexing ME/reentry
        /// rows. It finishes with a source list refresh rather than the trimming step.
        /// </summary>
        private void UpdateLogicalSourceListTracer()
        {
            // Variables for stress test
            try
            {
                StringBuilder sb = new StringBuilder("UpdateLogicalSourceList...");

                Trace.WriteLineIf(LogManager.MenuTraceSwitch.TraceVerbose, sb.ToString(), p_category);

                if (SystemResources.Frame.ListCollection.LogicalSources == null)
                {
                    Trace.WriteLineIf(LogManager.MenuTraceSwitch.TraceVerbose, sb.ToString(), p_category);
                    return;
                }

                int i = 0;
                int j = 0;
                int k = 0;
                Devices.ListSrcAliasNames aliaslist = SystemResources.Frame.ListCollection.LogicalSources as Devices.ListSrcAliasNames;
                foreach (var item in aliaslist.ItemList)
                {
                    sb.Append(" 1 ");
                    SourceItem model;
                    // Main rows are reused by position. A new SourceItem is created with the alias
                    // ID only when the list is shorter than the aliases.
                    if (i < LogicalSourceListModel.Count)
                    {
                        model = LogicalSourceListModel[i];
                        sb.Append(" 2 ");
                    }
                    else
                    {
                        model = new SourceItem(i, item.SourceAliasID);
                        LogicalSourceListModel.Add(model);
                        sb.Append(" 3 ");
                    }
                    model.Name = item.Name;
                    model.IsConfigurable = item.IsConfigurable;
                    i++;
                    j++;

                    sb.Append(" 4 ");

                    // Only IDs that IsMEReentrySources accepts get a second row, so k lags i. For
                    // example, 4 aliases of which 1 and 3 qualify give i = 4 and k = 2.
                    if (IsMEReentrySources(item.SourceAliasID))
                    {
                        sb.Append(" 5 ");
                        AuxBusLogicalSrcModel model2;
                        if (k < LogicalSourceForMEReentryAndPri.Count)
                        {
                            model2 = LogicalSourceForMEReentryAndPri[k];
                            sb.Append(" 6 ");
                        }
                        else
                        {
                            model2 = new AuxBusLogicalSrcModel(k, this);
                            LogicalSourceForMEReentryAndPri.Add(model2);
                            sb.Append(" 7 ");
                        }

                        sb.Append(" 8 ");

                        model2.Name = item.Name;
                        model2.SourceAliasID = item.SourceAliasID;
                        k++;

                        sb.Append(" 9 ");
                    }
                }

                sb.Append(" 10 ");

                // There is an issue with binding not refreshing itself unless the item is added after the initial status is set.
                // Originally, the Logical Source for ME and Reentry show only Source and Preview Primary, however the binding
                // does not see any item unless PreviewPrimary is set again. As such, the stand alone code below has been added
                // to resolve this issue. This code will be revisit anytime soon.
                if (LogicalSourceForMEReentryAndPri.Count != 0 && k != 0)
                {
                    sb.Append(" 11 ");
                    AuxBusLogicalSrcModel model;
                    if (k < LogicalSourceForMEReentryAndPri.Count)
                    {
                        sb.Append(" 12 ");
                        model = LogicalSourceForMEReentryAndPri[k];
                    }
                    else
                    {
                        model = new AuxBusLogicalSrcModel(k, this);
                        LogicalSourceForMEReentryAndPri.Add(model);
                        sb.Append(" 13 ");
                    }
                    model.Name = PreviewPrimary;
                    model.SourceAliasID = PreviewPrimaryID;
                    sb.Append(" 14 ");
                }

                sb.Append(" 15 ");

                // The shared source list is refreshed after both lists are updated, so it draws
                // the new names.
                SourceListInstance.Refresh();

                sb.Append(" 16 ");

                Trace.WriteLineIf(LogManager.MenuTraceSwitch.TraceVerbose, sb.ToString(), p_category);
            }
            catch (Exception ex)
            {
                string errorLog = "UpdateLogicalSourceList FAILED: " + ex.Message;
                if (ex.InnerException != null)
                    errorLog += ex.InnerException.Message;
                LogManager.LogException(errorLog, ex);
            }
        }


        /// <summary>
        /// Kept as a callable entry point that only writes a debug log line.
        /// </summary>
        public void UpdateAuxTransEnabled()
        {
            LogManager.LogDebug("Deprecated UpdateAuxTransEnabled invoked. No action required.");
        }

        /// <summary>
        /// The index is ignored. The rate text is built from the surface auto-transition rate and
        /// the current video frame rate, but only when both the frame video mode and the rate are
        /// known.
        /// </summary>
        public void UpdateAuxTransRate(int index)
        {
            if ((SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
                && (SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property != null))
            {
                Float transitionDueRate = (Float)SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property;
                AuxBusTrans.AuxTransRate = PageHelper.GetSecFrameStringFromFloat(transitionDueRate, PageHelper.GetVideoFrameRate());
            }
            else
            {
                // If either value is missing, the localized OFF text replaces the rate.
                AuxBusTrans.AuxTransRate = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/OFF").InnerText;
            }
        }

        /// <summary>
        /// Refreshes the transition-in-progress flag of every device row. Rows for virtual entries
        /// (beyond the device count) are not touched.
        /// </summary>
        public void UpdateAuxTranState(int index)
        {
            for (int i = 0; i < SystemResources.Frame.AuxBus.Sources.Count; i++)
            {
                //AuxBusID is a misnomomer, the actual function is
                //the Aux bus source list index.
                int auxBusVvkIndex = SystemResources.Frame.AuxBus.Sources[i].AuxBusID - 1;
                // The VVK entry is found at AuxBusID - 1, so rows whose sources share an AuxBusID
                // read the same AutoTransitionOn state.
                IProperty transInProgress = SystemResources.Frame.AuxBus.AuxBusesVVK[auxBusVvkIndex].State[E_PID.AutoTransitionOn];
                if (transInProgress.Property != null)
                {
                    // The row keeps its previous flag when the device has no value yet.
                    AuxBusSourceListModel[i].IsTransInProcess = Convert.ToBoolean(transInProgress.Property);
                }
            }
        }

        /// <summary>
        /// Linear search of the switched preview source list, comparing the given alias ID with
        /// each item's Value2. It returns true on the first match and false when none match or the
        /// list is empty.
        /// </summary>
        public bool IsMEReentrySources(int sourceAliasID)
        {
            ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem> meReentryList =
                SystemResources.Frame.ListCollection.SWPWSources.ItemList as ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem>;

            for (int i = 0; i < meReentryList.Count; i++)
            {
                if (sourceAliasID == meReentryList[i].Value2)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Maps a logical source ID to its position in LogicalSourceListModel by linear search,
        /// returning the first match. When the ID is absent it returns -999, and
        /// UpdateSourceNumberKnob stores that value unchanged as the knob value.
        /// </summary>
        public int GetLogicalSourceListModelIndex(int value)
        {
            for (int i = 0; i < LogicalSourceListModel.Count; i++)
            {
                if (value == LogicalSourceListModel[i].ID)
                {
                    return (i);
                }
            }
            return -999;
        }
        #endregion Functions

        #region Private

        /// <summary>
        /// The colour and transition models are created before the row lists because the row models
        /// receive this view model and may read from it. The red corrector is selected at the end.
        /// </summary>
        private void Initialize()
        {
            // The first constructor argument is 0, 1 and 2 for red, green and blue.
            RedCorrection = new RGBModel(0, this);
            GreenCorrection = new RGBModel(1, this);
            BlueCorrection = new RGBModel(2, this);

            MasterRGBCorrection = new RGBModel(0, this);
            YUVCorrection = new YUVModel(this);
            AuxBusTrans = new AuxBusTransitionModel(this);

            // The aux bus rows are built here; the ME/reentry collection starts empty and is
            // filled by UpdateLogicalSource().
            InitializeAuxBusSourceListModel();
            InitializeLogicalSourceListModel();

            // The field already defaults to 0, so this assignment raises no notification.
            // IsRedSelected changes from false and does notify.
            SelectedRGBCorrector = 0;
            IsRedSelected = true;
        }

        /// <summary>
        /// Initial load of AuxBus sources list.
        /// </summary>
        private void InitializeAuxBusSourceListModel()
        {
            // Row i wraps device source i, so a real row's position equals its index in
            // SystemResources.Frame.AuxBus.Sources, which other methods rely on.
            AuxBusSourceListModel = new ObservableCollection<AuxBusSourcesModel>();

            for (int i = 0; i < SystemResources.Frame.AuxBus.Sources.Count; i++)
            {
                // The last argument is 0 here; reinitialization passes the current selection
                // instead.
                AuxBusSourceListModel.Add(new AuxBusSourcesModel(i, SystemResources.Frame.AuxBus.Sources[i].AuxBusID, SystemResources.Frame.AuxBus.Sources[i].AuxBusType, this, 0));
            }
            // The two virtual rows take positions N and N+1 with AuxBusID -1, and the localized
            // captions become their AuxBusType.
            AuxBusSourceListModel.Add(new AuxBusSourcesModel(SystemResources.Frame.AuxBus.Sources.Count, -1, SwitchedPreview, this, 0));
            AuxBusSourceListModel.Add(new AuxBusSourcesModel(SystemResources.Frame.AuxBus.Sources.Count + 1, -1, PreviewPrimary, this, 0));
            // Publishes the row list under AuxBusSources so both names refer to the same
            // collection.
            AuxBusSources = AuxBusSourceListModel;
        }

        /// <summary>
        /// Reinitializes the aux bus sources list.
        /// </summary>
        public void ReinitializeAusBusSourceListModel()
        {
            // The existing collection is cleared and refilled rather than replaced, so views bound
            // to it stay attached and receive collection change events.
            if (AuxBusSourceListModel == null)
            {
                AuxBusSourceListModel = new ObservableCollection<AuxBusSourcesModel>();
            }
            // Clearing discards the old row objects without calling
            // RemovePropertyChangedEventHandlers on them; only Dispose detaches rows.
            AuxBusSourceListModel.Clear();
            for (int i = 0; i < SystemResources.Frame.AuxBus.Sources.Count; i++)
            {
                // Same layout as the initial load, but each new row receives the current
                // SelectedAuxBusSource as its last argument.
                AuxBusSourceListModel.Add(new AuxBusSourcesModel(i, SystemResources.Frame.AuxBus.Sources[i].AuxBusID, SystemResources.Frame.AuxBus.Sources[i].AuxBusType, this, SelectedAuxBusSource));
            }
            AuxBusSourceListModel.Add(new AuxBusSourcesModel(SystemResources.Frame.AuxBus.Sources.Count, -1, SwitchedPreview, this, SelectedAuxBusSource));
            AuxBusSourceListModel.Add(new AuxBusSourcesModel(SystemResources.Frame.AuxBus.Sources.Count + 1, -1, PreviewPrimary, this, SelectedAuxBusSource));
            // If a new collection was created above, the property sees a new reference and
            // notifies; otherwise the assignment is a no-op.
            AuxBusSources = AuxBusSourceListModel;
        }

        /// <summary>
        /// Initial load of Logical sources list.
        /// </summary>
        private void InitializeLogicalSourceListModel()
        {
            // Starts empty; UpdateLogicalSource() adds rows and trims them later.
            LogicalSourceForMEReentryAndPri = new ObservableCollection<AuxBusLogicalSrcModel>();
        }

        /// <summary>
        /// Virtual rows and real rows whose type is "A" keep the selection. Real rows of another
        /// type snap to their bus's A entry unless they are paired.
        /// </summary>
        private void UpdateSelectedAuxBusSource()
        {
            // Only the upper bound is checked; positions up to N+1 are valid rows.
            if (SelectedAuxBusSource < AuxBusSrcListModelCount)
            {
                AuxBusSourcesModel srcModel = AuxBusSourceListModel[SelectedAuxBusSource];

                // The virtual rows are skipped by comparing against the localized captions,
                // because they have no device source to snap to.
                if (srcModel != null && !srcModel.AuxBusType.Equals(SwitchedPreview) && !srcModel.AuxBusType.Equals(PreviewPrimary))
                {
                    // Paired entries stay selected, as does any entry whose type is "A".
                    if (!srcModel.AuxBusType.Equals("A") && srcModel.IsAuxPair.Equals(false))
                    {
                        int auxBusID = srcModel.AuxBusID;
                        // A bus whose type is not "A" and which is not paired moves the selection
                        // to the A entry of the same bus, auxBusID * 2 + (auxBusID - 3), i.e.
                        // 3 * (auxBusID - 1) with the 1-based bus ID. For example, bus 2 (entries
                        // 3 to 5) gives 3. This writes SelectedAuxBusSource, so every step the
                        // caller runs afterwards uses the new index.
                        SelectedAuxBusSource = auxBusID * 2 + (auxBusID - 3);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the logical source ID to highlight for the selected row, depending on whether it
        /// is the Switched Preview row, the Preview Primary row or a device source.
        /// </summary>
        private void UpdateSelectedLogicalSource()
        {
            if (SelectedAuxBusSource < AuxBusSrcListModelCount)
            {
                AuxBusSourcesModel srcModel = AuxBusSourceListModel[SelectedAuxBusSource];
                FileIO fileIO = SystemResources.Frame.FileIO;

                // For Switched Preview, the active Preview Primary mode wins: the selection
                // becomes PreviewPrimaryID (-1 as set in the constructor) instead of the switched
                // preview source.
                if (srcModel.AuxBusType.Equals(SwitchedPreview))
                {
                    if (!Convert.ToBoolean(fileIO.IsPreviewPrimaryActive.Property))
                    {
                        SelectedLogicalSource = Convert.ToInt16(fileIO.SwitchedPreview.Property);
                    }
                    else
                    {
                        SelectedLogicalSource = PreviewPrimaryID;
                    }
                }
                else if (srcModel.AuxBusType.Equals(PreviewPrimary))
                {
                    // The Preview Primary row takes its ID directly from the device's Preview
                    // Primary value.
                    SelectedLogicalSource = Convert.ToInt16(fileIO.PreviewPrimary.Property);
                }
                else if (SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property != null)
                {
                    // A real row's position is also its device source index, so the near source of
                    // Sources[SelectedAuxBusSource] is read. If that value is missing, the
                    // selection is left unchanged.
                    SelectedLogicalSource = Convert.ToInt16(SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property);
                }
            }
        }

        /// <summary>
        /// Points the source number knob at the device property that holds the selected row's
        /// source, and sets its maximum to the logical source count.
        /// </summary>
        private void UpdateSourceNumberKnob()
        {
            if (SelectedAuxBusSource < AuxBusSrcListModelCount)
            {
                AuxBusSourcesModel retrieveAuxBusSourceIndex = AuxBusSourceListModel[SelectedAuxBusSource];
                FileIO fileIO = SystemResources.Frame.FileIO;

                // The Switched Preview branch is taken only when both Switched Preview values are
                // known. Otherwise the row falls through to the other tests, which do not match
                // it, so the knob keeps its previous value and property.
                if (retrieveAuxBusSourceIndex.AuxBusType.Equals(SwitchedPreview) &&
                    fileIO.SwitchedPreview.Property != null &&
                    fileIO.IsPreviewPrimaryActive.Property != null)
                {
                    if (!Convert.ToBoolean(fileIO.IsPreviewPrimaryActive.Property))
                    {
                        // With Preview Primary inactive, the knob shows a position in the logical
                        // source list, not an ID. For example, ID 12 found at position 3 shows 3.
                        // An unknown ID shows -999.
                        SourceNumberValue = GetLogicalSourceListModelIndex(Convert.ToInt16(fileIO.SwitchedPreview.Property));
                        // No device property is bound in this case, so the knob has no device
                        // value to write back through a property.
                        SourceNumberProperty = null;
                    }
                    else
                    {
                        // With Preview Primary active, the knob shows and binds the active flag
                        // itself.
                        SourceNumberValue = fileIO.IsPreviewPrimaryActive.Property;
                        SourceNumberProperty = fileIO.IsPreviewPrimaryActive as Devices.CplParameters.DeviceProperty;
                    }
                }
                else if (retrieveAuxBusSourceIndex.AuxBusType.Equals(PreviewPrimary))
                {
                    SourceNumberValue = fileIO.PreviewPrimary.Property;
                    SourceNumberProperty = fileIO.PreviewPrimary as Devices.CplParameters.DeviceProperty;
                }
                else if ((SystemResources.Frame.AuxBus.Sources.Count > SelectedAuxBusSource)
                    && (SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property != null))
                {
                    // The extra count check keeps the device source index in range before reading
                    // its near source.
                    SourceNumberValue = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property;
                    SourceNumberProperty = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near as Devices.CplParameters.DeviceProperty;
                }
                // The maximum is set in every branch, even when no value or property above
                // changed.
                SourceNumberValueMax = LogicalSourceListModelCount;
            }
        }

        /// <summary>
        /// Copies device state into every row. Real rows take names, pairing, key, near source,
        /// correction summary and bracket visibility from their device source. The virtual rows
        /// take fixed values plus the current Switched Preview or Preview Primary source.
        /// </summary>
        private void UpdateAuxBusSrcListModel()
        {
            int auxBusSrcListModelCount = AuxBusSrcListModelCount;

            // A change in the device source count rebuilds all rows before the loop, so the loop
            // bound matches the list and real rows still line up with device sources.
            if (auxBusSrcListModelCount != AuxBusSourceListModel.Count)
            {
                ReinitializeAusBusSourceListModel();
            }

            Devices.AuxBus.AuxSource retrieveAuxBusSource = null;
            for (int i = 0; i < auxBusSrcListModelCount; i++)
            {
                if (!AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && !AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary))
                {

                    // A real row at position i reads device source i, which holds because real
                    // rows come first in the list.
                    retrieveAuxBusSource = SystemResources.Frame.AuxBus.Sources[i];

                    // All eight device values must be present. If any is missing, the row keeps
                    // everything from its previous refresh.
                    if (retrieveAuxBusSource.AuxBusIsPair.Property != null
                        && retrieveAuxBusSource.AuxBusIsVideoKey.Property != null
                        && retrieveAuxBusSource.Near.Property != null
                        && retrieveAuxBusSource.AuxName.Property != null
                        && retrieveAuxBusSource.AuxYUVOnState.Property != null
                        && retrieveAuxBusSource.AuxRedOnState.Property != null
                        && retrieveAuxBusSource.AuxGreenOnState.Property != null
                        && retrieveAuxBusSource.AuxBlueOnState.Property != null)
                    {
                        string auxBusSrcName = Convert.ToString(retrieveAuxBusSource.AuxName.Property);
                        bool auxBusIsPair = Convert.ToBoolean(retrieveAuxBusSource.AuxBusIsPair.Property);
                        bool auxBusIsVideoKey = Convert.ToBoolean(retrieveAuxBusSource.AuxBusIsVideoKey.Property);
                        int auxBusSrcNear = Convert.ToInt16(retrieveAuxBusSource.Near.Property);
                        bool selectedYUVOnState = Convert.ToBoolean(retrieveAuxBusSource.AuxYUVOnState.Property);
                        bool selectedRedOnState = Convert.ToBoolean(retrieveAuxBusSource.AuxRedOnState.Property);
                        bool selectedBlueOnState = Convert.ToBoolean(retrieveAuxBusSource.AuxBlueOnState.Property);
                        bool selectedGreenOnState = Convert.ToBoolean(retrieveAuxBusSource.AuxGreenOnState.Property);
                        // Transition mode and lock are read from the row itself before it is
                        // overwritten, because the correction summary depends on them and they are
                        // not taken from the device here.
                        AuxTrans auxTransMode = AuxBusSourceListModel[i].AuxTransMode;
                        bool isTransLockOn = AuxBusSourceListModel[i].IsTransLockOn;

                        AuxBusSourceListModel[i].AuxBusSrcName = auxBusSrcName;
                        AuxBusSourceListModel[i].IsVideoKey = auxBusIsVideoKey;
                        AuxBusSourceListModel[i].IsAuxPair = auxBusIsPair;
                        // Visibility, labels, enabled state, correction text and brackets are
                        // worked out by SourceOpsAuxBusHelper from the bus type, pairing and
                        // values read above.
                        AuxBusSourceListModel[i].AuxBusSrcVisibility = SourceOpsAuxBusHelper.GetAuxBusVisibility(retrieveAuxBusSource.AuxBusType, auxBusIsPair, auxBusIsVideoKey, auxBusSrcName);
                        AuxBusSourceListModel[i].BBusIsKeyVisibility = SourceOpsAuxBusHelper.GetBBusIsKeyVisibility(retrieveAuxBusSource.AuxBusType);
                        AuxBusSourceListModel[i].AuxBusSrcLabel = SourceOpsAuxBusHelper.GetAuxBusLabel(retrieveAuxBusSource.AuxBusType, auxBusIsPair, retrieveAuxBusSource.Name);
                        AuxBusSourceListModel[i].AuxBusSrcEnabled = SourceOpsAuxBusHelper.GetAuxBusEnabled(auxBusSrcNear);
                        AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(auxBusSrcNear);
                        AuxBusSourceListModel[i].AuxBusSrcNearID = auxBusSrcNear;
                        AuxBusSourceListModel[i].AuxBusSrcCorrection = SourceOpsAuxBusHelper.GetAuxBusCorrectionStatus(isTransLockOn, auxTransMode, selectedYUVOnState, selectedRedOnState, selectedBlueOnState, selectedGreenOnState, retrieveAuxBusSource.AuxBusType);
                        AuxBusSourceListModel[i].LowerBracketVisibility = SourceOpsAuxBusHelper.GetAuxBusLowerBracketVisibility(retrieveAuxBusSource.AuxBusType, auxBusIsPair);
                        AuxBusSourceListModel[i].UpperBracketVisibility = SourceOpsAuxBusHelper.GetAuxBusUpperBracketVisibility(retrieveAuxBusSource.AuxBusType, auxBusIsPair);
                    }
                }
                else
                {
                    FileIO fileIO = SystemResources.Frame.FileIO;
                    // -1 marks that no device value was found for this virtual row. A device value
                    // of exactly -1 looks the same and also skips the fixed settings below.
                    int fileIONear = -1;
                    if (AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && (fileIO.SwitchedPreview.Property != null))
                    {
                        fileIONear = Convert.ToInt16(fileIO.SwitchedPreview.Property);
                        // Short labels for the virtual rows are set whenever their source is
                        // known. The Switched Preview name reads Preview Primary while that mode
                        // is active.
                        AuxBusSourceListModel[i].AuxBusSrcLabel = "SP";
                        AuxBusSourceListModel[i].AuxBusSrcNearName = GetSwitcherPreviewName(fileIONear);
                    }
                    else if (AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary) && (fileIO.PreviewPrimary.Property != null))
                    {
                        fileIONear = Convert.ToInt16(fileIO.PreviewPrimary.Property);
                        AuxBusSourceListModel[i].AuxBusSrcLabel = "PP";
                        AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(fileIONear);
                    }

                    // The fixed settings apply only once a source value exists. The virtual rows
                    // are always visible, enabled, unpaired, without brackets and with "---" as
                    // correction text.
                    if (!fileIONear.Equals(-1))
                    {
                        AuxBusSourceListModel[i].AuxBusSrcName = AuxBusSourceListModel[i].AuxBusType;
                        AuxBusSourceListModel[i].IsVideoKey = true;
                        AuxBusSourceListModel[i].IsAuxPair = false;
                        AuxBusSourceListModel[i].AuxBusSrcVisibility = Visibility.Visible;
                        AuxBusSourceListModel[i].BBusIsKeyVisibility = Visibility.Hidden;
                        AuxBusSourceListModel[i].AuxBusSrcEnabled = true;
                        AuxBusSourceListModel[i].AuxBusSrcNearID = fileIONear;
                        AuxBusSourceListModel[i].AuxBusSrcCorrection = "---";
                        AuxBusSourceListModel[i].LowerBracketVisibility = Visibility.Collapsed;
                        AuxBusSourceListModel[i].UpperBracketVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Check if preview primary is actived. If so return the "Preview Primary"
        /// else return the regualr logical source list name.
        /// </summary>
        /// <param name="auxBusNear"></param>
        /// <returns></returns>
        private string GetSwitcherPreviewName(int auxBusNear)
        {
            // A missing active flag counts as inactive, so the name comes from the logical source
            // list.
            if (((SystemResources.Frame.FileIO.IsPreviewPrimaryActive.Property != null)) &&
                Convert.ToBoolean(SystemResources.Frame.FileIO.IsPreviewPrimaryActive.Property))
            {
                return PreviewPrimary;
            }
            else
            {
                return PageHelper.GetSourceNameFromLogicalSourceList(auxBusNear);
            }
        }

        /// <summary>
        /// Lighter refresh that updates only each row's near-source name and ID, and only for rows
        /// whose device value is present.
        /// </summary>
        private void UpdateAuxBusSrcNearName()
        {
            // A missing or empty row list is logged at debug level and skipped.
            if ((AuxBusSourceListModel == null) || AuxBusSourceListModel.Count <= 0)
            {
                LogManager.LogDebug("SourceOpsAuxBus.UpdateAuxBusSrcNearName: empty aux bus sources. No action required.");
                return;
            }

            Devices.AuxBus.AuxSource retrieveAuxBusSource = null;
            FileIO retrieveFileIO = null;

            for (int i = 0; i < AuxBusSourceListModel.Count; i++)
            {
                if (!AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && !AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary))
                {
                    // Reads device source i for every non-virtual row, which relies on the row
                    // list matching the device source count, as UpdateAuxBusSrcListModel ensures.
                    retrieveAuxBusSource = SystemResources.Frame.AuxBus.Sources[i];
                    if (retrieveAuxBusSource.Near.Property != null)
                    {
                        int auxBusSrcNear = Convert.ToInt16(retrieveAuxBusSource.Near.Property);
                        if (i < AuxBusSourceListModel.Count)
                        {
                            AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(auxBusSrcNear);
                            AuxBusSourceListModel[i].AuxBusSrcNearID = auxBusSrcNear;
                        }
                    }
                }
                else
                {
                    // The virtual rows read their source from FileIO. A missing value leaves the
                    // row's name and ID unchanged.
                    retrieveFileIO = SystemResources.Frame.FileIO;
                    int fileIONear = -1;

                    if (AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && (retrieveFileIO.SwitchedPreview.Property != null))
                    {
                        fileIONear = Convert.ToInt16(retrieveFileIO.SwitchedPreview.Property);
                        AuxBusSourceListModel[i].AuxBusSrcNearName = GetSwitcherPreviewName(fileIONear);
                        AuxBusSourceListModel[i].AuxBusSrcNearID = fileIONear;
                    }
                    else if (AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary) && (retrieveFileIO.PreviewPrimary.Property != null))
                    {
                        fileIONear = Convert.ToInt16(retrieveFileIO.PreviewPrimary.Property);
                        AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(fileIONear);
                        AuxBusSourceListModel[i].AuxBusSrcNearID = fileIONear;
                    }
                }
            }
        }

        /// <summary>
        /// Exactly one panel is made visible for each known tab. Any other tab value leaves the
        /// three visibilities as they were.
        /// </summary>
        private void UpdateTabItemVisibility()
        {
            switch (SelectedTabItem)
            {
                case E_TabItemName.SourceSelect:
                    SourceSelectVisibility = Visibility.Visible;
                    YUVCorrectionVisibility = Visibility.Collapsed;
                    RGBCorrectionVisibility = Visibility.Collapsed;
                    break;
                case E_TabItemName.RGBCorrection:
                    SourceSelectVisibility = Visibility.Collapsed;
                    YUVCorrectionVisibility = Visibility.Collapsed;
                    RGBCorrectionVisibility = Visibility.Visible;
                    break;
                case E_TabItemName.YUVCorrection:
                    SourceSelectVisibility = Visibility.Collapsed;
                    YUVCorrectionVisibility = Visibility.Visible;
                    RGBCorrectionVisibility = Visibility.Collapsed;
                    break;
            }
        }


        /// <summary>
        /// Copies the selected bus's YUV correction values into YUVCorrection. Each parameter gets
        /// four forms: display text, a double, the device property for binding, and the raw value.
        /// </summary>
        private void UpdateAuxVVKProperties()
        {
            // Virtual rows are outside the device source range, so they leave YUVCorrection
            // showing the last real bus.
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                // Converts the source's 1-based AuxBusID to a position in AuxBusesVVK. For
                // example, ID 2 reads entry 1.
                int auxBusVvkIndex = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;

                if (auxBusVvkIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    Devices.AuxBus.AuxVVK auxVVK = SystemResources.Frame.AuxBus.AuxBusesVVK[auxBusVvkIndex];

                    // All nine values, including the on flag and hue angle, must be present. If
                    // any is missing, nothing is copied, which prevents a mix of old and new
                    // values.
                    if (auxVVK != null &&
                        auxVVK.YUVCorrection.CbGain.Property != null &&
                        auxVVK.YUVCorrection.CbOffset.Property != null &&
                        auxVVK.YUVCorrection.ChromaGain.Property != null &&
                        auxVVK.YUVCorrection.CrGain.Property != null &&
                        auxVVK.YUVCorrection.CrOffset.Property != null &&
                        auxVVK.YUVCorrection.LumaGain.Property != null &&
                        auxVVK.YUVCorrection.LumaOffset.Property != null &&
                        auxVVK.YUVCorrection.On.Property != null &&
                        auxVVK.YUVCorrection.HueRotateAngle.Property != null)
                    {
                        // Only its Convert method is used here, with null for the target type,
                        // parameter and culture.
                        ToDoubleConverter doubleConvert = new ToDoubleConverter();

                        YUVCorrection.BlackLevelDisplay = auxVVK.YUVCorrection.LumaOffset.Property.ToString();
                        YUVCorrection.BlackLevelDouble = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.LumaOffset.Property, null, null, null));
                        YUVCorrection.BlackLevelProperty = auxVVK.YUVCorrection.LumaOffset as Devices.CplParameters.DeviceProperty;
                        YUVCorrection.BlackLevelValue = auxVVK.YUVCorrection.LumaOffset.Property;

                        YUVCorrection.CbGainDisplay = auxVVK.YUVCorrection.CbGain.Property.ToString();
                        YUVCorrection.CbGainDouble = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.CbGain.Property, null, null, null));
                        YUVCorrection.CbGainProperty = auxVVK.YUVCorrection.CbGain as Devices.CplParameters.DeviceProperty;
                        YUVCorrection.CbGainValue = auxVVK.YUVCorrection.CbGain.Property;

                        YUVCorrection.CbOffsetDisplay = auxVVK.YUVCorrection.CbOffset.Property.ToString();
                        YUVCorrection.CbOffsetDouble = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.CbOffset.Property, null, null, null));
                        YUVCorrection.CbOffsetProperty = auxVVK.YUVCorrection.CbOffset as CplParameters.DeviceProperty;
                        YUVCorrection.CbOffsetValue = auxVVK.YUVCorrection.CbOffset.Property;

                        YUVCorrection.ChromaGainDisplay = auxVVK.YUVCorrection.ChromaGain.Property.ToString();
                        YUVCorrection.ChromaGainDouble = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.ChromaGain.Property, null, null, null));
                        YUVCorrection.ChromaGainProperty = auxVVK.YUVCorrection.ChromaGain as Devices.CplParameters.DeviceProperty;
                        YUVCorrection.ChromaGainValue = auxVVK.YUVCorrection.ChromaGain.Property;

                        YUVCorrection.CrGainDisplay = auxVVK.YUVCorrection.CrGain.Property.ToString();
                        YUVCorrection.CrGainDouble = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.CrGain.Property, null, null, null));
                        YUVCorrection.CrGainProperty = auxVVK.YUVCorrection.CrGain as Devices.CplParameters.DeviceProperty;
                        YUVCorrection.CrGainValue = auxVVK.YUVCorrection.CrGain.Property;

                        YUVCorrection.CrOffsetDisplay = auxVVK.YUVCorrection.CrOffset.Property.ToString();
                        YUVCorrection.CrOffsetDouble = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.CrOffset.Property, null, null, null));
                        YUVCorrection.CrOffsetProperty = auxVVK.YUVCorrection.CrOffset as Devices.CplParameters.DeviceProperty;
                        YUVCorrection.CrOffsetValue = auxVVK.YUVCorrection.CrOffset.Property;

                        YUVCorrection.LumGainDisplay = auxVVK.YUVCorrection.LumaGain.Property.ToString();
                        YUVCorrection.LumGainDouble = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.LumaGain.Property, null, null, null));
                        YUVCorrection.LumGainProperty = auxVVK.YUVCorrection.LumaGain as Devices.CplParameters.DeviceProperty;
                        YUVCorrection.LumGainValue = auxVVK.YUVCorrection.LumaGain.Property;

                        // The hue angle is not stored on the model; it is only passed to the
                        // radial graph check below.
                        double hueRotateAngle = Convert.ToDouble(doubleConvert.Convert(auxVVK.YUVCorrection.HueRotateAngle.Property, null, null, null));

                        YUVCorrection.IsProcOn = Convert.ToBoolean(auxVVK.YUVCorrection.On.Property);

                        // The UNCAL indicators are computed from the doubles just written, so they
                        // must follow the assignments above.
                        YUVCorrection.LinearUNCALVisibility = PageHelper.GetLinearGraphUNCAL(YUVCorrection.LumGainDouble, YUVCorrection.BlackLevelDouble);
                        YUVCorrection.RadialUNCALVisibility = PageHelper.GetRadialGraphUNCAL(YUVCorrection.ChromaGainDouble, YUVCorrection.CbGainDouble, YUVCorrection.CbOffsetDouble, YUVCorrection.CrGainDouble, YUVCorrection.CrOffsetDouble, hueRotateAngle);
                    }
                }
            }
        }


        /// <summary>
        /// Copies the selected bus's red colour function into RedCorrection. All six device values
        /// must be present, otherwise nothing changes. Virtual rows are skipped by the source count
        /// check.
        /// </summary>
        private void UpdateRedProperties()
        {
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int auxBusVvkIndex = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;

                if (auxBusVvkIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    // Uses the same AuxBusID - 1 mapping to AuxBusesVVK as the YUV update.
                    Devices.ColorCorrector.ColorFunctionRed redColorFunction = SystemResources.Frame.AuxBus.AuxBusesVVK[auxBusVvkIndex].RGBCorrection.Red;

                    if (redColorFunction.Black.Property != null &&
                        redColorFunction.Gain.Property != null &&
                        redColorFunction.Gamma.Property != null &&
                        redColorFunction.Lift.Property != null &&
                        redColorFunction.On.Property != null &&
                        redColorFunction.White.Property != null)
                    {
                        ToDoubleConverter doubleConvert = new ToDoubleConverter();

                        RedCorrection.BlackDisplay = redColorFunction.Black.Property.ToString();
                        RedCorrection.BlackDouble = Convert.ToDouble(doubleConvert.Convert(redColorFunction.Black.Property, null, null, null));
                        RedCorrection.GainDisplay = redColorFunction.Gain.Property.ToString();
                        RedCorrection.GainDouble = Convert.ToDouble(doubleConvert.Convert(redColorFunction.Gain.Property, null, null, null));
                        RedCorrection.GammaDisplay = redColorFunction.Gamma.Property.ToString();
                        RedCorrection.GammaDouble = Convert.ToDouble(doubleConvert.Convert(redColorFunction.Gamma.Property, null, null, null));
                        RedCorrection.LiftDisplay = redColorFunction.Lift.Property.ToString();
                        RedCorrection.LiftDouble = Convert.ToDouble(doubleConvert.Convert(redColorFunction.Lift.Property, null, null, null));
                        RedCorrection.WhiteDisplay = redColorFunction.White.Property.ToString();
                        RedCorrection.WhiteDouble = Convert.ToDouble(doubleConvert.Convert(redColorFunction.White.Property, null, null, null));
                        RedCorrection.IsCorrectionOn = Convert.ToBoolean(redColorFunction.On.Property);
                    }
                }
            }
        }

        /// <summary>
        /// Blue counterpart of UpdateRedProperties, with the same guards and the same field
        /// mapping.
        /// </summary>
        private void UpdateBlueProperties()
        {
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int auxBusVvkIndex = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;

                if (auxBusVvkIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    Devices.ColorCorrector.ColorFunctionBlue blueColorFunction = SystemResources.Frame.AuxBus.AuxBusesVVK[auxBusVvkIndex].RGBCorrection.Blue;

                    if (blueColorFunction.Black.Property != null &&
                        blueColorFunction.Gain.Property != null &&
                        blueColorFunction.Gamma.Property != null &&
                        blueColorFunction.Lift.Property != null &&
                        blueColorFunction.On.Property != null &&
                        blueColorFunction.White.Property != null)
                    {
                        ToDoubleConverter doubleConvert = new ToDoubleConverter();

                        BlueCorrection.BlackDisplay = blueColorFunction.Black.Property.ToString();
                        BlueCorrection.BlackDouble = Convert.ToDouble(doubleConvert.Convert(blueColorFunction.Black.Property, null, null, null));
                        BlueCorrection.GainDisplay = blueColorFunction.Gain.Property.ToString();
                        BlueCorrection.GainDouble = Convert.ToDouble(doubleConvert.Convert(blueColorFunction.Gain.Property, null, null, null));
                        BlueCorrection.GammaDisplay = blueColorFunction.Gamma.Property.ToString();
                        BlueCorrection.GammaDouble = Convert.ToDouble(doubleConvert.Convert(blueColorFunction.Gamma.Property, null, null, null));
                        BlueCorrection.LiftDisplay = blueColorFunction.Lift.Property.ToString();
                        BlueCorrection.LiftDouble = Convert.ToDouble(doubleConvert.Convert(blueColorFunction.Lift.Property, null, null, null));
                        BlueCorrection.WhiteDisplay = blueColorFunction.White.Property.ToString();
                        BlueCorrection.WhiteDouble = Convert.ToDouble(doubleConvert.Convert(blueColorFunction.White.Property, null, null, null));
                        BlueCorrection.IsCorrectionOn = Convert.ToBoolean(blueColorFunction.On.Property);
                    }
                }
            }
        }

        /// <summary>
        /// Green counterpart of UpdateRedProperties, with the same guards and the same field
        /// mapping.
        /// </summary>
        private void UpdateGreenProperties()
        {
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int auxBusVvkIndex = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;

                if (auxBusVvkIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    Devices.ColorCorrector.ColorFunctionGreen greenColorFunction = SystemResources.Frame.AuxBus.AuxBusesVVK[auxBusVvkIndex].RGBCorrection.Green;

                    if (greenColorFunction.Black.Property != null &&
                        greenColorFunction.Gain.Property != null &&
                        greenColorFunction.Gamma.Property != null &&
                        greenColorFunction.Lift.Property != null &&
                        greenColorFunction.On.Property != null &&
                        greenColorFunction.White.Property != null)
                    {
                        ToDoubleConverter doubleConvert = new ToDoubleConverter();

                        GreenCorrection.BlackDisplay = greenColorFunction.Black.Property.ToString();
                        GreenCorrection.BlackDouble = Convert.ToDouble(doubleConvert.Convert(greenColorFunction.Black.Property, null, null, null));
                        GreenCorrection.GainDisplay = greenColorFunction.Gain.Property.ToString();
                        GreenCorrection.GainDouble = Convert.ToDouble(doubleConvert.Convert(greenColorFunction.Gain.Property, null, null, null));
                        GreenCorrection.GammaDisplay = greenColorFunction.Gamma.Property.ToString();
                        GreenCorrection.GammaDouble = Convert.ToDouble(doubleConvert.Convert(greenColorFunction.Gamma.Property, null, null, null));
                        GreenCorrection.LiftDisplay = greenColorFunction.Lift.Property.ToString();
                        GreenCorrection.LiftDouble = Convert.ToDouble(doubleConvert.Convert(greenColorFunction.Lift.Property, null, null, null));
                        GreenCorrection.WhiteDisplay = greenColorFunction.White.Property.ToString();
                        GreenCorrection.WhiteDouble = Convert.ToDouble(doubleConvert.Convert(greenColorFunction.White.Property, null, null, null));
                        GreenCorrection.IsCorrectionOn = Convert.ToBoolean(greenColorFunction.On.Property);
                    }
                }
            }
        }

        /// <summary>
        /// Binds the three knobs to the device properties of the selected colour, using the
        /// corrector mode to pick which pair the first two knobs show.
        /// </summary>
        private void UpdateRGBKnobsProperties()
        {
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int auxBusVvkIndex = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;

                if (auxBusVvkIndex < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    IColorCorrector rgbCorrection = SystemResources.Frame.AuxBus.AuxBusesVVK[auxBusVvkIndex].RGBCorrection;

                    // All fifteen curve values of the three colours must be present, whichever
                    // colour is selected. The on flags are not checked.
                    if (rgbCorrection.Blue.Black.Property != null &&
                        rgbCorrection.Blue.Gain.Property != null &&
                        rgbCorrection.Blue.Gamma.Property != null &&
                        rgbCorrection.Blue.Lift.Property != null &&
                        rgbCorrection.Blue.White.Property != null &&
                        rgbCorrection.Green.Black.Property != null &&
                        rgbCorrection.Green.Gain.Property != null &&
                        rgbCorrection.Green.Gamma.Property != null &&
                        rgbCorrection.Green.Lift.Property != null &&
                        rgbCorrection.Green.White.Property != null &&
                        rgbCorrection.Red.Black.Property != null &&
                        rgbCorrection.Red.Gain.Property != null &&
                        rgbCorrection.Red.Gamma.Property != null &&
                        rgbCorrection.Red.Lift.Property != null &&
                        rgbCorrection.Red.White.Property != null)
                    {
                        // A selector value that matches no case leaves the knobs bound to their
                        // previous properties.
                        switch ((E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), SelectedRGBCorrector.ToString()))
                        {
                            case E_ColorCorrectorPropertyGroup.kRed:

                                // In Black/White mode, knob 1 is White and knob 2 is Black.
                                // Otherwise, including when neither mode flag is set, they are
                                // Gain and Lift.
                                if (IsBlackWhiteMode)
                                {
                                    Knob1Property = rgbCorrection.Red.White as Devices.CplParameters.DeviceProperty;
                                    Knob1Value = rgbCorrection.Red.White.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedWhite").InnerText;

                                    Knob2Property = rgbCorrection.Red.Black as Devices.CplParameters.DeviceProperty;
                                    Knob2Value = rgbCorrection.Red.Black.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedBlack").InnerText;
                                }
                                else
                                {
                                    Knob1Property = rgbCorrection.Red.Gain as Devices.CplParameters.DeviceProperty;
                                    Knob1Value = rgbCorrection.Red.Gain.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedGain").InnerText;

                                    Knob2Property = rgbCorrection.Red.Lift as Devices.CplParameters.DeviceProperty;
                                    Knob2Value = rgbCorrection.Red.Lift.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedLift").InnerText;
                                }
                                // Knob 3 carries Gamma in every mode. Each knob's property is
                                // assigned before its value and localized title.
                                Knob3Property = rgbCorrection.Red.Gamma as Devices.CplParameters.DeviceProperty;
                                Knob3Value = rgbCorrection.Red.Gamma.Property;
                                Knob3Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedGamma").InnerText;
                                break;

                            case E_ColorCorrectorPropertyGroup.kBlue:
                                if (IsBlackWhiteMode)
                                {
                                    Knob1Property = rgbCorrection.Blue.White as Devices.CplParameters.DeviceProperty;
                                    Knob1Value = rgbCorrection.Blue.White.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueWhite").InnerText;

                                    Knob2Property = rgbCorrection.Blue.Black as Devices.CplParameters.DeviceProperty;
                                    Knob2Value = rgbCorrection.Blue.Black.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueBlack").InnerText;
                                }
                                else
                                {
                                    Knob1Property = rgbCorrection.Blue.Gain as Devices.CplParameters.DeviceProperty;
                                    Knob1Value = rgbCorrection.Blue.Gain.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueGain").InnerText;

                                    Knob2Property = rgbCorrection.Blue.Lift as Devices.CplParameters.DeviceProperty;
                                    Knob2Value = rgbCorrection.Blue.Lift.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueLift").InnerText;
                                }
                                Knob3Property = rgbCorrection.Blue.Gamma as Devices.CplParameters.DeviceProperty;
                                Knob3Value = rgbCorrection.Blue.Gamma.Property;
                                Knob3Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueGamma").InnerText;
                                break;

                            case E_ColorCorrectorPropertyGroup.kGreen:
                                if (IsBlackWhiteMode)
                                {
                                    Knob1Property = rgbCorrection.Green.White as Devices.CplParameters.DeviceProperty;
                                    Knob1Value = rgbCorrection.Green.White.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenWhite").InnerText;

                                    Knob2Property = rgbCorrection.Green.Black as Devices.CplParameters.DeviceProperty;
                                    Knob2Value = rgbCorrection.Green.Black.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenBlack").InnerText;
                                }
                                else
                                {
                                    Knob1Property = rgbCorrection.Green.Gain as Devices.CplParameters.DeviceProperty;
                                    Knob1Value = rgbCorrection.Green.Gain.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenGain").InnerText;

                                    Knob2Property = rgbCorrection.Green.Lift as Devices.CplParameters.DeviceProperty;
                                    Knob2Value = rgbCorrection.Green.Lift.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenLift").InnerText;
                                }
                                Knob3Property = rgbCorrection.Green.Gamma as Devices.CplParameters.DeviceProperty;
                                Knob3Value = rgbCorrection.Green.Gamma.Property;
                                Knob3Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenGamma").InnerText;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records the chosen colour and keeps the three selection flags consistent with it.
        /// </summary>
        private void UpdateCorrectorColor(int color)
        {
            // The parse runs before any state changes, so a parse failure leaves the selection
            // untouched.
            E_ColorCorrectorPropertyGroup retrieveRGBCorrector = (E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), color.ToString());
            SelectedRGBCorrector = color;
            // All flags are cleared before one is set, so a value that matches no colour leaves
            // none selected while SelectedRGBCorrector still holds it.
            IsRedSelected = false;
            IsBlueSelected = false;
            IsGreenSelected = false;

            switch (retrieveRGBCorrector)
            {
                case E_ColorCorrectorPropertyGroup.kBlue:
                    IsBlueSelected = true;
                    break;

                case E_ColorCorrectorPropertyGroup.kGreen:
                    IsGreenSelected = true;
                    break;

                case E_ColorCorrectorPropertyGroup.kRed:
                    IsRedSelected = true;
                    break;
            }
        }

        /// <summary>
        /// Reads the surface colour corrector mode. If the device has no value yet, both flags keep
        /// their previous state.
        /// </summary>
        private void UpdateCorrectorMode()
        {
            if (SystemResources.Frame.Surface.ColorCorrectorMode.Property != null)
            {
                // The mode is parsed from the device value's text, which can be a name or a
                // number.
                eColorCorrectorMode retrieveRGBCorrectorMode = (eColorCorrectorMode)Enum.Parse(typeof(eColorCorrectorMode), SystemResources.Frame.Surface.ColorCorrectorMode.Property.ToString());

                // Both flags are cleared first, so a mode other than GainLift or BlackWhite leaves
                // both false, and the knobs then fall back to Gain/Lift.
                IsBlackWhiteMode = false;
                IsGainLiftMode = false;

                if (retrieveRGBCorrectorMode.Equals(eColorCorrectorMode.GainLift))
                {
                    IsGainLiftMode = true;

                }
                else if (retrieveRGBCorrectorMode.Equals(eColorCorrectorMode.BlackWhite))
                {
                    IsBlackWhiteMode = true;
                }
            }
        }

        /// <summary>
        /// Sets the change-apply buttons and graph activity for the selected colour. All three
        /// surface values must be present, otherwise nothing changes.
        /// </summary>
        private void UpdateChangesApplyProperties()
        {
            if ((SystemResources.Frame.Surface.ChangesApplyBlue.Property != null) &&
                (SystemResources.Frame.Surface.ChangesApplyGreen.Property != null) &&
                (SystemResources.Frame.Surface.ChangesApplyRed.Property != null))
            {
                // The selected corrector is parsed once and used both for the button layout and
                // for the graph flags below.
                E_ColorCorrectorPropertyGroup colorCorrector = (E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), SelectedRGBCorrector.ToString());

                // Each colour's change-apply setting is converted to a short and then tested by
                // PageHelper against one of the other two colours.
                int redChangesApply = Convert.ToInt16(SystemResources.Frame.Surface.ChangesApplyRed.Property);
                int blueChangesApply = Convert.ToInt16(SystemResources.Frame.Surface.ChangesApplyBlue.Property);
                int greenChangesApply = Convert.ToInt16(SystemResources.Frame.Surface.ChangesApplyGreen.Property);

                switch (colorCorrector)
                {
                    case E_ColorCorrectorPropertyGroup.kRed:
                        // Button 1 and button 2 always stand for the other two colours in a fixed
                        // order: red shows green and blue, green shows red and blue, blue shows
                        // red and green.
                        IsChangeApplyButton1 = PageHelper.GetChangeApplyCheckedStatus(redChangesApply, E_ColorCorrectorPropertyGroup.kGreen);
                        IsChangeApplyButton2 = PageHelper.GetChangeApplyCheckedStatus(redChangesApply, E_ColorCorrectorPropertyGroup.kBlue);
                        ChangeApplyTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedChangesApply").InnerText;
                        ChangeApplyButton1Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/Green").InnerText;
                        ChangeApplyButton2Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/Blue").InnerText;
                        break;

                    case E_ColorCorrectorPropertyGroup.kGreen:
                        IsChangeApplyButton1 = PageHelper.GetChangeApplyCheckedStatus(greenChangesApply, E_ColorCorrectorPropertyGroup.kRed);
                        IsChangeApplyButton2 = PageHelper.GetChangeApplyCheckedStatus(greenChangesApply, E_ColorCorrectorPropertyGroup.kBlue);
                        ChangeApplyTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenChangesApply").InnerText;
                        ChangeApplyButton1Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/Red").InnerText;
                        ChangeApplyButton2Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/Blue").InnerText;
                        break;

                    case E_ColorCorrectorPropertyGroup.kBlue:
                        IsChangeApplyButton1 = PageHelper.GetChangeApplyCheckedStatus(blueChangesApply, E_ColorCorrectorPropertyGroup.kRed);
                        IsChangeApplyButton2 = PageHelper.GetChangeApplyCheckedStatus(blueChangesApply, E_ColorCorrectorPropertyGroup.kGreen);
                        ChangeApplyTitle = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueChangesApply").InnerText;
                        ChangeApplyButton1Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/Red").InnerText;
                        ChangeApplyButton2Name = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/Green").InnerText;
                        break;
                }

                // Graph activity is worked out for all three colours from the selected colour and
                // the two button states, so these lines must run after the switch.
                RedCorrection.IsCCGraphActive = PageHelper.GetCCGraphActiveControl(E_ColorCorrectorPropertyGroup.kRed, colorCorrector, IsChangeApplyButton1, IsChangeApplyButton2);
                BlueCorrection.IsCCGraphActive = PageHelper.GetCCGraphActiveControl(E_ColorCorrectorPropertyGroup.kBlue, colorCorrector, IsChangeApplyButton1, IsChangeApplyButton2);
                GreenCorrection.IsCCGraphActive = PageHelper.GetCCGraphActiveControl(E_ColorCorrectorPropertyGroup.kGreen, colorCorrector, IsChangeApplyButton1, IsChangeApplyButton2);
            }
        }


        /// <summary>
        /// Currently this property is updated via SourceOpsAuxBus only.
        /// YUVRGBIsEnabled is used by both YUVAdjust and RGBCorrection.
        /// </summary>
        private void UpdateYUVRGBEnabled()
        {
            // Needs a known suite and a real row; virtual rows and a missing suite value leave
            // YUVRGBIsEnabled unchanged.
            if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null && SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                SuiteIDType targetSuiteID = (SuiteIDType)Enum.Parse(typeof(SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property.ToString());
                // AuxBusID - 1 selects this bus's four clip store channels within the suite's
                // channel set.
                int auxBusVvkIndex = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;
                ObservableCollection<AuxBusClipStoreChannel[]> auxClipStore = null;

                // The main suite uses channel set 0 and the aux suite uses set 1. Any other suite
                // leaves auxClipStore null and nothing is changed.
                if (targetSuiteID.Equals(SuiteIDType.MainSuite))
                {
                    auxClipStore = SystemResources.Frame.AuxClipStoreChannel[0];
                }
                else if (targetSuiteID.Equals(SuiteIDType.AuxSuite))
                {
                    auxClipStore = SystemResources.Frame.AuxClipStoreChannel[1];
                }

                if (auxClipStore != null)
                {
                    // All four channel selections must be present before any is read.
                    if (auxClipStore[auxBusVvkIndex][0].AuxClipStoreSelect.Property != null && auxClipStore[auxBusVvkIndex][1].AuxClipStoreSelect.Property != null
                            && auxClipStore[auxBusVvkIndex][2].AuxClipStoreSelect.Property != null && auxClipStore[auxBusVvkIndex][3].AuxClipStoreSelect.Property != null)
                    {
                        ushort channel1 = Convert.ToUInt16(auxClipStore[auxBusVvkIndex][0].AuxClipStoreSelect.Property);
                        ushort channel2 = Convert.ToUInt16(auxClipStore[auxBusVvkIndex][1].AuxClipStoreSelect.Property);
                        ushort channel3 = Convert.ToUInt16(auxClipStore[auxBusVvkIndex][2].AuxClipStoreSelect.Property);
                        ushort channel4 = Convert.ToUInt16(auxClipStore[auxBusVvkIndex][3].AuxClipStoreSelect.Property);

                        // The row's AuxBusType is passed with the four channels, so the helper can
                        // decide per bus type. The result then goes through the YUVRGBIsEnabled
                        // setter, which may still force false.
                        string aBusSrcName = AuxBusSourceListModel[SelectedAuxBusSource].AuxBusType;
                        YUVRGBIsEnabled = SourceOpsAuxBusHelper.GetYUVRGBEnableStatus(channel1, channel2, channel3, channel4, aBusSrcName);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the selected row's transition lock and mode into the shared transition model. It
        /// indexes the row list with the backing field directly and has no range check.
        /// </summary>
        private void UpdateAuxTransition()
        {
            AuxBusTrans.IsTransLockOn = AuxBusSourceListModel[selectedAuxBusSource].IsTransLockOn;
            AuxBusTrans.AuxTransMode = AuxBusSourceListModel[selectedAuxBusSource].AuxTransMode;
        }

        /// <summary>
        /// Delegates to the source adjust list. It returns false when that list is missing or of
        /// another type.
        /// </summary>
        public bool IsUncalibrated(int id)
        {
            ListSrcAdjust aliaslistff = SystemResources.Frame.ListCollection.SourcesAdjust as ListSrcAdjust;
            if (aliaslistff != null)
            {
                return aliaslistff.IsUncalibrated(id);
            }
            return false;
        }

        /// <summary>
        /// Same rate text as UpdateAuxTransRate, but when a value is missing it leaves the current
        /// text in place instead of showing OFF.
        /// </summary>
        private void UpdateAuxTransitionRate()
        {
            if ((SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
               && (SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property != null))
            {
                Float transitionDueRate = (Float)SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property;
                AuxBusTrans.AuxTransRate = PageHelper.GetSecFrameStringFromFloat(transitionDueRate, PageHelper.GetVideoFrameRate());
            }
        }
        #endregion  Private
        #region Constants
        /// <summary>
        /// Trace category for the verbose markers written by the tracer methods.
        /// </summary>
        private const string p_category = "SourceOpsAuxBus";
        /// <summary>
        /// Backing field for Instance, created on the first read of that property.
        /// </summary>
        private static SourceOpsAuxBusVM instance = null;
        #endregion
    }
}
