/*
 * Holds the state behind a settings page for two PTP masters and two SFP port configurations, each
 * with a primary and a secondary entry. Frame data arrives through ListReady events on the frame's
 * PtpConfig and PtpSFPConfig lists and is copied into the bound PTPMasterList and PortConfigList.
 * Fields the user has edited carry an "Unsaved" marker in their IsChanged slot and are not
 * overwritten. Edits come from keypad dialogs and selection panels behind the ICommand properties,
 * and reach the frame only through the apply command. Leaving the page or losing the connection
 * copies lists and markers into buffer lists, which a later Empty-args ListReady copies back,
 * guarded by firstTimeInMenu and buffersLoaded.
 */
using CsLib;
using System;
using System.Windows;
using System.Windows.Controls;
using MMS_Master.Pages;
using MMS_Master.Localization;
using LogNut;
using System.Net;
using MMS_Master.Models.EngSetup;
using MMS_Master.CustomControls;
using System.Windows.Input;
using System.Linq;
using System.Collections.ObjectModel;
using SharedEnums;
using CplClient;
using Devices;

namespace MMS_Master.ViewModels.EngSetup.VideoSettings
{
    /// <summary>
    /// Page model whose Subscribe and Unsubscribe overrides attach and detach the frame list
    /// handlers and the connection handler. Unsubscribe also snapshots the current edits into the
    /// buffer lists so they can be restored on the next visit.
    /// </summary>
    public class PTPVM : PageModelBase
    {
        #region Members

        /// <summary>
        /// Selectable announce interval values. Position matters: IsIntervalSelected,
        /// GetIndexFromIntervalValue and the index passed to SelectAnnounceIntervalCmd all use the
        /// same order, so reordering or adding values means changing all of them together.
        /// </summary>
        private static int[] AnnounceIntervalValues = { -8, -4, -2, 1, 2 };
        /// <summary>
        /// Selectable announce timeout values, 2 through 10. GetIndexFromTimeOutValue maps each
        /// value back to its position (value minus 2), so the two must stay in step.
        /// </summary>
        private static int[] AnnounceTimeOutValues = { 2, 3, 4, 5, 6, 7, 8, 9, 10 };

        /// <summary>
        /// Created lazily by Instance under padlock. The constructor is public, so other instances
        /// are possible if code calls it directly.
        /// </summary>
        private static PTPVM _instance = null;
        private static readonly object padlock = new object();

        // Custom Controls
        private CustomControls.IP_Numerical_Input _ipKeypad;
        /// <summary>
        /// Both keypad fields hold a dialog only for the length of one Display call; the finally
        /// blocks set them back to null, so each call builds a new window.
        /// </summary>
        private SWR_Num_Input _keypad;

        //Model
        private ObservableCollection<PTPMasterModel> _pTPMasterList;
        private ObservableCollection<PTPPortConfigModel> _portConfigList;
        /// <summary>
        /// Snapshot copies of the live lists, filled by SaveBuffer and read back by LoadBuffer.
        /// They are separate model objects, so later edits to the live lists do not change them
        /// until the next SaveBuffer.
        /// </summary>
        private ObservableCollection<PTPMasterModel> _pTPMasterListBuffer;
        private ObservableCollection<PTPPortConfigModel> _portConfigListBuffer;
        /// <summary>
        /// Records which entry (primary or secondary) the open announce interval or timeout panel
        /// edits. It is set by the Change commands and read by the Select commands, so a Select
        /// before any Change edits the secondary entry, since the field starts false.
        /// </summary>
        private bool isSelectedPrimary;
        /// <summary>
        /// One tick flag per entry of AnnounceIntervalValues at the same index; the code keeps
        /// exactly one flag true by clearing all of them before setting one.
        /// </summary>
        private ObservableCollection<bool> _isIntervalSelected;
        private ObservableCollection<bool> _isTimeOutSelected;
        /// <summary>
        /// The delegates are kept in fields so Unsubscribe can remove the same instances that
        /// Subscribe added.
        /// </summary>
        private EventHandler sfpListReadyHandler;
        private EventHandler ptpMasterListReadyHandler;
        /// <summary>
        /// Labels passed to the models when the lists are built; entry 0 uses the primary label and
        /// entry 1 the secondary label, matching PTPListValues.
        /// </summary>
        private string sfpPrimaryLabel = "PTP SFP 1A";
        private string sfpSecondaryLabel = "PTP SFP 1B";
        /// <summary>
        /// Used as the initial and restore-default value for local IP, subnet mask and gateway of
        /// both port config entries.
        /// </summary>
        private string defaultIP = "0.0.0.0";
        private string defaultMasterIP = "224.0.1.129";
        private int defaultDomain = 127;

        /// <summary>
        /// Indexed by PTPLists. True means the buffer for that list has already been copied back,
        /// or must not be, so the Empty-args ListReady path skips LoadBuffer. SaveBuffer resets
        /// both to false and SubscribeToFrameConnection may set both to true.
        /// </summary>
        private bool[] buffersLoaded = new bool[2];

        /// <summary>
        /// Starts true so the first visit never restores buffers, which still hold the constructor
        /// defaults; Unsubscribe clears it on the first exit.
        /// </summary>
        public bool firstTimeInMenu = true;

        /// <summary>
        /// Static arrays are initialized before instance fields, so these read the arrays safely:
        /// the default interval is -8 (index 0) and the default timeout is 3 (index 1).
        /// </summary>
        private int defaultAnnounceInterval = AnnounceIntervalValues[0];
        private int defaultAnnounceTimeOut = AnnounceTimeOutValues[1];


        /// <summary>
        /// Indexes into a master model's IsChanged array; the numeric values are the array
        /// positions.
        /// </summary>
        public enum PTPMasterValues
        {
            IPAddress = 0, Domain = 1, AnnounceInterval = 2, AnnounceTimeOut = 3
        }

        /// <summary>
        /// Indexes into a port config model's IsChanged array.
        /// </summary>
        public enum PTPPortConfigValues
        {
            LocalIP = 0, SubnetMask = 1, Gateway = 2
        }

        /// <summary>
        /// Positions of the two entries in every list here: index 0 is the primary SFP and index 1
        /// the secondary.
        /// </summary>
        private enum PTPListValues
        {
            Primary = 0, Secondary = 1
        }

        /// <summary>
        /// Positions in buffersLoaded, one flag for the master list and one for the port config
        /// list.
        /// </summary>
        private enum PTPLists
        {
            MasterList = 0, PortConfigList = 1
        }

        #endregion

        #region Constructorz

        /// <summary>
        /// Commands are set up before the lists. Nothing here touches the frame; frame data only
        /// arrives after Subscribe attaches the ListReady handlers.
        /// </summary>
        public PTPVM()
        {
            InitializeCommands();
            InitializeLists();
        }

        /// <summary>
        /// Builds every list with exactly two entries, primary then secondary. All the index-based
        /// code relies on this, since it reads positions 0 and 1 directly without checking Count.
        /// </summary>
        private void InitializeLists()
        {
            // Master list
            PTPMasterList = new ObservableCollection<PTPMasterModel>();
            PTPMasterList.Add(new PTPMasterModel(true, sfpPrimaryLabel, defaultMasterIP, defaultDomain, defaultAnnounceInterval, defaultAnnounceTimeOut));
            PTPMasterList.Add(new PTPMasterModel(false, sfpSecondaryLabel, defaultMasterIP, defaultDomain, defaultAnnounceInterval, defaultAnnounceTimeOut));

            // Master list buffer
            PTPMasterListBuffer = new ObservableCollection<PTPMasterModel>();
            // The buffer entries are new objects with the same defaults rather than references to
            // the live entries, so SaveBuffer and LoadBuffer copy field values between distinct
            // objects.
            PTPMasterListBuffer.Add(new PTPMasterModel(true, sfpPrimaryLabel, defaultMasterIP, defaultDomain, defaultAnnounceInterval, defaultAnnounceTimeOut));
            PTPMasterListBuffer.Add(new PTPMasterModel(false, sfpSecondaryLabel, defaultMasterIP, defaultDomain, defaultAnnounceInterval, defaultAnnounceTimeOut));

            // Port Config list
            PortConfigList = new ObservableCollection<PTPPortConfigModel>();
            PortConfigList.Add(new PTPPortConfigModel(true, sfpPrimaryLabel, defaultIP, defaultIP, defaultIP));
            PortConfigList.Add(new PTPPortConfigModel(false, sfpSecondaryLabel, defaultIP, defaultIP, defaultIP));

            // Port Config list buffer
            PortConfigListBuffer = new ObservableCollection<PTPPortConfigModel>();
            PortConfigListBuffer.Add(new PTPPortConfigModel(true, sfpPrimaryLabel, defaultIP, defaultIP, defaultIP));
            PortConfigListBuffer.Add(new PTPPortConfigModel(false, sfpSecondaryLabel, defaultIP, defaultIP, defaultIP));

            // Announce Interval Selection
            IsIntervalSelected = new ObservableCollection<bool>();
            // The first entry starts ticked. The Change commands clear the flags and re-tick from
            // the model's value before a panel is shown.
            IsIntervalSelected.Add(true);
            for (int i = 1; i < AnnounceIntervalValues.Length; i++)
            {
                IsIntervalSelected.Add(false);
            }

            // AnnounceTimeOut Selection
            IsTimeOutSelected = new ObservableCollection<bool>();
            IsTimeOutSelected.Add(true);
            for (int i = 1; i < AnnounceTimeOutValues.Length; i++)
            {
                IsTimeOutSelected.Add(false);
            }
        }

