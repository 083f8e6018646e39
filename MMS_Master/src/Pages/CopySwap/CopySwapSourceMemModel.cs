/*
 * Holds the source and destination selections for a copy/swap page and supplies WPF converters
 * that turn that state into check marks, labels, visibility and enable flags.
 * CopySwapSourceMemModel creates two SourceMemModel instances when it is constructed. Each one
 * tracks a master ME, the device chosen on it, a source ID and three bool arrays of selected
 * levels, and raises PropertyChanged so bindings refresh. Setting MasterME recomputes MasterDevice
 * through GetAutoDevice, and the MasterDevice setter in turn updates MasterKeyer. The converters
 * read their bound inputs by fixed positions in the values array, log any exception, and none of
 * them supports ConvertBack.
 */
using System;
using System.Windows.Input;
using Devices;
using CplParameters = Devices.CplParameters;
using SharedEnums;

using LogNut;

namespace MMS_Master.Pages.CopySwap
{
    /// <summary>
    /// Wraps two separately editable selections, Source and Dest, plus two flags that are bound by
    /// the page. Only the flag setters raise PropertyChanged here. Source and Dest are read-only
    /// references, so a listener must subscribe to the inner models to see their changes.
    /// </summary>
    public class CopySwapSourceMemModel : System.ComponentModel.INotifyPropertyChanged
    {
        #region Members
        private SourceMemModel source;
        private SourceMemModel dest;
        private bool isSrcSource;
        private bool isDefaultSource;
        #endregion

        #region Properties
        public SourceMemModel Source { get { return source; } }
        public SourceMemModel Dest { get { return dest; } }

        public bool IsSrcSource
        {
            get { return isSrcSource; }
            set
            {
                isSrcSource = value;
                OnPropertyChanged("IsSrcSource");
            }
        }

        public bool IsDefaultSource
        {
            get { return isDefaultSource; }
            set
            {
                isDefaultSource = value;
                OnPropertyChanged("IsDefaultSource");
            }
        }

        #endregion

        /// <summary>
        /// Each inner model reads the frame resource model in its own constructor and catches its
        /// own exceptions, so this outer catch seldom fires. isDefaultSource is assigned to the
        /// field directly, so no notification is raised during construction.
        /// </summary>
        public CopySwapSourceMemModel()
        {
            try
            {
                source = new SourceMemModel();
                dest = new SourceMemModel();
                isDefaultSource = false;
            }
            catch (Exception e) { LogManager.LogException(e); }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// The name passed must match the property name exactly, or WPF bindings on that property
        /// will not refresh.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
            }
        }


        /// <summary>
        /// Describes one side of a copy/swap: the chosen ME, the device selected on it (a keyer or
        /// an eDPM channel), a source ID, and per-level selection arrays sized from the frame
        /// resource model.
        /// </summary>
        public class SourceMemModel : System.ComponentModel.INotifyPropertyChanged
        {
            #region Members
            private MixEffectBase masterME;
            private CplParameters.DeviceBase masterDevice;
            private KeyerBase masterKeyer;
            private int sourceID;

            private bool[] meLevels;
            private bool[] keyerLevels;
            private bool[] busLevels;
            #endregion


            #region Properties
            //should be the master of all logical sources - Keyers, channels and Key Out
            public MixEffectBase MasterME
            {
                get { return masterME; }
                set
                {
                    try
                    {
                        masterME = value;

                        // The previous masterDevice is passed so GetAutoDevice can keep the same
                        // keyer or channel position on the new ME. Assigning through the
                        // MasterDevice property rather than the field keeps masterKeyer and its
                        // notification in step. A null ME yields a null device, which clears
                        // masterKeyer.
                        MasterDevice = GetAutoDevice(masterME, masterDevice);

                        OnPropertyChanged("MasterME");

                    }
                    catch (Exception e) { LogManager.LogException(e); }
                }
            }

