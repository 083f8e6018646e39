/*
 * Holds the state behind the Source Ops aux bus page in one shared object: a row per aux bus, the
 * logical source lists, the YUV and RGB corrector models, three knob bindings and the Changes
 * Apply buttons. Each property raises OnPropertyChanged so bound controls follow it. The public
 * Update methods that take an int are entry points, and each refreshes one area from
 * SystemResources.Frame; UpdateSelectedAuxBusSource(int) refreshes all of them for a new
 * selection. The row list holds one row per frame aux source, then a Switched Preview row and a
 * Preview Primary row, and many steps tell those two apart by comparing AuxBusType with the
 * localized SwitchedPreview and PreviewPrimary strings. Order matters in two ways. The selection
 * can be moved before the later steps read it, and the list collections are refilled in place so
 * the views keep the objects they bound to.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Devices;
using CplClient;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using System.Windows.Threading;
using MMS_Master.Localization;
using System.Collections.ObjectModel;
using System.Timers;
using MMS_Master.Pages.SourceOps;

namespace MMS_Master.Pages
{
    /// <summary>
    /// The view model for Source Ops Aux Busses Page.
    /// </summary>
    public class SourceOpsAuxBus_ViewModel : PageModelBase
    {
        #region PROPERTIES

        #region Singleton
        /// <summary>
        /// Singleton Instance
        /// </summary>
        static private SourceOpsAuxBus_ViewModel instance = null;
        /// <summary>
        /// Created on the first read; every later read returns that same object, so all views
        /// reached through Instance share one selection and one set of models.
        /// </summary>
        public static SourceOpsAuxBus_ViewModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new SourceOpsAuxBus_ViewModel();
                return instance;
            }
        }
        #endregion

        #region MenuPage Members

        private int selectedAuxBusSource;
        /// <summary>
        /// Index into AuxBusSourceListModel. Values below the frame's aux source count also index
        /// SystemResources.Frame.AuxBus.Sources directly, and the next two values are the Switched
        /// Preview and Preview Primary rows. Setting this alone refreshes nothing;
        /// UpdateSelectedAuxBusSource(int) stores it and then runs the refresh steps.
        /// </summary>
        public int SelectedAuxBusSource
        {
            get { return selectedAuxBusSource; }
            set
            {
                if (selectedAuxBusSource != value)
                {
                    selectedAuxBusSource = value;
                    OnPropertyChanged("SelectedAuxBusSource");
                }
            }
        }

        private int selectedLogicalSource = 0;
        /// <summary>
        /// Holds a source alias ID (for example the Near value of the selected bus), not a list
        /// position. The setter has no change check, so every assignment, even of the same value,
        /// is passed to SourceListInstance.SetSelectedID. SourceListInstance must therefore be
        /// assigned before anything writes this property, or the call throws a
        /// NullReferenceException.
        /// </summary>
        public int SelectedLogicalSource
        {
            get { return selectedLogicalSource; }
            set
            {
                selectedLogicalSource = value;
                SourceListInstance.SetSelectedID(selectedLogicalSource);
                OnPropertyChanged("SelectedLogicalSource");
            }
        }

        private E_TabItemName selectedTabItem = E_TabItemName.SourceSelect;
        /// <summary>
        /// The setter raises no change for this property itself. It lets UpdateTabItemVisibility
        /// switch the three visibility properties, and those carry the change to the view.
        /// </summary>
        public E_TabItemName SelectedTabItem
        {
            get { return selectedTabItem; }
            set
            {
                if (selectedTabItem != value)
                {
                    selectedTabItem = value;
                    UpdateTabItemVisibility();
                }
            }
        }

        /// <summary>
        /// Starts Visible, with the other two tabs Collapsed, which matches the initial
        /// SourceSelect tab value.
        /// </summary>
        private Visibility sourceSelectVisibility = Visibility.Visible;
        public Visibility SourceSelectVisibility
        {
            get { return sourceSelectVisibility; }
            set
            {
                if (sourceSelectVisibility != value)
                {
                    sourceSelectVisibility = value;
                    OnPropertyChanged("SourceSelectVisibility");
                }
            }
        }

        private Visibility yuvCorrectionVisibility = Visibility.Collapsed;
        public Visibility YUVCorrectionVisibility
        {
            get { return yuvCorrectionVisibility; }
            set
            {
                if (yuvCorrectionVisibility != value)
                {
                    yuvCorrectionVisibility = value;
                    OnPropertyChanged("YUVCorrectionVisibility");
                }
            }
        }

        private Visibility rgbCorrectionVisibility = Visibility.Collapsed;
        public Visibility RGBCorrectionVisibility
        {
            get { return rgbCorrectionVisibility; }
            set
            {
                if (rgbCorrectionVisibility != value)
                {
                    rgbCorrectionVisibility = value;
                    OnPropertyChanged("RGBCorrectionVisibility");
                }
            }
        }

        private bool yuvRGBIsEnabled = true;
        /// <summary>
        /// Written by UpdateYUVRGBEnabled from the clip store assignments of the selected bus. It
        /// starts true, so the correction controls stay enabled until that first read succeeds.
        /// </summary>
        public bool YUVRGBIsEnabled
        {
            get { return yuvRGBIsEnabled; }
            set
            {
                if (yuvRGBIsEnabled != value)
                {
                    yuvRGBIsEnabled = value;
                    OnPropertyChanged("YUVRGBIsEnabled");
                }
            }

        }

        private bool rgbLicenseIsEnabled = true;
        /// <summary>
        /// Written by UpdateSWOptionReportList, which changes it only when the software option list
        /// has enough entries; otherwise it keeps its last value, true at start.
        /// </summary>
        public bool RGBLicenseIsEnabled
        {
            get { return rgbLicenseIsEnabled; }
            set
            {
                if (rgbLicenseIsEnabled != value)
                {
                    rgbLicenseIsEnabled = value;
                    OnPropertyChanged("RGBLicenseIsEnabled");
                }
            }
        }

        private int selectedRGBCorrector;
        /// <summary>
        /// Index of the corrector colour being edited. Several methods turn it into
        /// E_ColorCorrectorPropertyGroup by parsing its decimal text. Enum.Parse accepts a numeric
        /// string even when no member has that value, so such an index gives no error and simply
        /// matches no switch case.
        /// </summary>
        public int SelectedRGBCorrector
        {
            get { return selectedRGBCorrector; }
            set
            {
                if (selectedRGBCorrector != value)
                {
                    selectedRGBCorrector = value;
                    OnPropertyChanged("SelectedRGBCorrector");
                }
            }
        }

        private bool isGainLiftMode = true;
        /// <summary>
        /// Set together with IsBlackWhiteMode by UpdateCorrectorMode, which clears both and then
        /// sets at most one. The knob mapping looks only at IsBlackWhiteMode, so any state where it
        /// is false gives the Gain and Lift knobs.
        /// </summary>
        public bool IsGainLiftMode
        {
            get { return isGainLiftMode; }
            set
            {
                if (isGainLiftMode != value)
                {
                    isGainLiftMode = value;
                    OnPropertyChanged("IsGainLiftMode");
                }
            }
        }

        private bool isBlackWhiteMode = false;
        public bool IsBlackWhiteMode
        {
            get { return isBlackWhiteMode; }
            set
            {
                if (isBlackWhiteMode != value)
                {
                    isBlackWhiteMode = value;
                    OnPropertyChanged("IsBlackWhiteMode");
                }
            }
        }

        private bool isRedSelected = false;
        /// <summary>
        /// One of three selection flags. UpdateCorrectorColor clears all three before it sets one,
        /// so at most one is true after it runs.
        /// </summary>
        public bool IsRedSelected
        {
            get { return isRedSelected; }
            set
            {
                if (isRedSelected != value)
                {
                    isRedSelected = value;
                    OnPropertyChanged("IsRedSelected");
                }
            }
        }

        private bool isBlueSelected = false;
        public bool IsBlueSelected
        {
            get { return isBlueSelected; }
            set
            {
                if (isBlueSelected != value)
                {
                    isBlueSelected = value;
                    OnPropertyChanged("IsBlueSelected");
                }
            }
        }

        private bool isGreenSelected = false;
        public bool IsGreenSelected
        {
            get { return isGreenSelected; }
            set
            {
                if (isGreenSelected != value)
                {
                    isGreenSelected = value;
                    OnPropertyChanged("IsGreenSelected");
                }
            }
        }

        private bool isLocked = false;
        public bool IsLocked
        {
            get { return isLocked; }
            set
            {
                if (isLocked != value)
                {
                    isLocked = value;
                    OnPropertyChanged("IsLocked");
                }
            }
        }

        #region Source Number
        private object sourceNumberValue;
        /// <summary>
        /// Typed as object, so the != test compares references. A newly boxed number therefore
        /// counts as changed even when it is equal in value, and the view is notified on every
        /// update.
        /// </summary>
        public object SourceNumberValue
        {
            get { return sourceNumberValue; }
            set
            {
                if (sourceNumberValue != value)
                {
                    sourceNumberValue = value;
                    OnPropertyChanged("SourceNumberValue");
                }
            }
        }

        private DeviceProperty sourceNumberProperty;
        /// <summary>
        /// Device property paired with SourceNumberValue for the source number knob.
        /// UpdateSourceNumberKnob sets it to null for Switched Preview while preview primary is
        /// inactive, because the value shown then is a list position rather than a device value.
        /// </summary>
        public DeviceProperty SourceNumberProperty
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

        private int sourceNumberValueMax;
        /// <summary>
        /// Upper bound for the source number knob. UpdateSourceNumberKnob sets it to
        /// LogicalSourceListModelCount each time it runs for a valid row.
        /// </summary>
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
        #endregion

        #region Knob1
        private string knob1Title;
        /// <summary>
        /// Knob titles, values and properties are filled only by UpdateRGBKnobsProperties. Knob 1
        /// shows White or Gain of the selected colour, knob 2 shows Black or Lift, and knob 3
        /// always shows Gamma.
        /// </summary>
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

        private object knob1Value;
        /// <summary>
        /// Raw device value for knob 1. It is typed as object, so as with SourceNumberValue the
        /// change test compares references.
        /// </summary>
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

        private DeviceProperty knob1Property;
        /// <summary>
        /// Device property behind knob 1, reached from the selected bus's RGB corrector through a
        /// DeviceProperty cast; the cast gives null if the corrector entry is another type.
        /// </summary>
        public DeviceProperty Knob1Property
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
        #endregion

        #region Knob2
        private string knob2Title;
        /// <summary>
        /// Title for knob 2, a localized Black or Lift label for the selected colour.
        /// </summary>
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

        private object knob2Value;
        /// <summary>
        /// Raw device value for knob 2, changed together with Knob2Property and Knob2Title.
        /// </summary>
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

        private DeviceProperty knob2Property;
        /// <summary>
        /// Device property behind knob 2, the Black or Lift entry of the selected colour.
        /// </summary>
        public DeviceProperty Knob2Property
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
        #endregion

        #region Knob3
        private string knob3Title;
        /// <summary>
        /// Title for knob 3, always the localized Gamma label of the selected colour.
        /// </summary>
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

        private object knob3Value;
        /// <summary>
        /// Raw device value for knob 3.
        /// </summary>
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

        private DeviceProperty knob3Property;
        /// <summary>
        /// Device property behind knob 3, the Gamma entry of the selected colour.
        /// </summary>
        public DeviceProperty Knob3Property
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
        #endregion

        #region Changes Apply
        private bool isChangeApplyButton1 = false;
        /// <summary>
        /// The two Changes Apply buttons stand for the two colours other than the selected one, in
        /// red, green, blue order. For example, with green selected, button 1 is red and button 2
        /// is blue. UpdateChangesApplyProperties sets their checked state and their names.
        /// </summary>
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

        private bool isChangeApplyButton2 = false;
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

        private string changeApplyButton1Name = string.Empty;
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

        private string changeApplyButton2Name = string.Empty;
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

        private string changeApplyTitle = string.Empty;
        /// <summary>
        /// Localized heading over the Changes Apply buttons, chosen by the selected colour.
        /// </summary>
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
        #endregion

        #region MEReentryAndPreviewPrimary
        /// <summary>
        /// gets or sets the switched preview source name
        /// </summary>
        private string switchedPreview = String.Empty;
        /// <summary>
        /// Loaded from localization in the constructor. The same text is also the AuxBusType of the
        /// extra Switched Preview row, so every equality test that finds that row depends on this
        /// value staying as it was when the rows were built.
        /// </summary>
        public string SwitchedPreview
        {
            get { return switchedPreview; }
            set
            {
                if (switchedPreview != value)
                {
                    switchedPreview = value;
                    OnPropertyChanged("SwitchedPreview");
                }
            }
        }

        /// <summary>
        /// gets or sets for the preview primary source
        /// </summary>
        private string previewPrimary = String.Empty;
        /// <summary>
        /// Localized name used as the AuxBusType of the extra Preview Primary row, as the name of
        /// the trailing entry in LogicalSourceForMEReentryAndPri, and as the near name shown for
        /// Switched Preview while preview primary is active.
        /// </summary>
        public string PreviewPrimary
        {
            get { return previewPrimary; }
            set
            {
                if (previewPrimary != value)
                {
                    previewPrimary = value;
                    OnPropertyChanged("PreviewPrimary");
                }
            }
        }
        #endregion MEReentryAndPreviewPrimary

        private bool visibleMEReentryAndPri = false;
        /// <summary>
        /// True only while the row passed to UpdateLogicalSource is the Switched Preview row. It
        /// lets the view show the re-entry list in place of the ordinary source list.
        /// </summary>
        public bool VisibleMEReentryAndPri
        {
            get { return visibleMEReentryAndPri; }
            set
            {
                if (visibleMEReentryAndPri != value)
                {
                    visibleMEReentryAndPri = value;
                    OnPropertyChanged("VisibleMEReentryAndPri");
                }
            }
        }

        #region _models_
        /// <summary>
        /// The model for YUV Correction.
        /// </summary>
        YUVCorrectionModel yuvCorrection;
        public YUVCorrectionModel YUVCorrection
        {
            get => yuvCorrection;
            private set => yuvCorrection = value;
        }

        /// <summary>
        /// The model for RGB Red Correction.
        /// </summary>
        RGBCorrectionModel redCorrection;
        /// <summary>
        /// RGB red corrector model. UpdateRedProperties fills it and UpdateChangesApplyProperties
        /// sets its graph state.
        /// </summary>
        public RGBCorrectionModel RedCorrection
        {
            get => redCorrection;
            private set => redCorrection = value;
        }

        /// <summary>
        /// The model for RGB Blue Correction.
        /// </summary>
        RGBCorrectionModel blueCorrection;
        public RGBCorrectionModel BlueCorrection
        {
            get => blueCorrection;
            private set => blueCorrection = value;
        }

        /// <summary>
        /// The model for RGB Green Correction.
        /// </summary>
        RGBCorrectionModel greenCorrection;
        /// <summary>
        /// RGB green corrector model, filled by UpdateGreenProperties.
        /// </summary>
        public RGBCorrectionModel GreenCorrection
        {
            get => greenCorrection;
            private set => greenCorrection = value;
        }

        /// <summary>
        /// A copy of RGB Red Correction to be used by Master Knob Controls.
        /// </summary>
        RGBCorrectionModel masterRGBCorrection;
        /// <summary>
        /// A separate object built with the same argument as RedCorrection. Values that the update
        /// methods write into RedCorrection therefore do not appear in it.
        /// </summary>
        public RGBCorrectionModel MasterRGBCorrection
        {
            get => masterRGBCorrection;
            private set => masterRGBCorrection = value;
        }

        /// <summary>
        /// The model for Auxiliary Bus Transisition.
        /// </summary>
        AuxBusTransModel auxBusTrans;
        /// <summary>
        /// Transition panel model. UpdateAuxTransition copies the selected row's mode and lock into
        /// it, and the rate methods write its rate text.
        /// </summary>
        public AuxBusTransModel AuxBusTrans
        {
            get => auxBusTrans;
            private set => auxBusTrans = value;
        }

        /// <summary>
        /// Gets the Preview Primary source ID.
        /// </summary>
        int previewPrimaryID;
        /// <summary>
        /// Set to -1 in the constructor. It serves as the alias ID of the trailing Preview Primary
        /// entry and as SelectedLogicalSource while Switched Preview shows preview primary, so
        /// those two places match each other.
        /// </summary>
        public int PreviewPrimaryID
        {
            get => previewPrimaryID;
            private set => previewPrimaryID = value;
        }

        /// <summary>
        /// The model for Auxiliary Bus Source.
        /// </summary>
        private ObservableCollection<AuxBusSourceModel> auxBusSourceListModel;
        /// <summary>
        /// Created once by InitializeAuxBusSourceListModel. After that it is only cleared and
        /// refilled, never replaced, so views bound to this collection keep receiving its changes.
        /// </summary>
        public ObservableCollection<AuxBusSourceModel> AuxBusSourceListModel
        {
            get => auxBusSourceListModel;
            private set => auxBusSourceListModel = value;
        }

        /// <summary>
        /// The model for Logical Source.
        /// </summary>
        private ObservableCollection<SourceItem> logicalSourceListModel;
        /// <summary>
        /// Refilled in place by UpdateLogicalSourceList, one SourceItem per frame logical source in
        /// the same order.
        /// </summary>
        public ObservableCollection<SourceItem> LogicalSourceListModel
        {
            get => logicalSourceListModel;
            private set => logicalSourceListModel = value;
        }

        /// <summary>
        /// The model for Logical Source which used by ME Reentry and Primary.
        /// </summary>
        private ObservableCollection<SrcOpsAuxBusLogicalSrcModel> logicalSourceForMEReentryAndPri;
        /// <summary>
        /// Holds only the logical sources whose alias ID appears in the frame's SWPWSources list,
        /// followed by one Preview Primary entry, or nothing when no source qualifies.
        /// </summary>
        public ObservableCollection<SrcOpsAuxBusLogicalSrcModel> LogicalSourceForMEReentryAndPri
        {
            get => logicalSourceForMEReentryAndPri;
            private set => logicalSourceForMEReentryAndPri = value;
        }

        /// <summary>
        /// The model for the Filter Text.
        /// </summary>
        LogSrcFilterViewModel logicalSourceFilterModel;
        public LogSrcFilterViewModel LogicalSourceFilterModel
        {
            get => logicalSourceFilterModel;
            private set => logicalSourceFilterModel = value;
        }

        /// <summary>
        /// The source list shown on the page.
        /// </summary>
        ISourceList sourceListInstance;
        /// <summary>
        /// Has a public setter and is assigned from outside this class. SelectedLogicalSource,
        /// UpdateLogicalSource and UpdateLogicalSourceList call it without a null check, so it has
        /// to be set before they run.
        /// </summary>
        public ISourceList SourceListInstance
        {
            get => sourceListInstance;
            set => sourceListInstance = value;
        }

        /// <summary>
        /// Gets the total count of Auxiliary Bus Source.
        /// </summary>
        public int AuxBusSrcListModelCount
        {
            // The frame's aux source count plus the two extra rows. For example, 6 sources give 8:
            // rows 0 to 5 are real buses, 6 is Switched Preview and 7 is Preview Primary. Compare
            // this count, not Sources.Count, when a Switched Preview or Preview Primary index must
            // pass.
            get => SystemResources.Frame.AuxBus.Sources.Count + 2;
        }

        /// <summary>
        /// Gets the total count of Logical Source.
        /// </summary>
        public int LogicalSourceListModelCount
        {
            get
            {
                // Counts the live frame list rather than LogicalSourceListModel, so it is correct
                // even before the model list is refilled. It returns 0 when ItemList is not this
                // collection type.
                ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> listSource = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
                if (listSource != null)
                {
                    return listSource.Count;
                }
                else return 0;
            }
        }
        #endregion

        #endregion

        #endregion

        /// <summary>
        /// The constructor. All localized strings are set here, for example SwitchedPreview.
        /// </summary>
        public SourceOpsAuxBus_ViewModel()
        {
            // If any step throws, the rest of the block is skipped and the exception is only
            // logged, so the fields set after that step keep their defaults or stay null.
            try
            {
                // The two localized names must be loaded before Initialize, because
                // InitializeAuxBusSourceListModel stores them as the AuxBusType of the two extra
                // rows.
                SwitchedPreview = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/SwitchedPreview").InnerText;
                PreviewPrimary = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/PreviewPrimary").InnerText;

                // Set before Initialize, so the Preview Primary entry and the Switched Preview
                // selection read -1 and not the default 0.
                PreviewPrimaryID = -1;
                Initialize();
                // Five empty slots; the elements stay null until knob controls are assigned
                // elsewhere.
                KnobControls = new CustomControls.MMS_Knob_Control[5];
                MasterKnobControl = null;
                LogicalSourceFilterModel = new LogSrcFilterViewModel();
                // Starts the source number knob at 0 before any row has been read.
                SourceNumberValue = 0;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region UpdateMethods
        /// <summary>
        /// Updates selected Auxiliary Bus Source(Index) on GUI.
        /// </summary>
        /// <param name="index">
        /// The index of the Auxiliary Bus Source element to update.
        /// </param>
        public void UpdateAuxBusSource(int index)
        {
            // Rebuilds the rows first, so the pairing check in the private
            // UpdateSelectedAuxBusSource reads fresh IsAuxPair values. The knob and the logical
            // source are then read for the selection as that step leaves it.
            UpdateAuxBusSrcListModel();
            UpdateSelectedAuxBusSource();
            UpdateSourceNumberKnob();
            UpdateSelectedLogicalSource();
        }

        /// <summary>
        /// Updates the VVK Properties of the selected Auxiliary Bus.
        /// </summary>
        /// <param name="index">
        /// The element index to update.
        /// </param>
        public void UpdateAuxVVK(int index)
        {
            // Refreshes only the YUV model, for the currently selected bus.
            UpdateAuxVVKProperties();
        }

        /// <summary>
        /// Updates Knobs properties on the GUI.
        /// </summary>
        /// <param name="index">
        /// The index value to update.
        /// </param>
        public void UpdateRGB(int index)
        {
            // The index is parsed through its text into the enum. Only the matching colour is
            // re-read, and an index that matches no case skips that step. The knobs are refreshed
            // in every case, because they read the device values directly.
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
            UpdateRGBKnobsProperties();
        }

        /// <summary>
        /// Updates RGB Correct color on the GUI
        /// </summary>
        /// <param name="index">
        /// The index value to update.
        /// </param>
        public void UpdateRGBCorrectorColor(int index)
        {
            // The colour has to be stored before the knobs and Changes Apply are refreshed,
            // because both read SelectedRGBCorrector.
            UpdateCorrectorColor(index);
            UpdateRGBKnobsProperties();
            UpdateChangesApplyProperties();
        }

        /// <summary>
        /// Updates Surface on the GUI
        /// </summary>
        /// <param name="index">
        /// The index value to update.
        /// </param>
        public void UpdateSurface(int index)
        {
            // The mode flags are set first because UpdateRGBKnobsProperties chooses White/Black or
            // Gain/Lift from IsBlackWhiteMode.
            UpdateCorrectorMode();
            UpdateRGBKnobsProperties();
            UpdateChangesApplyProperties();
        }

        /// <summary>
        /// Updates YUV/RGB enabled status
        /// </summary>
        /// <param name="index">
        /// The index value to update.
        /// </param>
        public void UpdateAuxClipStore(int index)
        {
            // Re-reads the clip store assignments for the selected bus and updates
            // YUVRGBIsEnabled.
            UpdateYUVRGBEnabled();
        }

        /// <summary>
        /// Source Ops Aux Busses View uses this method to update Selected Auxiliary Bus Source.
        /// </summary>
        /// <param name="index">
        /// The index value to update.
        /// </param>
        public void UpdateSelectedAuxBusSource(int index)
        {
            // The index is stored, and the private UpdateSelectedAuxBusSource may then replace it.
            // Every later step reads the adjusted value. UpdateAuxTransition indexes the row list
            // with no range check, so the index must be a valid row. Changes Apply is not
            // refreshed here.
            SelectedAuxBusSource = index;
            UpdateSelectedAuxBusSource();
            UpdateSourceNumberKnob();
            UpdateSelectedLogicalSource();
            UpdateAuxVVKProperties();
            UpdateRGBKnobsProperties();
            UpdateYUVRGBEnabled();
            UpdateAuxTransition();
            UpdateRedProperties();
            UpdateGreenProperties();
            UpdateBlueProperties();
        }

        /// <summary>
        /// Source Ops Aux Busses View uses this method to update SW Option ReportList
        /// RGB Licence button must enable or not
        /// </summary>
        public void UpdateSWOptionReportList()
        {
            // The guard of more than eight entries makes the fixed index valid; with fewer entries
            // RGBLicenseIsEnabled keeps its value.
            ObservableCollection<Devices.ListSoftwareOpt.SoftwareOptItem> listSment = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as ObservableCollection<Devices.ListSoftwareOpt.SoftwareOptItem>;
            if (listSment != null && listSment.Count > 8)
            {
                RGBLicenseIsEnabled = listSment[8].RGBColorCorrector;
            }
        }

        /// <summary>
        /// Updates the Logical Source and Auxiliary Bus Source Near Name
        /// </summary>
        public void UpdateLogicalSourceAndAuxBusSrcNearName()
        {
            // Refreshes the logical source lists for the current row before the near names of the
            // rows are refreshed.
            UpdateLogicalSource(SelectedAuxBusSource);
            UpdateAuxBusSrcNearName();
        }

        /// <summary>
        /// This method populate the Logical Source List by Model and UI calls when SelectedAuxBus or ListCollection value has been changed
        /// This populate model with Text, ID, and Void
        /// </summary>
        /// <param name="selectedAuxBus"></param>
        public void UpdateLogicalSource(int selectedAuxBus)
        {
            // Does nothing when the frame list is not this collection type. Otherwise
            // selectedAuxBus must be a valid index into AuxBusSourceListModel.
            ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem> listSrc = SystemResources.Frame.ListCollection.LogicalSources.ItemList as ObservableCollection<Devices.ListSrcAliasNames.SourceDispItem>;
            if (listSrc != null)
            {
                // ME Reentry and Preview Primary source name reflect to the Source List.
                if (AuxBusSourceListModel != null && AuxBusSourceListModel[selectedAuxBus].AuxBusType.Equals(SwitchedPreview))
                {
                    VisibleMEReentryAndPri = true;
                    // Clear the filter of the Source List
                    if (LogicalSourceFilterModel != null)
                    {
                        // Clears both the bound filter text and the list's own filter, keeping the
                        // shown text and the applied filter in step.
                        LogicalSourceFilterModel.FilterText = string.Empty;
                        SourceListInstance.SetFilterText(string.Empty);
                    }
                }
                else
                {
                    VisibleMEReentryAndPri = false;
                }
                // Runs in both branches, so the plain list and the re-entry list are rebuilt
                // whichever row is selected.
                UpdateLogicalSourceList();

            }
        }

        /// <summary>
        /// Updates Logical Source list
        /// </summary>
        private void UpdateLogicalSourceList()
        {
            // Refills both lists in one pass. Items that already exist are reused by position, and
            // only their names and flags are overwritten. Extra items are appended, and stale tail
            // items are removed at the end. For example, 5 frame sources of which 2 are re-entry
            // sources leave LogicalSourceListModel with 5 items and the re-entry list with 3, the
            // last one being Preview Primary.
            int idx = 0;
            int idx2 = 0;
            ListSrcAliasNames listSrcAlias = SystemResources.Frame.ListCollection.LogicalSources as ListSrcAliasNames;
            foreach (Devices.ListSrcAliasNames.SourceDispItem item in listSrcAlias.ItemList)
            {
                //Set the source ID	
                SourceItem sourceItem;
                // Reuses the item at this position so that views bound to it keep the same object;
                // a new item is created only past the current end.
                if (idx < LogicalSourceListModel.Count)
                {
                    sourceItem = LogicalSourceListModel[idx];
                }
                else
                {
                    sourceItem = new SourceItem(idx, item.SourceAliasID);
                    LogicalSourceListModel.Add(sourceItem);
                }
                sourceItem.Name = item.Name;
                sourceItem.IsConfigurable = item.IsConfigurable;
                idx++;
                // Checks each source against the whole SWPWSources list, so a pass costs about the
                // number of sources times the length of that list.
                if (IsMEReentrySources(item.SourceAliasID))
                {
                    SrcOpsAuxBusLogicalSrcModel meReentrySrcItem;
                    if (idx2 < LogicalSourceForMEReentryAndPri.Count)
                    {
                        meReentrySrcItem = LogicalSourceForMEReentryAndPri[idx2];
                    }
                    else
                    {
                        meReentrySrcItem = new SrcOpsAuxBusLogicalSrcModel(idx2, this);
                        LogicalSourceForMEReentryAndPri.Add(meReentrySrcItem);
                    }
                    meReentrySrcItem.Name = item.Name;
                    meReentrySrcItem.SourceAliasID = item.SourceAliasID;
                    idx2++;
                }
            }
            // The Preview Primary entry is added only when at least one re-entry source was found,
            // and it always takes the slot right after them.
            if (LogicalSourceForMEReentryAndPri.Count != 0 && idx2 != 0)
            {
                //Preview Primary at the end of the list
                SrcOpsAuxBusLogicalSrcModel previewPrimaryItem;
                if (idx2 < LogicalSourceForMEReentryAndPri.Count)
                {
                    previewPrimaryItem = LogicalSourceForMEReentryAndPri[idx2];
                }
                else
                {
                    previewPrimaryItem = new SrcOpsAuxBusLogicalSrcModel(idx2, this);
                    LogicalSourceForMEReentryAndPri.Add(previewPrimaryItem);
                }
                previewPrimaryItem.Name = PreviewPrimary;
                previewPrimaryItem.SourceAliasID = PreviewPrimaryID;
            }
            // Trimming from the end after the fill drops the entries left over when the frame list
            // got shorter, without shifting the items that remain.
            while (LogicalSourceListModel.Count > idx)
                LogicalSourceListModel.RemoveAt(LogicalSourceListModel.Count - 1);
            // Keeps one slot more than the re-entry sources for Preview Primary. When none were
            // found the count is 0 and the whole list is emptied.
            int meReentryCount = (idx2 != 0) ? idx2 + 1 : 0;
            while (LogicalSourceForMEReentryAndPri.Count > meReentryCount)
                LogicalSourceForMEReentryAndPri.RemoveAt(LogicalSourceForMEReentryAndPri.Count - 1);
            // Runs only after both collections reach their final size, so the view refreshes once
            // against the finished lists.
            SourceListInstance.Refresh();
        }

        /// <summary>
        /// Updates Auxiliary Bus Transmissioin Enabled status
        /// </summary>
        public void UpdateAuxTransEnabled()
        {
            // Any entry whose Allocation equals 2 enables transitions; an empty list or a list of
            // another type leaves them disabled.
            ObservableCollection<Devices.ListResourceAllocation.RsrcAllocateItem> listSment = SystemResources.Frame.ListCollection.ResourceAllocation.ItemList as ObservableCollection<Devices.ListResourceAllocation.RsrcAllocateItem>;
            bool auxTransEnabled = false;
            if (listSment != null)
            {
                for (int i = 0; i < listSment.Count; i++)
                {
                    if (listSment[i].Allocation.Equals(2))
                    {
                        auxTransEnabled = true;
                        break;
                    }
                }
            }
            AuxBusTrans.AuxBusTransEnabled = auxTransEnabled;
            // A disabled transition shows the localized OFF text. An enabled one keeps its current
            // rate text until UpdateAuxTransRate writes a new one.
            if (!auxTransEnabled)
            {
                AuxBusTrans.AuxTransRate = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/OFF").InnerText;
            }
        }

        /// <summary>
        /// Updates Auxiliary Bus Transition Rate
        /// </summary>
        /// <param name="index"></param>
        public void UpdateAuxTransRate(int index)
        {
            // Needs both the video mode and the auto transition rate. The rate must be a
            // CplClient.Float, or the cast throws. It is formatted as seconds and frames for the
            // current frame rate; otherwise the localized OFF text is shown.
            if (SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null
                && SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property != null)
            {
                CplClient.Float autoTransitionRate = (CplClient.Float)SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property;
                AuxBusTrans.AuxTransRate = PageHelper.GetSecFrameStringFromFloat(autoTransitionRate, PageHelper.GetVideoFrameRate());
            }
            else
            {
                AuxBusTrans.AuxTransRate = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/OFF").InnerText;
            }
        }

        /// <summary>
        /// Updates Auxiliary Bus Transition shown status
        /// </summary>
        /// <param name="index"></param>
        public void UpdateAuxTranState(int index)
        {
            // Rows 0 to Sources.Count − 1 of AuxBusSourceListModel must match the frame sources in
            // the same order. Each 1-based AuxBusID is turned into a 0-based index into
            // AuxBusesVVK; for example, AuxBusID 4 reads AuxBusesVVK[3].
            for (int i = 0; i < SystemResources.Frame.AuxBus.Sources.Count; i++)
            {
                int index_WorksWithVVKVector = SystemResources.Frame.AuxBus.Sources[i].AuxBusID - 1;
                IProperty auxTransProgressProperty = SystemResources.Frame.AuxBus.AuxBusesVVK[index_WorksWithVVKVector].State[(SharedEnums.E_PID)4459];
                // A row whose state value is not present keeps its previous IsTransInProcess.
                if (auxTransProgressProperty.Property != null)
                {
                    AuxBusSourceListModel[i].IsTransInProcess = Convert.ToBoolean(auxTransProgressProperty.Property);
                }
            }
        }

        /// <summary>
        /// Determine SourceAliasID if it's in a ME Reentry or not
        /// </summary>
        /// <param name="sourceAliasID"></param>
        /// <returns></returns>
        public bool IsMEReentrySources(int sourceAliasID)
        {
            // Returns true on the first entry whose Value2 equals the alias ID as a 64-bit number,
            // and false for an empty list.
            ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem> listSource = SystemResources.Frame.ListCollection.SWPWSources.ItemList as ObservableCollection<Devices.ListSuiteDesiredDev.SuiteDesiredDevDispItem>;
            for (int i = 0; i < listSource.Count; i++)
            {
                if (sourceAliasID == (long)(ulong)listSource[i].Value2)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the index of the logical source with the given ID, or -999 if it is not found.
        /// </summary>
        /// <param name="value">source alias ID</param>
        /// <returns></returns>
        public int GetLogicalSourceListModelIndex(int value)
        {
            // A linear search by ID that returns the list position. UpdateSourceNumberKnob shows
            // that position directly, so an unknown ID shows -999 on the knob.
            for (int i = 0; i < LogicalSourceListModel.Count; i++)
            {
                if (value == LogicalSourceListModel[i].ID)
                {
                    return i;
                }
            }
            return -999;
        }
        #endregion

        #region InitializeMethods
        /// <summary>
        /// Initializes all the models.
        /// </summary>
        private void Initialize()
        {
            // The three colour models get the arguments 0, 1 and 2. The list models come after
            // them, and the selected colour is set last.
            RedCorrection = new RGBCorrectionModel(0, this);
            GreenCorrection = new RGBCorrectionModel(1, this);
            BlueCorrection = new RGBCorrectionModel(2, this);
            MasterRGBCorrection = new RGBCorrectionModel(0, this);
            YUVCorrection = new YUVCorrectionModel(this);
            AuxBusTrans = new AuxBusTransModel(this);
            InitializeAuxBusSourceListModel();
            InitializeLogicalSourceListModel();

            // Sets the starting colour and its flag directly, without going through
            // UpdateCorrectorColor.
            SelectedRGBCorrector = 0;
            IsRedSelected = true;
        }

        /// <summary>
        /// Populate the data of Aux Bus Source list model. This method is called when the Aux Bus Source collection contains no elements.
        /// </summary>
        private void InitializeAuxBusSourceListModel()
        {
            // Row n holds frame source n with its AuxBusID and type. The two extra rows have
            // AuxBusID -1 and the localized names as type. For example, with 4 sources, rows 0 to
            // 3 are buses, row 4 is Switched Preview and row 5 is Preview Primary.
            AuxBusSourceListModel = new ObservableCollection<AuxBusSourceModel>();

            for (int i = 0; i < SystemResources.Frame.AuxBus.Sources.Count; i++)
            {
                AuxBusSourceListModel.Add(new AuxBusSourceModel(i, SystemResources.Frame.AuxBus.Sources[i].AuxBusID,
                    SystemResources.Frame.AuxBus.Sources[i].AuxBusType, this));
            }
            AuxBusSourceListModel.Add(new AuxBusSourceModel(SystemResources.Frame.AuxBus.Sources.Count, -1, SwitchedPreview, this));
            AuxBusSourceListModel.Add(new AuxBusSourceModel(SystemResources.Frame.AuxBus.Sources.Count + 1, -1, PreviewPrimary, this));
        }

        /// <summary>
        /// reset the data of Aux Bus Source list model. This method is called when the source account isn't matched with AuxBusSourceListModel.
        /// </summary>
        private void ReinitializeAusBusSourceListModel()
        {
            // Builds the same layout as InitializeAuxBusSourceListModel, but clears the existing
            // collection instead of creating a new one, so bindings survive. The row objects are
            // new, so any state kept only in the old rows, such as a transition mode, is lost.
            AuxBusSourceListModel.Clear();
            for (int i = 0; i < SystemResources.Frame.AuxBus.Sources.Count; i++)
            {
                AuxBusSourceListModel.Add(new AuxBusSourceModel(i, SystemResources.Frame.AuxBus.Sources[i].AuxBusID,
                    SystemResources.Frame.AuxBus.Sources[i].AuxBusType, this));
            }
            AuxBusSourceListModel.Add(new AuxBusSourceModel(SystemResources.Frame.AuxBus.Sources.Count, -1, SwitchedPreview, this));
            AuxBusSourceListModel.Add(new AuxBusSourceModel(SystemResources.Frame.AuxBus.Sources.Count+1, -1, PreviewPrimary, this));
        }

        /// <summary>
        /// creates objects for LogicalSourceListModel and LogicalSourceForMEReentryAndPri in the constructor
        /// </summary>
        private void InitializeLogicalSourceListModel()
        {
            // Both lists start empty and get their items from UpdateLogicalSourceList.
            LogicalSourceListModel = new ObservableCollection<SourceItem>();
            LogicalSourceForMEReentryAndPri = new ObservableCollection<SrcOpsAuxBusLogicalSrcModel>();
        }
        #endregion

        #region UpdateSourcesOnGUIMethods
        /// <summary>
        /// Updates the Selected Auxiliary Bus Source.
        /// </summary>
        private void UpdateSelectedAuxBusSource()
        {
            // Redirects the selection within a bus group. It must run before any step that reads
            // the selection.
            if (SelectedAuxBusSource < AuxBusSrcListModelCount)
            {
                AuxBusSourceModel selectedModel = AuxBusSourceListModel[SelectedAuxBusSource];
                // The two extra rows are never redirected.
                if (selectedModel != null && !selectedModel.AuxBusType.Equals(SwitchedPreview) && !selectedModel.AuxBusType.Equals(PreviewPrimary))
                {
                    // Only a row whose type is not "A" and which is not part of a pair is moved;
                    // "A" rows and paired rows keep their index.
                    if (!selectedModel.AuxBusType.Equals("A") && selectedModel.IsAuxPair.Equals(false))
                    {
                        int auxBusID = selectedModel.AuxBusID;
                        // A bus that is neither type "A" nor part of a pair moves the selection to
                        // the A entry of the same bus, 3 × AuxBusID − 3 with the 1-based bus ID.
                        // For example, bus 2 gives 2*2 + (2-3) = 3. Every later step of an update
                        // reads this new selection, so it has to run before them.
                        SelectedAuxBusSource = (auxBusID * 2) + (auxBusID - 3);
                    }
                }
            }
        }

        /// <summary>
        /// Updates the selected source based on the selected auxiliary bus source.
        /// </summary>
        private void UpdateSelectedLogicalSource()
        {
            // Chooses the alias ID to highlight. Switched Preview uses the FileIO switched preview
            // number, or PreviewPrimaryID while preview primary is active. Preview Primary uses
            // its FileIO value, and a real bus uses its Near value. Convert maps a null object to
            // false and to 0, so a missing switched preview value selects alias 0.
            if (SelectedAuxBusSource < AuxBusSrcListModelCount)
            {
                AuxBusSourceModel selectedModel = AuxBusSourceListModel[SelectedAuxBusSource];
                FileIO fileIO = SystemResources.Frame.FileIO;

                if (selectedModel.AuxBusType.Equals(SwitchedPreview))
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
                else if (selectedModel.AuxBusType.Equals(PreviewPrimary))
                {
                    SelectedLogicalSource = Convert.ToInt16(fileIO.PreviewPrimary.Property);
                }
                else if (SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property != null)
                {
                    SelectedLogicalSource = Convert.ToInt16(SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property);
                }
            }
        }

        /// <summary>
        /// Updates the source number knob property based on the current values.
        /// </summary>
        private void UpdateSourceNumberKnob()
        {
            // Fills the source number knob for the selected row and always sets its maximum. When
            // a Switched Preview property is missing, neither extra branch applies, and the
            // real-bus branch fails its own range check, so the knob keeps its previous value.
            if (SelectedAuxBusSource < AuxBusSrcListModelCount)
            {
                AuxBusSourceModel selectedModel = AuxBusSourceListModel[SelectedAuxBusSource];
                FileIO fileIO = SystemResources.Frame.FileIO;

                if (selectedModel.AuxBusType.Equals(SwitchedPreview) && fileIO.SwitchedPreview.Property != null
                    && fileIO.IsPreviewPrimaryActive.Property != null)
                {
                    if (!Convert.ToBoolean(fileIO.IsPreviewPrimaryActive.Property))
                    {
                        // While preview primary is inactive the knob shows the list position of
                        // the switched preview source, not its ID, and it has no device property
                        // behind it.
                        SourceNumberValue = GetLogicalSourceListModelIndex(Convert.ToInt16(fileIO.SwitchedPreview.Property));
                        SourceNumberProperty = null;
                    }
                    else
                    {
                        // While preview primary is active the knob is bound to the active flag
                        // itself, both value and property.
                        SourceNumberValue = fileIO.IsPreviewPrimaryActive.Property;
                        SourceNumberProperty = fileIO.IsPreviewPrimaryActive as DeviceProperty;
                    }
                }
                else if (selectedModel.AuxBusType.Equals(PreviewPrimary))
                {
                    SourceNumberValue = fileIO.PreviewPrimary.Property;
                    SourceNumberProperty = fileIO.PreviewPrimary as DeviceProperty;
                }
                else if (SystemResources.Frame.AuxBus.Sources.Count > SelectedAuxBusSource && SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property != null)
                {
                    SourceNumberValue = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near.Property;
                    SourceNumberProperty = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].Near as DeviceProperty;
                }
                SourceNumberValueMax = LogicalSourceListModelCount;
            }
        }

        /// <summary>
        /// Updates the Auxiliary Bus source list model based on the properties of the Auxiliary Bus Source element.
        /// </summary>
        private void UpdateAuxBusSrcListModel()
        {
            // Rows are rebuilt when their count no longer matches the frame, so row i again
            // matches source i. Each real row is then refreshed from the device, and each extra
            // row from FileIO.
            int realLength = AuxBusSrcListModelCount;
            if (!realLength.Equals(AuxBusSourceListModel.Count))
            {
                ReinitializeAusBusSourceListModel();
            }
            Devices.AuxBus.AuxSource selectedAuxSrc = null;
            for (int i = 0; i < realLength; i++)
            {
                if (!AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && !AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary))
                {
                    selectedAuxSrc = SystemResources.Frame.AuxBus.Sources[i];
                    // A real row is updated only when all eight device values are present;
                    // otherwise it keeps everything from before.
                    if (selectedAuxSrc.AuxBusIsPair.Property != null && selectedAuxSrc.AuxBusIsVideoKey.Property != null
                        && selectedAuxSrc.Near.Property != null && selectedAuxSrc.AuxName.Property != null
                        && selectedAuxSrc.AuxYUVOnState.Property != null && selectedAuxSrc.AuxRedOnState.Property != null
                        && selectedAuxSrc.AuxGreenOnState.Property != null && selectedAuxSrc.AuxBlueOnState.Property != null)
                    {

                        string auxSrcName = Convert.ToString(selectedAuxSrc.AuxName.Property);
                        bool isPair = Convert.ToBoolean(selectedAuxSrc.AuxBusIsPair.Property);
                        bool isVideoKey = Convert.ToBoolean(selectedAuxSrc.AuxBusIsVideoKey.Property);
                        int auxBusNearID = Convert.ToInt16(selectedAuxSrc.Near.Property);
                        bool yuvCorrectionOnStatus = Convert.ToBoolean(selectedAuxSrc.AuxYUVOnState.Property);
                        bool redStatus = Convert.ToBoolean(selectedAuxSrc.AuxRedOnState.Property);
                        bool blueStatus = Convert.ToBoolean(selectedAuxSrc.AuxBlueOnState.Property);
                        bool greenStatus = Convert.ToBoolean(selectedAuxSrc.AuxGreenOnState.Property);
                        // The transition mode and lock are read from the row itself, not from the
                        // device, and only feed the correction status text.
                        AuxTrans auxTransMode = AuxBusSourceListModel[i].AuxTransMode;
                        bool transLockOn = AuxBusSourceListModel[i].IsTransLockOn;

                        AuxBusSourceListModel[i].AuxBusSrcName = auxSrcName;
                        AuxBusSourceListModel[i].IsVideoKey = isVideoKey;
                        AuxBusSourceListModel[i].IsAuxPair = isPair;
                        // Visibility, labels, enabled state and brackets are derived by
                        // SourceOpsAuxBusHelper from the bus type, pairing, key flag and name.
                        AuxBusSourceListModel[i].AuxBusSrcVisibility = SourceOpsAuxBusHelper.GetAuxBusVisibility(selectedAuxSrc.AuxBusType, isPair, isVideoKey, auxSrcName);
                        AuxBusSourceListModel[i].BBusIsKeyVisibility = SourceOpsAuxBusHelper.GetBBusIsKeyVisibility(selectedAuxSrc.AuxBusType);
                        AuxBusSourceListModel[i].AuxBusSrcLabel = SourceOpsAuxBusHelper.GetAuxBusLabel(selectedAuxSrc.AuxBusType, isPair, selectedAuxSrc.Name);
                        AuxBusSourceListModel[i].AuxBusSrcEnabled = SourceOpsAuxBusHelper.GetAuxBusEnabled(auxBusNearID);
                        AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(auxBusNearID);
                        AuxBusSourceListModel[i].AuxBusSrcNearID = auxBusNearID;
                        AuxBusSourceListModel[i].AuxBusSrcCorrection = SourceOpsAuxBusHelper.GetAuxBusCorrectionStatus(transLockOn, auxTransMode, yuvCorrectionOnStatus, redStatus,
                            blueStatus, greenStatus, selectedAuxSrc.AuxBusType);
                        AuxBusSourceListModel[i].LowerBracketVisibility = SourceOpsAuxBusHelper.GetAuxBusLowerBracketVisibility(selectedAuxSrc.AuxBusType, isPair);
                        AuxBusSourceListModel[i].UpperBracketVisibility = SourceOpsAuxBusHelper.GetAuxBusUpperBracketVisibility(selectedAuxSrc.AuxBusType, isPair);
                    }
                }
                else
                {
                    // The extra rows have no device source. Their near value comes from FileIO,
                    // and they get the labels "SP" and "PP".
                    FileIO fileIO = SystemResources.Frame.FileIO;
                    int auxBusNearID = -1;
                    if (AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && fileIO.SwitchedPreview.Property != null)
                    {
                        auxBusNearID = Convert.ToInt16(fileIO.SwitchedPreview.Property);
                        AuxBusSourceListModel[i].AuxBusSrcLabel = "SP";
                        // Uses GetSwitcherPreviewName, so while preview primary is active the row
                        // shows the Preview Primary name instead of the name looked up for the
                        // number.
                        AuxBusSourceListModel[i].AuxBusSrcNearName = GetSwitcherPreviewName(auxBusNearID);
                    }
                    else if (AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary) && fileIO.PreviewPrimary.Property != null)
                    {
                        auxBusNearID = Convert.ToInt16(fileIO.PreviewPrimary.Property);
                        AuxBusSourceListModel[i].AuxBusSrcLabel = "PP";
                        AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(auxBusNearID);
                    }

                    // When the FileIO value is missing, the near ID stays -1 and the fixed display
                    // values below are not written.
                    if (!(auxBusNearID == -1))
                    {
                        // The row's name is its own localized type text. Its correction status is
                        // shown as "---" and both brackets are hidden.
                        AuxBusSourceListModel[i].AuxBusSrcName = AuxBusSourceListModel[i].AuxBusType;
                        AuxBusSourceListModel[i].IsVideoKey = true;
                        AuxBusSourceListModel[i].IsAuxPair = false;
                        AuxBusSourceListModel[i].AuxBusSrcVisibility = Visibility.Visible;
                        AuxBusSourceListModel[i].BBusIsKeyVisibility = Visibility.Hidden;
                        AuxBusSourceListModel[i].AuxBusSrcEnabled = true;
                        AuxBusSourceListModel[i].AuxBusSrcNearID = auxBusNearID;
                        AuxBusSourceListModel[i].AuxBusSrcCorrection = "---";
                        AuxBusSourceListModel[i].LowerBracketVisibility = Visibility.Collapsed;
                        AuxBusSourceListModel[i].UpperBracketVisibility = Visibility.Collapsed;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the source preview name.
        /// </summary>
        /// <param name="auxBusNear"></param>
        /// <returns></returns>
        private string GetSwitcherPreviewName(int auxBusNear)
        {
            // A missing active flag counts as inactive, so the name is then looked up from the
            // near number.
            if (SystemResources.Frame.FileIO.IsPreviewPrimaryActive.Property != null &&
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
        /// Updates Auxiliary bus source near name.
        /// </summary>
        private void UpdateAuxBusSrcNearName()
        {
            // A lighter refresh that writes only the near name and ID of each row. Unlike
            // UpdateAuxBusSrcListModel it does not rebuild on a count mismatch, so the real rows
            // must already line up with the frame sources.
            Devices.AuxBus.AuxSource auxSrc = null;
            FileIO fileIO = null;
            for (int i = 0; i < AuxBusSourceListModel.Count; i++)
            {
                if (!AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && !AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary))
                {
                    auxSrc = SystemResources.Frame.AuxBus.Sources[i];
                    if (auxSrc.Near.Property != null)
                    {
                        int auxBusNear = Convert.ToInt16(auxSrc.Near.Property);
                        if (i < AuxBusSourceListModel.Count)
                        {
                            AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(auxBusNear);
                            AuxBusSourceListModel[i].AuxBusSrcNearID = auxBusNear;
                        }
                    }
                }
                else
                {
                    fileIO = SystemResources.Frame.FileIO;
                    int auxBusNear = -1;

                    // Same rules as in UpdateAuxBusSrcListModel: Switched Preview goes through
                    // GetSwitcherPreviewName, and a missing FileIO value leaves the row unchanged.
                    if (AuxBusSourceListModel[i].AuxBusType.Equals(SwitchedPreview) && fileIO.SwitchedPreview.Property != null)
                    {
                        auxBusNear = Convert.ToInt16(fileIO.SwitchedPreview.Property);
                        AuxBusSourceListModel[i].AuxBusSrcNearName = GetSwitcherPreviewName(auxBusNear);
                        AuxBusSourceListModel[i].AuxBusSrcNearID = auxBusNear;
                    }
                    else if (AuxBusSourceListModel[i].AuxBusType.Equals(PreviewPrimary) && fileIO.PreviewPrimary.Property != null)
                    {
                        auxBusNear = Convert.ToInt16(fileIO.PreviewPrimary.Property);
                        AuxBusSourceListModel[i].AuxBusSrcNearName = PageHelper.GetSourceNameFromLogicalSourceList(auxBusNear);
                        AuxBusSourceListModel[i].AuxBusSrcNearID = auxBusNear;
                    }
                }
            }
        }
        #endregion

        #region UpdateGUIMethods
        /// <summary>
        /// Updates current tab item visibility.
        /// </summary>
        private void UpdateTabItemVisibility()
        {
            // Each named tab shows exactly one panel. A tab value outside these three cases leaves
            // the visibilities as they were.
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
        /// Updates VVK Properties.
        /// </summary>
        private void UpdateAuxVVKProperties()
        {
            // The selection must be a real bus. The VVK list is indexed by AuxBusID − 1, so
            // AuxBusID 3 reads AuxBusesVVK[2]. Extra rows fail this test, and the YUV model then
            // keeps the last real bus's values.
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int index = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;
                if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    Devices.AuxBus.AuxVVK vvk = SystemResources.Frame.AuxBus.AuxBusesVVK[index];
                    // All nine YUV values must be present. If any is missing the model is left
                    // completely unchanged, so it never shows values from two different reads.
                    if (vvk != null && vvk.YUVCorrection.CbGain.Property != null
                   && vvk.YUVCorrection.CbOffset.Property != null && vvk.YUVCorrection.ChromaGain.Property != null
                   && vvk.YUVCorrection.CrGain.Property != null && vvk.YUVCorrection.CrOffset.Property != null
                   && vvk.YUVCorrection.LumaGain.Property != null && vvk.YUVCorrection.LumaOffset.Property != null
                   && vvk.YUVCorrection.On.Property != null && vvk.YUVCorrection.HueRotateAngle.Property != null)
                    {
                        ToDoubleConverter converter = new ToDoubleConverter();

                        YUVCorrection.BlackLevelDisplay = vvk.YUVCorrection.LumaOffset.Property.ToString();
                        YUVCorrection.BlackLevelDouble = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.LumaOffset.Property, null, null, null));
                        YUVCorrection.BlackLevelProperty = vvk.YUVCorrection.LumaOffset as DeviceProperty;
                        YUVCorrection.BlackLevelValue = vvk.YUVCorrection.LumaOffset.Property;

                        YUVCorrection.CbGainDisplay = vvk.YUVCorrection.CbGain.Property.ToString();
                        YUVCorrection.CbGainDouble = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.CbGain.Property, null, null, null));
                        YUVCorrection.CbGainProperty = vvk.YUVCorrection.CbGain as DeviceProperty;
                        YUVCorrection.CbGainValue = vvk.YUVCorrection.CbGain.Property;

                        YUVCorrection.CbOffsetDisplay = vvk.YUVCorrection.CbOffset.Property.ToString();
                        YUVCorrection.CbOffsetDouble = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.CbOffset.Property, null, null, null));
                        YUVCorrection.CbOffsetProperty = vvk.YUVCorrection.CbOffset as DeviceProperty;
                        YUVCorrection.CbOffsetValue = vvk.YUVCorrection.CbOffset.Property;

                        YUVCorrection.ChromaGainDisplay = vvk.YUVCorrection.ChromaGain.Property.ToString();
                        YUVCorrection.ChromaGainDouble = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.ChromaGain.Property, null, null, null));
                        YUVCorrection.ChromaGainProperty = vvk.YUVCorrection.ChromaGain as DeviceProperty;
                        YUVCorrection.ChromaGainValue = vvk.YUVCorrection.ChromaGain.Property;

                        YUVCorrection.CrGainDisplay = vvk.YUVCorrection.CrGain.Property.ToString();
                        YUVCorrection.CrGainDouble = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.CrGain.Property, null, null, null));
                        YUVCorrection.CrGainProperty = vvk.YUVCorrection.CrGain as DeviceProperty;
                        YUVCorrection.CrGainValue = vvk.YUVCorrection.CrGain.Property;

                        YUVCorrection.CrOffsetDisplay = vvk.YUVCorrection.CrOffset.Property.ToString();
                        YUVCorrection.CrOffsetDouble = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.CrOffset.Property, null, null, null));
                        YUVCorrection.CrOffsetProperty = vvk.YUVCorrection.CrOffset as DeviceProperty;
                        YUVCorrection.CrOffsetValue = vvk.YUVCorrection.CrOffset.Property;

                        YUVCorrection.LumGainDisplay = vvk.YUVCorrection.LumaGain.Property.ToString();
                        YUVCorrection.LumGainDouble = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.LumaGain.Property, null, null, null));
                        YUVCorrection.LumGainProperty = vvk.YUVCorrection.LumaGain as DeviceProperty;
                        YUVCorrection.LumGainValue = vvk.YUVCorrection.LumaGain.Property;

                        // The hue angle is not stored; it only feeds the radial graph check below.
                        double hueProperty = Convert.ToDouble(converter.Convert(vvk.YUVCorrection.HueRotateAngle.Property, null, null, null));
                        YUVCorrection.IsProcOn = Convert.ToBoolean(vvk.YUVCorrection.On.Property);
                        // The UNCAL checks read the doubles set just above, so they must come
                        // after them.
                        YUVCorrection.LinearUNCALVisibility = PageHelper.GetLinearGraphUNCAL(
                            YUVCorrection.LumGainDouble, YUVCorrection.BlackLevelDouble);
                        YUVCorrection.RadialUNCALVisibility = PageHelper.GetRadialGraphUNCAL(
                            YUVCorrection.ChromaGainDouble, YUVCorrection.CbGainDouble, YUVCorrection.CbOffsetDouble,
                            YUVCorrection.CrGainDouble, YUVCorrection.CrOffsetDouble, hueProperty);
                    }
                }
            }
        }

        /// <summary>
        /// Updates red color correction properties.
        /// </summary>
        private void UpdateRedProperties()
        {
            // Reads the red corrector of the selected real bus, using the same AuxBusID − 1
            // mapping. Only the display texts, the doubles and the on state are stored, not the
            // device properties.
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int index = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;
                if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    Devices.ColorCorrector.ColorFunctionRed red = SystemResources.Frame.AuxBus.AuxBusesVVK[index].RGBCorrection.Red;
                    // All six red values must be present; otherwise RedCorrection keeps its
                    // previous values.
                    if (red.Black.Property != null && red.Gain.Property != null && red.Gamma.Property != null
                        && red.Lift.Property != null && red.On.Property != null && red.White.Property != null)
                    {
                        ToDoubleConverter converter = new ToDoubleConverter();

                        RedCorrection.BlackDisplay = red.Black.Property.ToString();
                        RedCorrection.BlackDouble = Convert.ToDouble(converter.Convert(red.Black.Property, null, null, null));
                        RedCorrection.GainDisplay = red.Gain.Property.ToString();
                        RedCorrection.GainDouble = Convert.ToDouble(converter.Convert(red.Gain.Property, null, null, null));
                        RedCorrection.GammaDisplay = red.Gamma.Property.ToString();
                        RedCorrection.GammaDouble = Convert.ToDouble(converter.Convert(red.Gamma.Property, null, null, null));
                        RedCorrection.LiftDisplay = red.Lift.Property.ToString();
                        RedCorrection.LiftDouble = Convert.ToDouble(converter.Convert(red.Lift.Property, null, null, null));
                        RedCorrection.WhiteDisplay = red.White.Property.ToString();
                        RedCorrection.WhiteDouble = Convert.ToDouble(converter.Convert(red.White.Property, null, null, null));
                        RedCorrection.IsCorrectionOn = Convert.ToBoolean(red.On.Property);
                    }
                }
            }
        }

        /// <summary>
        /// Updates blue color correction properties.
        /// </summary>
        private void UpdateBlueProperties()
        {
            // Same mapping and rules as for red, applied to the blue corrector of the selected
            // bus.
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int index = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;
                if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    Devices.ColorCorrector.ColorFunctionBlue blue = SystemResources.Frame.AuxBus.AuxBusesVVK[index].RGBCorrection.Blue;
                    // All six blue values must be present, or BlueCorrection is left as it was.
                    if (blue.Black.Property != null && blue.Gain.Property != null && blue.Gamma.Property != null
                        && blue.Lift.Property != null && blue.On.Property != null && blue.White.Property != null)
                    {
                        ToDoubleConverter converter = new ToDoubleConverter();

                        BlueCorrection.BlackDisplay = blue.Black.Property.ToString();
                        BlueCorrection.BlackDouble = Convert.ToDouble(converter.Convert(blue.Black.Property, null, null, null));
                        BlueCorrection.GainDisplay = blue.Gain.Property.ToString();
                        BlueCorrection.GainDouble = Convert.ToDouble(converter.Convert(blue.Gain.Property, null, null, null));
                        BlueCorrection.GammaDisplay = blue.Gamma.Property.ToString();
                        BlueCorrection.GammaDouble = Convert.ToDouble(converter.Convert(blue.Gamma.Property, null, null, null));
                        BlueCorrection.LiftDisplay = blue.Lift.Property.ToString();
                        BlueCorrection.LiftDouble = Convert.ToDouble(converter.Convert(blue.Lift.Property, null, null, null));
                        BlueCorrection.WhiteDisplay = blue.White.Property.ToString();
                        BlueCorrection.WhiteDouble = Convert.ToDouble(converter.Convert(blue.White.Property, null, null, null));
                        BlueCorrection.IsCorrectionOn = Convert.ToBoolean(blue.On.Property);
                    }
                }
            }
        }

        /// <summary>
        /// Updates green color correction properties.
        /// </summary>
        private void UpdateGreenProperties()
        {
            // Same mapping and rules as for red, applied to the green corrector of the selected
            // bus.
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int index = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;
                if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    Devices.ColorCorrector.ColorFunctionGreen green = SystemResources.Frame.AuxBus.AuxBusesVVK[index].RGBCorrection.Green;
                    // All six green values must be present, or GreenCorrection is left as it was.
                    if (green.Black.Property != null && green.Gain.Property != null && green.Gamma.Property != null
                          && green.Lift.Property != null && green.On.Property != null && green.White.Property != null)
                    {
                        ToDoubleConverter converter = new ToDoubleConverter();

                        GreenCorrection.BlackDisplay = green.Black.Property.ToString();
                        GreenCorrection.BlackDouble = Convert.ToDouble(converter.Convert(green.Black.Property, null, null, null));
                        GreenCorrection.GainDisplay = green.Gain.Property.ToString();
                        GreenCorrection.GainDouble = Convert.ToDouble(converter.Convert(green.Gain.Property, null, null, null));
                        GreenCorrection.GammaDisplay = green.Gamma.Property.ToString();
                        GreenCorrection.GammaDouble = Convert.ToDouble(converter.Convert(green.Gamma.Property, null, null, null));
                        GreenCorrection.LiftDisplay = green.Lift.Property.ToString();
                        GreenCorrection.LiftDouble = Convert.ToDouble(converter.Convert(green.Lift.Property, null, null, null));
                        GreenCorrection.WhiteDisplay = green.White.Property.ToString();
                        GreenCorrection.WhiteDouble = Convert.ToDouble(converter.Convert(green.White.Property, null, null, null));
                        GreenCorrection.IsCorrectionOn = Convert.ToBoolean(green.On.Property);
                    }
                }
            }
        }

        /// <summary>
        /// Updates RGB Knobs visibility and values.
        /// </summary>
        private void UpdateRGBKnobsProperties()
        {
            // Points the three knobs at the selected colour of the selected real bus. All fifteen
            // colour values (the on states are not checked) must be present, or the knobs keep
            // their previous targets.
            if (SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                int index = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;
                if (index < SystemResources.Frame.AuxBus.AuxBusesVVK.Count)
                {
                    IColorCorrector modal = SystemResources.Frame.AuxBus.AuxBusesVVK[index].RGBCorrection;
                    if (modal.Blue.Black.Property != null && modal.Blue.Gain.Property != null && modal.Blue.Gamma.Property != null
                        && modal.Blue.Lift.Property != null && modal.Blue.White.Property != null && modal.Green.Black.Property != null
                        && modal.Green.Gain.Property != null && modal.Green.Gamma.Property != null && modal.Green.Lift.Property != null
                        && modal.Green.White.Property != null && modal.Red.Black.Property != null && modal.Red.Gain.Property != null
                        && modal.Red.Gamma.Property != null && modal.Red.Lift.Property != null && modal.Red.White.Property != null)
                    {
                        // A corrector index that matches no colour leaves all three knobs
                        // unchanged.
                        switch ((E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), SelectedRGBCorrector.ToString()))
                        {
                            case E_ColorCorrectorPropertyGroup.kRed:
                                // Black and white mode puts White on knob 1 and Black on knob 2;
                                // any other mode puts Gain and Lift there. Knob 3 is always Gamma.
                                if (IsBlackWhiteMode)
                                {
                                    Knob1Property = modal.Red.White as DeviceProperty;
                                    Knob1Value = modal.Red.White.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedWhite").InnerText;
                                    Knob2Property = modal.Red.Black as DeviceProperty;
                                    Knob2Value = modal.Red.Black.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedBlack").InnerText;
                                }
                                else
                                {
                                    Knob1Property = modal.Red.Gain as DeviceProperty;
                                    Knob1Value = modal.Red.Gain.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedGain").InnerText;
                                    Knob2Property = modal.Red.Lift as DeviceProperty;
                                    Knob2Value = modal.Red.Lift.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedLift").InnerText;
                                }
                                Knob3Property = modal.Red.Gamma as DeviceProperty;
                                Knob3Value = modal.Red.Gamma.Property;
                                Knob3Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/RedGamma").InnerText;
                                break;
                            // Same layout as red, using the blue entries and labels.
                            case E_ColorCorrectorPropertyGroup.kBlue:
                                if (IsBlackWhiteMode)
                                {

                                    Knob1Property = modal.Blue.White as DeviceProperty;
                                    Knob1Value = modal.Blue.White.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueWhite").InnerText;
                                    Knob2Property = modal.Blue.Black as DeviceProperty;
                                    Knob2Value = modal.Blue.Black.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueBlack").InnerText;
                                }
                                else
                                {
                                    Knob1Property = modal.Blue.Gain as DeviceProperty;
                                    Knob1Value = modal.Blue.Gain.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueGain").InnerText;
                                    Knob2Property = modal.Blue.Lift as DeviceProperty;
                                    Knob2Value = modal.Blue.Lift.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueLift").InnerText;
                                }
                                Knob3Property = modal.Blue.Gamma as DeviceProperty;
                                Knob3Value = modal.Blue.Gamma.Property;
                                Knob3Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/BlueGamma").InnerText;
                                break;
                            // Same layout as red, using the green entries and labels.
                            case E_ColorCorrectorPropertyGroup.kGreen:
                                if (IsBlackWhiteMode)
                                {

                                    Knob1Property = modal.Green.White as DeviceProperty;
                                    Knob1Value = modal.Green.White.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenWhite").InnerText;
                                    Knob2Property = modal.Green.Black as DeviceProperty;
                                    Knob2Value = modal.Green.Black.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenBlack").InnerText;
                                }
                                else
                                {
                                    Knob1Property = modal.Green.Gain as DeviceProperty;
                                    Knob1Value = modal.Green.Gain.Property;
                                    Knob1Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenGain").InnerText;
                                    Knob2Property = modal.Green.Lift as DeviceProperty;
                                    Knob2Value = modal.Green.Lift.Property;
                                    Knob2Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenLift").InnerText;
                                }
                                Knob3Property = modal.Green.Gamma as DeviceProperty;
                                Knob3Value = modal.Green.Gamma.Property;
                                Knob3Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/SourceOps/AuxBuses/GreenGamma").InnerText;
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates correction color boolean state.
        /// </summary>
        /// <param name="color"></param>
        private void UpdateCorrectorColor(int color)
        {
            // The parse happens before anything changes. An index that matches no case still
            // becomes SelectedRGBCorrector but leaves all three colour flags false.
            E_ColorCorrectorPropertyGroup colorValue = (E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), color.ToString());
            SelectedRGBCorrector = color;
            IsRedSelected = false;
            IsBlueSelected = false;
            IsGreenSelected = false;
            switch (colorValue)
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
        /// Updates the boolean state of the surface corrector mode.
        /// </summary>
        private void UpdateCorrectorMode()
        {
            // A missing mode leaves both flags as they were. The mode text is parsed by name or
            // number, and a mode other than these two leaves both flags false.
            if (SystemResources.Frame.Surface.ColorCorrectorMode.Property != null)
            {
                E_ColorCorrectorMode colorMode = (E_ColorCorrectorMode)Enum.Parse(typeof(E_ColorCorrectorMode), SystemResources.Frame.Surface.ColorCorrectorMode.Property.ToString());
                IsBlackWhiteMode = false;
                IsGainLiftMode = false;
                if (colorMode.Equals(E_ColorCorrectorMode.kGainLiftMode))
                {
                    IsGainLiftMode = true;
                }
                else if (colorMode.Equals(E_ColorCorrectorMode.kBlackWhiteMode))
                {
                    IsBlackWhiteMode = true;
                }
            }
        }

        /// <summary>
        /// Updates changes apply properties.
        /// </summary>
        private void UpdateChangesApplyProperties()
        {
            // All three per-colour values must be present. The selected colour's value decides
            // whether each of the other two buttons is checked, and the titles follow the button
            // layout described at IsChangeApplyButton1.
            if (SystemResources.Frame.Surface.ChangesApplyBlue.Property != null &&
                SystemResources.Frame.Surface.ChangesApplyGreen.Property != null &&
                SystemResources.Frame.Surface.ChangesApplyRed.Property != null)
            {
                E_ColorCorrectorPropertyGroup selectedColor = (E_ColorCorrectorPropertyGroup)Enum.Parse(typeof(E_ColorCorrectorPropertyGroup), SelectedRGBCorrector.ToString());
                int redChangesApply = Convert.ToInt16(SystemResources.Frame.Surface.ChangesApplyRed.Property);
                int blueChangesApply = Convert.ToInt16(SystemResources.Frame.Surface.ChangesApplyBlue.Property);
                int greenChangesApply = Convert.ToInt16(SystemResources.Frame.Surface.ChangesApplyGreen.Property);

                switch (selectedColor)
                {
                    case E_ColorCorrectorPropertyGroup.kRed:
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
                // The graph state of every colour is set from the selected colour and the two
                // button flags, so this has to run after the buttons are set.
                RedCorrection.IsCCGraphActive = PageHelper.GetCCGraphActiveControl(E_ColorCorrectorPropertyGroup.kRed, selectedColor, IsChangeApplyButton1, IsChangeApplyButton2);
                BlueCorrection.IsCCGraphActive = PageHelper.GetCCGraphActiveControl(E_ColorCorrectorPropertyGroup.kBlue, selectedColor, IsChangeApplyButton1, IsChangeApplyButton2);
                GreenCorrection.IsCCGraphActive = PageHelper.GetCCGraphActiveControl(E_ColorCorrectorPropertyGroup.kGreen, selectedColor, IsChangeApplyButton1, IsChangeApplyButton2);
            }
        }

        /// <summary>
        /// Updates YUV/RGB enabled property
        /// </summary>
        private void UpdateYUVRGBEnabled()
        {
            // Runs only for a real bus and a known suite. kSuite1 uses clip store table 0 and
            // kSuite2 uses table 1. Any other suite leaves YUVRGBIsEnabled unchanged.
            if (SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property != null
                && SelectedAuxBusSource < SystemResources.Frame.AuxBus.Sources.Count)
            {
                SharedEnums.SuiteIDType suiteID = (SharedEnums.SuiteIDType)Enum.Parse(typeof(SharedEnums.SuiteIDType), SystemResources.Frame.Surface_Global.WhatSuiteAmI.Property.ToString());
                // The 1-based AuxBusID becomes the index into the suite's table; each bus has four
                // channel entries, read here as bg, s1, s2 and s3.
                int auxBus = SystemResources.Frame.AuxBus.Sources[SelectedAuxBusSource].AuxBusID - 1;
                ObservableCollection<AuxBusClipStoreChannel[]> auxClipStoreCollection = null;
                if (suiteID.Equals(SharedEnums.SuiteIDType.kSuite1))
                {
                    auxClipStoreCollection = SystemResources.Frame.AuxClipStoreChannel[0];
                }
                else if (suiteID.Equals(SharedEnums.SuiteIDType.kSuite2))
                {
                    auxClipStoreCollection = SystemResources.Frame.AuxClipStoreChannel[1];
                }
                if (auxClipStoreCollection != null)
                {
                    if (auxClipStoreCollection[auxBus][0].AuxClipStoreSelect.Property != null && auxClipStoreCollection[auxBus][1].AuxClipStoreSelect.Property != null
                        && auxClipStoreCollection[auxBus][2].AuxClipStoreSelect.Property != null && auxClipStoreCollection[auxBus][3].AuxClipStoreSelect.Property != null)
                    {
                        // Convert.ToUInt16 throws an OverflowException for values below 0 or above
                        // 65535.
                        ushort bgAssign = Convert.ToUInt16(auxClipStoreCollection[auxBus][0].AuxClipStoreSelect.Property);
                        ushort s1Assign = Convert.ToUInt16(auxClipStoreCollection[auxBus][1].AuxClipStoreSelect.Property);
                        ushort s2Assign = Convert.ToUInt16(auxClipStoreCollection[auxBus][2].AuxClipStoreSelect.Property);
                        ushort s3Assign = Convert.ToUInt16(auxClipStoreCollection[auxBus][3].AuxClipStoreSelect.Property);
                        // The bus type of the selected row is passed to the helper along with the
                        // four assignments.
                        string selectedBus = AuxBusSourceListModel[SelectedAuxBusSource].AuxBusType;
                        YUVRGBIsEnabled = SourceOpsAuxBusHelper.GetYUVRGBEnableStatus(bgAssign, s1Assign, s2Assign, s3Assign, selectedBus);
                    }
                }
            }
        }

        /// <summary>
        /// Updates Auxiliary Bus Transition Trans Model
        /// </summary>
        private void UpdateAuxTransition()
        {
            // Copies the selected row's lock and mode into the transition panel. It indexes the
            // row list directly, so the selection must be a valid row; the extra rows are valid
            // here too.
            AuxBusTrans.IsTransLockOn = AuxBusSourceListModel[selectedAuxBusSource].IsTransLockOn;
            AuxBusTrans.AuxTransMode = AuxBusSourceListModel[selectedAuxBusSource].AuxTransMode;
        }
        #endregion

        /// <summary>
        /// Returns whether the source with the given ID is uncalibrated.
        /// </summary>
        /// <param name="id">source alias ID</param>
        /// <returns></returns>
        public bool IsUncalibrated(int id)
        {
            // Delegates to the frame's source adjust list, and returns false when that list is not
            // a ListSrcAdjust.
            ListSrcAdjust item = SystemResources.Frame.ListCollection.SourcesAdjust as ListSrcAdjust;
            if (item != null)
            {
                return item.IsUncalibrated(id);
            }
            return false;
        }

        /// <summary>
        /// updates Auxiliary bus transition rate.
        /// </summary>
        private void UpdateAuxTransitionRate()
        {
            // Formats the rate the same way as UpdateAuxTransRate, but when a value is missing it
            // leaves the rate text unchanged instead of showing OFF.
            if (SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null && SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property != null)
            {
                CplClient.Float autoTransitionRate = (CplClient.Float)SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property;
                AuxBusTrans.AuxTransRate = PageHelper.GetSecFrameStringFromFloat(autoTransitionRate, PageHelper.GetVideoFrameRate());
            }
        }
    }
}