        /// <summary>
        /// Returns the same object on every call after the first. The lock keeps two threads from
        /// each creating one on first access.
        /// </summary>
        public static PTPVM Instance
        {
            get
            {
                lock (padlock)
                {
                    return _instance ?? (_instance = new PTPVM());
                }
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// The setter raises PropertyChanged only when a different collection is assigned; changes
        /// to fields of the existing entries are not signalled here.
        /// </summary>
        public ObservableCollection<PTPMasterModel> PTPMasterList
        {
            get { return _pTPMasterList; }
            set
            {
                if (_pTPMasterList != value)
                {
                    _pTPMasterList = value;
                    OnPropertyChanged("PTPMasterList");
                }
            }
        }

        public ObservableCollection<PTPPortConfigModel> PortConfigList
        {
            get { return _portConfigList; }
            set
            {
                if (_portConfigList != value)
                {
                    _portConfigList = value;
                    OnPropertyChanged("PortConfigList");
                }
            }
        }

        public ObservableCollection<PTPMasterModel> PTPMasterListBuffer
        {
            get { return _pTPMasterListBuffer; }
            set
            {
                if (_pTPMasterListBuffer != value)
                {
                    _pTPMasterListBuffer = value;
                    OnPropertyChanged("PTPMasterListBuffer");
                }
            }
        }

        public ObservableCollection<PTPPortConfigModel> PortConfigListBuffer
        {
            get { return _portConfigListBuffer; }
            set
            {
                if (_portConfigListBuffer != value)
                {
                    _portConfigListBuffer = value;
                    OnPropertyChanged("PortConfigListBuffer");
                }
            }
        }

        /// <summary>
        /// Both selection panels start hidden. Each Change command shows its own panel and hides
        /// the other, so at most one is visible at a time.
        /// </summary>
        private Visibility _announceIntervalVisibility = Visibility.Collapsed;
        public Visibility AnnounceIntervalVisibility
        {
            get { return _announceIntervalVisibility; }
            set
            {
                if (_announceIntervalVisibility != value)
                {
                    _announceIntervalVisibility = value;
                    OnPropertyChanged("AnnounceIntervalVisibility");
                }
            }
        }

        private Visibility _announceTimeOutVisibility = Visibility.Collapsed;
        public Visibility AnnounceTimeOutVisibility
        {
            get { return _announceTimeOutVisibility; }
            set
            {
                if (_announceTimeOutVisibility != value)
                {
                    _announceTimeOutVisibility = value;
                    OnPropertyChanged("AnnounceTimeOutVisibility");
                }
            }
        }

        /// <summary>
        /// The whole collection is replaced only in InitializeLists; the commands change individual
        /// flags in place.
        /// </summary>
        public ObservableCollection<bool> IsIntervalSelected
        {
            get { return _isIntervalSelected; }
            set
            {
                if (_isIntervalSelected != value)
                {
                    _isIntervalSelected = value;
                    OnPropertyChanged("IsIntervalSelected");
                }
            }
        }

        public ObservableCollection<bool> IsTimeOutSelected
        {
            get { return _isTimeOutSelected; }
            set
            {
                if (_isTimeOutSelected != value)
                {
                    _isTimeOutSelected = value;
                    OnPropertyChanged("IsTimeOutSelected");
                }
            }
        }

        #endregion Properties

        #region EventHandlers
        /// <summary>
        /// Handlers are attached before the frame lists are subscribed, so a ListReady raised
        /// during Subscribe() is not missed. The connection check comes next, and it can set
        /// buffersLoaded before any Empty-args ListReady runs.
        /// </summary>
        public override void Subscribe()
        { 
            sfpListReadyHandler = new EventHandler(OnSFPPortConfigListReady);
            SystemResources.Frame.ListCollection.PtpSFPConfig.ListReady += sfpListReadyHandler;

            ptpMasterListReadyHandler = new EventHandler(OnPtpMasterConfigListReady);
            SystemResources.Frame.ListCollection.PtpConfig.ListReady += ptpMasterListReadyHandler;

            // The casts assume the frame collection holds these concrete list types; a different
            // type throws InvalidCastException here.
            ListPtpConfig ptpMasterConfig = (ListPtpConfig)SystemResources.Frame.ListCollection.PtpConfig;
            ptpMasterConfig.Subscribe();

            ListIPSFPConfig sfpPortConfig = (ListIPSFPConfig)SystemResources.Frame.ListCollection.PtpSFPConfig;
            sfpPortConfig.Subscribe();

            // Reads the current connection state and starts listening for changes; it must run
            // each visit because Unsubscribe detaches the handler.
            SubscribeToFrameConnection();

            base.Subscribe();
        }

        /// <summary>
        /// Handles both kinds of ListReady from the SFP config list: an EventArgs.Empty notice,
        /// which may restore buffered edits, and an item event, which carries frame values for both
        /// port config entries.
        /// </summary>
        public void OnSFPPortConfigListReady(object sender, EventArgs e)
        {
            // The reference comparison with EventArgs.Empty selects the buffer restore path. It
            // runs only after the first visit and only once per SaveBuffer, because the flag is
            // set right after LoadBuffer.
            if (e == EventArgs.Empty)
            {
                if (!firstTimeInMenu)
                {
                    if (!buffersLoaded[(int)PTPLists.PortConfigList])
                    {
                        LoadBuffer(PTPLists.PortConfigList);
                        buffersLoaded[(int)PTPLists.PortConfigList] = true;
                    }     
                }
                return;
            }

            // Any other EventArgs type is ignored, so only IPSFPConfigItemEventArgs can update the
            // lists.
            IPSFPConfigItemEventArgs args = e as IPSFPConfigItemEventArgs;
            if (args == null)
            {
                return;
            }

            IPSFPConfigItem m_data = args.Item;

            // A field is overwritten from the frame only when its marker is empty. A field marked
            // "Unsaved" keeps the user's value until apply, restore or restore defaults clears the
            // marker.
            if (PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP].CompareTo("") == 0)
            {
                // The frame holds addresses as uint values, which ConvertUintToIPAddress turns
                // into dotted strings for the model.
                PortConfigList[(int)PTPListValues.Primary].LocalIP = ConvertUintToIPAddress(m_data.LocalIP_Pri).ToString();
                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "";
            }

            if (PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask].CompareTo("") == 0)
            {
                PortConfigList[(int)PTPListValues.Primary].SubnetMask = ConvertUintToIPAddress(m_data.SubnetMask_Pri).ToString();
                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "";
            }

            if (PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway].CompareTo("") == 0)
            {
                PortConfigList[(int)PTPListValues.Primary].Gateway = ConvertUintToIPAddress(m_data.Gateway_Pri).ToString();
                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway] = "";
            }