            public CplParameters.DeviceBase MasterDevice
            {
                get { return masterDevice; }
                set
                {
                    try
                    {
                        // masterKeyer is replaced only when the new device is a keyer, and cleared
                        // only when the device is null. A non-null device that is not a keyer
                        // leaves masterKeyer unchanged.
                        masterDevice = value;

                        if (masterDevice != null)
                        {
                            // IsKeyer reads masterDevice, which was just assigned, so it tests the
                            // new value.
                            if (IsKeyer())
                            {
                                masterKeyer = value as KeyerBase;
                            }
                        }
                        else
                        {
                            masterKeyer = null;
                        }

                        OnPropertyChanged("MasterDevice");
                    }
                    catch (Exception e) { LogManager.LogException(e); }
                }
            }

            /// <summary>
            /// Has no setter; it changes only through MasterDevice, and no separate PropertyChanged
            /// is raised for it.
            /// </summary>
            public KeyerBase MasterKeyer { get { return masterKeyer; } }
            public int SourceID
            {
                get { return sourceID; }
                set
                {
                    sourceID = value;
                    OnPropertyChanged("SourceID");
                }
            }

            public bool[] MELevels
            {
                get { return meLevels; }
                set
                {
                    meLevels = value;
                    OnPropertyChanged("MELevels");
                }
            }
            /// <summary>
            /// Changes the existing array in place and then raises "MELevels", so bindings that
            /// take the whole array, such as the all-checked converters, re-evaluate. An
            /// out-of-range index or a null array throws to the caller here, because there is no
            /// catch, unlike the keyer and bus setters.
            /// </summary>
            public void SetMELevels(int index, bool value)
            {
                meLevels[index] = value;
                OnPropertyChanged("MELevels");
            }

            public bool[] KeyerLevels
            {
                get { return keyerLevels; }
                set
                {
                    keyerLevels = value;
                    OnPropertyChanged("KeyerLevels");
                }
            }
            /// <summary>
            /// Same in-place update as SetMELevels, but a bad index or a null array is logged and
            /// swallowed, and no notification is raised.
            /// </summary>
            public void SetKeyerLevels(int index, bool value)
            {
                try
                {
                    keyerLevels[index] = value;
                    OnPropertyChanged("KeyerLevels");
                }
                catch (Exception e) { LogManager.LogException(e); }
            }

            public bool[] BusLevels
            {
                get { return busLevels; }
                set
                {
                    busLevels = value;
                    OnPropertyChanged("BusLevels");
                }
            }

            /// <summary>
            /// Same pattern for the background bus levels: the exception is logged and no
            /// notification is raised.
            /// </summary>
            public void SetBusLevels(int index, bool value)
            {
                try
                {
                    busLevels[index] = value;
                    OnPropertyChanged("BusLevels");
                }
                catch (Exception e) { LogManager.LogException(e); }
            }
            #endregion

            #region Methods
            /// <summary>
            /// Returns true whenever any master ME is set. The type of the ME is not examined.
            /// </summary>
            public bool IsME()
            {
                try
                {
                    if (masterME != null)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception e) { LogManager.LogException(e); return false; }
            }

