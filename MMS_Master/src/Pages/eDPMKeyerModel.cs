/*
 * Holds the state behind the eDPM keyer page and converts channel data into enable flags for it.
 * The eDPMKeyerModel singleton keeps several things: per-channel enable collections, the master
 * eDPM and channel, a set of assigned channels keyed by DID, and the super-add and force-shaping
 * flags. Those two flags are cached from the master channel whenever UpdateChannel is called for
 * that channel. Each channel also gets a KeyerPriority object, whose text comes from a
 * MultiBinding over live device properties. EDPMKeyIsEnabledConverter is a separate multi-value
 * converter. It decides whether a primary or secondary fill is selectable from the channel's level
 * assignment and an incarnation state read from the ME acquire list.
 */
#region Using Directives

using CsLib;
using Devices;
using Devices.CplParameters;
using LogNut;
using MMS_Master.CustomControls;
using MMS_Master.Localization;
using MMS_Master.Properties;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
#endregion

namespace MMS_Master.Pages
{
    /// <summary>
    /// Page Model for the eDPM's Video Page.
    /// </summary>
    public class eDPMKeyerModel : PageModelBase
    {
        #region  Properties
        //增加VD7的Current以及Next下Fill是否能被选中
        private ObservableCollection<bool> priCurrentIsEnables;
        /// <summary>
        /// These three collections are sized and filled exactly like priCurrentIsEnables in the
        /// constructor, so each one is indexed by channel number.
        /// </summary>
        private ObservableCollection<bool> secCurrentIsEnables;
        private ObservableCollection<bool> priNextIsEnables;
        private ObservableCollection<bool> secNextIsEnables;

        /// <summary>
        /// These hold cached copies of the master channel's device properties, refreshed only by
        /// UpdateChannel, so they can lag until that call arrives for the master channel's DID.
        /// </summary>
        private bool isSuperAdd;
        private bool isForceShaping;
        protected Devices.eDPM _masterEDPM = null;
        private bool _multiSelectIsChecked = false;
        /// <summary>
        /// The constructor sets this to "Pri 1", but the MasterPriorityLabel setter can replace it;
        /// the only rule is that it raises change notification.
        /// </summary>
        private string _masterPriorityLabel = "";
        private string _masterPriority = "";

        /// <summary>
        /// Created on the first read of Instance and then reused, so every caller shares one set of
        /// page state.
        /// </summary>
        private static eDPMKeyerModel _instance = null;//单例模式

        /// <summary>
        /// Stays null until InitKeyerPrioritys runs and then holds one entry per channel of the
        /// first eDPM; its setter raises no change notification.
        /// </summary>
        private KeyerPriority[] _keyerPrioritys;

        private ObservableCollection<bool> enabledChannels = new ObservableCollection<bool>();
        /// <summary>
        /// Keyed by DID, so at most one channel per DID can be assigned; AddAssignedChannel
        /// silently ignores a second channel with the same DID.
        /// </summary>
        private Dictionary<E_DID, eDPMChannel> _assignedChannels = new Dictionary<E_DID, eDPMChannel>();
        /// <summary>
        /// This is the channel the page edits; it is changed through MasterChannel so that
        /// Delegation_Model receives the same value.
        /// </summary>
        protected eDPMChannel _masterChannel = null;
        public bool _MasterPriorityChanged = false;
        /// <summary>
        /// Protected so that outside code goes through Instance. Every step sits in one try block,
        /// so if Frame.EDPM is not populated yet the exception is logged and a partly built model
        /// is still returned, with the master channel left null.
        /// </summary>
        protected eDPMKeyerModel()
            : base()
        {
            try
            {
                priCurrentIsEnables = new ObservableCollection<bool>();
                secCurrentIsEnables = new ObservableCollection<bool>();
                priNextIsEnables = new ObservableCollection<bool>();
                secNextIsEnables = new ObservableCollection<bool>();
                // One false entry per eDPM channel, so bindings can index the four collections by
                // channel number from the start.
                for (int i = 0; i < MMS_Master.SystemResources.Frame.ResourceModel.NumberOfEDPMChannel; i++)
                {
                    priCurrentIsEnables.Add(false);
                    priNextIsEnables.Add(false);
                    secCurrentIsEnables.Add(false);
                    secNextIsEnables.Add(false);
                }
                // The master defaults to the first channel of the first eDPM until MasterChannel
                // is set.
                _masterChannel = MMS_Master.SystemResources.Frame.EDPM[0].Channel[0];
                _masterEDPM = MMS_Master.SystemResources.Frame.EDPM[0];
                _masterPriorityLabel = "Pri 1";
                _multiSelectIsChecked = false;
                KnobControls = new MMS_Knob_Control[5];
                MasterKnobControl = null;
                // The field initializer means this is never null here; unlike the four fill
                // collections, every channel starts enabled.
                if (this.EnabledChannels != null)
                {
                    for (int i = 0; i < Devices.Frame.Instance.ResourceModel.NumberOfEDPMChannel; i++)
                    {
                        this.EnabledChannels.Add(true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }

        }

        /// <summary>
        /// Lazily builds the single model on first access; later reads return that same object.
        /// </summary>
        public static eDPMKeyerModel Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new eDPMKeyerModel();
                }
                return _instance;
            }
        }