            if (PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP].CompareTo("") == 0)
            {
                PortConfigList[(int)PTPListValues.Secondary].LocalIP = ConvertUintToIPAddress(m_data.LocalIP_Sec).ToString();
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "";
            }

            if (PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask].CompareTo("") == 0)
            {
                PortConfigList[(int)PTPListValues.Secondary].SubnetMask = ConvertUintToIPAddress(m_data.SubnetMask_Sec).ToString();
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "";
            }

            if (PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway].CompareTo("") == 0)
            {
                PortConfigList[(int)PTPListValues.Secondary].Gateway = ConvertUintToIPAddress(m_data.Gateway_Sec).ToString();
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway] = "";
            }
        }

        /// <summary>
        /// Same two-path handling as the SFP handler, for the master list. The item path also
        /// updates lock status and active flags, which have no marker and are always taken from the
        /// frame.
        /// </summary>
        public void OnPtpMasterConfigListReady(object sender, EventArgs e)
        {
            if (e == EventArgs.Empty)
            {
                if (!firstTimeInMenu)
                {
                    if (!buffersLoaded[(int)PTPLists.MasterList])
                    {
                        LoadBuffer(PTPLists.MasterList);
                        buffersLoaded[(int)PTPLists.MasterList] = true;
                    }
                }
                return;
            }
            
            PtpConfigItemEventArgs args = e as PtpConfigItemEventArgs;
            if (args == null)
            {
                return;
            }

            PtpConfigItem m_data = args.Item;

            // As with the port config list, only fields whose marker is empty take the frame
            // value, so pending edits survive frame refreshes.
            if (PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress].CompareTo("") == 0)
            {
                PTPMasterList[(int)PTPListValues.Primary].IPAddress = ConvertUintToIPAddress(m_data.IpAddress_Pri).ToString();
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress] = "";
            }

            if (PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain].CompareTo("") == 0)
            {
                // The frame's domain is cast to int for the model;
                // UpdateFrameListOfPtpMasterConfigData casts it back to UInt32.
                PTPMasterList[(int)PTPListValues.Primary].Domain = (int)m_data.Domain_Pri;
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain] = "";
            }

            if (PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval].CompareTo("") == 0)
            {
                PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval = m_data.AnnounceInterval_Pri;
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "";
            }

            if (PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut].CompareTo("") == 0)
            {
                PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut = m_data.AnnounceTimeout_Pri;
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "";
            }

            if (PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress].CompareTo("") == 0)
            {
                PTPMasterList[(int)PTPListValues.Secondary].IPAddress = ConvertUintToIPAddress(m_data.IpAddress_Sec).ToString();
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress] = "";
            }

            if (PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain].CompareTo("") == 0)
            {
                PTPMasterList[(int)PTPListValues.Secondary].Domain = (int)m_data.Domain_Sec;
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain] = "";
            }

            if (PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval].CompareTo("") == 0)
            {
                PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval = m_data.AnnounceInterval_Sec;
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "";
            }

            if (PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut].CompareTo("") == 0)
            {
                PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut = m_data.AnnounceTimeout_Sec;
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "";
            }

            // Lock status maps to three texts: Locked and UnLock have their own texts, and any
            // other status value shows NotPresent.
            if (m_data.LockedStatus_Pri == ePLLStatus.Locked)
                PTPMasterList[(int)PTPListValues.Primary].StatusText = PTPMasterModel.SFPStateText.Locked;
            else if(m_data.LockedStatus_Pri == ePLLStatus.UnLock)
                PTPMasterList[(int)PTPListValues.Primary].StatusText = PTPMasterModel.SFPStateText.Unlocked;
            else
                PTPMasterList[(int)PTPListValues.Primary].StatusText = PTPMasterModel.SFPStateText.NotPresent;

            if (m_data.LockedStatus_Sec == ePLLStatus.Locked)
                PTPMasterList[(int)PTPListValues.Secondary].StatusText = PTPMasterModel.SFPStateText.Locked;
            else if (m_data.LockedStatus_Sec == ePLLStatus.UnLock)
                PTPMasterList[(int)PTPListValues.Secondary].StatusText = PTPMasterModel.SFPStateText.Unlocked;
            else
                PTPMasterList[(int)PTPListValues.Secondary].StatusText = PTPMasterModel.SFPStateText.NotPresent;

            // The active flag mirrors the frame's bool on every item event, whether or not any
            // fields are marked.
            if (m_data.ActiveStatus_Pri)
                PTPMasterList[(int)PTPListValues.Primary].IsActive = true;
            else
                PTPMasterList[(int)PTPListValues.Primary].IsActive = false;

            if (m_data.ActiveStatus_Sec)
                PTPMasterList[(int)PTPListValues.Secondary].IsActive = true;
            else
                PTPMasterList[(int)PTPListValues.Secondary].IsActive = false;
        }

        /// <summary>
        /// Copies buffered values back into the live list, but only fields whose buffered marker is
        /// "Unsaved", so fields that matched the frame keep whatever the frame sent since.
        /// Afterwards every marker is copied from the buffer, restoring "Unsaved" on pending fields
        /// and empty markers on the others.
        /// </summary>
        private void LoadBuffer(PTPLists list)
        {
            if (list == PTPLists.MasterList)
            {
                if (PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Primary].IPAddress = PTPMasterListBuffer[(int)PTPListValues.Primary].IPAddress;
                }
                if (PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Primary].Domain = PTPMasterListBuffer[(int)PTPListValues.Primary].Domain;
                }
                if (PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval = PTPMasterListBuffer[(int)PTPListValues.Primary].AnnounceInterval;
                }
                if (PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut = PTPMasterListBuffer[(int)PTPListValues.Primary].AnnounceTimeOut;
                }

                // IsActive has no marker, so the buffered value is copied unconditionally; the
                // next item event overwrites it with the frame's value.
                PTPMasterList[(int)PTPListValues.Primary].IsActive = PTPMasterListBuffer[(int)PTPListValues.Primary].IsActive;

                if (PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Secondary].IPAddress = PTPMasterListBuffer[(int)PTPListValues.Secondary].IPAddress;
                }
                if (PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Secondary].Domain = PTPMasterListBuffer[(int)PTPListValues.Secondary].Domain;
                }
                if (PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval = PTPMasterListBuffer[(int)PTPListValues.Secondary].AnnounceInterval;
                }
                if (PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut].CompareTo("Unsaved") == 0)
                {
                    PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut = PTPMasterListBuffer[(int)PTPListValues.Secondary].AnnounceTimeOut;
                }

                PTPMasterList[(int)PTPListValues.Secondary].IsActive = PTPMasterListBuffer[(int)PTPListValues.Secondary].IsActive;

                // Markers are copied after the values so the value copies above are decided by the
                // buffer's markers, not the live list's.
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress] = PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress];
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain] = PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain];
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval];
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut];

                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress] = PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress];
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain] = PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain];
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval];
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut];
            }
            else
            {
                // The port config branch follows the same rule as the master branch: values only
                // where the buffer marker is "Unsaved", then all markers.
                if (PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP].CompareTo("Unsaved") == 0)
                {
                    PortConfigList[(int)PTPListValues.Primary].LocalIP = PortConfigListBuffer[(int)PTPListValues.Primary].LocalIP;
                }
                if (PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask].CompareTo("Unsaved") == 0)
                {
                    PortConfigList[(int)PTPListValues.Primary].SubnetMask = PortConfigListBuffer[(int)PTPListValues.Primary].SubnetMask;
                }
                if (PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway].CompareTo("Unsaved") == 0)
                {
                    PortConfigList[(int)PTPListValues.Primary].Gateway = PortConfigListBuffer[(int)PTPListValues.Primary].Gateway;
                }
                
                if (PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP].CompareTo("Unsaved") == 0)
                {
                    PortConfigList[(int)PTPListValues.Secondary].LocalIP = PortConfigListBuffer[(int)PTPListValues.Secondary].LocalIP;
                }
                if (PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask].CompareTo("Unsaved") == 0)
                {
                    PortConfigList[(int)PTPListValues.Secondary].SubnetMask = PortConfigListBuffer[(int)PTPListValues.Secondary].SubnetMask;
                }
                if (PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway].CompareTo("Unsaved") == 0)
                {
                    PortConfigList[(int)PTPListValues.Secondary].Gateway = PortConfigListBuffer[(int)PTPListValues.Secondary].Gateway;
                }

                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP] = PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP];
                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask];
                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway] = PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway];

                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP] = PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP];
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask];
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway] = PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway];
            }
        }

        /// <summary>
        /// Copies every value and marker from the live lists into the buffers, then clears both
        /// buffersLoaded flags so the next Empty-args ListReady for each list runs LoadBuffer once.
        /// Unsubscribe and a disconnect both call it.
        /// </summary>
        private void SaveBuffer()
        {
            //MasterList
            PTPMasterListBuffer[(int)PTPListValues.Primary].IPAddress = PTPMasterList[(int)PTPListValues.Primary].IPAddress;
            PTPMasterListBuffer[(int)PTPListValues.Primary].Domain = PTPMasterList[(int)PTPListValues.Primary].Domain;
            PTPMasterListBuffer[(int)PTPListValues.Primary].AnnounceInterval = PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval;
            PTPMasterListBuffer[(int)PTPListValues.Primary].AnnounceTimeOut = PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut;
            PTPMasterListBuffer[(int)PTPListValues.Primary].IsActive = PTPMasterList[(int)PTPListValues.Primary].IsActive;

            PTPMasterListBuffer[(int)PTPListValues.Secondary].IPAddress = PTPMasterList[(int)PTPListValues.Secondary].IPAddress;
            PTPMasterListBuffer[(int)PTPListValues.Secondary].Domain = PTPMasterList[(int)PTPListValues.Secondary].Domain;
            PTPMasterListBuffer[(int)PTPListValues.Secondary].AnnounceInterval = PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval;
            PTPMasterListBuffer[(int)PTPListValues.Secondary].AnnounceTimeOut = PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut;
            PTPMasterListBuffer[(int)PTPListValues.Secondary].IsActive = PTPMasterList[(int)PTPListValues.Secondary].IsActive;

            PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress] = PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress];
            PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain] = PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain];
            PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval];
            PTPMasterListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut];

            PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress] = PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress];
            PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain] = PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain];
            PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval];
            PTPMasterListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut];
            
            //PortConfigList
            PortConfigListBuffer[(int)PTPListValues.Primary].LocalIP = PortConfigList[(int)PTPListValues.Primary].LocalIP;
            PortConfigListBuffer[(int)PTPListValues.Primary].SubnetMask = PortConfigList[(int)PTPListValues.Primary].SubnetMask;
            PortConfigListBuffer[(int)PTPListValues.Primary].Gateway = PortConfigList[(int)PTPListValues.Primary].Gateway;

            PortConfigListBuffer[(int)PTPListValues.Secondary].LocalIP = PortConfigList[(int)PTPListValues.Secondary].LocalIP;
            PortConfigListBuffer[(int)PTPListValues.Secondary].SubnetMask = PortConfigList[(int)PTPListValues.Secondary].SubnetMask;
            PortConfigListBuffer[(int)PTPListValues.Secondary].Gateway = PortConfigList[(int)PTPListValues.Secondary].Gateway;

            PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP] = PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP];
            PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask];
            PortConfigListBuffer[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway] = PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway];

            PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP] = PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP];
            PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask];
            PortConfigListBuffer[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway] = PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway];

            // Resetting to false allows a restore. SubscribeToFrameConnection may set the flags
            // back to true before any ListReady arrives.
            for (int i = 0; i < buffersLoaded.Count<bool>(); i++)
            {
                buffersLoaded[i] = false;
            }
        }
        
        /// <summary>
        /// Hides both selection panels so the next visit starts with none open, then detaches the
        /// handlers before SaveBuffer. The snapshot therefore reflects the lists as they stand when
        /// the page is left.
        /// </summary>
        public override void Unsubscribe()
        {
            AnnounceIntervalVisibility = Visibility.Collapsed;
            AnnounceTimeOutVisibility = Visibility.Collapsed;

            // The same delegate stored in Subscribe is removed; removing a new delegate built from
            // the same method would also work, but the stored field keeps the pair symmetric.
            SystemResources.Frame.ListCollection.PtpSFPConfig.ListReady -= sfpListReadyHandler;
            SystemResources.Frame.ListCollection.PtpSFPConfig.Unsubscribe();

            SystemResources.Frame.ListCollection.PtpConfig.ListReady -= ptpMasterListReadyHandler;
            SystemResources.Frame.ListCollection.PtpConfig.Unsubscribe();

            // From the second visit on, Empty-args ListReady events may restore buffered edits.
            if (firstTimeInMenu)
                firstTimeInMenu = false;

            UnsubscribeToFrameConnection();
            SaveBuffer();
            base.Unsubscribe();
        }

        /// <summary>
        /// Compares the stored connection flag with the window model's current state. If they
        /// differ, for example the frame connected while the page was not shown, both buffersLoaded
        /// flags are set to true. LoadBuffer is then skipped on this visit.
        /// </summary>
        public void SubscribeToFrameConnection()
        {
            bool previousConnection = IsConnected;
            IsConnected = MMS_Window_Model.GetInstance().IsConnected;
            if (previousConnection != IsConnected)
            {
                for (int i = 0; i < buffersLoaded.Count<bool>(); i++)
                {
                    buffersLoaded[i] = true;
                }
            }
            // Detached in UnsubscribeToFrameConnection. Attaching on every Subscribe without a
            // matching Unsubscribe would call FrameConnectionChanged more than once per change.
            MMS_Window_Model.GetInstance().ConnectionChanged += FrameConnectionChanged;
        }

        public void UnsubscribeToFrameConnection()
        {
            MMS_Window_Model.GetInstance().ConnectionChanged -= FrameConnectionChanged;
        }

        /// <summary>
        /// Read once when the instance is built, then refreshed in SubscribeToFrameConnection and
        /// by FrameConnectionChanged.
        /// </summary>
        private bool _isConnected = MMS_Window_Model.GetInstance().IsConnected;

        public bool IsConnected
        {
            get { return _isConnected; }
            set
            {
                if (_isConnected != value)
                {
                    _isConnected = value;
                    OnPropertyChanged("IsConnected");
                }
            }
        }

        /// <summary>
        /// A connect event only updates IsConnected. A disconnect snapshots the lists and resets
        /// the buffer flags, so a later Empty-args ListReady can restore edits, and shows both
        /// masters as inactive and not present.
        /// </summary>
        private void FrameConnectionChanged(object sender, bool isConnected)
        {
            IsConnected = isConnected;

            if (isConnected)
            {

            }
            else
            {
                // save buffer when disconnected from frame. load buffer when reconnect.
                SaveBuffer();

                // These status fields have no buffer marker; the next item event from the frame
                // sets them again.
                PTPMasterList[(int)PTPListValues.Primary].IsActive = false;
                PTPMasterList[(int)PTPListValues.Secondary].IsActive = false;

                PTPMasterList[(int)PTPListValues.Primary].StatusText = PTPMasterModel.SFPStateText.NotPresent;
                PTPMasterList[(int)PTPListValues.Secondary].StatusText = PTPMasterModel.SFPStateText.NotPresent;
            }
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each Change and Select command expects its parameter to be the bound value shown below:
        /// a bool for the Change commands (true for primary), and something Convert.ToInt32 accepts
        /// for the Select commands.
        /// </summary>
        public ICommand ChangePTPMasterIPCmd { get; set; }
        public ICommand ChangePTPMasterDomainCmd { get; set; }
        public ICommand ChangePTPMasterAnnounceIntervalCmd { get; set; }
        public ICommand ChangePTPMasterAnnounceTimeOutCmd { get; set; }

        public ICommand ChangePortConfigIPCmd { get; set; }
        public ICommand ChangePortConfigSubnetMaskCmd { get; set; }
        public ICommand ChangePortConfigGatewayCmd { get; set; }

        public ICommand RestoreDefaultsCmd { get; set; }
        public ICommand RestoreSettingsIPCmd { get; set; }
        public ICommand ApplySettingsIPCmd { get; set; }

        public ICommand DoneAnnounceIntervalCmd { get; set; }
        public ICommand DoneAnnounceTimeOutCmd { get; set; }
        public ICommand SelectAnnounceIntervalCmd { get; set; }
        public ICommand SelectAnnounceTimeOutCmd { get; set; }
        #endregion

        #region Command Methods
        /// <summary>
        /// All commands are RelayCommands built with only an execute delegate; nothing here sets a
        /// can-execute condition.
        /// </summary>
        private void InitializeCommands()
        {
            ChangePTPMasterIPCmd = new RelayCommand(ExecuteChangePTPMasterIPCmd);
            ChangePTPMasterDomainCmd = new RelayCommand(ExecuteChangePTPMasterDomainCmd);
            ChangePTPMasterAnnounceIntervalCmd = new RelayCommand(ExecuteChangePTPMasterAnnounceIntervalCmd);
            ChangePTPMasterAnnounceTimeOutCmd = new RelayCommand(ExecuteChangePTPMasterAnnounceTimeOutCmd);
            ChangePortConfigIPCmd = new RelayCommand(ExecuteChangePortConfigIPCmd);
            ChangePortConfigSubnetMaskCmd = new RelayCommand(ExecuteChangePortConfigSubnetMaskCmd);
            ChangePortConfigGatewayCmd = new RelayCommand(ExecuteChangePortConfigGatewayCmd);
            RestoreDefaultsCmd = new RelayCommand(ExecuteRestoreDefaultsCmd);
            RestoreSettingsIPCmd = new RelayCommand(ExecuteRestoreSettingsIPCmd);
            ApplySettingsIPCmd = new RelayCommand(ExecuteApplySettingsIPCmd);
            DoneAnnounceIntervalCmd = new RelayCommand(ExecuteDoneAnnounceIntervalCmd);
            DoneAnnounceTimeOutCmd = new RelayCommand(ExecuteDoneAnnounceTimeOutCmd);
            SelectAnnounceIntervalCmd = new RelayCommand(ExecuteSelectAnnounceIntervalCmd);
            SelectAnnounceTimeOutCmd = new RelayCommand(ExecuteSelectAnnounceTimeOutCmd);
        }

        /// <summary>
        /// Opens the IP keypad with the current master address and stores the result only if the
        /// text differs. A changed field is marked "Unsaved", which keeps frame refreshes from
        /// overwriting it until apply or restore.
        /// </summary>
        private void ExecuteChangePTPMasterIPCmd(object info)
        {
            bool isPrimary = (bool)info;

            string caption = "PTP Master IP Address";
            string oldIP = "";
            string newIP = "";

            if (isPrimary)
            {
                oldIP = PTPMasterList[(int)PTPListValues.Primary].IPAddress;
                // GetNewIP returns the old address when the user cancels, so the comparison below
                // finds no change and nothing is marked.
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PTPMasterList[(int)PTPListValues.Primary].IPAddress = newIP;
                    PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress] = "Unsaved";
                }
            }
            else
            {
                oldIP = PTPMasterList[(int)PTPListValues.Secondary].IPAddress;
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PTPMasterList[(int)PTPListValues.Secondary].IPAddress = newIP;
                    PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress] = "Unsaved";
                }
            }
        }

        /// <summary>
        /// Same pattern as the IP command for the domain. DisplayDomainKeyPad returns the old value
        /// on cancel or invalid input, so only an accepted, valid, different number is stored.
        /// </summary>
        private void ExecuteChangePTPMasterDomainCmd(object info)
        {
            bool isPrimary = (bool)info;

            int oldVal = 0;
            int newVal = 0;
            
            string caption = "PTP Master Domain";
            
            if (isPrimary)
            {
                oldVal = PTPMasterList[(int)PTPListValues.Primary].Domain;
                // Example: old domain 127, user enters 5 and presses Enter; 5 passes IsValidDomain
                // (0 to 127), differs from 127, is stored and marked "Unsaved".
                newVal = DisplayDomainKeyPad(caption, oldVal.ToString());

                if (oldVal != newVal)
                {
                    PTPMasterList[(int)PTPListValues.Primary].Domain = newVal;
                    PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain] = "Unsaved";
                }
            }
            else
            {
                oldVal = PTPMasterList[(int)PTPListValues.Secondary].Domain;
                newVal = DisplayDomainKeyPad(caption, oldVal.ToString());

                if (oldVal != newVal)
                {
                    PTPMasterList[(int)PTPListValues.Secondary].Domain = newVal;
                    PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain] = "Unsaved";
                }
            }
        }

        /// <summary>
        /// Opens the interval panel for one entry: hides the timeout panel, records the target
        /// entry in isSelectedPrimary and ticks the position of its current value. Example: an
        /// interval of -2 ticks index 2.
        /// </summary>
        private void ExecuteChangePTPMasterAnnounceIntervalCmd(object info)
        {
            bool isPrimary = (bool)info;

            AnnounceIntervalVisibility = Visibility.Visible;
            AnnounceTimeOutVisibility = Visibility.Collapsed;

            ClearIntervalSelection();

            if (isPrimary)
            {
                isSelectedPrimary = true;
                // A value not in AnnounceIntervalValues falls back to index 0, so the first entry
                // is ticked.
                IsIntervalSelected[GetIndexFromIntervalValue(PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval)] = true;
            }
            else
            {
                isSelectedPrimary = false;
                IsIntervalSelected[GetIndexFromIntervalValue(PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval)] = true;
            }
        }

        /// <summary>
        /// Mirror of the interval command for timeouts. Example: a timeout of 5 ticks index 3.
        /// </summary>
        private void ExecuteChangePTPMasterAnnounceTimeOutCmd(object info)
        {
            bool isPrimary = (bool)info;

            AnnounceTimeOutVisibility = Visibility.Visible;
            AnnounceIntervalVisibility = Visibility.Collapsed;

            ClearTimeOutSelection();

            if (isPrimary)
            {
                isSelectedPrimary = true;
                IsTimeOutSelected[GetIndexFromTimeOutValue(PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut)] = true;
            }
            else
            {
                isSelectedPrimary = false;
                IsTimeOutSelected[GetIndexFromTimeOutValue(PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut)] = true;
            }
        }

        /// <summary>
        /// Same flow as the master IP command, for the port's local IP; the caption is the header
        /// shown on the keypad.
        /// </summary>
        private void ExecuteChangePortConfigIPCmd(object info)
        {
            bool isPrimary = (bool)info;

            string caption = "Port Config Local IP";
            string oldIP = "";
            string newIP = "";

            if (isPrimary)
            {
                oldIP = PortConfigList[(int)PTPListValues.Primary].LocalIP;
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PortConfigList[(int)PTPListValues.Primary].LocalIP = newIP;
                    PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "Unsaved";
                }
            }
            else
            {
                oldIP = PortConfigList[(int)PTPListValues.Secondary].LocalIP;
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PortConfigList[(int)PTPListValues.Secondary].LocalIP = newIP;
                    PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "Unsaved";
                }
            }
        }

        /// <summary>
        /// Subnet masks use the same IP keypad and validation as addresses, including the empty,
        /// "." and "0" inputs that produce 0.0.0.0.
        /// </summary>
        private void ExecuteChangePortConfigSubnetMaskCmd(object info)
        {
            bool isPrimary = (bool)info;

            string caption = "Port Config Subnet Mask";
            string oldIP = "";
            string newIP = "";

            if (isPrimary)
            {
                oldIP = PortConfigList[(int)PTPListValues.Primary].SubnetMask;
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PortConfigList[(int)PTPListValues.Primary].SubnetMask = newIP;
                    PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "Unsaved";
                }
            }
            else
            {
                oldIP = PortConfigList[(int)PTPListValues.Secondary].SubnetMask;
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PortConfigList[(int)PTPListValues.Secondary].SubnetMask = newIP;
                    PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "Unsaved";
                }
            }
        }

        /// <summary>
        /// Same flow for the gateway address.
        /// </summary>
        private void ExecuteChangePortConfigGatewayCmd(object info)
        {
            bool isPrimary = (bool)info;

            string caption = "Port Config Gateway";
            string oldIP = "";
            string newIP = "";

            if (isPrimary)
            {
                oldIP = PortConfigList[(int)PTPListValues.Primary].Gateway;
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PortConfigList[(int)PTPListValues.Primary].Gateway = newIP;
                    PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway] = "Unsaved";
                }
            }
            else
            {
                oldIP = PortConfigList[(int)PTPListValues.Secondary].Gateway;
                newIP = GetNewIP(oldIP, caption).ToString();

                if (oldIP.CompareTo(newIP) != 0)
                {
                    PortConfigList[(int)PTPListValues.Secondary].Gateway = newIP;
                    PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway] = "Unsaved";
                }
            }
        }
        
        /// <summary>
        /// After confirmation, sets each field of both lists to its default and marks only the
        /// fields that actually changed as "Unsaved". Nothing is sent to the frame; the apply
        /// command must still be used.
        /// </summary>
        private void ExecuteRestoreDefaultsCmd(object info)
        {
            AnnounceIntervalVisibility = Visibility.Collapsed;
            AnnounceTimeOutVisibility = Visibility.Collapsed;

            if (ConfirmDefaults())
            {
                for (int i = 0; i < PTPMasterList.Count; i++)
                {
                    // Fields already at the default keep their marker as it was, so an earlier
                    // "Unsaved" edit back to the default value is still marked.
                    if (PTPMasterList[i].IPAddress != defaultMasterIP)
                    {
                        PTPMasterList[i].IPAddress = defaultMasterIP;
                        PTPMasterList[i].IsChanged[(int)PTPMasterValues.IPAddress] = "Unsaved";
                    }

                    if (PTPMasterList[i].Domain != defaultDomain)
                    {
                        PTPMasterList[i].Domain = defaultDomain;
                        PTPMasterList[i].IsChanged[(int)PTPMasterValues.Domain] = "Unsaved";
                    }

                    // The defaults are -8 for the interval and 3 for the timeout, taken from the
                    // value arrays.
                    if (PTPMasterList[i].AnnounceInterval != defaultAnnounceInterval)
                    {
                        PTPMasterList[i].AnnounceInterval = defaultAnnounceInterval;
                        PTPMasterList[i].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "Unsaved";
                    }

                    if (PTPMasterList[i].AnnounceTimeOut != defaultAnnounceTimeOut)
                    {
                        PTPMasterList[i].AnnounceTimeOut = defaultAnnounceTimeOut;
                        PTPMasterList[i].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "Unsaved";
                    }
                }

                // All three port config fields share the single default address.
                for (int i = 0; i < PortConfigList.Count; i++)
                {
                    if (PortConfigList[i].LocalIP != defaultIP)
                    {
                        PortConfigList[i].LocalIP = defaultIP;
                        PortConfigList[i].IsChanged[(int)PTPPortConfigValues.LocalIP] = "Unsaved";
                    }

                    if (PortConfigList[i].SubnetMask != defaultIP)
                    {
                        PortConfigList[i].SubnetMask = defaultIP;
                        PortConfigList[i].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "Unsaved";
                    }

                    if (PortConfigList[i].Gateway != defaultIP)
                    {
                        PortConfigList[i].Gateway = defaultIP;
                        PortConfigList[i].IsChanged[(int)PTPPortConfigValues.Gateway] = "Unsaved";
                    }
                }
            }
        }

        /// <summary>
        /// After confirmation, reloads every field of both lists from the first item of the frame's
        /// lists and clears all markers, discarding pending edits. The frame lists must hold these
        /// item types and at least one item.
        /// </summary>
        private void ExecuteRestoreSettingsIPCmd(object info)
        {
            AnnounceIntervalVisibility = Visibility.Collapsed;
            AnnounceTimeOutVisibility = Visibility.Collapsed;

            if (ConfirmRestore())
            {
                // PTP Master
                ObservableCollection<ListPtpConfig.PTPConfigDispItem> PtpConfigItemList = SystemResources.Frame.ListCollection.PtpConfig.ItemList as ObservableCollection<ListPtpConfig.PTPConfigDispItem>;

                // Only item 0 is read; its _Pri and _Sec fields fill the primary and secondary
                // entries.
                PTPMasterList[(int)PTPListValues.Primary].IPAddress = ConvertUintToIPAddress(PtpConfigItemList[0].IpAddress_Pri).ToString();
                PTPMasterList[(int)PTPListValues.Secondary].IPAddress = ConvertUintToIPAddress(PtpConfigItemList[0].IpAddress_Sec).ToString();

                PTPMasterList[(int)PTPListValues.Primary].Domain = (int)PtpConfigItemList[0].Domain_Pri;
                PTPMasterList[(int)PTPListValues.Secondary].Domain = (int)PtpConfigItemList[0].Domain_Sec;

                PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval = PtpConfigItemList[0].AnnounceInterval_Pri;
                PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval = PtpConfigItemList[0].AnnounceInterval_Sec;

                PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut = PtpConfigItemList[0].AnnounceTimeout_Pri;
                PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut = PtpConfigItemList[0].AnnounceTimeout_Sec;

                // Markers are cleared so later frame refreshes update these fields again.
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress] = "";
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain] = "";
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "";
                PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "";
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress] = "";
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain] = "";
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "";
                PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "";

                // SFP Port Config 
                ObservableCollection<ListIPSFPConfig.IPSFPConfigDispItem> SFPConfigItemList = SystemResources.Frame.ListCollection.PtpSFPConfig.ItemList as ObservableCollection<ListIPSFPConfig.IPSFPConfigDispItem>;

                // Port config addresses go through the same uint-to-address conversion as the
                // master addresses.
                PortConfigList[(int)PTPListValues.Primary].LocalIP = ConvertUintToIPAddress(SFPConfigItemList[0].LocalIP_Pri).ToString();
                PortConfigList[(int)PTPListValues.Secondary].LocalIP = ConvertUintToIPAddress(SFPConfigItemList[0].LocalIP_Sec).ToString();

                PortConfigList[(int)PTPListValues.Primary].SubnetMask = ConvertUintToIPAddress(SFPConfigItemList[0].SubnetMask_Pri).ToString();
                PortConfigList[(int)PTPListValues.Secondary].SubnetMask = ConvertUintToIPAddress(SFPConfigItemList[0].SubnetMask_Sec).ToString();

                PortConfigList[(int)PTPListValues.Primary].Gateway = ConvertUintToIPAddress(SFPConfigItemList[0].Gateway_Pri).ToString();
                PortConfigList[(int)PTPListValues.Secondary].Gateway = ConvertUintToIPAddress(SFPConfigItemList[0].Gateway_Sec).ToString();

                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "";
                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "";
                PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway] = "";
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "";
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "";
                PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway] = "";
            }
        }

        /// <summary>
        /// Shows a modal yes/no dialog and returns true only when the dialog's Tag holds
        /// DialogResult.Yes; any other answer, including closing the window, returns false.
        /// </summary>
        private bool ConfirmRestore()
        {
            bool isYes = false;

            Dialog_Box idlw = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, "Restore Frame Settings for PTP Master and Port Config?", MessageBoxButton.YesNo);

            idlw.Owner = Application.Current.MainWindow;
            idlw.Topmost = true;
            idlw.MMS_Icon = DialogBoxIcon.Info;
            idlw.ShowDialog();

            // The dialog reports its answer through Tag as a Windows Forms DialogResult, not
            // through the WPF ShowDialog return value.
            if ((System.Windows.Forms.DialogResult)idlw.Tag == System.Windows.Forms.DialogResult.Yes)
                isYes = true;

            return isYes;
        }

        /// <summary>
        /// Same dialog pattern as ConfirmRestore with the apply question.
        /// </summary>
        private bool ConfirmApply()
        {
            bool isYes = false;

            Dialog_Box idlw = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, "Apply Settings for PTP Master and Port Config?", MessageBoxButton.YesNo);

            idlw.Owner = Application.Current.MainWindow;
            idlw.Topmost = true;
            idlw.MMS_Icon = DialogBoxIcon.Info;
            idlw.ShowDialog();

            if ((System.Windows.Forms.DialogResult)idlw.Tag == System.Windows.Forms.DialogResult.Yes)
                isYes = true;

            return isYes;
        }

        /// <summary>
        /// Same dialog pattern with the restore-defaults question.
        /// </summary>
        private bool ConfirmDefaults()
        {
            bool isYes = false;

            Dialog_Box idlw = new Dialog_Box(LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Confirmation").InnerText, "Restore Frame Defaults for PTP Master and Port Config?", MessageBoxButton.YesNo);

            idlw.Owner = Application.Current.MainWindow;
            idlw.Topmost = true;
            idlw.MMS_Icon = DialogBoxIcon.Info;
            idlw.ShowDialog();

            if ((System.Windows.Forms.DialogResult)idlw.Tag == System.Windows.Forms.DialogResult.Yes)
                isYes = true;

            return isYes;
        }

        /// <summary>
        /// After confirmation, sends the port config first and the master config second. Each step
        /// clears its markers, so frame refreshes overwrite those fields again afterward.
        /// </summary>
        private void ExecuteApplySettingsIPCmd(object info)
        {
            AnnounceIntervalVisibility = Visibility.Collapsed;
            AnnounceTimeOutVisibility = Visibility.Collapsed;

            if (ConfirmApply())
            { 
                UpdateFrameListOfSFPPortConfigData();
                UpdateFrameListOfPtpMasterConfigData();
            }
        }

        /// <summary>
        /// Clears all port config markers, converts the six address strings to frame uint values
        /// and passes them in one SetIPSFPConfigItem call.
        /// </summary>
        private void UpdateFrameListOfSFPPortConfigData()
        {
            // Primary Port Config
            PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "";
            PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "";
            PortConfigList[(int)PTPListValues.Primary].IsChanged[(int)PTPPortConfigValues.Gateway] = "";

            // Secondary Port Config
            PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.LocalIP] = "";
            PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.SubnetMask] = "";
            PortConfigList[(int)PTPListValues.Secondary].IsChanged[(int)PTPPortConfigValues.Gateway] = "";

            ListIPSFPConfig lSFPConfig = (ListIPSFPConfig)SystemResources.Frame.ListCollection.PtpSFPConfig;

            // The port argument is fixed at 0 for this call; the two SFP entries are carried by
            // the _Pri and _Sec arguments.
            ushort SFPPort = 0;
            // IPAddress.Parse needs a dotted address string. Values here come from the keypad, the
            // frame conversion or the default, all of which produce one.
            UInt32 LocalIP_Pri = ConvertIPtoUint(IPAddress.Parse(PortConfigList[(int)PTPListValues.Primary].LocalIP));
            UInt32 LocalIP_Sec = ConvertIPtoUint(IPAddress.Parse(PortConfigList[(int)PTPListValues.Secondary].LocalIP));

            UInt32 SubnetMask_Pri = ConvertIPtoUint(IPAddress.Parse(PortConfigList[(int)PTPListValues.Primary].SubnetMask));
            UInt32 SubnetMask_Sec = ConvertIPtoUint(IPAddress.Parse(PortConfigList[(int)PTPListValues.Secondary].SubnetMask));

            UInt32 Gateway_Pri = ConvertIPtoUint(IPAddress.Parse(PortConfigList[(int)PTPListValues.Primary].Gateway));
            UInt32 Gateway_Sec = ConvertIPtoUint(IPAddress.Parse(PortConfigList[(int)PTPListValues.Secondary].Gateway));

            lSFPConfig.SetIPSFPConfigItem(SFPPort, LocalIP_Pri, LocalIP_Sec, SubnetMask_Pri, SubnetMask_Sec, Gateway_Pri, Gateway_Sec);
        }

        /// <summary>
        /// Clears all master markers, builds one PtpConfigItem holding both entries and passes it
        /// to SetPtpConfigItem.
        /// </summary>
        private void UpdateFrameListOfPtpMasterConfigData()
        {
            // Primary Master
            PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.IPAddress] = "";
            PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.Domain] = "";
            PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "";
            PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "";

            // Secondary Master
            PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.IPAddress] = "";
            PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.Domain] = "";
            PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "";
            PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "";

            ListPtpConfig lPtpConfig = (ListPtpConfig)SystemResources.Frame.ListCollection.PtpConfig;

            PtpConfigItem m_data = new PtpConfigItem();

            m_data.IpAddress_Pri = ConvertIPtoUint(IPAddress.Parse(PTPMasterList[(int)PTPListValues.Primary].IPAddress));
            m_data.IpAddress_Sec = ConvertIPtoUint(IPAddress.Parse(PTPMasterList[(int)PTPListValues.Secondary].IPAddress));

            // The domain is cast from int to UInt32; the keypad limits it to 0 to 127, so the cast
            // keeps the value.
            m_data.Domain_Pri = (UInt32)PTPMasterList[(int)PTPListValues.Primary].Domain;
            m_data.Domain_Sec = (UInt32)PTPMasterList[(int)PTPListValues.Secondary].Domain;

            m_data.AnnounceInterval_Pri = PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval;
            m_data.AnnounceInterval_Sec = PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval;

            m_data.AnnounceTimeout_Pri = PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut;
            m_data.AnnounceTimeout_Sec = PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut;

            lPtpConfig.SetPtpConfigItem(m_data);
        }

        /// <summary>
        /// Turns a frame uint, whose most significant byte is the first octet, into an IPAddress.
        /// Example: 0x0A000001 flips to 0x0100000A, and the IPAddress(long) constructor reads the
        /// low byte as the first octet, giving 10.0.0.1.
        /// </summary>
        private static IPAddress ConvertUintToIPAddress(UInt32 source)
        {
            uint newUint = FlipAddress(source);

            // Widening to Int64 passes the constructor a non-negative value covering the full
            // 32-bit range.
            Int64 newUint64 = Convert.ToInt64(newUint);

            IPAddress newIpAddress = new IPAddress(newUint64);

            return newIpAddress;
        }

        /// <summary>
        /// Inverse of ConvertUintToIPAddress. A null address gives 0, which converts back to
        /// 0.0.0.0.
        /// </summary>
        private static UInt32 ConvertIPtoUint(IPAddress address)
        {
            UInt32 retIP = 0;

            if (null != address)
            {
                byte[] bytes = address.GetAddressBytes();
                // On a little-endian machine the bytes [10,0,0,1] read as 0x0100000A, and the flip
                // below gives 0x0A000001, the frame's order.
                retIP = BitConverter.ToUInt32(bytes, 0);
                retIP = FlipAddress(retIP);
            }

            return retIP;
        }

        /// <summary>
        /// Reverses the four bytes of a 32-bit value. Example: 0x0A000001 becomes 0x0100000A, and
        /// flipping twice gives the original value back.
        /// </summary>
        private static UInt32 FlipAddress(uint source)
        {

            UInt32 flippedAddress = ((source & 0xff) << 24) | ((source & 0xff00) << 8) | ((source & 0xff0000) >> 8) | ((source & 0xff000000) >> 24);
            return flippedAddress;
        }

        /// <summary>
        /// Only hides the panel; the value was already stored when an entry was selected.
        /// </summary>
        private void ExecuteDoneAnnounceIntervalCmd(object info)
        {
            AnnounceIntervalVisibility = Visibility.Collapsed;
        }

        private void ExecuteDoneAnnounceTimeOutCmd(object info)
        {
            AnnounceTimeOutVisibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Stores the interval at the given position for the entry chosen by the last Change
        /// command. The index must lie within AnnounceIntervalValues (0 to 4). Example: index 3
        /// stores 1, marks it "Unsaved" and moves the tick to index 3.
        /// </summary>
        private void ExecuteSelectAnnounceIntervalCmd(object info)
        {
            int index = Convert.ToInt32(info);

            if (isSelectedPrimary)
            {
                // Selecting the value already held changes nothing, so no marker or HasChange is
                // set.
                if (PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval != AnnounceIntervalValues[index])
                {
                    PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval = AnnounceIntervalValues[index];
                    PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "Unsaved";
                    // HasChange is set only by the two Select commands; the keypad commands set
                    // only the IsChanged marker.
                    PTPMasterList[(int)PTPListValues.Primary].HasChange = true;

                    ClearIntervalSelection();
                    IsIntervalSelected[GetIndexFromIntervalValue(PTPMasterList[(int)PTPListValues.Primary].AnnounceInterval)] = true;
                }
            }
            else
            {
                if (PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval != AnnounceIntervalValues[index])
                {
                    PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval = AnnounceIntervalValues[index];
                    PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceInterval] = "Unsaved";
                    PTPMasterList[(int)PTPListValues.Secondary].HasChange = true;

                    ClearIntervalSelection();
                    IsIntervalSelected[GetIndexFromIntervalValue(PTPMasterList[(int)PTPListValues.Secondary].AnnounceInterval)] = true;
                }
            }
        }

        /// <summary>
        /// Timeout counterpart of the interval selection. The index must lie within 0 to 8.
        /// Example: index 0 stores 2 and ticks index 0.
        /// </summary>
        private void ExecuteSelectAnnounceTimeOutCmd(object info)
        {
            int index = Convert.ToInt32(info);

            if (isSelectedPrimary)
            {
                if (PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut != AnnounceTimeOutValues[index])
                {
                    PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut = AnnounceTimeOutValues[index];
                    PTPMasterList[(int)PTPListValues.Primary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "Unsaved";
                    PTPMasterList[(int)PTPListValues.Primary].HasChange = true;

                    ClearTimeOutSelection();
                    IsTimeOutSelected[GetIndexFromTimeOutValue(PTPMasterList[(int)PTPListValues.Primary].AnnounceTimeOut)] = true;
                }
            }
            else
            {
                if (PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut != AnnounceTimeOutValues[index])
                {
                    PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut = AnnounceTimeOutValues[index];
                    PTPMasterList[(int)PTPListValues.Secondary].IsChanged[(int)PTPMasterValues.AnnounceTimeOut] = "Unsaved";
                    PTPMasterList[(int)PTPListValues.Secondary].HasChange = true;

                    ClearTimeOutSelection();
                    IsTimeOutSelected[GetIndexFromTimeOutValue(PTPMasterList[(int)PTPListValues.Secondary].AnnounceTimeOut)] = true;
                }
            }
        }

        #endregion

        #region Methods

        private IPAddress GetNewIP(string oldIp, string caption)
        {
            IPAddress retVal = new IPAddress(0);

            try
            {
                retVal = DisplayIPAddressKeyPad(caption, oldIp);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            return retVal;
        }

        /// <summary>
        /// Accepts domains from 0 to 127 inclusive, the same range set as KnobMin and KnobMax on
        /// the keypad.
        /// </summary>
        private bool IsValidDomain(int val)
        {
            if (val < 0)
                return false;
            else if (val > 127)
                return false;

            return true;
        }

        /// <summary>
        /// Shows the numeric keypad and returns the chosen domain. An accepted empty or "." entry
        /// gives the default 127, an accepted valid number is returned, and cancel or invalid input
        /// returns the old value. A FormatException is swallowed, leaving the result at 0.
        /// </summary>
        public int DisplayDomainKeyPad(string msgHeader, string value)
        {
            int retVal = 0;
            
            try
            {
                // This branch runs on every call, because the finally block sets the field back to
                // null.
                if (_keypad == null)
                {
                    _keypad = new SWR_Num_Input();
                    _keypad.Enter += keypad_Enter;
                    _keypad.Cancel += keypad_Cancel;
                    _keypad.Owner = Application.Current.MainWindow;
                }

                _keypad.HeaderMsg = msgHeader;
                _keypad.Input = value;
                // Tag acts as the accept flag. It is reset before showing so that only
                // keypad_Enter can set it true.
                _keypad.Tag = false;
                _keypad.Height = Application.Current.MainWindow.Height * 0.52;
                _keypad.KnobMin = 0;
                _keypad.KnobMax = 127;
                bool? ret = _keypad.ShowDialog();

                // Acceptance is decided by Tag, set in keypad_Enter, not by the bool returned from
                // ShowDialog.
                if (ret.HasValue && ((bool)_keypad.Tag))
                {
                    string retStr = _keypad.Input as string;
                    // An empty or "." entry counts as accepted and gives the default domain rather
                    // than 0.
                    if (String.IsNullOrEmpty(retStr) || retStr == ".")
                    {
                        retVal = defaultDomain;
                    }
                    else
                    {
                        int intVal = Convert.ToInt32(retStr);
                        if (IsValidDomain(intVal))
                        {
                            retVal = intVal;
                        }
                        else
                        {
                            // Example: old value "20" and an accepted "200"; 200 fails
                            // IsValidDomain, so 20 is returned.
                            retVal = Convert.ToInt32(value);
                        }
                    }
                }
                else
                {
                    // On a rejected entry a warning is shown only for a non-empty number outside 0
                    // to 127; a cancel with untouched or empty input shows nothing.
                    if (ret.HasValue)
                    {
                        string retStr = _keypad.Input as string;
                        if (!String.IsNullOrEmpty(retStr) && retStr != "." && retStr != "0")
                        {
                            if (!IsValidDomain(Convert.ToInt32(retStr)))
                            {
                                DisplayWarningMessage();
                            }
                        }
                    }

                    // Both cancel and rejection return the value the keypad was opened with.
                    retVal = Convert.ToInt32(value);
                }
            }
            catch (FormatException)
            { }
            catch (Exception ex)
            {
                LogManager.LogException("DisplayDomainKeyPad FAILED: " + ex.Message.ToString(), ex);
            }
            finally
            {
                // Handlers are removed and the field cleared on every exit, so the next call
                // starts with a new window and no leftover subscriptions.
                _keypad.Enter -= keypad_Enter;
                _keypad.Cancel -= keypad_Cancel;
                _keypad = null;
            }

            return retVal;
        }

        /// <summary>
        /// Accepts an empty entry, ".", or any number inside the domain range, and rejects anything
        /// else. In each case it hides the keypad, after which DisplayDomainKeyPad reads Tag.
        /// </summary>
        protected void keypad_Enter(object sender, object Value)
        {
            SWR_Num_Input Keypad = sender as SWR_Num_Input;

            string intVal = Keypad.Text_Input.Text;
            // Reads the text box directly rather than the Value argument, which this handler does
            // not use.
            if (String.IsNullOrEmpty(intVal) || intVal == ".")
            {
                _keypad.Tag = true;
                _keypad.Visibility = Visibility.Hidden;
            }
            else if (IsValidDomain(Convert.ToInt32(intVal)))
            {
                _keypad.Tag = true;
                _keypad.Visibility = Visibility.Hidden;
            }
            else
            {
                // A rejected entry still closes the keypad; DisplayDomainKeyPad then sees Tag
                // false and may show the warning.
                _keypad.Tag = false;
                _keypad.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Cancel only clears the accept flag.
        /// </summary>
        private void keypad_Cancel(object sender)
        {
            _keypad.Tag = false;
        }

        public IPAddress DisplayIPAddressKeyPad(string msgHeader, string value)
        {
            IPAddress retVal = null;
            
            try
            {
                if (_ipKeypad == null)
                {
                    _ipKeypad = new CustomControls.IP_Numerical_Input();
                    _ipKeypad.Enter += OnIPAddressEnter;
                    _ipKeypad.Cancel += OnIPKeypadCancel;
                    _ipKeypad.Owner = Application.Current.MainWindow;
                }

                _ipKeypad.HeaderMsg = msgHeader;
                _ipKeypad.Input = value;
                _ipKeypad.Tag = false;
                // Clears any message left in the keypad's message area from an earlier use before
                // showing it.
                _ipKeypad.Msg_Box.Text = string.Empty;
                _ipKeypad.Msg_Box_Border.Visibility = Visibility.Hidden;
                _ipKeypad.Height = Application.Current.MainWindow.Height * 0.52;
                bool? ret = _ipKeypad.ShowDialog();

                if (ret.HasValue && ((bool)_ipKeypad.Tag))
                {
                    string retStr = _ipKeypad.Input as string;
                    // "0" is treated like an empty entry here, so it becomes the zero address
                    // 0.0.0.0.
                    if (String.IsNullOrEmpty(retStr) || retStr == "." || retStr == "0")
                    {
                        retVal = new IPAddress(0);
                    }
                    else
                    {
                        retVal = IPAddress.Parse(retStr);
                    }
                }
                else
                {
                    if (ret.HasValue)
                    {
                        string retStr = _ipKeypad.Input as string;
                        if (!String.IsNullOrEmpty(retStr) && retStr != "." && retStr != "0")
                        {
                            // The warning appears only after a rejected entry with real content;
                            // empty, "." and "0" never reach this check.
                            if (!PageHelper.IsValidIP(retStr, true))
                            {
                                DisplayWarningMessage();
                            }
                        }
                    }

                    retVal = IPAddress.Parse(value);
                }
            }
            catch (FormatException)
            {}
            catch (Exception ex)
            {
                LogManager.LogException("DisplayIPAddressKeyPad FAILED: " + ex.Message.ToString(), ex);
            }
            finally
            {
                _ipKeypad.Enter -= OnIPAddressEnter;
                _ipKeypad.Cancel -= OnIPKeypadCancel;
                _ipKeypad = null;
            }

            return retVal;
        }

        /// <summary>
        /// Same accept rules as the Enter handler for the domain keypad, with PageHelper.IsValidIP
        /// doing the check. Empty, "." and "0" are accepted before validation so they can become
        /// 0.0.0.0.
        /// </summary>
        private void OnIPAddressEnter(object sender, object Value)
        {
            IP_Numerical_Input Keypad = sender as IP_Numerical_Input;

            string strIP = Keypad.Text_Input.Text;
            if (String.IsNullOrEmpty(strIP) || strIP == "." || strIP == "0")
            {
                _ipKeypad.Tag = true;
                _ipKeypad.Visibility = Visibility.Hidden;
            }
            else if (PageHelper.IsValidIP(strIP, true))
            {
                _ipKeypad.Tag = true;
                _ipKeypad.Visibility = Visibility.Hidden;
            }
            else
            {
                _ipKeypad.Tag = false;
                _ipKeypad.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The same localized invalid-IP message is shown for both an out-of-range domain and an
        /// invalid address.
        /// </summary>
        private void DisplayWarningMessage()
        {
            string Info = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/Information").InnerText;
            string Invalid = LocalizationMgr.Instance.SelectSingleNode("//MMS_Master/Message/InvalidIPAddress").InnerText;

            Dialog_Box idlw = new Dialog_Box(Info, Invalid, MessageBoxButton.OK);

            idlw.Owner = Application.Current.MainWindow;
            idlw.Topmost = true;

            idlw.MMS_Icon = DialogBoxIcon.Info;
            idlw.ShowDialog();
        }

        /// <summary>
        /// Cancel only clears the accept flag, so DisplayIPAddressKeyPad returns the old address.
        /// </summary>
        private void OnIPKeypadCancel(object sender)
        {
            _ipKeypad.Tag = false;
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Maps an interval value to its position in AnnounceIntervalValues; any value not in the
        /// array returns 0, the position of -8.
        /// </summary>
        private int GetIndexFromIntervalValue(double val)
        {
            if (val == -8) return 0;
            else if(val == -4) return 1;
            else if(val == -2) return 2;
            else if(val == 1) return 3;
            else if(val == 2) return 4;
            else return 0;
        }

        /// <summary>
        /// Maps a timeout from 2 to 10 to its position, value minus 2. Example: 7 gives 5. Any
        /// other value returns 0.
        /// </summary>
        private int GetIndexFromTimeOutValue(int val)
        {
            switch (val)
            {
                case 2:
                    return 0;
                case 3:
                    return 1;
                case 4:
                    return 2;
                case 5:
                    return 3;
                case 6:
                    return 4;
                case 7:
                    return 5;
                case 8:
                    return 6;
                case 9:
                    return 7;
                case 10:
                    return 8;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Clears every tick before one is set, which keeps exactly one interval entry ticked.
        /// </summary>
        private void ClearIntervalSelection()
        {
            for (int i = 0; i < IsIntervalSelected.Count; i++)
            {
                IsIntervalSelected[i] = false;
            }
        }

        /// <summary>
        /// Timeout counterpart of ClearIntervalSelection.
        /// </summary>
        private void ClearTimeOutSelection()
        {
            for (int i = 0; i < IsTimeOutSelected.Count; i++)
            {
                IsTimeOutSelected[i] = false;
            }
        }
        #endregion
    }
}