            /// <summary>
            /// True for a KeyerBase or any subclass; false for null or for any other device, such
            /// as a channel or background.
            /// </summary>
            public bool IsKeyer()
            {
                try
                {

                    if (masterDevice is KeyerBase)
                    {
                        return true;
                    }
                    return false;
                }
                catch (Exception e) { LogManager.LogException(e); return false; }
            }
            /// <summary>
            /// Chooses the device to select on newME. The first eDPM gets a channel. Every other ME
            /// gets a keyer, at the same keyer position as the old device when that was a keyer,
            /// otherwise keyer 0. Any exception, such as an out-of-range index, is logged and null
            /// is returned.
            /// </summary>
            private CplParameters.DeviceBase GetAutoDevice(MixEffectBase newME, CplParameters.DeviceBase oldDevice)
            {
                try
                {
                    if (newME == null)
                        return null;

                    CplParameters.DeviceBase device = null;

                    // This is a reference comparison with EDPM[0] only, so any other eDPM instance
                    // goes down the keyer branch.
                    if (newME == SystemResources.Frame.EDPM[0])
                    {
                        int channelNumber = 0;
                        if (oldDevice is KeyerBase)
                        {
                            int destKeyerNumber, destMENumber;
                            // The second out value is used as an ME number and capped at 3 to pick
                            // a channel. For example, 5 gives channel 3 and 2 gives channel 2. A
                            // non-keyer old device keeps channel 0.
                            CPLHelper.GetKeyerID(oldDevice.DID, out destKeyerNumber, out destMENumber, true);
                            if (destMENumber > 3)
                            {
                                channelNumber = 3;
                            }
                            else
                                channelNumber = destMENumber;
                        }

                        device = ((Devices.eDPM)newME).Channel[channelNumber];
                    }
                    else
                    {
                        if (oldDevice is KeyerBase)
                        {
                            int destKeyerNumber, destMENumber;
                            // The second out value is used as the keyer index on the new ME. The
                            // "as" cast yields null if that entry is not a KeyerBase.
                            CPLHelper.GetKeyerID(oldDevice.DID, out destMENumber, out destKeyerNumber, true);
                            device = newME.Keyers[destKeyerNumber] as KeyerBase;
                        }
                        else
                        {
                            device = newME.Keyers[0] as KeyerBase;
                        }
                    }


                    return device;
                }
                catch (Exception exp) { LogManager.LogException(exp); return null; }
            }
            #endregion Methods

            /// <summary>
            /// Starts on the frame's first ME. The ME levels cover every ME plus every eDPM, the
            /// keyer levels cover each ME keyer, and the bus levels cover each ME background. If
            /// any step throws, the fields after it stay null and the Set methods then fail.
            /// </summary>
            public SourceMemModel()
            {
                try
                {

                    MasterME = SystemResources.Frame.ME[0];
                    // Overwrites whatever GetAutoDevice chose through the MasterME setter, so the
                    // initial device is always keyer 0 of ME[0], or null if the cast fails.
                    MasterDevice = MasterME.Keyers[0] as CplParameters.DeviceBase;
                    meLevels = new bool[SystemResources.Frame.ResourceModel.NumberOfMEPerFrame + SystemResources.Frame.ResourceModel.NumberOfEDPM];
                    keyerLevels = new bool[SystemResources.Frame.ResourceModel.NumberOfMEKeyer];
                    busLevels = new bool[Frame.Instance.ResourceModel.NumberOfMEBackground];
                }
                catch (Exception e) { LogManager.LogException(e); }
            }