        public KeyerPriority[] KeyerPrioritys
        {
            get { return _keyerPrioritys; }
            set { _keyerPrioritys = value; }
        }

        public string MasterPriorityLabel
        {
            get
            {
                return _masterPriorityLabel;
            }
            set
            {
                _masterPriorityLabel = value;
                this.OnPropertyChanged("MasterPriorityLabel");
            }
        }

        public bool MultiSelectIsChecked
        {
            get
            {
                return _multiSelectIsChecked;
            }
            set
            {
                _multiSelectIsChecked = value;
                this.OnPropertyChanged("MultiSelectIsChecked");
            }
        }

        public string MasterPriority
        {
            get
            {
                return _masterPriority;
            }
            set
            {
                _masterPriority = value;
                this.OnPropertyChanged("MasterPriority");
            }
        }

        /// <summary>
        /// Replacing the whole collection notifies only when the reference changes; changes to
        /// single items are reported by the ObservableCollection itself.
        /// </summary>
        public ObservableCollection<bool> PriCurrentIsEnables
        {
            get { return priCurrentIsEnables; }
            set
            {
                if (priCurrentIsEnables != value)
                {
                    priCurrentIsEnables = value;
                    OnPropertyChanged("PriCurrentIsEnables");
                }
            }
        }

        public ObservableCollection<bool> SecCurrentIsEnables
        {
            get { return secCurrentIsEnables; }
            set
            {
                if (secCurrentIsEnables != value)
                {
                    secCurrentIsEnables = value;
                    OnPropertyChanged("SecCurrentIsEnables");
                }
            }
        }

        public ObservableCollection<bool> PriNextIsEnables
        {
            get { return priNextIsEnables; }
            set
            {
                if (priNextIsEnables != value)
                {
                    priNextIsEnables = value;
                    OnPropertyChanged("PriNextIsEnables");
                }
            }
        }
        public ObservableCollection<bool> SecNextIsEnables
        {
            get { return secNextIsEnables; }
            set
            {
                if (secNextIsEnables != value)
                {
                    secNextIsEnables = value;
                    OnPropertyChanged("SecNextIsEnables");
                }
            }
        }

        /// <summary>
        /// The setter notifies even when the same channel is assigned again, which UpdateChannel
        /// relies on. It also raises MasterWipe because that value is derived from the channel.
        /// </summary>
        public eDPMChannel MasterChannel
        {
            get
            {
                return _masterChannel;
            }
            set
            {
                _masterChannel = value;
                Delegation_Model.GetInstance().MasterChannel = value;
                this.OnPropertyChanged("MasterChannel");
                this.OnPropertyChanged("MasterWipe");
            }
        }

