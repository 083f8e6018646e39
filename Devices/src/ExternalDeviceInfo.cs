using System;
using System.Text;
using System.ComponentModel;
using LogNut;
using SharedEnums;
using CplClient;
using Devices.CplParameters;

namespace Devices
{
    /// <summary>
    /// Represents the info for an external device
    /// </summary>
    public class ExternalDeviceInfo : DeviceBase, INotifyPropertyChanged
    {
        // See DECLARE_CLASS(INTERPROCESS_BLOCK_NAME(s_pcExtDevInfoBlock), INTERPROCESS_BLOCK_TYPE(s_pcExtDevInfoBlock));
        //	in m10\vdhost\pldisk\ipc_blks.h
        //	and "m10/VT_FrameServer/Databases/ExternalDeviceInfo/CodeBase/ExternalDeviceInfoUC.cpp"


        #region Member Variables

        /// <summary>
        /// Holds the ID for this device
        /// </summary>
        private int id;

        /// <summary>
        /// Holds the number of registered property changed handlers
        /// </summary>
        private int numHandlers;

        /// <summary>
        /// Holds a reference to the clips collection for this external device
        /// </summary>
        private ListClips clips;

        /// <summary>
        /// Holds a reference to the AcquiredDeviceInfo info for this device
        /// </summary>
        protected ExternalDeviceAcquiredDeviceInfo edAcquiredDeviceInfo;

        /// <summary>
        /// Holds a reference to the folders collection for this external device
        /// </summary>
        private ListFolders folders;

