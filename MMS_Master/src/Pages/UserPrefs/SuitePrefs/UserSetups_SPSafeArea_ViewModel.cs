/*
 * Backs a page that edits safe-area and crosshair overlays for each ME's primary and secondary
 * preview and for a switcher preview, keeping the device-side SuiteProfileForDevice values and the
 * page's models in step. MEListModel holds one MEModel per ME plus a final entry for the switcher
 * preview, and SelectedME indexes into it. SelectedMEModel holds two SafeAreaModel slots: slot 0
 * serves the primary or the switcher preview, and slot 1 serves the secondary. The
 * Update*Properties and UpdateSelectedME methods follow one order: copy device values into the
 * slots, bind the knob properties, classify the values into a preset type with ReselectSafeArea,
 * then sync the types and the checked parameter group in UpdateSelectedSafeArea. Going the other
 * way, UpdateSelectedSafeArea(int) writes the chosen preset edges back to the device through the
 * GetSafeArea*Param methods, whose numbers match the ones ReselectSafeArea looks for.
 */
using Devices;
using Devices.CplParameters;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media.Imaging;
using UIShared.UIResources;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    /// <summary>
    /// Keeps one shared instance in _instance. The Instance getter creates one lazily under
    /// syncLock, and the public constructor also stores itself there, so each new construction
    /// replaces the shared instance.
    /// </summary>
    public class UserSetups_SPSafeArea_ViewModel : PageModelBase
    {
        /// <summary>
        /// Lock object that serializes the lazy creation in Instance.
        /// </summary>
        static readonly object syncLock = new object();
        static UserSetups_SPSafeArea_ViewModel _instance;
        /// <summary>
        /// Image name prefix, read once per instance when its fields initialize. It is "Sport" when
        /// Frame.Instance.IsSchooner is true, and otherwise no prefix is added. For example,
        /// PreviewImageSource then asks for "Bitmaps/SportPvws.png" rather than "Bitmaps/Pvws.png".
        /// </summary>
        string imageTagName = Frame.Instance.IsSchooner ? "Sport" : "";

        #region Images

        /// <summary>
        /// Each image property builds its path on every read from "Bitmaps/", the prefix in
        /// imageTagName and a fixed file name, then asks BitmapImagePool for the resource; nothing
        /// is cached in this class.
        /// </summary>
        public BitmapSource PreviewImageSource
        {
            get { return BitmapImagePool.Instance.GetBitmapResource("Bitmaps/" + imageTagName + "Pvws.png"); }
        }

        public BitmapSource ProgramImageSource
        {
            get { return BitmapImagePool.Instance.GetBitmapResource("Bitmaps/" + imageTagName + "Pgms.png"); }
        }

        public BitmapSource PgmsPvwsImageSource
        {
            get { return BitmapImagePool.Instance.GetBitmapResource("Bitmaps/" + imageTagName + "PvwsPgms.png"); }
        }

        public BitmapSource PrimarySecondaryKeys
        {
            get { return BitmapImagePool.Instance.GetBitmapResource("Bitmaps/" + imageTagName + "PriSec.png"); }
        }

        public BitmapSource PrimaryPVWsPGMsKeys
        {
            get { return BitmapImagePool.Instance.GetBitmapResource("Bitmaps/" + imageTagName + "PriPvwsPgms.png"); }
        }

        public BitmapSource PGMsPVWsKeys
        {
            get { return BitmapImagePool.Instance.GetBitmapResource("Bitmaps/" + imageTagName + "PgmsPvwsKeys.png"); }
        }

        /// <summary>
        /// Unlike the other image properties, this path is fixed and does not use imageTagName.
        /// </summary>
        public BitmapSource MuPvwModeSchoonerAPvwKeys24
        {
            get { return BitmapImagePool.Instance.GetBitmapResource("Bitmaps/SportAPvwKeys24.png"); }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Index into MEListModel. Values below SystemResources.Frame.ME.Count select an ME, and
        /// the value ME.Count selects the final switcher-preview entry. The setter checks no range
        /// and reloads nothing; UpdateSelectedME does the reload for the new index.
        /// </summary>
        int selectedME = 0;
        public int SelectedME
        {
            get
            {
                return selectedME;
            }
            set
            {
                if (selectedME != value)
                {
                    selectedME = value;
                    OnPropertyChanged("SelectedME");
                }
            }
        }

        /// <summary>
        /// The MEListModel entry for SelectedME. InitializeMEListModel and UpdateSelectedME set it
        /// so that bindings follow the selection.
        /// </summary>
        private MEModel selectedModel;
        public MEModel SelectedModel
        {
            get
            {
                return selectedModel;
            }
            set
            {
                if (selectedModel != value)
                {
                    selectedModel = value;
                    OnPropertyChanged("SelectedModel");
                }
            }
        }

        /// <summary>
        /// Which single parameter group is checked: primary or secondary, safe area or crosshair,
        /// or None. It drives the checked flags in SelectedMEModel and which knob set is visible.
        /// </summary>
        E_SelectedParamGroup selectedParamGroup = E_SelectedParamGroup.None;
        public E_SelectedParamGroup SelectedParamGroup
        {
            get { return selectedParamGroup; }
            // The setter runs UpdateParamGroupIsChecked even when the value is unchanged, and it
            // raises no change notification for this property. Assigning the same group therefore
            // re-applies the checked flags and rebinds the knobs.
            set
            {
                if (selectedParamGroup != value)
                {
                    selectedParamGroup = value;
                }
                this.UpdateParamGroupIsChecked();
            }
        }

        /// <summary>
        /// Visible only for PriSafeArea and SecSafeArea; UpdateParamGroupIsChecked is the code that
        /// sets it.
        /// </summary>
        Visibility safeAreaKnobVisible = Visibility.Collapsed;
        public Visibility SafeAreaKnobVisible
        {
            get { return safeAreaKnobVisible; }
            set
            {
                if (safeAreaKnobVisible != value)
                {
                    safeAreaKnobVisible = value;
                    OnPropertyChanged("SafeAreaKnobVisible");
                }
            }
        }

        /// <summary>
        /// Visible only for PriCrosshair and SecCrosshair; UpdateParamGroupIsChecked is the code
        /// that sets it.
        /// </summary>
        Visibility crosshairKnobVisible = Visibility.Collapsed;
        public Visibility CrosshairKnobVisible
        {
            get { return crosshairKnobVisible; }
            set
            {
                if (crosshairKnobVisible != value)
                {
                    crosshairKnobVisible = value;
                    OnPropertyChanged("CrosshairKnobVisible");
                }
            }
        }

        /// <summary>
        /// The knob properties from here down are filled by the Update*Knobs methods and
        /// UpdateMEPri, from whichever device profile matches the checked group. Each *Property
        /// holds the DeviceProperty, and each *Value holds that property's current raw Property.
        /// </summary>
        DeviceProperty safeAreaTopProperty;
        public DeviceProperty SafeAreaTopProperty
        {
            get { return safeAreaTopProperty; }
            set
            {
                if (safeAreaTopProperty != value)
                {
                    safeAreaTopProperty = value;
                    OnPropertyChanged("SafeAreaTopProperty");
                }
            }
        }

        /// <summary>
        /// Typed as object, so != compares references. A freshly boxed value that equals the old
        /// one still counts as a change and raises PropertyChanged.
        /// </summary>
        object safeAreaTopValue;
        public object SafeAreaTopValue
        {
            get { return safeAreaTopValue; }
            set
            {
                if (safeAreaTopValue != value)
                {
                    safeAreaTopValue = value;
                    OnPropertyChanged("SafeAreaTopValue");
                }
            }
        }

        DeviceProperty safeAreaBottomProperty;
        public DeviceProperty SafeAreaBottomProperty
        {
            get { return safeAreaBottomProperty; }
            set
            {
                if (safeAreaBottomProperty != value)
                {
                    safeAreaBottomProperty = value;
                    OnPropertyChanged("SafeAreaBottomProperty");
                }
            }
        }

        object safeAreaBottomValue;
        public object SafeAreaBottomValue
        {
            get { return safeAreaBottomValue; }
            set
            {
                if (safeAreaBottomValue != value)
                {
                    safeAreaBottomValue = value;
                    OnPropertyChanged("SafeAreaBottomValue");
                }
            }
        }

        DeviceProperty safeAreaRightProperty;
        public DeviceProperty SafeAreaRightProperty
        {
            get { return safeAreaRightProperty; }
            set
            {
                if (safeAreaRightProperty != value)
                {
                    safeAreaRightProperty = value;
                    OnPropertyChanged("SafeAreaRightProperty");
                }
            }
        }

        object safeAreaRightValue;
        public object SafeAreaRightValue
        {
            get { return safeAreaRightValue; }
            set
            {
                if (safeAreaRightValue != value)
                {
                    safeAreaRightValue = value;
                    OnPropertyChanged("SafeAreaRightValue");
                }
            }
        }

        DeviceProperty safeAreaLeftProperty;
        public DeviceProperty SafeAreaLeftProperty
        {
            get { return safeAreaLeftProperty; }
            set
            {
                if (safeAreaLeftProperty != value)
                {
                    safeAreaLeftProperty = value;
                    OnPropertyChanged("SafeAreaLeftProperty");
                }
            }
        }

        object safeAreaLeftValue;
        public object SafeAreaLeftValue
        {
            get { return safeAreaLeftValue; }
            set
            {
                if (safeAreaLeftValue != value)
                {
                    safeAreaLeftValue = value;
                    OnPropertyChanged("SafeAreaLeftValue");
                }
            }
        }

        DeviceProperty crosshairHorzProperty;
        public DeviceProperty CrosshairHorzProperty
        {
            get { return crosshairHorzProperty; }
            set
            {
                if (crosshairHorzProperty != value)
                {
                    crosshairHorzProperty = value;
                    OnPropertyChanged("CrosshairHorzProperty");
                }
            }
        }

        object crosshairHorzValue;
        public object CrosshairHorzValue
        {
            get { return crosshairHorzValue; }
            set
            {
                if (crosshairHorzValue != value)
                {
                    crosshairHorzValue = value;
                    OnPropertyChanged("CrosshairHorzValue");
                }
            }
        }

        DeviceProperty crosshairVerProperty;
        public DeviceProperty CrosshairVerProperty
        {
            get { return crosshairVerProperty; }
            set
            {
                if (crosshairVerProperty != value)
                {
                    crosshairVerProperty = value;
                    OnPropertyChanged("CrosshairVerProperty");
                }
            }
        }

        object crosshairVerValue;
        public object CrosshairVerValue
        {
            get { return crosshairVerValue; }
            set
            {
                if (crosshairVerValue != value)
                {
                    crosshairVerValue = value;
                    OnPropertyChanged("CrosshairVerValue");
                }
            }
        }

        /// <summary>
        /// Set only by UpdateSWOptionReportList. It stays false until that method runs with a long
        /// enough option list.
        /// </summary>
        bool isMEViewerLicenseEnabled;
        public bool IsMEViewerLicenseEnabled
        {
            get { return isMEViewerLicenseEnabled; }
            set
            {
                if (isMEViewerLicenseEnabled != value)
                {
                    isMEViewerLicenseEnabled = value;
                    OnPropertyChanged("IsMEViewerLicenseEnabled");
                }
            }
        }

        /// <summary>
        /// Captured from Frame.Instance.IsSlapshot in the constructor. VisibleForSlapshot uses
        /// Hidden rather than Collapsed when this is true, so the hidden content keeps its layout
        /// space, and it raises no change notification of its own.
        /// </summary>
        bool isSlapshot;
        public Visibility VisibleForSlapshot
        {
            get { return isSlapshot ? Visibility.Hidden : Visibility.Visible; }
        }
        #endregion


        /// <summary>
        /// Holds the two slots built by InitializeSelectedMEModel. Index 0 shows the primary
        /// partition or the switcher preview, and index 1 shows the secondary partition.
        /// </summary>
        public ObservableCollection<SafeAreaModel> SelectedMEModel
        {
            get;
            private set;
        }
        /// <summary>
        /// One entry per ME, plus an extra entry at index ME.Count for the switcher preview. Each
        /// entry remembers its own primary and secondary preset selection (SelectedSafeAreaPri and
        /// SelectedSafeAreaSec).
        /// </summary>
        public ObservableCollection<MEModel> MEListModel
        {
            get;
            private set;
        }

        /// <summary>
        /// Initialize must run first because the lines after it index SelectedMEModel, which
        /// Initialize creates. Both slots start with the Action preset type before any device
        /// values are read.
        /// </summary>
        public UserSetups_SPSafeArea_ViewModel()
        {
            _instance = this;
            Initialize();
            KnobControls = new MMS_Knob_Control[5];
            MasterKnobControl = null;
            SelectedMEModel[0].Type = E_SelectedSafeArea.Action;
            SelectedMEModel[1].Type = E_SelectedSafeArea.Action;
            isSlapshot = Frame.Instance.IsSlapshot;
        }

        public static UserSetups_SPSafeArea_ViewModel Instance
        {
            get
            {
                // The lock stops two threads from each building an instance while _instance is
                // still null.
                lock (syncLock)
                {
                    return _instance ?? (_instance = new UserSetups_SPSafeArea_ViewModel());
                }
            }
        }

        /// <summary>
        /// Update multi pvw model
        /// </summary>
        public void UpdateMultiPvw()
        {
            // Refreshes the mode only when SelectedME is within MEPartitionPrimaries and its
            // MultiPvwMode value is present. Enum.Parse reads the value's text as a member name or
            // a number, and throws on text that is neither. The option-availability line after
            // this runs in every case, including for the switcher-preview entry.
            if (SelectedME < SystemResources.Frame.MEPartitionPrimaries.Count
                && SystemResources.Frame.MEPartitionPrimaries[SelectedME].MultiPvwMode.Property != null)
                MEListModel[SelectedME].MultiPvwMode = (E_MultiPvwMode)Enum.Parse(typeof(E_MultiPvwMode), SystemResources.Frame.MEPartitionPrimaries[SelectedME].MultiPvwMode.Property.ToString());
            MEListModel[SelectedME].MultiPvwOptionAvailable = Convert.ToBoolean(SystemResources.Frame.Sys_Global.MultiPvwOptionAvailable .Property);
        }

        /// <summary>
        /// Updates the safe area properties if he parameters changed in this page
        /// </summary>
        public void UpdateMEPriProperties()
        {
            // Order matters here. The slot and knob values must be loaded before
            // ReselectSafeAreaPri classifies them, and the classification must exist before
            // UpdateSelectedSafeArea copies it into the slots and adjusts the checked group. At
            // the switcher-preview index the loaders do nothing, but the reselect still records
            // slot 0's type for that entry.
            UpdateMEPri();
            UpdateMEPriKnobs();
            ReselectSafeAreaPri();
            UpdateSelectedSafeArea();

        }

        /// <summary>
        /// Updates the safe area properties if he parameters changed in this page
        /// </summary>
        public void UpdateMESecProperties()
        {
            // Same order as the primary path, applied to slot 1 and the secondary partition.
            UpdateMESec();
            UpdateMESecKnobs();
            ReselectSafeAreaSec();
            UpdateSelectedSafeArea();
        }

        /// <summary>
        /// Updates the safe area properties if he parameters changed in this page
        /// </summary>
        public void UpdateSwPvwProperties()
        {
            // The switcher preview shares slot 0 and the primary selection, so the primary
            // reselect is the one used here.
            UpdateSwPvw();
            UpdateSwPvwKnobs();
            ReselectSafeAreaPri();
            UpdateSelectedSafeArea();
        }
        
        /// <summary>
        /// Updates information on the selected me when switching mes
        /// </summary>
        public void UpdateSelectedME()
        {
            // Runs the loaders for all three sources, and their index guards decide which ones
            // act. For an ME index, only the primary and secondary loaders act; for index
            // ME.Count, only the switcher-preview loaders act. Reselection and the safe-area sync
            // follow.
            UpdateMEPri();
            UpdateMESec();
            UpdateSwPvw();
            UpdateMEPriKnobs();
            UpdateMESecKnobs();
            UpdateSwPvwKnobs();
            ReselectSafeAreaSec();
            ReselectSafeAreaPri();
            UpdateSelectedSafeArea();
            // SelectedModel changes after the reselect steps, so bindings on the new entry already
            // see its updated preset choices; the multi-preview state is refreshed last.
            SelectedModel = MEListModel[SelectedME];
            UpdateMultiPvw();
        }

        /// <summary>
        /// Updates the selected param group
        /// </summary>
        /// <param name="index"></param>
        public void UpdateSelectedParamGroup(int index)
        {
            // Syncs the slot types and any automatically chosen group first, so the explicit group
            // set on the next line wins. Enum.Parse on index.ToString() maps the number to the
            // enum value with that number. A number with no named member still parses, matches no
            // branch in UpdateParamGroupIsChecked, and only triggers the knob rebind.
            UpdateSelectedSafeArea();
            SelectedParamGroup = (E_SelectedParamGroup)Enum.Parse(typeof(E_SelectedParamGroup), index.ToString());
        }

        /// <summary>
        /// Updates the entire safe area options
        /// </summary>
        /// <param name="index"></param>
        public void UpdateSelectedSafeArea(int index)
        {
            // Writes the preset edges for both partitions of SelectedME to the device, after first
            // syncing the slot types. At the switcher-preview index only the Pri call has an
            // effect, because SetSafeAreaParameters has no Sec profile there.
            UpdateSelectedSafeArea();
            SetSafeAreaParameters(E_PartitionType.Pri, MEListModel[SelectedME].SelectedSafeAreaPri);
            SetSafeAreaParameters(E_PartitionType.Sec, MEListModel[SelectedME].SelectedSafeAreaSec);
        }

        /// <summary>
        /// Updates for EBU Title safe area
        /// </summary>
        public void UpdateIsEBUTitleEnabled()
        {
            // A null VideoAspect value leaves both flags as they are. 16x9 disables the EBU title
            // choice in both slots, and any other aspect enables it. ReselectSafeArea picks its
            // preset table from this flag, while the GetSafeArea*Param methods make the same 16x9
            // split from the aspect directly.
            var videoAspectProperty = SystemResources.Frame.SystemConfig.VideoAspect as DeviceProperty;
            if (videoAspectProperty.Property != null)
            {
                if (((eVideoAspect)Enum.Parse(typeof(eVideoAspect), (videoAspectProperty.Property).ToString())).Equals(eVideoAspect.E_Aspect_16x9))
                {
                    SelectedMEModel[0].IsEBUTitleEnabled = false;
                    SelectedMEModel[1].IsEBUTitleEnabled = false;
                }
                else
                {
                    SelectedMEModel[0].IsEBUTitleEnabled = true;
                    SelectedMEModel[1].IsEBUTitleEnabled = true;
                }
            }
        }

        /// <summary>
        /// Update ME Viewer license
        /// </summary>
        public void UpdateSWOptionReportList()
        {
            // The as cast yields null when ItemList is not a List<SoftwareOptItem>. That case, or
            // a list of eight or fewer items, leaves IsMEViewerLicenseEnabled unchanged. Otherwise
            // the flag mirrors MEViewerEnabled of the item at index 8.
            List<Devices.ListSoftwareOpt.SoftwareOptItem> softwareOptionList = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as List<Devices.ListSoftwareOpt.SoftwareOptItem>;
            if (softwareOptionList != null && softwareOptionList.Count > 8)
            {
                if (softwareOptionList[8].MEViewerEnabled)
                {
                    IsMEViewerLicenseEnabled = true;
                }
                else
                {
                    IsMEViewerLicenseEnabled = false;
                }
            }
        }

        /// <summary>
        /// Initialize the ME list and safe area models
        /// </summary>
        private void Initialize()
        {
            InitializeMEListModel();
            InitializeSelectedMEModel();
        }

        /// <summary>
        /// Initialize MEListModel
        /// </summary>
        private void InitializeMEListModel()
        {
            // The loop adds one entry per ME, passing each entry's position as the first
            // constructor argument. The extra entry after the loop receives ME.Count, the value
            // that the switcher-preview guards test for. With no MEs, index 0 is that extra entry
            // and becomes SelectedModel.
            MEListModel = new ObservableCollection<MEModel>();
            for (int i = 0; i < SystemResources.Frame.ME.Count; i++)
            {
                MEListModel.Add(new MEModel(i, this));
            }
            MEListModel.Add(new MEModel(SystemResources.Frame.ME.Count, this));
            SelectedModel = MEListModel[0];
        }

        /// <summary>
        /// Sets the safe area top, bottom, right and left values based upon selected safe area
        /// </summary>
        /// <param name="selectedSafeArea"></param>
        private void SetSafeAreaParameters(E_PartitionType type, E_SelectedSafeArea selectedSafeArea)
        {
            // Accepts indexes from 0 through ME.Count inclusive. Below ME.Count, the partition
            // type picks the primary or the secondary profile; at ME.Count, only a non-Sec type
            // maps to SwPvw. Any other combination leaves sourceModel null, and nothing is
            // written.
            if (SelectedME <= SystemResources.Frame.ME.Count && SelectedME >= 0)
            {
                SuiteProfileForDevice sourceModel = null;
                if (SelectedME < SystemResources.Frame.ME.Count)
                {
                    if (type.Equals(E_PartitionType.Pri))
                    {
                        sourceModel = SystemResources.Frame.MEPartitionPrimaries[SelectedME];
                    }
                    else if (type.Equals(E_PartitionType.Sec))
                    {
                        sourceModel = SystemResources.Frame.MEPartitionSecondaries[SelectedME];
                    }
                }
                else if (type != E_PartitionType.Sec)
                {
                    sourceModel = SystemResources.Frame.SwPvw;
                }

                if (sourceModel != null)
                {
                    // Each edge is replaced by its preset for selectedSafeArea, or kept at its
                    // current device value when the selection has no preset for the current
                    // aspect. Example: on a non-16x9 aspect with EBUTitle, top, bottom, right and
                    // left become 8.1, -8.1, 12.8 and -12.8.
                    sourceModel.SafeAreaTop.Property = GetSafeAreaTopParam(selectedSafeArea, sourceModel.SafeAreaTop);
                    sourceModel.SafeAreaBottom.Property = GetSafeAreaBottomParam(selectedSafeArea, sourceModel.SafeAreaBottom);
                    sourceModel.SafeAreaRight.Property = GetSafeAreaRightParam(selectedSafeArea, sourceModel.SafeAreaRight);
                    sourceModel.SafeAreaLeft.Property = GetSafeAreaLeftParam(selectedSafeArea, sourceModel.SafeAreaLeft);
                }
            }
        }

        /// <summary>
        /// Gets the safe area top value based on selected safe area
        /// </summary>
        /// <param name="selectedSafeArea"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object GetSafeAreaTopParam(E_SelectedSafeArea selectedSafeArea, object value)
        {
            // Starts from the 16x9 Action value 2.79 as a CplClient.Float. It replaces that with
            // the current device value when one exists, and only then overrides it from the preset
            // table when the video aspect is known. Selections missing from the table for the
            // current aspect return the current device value unchanged, so a custom area is kept.
            // These include UserSafeArea, None, and EBUTitle on 16x9.
            DoubleToObjectConverter converter = new DoubleToObjectConverter();
            Type targetType = typeof(CplClient.Float);
            object ret = converter.Convert(2.79, targetType, null, null);

            var deviceProperty = value as DeviceProperty;
            if (deviceProperty.Property != null)
            {
                ret = deviceProperty.Property;
            }

            var videoAspectProperty = SystemResources.Frame.SystemConfig.VideoAspect as DeviceProperty;
            if (videoAspectProperty.Property != null)
            {

                // The aspect value's text is parsed into eVideoAspect. Only E_Aspect_16x9 uses the
                // first table; every other aspect uses the second.
                if (((eVideoAspect)Enum.Parse(typeof(eVideoAspect), (videoAspectProperty.Property).ToString())).Equals(eVideoAspect.E_Aspect_16x9))
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(2.79, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                            ret = converter.Convert(2.7, targetType, null, null);
                            break;
                    }
                }
                else
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(8.37, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                        case E_SelectedSafeArea.EBUTitle:
                            ret = converter.Convert(8.1, targetType, null, null);
                            break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Gets the safe area bottom value based on selected safe area
        /// </summary>
        /// <param name="selectedSafeArea"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private object GetSafeAreaBottomParam(E_SelectedSafeArea selectedSafeArea, object value)
        {
            // Mirrors GetSafeAreaTopParam with the sign flipped: the bottom edge is the negative
            // of the top for each preset. Examples are -2.79 for Action on 16x9, and -8.1 for
            // either title preset on other aspects.
            DoubleToObjectConverter converter = new DoubleToObjectConverter();
            Type targetType = typeof(CplClient.Float);
            object ret = converter.Convert(-2.79, targetType, null, null);

            var deviceProperty = value as DeviceProperty;
            if (deviceProperty.Property != null)
            {
                ret = deviceProperty.Property;
            }
            var videoAspectProperty = SystemResources.Frame.SystemConfig.VideoAspect as DeviceProperty;
            if (videoAspectProperty.Property != null)
            {

                if (((eVideoAspect)Enum.Parse(typeof(eVideoAspect), (videoAspectProperty.Property).ToString())).Equals(eVideoAspect.E_Aspect_16x9))
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(-2.79, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                            ret = converter.Convert(-2.7, targetType, null, null);
                            break;
                    }
                }
                else
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(-8.37, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                        case E_SelectedSafeArea.EBUTitle:
                            ret = converter.Convert(-8.1, targetType, null, null);
                            break;
                    }
                }
            }
            return ret;
        }
        /// <summary>
        /// Same flow as GetSafeAreaTopParam, for the right edge. On non-16x9 aspects the two title
        /// presets differ only in width: SMPTETitle gives 14.4 and EBUTitle gives 12.8, while both
        /// share the height 8.1. On 16x9, EBUTitle has no entry, so the current value is kept.
        /// </summary>
        private object GetSafeAreaRightParam(E_SelectedSafeArea selectedSafeArea, object value)
        {
            DoubleToObjectConverter converter = new DoubleToObjectConverter();
            Type targetType = typeof(CplClient.Float);
            object ret = converter.Convert(3.72, targetType, null, null);

            var deviceProperty = value as DeviceProperty;
            if (deviceProperty.Property != null)
            {
                ret = deviceProperty.Property;
            }
            var videoAspectProperty = SystemResources.Frame.SystemConfig.VideoAspect as DeviceProperty;
            if (videoAspectProperty.Property != null)
            {

                if (((eVideoAspect)Enum.Parse(typeof(eVideoAspect), (videoAspectProperty.Property).ToString())).Equals(eVideoAspect.E_Aspect_16x9))
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(3.72, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                            ret = converter.Convert(3.6, targetType, null, null);
                            break;
                    }
                }
                else
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(14.88, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                            ret = converter.Convert(14.4, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.EBUTitle:
                            ret = converter.Convert(12.8, targetType, null, null);
                            break;
                    }

                }
            }
            return ret;
        }
        /// <summary>
        /// Negative counterpart of GetSafeAreaRightParam: -3.72 and -3.6 on 16x9, and -14.88, -14.4
        /// and -12.8 on other aspects. Together with the right edge, this keeps each preset
        /// horizontally symmetric, matching the paired values that ReselectSafeArea tests.
        /// </summary>
        private object GetSafeAreaLeftParam(E_SelectedSafeArea selectedSafeArea, object value)
        {
            DoubleToObjectConverter converter = new DoubleToObjectConverter();
            Type targetType = typeof(CplClient.Float);
            object ret = converter.Convert(-3.72, targetType, null, null);

            var deviceProperty = value as DeviceProperty;
            if (deviceProperty.Property != null)
            {
                ret = deviceProperty.Property;
            }
            
            var videoAspectProperty = SystemResources.Frame.SystemConfig.VideoAspect as DeviceProperty;
            if (videoAspectProperty.Property != null)
            {
                if (((eVideoAspect)Enum.Parse(typeof(eVideoAspect), (videoAspectProperty.Property).ToString())).Equals(eVideoAspect.E_Aspect_16x9))
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(-3.72, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                            ret = converter.Convert(-3.6, targetType, null, null);
                            break;
                    }
                }
                else
                {
                    switch (selectedSafeArea)
                    {
                        case E_SelectedSafeArea.Action:
                            ret = converter.Convert(-14.88, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.SMPTETitle:
                            ret = converter.Convert(-14.4, targetType, null, null);
                            break;
                        case E_SelectedSafeArea.EBUTitle:
                            ret = converter.Convert(-12.8, targetType, null, null);
                            break;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Initialize SelectedMEModel
        /// </summary>
        private void InitializeSelectedMEModel()
        {
            // Slot 0 is built with 0 and slot 1 with 1, and the rest of the class addresses the
            // slots only by these positions.
            SelectedMEModel = new ObservableCollection<SafeAreaModel>();
            SelectedMEModel.Add(new SafeAreaModel(0, this));
            SelectedMEModel.Add(new SafeAreaModel(1, this));
        }

        /// <summary>
        /// Updates the values of safe area
        /// </summary>
        public void UpdateSelectedSafeArea()
        {
            // Only the MEListModel entry whose MEIndex equals SelectedME is used; if no entry
            // matches, nothing changes.
            foreach (var m in MEListModel)
            {
                if (m.MEIndex.Equals(SelectedME))
                {
                    // Copies the stored preset choices into the slots, so the page shows what
                    // ReselectSafeAreaPri and ReselectSafeAreaSec last recorded.
                    SelectedMEModel[0].Type = m.SelectedSafeAreaPri;
                    SelectedMEModel[1].Type = m.SelectedSafeAreaSec;
                    // If Safe Area is selected and there isn't any overlapping parameter group, 
                    // automatically select Safe Area param group
                    if (m.SelectedSafeAreaPri.Equals(E_SelectedSafeArea.UserSafeArea) &&
                        SelectedMEModel[1].SafeAreaParamChecked.Equals(false) &&
                        SelectedMEModel[0].CrosshairParamChecked.Equals(false) &&
                        SelectedMEModel[1].CrosshairParamChecked.Equals(false))
                    {
                        // The break skips the secondary check entirely, so a custom primary area
                        // takes precedence. Setting SelectedParamGroup also runs
                        // UpdateParamGroupIsChecked, which re-applies all four checked flags to
                        // match PriSafeArea.
                        SelectedMEModel[0].SafeAreaParamChecked = true;
                        SelectedParamGroup = E_SelectedParamGroup.PriSafeArea;
                        break;
                    }
                    else
                    {
                        // When the primary is not a custom area, a PriSafeArea group is dropped to
                        // None. That clears every checked flag and collapses both knob sets.
                        SelectedMEModel[1].SafeAreaParamChecked = false;
                        if (SelectedParamGroup.Equals(E_SelectedParamGroup.PriSafeArea))
                        {
                            SelectedParamGroup = E_SelectedParamGroup.None;
                        }
                    }
                    // If Safe Area is selected and there isn't any overlapping parameter group, 
                    // automatically select Safe Area param group
                    if (m.SelectedSafeAreaSec.Equals(E_SelectedSafeArea.UserSafeArea) &&
                        SelectedMEModel[0].SafeAreaParamChecked.Equals(false) &&
                        SelectedMEModel[0].CrosshairParamChecked.Equals(false) &&
                        SelectedMEModel[1].CrosshairParamChecked.Equals(false))
                    {
                        // The final flags come from the SecSafeArea assignment: it runs
                        // UpdateParamGroupIsChecked, which leaves slot 0 unchecked and checks slot
                        // 1's safe-area group. Example: with primary Action, secondary
                        // UserSafeArea and nothing checked, slot 1 ends up checked and the
                        // safe-area knobs become visible.
                        SelectedMEModel[0].SafeAreaParamChecked = true;
                        SelectedParamGroup = E_SelectedParamGroup.SecSafeArea;
                    }
                    else
                    {
                        // Same fallback as for the primary: a SecSafeArea group is dropped to None
                        // when the secondary is not a custom area.
                        SelectedMEModel[1].SafeAreaParamChecked = false;
                        if (SelectedParamGroup.Equals(E_SelectedParamGroup.SecSafeArea))
                        {
                            SelectedParamGroup = E_SelectedParamGroup.None;
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Updates the isChecked
        /// </summary>
        private void UpdateParamGroupIsChecked()
        {
            // Maps the group to at most one checked flag across the two slots and shows the
            // matching knob set. Collapsed knob properties keep their last values. A group value
            // that matches no branch changes no flags.
            if (SelectedParamGroup.Equals(E_SelectedParamGroup.None))
            {
                SelectedMEModel[0].SafeAreaParamChecked = false;
                SelectedMEModel[0].CrosshairParamChecked = false;
                SelectedMEModel[1].SafeAreaParamChecked = false;
                SelectedMEModel[1].CrosshairParamChecked = false;
                SafeAreaKnobVisible = Visibility.Collapsed;
                CrosshairKnobVisible = Visibility.Collapsed;
            }
            else if (SelectedParamGroup.Equals(E_SelectedParamGroup.PriSafeArea))
            {
                SelectedMEModel[0].SafeAreaParamChecked = true;
                SelectedMEModel[0].CrosshairParamChecked = false;
                SelectedMEModel[1].SafeAreaParamChecked = false;
                SelectedMEModel[1].CrosshairParamChecked = false;
                SafeAreaKnobVisible = Visibility.Visible;
                CrosshairKnobVisible = Visibility.Collapsed;
            }
            else if (SelectedParamGroup.Equals(E_SelectedParamGroup.SecSafeArea))
            {
                SelectedMEModel[0].SafeAreaParamChecked = false;
                SelectedMEModel[0].CrosshairParamChecked = false;
                SelectedMEModel[1].SafeAreaParamChecked = true;
                SelectedMEModel[1].CrosshairParamChecked = false;
                SafeAreaKnobVisible = Visibility.Visible;
                CrosshairKnobVisible = Visibility.Collapsed;
            }
            else if (SelectedParamGroup.Equals(E_SelectedParamGroup.PriCrosshair))
            {
                SelectedMEModel[0].SafeAreaParamChecked = false;
                SelectedMEModel[0].CrosshairParamChecked = true;
                SelectedMEModel[1].SafeAreaParamChecked = false;
                SelectedMEModel[1].CrosshairParamChecked = false;
                SafeAreaKnobVisible = Visibility.Collapsed;
                CrosshairKnobVisible = Visibility.Visible;
            }
            else if (SelectedParamGroup.Equals(E_SelectedParamGroup.SecCrosshair))
            {
                SelectedMEModel[0].SafeAreaParamChecked = false;
                SelectedMEModel[0].CrosshairParamChecked = false;
                SelectedMEModel[1].SafeAreaParamChecked = false;
                SelectedMEModel[1].CrosshairParamChecked = true;
                SafeAreaKnobVisible = Visibility.Collapsed;
                CrosshairKnobVisible = Visibility.Visible;
            }
            // All three sources are rebound so the knob properties follow the newly checked
            // partition. Each method acts only when SelectedME and the group fit its own source.
            UpdateMEPriKnobs();
            UpdateMESecKnobs();
            UpdateSwPvwKnobs();
        }

        /// <summary>
        /// Updates the first safe area in the list
        /// </summary>
        private void UpdateMEPri()
        {
            // Applies only to real ME indexes; for the switcher-preview index, UpdateSwPvw fills
            // slot 0 instead.
            if (SelectedME < SystemResources.Frame.ME.Count && SelectedME >= 0)
            {
                SuiteProfileForDevice meModel = SystemResources.Frame.MEPartitionPrimaries[SelectedME];
                // All eight device values must be present. If any is still null, slot 0 keeps its
                // previous contents instead of mixing old and new values.
                if ((meModel.SafeAreaTop.Property != null)
                    && (meModel.SafeAreaBottom.Property != null)
                    && (meModel.SafeAreaLeft.Property != null)
                    && (meModel.SafeAreaRight.Property != null)
                    && (meModel.SafeUserLineHorizontal.Property != null)
                    && (meModel.SafeUserLineVertical.Property != null)
                    && (meModel.SafeTitleOn.Property != null)
                    && (meModel.SafeUserLinesOn.Property != null))
                {
                    SelectedMEModel[0].SafeAreaTop = meModel.SafeAreaTop.Property.ToString();
                    SelectedMEModel[0].SafeAreaBottom = meModel.SafeAreaBottom.Property.ToString();
                    SelectedMEModel[0].SafeAreaRight = meModel.SafeAreaRight.Property.ToString();
                    SelectedMEModel[0].SafeAreaLeft = meModel.SafeAreaLeft.Property.ToString();
                    // These float copies are the values ReselectSafeArea compares against its
                    // preset tables.
                    SelectedMEModel[0].SafeAreaTopValue = Convert.ToSingle(meModel.SafeAreaTop.Property.ToString());
                    SelectedMEModel[0].SafeAreaBottomValue = Convert.ToSingle(meModel.SafeAreaBottom.Property.ToString());
                    SelectedMEModel[0].SafeAreaRightValue = Convert.ToSingle(meModel.SafeAreaRight.Property.ToString());
                    SelectedMEModel[0].SafeAreaLeftValue = Convert.ToSingle(meModel.SafeAreaLeft.Property.ToString());
                    SelectedMEModel[0].CrosshairHorz = meModel.SafeUserLineHorizontal.Property.ToString();
                    SelectedMEModel[0].CrosshairVer = meModel.SafeUserLineVertical.Property.ToString();
                    SelectedMEModel[0].SafeAreaOn = Convert.ToBoolean(meModel.SafeTitleOn.Property);
                    SelectedMEModel[0].CrosshairOn = Convert.ToBoolean(meModel.SafeUserLinesOn.Property);
                    SelectedMEModel[0].PartitionIndex = (int)E_PartitionType.Pri;
                    // The title comes from the localization XML by XPath. Setting the title and
                    // visibility here restores the primary label after the switcher-preview entry
                    // has relabelled slot 0.
                    SelectedMEModel[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PrimaryPreviewpA").InnerText;
                    SelectedMEModel[0].IsVisible = Visibility.Visible;
                    // Repeats the UpdateMEPriKnobs binding, so a primary group gets its knob
                    // values in the same pass as the slot refresh.
                    if (SelectedParamGroup.Equals(E_SelectedParamGroup.PriSafeArea) ||
                        SelectedParamGroup.Equals(E_SelectedParamGroup.PriCrosshair))
                    {
                        SafeAreaTopProperty = meModel.SafeAreaTop as DeviceProperty;
                        SafeAreaTopValue = meModel.SafeAreaTop.Property;
                        SafeAreaBottomProperty = meModel.SafeAreaBottom as DeviceProperty;
                        SafeAreaBottomValue = meModel.SafeAreaBottom.Property;
                        SafeAreaLeftProperty = meModel.SafeAreaLeft as DeviceProperty;
                        SafeAreaLeftValue = meModel.SafeAreaLeft.Property;
                        SafeAreaRightProperty = meModel.SafeAreaRight as DeviceProperty;
                        SafeAreaRightValue = meModel.SafeAreaRight.Property;
                        CrosshairHorzProperty = meModel.SafeUserLineHorizontal as DeviceProperty;
                        CrosshairHorzValue = meModel.SafeUserLineHorizontal.Property;
                        CrosshairVerProperty = meModel.SafeUserLineVertical as DeviceProperty;
                        CrosshairVerValue = meModel.SafeUserLineVertical.Property;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the selected safe area knob
        /// </summary>
        private void UpdateMEPriKnobs()
        {
            // Binds the shared knob properties to the primary profile only while a primary group
            // is selected; otherwise they stay bound to whichever source set them last. Unlike
            // UpdateMEPri, it does not need the on/off values.
            if (SelectedME < SystemResources.Frame.ME.Count && SelectedME >= 0)
            {
                SuiteProfileForDevice meModel = SystemResources.Frame.MEPartitionPrimaries[SelectedME];
                if ((meModel.SafeAreaTop.Property != null)
                    && (meModel.SafeAreaBottom.Property != null)
                    && (meModel.SafeAreaLeft.Property != null)
                    && (meModel.SafeAreaRight.Property != null)
                    && (meModel.SafeUserLineHorizontal.Property != null)
                    && (meModel.SafeUserLineVertical.Property != null))
                {
                    if (SelectedParamGroup.Equals(E_SelectedParamGroup.PriSafeArea) ||
                        SelectedParamGroup.Equals(E_SelectedParamGroup.PriCrosshair))
                    {
                        SafeAreaTopProperty = meModel.SafeAreaTop as DeviceProperty;
                        SafeAreaTopValue = meModel.SafeAreaTop.Property;
                        SafeAreaBottomProperty = meModel.SafeAreaBottom as DeviceProperty;
                        SafeAreaBottomValue = meModel.SafeAreaBottom.Property;
                        SafeAreaLeftProperty = meModel.SafeAreaLeft as DeviceProperty;
                        SafeAreaLeftValue = meModel.SafeAreaLeft.Property;
                        SafeAreaRightProperty = meModel.SafeAreaRight as DeviceProperty;
                        SafeAreaRightValue = meModel.SafeAreaRight.Property;
                        CrosshairHorzProperty = meModel.SafeUserLineHorizontal as DeviceProperty;
                        CrosshairHorzValue = meModel.SafeUserLineHorizontal.Property;
                        CrosshairVerProperty = meModel.SafeUserLineVertical as DeviceProperty;
                        CrosshairVerValue = meModel.SafeUserLineVertical.Property;
                    }
                }
            }
        }

        /// <summary>
        /// Secondary counterpart of UpdateMEPriKnobs. It binds the knob properties to
        /// MEPartitionSecondaries[SelectedME] only for SecSafeArea or SecCrosshair, and only when
        /// all six edge and line values are present.
        /// </summary>
        private void UpdateMESecKnobs()
        {
            if (SelectedME < SystemResources.Frame.ME.Count && SelectedME >= 0)
            {
                SuiteProfileForDevice meModel = SystemResources.Frame.MEPartitionSecondaries[SelectedME];
                if ((meModel.SafeAreaTop.Property != null)
                    && (meModel.SafeAreaBottom.Property != null)
                    && (meModel.SafeAreaLeft.Property != null)
                    && (meModel.SafeAreaRight.Property != null)
                    && (meModel.SafeUserLineHorizontal.Property != null)
                    && (meModel.SafeUserLineVertical.Property != null))
                {
                    if (SelectedParamGroup.Equals(E_SelectedParamGroup.SecSafeArea) ||
                        SelectedParamGroup.Equals(E_SelectedParamGroup.SecCrosshair))
                    {
                        SafeAreaTopProperty = meModel.SafeAreaTop as DeviceProperty;
                        SafeAreaTopValue = meModel.SafeAreaTop.Property;
                        SafeAreaBottomProperty = meModel.SafeAreaBottom as DeviceProperty;
                        SafeAreaBottomValue = meModel.SafeAreaBottom.Property;
                        SafeAreaLeftProperty = meModel.SafeAreaLeft as DeviceProperty;
                        SafeAreaLeftValue = meModel.SafeAreaLeft.Property;
                        SafeAreaRightProperty = meModel.SafeAreaRight as DeviceProperty;
                        SafeAreaRightValue = meModel.SafeAreaRight.Property;
                        CrosshairHorzProperty = meModel.SafeUserLineHorizontal as DeviceProperty;
                        CrosshairHorzValue = meModel.SafeUserLineHorizontal.Property;
                        CrosshairVerProperty = meModel.SafeUserLineVertical as DeviceProperty;
                        CrosshairVerValue = meModel.SafeUserLineVertical.Property;
                    }
                }
            }
        }

        /// <summary>
        /// For the switcher-preview index, binds the knob properties to SwPvw. It responds to the
        /// primary groups because the switcher preview occupies slot 0.
        /// </summary>
        private void UpdateSwPvwKnobs()
        {
            if (SelectedME >= SystemResources.Frame.ME.Count)
            {
                SuiteProfileForDevice meModel = SystemResources.Frame.SwPvw;
                if ((meModel.SafeAreaTop.Property != null)
                    && (meModel.SafeAreaBottom.Property != null)
                    && (meModel.SafeAreaLeft.Property != null)
                    && (meModel.SafeAreaRight.Property != null)
                    && (meModel.SafeUserLineHorizontal.Property != null)
                    && (meModel.SafeUserLineVertical.Property != null))
                {
                    if (SelectedParamGroup.Equals(E_SelectedParamGroup.PriSafeArea) ||
                        SelectedParamGroup.Equals(E_SelectedParamGroup.PriCrosshair))
                    {
                        SafeAreaTopProperty = meModel.SafeAreaTop as DeviceProperty;
                        SafeAreaTopValue = meModel.SafeAreaTop.Property;
                        SafeAreaBottomProperty = meModel.SafeAreaBottom as DeviceProperty;
                        SafeAreaBottomValue = meModel.SafeAreaBottom.Property;
                        SafeAreaLeftProperty = meModel.SafeAreaLeft as DeviceProperty;
                        SafeAreaLeftValue = meModel.SafeAreaLeft.Property;
                        SafeAreaRightProperty = meModel.SafeAreaRight as DeviceProperty;
                        SafeAreaRightValue = meModel.SafeAreaRight.Property;
                        CrosshairHorzProperty = meModel.SafeUserLineHorizontal as DeviceProperty;
                        CrosshairHorzValue = meModel.SafeUserLineHorizontal.Property;
                        CrosshairVerProperty = meModel.SafeUserLineVertical as DeviceProperty;
                        CrosshairVerValue = meModel.SafeUserLineVertical.Property;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the second safe area in the list
        /// </summary>
        private void UpdateMESec()
        {
            // Same guards as UpdateMEPri, plus a present PreviewCSelect value. If any of the nine
            // values is missing, slot 1 is left untouched.
            if (SelectedME < SystemResources.Frame.ME.Count && SelectedME >= 0)
            {
                SuiteProfileForDevice meModel = SystemResources.Frame.MEPartitionSecondaries[SelectedME];
                if ((meModel.SafeAreaTop.Property != null)
                    && (meModel.SafeAreaBottom.Property != null)
                    && (meModel.SafeAreaLeft.Property != null)
                    && (meModel.SafeAreaRight.Property != null)
                    && (meModel.SafeUserLineHorizontal.Property != null)
                    && (meModel.SafeUserLineVertical.Property != null)
                    && (meModel.SafeTitleOn.Property != null)
                    && (meModel.SafeUserLinesOn.Property != null)
                    && (meModel.PreviewCSelect.Property != null))
                {
                    SelectedMEModel[1].SafeAreaTop = meModel.SafeAreaTop.Property.ToString();
                    SelectedMEModel[1].SafeAreaBottom = meModel.SafeAreaBottom.Property.ToString();
                    SelectedMEModel[1].SafeAreaRight = meModel.SafeAreaRight.Property.ToString();
                    SelectedMEModel[1].SafeAreaLeft = meModel.SafeAreaLeft.Property.ToString();
                    SelectedMEModel[1].SafeAreaTopValue = Convert.ToSingle(meModel.SafeAreaTop.Property.ToString());
                    SelectedMEModel[1].SafeAreaBottomValue = Convert.ToSingle(meModel.SafeAreaBottom.Property.ToString());
                    SelectedMEModel[1].SafeAreaRightValue = Convert.ToSingle(meModel.SafeAreaRight.Property.ToString());
                    SelectedMEModel[1].SafeAreaLeftValue = Convert.ToSingle(meModel.SafeAreaLeft.Property.ToString());
                    SelectedMEModel[1].CrosshairHorz = meModel.SafeUserLineHorizontal.Property.ToString();
                    SelectedMEModel[1].CrosshairVer = meModel.SafeUserLineVertical.Property.ToString();
                    SelectedMEModel[1].SafeAreaOn = Convert.ToBoolean(meModel.SafeTitleOn.Property);
                    SelectedMEModel[1].CrosshairOn = Convert.ToBoolean(meModel.SafeUserLinesOn.Property);
                    SelectedMEModel[1].PartitionIndex = (int)E_PartitionType.Sec;
                    SelectedMEModel[1].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/SecondaryPreviewpB").InnerText;
                    // Showing slot 1 again undoes the hiding done by UpdateSwPvw when moving from
                    // the switcher-preview entry back to an ME.
                    SelectedMEModel[1].IsVisible = Visibility.Visible;
                    // Enum.ToObject converts the raw value to E_PreviewCSelect without checking
                    // that a named member exists for it.
                    SelectedMEModel[1].PreviewCSelectValue = (E_PreviewCSelect)Enum.ToObject(typeof(E_PreviewCSelect), meModel.PreviewCSelect.Property);
                }
            }
        }

        /// <summary>
        /// Updates the switcher preview safe area
        /// </summary>
        private void UpdateSwPvw()
        {
            // Only the extra entry past the last ME reaches this branch.
            if (SelectedME >= SystemResources.Frame.ME.Count)
            {
                SuiteProfileForDevice meModel = SystemResources.Frame.SwPvw;
                if ((meModel.SafeAreaTop.Property != null)
                    && (meModel.SafeAreaBottom.Property != null)
                    && (meModel.SafeAreaLeft.Property != null)
                    && (meModel.SafeAreaRight.Property != null)
                    && (meModel.SafeUserLineHorizontal.Property != null)
                    && (meModel.SafeUserLineVertical.Property != null)
                    && (meModel.SafeTitleOn.Property != null)
                    && (meModel.SafeUserLinesOn.Property != null))
                {
                    SelectedMEModel[0].SafeAreaTop = meModel.SafeAreaTop.Property.ToString();
                    SelectedMEModel[0].SafeAreaBottom = meModel.SafeAreaBottom.Property.ToString();
                    SelectedMEModel[0].SafeAreaRight = meModel.SafeAreaRight.Property.ToString();
                    SelectedMEModel[0].SafeAreaLeft = meModel.SafeAreaLeft.Property.ToString();
                    SelectedMEModel[0].SafeAreaTopValue = Convert.ToSingle(meModel.SafeAreaTop.Property.ToString());
                    SelectedMEModel[0].SafeAreaBottomValue = Convert.ToSingle(meModel.SafeAreaBottom.Property.ToString());
                    SelectedMEModel[0].SafeAreaRightValue = Convert.ToSingle(meModel.SafeAreaRight.Property.ToString());
                    SelectedMEModel[0].SafeAreaLeftValue = Convert.ToSingle(meModel.SafeAreaLeft.Property.ToString());
                    SelectedMEModel[0].CrosshairHorz = meModel.SafeUserLineHorizontal.Property.ToString();
                    SelectedMEModel[0].CrosshairVer = meModel.SafeUserLineVertical.Property.ToString();
                    SelectedMEModel[0].SafeAreaOn = Convert.ToBoolean(meModel.SafeTitleOn.Property);
                    SelectedMEModel[0].CrosshairOn = Convert.ToBoolean(meModel.SafeUserLinesOn.Property);
                    // Both slots carry the SwPrv partition index and slot 1 is collapsed, so the
                    // page shows a single preview driven by the primary-side groups.
                    SelectedMEModel[0].PartitionIndex = (int)E_PartitionType.SwPrv;
                    SelectedMEModel[1].PartitionIndex = (int)E_PartitionType.SwPrv;
                    SelectedMEModel[0].Title = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/SwitchPreview").InnerText;
                    SelectedMEModel[0].IsVisible = Visibility.Visible;
                    SelectedMEModel[1].IsVisible = Visibility.Collapsed;
                }
            }
        }

        /// <summary>
        /// Compares safe area values to determine which safe area is selected
        /// Since two pgm or pvw rasters have the same safe area settings, this function will continuously update
        /// </summary>
        private void ReselectSafeArea(SafeAreaModel safeAreaModel)
        {
            // Resets to None first, so a slot whose values match no preset and whose crosshair
            // group is checked ends as None, not with a stale type. The table used depends on
            // IsEBUTitleEnabled, which UpdateIsEBUTitleEnabled sets from the video aspect.
            safeAreaModel.Type = E_SelectedSafeArea.None;
            if (!safeAreaModel.IsEBUTitleEnabled)
            {
                // All four edges must match within AlmostEquals. Example: right 3.72, left -3.72,
                // bottom -2.79 and top 2.79 classify as Action, which are exactly the values the
                // GetSafeArea*Param methods write for Action on 16x9.
                if (safeAreaModel.SafeAreaRightValue.AlmostEquals(3.72f) &&
                    safeAreaModel.SafeAreaLeftValue.AlmostEquals(-3.72f) &&
                    safeAreaModel.SafeAreaBottomValue.AlmostEquals(-2.79f) &&
                    safeAreaModel.SafeAreaTopValue.AlmostEquals(2.79f))
                {
                    safeAreaModel.Type = E_SelectedSafeArea.Action;
                }
                else if (safeAreaModel.SafeAreaRightValue.AlmostEquals(3.6f) &&
                    safeAreaModel.SafeAreaLeftValue.AlmostEquals(-3.6f) &&
                    safeAreaModel.SafeAreaBottomValue.AlmostEquals(-2.7f) &&
                    safeAreaModel.SafeAreaTopValue.AlmostEquals(2.7f))
                {
                    safeAreaModel.Type = E_SelectedSafeArea.SMPTETitle;
                }
                else if (!safeAreaModel.CrosshairParamChecked)
                {
                    safeAreaModel.Type = E_SelectedSafeArea.UserSafeArea;
                }
            }
            else
            {
                // These values match the non-16x9 table in the GetSafeArea*Param methods, so a
                // preset written there reads back as the same type. EBUTitle shares the height 8.1
                // with SMPTETitle and differs only in width, 12.8 against 14.4.
                if (safeAreaModel.SafeAreaRightValue.AlmostEquals(14.88f) &&
                    safeAreaModel.SafeAreaLeftValue.AlmostEquals(-14.88f) &&
                    safeAreaModel.SafeAreaBottomValue.AlmostEquals(-8.37f) &&
                    safeAreaModel.SafeAreaTopValue.AlmostEquals(8.37f))
                {
                    safeAreaModel.Type = E_SelectedSafeArea.Action;
                }
                else if (safeAreaModel.SafeAreaRightValue.AlmostEquals(14.4f) &&
                    safeAreaModel.SafeAreaLeftValue.AlmostEquals(-14.4f) &&
                    safeAreaModel.SafeAreaBottomValue.AlmostEquals(-8.1f) &&
                    safeAreaModel.SafeAreaTopValue.AlmostEquals(8.1f))
                {
                    safeAreaModel.Type = E_SelectedSafeArea.SMPTETitle;
                }
                else if (safeAreaModel.SafeAreaRightValue.AlmostEquals(12.8f) &&
                    safeAreaModel.SafeAreaLeftValue.AlmostEquals(-12.8f) &&
                    safeAreaModel.SafeAreaBottomValue.AlmostEquals(-8.1f) &&
                    safeAreaModel.SafeAreaTopValue.AlmostEquals(8.1f))
                {
                    safeAreaModel.Type = E_SelectedSafeArea.EBUTitle;
                }
                else if (!safeAreaModel.CrosshairParamChecked)
                {
                    safeAreaModel.Type = E_SelectedSafeArea.UserSafeArea;
                }
            }
        }

        // This function must be called after safe area and crosshair selections are made
        private void ReselectSafeAreaPri()
        {
            // Stores slot 0's classification in the current MEListModel entry, which
            // UpdateSelectedSafeArea later copies back into the slot. SelectedME must be a valid
            // index into MEListModel, which holds ME.Count + 1 entries.
            ReselectSafeArea(SelectedMEModel[0]);
            MEListModel[SelectedME].SelectedSafeAreaPri = SelectedMEModel[0].Type;
        }
        // This function must be called after safe area and crosshair selections are made
        private void ReselectSafeAreaSec()
        {
            // Same as the primary version, for slot 1 and the entry's secondary selection.
            ReselectSafeArea(SelectedMEModel[1]);
            MEListModel[SelectedME].SelectedSafeAreaSec = SelectedMEModel[1].Type;
        }

    }
}