        /// <summary>
        /// Maps the channel's preset pattern source to one of its two wipes. For example,
        /// ENCHILADA_WIPE_PATTERN_2 returns EnchiladaKeyerWipe[1]. Any other source, a null channel
        /// or a null property gives null.
        /// </summary>
        public Wipe MasterWipe
        {
            get
            {
                if (_masterChannel != null && _masterChannel.PresetPatternSource.Property != null)
                {
                    // The device property arrives boxed, and Enum.ToObject turns its numeric value
                    // into the enum without a direct cast from object.
                    eKeyerPstPttnSource PresetPatternSource = (eKeyerPstPttnSource)Enum.ToObject(typeof
                        (eKeyerPstPttnSource), _masterChannel.PresetPatternSource.Property);
                    if (PresetPatternSource == eKeyerPstPttnSource.ENCHILADA_WIPE_PATTERN)
                    {
                        return _masterChannel.EnchiladaKeyerWipe[0];
                    }
                    else if (PresetPatternSource == eKeyerPstPttnSource.ENCHILADA_WIPE_PATTERN_2)
                    {
                        return _masterChannel.EnchiladaKeyerWipe[1];
                    }
                }
                return null;
            }
        }

        public Devices.eDPM MasterEDPM
        {
            get
            {
                return _masterEDPM;
            }
            set
            {
                _masterEDPM = value;
                this.OnPropertyChanged("MasterEDPM");
            }
        }

        /// <summary>
        /// Exposes the live dictionary; changes made directly on it bypass the notification that
        /// AddAssignedChannel and RemovedAssignedChannel raise.
        /// </summary>
        public Dictionary<E_DID, eDPMChannel> AssignedChannels
        {
            get
            {
                return _assignedChannels;
            }
        }

        public ObservableCollection<bool> EnabledChannels
        {
            get
            {
                return enabledChannels;
            }

            set
            {
                if (enabledChannels != value)
                {
                    enabledChannels = value;
                    this.OnPropertyChanged("EnabledChannels");
                }
            }
        }

        public bool IsSuperAdd
        {
            get
            {
                return isSuperAdd;
            }
            set
            {
                if (isSuperAdd != value)
                {
                    isSuperAdd = value;
                    this.OnPropertyChanged("IsSuperAdd");
                }
            }
        }

        public bool IsForceShaping
        {
            get
            {
                return isForceShaping;
            }
            set
            {
                if (isForceShaping != value)
                {
                    isForceShaping = value;
                    this.OnPropertyChanged("IsForceShaping");
                }
            }
        }

