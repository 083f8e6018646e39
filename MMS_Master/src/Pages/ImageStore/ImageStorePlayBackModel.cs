/*
 * Holds the single shared view-model state for the image store playback page: clip-store channel
 * and device selection, loaded and build clips, cut, join and build mark positions, view and
 * filter settings, and record-enable and busy flags, most of which raise property-change
 * notifications for bindings. Callers reach it through Instance, which builds the object on first
 * read. The constructor subscribes to device and configuration sources, then selects channel CS1,
 * whose setter chains into MasterExtDevice and from there into MasterExtDevChangedEvent.
 * OnMasterExtDevChangedEvent reacts to a new master device by resetting marks or rebuilding the
 * scratch clip, then routing the loaded clip name into the selected build and join slots.
 * Record-enable property changes arrive through OnRecordEnablePropChanged, which hands them to a
 * background task that either creates a record clip on the dispatcher thread or closes the
 * recording down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using Devices;

namespace MMS_Master.Pages.ImageStore
{
    public partial class ImageStorePlayBackModel : PageModelBase
    {
        #region instance variables

        /// <summary>
        /// Format string with one placeholder; scratchClipName returns it unformatted, so callers
        /// must fill it in, e.g. string.Format(sClipName, 2) gives "$scratch2$".
        /// </summary>
        private const string sClipName = "$scratch{0}$";

        /// <summary>
        /// Backing field for loadClipTimer; the constructor does not create it, so it stays null
        /// until something assigns it through that property.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer ClipTimer;
        /// <summary>
        /// The one shared object, created lazily by the Instance getter.
        /// </summary>
        private static ImageStorePlayBackModel instance;
        private Devices.StillStoreOutput masterStillStoreOutput;
        private bool isAutoLoad;
        private System.Windows.Data.CollectionViewSource clipCollectionView;
        private System.Windows.Data.CollectionViewSource eventCollectionView;
        /// <summary>
        /// Only this class can replace the list, but callers holding the reference can still add or
        /// remove entries.
        /// </summary>
        public List<ClipStoreDeviceModel> ClipStoreDeviceModelList { get; private set; }
        private bool isListView;
        private ImageStoreTab masterTab;
        private short reserveRecordDuration;
        private bool isAutoScroll;
        private ClipStoreChannel masterClipStoreChannel;
        private ExternalDevice masterExtDevice;
        /// <summary>
        /// Starts true, so audio mute is enabled until cleared; the setter notifies only on a real
        /// change.
        /// </summary>
        bool _isAudioMuteEnabled = true;
        private bool isFolderClipsMenuView;
        private bool isEmemFolderClipsMenuView;

        /// <summary>
        /// Build-mode points kept separately for the video, audio and key tracks; they are
        /// unsigned, start at 0, and are exposed through the InPoint, OutPoint and CurrTime build
        /// properties, which notify on every assignment.
        /// </summary>
        private uint outPointForVideoBuild;
        private uint outPointForAudioBuild;
        private uint outPointForKeyBuild;
        private uint inPointForVideoBuild;
        private uint inPointForAudioBuild;
        private uint inPointForKeyBuild;
        private uint currTimeForVideoBuild;
        private uint currTimeForAudioBuild;
        private uint currTimeForKeyBuild;

        private string filterString;
        private string masterRecordClip;

        #endregion

        #region construction

        /// <summary>
        /// Protected, so Instance is the normal way in. Steps run in order: device cache,
        /// subscriptions, auto flags, reserve duration, knob slots, then the channel. Any exception
        /// is logged and swallowed, so a partly initialized object is still returned and kept by
        /// Instance.
        /// </summary>
        protected ImageStorePlayBackModel()
        {
            try
            {
                InitClipStoreDevice();  // Init. the prev. cached attached devices on startup.
                SubscribeVideoImageRes();
                SubscribeServerControlEnable();
                SubscribeClipStore();

                // Auto-load and auto-scroll start on; assigned through fields here, so no change
                // notification fires during construction.
                this.isAutoLoad = true;
                this.isAutoScroll = true;

                InitReserveRecordDuration();

                // Five empty knob slots; the master knob starts unset.
                this.KnobControls = new MMS_Master.CustomControls.MMS_Knob_Control[5];
                this.MasterKnobControl = null;
                // Assigned through the property, not the field, so the thumbnail cache switches to
                // CS1, MasterExtDevice is resolved for CS1, and MasterExtDevChangedEvent is raised
                // for whatever subscribers exist at that moment.
                this.MasterClipStoreChannel = ClipStoreChannel.CS1;
                // Starts as an empty filter rather than null.
                this.FilterString = "";
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }
        #endregion

        #region Properties

        public bool IsAudioMuteEnabled
        {
            get { return _isAudioMuteEnabled; }
            set
            {
                // Notifies only on a real change, so assigning the current value raises nothing.
                if (_isAudioMuteEnabled != value)
                {
                    _isAudioMuteEnabled = value;
                    OnPropertyChanged("IsAudioMuteEnabled");
                }
            }
        }

        public bool IsEnabled
        {
            get
            {
                string ipVal = new System.Net.IPAddress(Convert.ToUInt32(SystemResources.Frame.SystemConfig.ClipStoreIPAddress.Property)).ToString();
                bool isCustomServerEnable = Convert.ToBoolean(SystemResources.Frame.SystemConfig.ServerControlEnable.Property);
                int numOfEnabledClipStore = Convert.ToInt32(ClipStore.Instance.NumOfEnabledClipStore);
                bool isClipStoreConnected = Convert.ToBoolean(ClipStore.Instance.IsConnected);

                // All four tests must pass: a non-zero address, server control on, exactly 2 or 4
                // clip stores enabled, and a live connection. With 3 enabled stores this branch
                // fails even when connected.
                if ((!String.IsNullOrEmpty(ipVal) && ipVal != "0.0.0.0") &&
                    isCustomServerEnable &&
                    (numOfEnabledClipStore == 2 || numOfEnabledClipStore == 4) &&
                    isClipStoreConnected)
                {
                    return true;
                }
                else if (ipVal == "127.0.0.1")
                {
                    return true;
                }
                return false;
            }
        }

        // scratch clip attributes
        public string scratchClipName
        {
            // Returns the raw format string, placeholder included.
            get { return sClipName; }
        }

        // timecode attributes
        int prevTimecodeMode = 0;

        //use previous timecode mode if control was already in picklist state
        public int previousTimecodeMode
        {
            // Plain field access with no change notification; the neighbouring flag properties
            // down to setToPrevTimeCode work the same way.
            get { return prevTimecodeMode; }
            set { prevTimecodeMode = value; }
        }

        // clipStore IP attributes
        string prevCSIp = string.Empty;
        public string prevClipStoreIp
        {
            get { return prevCSIp; }
            set { prevCSIp = value; }
        }

        // scratch attributes
        bool bScratchCreated = false;
        /// <summary>
        /// Reset to false by OnMasterExtDevChangedEvent just before it asks for a new scratch clip.
        /// </summary>
        public bool isScratchCreated
        {
            get { return bScratchCreated; }
            set { bScratchCreated = value; }
        }

        // recordproc and clipselected attributes
        bool bRecordProcess = true;
        /// <summary>
        /// Starts true. While it is false, HandleRecordEnableChange skips exactly one record-enable
        /// change on the master device and then sets it back to true.
        /// </summary>
        public bool executeRecordProcess
        {
            get { return bRecordProcess; }
            set { bRecordProcess = value; }
        }

        // SET PREVIOUS VALUES attributes
        bool bSetPrevMarkValues = false;
        public bool setToPrevMarkValues
        {
            get { return bSetPrevMarkValues; }
            set { bSetPrevMarkValues = value; }
        }

        bool bSetPrevBuildMarkValues = false;
        public bool setToPrevBuildMarkValues
        {
            get { return bSetPrevBuildMarkValues; }
            set { bSetPrevBuildMarkValues = value; }
        }

        bool bSetPrevTimeCode = false;
        public bool setToPrevTimeCode
        {
            get { return bSetPrevTimeCode; }
            set { bSetPrevTimeCode = value; }
        }

        public System.Windows.Threading.DispatcherTimer loadClipTimer
        {
            // Hands out the ClipTimer field itself, so callers share one timer object.
            get { return ClipTimer; }
            set { ClipTimer = value; }
        }

        /// <summary>
        /// Created on first read by the protected constructor; every later read returns the same
        /// object.
        /// </summary>
        public static ImageStorePlayBackModel Instance
        {
            get
            {
                if (instance == null)
                    instance = new ImageStorePlayBackModel();
                return instance;
            }
        }

        public Devices.StillStoreOutput MasterStillStoreOutput
        {
            get { return masterStillStoreOutput; }
            set
            {
                // Notifies on every assignment, even when the value is unchanged; most setters
                // below behave the same.
                masterStillStoreOutput = value;
                OnPropertyChanged("MasterStillStoreOutput");
            }
        }

        public bool IsAutoLoad
        {
            get { return isAutoLoad; }
            set
            {
                isAutoLoad = value;
                OnPropertyChanged("IsAutoLoad");
            }
        }

        public CollectionViewSource ClipCollectionView
        {
            get { return clipCollectionView; }
            set
            {
                clipCollectionView = value;
                OnPropertyChanged("ClipViewSource");
            }
        }

        public CollectionViewSource EventCollectionView
        {
            get { return eventCollectionView; }
            set
            {
                eventCollectionView = value;
                OnPropertyChanged("EventViewSource");
            }
        }

        public bool IsListView
        {
            get { return isListView; }
            set
            {
                isListView = value;
                // The still store is refreshed before the notification, on every assignment,
                // including one that repeats the current value.
                RefreshStillStore(); //added to refresh stage store after toggling thumbnail icon button
                OnPropertyChanged("IsListView");
            }
        }

        /// <summary>
        /// Starts at 2; each assignment through ViewType refreshes the still store before
        /// notifying.
        /// </summary>
        int viewType = 2;
        public int ViewType
        {
            get
            {
                return viewType;
            }
            set
            {
                viewType = value;
                RefreshStillStore();
                OnPropertyChanged("ViewType");
            }
        }
        bool isViewTypePanel = false;
        public bool IsViewTypePanelVisible
        {
            get { return isViewTypePanel; }
            // Notifies on every assignment.
            set { isViewTypePanel = value; OnPropertyChanged("IsViewTypePanelVisible"); }
        }

        /// <summary>
        /// Built once when the field is initialized, from a localization lookup wrapped in "- " and
        /// " - "; if the lookup returned "Medium", the label would be "- Medium - ".
        /// </summary>
        string viewTypeName = "- " + MMS_Master.Localization.LocalizationMgr.Instance.SelectSingleValue("//MMS_Master/ImageStore/Common/Medium") + " - ";
        public string ViewTypeName
        {
            get { return viewTypeName; }
            set { viewTypeName = value; OnPropertyChanged("ViewTypeName"); }
        }

        public ImageStoreTab MasterTab
        {
            get { return masterTab; }
            set
            {
                masterTab = value;
                OnPropertyChanged("MasterTab");
            }
        }

        public short ReserveRecordDuration
        {
            get { return reserveRecordDuration; }
            set
            {
                reserveRecordDuration = value;
                OnPropertyChanged("ReserveRecordDuration");
            }
        }

        public bool IsAutoScroll
        {
            get { return isAutoScroll; }
            set
            {
                isAutoScroll = value;
                OnPropertyChanged("IsAutoScroll");
            }
        }

        #region Disable If Record Enable Is True

        /// <summary>
        /// Starts true; the setter notifies only on a real change.
        /// </summary>
        private bool enableIfRecordEnableIsOff = true;

        public bool EnableIfRecordEnableIsOff
        {
            get { return enableIfRecordEnableIsOff; }
            set
            {
                if (enableIfRecordEnableIsOff != value)
                {
                    enableIfRecordEnableIsOff = value;
                    OnPropertyChanged("EnableIfRecordEnableIsOff");
                }
            }
        }

        #endregion

        #region MasterClipStoreChannel and MasterExtDevice

        /// <summary>
        /// Parameterless, so subscribers get no arguments and must read MasterExtDevice themselves.
        /// </summary>
        public delegate void MasterExtDevChangedEventHandler();
        public event MasterExtDevChangedEventHandler MasterExtDevChangedEvent;

        public ClipStoreChannel MasterClipStoreChannel
        {
            get { return masterClipStoreChannel; }
            set
            {
                // Order matters: store, notify, switch the thumbnail cache's master clips, then
                // resolve the device. The device setter raises MasterExtDevChangedEvent, so
                // handlers see a cache already switched to the new channel. Every assignment runs
                // the whole chain, even for the same channel.
                masterClipStoreChannel = value;
                OnPropertyChanged("MasterClipStoreChannel");
                // this will set the master clip for cs1, cs2, cs3, cs4
                ClipThumbnailCacheMgr.Instance.SetMasterClips(value);
                // this will set the master ExternalDevice for cs1, cs2, cs3, cs4
                MasterExtDevice = GetMasterExtDevice(value);
            }
        }

        public ExternalDevice MasterExtDevice
        {
            get { return masterExtDevice; }
            set
            {
                // Stored and announced before the change event runs, so handlers read the new
                // device.
                masterExtDevice = value;
                OnPropertyChanged("MasterExtDevice");
                // reset the build clip selection and other build variables as well
                if (MasterExtDevChangedEvent != null)
                {
                    // The null check covers the case of no subscribers; handlers run synchronously
                    // on the setter's thread, before the setter returns.
                    MasterExtDevChangedEvent();
                }
            }
        }

        #endregion

        #region Video/Audio File Delete

        string masterDeleteClip = string.Empty;
        public string MasterDeleteClip
        {
            get { return masterDeleteClip; }
            set
            {
                // Notifies on every assignment; IsDeleteClip below works the same way.
                masterDeleteClip = value;
                OnPropertyChanged("MasterDeleteClip");
            }
        }

        bool isDeleteClip = false;
        public bool IsDeleteClip
        {
            get { return isDeleteClip; }
            set
            {
                isDeleteClip = value;
                OnPropertyChanged("IsDeleteClip");
            }
        }

        #endregion

        #region video/audio list find input

        bool caseSensitive = false;
        public bool CaseSensitiveSearch
        {
            get { return caseSensitive; }
            set
            {
                // Notifies on every assignment; MasterClip below works the same way.
                caseSensitive = value;
                OnPropertyChanged("CaseSensitiveSearch");
            }
        }

        string masterClip = string.Empty;
        public string MasterClip
        {
            get { return masterClip; }
            set
            {
                masterClip = value;
                OnPropertyChanged("MasterClip");
            }
        }

        #endregion

        #region Folder List

        public bool IsFolderClipsMenuView
        {
            get { return isFolderClipsMenuView; }
            set
            {
                // Turning the folder view off also turns the Emem folder view off and forgets
                // PreviousFolder; turning it on leaves both untouched.
                isFolderClipsMenuView = value;
                if (!value)
                {
                    IsEmemFolderClipsMenuView = value;
                    this.PreviousFolder = string.Empty;
                }
                OnPropertyChanged("IsFolderClipsMenuView");
            }
        }

        public bool IsEmemFolderClipsMenuView
        {
            get { return isEmemFolderClipsMenuView; }
            set
            {
                // Notifies on every assignment.
                isEmemFolderClipsMenuView = value;
                OnPropertyChanged("IsEmemFolderClipsMenuView");
            }
        }

        string masterDeleteFolder = string.Empty;
        public string MasterDeleteFolder
        {
            get { return masterDeleteFolder; }
            set
            {
                // Notifies on every assignment; IsDeleteFolder below works the same way.
                masterDeleteFolder = value;
                OnPropertyChanged("MasterDeleteFolder");
            }
        }

        bool isDeleteFolder = false;
        public bool IsDeleteFolder
        {
            get { return isDeleteFolder; }
            set
            {
                isDeleteFolder = value;
                OnPropertyChanged("IsDeleteFolder");
            }
        }

        #endregion
        
        #region Edit Mode INSTANCE VARIABLES

        private bool isEditMode = false;

        public bool IsEditMode
        {
            get { return isEditMode; }
            set
            {
                // Read by OnMasterExtDevChangedEvent together with EditType, MasterTab and
                // SelectedBuildClip to decide whether a scratch clip is rebuilt.
                isEditMode = value;
                OnPropertyChanged("IsEditMode");
            }
        }
        /// <summary>
        /// Edit type starts as Cut.
        /// </summary>
        private EditType editType = MMS_Master.Pages.ImageStore.EditType.Cut;

        public EditType EditType
        {
            get { return editType; }
            set
            {
                editType = value;
                OnPropertyChanged("EditType");
            }
        }

        /// <summary>
        /// The cut mark positions start at -1; the same starting value is used for the join and
        /// build marks below.
        /// </summary>
        int markInPosForCut = -1;

        public int MarkInPosForCut
        {
            get { return markInPosForCut; }
            set
            {
                markInPosForCut = value;
                OnPropertyChanged("MarkInPosForCut");
            }
        }

        int markOutPosForCut = -1;

        public int MarkOutPosForCut
        {
            get { return markOutPosForCut; }
            set
            {
                markOutPosForCut = value;
                OnPropertyChanged("MarkOutPosForCut");
            }
        }

        int markSplitPosForCut = -1;

        public int MarkSplitPosForCut
        {
            get { return markSplitPosForCut; }
            set
            {
                markSplitPosForCut = value;
                OnPropertyChanged("MarkSplitPosForCut");
            }
        }

        int markThumbPosForCut = -1;

        public int MarkThumbPosForCut
        {
            get { return markThumbPosForCut; }
            set
            {
                markThumbPosForCut = value;
                OnPropertyChanged("MarkThumbPosForCut");
            }
        }

        bool isChangeClip = false;

        public bool IsChangeClip
        {
            get { return isChangeClip; }
            set
            {
                // Notifies on every assignment.
                isChangeClip = value;
                OnPropertyChanged("IsChangeClip");
            }
        }

        #region JOIN MODE VARIABLES

        int markThumbPosForJoin = -1;

        public int MarkThumbPosForJoin
        {
            get { return markThumbPosForJoin; }
            set
            {
                // Notifies on every assignment; the join clip name properties below work the same
                // way.
                markThumbPosForJoin = value;
                OnPropertyChanged("MarkThumbPosForJoin");
            }
        }

        string masterJoinClip1 = string.Empty;

        public string MasterJoinClip1
        {
            get { return masterJoinClip1; }
            set
            {
                masterJoinClip1 = value;
                OnPropertyChanged("MasterJoinClip1");
            }
        }

        string masterJoinClip2 = string.Empty;

        public string MasterJoinClip2
        {
            get { return masterJoinClip2; }
            set
            {
                masterJoinClip2 = value;
                OnPropertyChanged("MasterJoinClip2");
            }
        }

        /// <summary>
        /// Starts true. OnMasterExtDevChangedEvent writes the loaded clip name to MasterJoinClip1
        /// while this is true and to MasterJoinClip2 otherwise.
        /// </summary>
        bool isFirstJoinClipSelected = true;

        public bool IsFirstJoinClipSelected
        {
            get { return isFirstJoinClipSelected; }
            set
            {
                isFirstJoinClipSelected = value;
                OnPropertyChanged("IsFirstJoinClipSelected");
            }
        }

        #endregion

        #region BUILD MODE VARIABLES

        /// <summary>
        /// Build clip names, one per track; OnMasterExtDevChangedEvent fills the one chosen by
        /// SelectedBuildClip.
        /// </summary>
        private string masterBuildVideoClip = string.Empty;

        public string MasterBuildVideoClip
        {
            get { return masterBuildVideoClip; }
            set
            {
                masterBuildVideoClip = value;
                OnPropertyChanged("MasterBuildVideoClip");
            }
        }

        private string masterBuildAudioClip = string.Empty;

        public string MasterBuildAudioClip
        {
            get { return masterBuildAudioClip; }
            set
            {
                masterBuildAudioClip = value;
                OnPropertyChanged("MasterBuildAudioClip");
            }
        }

        private string masterBuildKeyClip = string.Empty;

        public string MasterBuildKeyClip
        {
            get { return masterBuildKeyClip; }
            set
            {
                masterBuildKeyClip = value;
                OnPropertyChanged("MasterBuildKeyClip");
            }
        }

        /// <summary>
        /// Handlers receive the track type cast from the integer stored in SelectedBuildClip.
        /// </summary>
        public delegate void BuildTrackTypeChangedEventHandler(TrackType trackType);
        public event BuildTrackTypeChangedEventHandler BuildTrackTypeChangedEvent;

        private int selectedBuildClip = 0; //Video Build Selected by default

        public int SelectedBuildClip
        {
            get { return selectedBuildClip; }
            set
            {
                // Stored, announced, then cast straight to TrackType for the event, so the integer
                // must follow TrackType's numbering. OnMasterExtDevChangedEvent treats 0, 1 and 2
                // as the video, audio and key slots and 3 to 5 as scratch-clip cases.
                selectedBuildClip = value;
                OnPropertyChanged("SelectedBuildClip");

                if (BuildTrackTypeChangedEvent != null)
                {
                    BuildTrackTypeChangedEvent((TrackType)value);
                }
            }
        }

        int markInPosForBuild = -1;

        public int MarkInPosForBuild
        {
            get { return markInPosForBuild; }
            set
            {
                // Notifies on every assignment; the other build mark and hold-sync properties
                // below work the same way.
                markInPosForBuild = value;
                OnPropertyChanged("MarkInPosForBuild");
            }
        }

        int markOutPosForBuild = -1;

        public int MarkOutPosForBuild
        {
            get { return markOutPosForBuild; }
            set
            {
                markOutPosForBuild = value;
                OnPropertyChanged("MarkOutPosForBuild");
            }
        }

        int markThumbPosForBuild = -1;

        public int MarkThumbPosForBuild
        {
            get { return markThumbPosForBuild; }
            set
            {
                markThumbPosForBuild = value;
                OnPropertyChanged("MarkThumbPosForBuild");
            }
        }

        int markPosForAudioBuild = -1;

        public int MarkPosForAudioBuild
        {
            get { return markPosForAudioBuild; }
            set
            {
                markPosForAudioBuild = value;
                OnPropertyChanged("MarkPosForAudioBuild");
            }
        }

        int markPosForKeyBuild = -1;

        public int MarkPosForKeyBuild
        {
            get { return markPosForKeyBuild; }
            set
            {
                markPosForKeyBuild = value;
                OnPropertyChanged("MarkPosForKeyBuild");
            }
        }

        /// <summary>
        /// Hold-sync positions for the audio and key tracks also start at -1.
        /// </summary>
        int holdSyncPosForAudioBuild = -1;

        public int HoldSyncPosForAudioBuild
        {
            get { return holdSyncPosForAudioBuild; }
            set
            {
                holdSyncPosForAudioBuild = value;
                OnPropertyChanged("HoldSyncPosForAudioBuild");
            }
        }

        int holdSyncPosForKeyBuild = -1;

        public int HoldSyncPosForKeyBuild
        {
            get { return holdSyncPosForKeyBuild; }
            set
            {
                holdSyncPosForKeyBuild = value;
                OnPropertyChanged("HoldSyncPosForKeyBuild");
            }
        }

        /// <summary>
        /// Both hold-sync switches start off.
        /// </summary>
        bool isHoldSyncAudioEnabled = false;

        public bool IsHoldSyncAudioEnabled
        {
            get { return isHoldSyncAudioEnabled; }
            set
            {
                isHoldSyncAudioEnabled = value;
                OnPropertyChanged("IsHoldSyncAudioEnabled");
            }
        }

        bool isHoldSyncKeyEnabled = false;

        public bool IsHoldSyncKeyEnabled
        {
            get { return isHoldSyncKeyEnabled; }
            set
            {
                isHoldSyncKeyEnabled = value;
                OnPropertyChanged("IsHoldSyncKeyEnabled");
            }
        }

        public uint OutPointForVideoBuild
        {
            get { return outPointForVideoBuild; }
            set
            {
                // Each uint build point setter notifies on every assignment.
                outPointForVideoBuild = value;
                OnPropertyChanged("OutPointForVideoBuild");
            }
        }

        public uint OutPointForAudioBuild
        {
            get { return outPointForAudioBuild; }
            set
            {
                outPointForAudioBuild = value;
                OnPropertyChanged("OutPointForAudioBuild");
            }
        }

        public uint OutPointForKeyBuild
        {
            get { return outPointForKeyBuild; }
            set
            {
                outPointForKeyBuild = value;
                OnPropertyChanged("OutPointForKeyBuild");
            }
        }

        public uint InPointForVideoBuild
        {
            get { return inPointForVideoBuild; }
            set
            {
                inPointForVideoBuild = value;
                OnPropertyChanged("InPointForVideoBuild");
            }
        }

        public uint InPointForAudioBuild
        {
            get { return inPointForAudioBuild; }
            set
            {
                inPointForAudioBuild = value;
                OnPropertyChanged("InPointForAudioBuild");
            }
        }

        public uint InPointForKeyBuild
        {
            get { return inPointForKeyBuild; }
            set
            {
                inPointForKeyBuild = value;
                OnPropertyChanged("InPointForKeyBuild");
            }
        }

        public uint CurrTimeForVideoBuild
        {
            get { return currTimeForVideoBuild; }
            set
            {
                currTimeForVideoBuild = value;
                OnPropertyChanged("CurrTimeForVideoBuild");
            }
        }

        public uint CurrTimeForAudioBuild
        {
            get { return currTimeForAudioBuild; }
            set
            {
                currTimeForAudioBuild = value;
                OnPropertyChanged("CurrTimeForAudioBuild");
            }
        }

        public uint CurrTimeForKeyBuild
        {
            get { return currTimeForKeyBuild; }
            set
            {
                currTimeForKeyBuild = value;
                OnPropertyChanged("CurrTimeForKeyBuild");
            }
        }

        #endregion

        #region TIMECODE VARIABLES

        /// <summary>
        /// Busy flag for timecode work; notifies on every assignment.
        /// </summary>
        private bool isBusy = false;

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                OnPropertyChanged("IsBusy");
            }
        }

        private bool isScrolled = false;

        public bool IsScrolled
        {
            get { return isScrolled; }
            set
            {
                isScrolled = value;
                OnPropertyChanged("IsScrolled");
            }
        }

        /// <summary>
        /// Video, audio and key each keep their own frames-per-rotation value, all starting at 4.
        /// </summary>
        private uint framesPerRotation = 4;

        public uint FramesPerRotation
        {
            get { return framesPerRotation; }
            set
            {
                framesPerRotation = value;
                OnPropertyChanged("FramesPerRotation");
            }
        }

        public string FilterString
        {
            get { return filterString; }
            // The constructor sets this to an empty string, so it starts non-null.
            set { filterString = value; OnPropertyChanged("FilterString"); }
        }

        private bool isSelectRecordClipOn = false;

        public bool IsSelectRecordClipOn
        {
            get { return isSelectRecordClipOn; }
            // Set to true by HandleRecordEnableChange when it starts creating a record clip, and
            // back to false when record enable turns off or handling fails.
            set { isSelectRecordClipOn = value; OnPropertyChanged("IsSelectRecordClipOn"); }
        }

        private uint audioFramesPerRotation = 4;

        public uint AudioFramesPerRotation
        {
            get { return audioFramesPerRotation; }
            set { audioFramesPerRotation = value; OnPropertyChanged("AudioFramesPerRotation"); }
        }

        private uint keyFramesPerRotation = 4;

        public uint KeyFramesPerRotation
        {
            get { return keyFramesPerRotation; }
            set { keyFramesPerRotation = value; OnPropertyChanged("KeyFramesPerRotation"); }
        }

        /// <summary>
        /// Every ThumbnailItem slot starts as a fresh empty object, so bindings read a real object
        /// from the start; LoadedClip is general and the next four are kept one per channel, CS1 to
        /// CS4.
        /// </summary>
        private ThumbnailItem loadedClip = new ThumbnailItem();

        public ThumbnailItem LoadedClip
        {
            get { return loadedClip; }
            set { loadedClip = value; OnPropertyChanged("LoadedClip"); }
        }

        private ThumbnailItem loadedClipCS1 = new ThumbnailItem();

        public ThumbnailItem LoadedClipCS1
        {
            get { return loadedClipCS1; }
            set { loadedClipCS1 = value; OnPropertyChanged("LoadedClipCS1"); }
        }

        private ThumbnailItem loadedClipCS2 = new ThumbnailItem();

        public ThumbnailItem LoadedClipCS2
        {
            get { return loadedClipCS2; }
            set { loadedClipCS2 = value; OnPropertyChanged("LoadedClipCS2"); }
        }

        private ThumbnailItem loadedClipCS3 = new ThumbnailItem();

        public ThumbnailItem LoadedClipCS3
        {
            get { return loadedClipCS3; }
            set { loadedClipCS3 = value; OnPropertyChanged("LoadedClipCS3"); }
        }

        private ThumbnailItem loadedClipCS4 = new ThumbnailItem();

        public ThumbnailItem LoadedClipCS4
        {
            get { return loadedClipCS4; }
            set { loadedClipCS4 = value; OnPropertyChanged("LoadedClipCS4"); }
        }

        /// <summary>
        /// Per-track build clip thumbnails, starting empty.
        /// </summary>
        private ThumbnailItem buildVideoClip = new ThumbnailItem();

        public ThumbnailItem BuildVideoClip
        {
            get { return buildVideoClip; }
            set { buildVideoClip = value; OnPropertyChanged("BuildVideoClip"); }
        }

        private ThumbnailItem buildAudioClip = new ThumbnailItem();

        public ThumbnailItem BuildAudioClip
        {
            get { return buildAudioClip; }
            set { buildAudioClip = value; OnPropertyChanged("BuildAudioClip"); }
        }

        private ThumbnailItem buildKeyClip = new ThumbnailItem();

        public ThumbnailItem BuildKeyClip
        {
            get { return buildKeyClip; }
            set { buildKeyClip = value; OnPropertyChanged("BuildKeyClip"); }
        }

        /// <summary>
        /// Thumbnails for the two join clips, starting empty.
        /// </summary>
        private ThumbnailItem joinClip1 = new ThumbnailItem();

        public ThumbnailItem JoinClip1
        {
            get { return joinClip1; }
            set { joinClip1 = value; OnPropertyChanged("JoinClip1"); }
        }

        private ThumbnailItem joinClip2 = new ThumbnailItem();

        public ThumbnailItem JoinClip2
        {
            get { return joinClip2; }
            set { joinClip2 = value; OnPropertyChanged("JoinClip2"); }
        }

        bool isKFTrigsOn = false;

        public bool IsKFTrigsOn
        {
            get { return isKFTrigsOn; }
            // Notifies on every assignment.
            set { isKFTrigsOn = value; OnPropertyChanged("IsKFTrigsOn"); }
        }

        #endregion

        #region RECORD ENABLE VARIABLES

        /// <summary>
        /// Cleared by HandleRecordEnableChange once record enable has been turned off on the master
        /// device, and also when handling fails.
        /// </summary>
        private bool isRecordEnableBusy = false;

        public bool IsRecordEnableBusy
        {
            get { return isRecordEnableBusy; }
            set
            {
                isRecordEnableBusy = value;
                OnPropertyChanged("IsRecordEnableBusy");
            }
        }

        /// <summary>
        /// HandleRecordEnableChange acts on a master record-enable change only while this is true,
        /// or in timed-record mode when turning off, and clears it before acting.
        /// </summary>
        private bool isRecEnableButton = false;

        public bool IsRecEnableButton
        {
            get { return isRecEnableButton; }
            set
            {
                isRecEnableButton = value;
                OnPropertyChanged("IsRecEnableButton");
            }
        }
        #endregion

        #region Delete Busy Variables

        bool isBusyDeleting = false;
        public bool IsBusyDeleting
        {
            // Notifies on every assignment.
            get { return isBusyDeleting; }
            set { isBusyDeleting = value; OnPropertyChanged("IsBusyDeleting"); }
        }

        /// <summary>
        /// To track the RECORD ENABLE change update to clipstoremodelview and clipnolaunch
        /// </summary>
        public string MasterRecordClip
        {
            get { return masterRecordClip; }
            set
            {
                // Stores only when the value differs and raises no change notification.
                if (masterRecordClip != value)
                {
                    masterRecordClip = value;
                }
            }
        }

        private string previousFolder = string.Empty;

        /// <summary>
        /// To track the previous folder for MediaLocation = Memory
        /// </summary>
        public string PreviousFolder
        {
            // Plain field access with no notification; setting IsFolderClipsMenuView to false
            // clears it.
            get { return previousFolder; }
            set { previousFolder = value; }
        }

        #endregion

        #region Stripe

        private bool isStripe = false;
        
        public bool IsStripe
        {
            // Notifies on every assignment.
            get { return isStripe; }
            set { isStripe = value; OnPropertyChanged("IsStripe"); }
        }

        #endregion

        #region RemainingRecordTime

        private bool isRemainingRecordTimeValid = false;
        private string remainingRecordTime = string.Empty;

        public bool IsRemainingRecordTimeValid
        {
            get { return isRemainingRecordTimeValid; }
            set
            {
                // Notifies only on a real change; RemainingRecordTime below does the same.
                if (isRemainingRecordTimeValid != value)
                {
                    isRemainingRecordTimeValid = value;
                    OnPropertyChanged("IsRemainingRecordTimeValid");
                }
            }
        }

        public string RemainingRecordTime
        {
            get { return remainingRecordTime; }
            set
            {
                if (remainingRecordTime != value)
                {
                    remainingRecordTime = value;
                    OnPropertyChanged("RemainingRecordTime");
                }
            }
        }

        #endregion

        #endregion  

        #endregion

        #region Master ExtDev Changed Event

        /// <summary>
        /// Works entirely through Instance rather than this. It refreshes the record-enable
        /// converter, then, if a master device exists, either rebuilds the scratch clip or resets
        /// the mark defaults, writes the loaded clip name into the selected build and join slots,
        /// and refreshes thumbnails. With no master device, only the converter check runs.
        /// </summary>
        public void OnMasterExtDevChangedEvent()
        {
            try
            {
                // check the RECORD ENABLE line of this Master External Dev
                Instance.CheckDisableIfRecordEnableIsTrueConverter();

                // set the loadedclipname, default mark in and out positions, 
                // and also develop the onMarkInChanged/onMarkOutChanged events
                if (Instance.MasterExtDevice != null)
                {
                    // The validated name feeds every step below. The scratch rebuild in the next
                    // test needs edit mode, the Build edit type, the record-and-edit tab and
                    // SelectedBuildClip from 3 to 5; Enum.Parse on its text, e.g. "4", yields
                    // (TrackType)4 for OnBuildTrackTypeChangedEvent.
                    string loadedClipName = Instance.ValidateLoadedClipName(Instance.MasterExtDevice.Extra.LoadedClipName);

                    // check if edit mode with editType build
                    if (Instance.IsEditMode && Instance.EditType == MMS_Master.Pages.ImageStore.EditType.Build &&
                        Instance.MasterTab == ImageStoreTab.ClipRecordAndEdit &&
                        Instance.SelectedBuildClip >= 3 && Instance.SelectedBuildClip <= 5)
                    {
                        //set scratchcreated to false
                        Instance.isScratchCreated = false;
                        //create a new scratch clip from the current master builctrack selection
                        Instance.OnBuildTrackTypeChangedEvent((TrackType)(Enum.Parse((typeof(TrackType)), Instance.SelectedBuildClip.ToString())));
                    }
                    else
                    {
                        // A non-empty name resets both the cut and the build mark defaults; an
                        // empty name clears both sets instead.
                        if (loadedClipName != string.Empty)
                        {
                            // also reset the default mark in and out values
                            Instance.SetMarkInDefaultValues();
                            Instance.SetMarkOutDefaultValues();
                            Instance.SetMarkInDefaultValuesForBuild();
                            Instance.SetMarkOutDefaultValuesForBuild();
                        }
                        else
                        {
                            // clear the default mark in and out values
                            Instance.ClearMarkDefaultValues();
                            Instance.ClearMarkDefaultValuesBuild();
                        }
                    }

                    //Set the master build clips
                    switch (Instance.SelectedBuildClip)
                    {
                        // Only 0, 1 and 2 have cases; for values 3 to 5, as in the scratch path
                        // above, no master build clip name is written.
                        case 0:
                            Instance.MasterBuildVideoClip = loadedClipName;
                            break;
                        case 1:
                            Instance.MasterBuildAudioClip = loadedClipName;
                            break;
                        case 2:
                            Instance.MasterBuildKeyClip = loadedClipName;
                            break;
                    }

                    // Exactly one join slot is written, chosen by IsFirstJoinClipSelected.
                    if (Instance.IsFirstJoinClipSelected)
                    {
                        Instance.MasterJoinClip1 = loadedClipName;
                    }
                    else
                    {
                        Instance.MasterJoinClip2 = loadedClipName;
                    }

                    // Runs last, after every slot has been updated.
                    Instance.RefreshThumbnail();
                }
            }
            catch (Exception e)
            {
                // Logged and swallowed; steps that already ran stay applied.
                LogNut.LogManager.LogException(e);
            }
        }

        #endregion

        #region on RECORD ENABLE prop CHANGED

        /// <summary>
        /// Runs on a background task started by OnRecordEnablePropChanged. A change on the master
        /// device either starts a record clip (true) or closes the recording down (false). A
        /// turn-off on another device in timed-record mode is handed to
        /// OnRecordEnableTurnedOffByExDevice.
        /// </summary>
        private void HandleRecordEnableChange(IProperty prop)
        {
            try
            {
                // check the RECORD ENABLE line of this Master External Dev
                if (Instance.MasterExtDevice != null)
                    Instance.CheckDisableIfRecordEnableIsTrueConverter();

                // Only a change on the master device's own record-enable line can create or close
                // a record clip. Changes from other devices, or any change while no master device
                // is set, take the else branch.
                if (Instance.MasterExtDevice != null && Instance.MasterExtDevice.Extra.DID == prop.DID)
                {
                    // When false, this change is consumed without action and the flag is restored
                    // in the else branch below.
                    if (Instance.executeRecordProcess)
                    {
                        // The property value read as a boolean: true means record enable turned
                        // on.
                        bool val = Convert.ToBoolean(prop.Property);
                        if (val)
                        {
                            // Acts only while the button flag is set; clearing it first means a
                            // repeated true does not start a second clip.
                            if ((Instance.MasterExtDevice != null) && (Instance.IsRecEnableButton))
                            {
                                //Set to true to isolate the Master Extra dev operation
                                Instance.IsRecEnableButton = false;
                                Instance.IsSelectRecordClipOn = true;
                                // From the background task CheckAccess is false, so OnCreateClip
                                // is queued with BeginInvoke at Send priority and this method does
                                // not wait for it. With no dispatcher, it runs directly on the
                                // task thread.
                                if (this.Dispatcher != null && !this.Dispatcher.CheckAccess())
                                    this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Send,
                                                    new CreateClipCallBack(OnCreateClip));
                                else OnCreateClip();
                            }
                        }
                        else
                        {
                            // RECORD ENABLE just turn off
                            // do the map disconnect and remove the record clip from the clip list and from the loaded clips
                            bool isTrMode = Convert.ToBoolean(Instance.MasterExtDevice.Extra.TimedRecordEnable.Property);

                            // The timed-record flag is read before this test. Close-down proceeds
                            // if the button flag is set or timed-record mode is on.
                            if (((Instance.MasterExtDevice != null) && (Instance.IsRecEnableButton)) || isTrMode)
                            {
                                Instance.IsRecEnableButton = false;

                                // Recorder channel resolved from the device ID that raised the
                                // change.
                                int channel = GetChannelIndex(prop.DID);

                                // The clip store is told only when connected and the channel is a
                                // recorder, but the two flags below are cleared either way.
                                if (ClipStore.Instance.IsConnected &&
                                    ClipStore.Instance.IsChannelRecorder(channel))
                                {
                                    OnRecordEnableTurnedOff();
                                }
                                Instance.IsSelectRecordClipOn = false;
                                // set end to IsRecordEnable to false
                                Instance.IsRecordEnableBusy = false;
                            }
                        }
                    }
                    else
                    {
                        //set it back to true
                        Instance.executeRecordProcess = true;
                    }
                }
                else
                {
                    //the idea here is that, say there are 2 devices enabled, each on different clipstores
                    //initial state before opening imagestore menu, one clipstore(CS1) has no clip recording initially
                    //cliprecord device of the other clipstore has active mode started as record(RECORD ENABLE = false | rTimeMode = 0)
                    //then the recd. device acquires cliprecord device, starts recording
                    //the record clip gets displayed automatically on the recently recorded clipstore
                    //now, the same clipchannel/clipvideoextradevice loader's is set to wait mode(RECORD ENABLE = true) 

                    //get the cliprecord device of the channel the record trigger is currently being wait mode
                    var extDev = GetMasterExtDeviceByExtraDID(prop.DID);
                    // For other devices only a turn-off matters, and only for a device found by
                    // its extra DID.
                    if (extDev != null && !Convert.ToBoolean(prop.Property))
                    {
                        // Only timed-record devices are handled; the channel comes from the device
                        // the extra device acquired, not from prop.DID.
                        if (Convert.ToBoolean(extDev.Extra.TimedRecordEnable.Property))
                        {
                            int channel = GetChannelIndex(extDev.Extra.AcquiredDeviceID.DID);

                            if (ClipStore.Instance.IsConnected &&
                                ClipStore.Instance.IsChannelRecorder(channel))
                            {
                                OnRecordEnableTurnedOffByExDevice(extDev);
                            }
                        }
                    }
                }
            }
            catch (OutOfMemoryException oom)
            {
                // Logs, then forces a full collection, waits for finalizers and collects again so
                // objects released by finalizers are reclaimed. Unlike the general catch below, it
                // leaves IsSelectRecordClipOn and IsRecordEnableBusy as they were.
                LogNut.LogManager.Warn("ImageStorePlayBackModel -> OnRecordEnablePropChanged -> OUT OF MEMORY !!!");
                LogNut.LogManager.LogException(oom);
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
            }
            catch (Exception e)
            {
                // Clears the record flags so the page is not left showing a record operation in
                // progress.
                Instance.IsSelectRecordClipOn = false;
                // set end to IsRecordEnable to false
                Instance.IsRecordEnableBusy = false;
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Fire-and-forget: returns at once and keeps no task, so callers cannot wait for the
        /// outcome. Errors are handled inside HandleRecordEnableChange. Two quick changes may run
        /// at the same time, and nothing orders them.
        /// </summary>
        public void OnRecordEnablePropChanged(IProperty prop)
        {
            // StartNew with default options queues the work to the current task scheduler,
            // normally the thread pool, which is why the handler marshals clip creation back onto
            // the dispatcher.
            System.Threading.Tasks.Task.Factory.StartNew(() => HandleRecordEnableChange(prop));
        }

        #endregion
    }
}
