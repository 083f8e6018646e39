using System;
using SharedEnums;
using Devices.CplParameters;

namespace Devices
{
    public class Cues : Devices.CplParameters.DeviceBase
    {
        /// <summary>
        /// Wraps the external-device cue and transport controls under a single fixed device ID,
        /// with the third base argument set to true.
        /// </summary>
        public Cues(string Name)
            : base(Name, unchecked((E_DID)0x8E000000), true)
        {
            // When the subscription to the global WhatSuiteAmI property throws, the exception is
            // logged and the device is still constructed, but it will then miss suite change
            // notifications.
            try
            {
                ((DeviceProperty)Frame.Instance.Surface_Global.WhatSuiteAmI).PropertyChanged += OnWhatSuiteAmIPropertyChanged;
            }
            catch (Exception e)
            {
                LogNut.LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sends a single event that asks the switcher to empty its external device event list. No
        /// local list is changed here.
        /// </summary>
        public void ClearAllEvents()
        {
            SendEvent(E_EID.EID_EXT_DEV_CLEAR_EVENT_LIST);
        }

        
        /// <summary>
        /// PID_STATUS properties are read only.  They are updated via the ucp client and may not be set externally.
        /// </summary>
        public IProperty Status
        {
            get { return State[E_PID.PID_STATUS]; }
        }
        /// <summary>
        /// PID_ENABLE properties are read and write and allow the value to be set via the ucp channel
        /// </summary>
        public IProperty Enable
        {
            get { return State[E_PID.PID_ENABLE]; }
        }


        public IProperty CurrentEMemCueRegNum
        {
            get { return State[E_PID.PID_CURRENT_E_MEM_CUE_REG_NUM]; }
        }
        public IProperty CueRegEMemEnable
        {
            get { return State[E_PID.PID_CUE_REG_E_MEM_ENABLE]; }
        }

        public IProperty DeviceName
        {
            get { return State[E_PID.PID_DEVICE_NAME]; }
        }
        public IProperty VtrIfProtocol
        {
            get { return State[E_PID.PID_VTR_IF_PROTOCOL]; }
        }
        /// <summary>
        /// Currently selected (loaded) machine in the cue events list (0 Based)
        /// </summary>
        public IProperty CurrentSourceMachine
        {
            get { return State[E_PID.PID_CURRENT_SOURCE_MACHINE]; }
        }
        /// <summary>
        /// Loads the currently selected clip on the active transport.
        /// </summary>
        public IProperty Load
        {
            get { return State[E_PID.PID_LOAD]; }
        }
        /// <summary>
        /// Read/Write.  Plays the timeline on the transport on which the currently selected clip is loaded.
        /// </summary>
        public IProperty Play
        {
            get { return State[E_PID.PID_PLAY]; }
        }
        /// <summary>
        /// Stops the currently playing timeline on the transport on which the currently selected clip is loaded.
        /// </summary>
        public IProperty Stop
        {
            get { return State[E_PID.PID_STOP]; }
        }
        /// <summary>
        /// Adds a wait time value (in seconds) to external devices to adjust synchronization for devices that take longer to respond to switching commands
        /// </summary>
        public IProperty WaitForDevice
        {
            get { return State[E_PID.PID_EXT_DEV_WAIT_FOR_DEV]; }
        }
        /// <summary>
        /// Cues either the selected folder and clip name or preset clip name to the current event
        /// </summary>
        public IProperty Cue
        {
            get { return State[E_PID.PID_EXT_DEV_CUE]; }
        }
        public IProperty ClipName
        {
            get { return State[E_PID.PID_EXT_DEV_CLIP_NAME]; }
        }
        public IProperty TimeCode
        {
            get { return State[E_PID.PID_STATUS_EXT_DEV_TIMECODE]; }
        }

        public IProperty TimeCodeType
        {
            get { return State[E_PID.PID_STATUS_EXT_DEV_TIMECODE_TYPE]; }
        }

        /// <summary>
        /// The speed with which var play will occur (-800 thru 800)
        /// </summary>
        public IProperty ShuttleRate
        {
            // The value lies in the range -800 to 800, as the summary gives.
            get { return State[E_PID.PID_STATUS_EXT_DEV_SHUTTLE_RATE]; }
        }
        
        public IProperty PrimaryGangDevice
        {
            get { return State[E_PID.PID_EXT_DEV_GANG_PRIMARY]; }
        }
        public IProperty GangEnabled
        {
            get { return State[E_PID.PID_EXT_DEV_GANG_ENABLED]; }
        }
        public IProperty EGangEnable
        {
            get { return State[E_PID.PID_EXT_DEV_GANG_ENABLE]; }
        }
        public IProperty EGangDisable
        {
            get { return State[E_PID.PID_EXT_DEV_GANG_DISABLE]; }
        }
        public IProperty EGangDevice
        {
            get { return State[E_PID.PID_EXT_DEV_GANG_DEVICE]; }
        }
        public IProperty ELoopEnable
        {
            get { return State[E_PID.PID_EXT_DEV_LOOP_ENABLE]; }
        }
        public IProperty ELoopDisable
        {
            get { return State[E_PID.PID_EXT_DEV_LOOP_DISABLE]; }
        }
        /// <summary>
        /// External device clip folder currently selected
        /// </summary>
        public IProperty CurrentFolder
        {
            get { return State[E_PID.PID_EXT_DEV_CURRENT_FOLDER]; }
        }


        /// <summary>
        /// Every call builds a new list subscribed with SUBSCRIBE_ALL against this device ID.
        /// Callers hold the instance they get back rather than calling again on each read.
        /// </summary>
        public IItemList GetClipList()
        {
            return new ListClips(DID, E_SubscribeFlags.SUBSCRIBE_ALL);
        }
        public IItemList GetFolderList()
        {
            return new ListFolders(DID, E_SubscribeFlags.SUBSCRIBE_ALL);
        }
        /// <summary>
        /// Unlike the clip and folder lists, this list also takes an explicit list ID.
        /// </summary>
        public IItemList GetEventList()
        {
            return new ListExtDevEvent(E_LID.LID_EXT_DEV_EVENT, DID, E_SubscribeFlags.SUBSCRIBE_ALL);
        }


        public IProperty TransportMode
        {
            get { return State[E_PID.PID_TRANSPORT_MODE]; }
        }

        public IProperty LoadCueStatus
        {
            get { return State[E_PID.PID_EXT_DEV_STATUS_LOADCUE]; }
        }
        public IProperty MarkInStatus
        {
            get { return State[E_PID.PID_EXT_DEV_STATUS_MARK_IN]; }
        }
        public IProperty EventListActive
        {
            get { return State[E_PID.PID_STATUS_EXT_DEV_EVENT_LIST_ACTIVE]; }
        }
        /// <summary>
        /// Index (0 based) into the ExtDevEvent List of currently selected (or loaded) clip
        /// </summary>
        public IProperty LoadedClipIndexInEventList
        {
            get { return State[E_PID.PID_EXT_DEV_LOADED_CLIP_IN_EVENT_LIST]; }
        }
        /// <summary>
        /// Name of currently selected loaded clip
        /// </summary>
        public IProperty LoadedClipName
        {
            get { return State[E_PID.PID_EXT_DEV_LOADED_CLIP_NAME]; }
        }


        /// <summary>
        /// Run and stop go out as events, not as property writes, so nothing in State records that
        /// they were sent.
        /// </summary>
        public void RunEvent()
        {
            SendEvent(E_EID.EID_EXT_DEV_RUN);
        }

        public void StopEvent()
        {
            SendEvent(E_EID.EID_EXT_DEV_STOP);
        }

        /// <summary>
        /// Load the specified clip.  The folder must match the event list active folder first.
        /// </summary>
        /// <param name="eventData"></param>
        public void CueEvent(byte[] eventData)
        {
            SendEvent(E_EID.EID_EXT_DEV_LOAD_CUE, eventData, (short)eventData.Length);
        }

        public IProperty OffAirAdvanceStatus
        {
            get { return State[E_PID.PID_EXT_DEV_STATUS_OFF_AIR_ADVANCE]; }
        }
        public IProperty AutoStartStatus
        {
            get { return State[E_PID.PID_EXT_DEV_STATUS_AUTO_START]; }
        }

        public IProperty PresetClipName
        {
            get { return State[E_PID.PID_EXT_DEV_PRESET_CLIP_NAME]; }
        }

        public IProperty RecordEnable
        {
            get { return State[E_PID.PID_RECORD_EXT_DEV]; }
        }

        public IProperty InPoint
        {
            get { return State[E_PID.PID_EXT_DEV_IN]; }
        }
        public IProperty OutPoint
        {
            get { return State[E_PID.PID_EXT_DEV_OUT]; }
        }

        public IProperty VarPlaySpeed
        {
            get { return State[E_PID.PID_EXT_DEV_VAR_PLAY_SPEED]; }
        }

        public IProperty VarPlaySpeedStatus
        {
            get { return State[E_PID.PID_EXT_DEV_STATUS_VARSPEED]; }
        }

        public IProperty ExtDevLoop
        {
            get { return State[E_PID.PID_EXT_DEV_LOOP]; }
        }

        public IProperty RecordDuration
        {
            get { return State[E_PID.PID_EXT_DEV_RECORD_DURATION]; }
        }
        public IProperty TimedRecordEnable
        {
            get { return State[E_PID.PID_EXT_DEV_RECORD_ENABLE]; }
        }

        public void FastForward()
        {
            SendEvent(E_EID.EID_EXT_DEV_CUEFWD);
        }

        public void Rewind()
        {
            SendEvent(E_EID.EID_EXT_DEV_REW);
        }

        /// <summary>
        /// Starts Variable Play.  Use VarPlaySpeed to set the variable speed
        /// </summary>
        public void VariablePlay()
        {
            SendEvent(E_EID.EID_EXT_DEV_VAR_PLAY_START);
        }



    }
}