            public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
            private void OnPropertyChanged(string name)
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(name));
                }
            }


        }
    }

    /// <summary>
    /// Inputs by position: [0] source ID, [1] destination ID, [2] this item's ID, [3] a flag. When
    /// the flag is true, the item is checked if the source equals the destination; otherwise it is
    /// checked if the source equals the item. For example, flag false, source 4 and item 4 gives
    /// true. IDs outside the Int16 range throw, and the converter then returns DoNothing.
    /// </summary>
    public class MasterCopySwapSrcLogicalSourcesConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool destIsSource = System.Convert.ToBoolean(values[3]);
                    int srcID = System.Convert.ToInt16(values[0]);
                    int destID = System.Convert.ToInt16(values[1]);
                    int ID = System.Convert.ToInt16(values[2]);


                    if (destIsSource)
                    {
                        if (srcID == destID)
                            return true;
                    }
                    else if (srcID == ID)
                        return true;
                    return false;
                }
                return false;
            }
            catch (Exception exp) { LogManager.LogException(exp); return System.Windows.Data.Binding.DoNothing; }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// Returns true only when every entry of both bound arrays is true. An empty array counts as
    /// all checked, and a single false entry returns false immediately.
    /// </summary>
    public class AllBussesIsCheckedConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    // These preallocated arrays are replaced at once by the bound arrays, so the
                    // loop lengths come from the bound data. A non-bool[] input makes "as" return
                    // null, and .Length then throws, giving DoNothing.
                    bool[] keyerValues = new bool[6];
                    bool[] channelValues = new bool[4];

                    keyerValues = values[0] as bool[];
                    channelValues = values[1] as bool[];

                    for (int i = 0; i < keyerValues.Length; i++)
                    {
                        if (!keyerValues[i])
                            return false;
                    }

                    for (int i = 0; i < channelValues.Length; i++)
                    {
                        if (!channelValues[i])
                            return false;
                    }

                    return true;
                }
                return false;
            }
            catch (Exception exp) { LogManager.LogException(exp); return System.Windows.Data.Binding.DoNothing; }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// Single-array form of the all-checked test, bound to one bool array such as the ME/eDPM
    /// levels. It returns false when IsValueValid rejects the input.
    /// </summary>
    public class AllMEsEdpmIsCheckedConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool[] keyerValues = new bool[6];

                    keyerValues = values as bool[];

                    for (int i = 0; i < keyerValues.Length; i++)
                    {
                        if (!keyerValues[i])
                            return false;
                    }

                    return true;
                }
                return false;
            }
            catch (Exception exp) { LogManager.LogException(exp); return System.Windows.Data.Binding.DoNothing; }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.Data.Binding.DoNothing;
        }
    }

    /// <summary>
    /// Inputs: [0] the display item collection, [1] the selection index, [2] an all-sources flag.
    /// When the flag is true, the localized all-sources text is returned without looking at the
    /// index. When IsValueValid rejects the inputs, the result is false rather than a string.
    /// </summary>
    public class SourceNameConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    if (System.Convert.ToBoolean(values[2]))
                        return Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/SourceMem/AllSources").InnerText;


                    System.Collections.ObjectModel.ObservableCollection<ListSrcAliasNames.SourceDispItem> sourceDispItems
                       = values[0] as System.Collections.ObjectModel.ObservableCollection<ListSrcAliasNames.SourceDispItem>;

                    // Selection 0 is the None entry, so for example selection 3 maps to display
                    // item 2. An index past the end of the collection throws and returns
                    // DoNothing.
                    int index = System.Convert.ToInt32(values[1]) - 1; //index is -1 based becasue of "None" selection item"
                    if (index == -1)
                    {
                        return Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/CopySwap/SourceMem/None").InnerText;
                    }

                    return sourceDispItems[index].Name.ToString();
                }
                return false;
            }
            catch (Exception exp) { LogManager.LogException(exp); return System.Windows.Data.Binding.DoNothing; }
        }


        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// Inputs: [0] destination device, [1] device-is-None, [2] source-is-None, [3] keyer levels,
    /// [4] destination keyer levels, [5] channel levels, [6] destination ME count, [7] source ME
    /// count, [8] copy/swap status, [9] destination master device is a keyer. Copy is disabled
    /// while a copy/swap is in progress.
    /// </summary>
    public class CopyIsEnabledConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    eCopySwapStatus copySwapStatus = (eCopySwapStatus)Enum.Parse(typeof(eCopySwapStatus), values[8].ToString());
                    if (copySwapStatus == eCopySwapStatus.InProgress)
                    {
                        return false;
                    }

                    bool[] keyerValues = new bool[6];
                    bool[] keyerValuesDest = new bool[6];
                    bool[] channelValues = new bool[4];

                    CplParameters.DeviceBase destDevice = values[0] as CplParameters.DeviceBase;
                    bool isDeviceNone = System.Convert.ToBoolean(values[1]);
                    bool isSourceNone = System.Convert.ToBoolean(values[2]);

                    keyerValues = values[3] as bool[];
                    keyerValuesDest = values[4] as bool[];
                    channelValues = values[5] as bool[];

                    int destKeyerBuses = 0;
                    int destLevelsChecked = 0;

                    // The loops read fixed counts of 4 channels and 6 keyers, so shorter arrays
                    // throw and the converter returns DoNothing. Longer arrays are only partly
                    // read.
                    for (int i = 0; i < 4; i++)
                    {
                        if (channelValues[i])
                        {
                            destKeyerBuses++;
                        }
                    }

                    for (int i = 0; i < 6; i++)
                    {
                        if (keyerValuesDest[i])
                        {
                            destKeyerBuses++;
                        }
                        if (keyerValues[i])
                        {
                            destLevelsChecked++;
                        }

                    }
                    // At least one of the 10 destination bus entries and at least one of the 6
                    // level entries must be checked. For example, one channel and no keyer level
                    // gives false.
                    if (destKeyerBuses == 0 || destLevelsChecked == 0)
                        return false;

                    int destMEcount = System.Convert.ToInt32(values[6]);
                    int srcMEcount = System.Convert.ToInt32(values[7]);


                    bool destMasterDeviceIsKeyer = System.Convert.ToBoolean(values[9]);


                    // When the destination master is a keyer, the decision ends here: it is
                    // disabled only when the source has no ME while a device is chosen. For
                    // example, srcMEcount 0 with isDeviceNone false gives false, and srcMEcount 2
                    // gives true.
                    if (destMasterDeviceIsKeyer)
                    {
                        if (srcMEcount == 0 && isDeviceNone == false)
                            return false;
                        else
                            return true;
                    }
                    else
                    {
                        // Of the two mismatched None states, only source-None with a device chosen
                        // disables Copy. The reverse mismatch falls through to the final check.
                        if (isSourceNone != isDeviceNone)
                        {
                            if (isSourceNone && isDeviceNone == false)
                            {
                                return false;
                            }
                        }
                    }

                    // Disabled when the destination ME count is zero and the source is not None,
                    // or when the source has no ME while a device is chosen. For example,
                    // destMEcount 0, isSourceNone true and srcMEcount 1 passes and returns true.
                    if (!(destMEcount != 0 || isSourceNone) || (srcMEcount == 0 && isDeviceNone == false))
                        return false;



                    return true;
                }

                return false;
            }

            catch (Exception exp) { LogManager.LogException(exp); return System.Windows.Data.Binding.DoNothing; }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// Uses the same input positions as CopyIsEnabledConverter but is stricter. Swap is never
    /// allowed when the destination master is a keyer, and it is blocked while a copy/swap is in
    /// progress.
    /// </summary>
    public class SwapIsEnabledConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool destMasterDeviceIsKeyer = System.Convert.ToBoolean(values[9]);
                    if (destMasterDeviceIsKeyer)
                    {
                        return false;
                    }
                    eCopySwapStatus copySwapStatus = (eCopySwapStatus)Enum.Parse(typeof(eCopySwapStatus), values[8].ToString());

                    if (copySwapStatus == eCopySwapStatus.InProgress)
                    {
                        return false;
                    }
                    bool[] keyerValues = new bool[6];
                    bool[] keyerValuesDest = new bool[6];
                    bool[] channelValues = new bool[4];

                    CplParameters.DeviceBase destDevice = values[0] as CplParameters.DeviceBase;
                    bool isDeviceNone = System.Convert.ToBoolean(values[1]);
                    bool destIsSourceNone = System.Convert.ToBoolean(values[2]);

                    keyerValues = values[3] as bool[];
                    keyerValuesDest = values[4] as bool[];
                    channelValues = values[5] as bool[];

                    int destKeyerBuses = 0;
                    int destLevelsChecked = 0;

                    for (int i = 0; i < 4; i++)
                    {
                        if (channelValues[i])
                        {
                            destKeyerBuses++;
                        }
                    }

                    for (int i = 0; i < 6; i++)
                    {
                        if (keyerValuesDest[i])
                        {
                            destKeyerBuses++;
                        }
                        if (keyerValues[i])
                        {
                            destLevelsChecked++;
                        }

                    }

                    // Requires exactly one destination bus entry across the channels and
                    // destination keyers, and exactly one checked level. For example, one channel
                    // and one keyer level continues, while two channels or two levels gives false.
                    if (!(destKeyerBuses != 0 && destKeyerBuses <= 1 && destLevelsChecked != 0) || destLevelsChecked > 1)
                        return false;
                    else
                    {
                        // For a keyer destination, its DID is decoded into two numbers. The first
                        // indexes keyerValues, with 10 mapped to slot 5, and the second indexes
                        // keyerValuesDest. Swap is disabled when both of those slots are checked.
                        // For example, a decoded (10, 2) tests keyerValues[5] and
                        // keyerValuesDest[2].
                        if (destDevice is KeyerBase)
                        {
                            int sourceLevel, destLevel;

                            CPLHelper.GetKeyerID(destDevice.DID, out destLevel, out sourceLevel, true);
                            if (destLevel == 10)
                                destLevel = 5;

                            if (keyerValues[destLevel] && keyerValuesDest[sourceLevel])
                                return false;

                        }
                        else if (destDevice is Bkgd)
                        {
                            int destLevel, sourceLevel;
                            CPLHelper.GetBkgdID(destDevice.DID, out destLevel, out sourceLevel, true);

                            if (keyerValues[destLevel] && channelValues[sourceLevel])
                                return false;
                        }
                    }

                    // Unlike Copy, Swap needs the two None flags to match exactly.
                    if (destIsSourceNone != isDeviceNone)
                        return false;

                    int destMEcount = System.Convert.ToInt32(values[6]);
                    int srcMEcount = System.Convert.ToInt32(values[7]);


                    // Same final ME-count rule as CopyIsEnabledConverter.
                    if (!(destMEcount != 0 || destIsSourceNone) || (srcMEcount == 0 && isDeviceNone == false))
                    {
                        return false;
                    }

                    return true;
                }
                return false;
            }
            catch (Exception exp) { LogManager.LogException(exp); return System.Windows.Data.Binding.DoNothing; }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { System.Windows.Data.Binding.DoNothing };
        }
    }

    /// <summary>
    /// The converter parameter names which canvas this binding controls, "Channel" or "Keyer". The
    /// channel canvas shows only when none of the first five flags is set and the sixth is set;
    /// otherwise the keyer canvas shows. Any other parameter string is always collapsed.
    /// </summary>
    public class KeyerOrChannelCanvasVisibleConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    string visibleOption = parameter as string;
                    bool key1ME = System.Convert.ToBoolean(values[0]);
                    bool key2ME = System.Convert.ToBoolean(values[1]);
                    bool key3ME = System.Convert.ToBoolean(values[2]);
                    bool key4ME = System.Convert.ToBoolean(values[3]);
                    bool key5ME = System.Convert.ToBoolean(values[4]);
                    bool isEDPM = System.Convert.ToBoolean(values[5]);

                    if (((key1ME == false && key2ME == false && key3ME == false && key4ME == false && key5ME == false) && isEDPM == true))
                    {
                        if (visibleOption == "Channel")
                            return System.Windows.Visibility.Visible;
                        else
                            return System.Windows.Visibility.Collapsed;
                    }
                    else
                    {
                        if (visibleOption == "Keyer")
                            return System.Windows.Visibility.Visible;
                        else
                            return System.Windows.Visibility.Collapsed;
                    }
                }
                // When IsValueValid rejects the inputs, DoNothing leaves the current visibility
                // unchanged.
                return System.Windows.Data.Binding.DoNothing;
            }
            catch (Exception exp) { LogManager.LogException(exp); return System.Windows.Data.Binding.DoNothing; }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { System.Windows.Data.Binding.DoNothing };
        }
    }



    /// <summary>
    /// Checked when the source is not None and both devices have equal DIDs by Equals. A null or
    /// non-DeviceBase input throws on .DID. Unlike the other converters, the catch here returns
    /// false instead of DoNothing.
    /// </summary>
    public class MasterDeviceSrcMemConverter : System.Windows.Data.IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            try
            {
                if (Converters.IsValueValid(values))
                {
                    bool isSourceNone = System.Convert.ToBoolean(values[2]);
                    if (isSourceNone)
                    {
                        return false;
                    }

                    CplParameters.DeviceBase destDevice = values[0] as CplParameters.DeviceBase;
                    CplParameters.DeviceBase srcMemDevice = values[1] as CplParameters.DeviceBase;

                    if (destDevice.DID.Equals(srcMemDevice.DID))
                        return true;
                    else
                        return false;
                }
                return false;
            }
            catch (Exception exp) { LogManager.LogException(exp); return false; }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            return new[] { System.Windows.Data.Binding.DoNothing };
        }
    }
}