        /// <summary>
        /// Holds a reference to the event list collection for this external device
        /// </summary>
        private ListExtDevEvent events;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalDeviceInfo"/> class.
        /// </summary>
        /// <param name="Name">Pass the name of this module up to the DeviceBase</param>
        /// <param name="deviceID">The DID for this device</param>
        /// <param name="id">The ID for this device</param>
        public ExternalDeviceInfo(String Name, E_DID deviceID, int id, int type = (int)ED_DeviceType.VTR) : base (Name, deviceID, true)
        {
            // Any exception in this setup is logged and swallowed, so the instance is still
            // returned. Fields the failing step did not reach stay null, including clips, folders,
            // events and edAcquiredDeviceInfo.
            try
            {
                // This is set before anything else because the DID offset and the
                // AcquiredDeviceInfo name below are both derived from it.
                this.id = id;

                // See RegisterExternalDeviceInfoExtraData() in m10\vdhost\pldisk\DataBase\ExternalDeviceInfo\ExtDevInfoExtraData.cpp
                // See ExternalDeviceInfoUC \ SubscribeToExternalDeviceInfo()

                // Need to be able to cancel subscription when this device type changes
                // See GetExtraDataInfo(), ExtDevInfo_DeviceType
                (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;

                // Only subscribe if the external device is not of type NONE
                if (type != (int)ED_DeviceType.NONE)
                {
                    // See ExternalDeviceInfoUC \ ExternalDevicesCollectionUC::RegisterStage2AcquireList()
                    SubscribeToExternalDeviceAcquireList();

                    // Create the clips collection for this external device
                    clips = new ListClips(DID, E_SubscribeFlags.ALL_ACTIVE);

                    // Create the folders collection for this external device
                    folders = new ListFolders(DID, E_SubscribeFlags.ALL_ACTIVE);

                    // Create the event list collection for this external device
                    events = new ListExtDevEvent(E_LID.LID_MaxExternalDeviceEvents, DID, E_SubscribeFlags.ALL_ACTIVE);

                    // The first VTR interface protocol property will be at: DID 0x40000008
                    // The interface protocol for subsequent external devices are incremented by 0x10
                    E_DID acquiredDID = (E_DID)((int)E_DID.DID_ExtDevInfo0_VTRIfProtocol + (id * (int)DiDIncrement.DID_EXT_DEV_INFO));

                    // The AcquiredDeviceInfo object is created here for this device's own DID and
                    // is replaced on each owner change. Its DID is the VTR interface protocol DID
                    // plus id times DID_EXT_DEV_INFO, so id 0 uses the base DID and id 2 is two
                    // increments past it. When it already exists, only its handlers are
                    // re-registered.
                    if (edAcquiredDeviceInfo == null)
                    {
                        // Create the AcquiredDeviceInfo for this external device
                        edAcquiredDeviceInfo = new ExternalDeviceAcquiredDeviceInfo(String.Format("ExternalDeviceVtrIfProtocolInfo {0}", id), acquiredDID);

                    }
                    else
                    {
                        // Need to be able to change the db-browser to a different device's AcquiredDeviceInfo
                        edAcquiredDeviceInfo.AddPropertyChangedEventHandler();
                    }

                    // This runs only for types other than NONE, after the AcquiredDeviceInfo
                    // exists. It hooks AcquiredDeviceID so the protocol info follows whoever
                    // currently owns this device, and it applies the current suite at once.
                    AddPropertyChangedEventHandler();
                }
            }
            catch (Exception ex)
            {
                // Constructor failures do not propagate to the caller; they are only logged.
                LogManager.LogException(ex);
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property changes value.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected virtual new void OnPropertyChanged(String propertyName)
        {
            // PropertyChanged and this method are declared with new. Handlers attached through a
            // DeviceBase-typed reference sit on the base event and are not called here. Nothing is
            // raised while no handler is attached.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes the property changed event handler.
        /// </summary>
        public new void RemovePropertyChangedEventHandler()
        {
            // The count drops on every call, even with nothing added, so it can go below zero.
            // Removing a delegate that was never attached does nothing. AcquiredDeviceID must be
            // non-null and implement INotifyPropertyChanged, or the cast gives null and this line
            // throws.
            numHandlers--;

            (this.AcquiredDeviceID as INotifyPropertyChanged).PropertyChanged -= OnAcquiredDeviceIDPropertyChanged;

            (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged -= OnWhatSuiteAmIPropertyChanged;
        }

        /// <summary>
        /// Adds the property changed event handler.
        /// </summary>
        public new void AddPropertyChangedEventHandler()
        {
            // Prevent duplicate calls to this
            if (numHandlers > 0)
            {
                // A delegate += attaches a second copy each time. Removing first keeps repeated
                // Add calls at exactly one subscription per handler.
                RemovePropertyChangedEventHandler();
            }

            (this.AcquiredDeviceID as INotifyPropertyChanged).PropertyChanged += OnAcquiredDeviceIDPropertyChanged;

            (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;

            // The count goes up only after both subscriptions succeed. If either cast throws, the
            // count is left unchanged.
            this.numHandlers++;
            // The handler is invoked directly with null sender and null args to apply the current
            // suite state now. Overrides of OnWhatSuiteAmIPropertyChanged must accept nulls.
            OnWhatSuiteAmIPropertyChanged(null, null);
        }

        /// <summary>
        /// Called when [acquired device ID property changed].
        /// </summary>
        /// <param name="sender">The caller.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
        private void OnAcquiredDeviceIDPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Unlike the constructor, this handler rethrows after logging, so failures reach
            // whoever raised AcquiredDeviceID's change.
            try
            {
                // See BB:7152
                // If we have to many active subscriptions bad things happen.
                // To minimize the number of active subscriptions for the DBBrowser
                // We will subscribe to the AcquiredDevice info properties for the current owner
                // of this external device
                // A graphics device's info follows its owner in GraphicDeviceInfo's own handler.
                if (AcquiredDeviceID != null && AcquiredDeviceID.Property != null && !(this is GraphicDeviceInfo))
                {
                    E_DID acquiredDID;

                    // Parsing is case-insensitive and also accepts numeric strings. If parsing
                    // fails, nothing changes and no object is created or re-registered.
                    if (Enum.TryParse(AcquiredDeviceID.Property.ToString(), true, out acquiredDID))
                    {
                        // Bits 4 to 11 of the owner's DID give the device index, from 0 to 255.
                        // For example, 0x40000038 & 0x0FF0 is 0x030, and shifting right by 4 gives
                        // index 3. The top bits and the low nibble are ignored.
                        int deviceIndex = ((int)acquiredDID & 0x0FF0) >> 4;

                        // The first VTR interface protocol property will be at: DID 0x40000008
                        // The interface protocol for subsequent external devices are incremented by 0x10
                        E_DID newAcquiredDID = (E_DID)((int)E_DID.DID_ExtDevInfo0_VTRIfProtocol + (deviceIndex * (int)DiDIncrement.DID_EXT_DEV_INFO));

                        // Each owner change creates the object with the current owner's DID; the
                        // name still uses this device's id, not the owner index. The previous
                        // object drops its suite handler and is replaced.
                        if (edAcquiredDeviceInfo == null)
                        {
                            // Create the AcquiredDeviceInfo for this external device
                            edAcquiredDeviceInfo = new ExternalDeviceAcquiredDeviceInfo(String.Format("ExternalDeviceVtrIfProtocolInfo {0}", id), newAcquiredDID);
                        }
                        else
                        {
                            // Need to be able to change the db-browser to a different device's AcquiredDeviceInfo
                            edAcquiredDeviceInfo.RemovePropertyChangedEventHandler();
                            edAcquiredDeviceInfo = new ExternalDeviceAcquiredDeviceInfo(String.Format("ExternalDeviceVtrIfProtocolInfo {0}", id), newAcquiredDID);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Clears all events.
        /// </summary>
        /// <remarks>  
        /// See COMMAND_B(CLEAR_ALL_EVENTS, 0x0069),	        //  0x41 parameterless command
        /// in m10\vdeemul\host_supp\host_iface\CmdRespMsg.h
        /// See CmdRespMsg::ClearAllEvents()
        /// in m10\vtrd\m10_common\commands\GeneralCmdRespMsg.cpp
        /// See ClearAllExtDeviceEvents(void)
        /// in m10_prod\dune_ctl_motion\evntlist\src\ExtEvnt.c
        /// See ExtDeviceListInfo::ClearAllExtDeviceEvents()
        /// in m10_prod\vt_framesvr\systask\IOThread.cpp
        ///  </remarks>
        public void ClearAllEvents()
        {                                                               // Command                      0x41
            // This sends the event with no payload and acts on this device's whole event list
            // rather than one entry.
            SendEvent(E_EID.ED_EID_ClearAllExtDevEvents);
        }

        /// <summary>
        /// Gets the 'is enabled' property.
        /// </summary>
        /// <value>Indicates whether the property is enabled.</value>
        public virtual new IProperty IsEnabled
        {
            // This returns the base class field, not a State entry. Because it is declared with
            // new, reads through a DeviceBase reference get the base member. Being virtual, it can
            // be overridden by subclasses of this class.
            get { return this.isEnabledProperty; }
        }

        /// <summary>
        /// Gets the logical device name property.
        /// </summary>
        /// <value>The logical device name.</value>
        public IProperty LogicalDeviceName
        {
            // This getter and those like it look State up by PID on every access and cache
            // nothing, so a binding always sees the entry State holds at that moment.
            get { return this.State[E_PID.PID_ED_LogDevName]; }      // DID 0x40000000, ExternalDeviceInfoDB_PID_LogDevName
        }

        /// <summary>
        /// Gets the status property.
        /// </summary>
        /// <value>The status property.</value>
        public IProperty Status
        {
            get { return this.State[E_PID.PID_ED_Status]; } // DID 0x40000002, ExternalDeviceInfoDB_PID_Status
        }

        /// <summary>
        /// Gets the enabled status property.
        /// </summary>
        /// <value>The enabled status property.</value>
        public IProperty Enable
        {
            get { return this.State[E_PID.PID_ED_Enable]; }     // DID 0x40000012, ExternalDeviceInfoDB_PID_Enable
        }

        /// <summary>
        /// Gets the Ext Dev device type property.
        /// </summary>
        /// <value>The Ext Dev device type property.</value>
        public IProperty ExtDevDeviceType
        {
            get { return this.State[E_PID.PID_ExtDevInfoDB_DeviceType]; }     // DID 0x40001B75 
        }

        // DID 0x40001B74, PID_ExtDevInfoDB_AudioMuteFlag

        /// <summary>
        /// Gets the AudioMuteFlag property.
        /// </summary>
        /// <value>The enabled status property.</value>
        public IProperty AudioMuteEnable
        {
            get { return this.State[E_PID.PID_ExtDevInfoDB_AudioMuteFlag]; }    
        }

        /// <summary>
        /// Gets the device protocol name property.
        /// </summary>
        /// <value>The device protocol name property.</value>
        public IProperty DeviceProtName
        {
            get { return this.State[E_PID.PID_ED_ProtName]; }       // DID 0x4000000F, ExternalDeviceInfoDB_PID_ProtName
        }

        /// <summary>
        /// Gets the activate property.
        /// </summary>
        /// <value>The activate property.</value>
        public IProperty Activate
        {
            get { return this.State[E_PID.PID_ED_AcquireSem]; }     // DID 0x40000013, ExternalDeviceInfoDB_PID_AcquireSem
        }

        /// <summary>
        /// Gets the load command status property.
        /// </summary>
        /// <value>The load command status property.</value>
        public IProperty Load
        {
            get { return this.State[E_PID.PID_ED_LoadCmdStatus]; }      // DID 0x40000013, ExternalDeviceInfoDB_PID_LoadCmdStatus
        }

        /// <summary>
        /// Gets the play command status property.
        /// </summary>
        /// <value>The play command status property.</value>
        public IProperty Play
        {
            get { return this.State[E_PID.PID_ED_PlayCmdStatus]; }      // DID 0x40000015, ExternalDeviceInfoDB_PID_PlayCmdStatus
        }

        /// <summary>
        /// Gets the stop command status property.
        /// </summary>
        /// <value>The stop command status property.</value>
        public IProperty Stop
        {
            get { return this.State[E_PID.PID_ED_StopCmdStatus]; }      // DID 0x40000016, ExternalDeviceInfoDB_PID_StopCmdStatus
        }

        /// <summary>
        /// Gets the wait for device property.
        /// </summary>
        /// <value>The wait for device property.</value>
        public IProperty WaitForDevice
        {
            get { return this.State[E_PID.PID_ED_WaitForDevice]; }      // DID 0x40000019, ExternalDeviceInfoDB_PID_WaitForDevice
        }

        /// <summary>
        /// Gets the cue command status property.
        /// </summary>
        /// <value>The cue command status property.</value>
        public IProperty Cue
        {
            get { return this.State[E_PID.PID_ED_CueCmdStatus]; }       // DID 0x4000001A, ExternalDeviceInfoDB_PID_CueCmdStatus
        }

        /// <summary>
        /// Gets the clipName property.
        /// </summary>
        /// <value>The clipName property.</value>
        public IProperty ClipName
        {
            get { return this.State[E_PID.PID_ED_ClipName]; }
        }

        /// <summary>
        /// Gets the time code property
        /// </summary>
        /// <value>The time code.</value>
        public IProperty TimeCode
        {
            get { return this.State[E_PID.PID_ED_TimeCode]; }      // DID 0x40000018, ExternalDeviceInfoDB_PID_TimeCode
        }

        /// <summary>
        /// Gets the time code type property.
        /// </summary>
        /// <value>The time code type property.</value>
        public IProperty TimeCodeType
        {
            get { return this.State[E_PID.PID_ED_TimeCodeType]; }      // DID 0x40000002, ExternalDeviceInfoDB_PID_TimeCodeType
        }

        /// <summary>
        /// Gets the shuttle rate property.
        /// </summary>
        /// <value>The shuttle rate property.</value>
        public IProperty ShuttleRate
        {
            get { return this.State[E_PID.PID_ED_Rate]; }     // DID 0x40000017, ExternalDeviceInfoDB_PID_Rate
        }

        /// <summary>
        /// Gets the primary device property.
        /// </summary>
        /// <value>The primary device property.</value>
        public IProperty PrimaryDevice
        {
            get { return this.State[E_PID.PID_ED_Primary]; }     // DID 0x4000001C, ExternalDeviceInfoDB_PID_Primary
        }

        /// <summary>
        /// Gets the primary gang device property.
        /// </summary>
        /// <value>The primary gang device property.</value>
        public IProperty PrimaryGangDevice
        {
            get { return this.State[E_PID.PID_ED_GangPrim]; }    // DID 0x40000028, ExternalDeviceInfoDB_PID_GangPrim
        }

        /// <summary>
        /// Gets the gang enabled property.
        /// </summary>
        /// <value>The gang enabled property.</value>
        public IProperty GangEnabled
        {
            get { return this.State[E_PID.PID_ED_GangStatus]; }         // DID 0x40000029, ExternalDeviceInfoDB_PID_GangStatus
        }

        public IProperty EGangEnable
        {
            get { return this.State[E_PID.PID_ED_EGangEnable]; }        // DID 0x40000025, ExternalDeviceInfo_PID_EGangEnable
        }

        public IProperty EGangDisable
        {
            get { return this.State[E_PID.PID_ED_EGangDisable]; }       // DID 0x40000026, ExternalDeviceInfo_PID_EGangDisable
        }

        public IProperty EGangDevice
        {
            get { return this.State[E_PID.PID_ED_EGangDevice]; }        // DID 0x40000027, ExternalDeviceInfo_PID_EGangDevice
        }

        public IProperty ELoopEnable
        {
            get { return this.State[E_PID.PID_ED_ELoopEnable]; }        // DID 0x4000002A, ExternalDeviceInfo_PID_ELoopEnable
        }

        public IProperty ELoopDisable
        {
            get { return this.State[E_PID.PID_ED_ELoopDisable]; }       // DID 0x4000002B, ExternalDeviceInfo_PID_ELoopDisable
        }

        public IProperty CurrentFolder
        {
            get { return this.State[E_PID.PID_ED_CurrFolder]; }       // DID 0x40000040, ExternalDeviceInfoDB_PID_CurrFolder
        }

        /// <summary>
        /// This returns null when the device was built with type NONE, or when the constructor
        /// failed before creating the list. The same applies to GetFolderList and GetEventList.
        /// </summary>
        public IItemList GetClipList()
        {
            return clips;
        }

        public IItemList GetFolderList()
        {
            return folders;
        }

        /// <summary>
        /// This is the same object as Events, typed as IItemList.
        /// </summary>
        public IItemList GetEventList()
        {
            return events;
        }

        /// <summary>
        /// Gets the transport modes status property.
        /// </summary>
        /// <value>The transport mode.</value>
        public IProperty TransportMode
        {
            get { return this.State[E_PID.PID_ED_TransportMode]; }      // DID 0x40001482, ExternalDeviceInfoDB_PID_TransportMode
        }

        /// <summary>
        /// Gets the load command status property.
        /// </summary>
        /// <value>The load command status property.</value>
        public IProperty LoadCueStatus
        {
            get { return this.State[E_PID.PID_ED_LoadCueStatus]; }      // DID 0x40001203, ExternalDeviceInfoDB_PID_LoadCueStatus
        }

        /// <summary>
        /// DID 0x40001202, ExternalDeviceInfo_PID_MarkInStatus
        /// </summary>
        public IProperty MarkInStatus
        {
            get { return this.State[E_PID.PID_ED_MarkInStatus]; }
        }

        /// <summary>
        /// DID 0x40000020, ExternalDeviceInfo_PID_EventListActive
        /// </summary>
        public IProperty EventListActive
        {
            get { return this.State[E_PID.PID_ED_EventListActive]; }
        }

        /// <summary>
        /// DID 0x40000021, ExternalDeviceInfo_PID_LoadedClipIndexInEventList
        /// </summary>
        public IProperty LoadedClipIndexInEventList
        {
            get { return this.State[E_PID.PID_ED_LoadedClipIndexInEventList]; }
        }

        /// <summary>
        /// DID 0x40000026, ExternalDeviceInfo_PID_LoadedClipName
        /// </summary>
        public IProperty LoadedClipName
        {
            get { return this.State[E_PID.PID_ED_LoadedClipName]; }
        }

        /// <summary>
        /// DID 0x4000002D, ExternalDeviceInfo_PID_ActivateClipName
        /// </summary>
        public IProperty ActivateClipName
        {
            get { return this.State[E_PID.PID_ED_ActivateClipName]; }
        }

        #region Transport Control

        // NOTE: For a list of all SendEvent messages for external devices see: //depot/m10/m10/Includes/CommandsAndResponses/General/GeneralCmdResp.x

        /// <summary>
        /// RUN_EVENT
        /// See CommandInfo COMMAND_A(RUN_EVENT, 0x0002)		        //  0x44 command response
        /// in m10\vdeemul\host_supp\host_iface\CmdRespMsg.h
        /// </summary>
        public void RunEvent()
        {                                                             // Command                      0x44
            // Transport calls send only an event ID. Only CueEvent and DeleteClip attach data.
            SendEvent(E_EID.ED_EID_RunEvent);
        }

        public void StopEvent()
        {                                                          // Command                      0x43
            SendEvent(E_EID.ED_EID_StopEvent);
        }

        public void CueEvent(byte[] eventData)
        {
            // eventData must not be null, because its Length is read here. The length is cast to
            // short, so it is carried correctly only up to 32767 bytes.
            SendEvent(E_EID.ED_EID_CueEvent, eventData, (short)eventData.Length);
        }

        public void SetMarkInEvent()
        {                                       // Command                          0x48
            SendEvent(E_EID.ED_EID_SetMarkInEvent);
        }

        public void SetMarkOutEvent()
        {                                       // Command                          0x80
            SendEvent(E_EID.ED_EID_SetMarkOutEvent);
        }

        public void GoToBeginEvent()
        {                                       // Command                          0x89
            SendEvent(E_EID.ED_EID_GoToBeginEvent);
        }

        public void GoToEndEvent()
        {                                       // Command                          0x8A
            SendEvent(E_EID.ED_EID_GoToEndEvent);
        }

        // Response EID_StatePlay, EID_PlayRecCmdStatus_Play, 0x84
        public void PlayEvent()
        {                                       // Command                          0x84
            SendEvent(E_EID.ED_EID_PlayEvent);
        }

        public void RecordEvent()
        {                                       // Command                          0x85
            SendEvent(E_EID.ED_EID_RecordEvent);
        }

        /// <summary>
        /// DID 0x40001418, ExternalDeviceInfo_PID_CurrTimeCode
        /// </summary>
        public IProperty CurrTimeCode
        {
            get { return this.State[E_PID.PID_ED_CurrTimeCode]; }
        }

        /// <summary>
        /// ExternalDeviceInfo_PID_CurrTimeCodeField
        /// </summary>
        public IProperty CurrTimeCodeField
        {
            get { return this.State[E_PID.PID_ExtDevInfoDB_CurrTimeCodeField]; }

        }


        /// <summary>
        /// DID 0x40001402, ExternalDeviceInfo_PID_OffAirAdvanceStatus
        /// </summary>
        public IProperty OffAirAdvanceStatus
        {
            get { return this.State[E_PID.PID_ED_OffAirAdvanceStatus]; }
        }

        /// <summary>
        /// DID 0x40001404, ExternalDeviceInfo_PID_AutoStartStatus
        /// </summary>
        public IProperty AutoStartStatus
        {
            get { return this.State[E_PID.PID_ED_AutoStartStatus]; }
        }

        /// <summary>
        /// DID 0x40001412, ExternalDeviceInfo_PID_PresetClipName
        /// </summary>
        public IProperty PresetClipName
        {
            get { return this.State[E_PID.PID_ED_PresetClipName]; }
        }

        /// <summary>
        /// DID 0x40001779, ExternalDeviceInfo_PID_RecCapEnable
        /// </summary>
        public IProperty RecordEnable
        {
            get { return this.State[E_PID.PID_ED_RecCapEnable]; }
        }

        public IProperty MarkInPoint
        {
            get { return this.State[E_PID.PID_ED_MarkInPoint]; }
        }

        /// <summary>
        /// ExternalDeviceInfo_PID_MarkOutPoint
        /// </summary>
        public IProperty MarkOutPoint
        {
            get { return this.State[E_PID.PID_ED_MarkOutPoint]; }
        }

        /// <summary>
        /// ExternalDeviceInfo_PID_MarkInPointField
        /// </summary>
        public IProperty MarkInPointField
        {
            get { return this.State[E_PID.PID_ED_MarkInPointField]; }
        }

        /// <summary>
        /// ExternalDeviceInfo_PID_MarkOutPointField    
        /// </summary>
        public IProperty MarkOutPointField
        {
            get { return this.State[E_PID.PID_ED_MarkOutPointField]; }
        }

        /// <summary>
        /// DID 0x40001416, ExternalDeviceInfo_PID_In
        /// </summary>
        public IProperty InPoint
        {
            get { return this.State[E_PID.PID_ED_InPoint]; }
        }

        /// <summary>
        /// DID 0x40001417, ExternalDeviceInfo_PID_OutPoint
        /// </summary>
        public IProperty OutPoint
        {
            get { return this.State[E_PID.PID_ED_OutPoint]; }
        }

        /// <summary>
        /// ExternalDeviceInfo_PID_VarPlaySpeed
        /// </summary>
        public IProperty VarPlaySpeed
        {
            get { return this.State[E_PID.PID_ED_VarPlaySpeed]; }
        }

        /// <summary>
        /// DID 0x40001405, ExternalDeviceInfo_PID_VarPlaySpeedStatus
        /// </summary>
        public IProperty VarPlaySpeedStatus
        {
            get { return this.State[E_PID.PID_ED_VarPlaySpeedStatus]; }
        }

        /// <summary>
        /// DID 0x40000024, PID_ED_Loop
        /// </summary>
        public IProperty ExtDevLoop
        {
            get { return this.State[E_PID.PID_ED_Loop]; }
        }

        /// <summary>
        /// DID 0x40000032, PID_ED_RecDuration
        /// </summary>
        public IProperty RecordDuration
        {
            get { return this.State[E_PID.PID_ED_RecDuration]; }
        }

        /// <summary>
        /// DID 0x40000033, PID_ED_TimedRecCapEnable
        /// </summary>
        public IProperty TimedRecordEnable
        {
            get { return this.State[E_PID.PID_ED_TimedRecCapEnable]; }
        }

        /// <summary>
        /// DID 0x4000071F, PID_ED_RecCapableEnable
        /// </summary>
        public IProperty RecordCapable
        {
            get { return this.State[E_PID.PID_ED_RecCapableEnable]; }
        }

        /// <summary>
        /// PID_ExtDevInfoDB_ChannelType
        /// </summary>
        public IProperty ChannelType
        {
            get { return this.State[E_PID.PID_ExtDevInfoDB_ChannelType]; }
        }

        /// <summary>
        /// FAST_FORWARD                            See CommandInfo COMMAND_A(FAST_FORWARD, 0x000C),	        //  0x44 command response
        /// in m10\vdeemul\host_supp\host_iface\CmdRespMsg.h
        /// </summary>
        public void FastForward()
        {                                           // Command                      0x44
            SendEvent(E_EID.ED_EID_StartFastForwardEvent);
        }

        public void Rewind()
        {
            SendEvent(E_EID.ED_EID_StartRewindEvent);
        }

        public void JogReverse()
        {
            SendEvent(E_EID.ED_EID_JogReverseEvent);
        }

        public void JogForward()
        {
            SendEvent(E_EID.ED_EID_JogForwardEvent);
        }

        public void Take()
        {
            SendEvent(E_EID.ED_EID_TakeEvent);
        }

        public void VariablePlay()
        {
            SendEvent(E_EID.ED_EID_VariablePlayEvent);
        }

        public void ReversePlay()
        {
            SendEvent(E_EID.ED_EID_ReversePlayEvent);
        }

        public void DeleteClip(UInt16 extraData)
        {
            // A UInt16 always becomes 2 bytes in machine byte order. On little-endian hardware
            // 0x0102 becomes { 0x02, 0x01 }.
            byte[] extraDataBytes = BitConverter.GetBytes(extraData);
            // The length passed is always 2.
            SendEvent(E_EID.ED_EID_DeleteClipEvent, extraDataBytes, (short)extraDataBytes.Length);
        }

        #endregion Transport Control


        #region Clip Management

        /// <summary>
        /// Returns the clips associated with this device
        /// </summary>
        public ListClips Clips
        {
            // This is null for type NONE or after a failed construction, the same as GetClipList.
            get { return this.clips; }
        }

        #endregion Clip Management


        #region Acquired Device Management

        public ExternalDeviceAcquiredDeviceInfo ExternalDeviceAcquiredDeviceInfo
        {
            // This is null until it is created in the constructor or by the first parsed owner
            // change. Each later owner change replaces it with the new owner's instance.
            get { return this.edAcquiredDeviceInfo; }
        }

        #endregion Acquired Device Management


        #region Folder Management

        /// <summary>
        /// Returns the folders associated with this device
        /// </summary>
        public ListFolders Folders
        {
            get { return this.folders; }
        }

        #endregion Folder Management


        #region Event List Management

        /// <summary>
        /// Returns the event list associated with this device
        /// </summary>
        public ListExtDevEvent Events
        {
            // This has a fixed capacity of LID_MaxExternalDeviceEvents as passed to its
            // constructor, and is null when the list was never created.
            get { return this.events; }
        }

        public IProperty ExtDevSourceID
        {
            get { return this.State[E_PID.PID_ExtDevInfoDB_SourceID]; }
        }

        public IProperty EMemGoToBegin
        {
            get { return this.State[E_PID.PID_ED_EventListScrollToBegin]; }
        }

        public IProperty EMemGoToEnd
        {
            get { return this.State[E_PID.PID_ED_EventListScrollToEnd]; }
        }

        public void EjectClipEvent()
        {
            SendEvent(E_EID.ED_EID_EjectClipEvent);
        }

        #endregion Event List Management

        public IProperty ExtDevAuxBusID
        {
            get { return this.State[E_PID.PID_ExtDevInfoDB_AuxBusID]; }
        }

        public IProperty ExtDevCommandResult
        {
            get { return this.State[E_PID.PID_ExtDevInfoDB_CommandResult]; }
        }

        public IProperty AcquiredDeviceID
        {
            // Its value's string form is parsed as an E_DID in OnAcquiredDeviceIDPropertyChanged
            // to find the owner's device index.
            get { return this.State[E_PID.PID_ED_AcquiredDeviceID]; }
        }

        #endregion
    }


    /// <summary>
    /// Represents the AcquiredDeviceInfo settings for an external device
    /// </summary>
    public class ExternalDeviceAcquiredDeviceInfo : DeviceBase, INotifyPropertyChanged
    {
        #region Member Variables

        /// <summary>
        /// Holds the number of registered property changed handlers
        /// </summary>
        private int numHandlers;

        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExternalDeviceAcquiredDeviceInfo"/> class.
        /// </summary>
        /// <param name="Name">Pass the name of this module up to the DeviceBase.</param>
        /// <param name="DID">The DID for this device.</param>
        public ExternalDeviceAcquiredDeviceInfo(String Name, E_DID DID)
            : base(Name, DID, true)
        {
            // The handler count starts at zero here, so this first call only subscribes and then
            // applies the current suite. Any failure is logged and the object is still returned.
            try
            {
                // Nothing to do here except AddPropertyChangedHandler
                AddPropertyChangedEventHandler();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when a property changes value.
        /// </summary>
        /// <param name="propertyName">Name of the property that changed.</param>
        protected virtual new void OnPropertyChanged(String propertyName)
        {
            // PropertyChanged and this method are declared with new. Subscribers reached through a
            // DeviceBase-typed reference are not called here.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Removes the property changed event handler.
        /// </summary>
        public new void RemovePropertyChangedEventHandler()
        {
            (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged -= OnWhatSuiteAmIPropertyChanged;

            // The count drops even if nothing was attached, so it can go below zero. Removing an
            // absent delegate is a no-op.
            this.numHandlers--;
        }

        /// <summary>
        /// Adds the property changed event handler.
        /// </summary>
        public new void AddPropertyChangedEventHandler()
        {
            // Prevent dup calls to this
            if (numHandlers > 0)
            {
                // Removing first keeps repeated calls at a single subscription, since += would
                // attach the handler again. Callers such as ExternalDeviceInfo re-register through
                // this on owner changes.
                RemovePropertyChangedEventHandler();
            }

            (Frame.Instance.Surface_Global.WhatSuiteAmI as INotifyPropertyChanged).PropertyChanged += OnWhatSuiteAmIPropertyChanged;

            this.numHandlers++;
            // The handler is invoked at once with null arguments so the current suite applies
            // without waiting for a change.
            OnWhatSuiteAmIPropertyChanged(null, null);
        }

        #endregion

        public IProperty VtrIfProtocol
        {
            get { return this.State[E_PID.PID_ED_VTRIfProtocol]; } // DID 0x40001408, ExternalDeviceInfoDB_PID_VTRIfProtocol. DBBrowser use DID_ExtDev_VTROpteneIfProtocol!
        }

        /// <summary>
        /// The serial port number.
        /// </summary>
        /// <value>The serial port number.</value>
        public IProperty SerialPortNum
        {
            get { return this.State[E_PID.PID_SerialDevOps_PortNum]; }     // DID 0x40001478
        }

        public IProperty OmnibusDeviceIPAddress
        {
            get { return this.State[E_PID.PID_ED_OmnibusDeviceIPAddress]; }
        }
    }
}
