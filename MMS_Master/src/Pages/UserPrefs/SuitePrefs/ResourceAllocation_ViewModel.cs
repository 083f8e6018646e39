/*
 * Backs a suite-preferences page for resource allocation and HDR output by copying device
 * control-point values into bindable flags and writing user choices back to those same properties.
 * At construction it builds a list of RsrcAllocModel entries. UpdateRsrcAllocListModel refreshes
 * that list from the frame's resource-allocation and software-option lists, and the entry at
 * SelectedResource then drives IsNotAllocated, IsAuxTrans, SelectedRsrcName and
 * SelectedRsrcAssigned. Subscribe attaches change handlers to HDR mode, bit depth, colour space,
 * re-entry, conversion, LUT number and frame video mode, and Unsubscribe detaches them and resets
 * the control-point state, so the two must run in pairs with IsHDREnabled unchanged between them.
 * LUT names arrive through the LUT list's ListReady event and label the selected one-based LUT
 * file number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows;
using Devices;
using SharedEnums;
using System.Collections.ObjectModel;
using CsLib;
using MMS_Master.Localization;
using MMS_Master.Utility;

namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    public class ResourceAllocation_ViewModel : PageModelBase
    {
        #region Constants
        #endregion

        #region Private Membres
        protected object allocLock = new object();
        /// <summary>
        /// Number of dynamic range options; the constructor adds this many entries to
        /// IsCheckedDynamicRange, which fixes the indices the range command and handler can mark.
        /// </summary>
        private int numDynamicRange = 4;
        private int numBitSelections = 2;
        private bool isEnforceReentryRules = false;
        private bool isEnforceHdrConversionRules = false;
        /// <summary>
        /// Upper bound on how many LUT names ExecuteSelectLut counts when it builds the chooser
        /// list.
        /// </summary>
        private int maxNumberOfLutItmes = 16;

        #endregion
        #region Public Members
        /// <summary>
        /// Position in RsrcAllocListModel of the resource whose details the page shows;
        /// UpdateSelectedApplication and UpdateSelectedRsrc both read it.
        /// </summary>
        private int selectedResource = 0;
        private bool selectedRsrcAssigned = false;
        private bool isNotAllocated = false;
        private bool isAuxTrans = false;
        private string selectedRsrcName = String.Empty;
        private string auxTransRate = String.Empty;

        /// <summary>
        /// One flag per dynamic range option, with at most one true: entry i is true when the
        /// device HDR mode value equals i. Replacing the whole collection notifies, while toggling
        /// items raises only the collection's own change events.
        /// </summary>
        private ObservableCollection<bool> isCheckedDynamicRange = new ObservableCollection<bool>();
        public ObservableCollection<bool> IsCheckedDynamicRange
        {
            get { return isCheckedDynamicRange; }
            set
            {
                if (!Object.Equals(isCheckedDynamicRange,value))
                {
                    isCheckedDynamicRange = value;
                    OnPropertyChanged("IsCheckedDynamicRange");
                }
            }
        }
        /// <summary>
        /// Two bit-depth flags kept one-hot from the device 10-bit mode value, seeded with the
        /// first entry checked.
        /// </summary>
        private ObservableCollection<bool> isCheckedDynamicRangeBit = new ObservableCollection<bool>();
        public ObservableCollection<bool> IsCheckedDynamicRangeBit
        {
            get { return isCheckedDynamicRangeBit; }
            set
            {
                if (!Object.Equals(isCheckedDynamicRangeBit, value))
                {
                    isCheckedDynamicRangeBit = value;
                    OnPropertyChanged("IsCheckedDynamicRangeBit");
                }
            }
        }
        /// <summary>
        /// Two colour-space flags kept one-hot from the device colour-space value, seeded with the
        /// first entry checked.
        /// </summary>
        private ObservableCollection<bool> isCheckedDynamicColorSpace = new ObservableCollection<bool>();
        public ObservableCollection<bool> IsCheckedDynamicColorSpace
        {
            get { return isCheckedDynamicColorSpace; }
            set
            {
                if (!Object.Equals(isCheckedDynamicColorSpace, value))
                {
                    isCheckedDynamicColorSpace = value;
                    OnPropertyChanged("IsCheckedDynamicColorSpace");
                }
            }
        }

        /// <summary>
        /// False for the frame video modes listed in OnUpdateFrameOperatingMode; true for every
        /// other mode and before any mode has been read.
        /// </summary>
        private bool showforHD = true;
        public bool ShowForHD
        {
            get { return showforHD; }
            set
            {
                if (showforHD != value)
                {
                    showforHD = value;
                    OnPropertyChanged("ShowForHD");
                }
            }
        }

        /// <summary>
        /// Copied from the window model by UpdateHDR. As an auto-property it raises no change
        /// notification. Subscribe, Unsubscribe and the conversion handler read it to decide
        /// whether the HDR conversion and LUT parts are active.
        /// </summary>
        public bool IsHDREnabled { get; set; }
        
        /// <summary>
        /// Cleared by ExecCmdSetDynamicPayloadRange when range option 1 or 2 is chosen, and set
        /// again for any other option.
        /// </summary>
        private bool isConversionEnabled = true;
        public bool IsConversionEnabled
        {
            get { return isConversionEnabled; }
            set
            {
                if (isConversionEnabled != value)
                {
                    isConversionEnabled = value;
                    OnPropertyChanged("IsConversionEnabled");
                }
            }
        }


        public int SelectedResource
        {   get { return selectedResource; }
            set
            {
                if (selectedResource != value)
                {
                    selectedResource = value;
                    OnPropertyChanged("SelectedResource");
                }
            }
        }

        public bool SelectedRsrcAssigned
        {   get { return selectedRsrcAssigned; }
            set
            {
                if (selectedRsrcAssigned != value)
                {
                    selectedRsrcAssigned = value;
                    OnPropertyChanged("SelectedRsrcAssigned");
                }
            }
        }

        public bool IsNotAllocated
        {   get { return isNotAllocated; }
            set
            {
                if (isNotAllocated != value)
                {
                    isNotAllocated = value;
                    OnPropertyChanged("IsNotAllocated");
                }
            }
        }

        public bool IsAuxTrans
        {   get { return isAuxTrans; }
            set
            {
                if (isAuxTrans != value)
                {
                    isAuxTrans = value;
                    OnPropertyChanged("IsAuxTrans");
                }
            }
        }

        public string SelectedRsrcName
        {
            get { return selectedRsrcName; }
            set
            {
                if (selectedRsrcName != value)
                {
                    selectedRsrcName = value;
                    OnPropertyChanged("SelectedRsrcName");
                }
            }
        }

        public string AuxTransRate
        {   get { return auxTransRate; }
            set
            {
                if (auxTransRate != value)
                {
                    auxTransRate = value;
                    OnPropertyChanged("AuxTransRate");
                }
            }
        }

        /// <summary>
        /// Unlike most flags here, this setter notifies on every assignment, even when the value is
        /// unchanged. In this class it is written only from OnUpdateSurfaceCtlPoint, so it follows
        /// the device value rather than the last click.
        /// </summary>
        public bool IsEnforceReentryRules
        {
            get { return isEnforceReentryRules; }
            set
            {
                isEnforceReentryRules = value;
                OnPropertyChanged("IsEnforceReentryRules");
            }
        }

        /// <summary>
        /// Written by OnUpdateHdrConversionEnable, and forced to false by UpdateHDR whenever HDR is
        /// off.
        /// </summary>
        public bool IsEnforceHdrConversionRules
        {
            get { return isEnforceHdrConversionRules; }
            set
            {
                isEnforceHdrConversionRules = value;
                OnPropertyChanged("IsEnforceHdrConversionRules");
            }
        }
        /// <summary>
        /// Holds fifteen entries when IsSalsa and DisplayBMEs are both set at construction and ten
        /// otherwise; UpdateRsrcAllocListModelEx may append entries but never removes any.
        /// </summary>
        public ObservableCollection<RsrcAllocModel> RsrcAllocListModel { get; private set; }

        /// <summary>
        /// Yields the ten ME entries in a fixed display order: positions 0 to 5, then 8 and 9, then
        /// 6 and 7. The list needs at least ten entries, which Initialize guarantees. The sequence
        /// is rebuilt on every enumeration, so it always reflects the current models.
        /// </summary>
        public IEnumerable<RsrcAllocModel> ResourceAllocation
        {
            get
            {
                yield return RsrcAllocListModel[0];
                yield return RsrcAllocListModel[1];
                yield return RsrcAllocListModel[2];
                yield return RsrcAllocListModel[3];
                yield return RsrcAllocListModel[4];
                yield return RsrcAllocListModel[5];
                yield return RsrcAllocListModel[8];
                yield return RsrcAllocListModel[9];
                yield return RsrcAllocListModel[6];
                yield return RsrcAllocListModel[7];
            }
        }

        /// <summary>
        /// Yields the five eDPM entries at positions 10 to 14, or an empty sequence when the two
        /// flags are not both set; Initialize creates those entries under the same condition.
        /// </summary>
        public IEnumerable<RsrcAllocModel> ResourceAllocationBMEs
        {
            get
            {
                // This is to support Salsa BMEs in the Resource Setup page
                if (IsSalsa && DisplayBMEs)
                {
                    yield return RsrcAllocListModel[10];
                    yield return RsrcAllocListModel[11];
                    yield return RsrcAllocListModel[12];
                    yield return RsrcAllocListModel[13];
                    yield return RsrcAllocListModel[14];
                }
            }
        }

        /// <summary>
        /// Copy of the system LUT name list, with each name and comment shortened; stays null until
        /// the first completed ListReady reload.
        /// </summary>
        private ObservableCollection<Devices.ListEmemName.EmemNameItem> _LUTNameListSuitePref;
        /// <summary>
        /// Kept so UnsubscribeLUTNameListSuitePrefs removes the same delegate instance it added.
        /// </summary>
        private EventHandler VideoLUTSuitePrefsNameListReadyHandler;

        /// <summary>
        /// One-based HDR LUT file number; position 0 of LUTNameListSuitePref corresponds to file 1.
        /// </summary>
        public uint _AutoLUT_SuitePrefs = 1;
        /// <summary>
        /// Shown until OnHdrLutFileNumber finds a name for the current file number, or until
        /// ExecuteSelectLut finds no list.
        /// </summary>
        private string _SelectedSuitePrefsLutName = "Updating";
        private bool _IsValidSuitePrefsLUTSelection = false;
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Builds the resource models, then seeds the three checkbox collections with option 0
        /// checked: four range entries, two bit-depth entries and two colour-space entries. The
        /// collections are filled before InitializeCommands wires up the commands that index into
        /// them. Any exception is logged and leaves the object partly built.
        /// </summary>
        public ResourceAllocation_ViewModel()
        {
            try
            {
                //Resource Allocation
                Initialize();
                // Five empty knob slots; none is assigned here.
                KnobControls = new CustomControls.MMS_Knob_Control[5];
                MasterKnobControl = null;

                // Set the initial value of the toggle to selected 
                // so that the data is initialized to something about the same
                // time that the subscription to the HDR properties runs.
                // Final state of the control will be set in UpdateDynamicRangeMode.
                IsCheckedDynamicRange.Add(true);

                for (int i = 1; i < numDynamicRange; i++)
                {
                    IsCheckedDynamicRange.Add(false);
                }

                IsCheckedDynamicRangeBit.Add(true);
                IsCheckedDynamicRangeBit.Add(false);

                IsCheckedDynamicColorSpace.Add(true);
                IsCheckedDynamicColorSpace.Add(false);

                InitializeCommands();
                UpdateHDR();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region Subscritpion/Unsubscription
        /// <summary>
        /// The three HDR output handlers are attached without an immediate call, so the checkbox
        /// flags keep their constructor defaults until the device next reports a change. The
        /// re-entry, conversion, LUT-number and video-mode handlers, by contrast, run once at
        /// subscription to load the current values.
        /// </summary>
        public override void Subscribe()
        {
            //Resource Allocation
            Devices.CplParameters.DeviceProperty property =
                SystemResources.Frame.SurfaceCtlPoint.OutputHdrModeSel as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged += (UpdateDynamicRangeMode);
            property = SystemResources.Frame.SurfaceCtlPoint.OutputHdr10bitModeSel as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged += (UpdateDynamicRangeBit);
            property = SystemResources.Frame.SurfaceCtlPoint.OutputHdrColorSpace as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged += (UpdateDynamicColorSpace);

            // The LUT list is requested only when HDR is on. The same test in Unsubscribe must see
            // the same value, or the handler added here is not removed.
            if (this.IsHDREnabled)
            {
                SubscribeLUTNameListSuitePrefs();
            }

            SubscribeToSuiteNameProperties();
            SubscribeToFrameOperatingMode();
        }

        /// <summary>
        /// Detaches what Subscribe attached, then resets the control-point state held by the frame.
        /// </summary>
        public override void Unsubscribe()
        {
            //Resource Allocation
            Devices.CplParameters.DeviceProperty property =
                SystemResources.Frame.SurfaceCtlPoint.OutputHdrModeSel as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged -= (UpdateDynamicRangeMode);
            property = SystemResources.Frame.SurfaceCtlPoint.OutputHdr10bitModeSel as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged -= (UpdateDynamicRangeBit);
            property = SystemResources.Frame.SurfaceCtlPoint.OutputHdrColorSpace as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged -= (UpdateDynamicColorSpace);

            if (this.IsHDREnabled)
            {
                UnsubscribeLUTNameListSuitePrefs();
            }
            ResetSurfaceCtlPointState();

            UnSubscribeToSuiteNameProperties();
            UnsubscribeToFrameOperatingMode();
        }
        #endregion

        #region Events
        /// <summary>
        /// Pulls the HDR flag from the window model singleton. With HDR off, the conversion-rules
        /// flag is cleared so the page never shows conversion as enforced. The constructor calls
        /// this, so the flag is already set when Subscribe reads it.
        /// </summary>
        public void UpdateHDR()
        {
            if (!Object.Equals(IsHDREnabled, MMS_Window_Model.GetInstance().IsHDREnabled))
            {
                IsHDREnabled = MMS_Window_Model.GetInstance().IsHDREnabled;
            }
            if (!IsHDREnabled)
            {
                IsEnforceHdrConversionRules = false;
            }
        }
        #endregion
        #region Utilities

        /// <summary>
        /// Marks the entry whose index equals the device value and clears the rest; a value of 2,
        /// for example, gives false, false, true, false. A value outside 0 to 3 leaves every entry
        /// false. A null sender or null property value changes nothing.
        /// </summary>
        private void UpdateDynamicRangeMode(object sender, PropertyChangedEventArgs e)
        {
            Devices.CplParameters.DeviceProperty property = sender as Devices.CplParameters.DeviceProperty;
            if (property != null && property.Property != null)
            {
                for (int i = 0; i < IsCheckedDynamicRange.Count; i++)
                {
                    IsCheckedDynamicRange[i] = (i == Convert.ToInt16(property.Property));
                }
            }
        }

        /// <summary>
        /// Same one-hot mapping over the two bit-depth entries: 0 checks the first and 1 checks the
        /// second.
        /// </summary>
        private void UpdateDynamicRangeBit(object sender, PropertyChangedEventArgs e)
        {
            Devices.CplParameters.DeviceProperty property = sender as Devices.CplParameters.DeviceProperty;
            if (property != null && property.Property != null)
            {
                for (int i = 0; i < IsCheckedDynamicRangeBit.Count; i++)
                {
                    IsCheckedDynamicRangeBit[i] = (i == Convert.ToInt16(property.Property));
                }
            }
        }
        /// <summary>
        /// Same one-hot mapping over the two colour-space entries, driven by the device
        /// colour-space value.
        /// </summary>
        private void UpdateDynamicColorSpace(object sender, PropertyChangedEventArgs e)
        {
            Devices.CplParameters.DeviceProperty property = sender as Devices.CplParameters.DeviceProperty;
            if (property != null && property.Property != null)
            {
                for (int i = 0; i < IsCheckedDynamicColorSpace.Count; i++)
                {
                    IsCheckedDynamicColorSpace[i] = (i == Convert.ToInt16(property.Property));
                }
            }
        }

        /// <summary>
        /// Attaches the re-entry handler and runs it once with no event arguments to load the
        /// current value. These handlers read their property from SystemResources directly, so the
        /// sender and arguments passed to them play no part. The conversion and LUT file number
        /// properties are followed only when HDR is enabled.
        /// </summary>
        private void SubscribeToSuiteNameProperties()
        {
            Devices.CplParameters.DeviceProperty property =
                SystemResources.Frame.SurfaceCtlPoint.EnforceReentryRules as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged += (OnUpdateSurfaceCtlPoint);
            OnUpdateSurfaceCtlPoint(property, null);
            if (this.IsHDREnabled)
            {
                Devices.CplParameters.DeviceProperty property1 =
                SystemResources.Frame.SurfaceCtlPoint.HdrConversionEnable as Devices.CplParameters.DeviceProperty;
                property1.PropertyChanged += (OnUpdateHdrConversionEnable);
                OnUpdateHdrConversionEnable(property1, null);
                Devices.CplParameters.DeviceProperty lutNumberProperty =
                    SystemResources.Frame.SurfaceCtlPoint.HdrLutFileNumber as Devices.CplParameters.DeviceProperty;
                lutNumberProperty.PropertyChanged += (OnHdrLutFileNumber);
                // If the LUT list has not arrived yet, this call stores only the file number and
                // leaves the label unchanged.
                OnHdrLutFileNumber(lutNumberProperty, null);
            }
        }

        /// <summary>
        /// Mirrors SubscribeToSuiteNameProperties and removes the same three handlers under the
        /// same HDR test.
        /// </summary>
        private void UnSubscribeToSuiteNameProperties()
        {
            Devices.CplParameters.DeviceProperty property =
                SystemResources.Frame.SurfaceCtlPoint.EnforceReentryRules as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged -= (OnUpdateSurfaceCtlPoint);
            if (this.IsHDREnabled)
            {
            Devices.CplParameters.DeviceProperty property1 =
                SystemResources.Frame.SurfaceCtlPoint.HdrConversionEnable as Devices.CplParameters.DeviceProperty;
            property1.PropertyChanged -= (OnUpdateHdrConversionEnable);
            Devices.CplParameters.DeviceProperty lutNumberProperty =
                SystemResources.Frame.SurfaceCtlPoint.HdrLutFileNumber as Devices.CplParameters.DeviceProperty;
            lutNumberProperty.PropertyChanged -= (OnHdrLutFileNumber);
            }
        }


        private void SubscribeToFrameOperatingMode()
        {
            //Subscribe to frame operational mode (HD vs. UHD) for knob presentation:
            Devices.CplParameters.DeviceProperty property =
                SystemResources.Frame.SystemConfig.FrameVideoMode as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged += (OnUpdateFrameOperatingMode);
            // Calls the handler with null arguments; it reads FrameVideoMode itself, so ShowForHD
            // is set right away.
            OnUpdateFrameOperatingMode(null, null);
        }

        private void UnsubscribeToFrameOperatingMode()
        {
            //Unsubcribe to frame operational mode (HD vs. UHD) for knob presentation:
            Devices.CplParameters.DeviceProperty property =
                SystemResources.Frame.SystemConfig.FrameVideoMode as Devices.CplParameters.DeviceProperty;
            property.PropertyChanged -= (OnUpdateFrameOperatingMode);
        }

        /// <summary>
        /// Registers for ListReady before asking the LUT list to subscribe, so the handler is in
        /// place before any ready notification.
        /// </summary>
        private void SubscribeLUTNameListSuitePrefs()
        {
            //Resource Allocation
            VideoLUTSuitePrefsNameListReadyHandler = new EventHandler(OnLUTSuitePrefsNameListReady);
            SystemResources.Frame.ListCollection.LUTNames.ListReady += VideoLUTSuitePrefsNameListReadyHandler;
            SystemResources.Frame.ListCollection.LUTNames.Subscribe();
        }
        /// <summary>
        /// Removes the stored handler and releases the LUT list subscription.
        /// </summary>
        private void UnsubscribeLUTNameListSuitePrefs()
        {
            SystemResources.Frame.ListCollection.LUTNames.ListReady -= VideoLUTSuitePrefsNameListReadyHandler;
            SystemResources.Frame.ListCollection.LUTNames.Unsubscribe();
        }
        /// <summary>
        /// Compares against the EventArgs.Empty instance by reference, so only that exact object
        /// triggers a reload.
        /// </summary>
        private void OnLUTSuitePrefsNameListReady(object sender, EventArgs e)
        {
                    if (e == EventArgs.Empty) //empty means the list is done building.  re-read the list and use it.
                    {
                        // Replacing the collection notifies LUTNameListSuitePref. The LUT label is
                        // not recomputed here; only OnHdrLutFileNumber builds it.
                        LoadLutListFromSystem();
                    }
        }

        /// <summary>
        /// Converts the device value with Convert.ToBoolean. A null value keeps the previous flag,
        /// and a failed conversion is logged.
        /// </summary>
        private void OnUpdateSurfaceCtlPoint(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (SystemResources.Frame.SurfaceCtlPoint.EnforceReentryRules.Property != null)
                {
                    IsEnforceReentryRules = Convert.ToBoolean(SystemResources.Frame.SurfaceCtlPoint.EnforceReentryRules.Property);
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// With HDR off, the flag is cleared whatever the device holds; with HDR on, a null device
        /// value keeps the previous flag.
        /// </summary>
        private void OnUpdateHdrConversionEnable(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (this.IsHDREnabled)
                {
                    if (SystemResources.Frame.SurfaceCtlPoint.HdrConversionEnable.Property != null)
                    {
                        IsEnforceHdrConversionRules = Convert.ToBoolean(SystemResources.Frame.SurfaceCtlPoint.HdrConversionEnable.Property);
                    }
                }
                else
                {
                    IsEnforceHdrConversionRules = false;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void OnUpdateFrameOperatingMode(object sender, PropertyChangedEventArgs e)
        {
            if (SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null)
            { 
                // Enum.Parse takes the property's string form, which may be either a member name
                // or its numeric text.
                eFrameVideoMode FrameOpMode = (eFrameVideoMode)Enum.Parse(typeof(eFrameVideoMode), (SystemResources.Frame.SystemConfig.FrameVideoMode.Property).ToString());
                switch (FrameOpMode)
                {
                    case eFrameVideoMode.BMD_HD_1080_2022:
                    case eFrameVideoMode.BMD_HD_2160_2022:
                    case eFrameVideoMode.CNL_2110:
                    case eFrameVideoMode.UHD2:
                    case eFrameVideoMode.PsF_HD_SDI:
                    case eFrameVideoMode.BMD_HD_2160_2110_10bit:
                    case eFrameVideoMode.BMD_HD_1080_2110:
                        // These modes hide the HD-only presentation; every other mode shows it.
                        ShowForHD = false;
                        break;
                    default:
                        ShowForHD = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the one-based file number and, when the LUT list is loaded, builds the label from
        /// position number minus one. For example, file 3 reads position 2 and builds the text from
        /// 3 and that name. A number of 0, or one larger than the list count, gives an invalid
        /// position; the indexer then throws, the catch logs it, and the label is left unchanged.
        /// </summary>
        private void OnHdrLutFileNumber(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (SystemResources.Frame.SurfaceCtlPoint.HdrLutFileNumber.Property != null)
                {
                    AutoLUT_SuitePrefsSelection = Convert.ToUInt32(SystemResources.Frame.SurfaceCtlPoint.HdrLutFileNumber.Property);
                    if (LUTNameListSuitePref.IsNullOrEmpty() == false)
                    {
                        //Note: There is some kind of race condition with the ParameterHandler, where the value is updated on it's own execution schedule,
                        //and it can become out of step with the LUT list. The "AutoLUT_SuitePrefsSelection - 1" below is to avoid an exception,
                        //but may not be the best fix.
                        int index = (int)(AutoLUT_SuitePrefsSelection) - 1;
                        string name = LUTNameListSuitePref[index].EMEMName;
                        SelectedSuitePrefsLutName = Commons.trimLutSelectionButtonText(Commons.buildLutButtonText((uint)(index + 1), name));
                    }
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Called from Unsubscribe after the handlers are removed. A failure is logged rather than
        /// thrown, so Unsubscribe goes on to its remaining detach calls.
        /// </summary>
        public void ResetSurfaceCtlPointState()
        {
            try
            {
                SystemResources.Frame.SurfaceCtlPoint.State.ResetState();
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        public ObservableCollection<Devices.ListEmemName.EmemNameItem> LUTNameListSuitePref
        {
            get { return _LUTNameListSuitePref; }
            set
            {
                try
                {
                    // The reference comparison means assigning a new collection always notifies,
                    // even when its contents match.
                    if (!Object.ReferenceEquals(_LUTNameListSuitePref, value))
                    {
                        _LUTNameListSuitePref = value;
                        // Each item's comment and name are shortened to 30 characters in place
                        // before notifying. When the collection was built from another list's item
                        // references, as in LoadLutListFromSystem, those shared items change too.
                        for (int i = 0; i < _LUTNameListSuitePref.Count; i++)
                        {
                            _LUTNameListSuitePref[i].EMEMComment = Commons.removeCRandLimitStrSize(_LUTNameListSuitePref[i].EMEMComment, 30);
                            _LUTNameListSuitePref[i].EMEMName = Commons.removeCRandLimitStrSize(_LUTNameListSuitePref[i].EMEMName, 30);
                        }
                        OnPropertyChanged("LUTNameListSuitePref");
                    }
                }
                catch (Exception ex)
                {
                    LogNut.LogManager.LogException(ex);
                }
            }
        }

        /// <summary>
        /// Written both from the device value and from ExecuteSelectLut; notifies only when the
        /// value changes.
        /// </summary>
        public uint AutoLUT_SuitePrefsSelection
        {
            get { return _AutoLUT_SuitePrefs; }
            set
            {
                if (_AutoLUT_SuitePrefs != value)
                {
                    _AutoLUT_SuitePrefs = value;
                    OnPropertyChanged("AutoLUT_SuitePrefsSelection");
                }
            }
        }
        public string SelectedSuitePrefsLutName
        {
            get { return _SelectedSuitePrefsLutName; }
            set
            {
                if (_SelectedSuitePrefsLutName != value)
                {
                    _SelectedSuitePrefsLutName = value;
                    OnPropertyChanged("SelectedSuitePrefsLutName");
                }
            }
        }

        /// <summary>
        /// Set by ExecuteSelectLut after each dialog closes; this setter raises no change
        /// notification.
        /// </summary>
        public bool IsValidSuitePrefsLUTSelection
        {
            get { return _IsValidSuitePrefsLUTSelection; }
            set
            {
                if (_IsValidSuitePrefsLUTSelection != value)
                {
                    _IsValidSuitePrefsLUTSelection = value;
                }
            }
        }

        /// <summary>
        /// Refreshes AuxTransRate from the device auto transition rate.
        /// </summary>
        public void UpdateAuxTransRate(int index)
        {
            UpdateAuxTransitionRate();
        }

        /// <summary>
        /// Order matters: the models are refreshed first, because the application flags and the
        /// selected name and assignment all read the refreshed entry at SelectedResource.
        /// </summary>
        public void UpdateRsrcAllocListModel()
        {
            UpdateRsrcAllocListModelEx();
            UpdateSelectedApplication();
            UpdateSelectedRsrc();
        }

        /// <summary>
        /// Recomputes the keyer label on every model from the current ME keyer priorities.
        /// </summary>
        public void UpdateAssignedKeyers(int index)
        {
            UpdateAssignedKeyersName();
        }

        /// <summary>
        /// Stores the new position and re-derives the flags and labels from the existing models,
        /// without re-reading the device lists.
        /// </summary>
        public void UpdateSelectedResource(int index)
        {
            SelectedResource = index;
            UpdateSelectedApplication();
            UpdateSelectedRsrc();
        }

        /// <summary>
        /// Creates one model per resource slot. The fifteen-entry form covers positions 10 to 14,
        /// which ResourceAllocationBMEs yields under the same condition, and both forms cover the
        /// ten positions ResourceAllocation reads.
        /// </summary>
        private void Initialize()
        {
            // This is to support Salsa BMEs in the Resource Setup page
            if (IsSalsa && DisplayBMEs)
            {
                RsrcAllocListModel = new ObservableCollection<RsrcAllocModel>()
                {
                    new RsrcAllocModel(0, this), // 0 ME 1 PGM Pri
                    new RsrcAllocModel(1, this), // 0 ME 1 PGM Sec
                    new RsrcAllocModel(2, this), // 0 ME 2
                    new RsrcAllocModel(3, this), // 0 ME 3
                    new RsrcAllocModel(4, this), // 0 ME 4
                    new RsrcAllocModel(5, this), // 1 ME 1 PGM Pri
                    new RsrcAllocModel(6, this), // 1 ME 1 PGM Sec
                    new RsrcAllocModel(7, this), // 1 ME 2
                    new RsrcAllocModel(8, this), // 1 ME 3
                    new RsrcAllocModel(9, this), // 1 ME 4
                    new RsrcAllocModel(10, this), // 0 eDPM 1 
                    new RsrcAllocModel(11, this), // 0 eDPM 2 
                    new RsrcAllocModel(12, this), // 0 eDPM 3 
                    new RsrcAllocModel(13, this), // 0 eDPM 4 
                    new RsrcAllocModel(14, this), // 0 eDPM 5 
                };
            }
            else
            {
                RsrcAllocListModel = new ObservableCollection<RsrcAllocModel>()
                {
                    new RsrcAllocModel(0, this), // 0 ME 1 PGM Pri
                    new RsrcAllocModel(1, this), // 0 ME 1 PGM Sec
                    new RsrcAllocModel(2, this), // 0 ME 2
                    new RsrcAllocModel(3, this), // 0 ME 3
                    new RsrcAllocModel(4, this), // 0 ME 4
                    new RsrcAllocModel(5, this), // 1 ME 1 PGM Pri
                    new RsrcAllocModel(6, this), // 1 ME 1 PGM Sec
                    new RsrcAllocModel(7, this), // 1 ME 2
                    new RsrcAllocModel(8, this), // 1 ME 3
                    new RsrcAllocModel(9, this), // 1 ME 4
                };
            }
        }
        #endregion
        #region Command Handlers
        /// <summary>
        /// Each command receives its command parameter as the argument; the three HDR selection
        /// commands convert it to a short index.
        /// </summary>
        private void InitializeCommands()
        {
            CmdSetDynamicPayloadRange = new RelayCommand(ExecCmdSetDynamicPayloadRange);
            CmdSetDynamicPayloadRangeBit = new RelayCommand(ExecCmdSetDynamicPayloadRangeBit);
            CmdSetDynamicColorSpace = new RelayCommand(ExecCmdSetDynamicColorSpace);
            CmdReEntryEnable = new RelayCommand(ExecCmdReEntryEnable);
            CmdHdrConversionEnable = new RelayCommand(ExecCmdHdrConversionEnable);
            CmdSelectLUT = new RelayCommand(ExecuteSelectLut);
        }

        public System.Windows.Input.ICommand CmdSetDynamicPayloadRange { get; set; }
        public System.Windows.Input.ICommand CmdSetDynamicPayloadRangeBit { get; set; }
        public System.Windows.Input.ICommand CmdSetDynamicColorSpace { get; set; }
        public System.Windows.Input.ICommand CmdReEntryEnable { get; set; }
        public System.Windows.Input.ICommand CmdHdrConversionEnable { get; set; }
        public System.Windows.Input.ICommand CmdSelectLUT { get; set; }

        /// <summary>
        /// Copies the element references into a new collection, so the LUTNameListSuitePref setter
        /// sees a different object and notifies. Returns false and keeps the current list when
        /// ItemList is null or not an ObservableCollection of name items.
        /// </summary>
        private bool LoadLutListFromSystem()
        {
            bool retVal = false;

            ObservableCollection<Devices.ListEmemName.EmemNameItem> lutList = SystemResources.Frame.ListCollection.LUTNames.ItemList as ObservableCollection<Devices.ListEmemName.EmemNameItem>;
            if (lutList != null)
            {
                LUTNameListSuitePref = new ObservableCollection<Devices.ListEmemName.EmemNameItem>(lutList);
                retVal = true;
            }

            return retVal;
        }

        /// <summary>
        /// Updates the checkbox flags locally before writing the device, so the view reflects the
        /// click at once. Index 1, for example, gives flags false, true, false, false and sets
        /// IsConversionEnabled to false, while index 3 sets it to true.
        /// </summary>
        private void ExecCmdSetDynamicPayloadRange(object sender)
        {
            short index = Convert.ToInt16(sender);

            for (int i = 0; i < IsCheckedDynamicRange.Count; i++)
            {
                IsCheckedDynamicRange[i] = (i == index);
            }
            IsConversionEnabled = !(IsCheckedDynamicRange[1] || IsCheckedDynamicRange[2]);
            
            // Choosing option 0 while the second bit-depth entry is checked first resets the
            // device 10-bit mode to 0; the local bit-depth flags are left for
            // UpdateDynamicRangeBit to change.
            if (index == 0 && IsCheckedDynamicRangeBit[1])
            {
                if (SystemResources.Frame.SurfaceCtlPoint.OutputHdr10bitModeSel.Property != null)
                {
                    SystemResources.Frame.SurfaceCtlPoint.OutputHdr10bitModeSel.Property = (short)0;
                }
            }
            // The HDR mode is written last, after any bit-depth reset.
            if (SystemResources.Frame.SurfaceCtlPoint.OutputHdrModeSel.Property != null)
            {
                SystemResources.Frame.SurfaceCtlPoint.OutputHdrModeSel.Property = index;
            }
        }

        /// <summary>
        /// Same local-then-device pattern for bit depth; unlike the range command, it leaves
        /// IsConversionEnabled alone.
        /// </summary>
        private void ExecCmdSetDynamicPayloadRangeBit(object sender)
        {
            short index = Convert.ToInt16(sender);

            for (int i = 0; i < IsCheckedDynamicRangeBit.Count; i++)
            {
                IsCheckedDynamicRangeBit[i] = ( i == index );
            }

            if (SystemResources.Frame.SurfaceCtlPoint.OutputHdr10bitModeSel.Property != null)
            {
                SystemResources.Frame.SurfaceCtlPoint.OutputHdr10bitModeSel.Property = index;
            }
        }
        /// <summary>
        /// Same local-then-device pattern for colour space.
        /// </summary>
        private void ExecCmdSetDynamicColorSpace(object sender)
        {
            short index = Convert.ToInt16(sender);

            for (int i = 0; i < IsCheckedDynamicColorSpace.Count; i++)
            {
                IsCheckedDynamicColorSpace[i] = (i == index);
            }
            if (SystemResources.Frame.SurfaceCtlPoint.OutputHdrColorSpace.Property != null)
            {
                SystemResources.Frame.SurfaceCtlPoint.OutputHdrColorSpace.Property = index;
            }
        }

        /// <summary>
        /// Flips the device value rather than a local flag; IsEnforceReentryRules follows through
        /// OnUpdateSurfaceCtlPoint. The cast needs the property to hold a bool, and a failed cast
        /// or write is logged.
        /// </summary>
        private void ExecCmdReEntryEnable(object sender)
        {
            try
            {
                if (SystemResources.Frame.SurfaceCtlPoint.EnforceReentryRules.Property != null)
                {
                    SystemResources.Frame.SurfaceCtlPoint.EnforceReentryRules.Property = !(bool)SystemResources.Frame.SurfaceCtlPoint.EnforceReentryRules.Property;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Flips the device conversion value; IsEnforceHdrConversionRules follows through
        /// OnUpdateHdrConversionEnable, and a failure is logged.
        /// </summary>
        private void ExecCmdHdrConversionEnable(object sender)
        {
            try
            {
                if (SystemResources.Frame.SurfaceCtlPoint.HdrConversionEnable.Property != null)
                {
                    SystemResources.Frame.SurfaceCtlPoint.HdrConversionEnable.Property = !(bool)SystemResources.Frame.SurfaceCtlPoint.HdrConversionEnable.Property;
                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Offers LUT names in a modal chooser owned by the main window, then maps the chosen
        /// position p to file number p + 1 and writes that number to the device. An invalid
        /// selection only clears IsValidSuitePrefsLUTSelection. A null or empty list sets the
        /// unavailable label without opening the dialog.
        /// </summary>
        private void ExecuteSelectLut(object sender)
        {
            if (LUTNameListSuitePref.IsNullOrEmpty() == false)
            {
                int count = LUTNameListSuitePref.Count;
                if (count >= maxNumberOfLutItmes)
                    count = maxNumberOfLutItmes;
                List<string> strList = new List<string>();
                int i = 0;
                foreach (var item in LUTNameListSuitePref)
                {
                    // With 20 items, count becomes 16, and this test admits positions 0 through
                    // 16.
                    if (i <= count)
                    {
                        // The button text uses each item's RegisterID, while the stored selection
                        // is the chooser position plus one.
                        string tmpString = Commons.buildLutButtonText(item.RegisterID, item.EMEMName);
                        strList.Add(tmpString);
                    }
                    i++;
                }
                MMS_Master.CustomControls.ChooseLut lutChooser = new CustomControls.ChooseLut(strList);
                lutChooser.Tag = 1;
                lutChooser.Owner = Application.Current.MainWindow;
                lutChooser.ShowDialog();
                if (Commons.verifyLutSelection(lutChooser.SelectedLutName))
                {
                    AutoLUT_SuitePrefsSelection = (uint)(lutChooser.LutSelectionIndex + 1);
                    IsValidSuitePrefsLUTSelection = true;
                    // SelectedSuitePrefsLutName is not set here; in this class only
                    // OnHdrLutFileNumber builds it from the file number.
                    SystemResources.Frame.SurfaceCtlPoint.HdrLutFileNumber.Property = AutoLUT_SuitePrefsSelection;
                }
                else
                {
                    IsValidSuitePrefsLUTSelection = false;
                }
            }
            else
            {
                SelectedSuitePrefsLutName = "List Unavailable";
            }
        }
        #endregion

        #region Static Methods
        /// <summary>
        /// Maps an allocation code to its localized label; unused, none, BME-unavailable and
        /// unlisted codes all return an empty string.
        /// </summary>
        public static string ConvertToAppAllocName(eAppAllocation appAlloc)
        {
            switch (appAlloc)
            {
                case eAppAllocation.APP_ALLOC_UNUSED_E:
                case eAppAllocation.APP_ALLOC_NONE:
                    return String.Empty;
                case eAppAllocation.APP_ALLOC_AXTRAN:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/AuxTran").InnerText;
                case eAppAllocation.APP_ALLOC_VIDONLY:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/VidOnly").InnerText;
                case eAppAllocation.APP_ALLOC_VIDSIZE:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/VidSize").InnerText;
                case eAppAllocation.APP_ALLOC_DEFOCUS:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/Defocus").InnerText;
                case eAppAllocation.APP_ALLOC_DEFSIZE:
                    return LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ResourceAlloc/DefSize").InnerText;
                case eAppAllocation.APP_ALLOC_BMEUNAVAIL:
                    return String.Empty;
                default:
                    return String.Empty;
            }
        }


        /// <summary>
        /// Builds a display name from ME ID and part. MEID 10 gives the eDPM label followed by Part
        /// + 1, so part 2 reads 3. Otherwise MEID 3 gives the PGM label, MEID 4 the ME label with
        /// 4, and any other ID the ME label with MEID + 1, so MEID 0 reads 1. Part 0 and part 1
        /// append the primary or secondary label; any other part appends nothing.
        /// </summary>
        public static string GetResourceName(int MEID, int Part)
        {
            string retString = String.Empty;
            if (MEID != 10)
            {
                if (MEID == 4)
                {
                    //last ME = dpm
                    retString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ME").InnerText + " " + MEID.ToString();
                }
                else if (MEID != 3)
                {
                    retString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/ME").InnerText + " " + ((MEID + 1)).ToString();
                }
                else
                {
                    retString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/UserSetups/SuitePrefs/PGM").InnerText;
                }

                if (Part == 0)
                {
                    retString = retString + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Pri").InnerText;
                }
                else if (Part == 1)
                {
                    retString = retString + " " + LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Sec").InnerText;
                }
            }
            else //elliptical DPM
            {
                retString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/eDPM").InnerText + " " + (Part + 1).ToString();
            }
            return retString;
        }

        /// <summary>
        /// Returns the K label followed by one number word for each of the eight keyers whose
        /// KeyerHelper priority equals partID, in keyer order. If the primary and DSK2 match, for
        /// example, the result is the K label followed by the One and Three words. IDs outside 0 to
        /// 4, including the eDPM ID 10, and cases where no keyer matches return an empty string.
        /// </summary>
        private static string GetAssignedKeyersName(int meID, int partID)
        {
            String retString = String.Empty;

            if ((meID >= 0) && (meID < 5))
            {
                string str = string.Empty;

                if (meID != 10)
                {
                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.ePrimary) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/One").InnerText;
                    }

                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.eDSK1) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Two").InnerText;
                    }

                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.eDSK2) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Three").InnerText;
                    }

                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.eDSK3) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Four").InnerText;
                    }

                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.eDSK4) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Five").InnerText;
                    }

                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.eDSK5) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Six").InnerText;
                    }

                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.eDSK6) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Seven").InnerText;
                    }

                    if (KeyerHelper.getPriorityEnabled(SystemResources.Frame.ME[meID], (int)eKeyerIndices.eDSK7) == partID)
                    {
                        str += LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/Eight").InnerText;
                    }
                }
                if (!string.IsNullOrEmpty(str))
                {
                    retString = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/K").InnerText + str;
                }
            }
            return retString;
        }
        #endregion

        #region Utilities
        /// <summary>
        /// Needs both the video mode and the rate to be known; the rate float is formatted by
        /// PageHelper with the current video frame rate. Otherwise AuxTransRate keeps its previous
        /// text.
        /// </summary>
        private void UpdateAuxTransitionRate()
        {
            if ((SystemResources.Frame.SystemConfig.FrameVideoMode.Property != null) && (SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property != null))
            {
                CplClient.Float SelectedRate = (CplClient.Float)SystemResources.Frame.SurfaceCtlPoint.AutoTransitionRate.Property;

                AuxTransRate = PageHelper.GetSecFrameStringFromFloat(SelectedRate, PageHelper.GetVideoFrameRate());
            }
        }

        /// <summary>
        /// Walks the device resource list in order and fills RsrcAllocListModel position by
        /// position, reusing existing models and appending new ones when the list runs out.
        /// Positions count only kept items, so they stay contiguous when eDPM items are skipped.
        /// Models beyond the last kept item are left as they were. Any exception, including one
        /// from a null resource list, is logged and leaves the models partly updated.
        /// </summary>
        private void UpdateRsrcAllocListModelEx()
        {
            try
            {
                ObservableCollection<Devices.ListResourceAllocation.RsrcAllocateItem> resource =
                    SystemResources.Frame.ListCollection.ResourceAllocation.ItemList as ObservableCollection<Devices.ListResourceAllocation.RsrcAllocateItem>;

                List<Devices.ListSoftwareOpt.SoftwareOptItem> swOpts = SystemResources.Frame.ListCollection.SoftwareOptions.ItemList as System.Collections.Generic.List<Devices.ListSoftwareOpt.SoftwareOptItem>;
                // Check if the software options 'ME Part 2' option is present
                bool hasME2PartOption = swOpts != null && swOpts.Count > 8 && swOpts[8].DoubleTakeEnable == "Yes";
                
                int index = 0;
                foreach (Devices.ListResourceAllocation.RsrcAllocateItem item in resource)
                {
                    // Resource index 10 is the first eDPM. The only eDPM resource is this Salsa headend
                    if (item.MEID != 10 || (IsSalsa && DisplayBMEs))
                    { 
                        RsrcAllocModel model;
                        if (index < RsrcAllocListModel.Count)
                            model = RsrcAllocListModel[index];
                        else
                        {
                            model = new RsrcAllocModel(index, this);
                            RsrcAllocListModel.Add(model);
                        }
                        model.MEID = item.MEID;
                        model.PartID = item.Part;
                        model.Allocation = item.Allocation;
                        model.AppAllocName = ConvertToAppAllocName((eAppAllocation)item.Allocation);
                        model.Name = GetResourceName(item.MEID, item.Part);
                        // ResourceIndex is set to the position, which UpdateSelectedRsrc relies on
                        // to find the selected model.
                        model.ResourceIndex = index;
                        model.AssignedKeyersName = GetAssignedKeyersName(item.MEID, item.Part);

                        // If this is the part 2, use the 'ME Part 2' software option to calculate the enable value.
                        // Otherwise just use the resource availability.
                        if (item.Part == 1)
                        {
                            model.IsEnabled = hasME2PartOption ? item.IsAssigned : false;
                        }
                        else
                        {
                            model.IsEnabled = item.IsAssigned; 
                        }
                        index++;
                    }
                }

                // Notifies the list property itself, since the existing model instances are
                // updated in place.
                OnPropertyChanged("RsrcAllocListModel");
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        private void UpdateAssignedKeyersName()
        {
            if (RsrcAllocListModel != null && RsrcAllocListModel.Count > 0)
            {
                foreach (var item in RsrcAllocListModel)
                {
                    item.AssignedKeyersName = GetAssignedKeyersName(item.MEID, item.PartID);
                }
            }
        }

        /// <summary>
        /// Runs only when SelectedResource is a valid position. Allocation is parsed through its
        /// string form into eAppAllocation: none sets IsNotAllocated, auxiliary transition sets
        /// IsAuxTrans, and any other value clears both, so at most one of the two flags is true.
        /// </summary>
        private void UpdateSelectedApplication()
        {
            if (RsrcAllocListModel.Count > SelectedResource)
            {
                eAppAllocation Application = (eAppAllocation)Enum.Parse(typeof(eAppAllocation), RsrcAllocListModel[SelectedResource].Allocation.ToString());
                if (Application.Equals(eAppAllocation.APP_ALLOC_NONE))
                {
                    IsNotAllocated = true;
                    IsAuxTrans = false;
                }
                else if (Application.Equals(eAppAllocation.APP_ALLOC_AXTRAN))
                {
                    IsNotAllocated = false;
                    IsAuxTrans = true;
                }
                else
                {
                    IsNotAllocated = false;
                    IsAuxTrans = false;
                }
            }
        }

        /// <summary>
        /// Finds the model by ResourceIndex, then reads its name and assignment by list position;
        /// after UpdateRsrcAllocListModelEx the two agree, because it sets ResourceIndex to the
        /// position. When no model matches, the previous name and assignment stay.
        /// </summary>
        private void UpdateSelectedRsrc()
        {
            RsrcAllocModel model = RsrcAllocListModel.ToList().Find(a => a.ResourceIndex == SelectedResource);
            if (model != null)
            {
                SelectedRsrcAssigned = RsrcAllocListModel[selectedResource].IsEnabled;
                SelectedRsrcName = RsrcAllocListModel[selectedResource].Name;
            }
        }

        #endregion

    }
}