        /// <summary>
        /// Passes the value straight through from the resource model and raises no notification, so
        /// bindings read it only when they refresh.
        /// </summary>
        public bool IsSupportFStore
        {
            get
            {
                return MMS_Master.SystemResources.Frame.ResourceModel.IsSupportFStore;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Adds only when the DID is new and notifies only on a real add. A null channel throws on
        /// channel.DID; the exception is caught and logged, and nothing changes.
        /// </summary>
        public void AddAssignedChannel(eDPMChannel channel)
        {
            try
            {
                if (!_assignedChannels.ContainsKey(channel.DID))
                {
                    _assignedChannels.Add(channel.DID, channel);
                    this.OnPropertyChanged("AssignedChannels");
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The mirror of AddAssignedChannel. An unknown DID is ignored without notification, and a
        /// null channel is logged rather than thrown.
        /// </summary>
        public void RemovedAssignedChannel(eDPMChannel channel)
        {
            try
            {
                if (_assignedChannels.ContainsKey(channel.DID))
                {
                    _assignedChannels.Remove(channel.DID);
                    this.OnPropertyChanged("AssignedChannels");
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// A fresh array is allocated and assigned before it is filled. If reading the channel
        /// count throws, the previous array is kept. CreateKeyerPriority handles its own failures,
        /// so each slot receives an object.
        /// </summary>
        public void InitKeyerPrioritys()
        {
            try
            {
                int chCount = MMS_Master.SystemResources.Frame.EDPM[0].Channel.Count;
                this._keyerPrioritys = new KeyerPriority[chCount];
                for (int i = 0; i < chCount; i++)
                {
                    _keyerPrioritys[i] = CreateKeyerPriority(i);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Derives from DependencyObject so that Priority can be the target of the MultiBinding
        /// built in CreateKeyerPriority.
        /// </summary>
        public class KeyerPriority : DependencyObject
        {
            public string Priority
            {
                get { return (string)GetValue(PriorityProperty); }
                set { SetValue(PriorityProperty, value); }
            }

            /// <summary>
            /// Registered without metadata, so Priority reads null until the binding produces a
            /// value.
            /// </summary>
            public static DependencyProperty PriorityProperty = DependencyProperty.Register
                    ("Priority", typeof(string), typeof(KeyerPriority));
        }

        /// <summary>
        /// Binds Priority to four sources, which EDPMPriorityConverter receives in this order: the
        /// keyer's LevelAssign, partition 0's and partition 1's current key priority on the first
        /// eDPM, and the keyer's Name. Reordering the Add calls changes what each converter index
        /// means. If the keyer index is out of range, the exception is logged and an unbound object
        /// is returned.
        /// </summary>
        private KeyerPriority CreateKeyerPriority(int keyerIndex)
        {
            KeyerPriority key = new KeyerPriority();
            try
            {
                IKeyer keyer = MMS_Master.SystemResources.Frame.EDPM[0].Channel[keyerIndex];
                string path = "LevelAssign.Property";
                Binding levelBinding = new Binding(path);
                levelBinding.Source = keyer;
                Devices.eDPM eDPM = MMS_Master.SystemResources.Frame.EDPM[0];
                string pri1Path = "Partitions[0].Transition.CurrentKeyPriority.Property";
                Binding pri1Binding = new Binding(pri1Path);
                pri1Binding.Source = eDPM;
                string pri2Path = "Partitions[1].Transition.CurrentKeyPriority.Property";
                Binding pri2Binding = new Binding(pri2Path);
                pri2Binding.Source = eDPM;

                string conditionPath = "Name";
                Binding conditionBinding = new Binding(conditionPath);
                conditionBinding.Source = keyer;
                
                MultiBinding multiBinding = new MultiBinding();
                // OneWay because the priority text is only displayed; the converter is never asked
                // to write back to the device properties.
                multiBinding.Mode = BindingMode.OneWay;
                multiBinding.Converter = new EDPMPriorityConverter();
                multiBinding.Bindings.Add(levelBinding);
                multiBinding.Bindings.Add(pri1Binding);
                multiBinding.Bindings.Add(pri2Binding);
                multiBinding.Bindings.Add(conditionBinding);
                BindingOperations.SetBinding(key, KeyerPriority.PriorityProperty, multiBinding);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return key;
        }


        /// <summary>
        /// Acts only when KeyerIndex equals the master channel's numeric DID. It refreshes the
        /// cached flags first, then assigns MasterChannel to itself. That re-raises MasterChannel
        /// and MasterWipe and pushes the channel to Delegation_Model again.
        /// </summary>
        public void UpdateChannel(int KeyerIndex)
        {
            if (MasterChannel != null && (int)MasterChannel.DID == KeyerIndex)
            {
                UpdateIsSuperAdd();
                UpdateIsForceShaping();
                MasterChannel = MasterChannel;
            }
        }

        private void UpdateIsSuperAdd()
        {
            // There is no try block here, so an exception from this line or the next reaches
            // UpdateChannel's caller.
            DeviceProperty lip = MasterChannel.SuperAdd as DeviceProperty;
            if (lip.Property != null)
            {
                // Convert.ToBoolean treats any nonzero numeric value as true; a null property
                // falls through to false.
                IsSuperAdd = Convert.ToBoolean(lip.Property);
            }
            else
                IsSuperAdd = false;
        }

        private void UpdateIsForceShaping()
        {
            DeviceProperty lip = MasterChannel.ForceShaping as DeviceProperty;
            if (lip.Property != null)
            {
                // Only FORCE_ON sets the flag. BYPASS and AUTO both clear it, and any other value
                // leaves the previous state unchanged.
                switch ((eKeyerShapingControl)Convert.ToInt16(lip.Property))
                {
                    case eKeyerShapingControl.BYPASS:
                        IsForceShaping = false;
                        break;
                    case eKeyerShapingControl.FORCE_ON:
                        IsForceShaping = true;
                        break;
                    case eKeyerShapingControl.AUTO:
                        IsForceShaping = false;
                        break;
                    default:
                        break;
                }
            }
            else
                IsForceShaping = false;
        }
        #endregion
    }

    /// <summary>
    /// A class holding common converter functionality to all eDPM Converter classes for the Main Menu.
    /// </summary>
    class eDPMKeyerPageConverters
    {
        #region Constructors

        public eDPMKeyerPageConverters()
        {
        }

        #endregion // Constructors
    }
    /// <summary>
    /// The first eight values are channel level assignments for CH1 to CH8. The second-to-last
    /// value is the channel name, and the parameter chooses the primary or secondary rule. The
    /// result is a bool, or Binding.DoNothing, which keeps the target's current value.
    /// </summary>
    public class EDPMKeyIsEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Any null or unset input stops conversion. The exception is slots 6 and 7 (CH7
                // and CH8), which are tolerated when Enable8KeyerSub is false. For example, with
                // that flag off and values[6] unset, the loop simply continues.
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] == null || values[i] == DependencyProperty.UnsetValue)
                    {
                        if (i == 6 || i == 7)
                        {
                            if (MMS_Master.MMS_Window_Model.GetInstance().Enable8KeyerSub)
                                return Binding.DoNothing;
                        }
                        else
                            return Binding.DoNothing;
                    }
                }
                // Incarnation states come from the acquire-list entry at index mainkeyerNumber. If
                // the list is missing or too short, incarState stays null and both rules below
                // treat the fill as enabled.
                AcquireMEList accQuireMEList = MMS_Master.SystemResources.Frame.ListCollection.AcquireMEList;
                var accList = accQuireMEList.ItemList as ObservableCollection<Devices.MEAcquireResourceItem>;
                int mainkeyerNumber = 5;
                short[] incarState = null;
                if (accList != null && mainkeyerNumber < accList.Count)
                {
                    incarState = accList[mainkeyerNumber].KeyerIncarnations;
                }

                int index = 0;
                // The name is compared with the localized CH1 to CH8 strings, and a match picks
                // that channel's value slot and an index one lower. For example, the CH3 text
                // selects values[2] with index 2. No match leaves value null, which ends in
                // DoNothing.
                string ch = values[values.Length - 2] as string;
                Nullable<short> value;
                if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH1").InnerText)
                {
                    value = values[0] as Nullable<short>;
                }
                else if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH2").InnerText)
                {
                    value = values[1] as Nullable<short>;
                    index = 1;
                }
                else if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH3").InnerText)
                {
                    value = values[2] as Nullable<short>;
                    index = 2;
                }
                else if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH4").InnerText)
                {
                    value = values[3] as Nullable<short>;
                    index = 3;
                }
                else if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH5").InnerText)
                {
                    value = values[4] as Nullable<short>;
                    index = 4;
                }
                else if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH6").InnerText)
                {
                    value = values[5] as Nullable<short>;
                    index = 5;
                }
                else if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH7").InnerText)
                {
                    value = values[6] as Nullable<short>;
                    index = 6;
                }
                else if (ch == MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Common/CH8").InnerText)
                {
                    value = values[7] as Nullable<short>;
                    index = 7;
                }
                else
                    value = null;
                // Primary rule: a level of 0 is enabled only when the incarnation entry at index
                // equals 2, or when no entry exists, and a level of 1 is disabled. Secondary
                // reverses the level roles. For example, Primary with value 0 and incarState[2]
                // equal to 3 yields false.
                if ((string)parameter == "EDPMPrimary")
                {
                    // The comparison uses lifted nullable equality, so a null value matches
                    // neither 0 nor 1 and falls through to DoNothing.
                    if (value == 0)
                    {
                        if (incarState != null && index < incarState.Length)
                            return incarState[index] == 2;
                        else
                            return true;
                    }
                    else if (value == 1)
                        return false;
                }
                else if ((string)parameter == "EDPMSecondary")
                {
                    if (value == 0)
                        return false;
                    else if (value == 1)
                    {
                        if (incarState != null && index < incarState.Length)
                            return incarState[index] == 2;
                        else
                            return true;
                    }
                }
                return Binding.DoNothing;
            }
            catch (Exception ex)
            {
                // Errors are logged and answered with DoNothing, so the bound control keeps its
                // last enable state instead of being forced either way.
                LogManager.LogException(ex);
                return Binding.DoNothing;
            }
        }

        /// <summary>
        /// Only one-way use is supported; returning null means no value is written back to the
        /// sources.
        /// </summary>
        public object[] ConvertBack(object values, Type[] targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            return null;
        }
    }
}
