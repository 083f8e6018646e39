/*
 * Mirrors the macro state of a CPL device and sends macro commands to it. On construction it
 * attaches handlers to the device's Current, Record and Status properties, to the macro name and
 * status lists, and to every panel macro-offset property. These handlers refresh the cached name
 * dictionary, the current macro number, the system status and a row-by-shift-level offset table,
 * then raise StateChanged. Command methods such as run, stop, record and delay insertion build
 * small byte payloads and pass them to CPLProvider.Instance.Command.SetEvent. Callers use 1-based
 * macro numbers, while each payload that carries a macro number and each status-list lookup uses
 * the number minus one.
 */
using CplClient;
using Devices.CplParameters;
using LogNut;
using SharedEnums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Versioning;
using System.Text;

namespace Devices.ksp
{
    public class MacroManager
    {

        public delegate void StateChangeEvent(object sender, CPLStateEventType type);
        /// <summary>
        /// Raised with Macro after name-list, status-list and master-property updates, and with
        /// Config after a panel offset update.
        /// </summary>
        public event StateChangeEvent StateChanged;


        /// <summary>
        /// Starting value of currentMacro until a device property or list event replaces it with a
        /// register number plus one.
        /// </summary>
        public const int NoSelectedRegister = 65536;
        /// <summary>
        /// Macro name entries keyed by the MacroID of each name-list item; filled and updated by
        /// OnMacroNamesListReady, and used by the command methods to reject unknown numbers.
        /// </summary>
        private Dictionary<uint, ListMacroName.MacroNameItem> macros;
        /// <summary>
        /// Macro offset per panel stripe row and shift level, filled from the row and level bits of
        /// each offset property's DID in ProcessPanelOffetState.
        /// </summary>
        private Dictionary<PanelStripeButtonRows, Dictionary<ePanelShiftLevels, uint>> shiftOffsets;
        /// <summary>
        /// Kept in fields so that UnSubscribeToMacroProperties can detach the same delegates that
        /// were attached.
        /// </summary>
        private EventHandler macroNameslistReadyHandler;
        private EventHandler macroStatusListReadyHandler;
        /// <summary>
        /// 1-based number of the macro the device reports as recording, or as current when Record
        /// reads 65535.
        /// </summary>
        private uint currentMacro;
        /// <summary>
        /// Updated only from the Status device property; gates the record-stop and delay-insertion
        /// methods.
        /// </summary>
        private MacroSystemStatus status;

        public MacroManager()
        {
            macros = new Dictionary<uint, ListMacroName.MacroNameItem>();
            shiftOffsets = new Dictionary<PanelStripeButtonRows, Dictionary<ePanelShiftLevels, uint>>();
            currentMacro = NoSelectedRegister;
            status = MacroSystemStatus.Stopped;
            // Subscribe runs last so the dictionaries exist before any handler that writes to them
            // can fire.
            Subscribe();
        }

        /// <summary>
        /// Turns a 1-based macro number into the two-byte register the device expects: subtract
        /// one, keep the low 16 bits, and reverse BitConverter's host-order bytes. On a
        /// little-endian host macro 5 becomes 4, bytes {0x04, 0x00}, reversed to {0x00, 0x04}, so
        /// the high byte comes first.
        /// </summary>
        private static byte[] EncodeCPLMacroPayload(uint macro)
        {
            byte[] bytes = BitConverter.GetBytes((UInt16)(macro - 1));
            Array.Reverse(bytes);
            return bytes;
        }

        /// <summary>
        /// Returns the live dictionary rather than a copy, so callers see later updates and can
        /// also change it.
        /// </summary>
        public Dictionary<uint, ListMacroName.MacroNameItem> Macros
        {
            get { return this.macros; }
        }

        public uint CurrentMacro
        {
            get { return currentMacro; }
        }

        public MacroSystemStatus Status
        {
            get { return status; }
        }

        public bool MacroPlaying(uint macroId)
        {
            ListMacroStatus.MacroStatusDispItem listItem = GetMacroInList(macroId);
            // GetMacroInList returns an empty item when no entry matches, so the ID is compared
            // again here; the result is true only outside recording, for the matching entry, with
            // status Playing.
            return (Status != MacroSystemStatus.Recording && listItem.MacroID == macroId - 1 && listItem.Status == SharedEnums.eMacroStatus.Playing);
        }

        public bool MacroRecording(uint macroId)
        {
            // Only Recording counts, so while appending this returns false. CurrentMacro is
            // already 1-based, so macroId is compared without subtracting one.
            return (Status == MacroSystemStatus.Recording && CurrentMacro == macroId) ? true : false;
        }

        /// <summary>
        /// Refreshes currentMacro from the device as a side effect, then finds the status-list item
        /// for it. With Record at 3, currentMacro becomes 4 and the item with MacroID 3 is
        /// returned; with Record at 65535 the Current value is used instead. Parse errors are not
        /// caught here and reach the caller.
        /// </summary>
        private ListMacroStatus.MacroStatusDispItem GetFirstMacroInList()
        {
            if (Convert.ToUInt16(Frame.Instance.MacroManager.Record.Property) == 65535)
            {
                currentMacro = UInt32.Parse(Frame.Instance.MacroManager.Current.Property.ToString()) + 1;
            }
            else
            {
                currentMacro = UInt32.Parse(Frame.Instance.MacroManager.Record.Property.ToString()) + 1;
            }

            foreach (ListMacroStatus.MacroStatusDispItem item in (Frame.Instance.ListCollection.CurrentSurfaceMacroStatus as ListMacroStatus).ItemList)
            {
                if ((currentMacro - 1) == item.MacroID)
                {
                    return item;
                }
            }
            
            // No status entry for the current macro: an empty item is returned, and the callers
            // then compare its fields.
            return new ListMacroStatus.MacroStatusDispItem();
        }

        /// <summary>
        /// Status-list IDs are 0-based, so macro 1 matches the item with MacroID 0.
        /// </summary>
        private ListMacroStatus.MacroStatusDispItem GetMacroInList(uint macroId)
        {
            foreach (ListMacroStatus.MacroStatusDispItem item in (Frame.Instance.ListCollection.CurrentSurfaceMacroStatus as ListMacroStatus).ItemList)
            {
                if (item.MacroID == macroId - 1)
                {
                    return item;
                }
            }
            return new ListMacroStatus.MacroStatusDispItem();
        }

        public bool MacroPaused(uint macroId)
        {
            ListMacroStatus.MacroStatusDispItem listItem = GetMacroInList(macroId);
            // Same test as MacroPlaying, but for the Paused status.
            return (Status != MacroSystemStatus.Recording && listItem.MacroID == macroId - 1 && listItem.Status == SharedEnums.eMacroStatus.Paused);
        }

        /// <summary>
        /// Unlike the playing and paused checks, this looks only at the device's current macro. It
        /// is true when that macro is macroId, its status is NoActivity and the system is not
        /// recording.
        /// </summary>
        public bool MacroRecentlyPlayed(uint macroId)
        {
            ListMacroStatus.MacroStatusDispItem listItem = GetFirstMacroInList();
            return (Status != MacroSystemStatus.Recording && listItem.MacroID == macroId - 1 && listItem.Status == SharedEnums.eMacroStatus.NoActivity);
        }

        /// <summary>
        /// Called from the constructor; an exception in the first step is logged and skips the
        /// panel-offset subscriptions. Each call attaches the handlers again.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                SubscribeToMacroProperties();
                SubscribeToMacroEMEMStartMember();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// All three master properties share OnMasterMacroPropertyChange, which tells them apart by
        /// PID.
        /// </summary>
        private void SubscribeToMacroProperties()
        {
            (Frame.Instance.MacroManager.Current as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnMasterMacroPropertyChange);
            (Frame.Instance.MacroManager.Record as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnMasterMacroPropertyChange);
            (Frame.Instance.MacroManager.Status as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(OnMasterMacroPropertyChange);
            Frame.Instance.ListCollection.MacroNameList.Subscribe();

            // The names handler is stored before it is attached, so the identical delegate can be
            // removed later.
            macroNameslistReadyHandler += new EventHandler(OnMacroNamesListReady);
            SubscribeToMacroNames(macroNameslistReadyHandler);

            macroStatusListReadyHandler += new EventHandler(OnMacroStatusListReady);
            // The handler is attached before the list's Subscribe call, so a ready notification
            // raised during that call is still handled.
            Frame.Instance.ListCollection.CurrentSurfaceMacroStatus.ListReady += macroStatusListReadyHandler;
            Frame.Instance.ListCollection.CurrentSurfaceMacroStatus.Subscribe();

            (Frame.Instance.EngSetups.EngLogon.EICLoginMode as INotifyPropertyChanged).PropertyChanged += OnSuiteLoginChanged;
        }

        /// <summary>
        /// Removing a newly created delegate works because delegates compare equal when their
        /// target and method match.
        /// </summary>
        private void UnSubscribeToMacroProperties()
        {
            (Frame.Instance.MacroManager.Current as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnMasterMacroPropertyChange);
            (Frame.Instance.MacroManager.Record as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnMasterMacroPropertyChange);
            (Frame.Instance.MacroManager.Status as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(OnMasterMacroPropertyChange);

            // Detaching must come first: after a single Subscribe the cleared field is null, and
            // removing null from the event would leave the handler attached.
            UnSubscribeToMacroNames(macroNameslistReadyHandler);
            macroNameslistReadyHandler -= new EventHandler(OnMacroNamesListReady);
            Frame.Instance.ListCollection.MacroNameList.Unsubscribe();

            // As with the names handler, the stored delegate is detached from the list before it
            // is cleared.
            Frame.Instance.ListCollection.CurrentSurfaceMacroStatus.ListReady -= macroStatusListReadyHandler;
            macroStatusListReadyHandler -= new EventHandler(OnMacroStatusListReady);
            Frame.Instance.ListCollection.CurrentSurfaceMacroStatus.Unsubscribe();

            (Frame.Instance.EngSetups.EngLogon.EICLoginMode as INotifyPropertyChanged).PropertyChanged -= OnSuiteLoginChanged;
        }

        /// <summary>
        /// Attaches MacroOffsetPropertyChanged to the MacroOffset property of every cell in every
        /// surface's offset array. The loops use each array's own lower and upper bounds,
        /// inclusive, so they also cover arrays whose indices do not start at zero.
        /// </summary>
        private void SubscribeToMacroEMEMStartMember()
        {
            foreach (SurfacePanelOffsets.SurfacePanelOffsetItem surfacePanelOffset in Frame.Instance.SurfacePanelOffsets.SurfacePanelOffsetItems)
            {
                SurfacePanelOffset[,] surfacePanelOffsetArray = surfacePanelOffset.ArrayItem;
                int rows = surfacePanelOffsetArray.GetUpperBound(0);
                int columns = surfacePanelOffsetArray.GetUpperBound(1);
                for (int rowIndex = surfacePanelOffsetArray.GetLowerBound(0); rowIndex <= rows; rowIndex++)
                {
                    for (int columnIndex = surfacePanelOffsetArray.GetLowerBound(1); columnIndex <= columns; columnIndex++)
                    {
                        (surfacePanelOffsetArray[rowIndex, columnIndex].MacroOffset as DeviceProperty).PropertyChanged += new PropertyChangedEventHandler(MacroOffsetPropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Walks the same cells as SubscribeToMacroEMEMStartMember and removes the same handler
        /// from each.
        /// </summary>
        private void UnSubscribeToMacroEMEMStartMember()
        {
            foreach (SurfacePanelOffsets.SurfacePanelOffsetItem surfacePanelOffset in Frame.Instance.SurfacePanelOffsets.SurfacePanelOffsetItems)
            {
                SurfacePanelOffset[,] surfacePanelOffsetArray = surfacePanelOffset.ArrayItem;
                int rows = surfacePanelOffsetArray.GetUpperBound(0);
                int columns = surfacePanelOffsetArray.GetUpperBound(1);
                for (int rowIndex = surfacePanelOffsetArray.GetLowerBound(0); rowIndex <= rows; rowIndex++)
                {
                    for (int columnIndex = surfacePanelOffsetArray.GetLowerBound(1); columnIndex <= columns; columnIndex++)
                    {
                        (surfacePanelOffsetArray[rowIndex, columnIndex].MacroOffset as DeviceProperty).PropertyChanged -= new PropertyChangedEventHandler(MacroOffsetPropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// Senders that are not DeviceProperty are ignored; otherwise the DID carries the row and
        /// shift level, and Property carries the offset value.
        /// </summary>
        private void MacroOffsetPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty devProp = sender as DeviceProperty;
            if (devProp != null)
            {
                ProcessPanelOffetState(devProp.DID, devProp.Property);
            }
        }

        /// <summary>
        /// Failures while attaching are logged instead of thrown.
        /// </summary>
        public void SubscribeToMacroNames(EventHandler listReadyHandler)
        {
            try
            {
                Frame.Instance.ListCollection.MacroNameList.ListReady += listReadyHandler;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void UnSubscribeToMacroNames(EventHandler listReadyHandler)
        {
            try
            {
                Frame.Instance.ListCollection.MacroNameList.ListReady -= listReadyHandler;
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Upserts every item of the current name list by MacroID, then raises StateChanged with
        /// Macro. Entries missing from the new list stay, since nothing is removed, and any
        /// exception is logged rather than thrown.
        /// </summary>
        protected void OnMacroNamesListReady(object sender, EventArgs e)
        {
            try
            {
                foreach (ListMacroName.MacroNameItem item in Frame.Instance.ListCollection.MacroNameList.ItemList)
                {
                    if (macros.ContainsKey((UInt32)item.MacroID))
                    {
                        macros[(UInt32)item.MacroID] = item;
                    }
                    else
                    {
                        macros.Add((UInt32)item.MacroID, item);
                    }
                }
                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.Macro);
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Only refreshes currentMacro and notifies listeners; the status entries themselves are
        /// read on demand through the list, not copied here.
        /// </summary>
        protected void OnMacroStatusListReady(object sender, EventArgs args)
        {
            try
            {
                // Both properties are read below, so a null in either one stops the update and no
                // StateChanged is raised.
                if (Frame.Instance.MacroManager == null ||
                    Frame.Instance.MacroManager.Record.Property == null ||
                    Frame.Instance.MacroManager.Current.Property == null)
                {
                    return; // return early as device properties are not ready
                }

                // Same selection as GetFirstMacroInList: Record wins unless it reads 65535, and
                // the stored number is the device value plus one.
                if (Convert.ToUInt16(Frame.Instance.MacroManager.Record.Property) == 65535)
                {
                    currentMacro = UInt32.Parse(Frame.Instance.MacroManager.Current.Property.ToString()) + 1;
                }
                else
                {
                    currentMacro = UInt32.Parse(Frame.Instance.MacroManager.Record.Property.ToString()) + 1;
                }
                LogManager.LogError("Macro Status List is Ready [DEBUG]");
                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.Macro);
                }
            }
            catch (Exception eX)
            {
                LogManager.LogException(eX);
            }
        }

        /// <summary>
        /// Recomputes currentMacro on Record or Current changes and status on Status changes.
        /// StateChanged is raised for any DeviceProperty sender, including PIDs the switch does not
        /// handle, except when the early return below fires.
        /// </summary>
        private void OnMasterMacroPropertyChange(object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty devProperty = sender as DeviceProperty;
            if (devProperty != null)
            {
                switch (devProperty.PID)
                {
                    case E_PID.MacrMngr_ARecord:
                    case E_PID.MacrMngr_ACurrent:
                        if (Frame.Instance.MacroManager == null ||
                            Frame.Instance.MacroManager.Record.Property == null ||
                            Frame.Instance.MacroManager.Current.Property == null)
                        {
                            // This return leaves the whole handler, so listeners are not notified.
                            return; // return early as device properties are not ready
                        }

                        if (Convert.ToUInt16(Frame.Instance.MacroManager.Record.Property) == 65535)
                        {
                            currentMacro = UInt32.Parse(Frame.Instance.MacroManager.Current.Property.ToString()) + 1;
                        }
                        else
                        {
                            currentMacro = UInt32.Parse(Frame.Instance.MacroManager.Record.Property.ToString()) + 1;
                        }
                        break;
                    case E_PID.MacrMngr_Status:
                        // The property value is parsed through its string form; a non-numeric
                        // value throws out of this handler, since nothing here catches it.
                        status = (MacroSystemStatus)int.Parse(devProperty.Property.ToString());
                        break;
                }
                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.Macro);
                }
            }
        }

        private void OnSuiteLoginChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// The property unsubscription runs first; if it throws, the exception is logged and the
        /// panel-offset handlers stay attached.
        /// </summary>
        public void Unsubscribe()
        {
            try
            {
                UnSubscribeToMacroProperties();
                UnSubscribeToMacroEMEMStartMember();
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Prefers the panel name, then the macro name. An unknown number, including a negative one
        /// that wraps to a large uint, logs an error and returns an empty string.
        /// </summary>
        public string GetMacroName(int macroNumber)
        {
            if (macros.ContainsKey((uint)macroNumber))
            {
                ListMacroName.MacroNameItem m = macros[(uint)macroNumber];
                if (m.MacroPanelName != string.Empty)
                    return m.MacroPanelName;

                if (m.MacroName != string.Empty)
                    return m.MacroName;
                else
                    return string.Empty;
            }
            else
            {
                LogManager.LogError("Macro " + macroNumber.ToString() + " not found!");
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns 0 when the row or level has not been reported yet, which callers cannot tell
        /// apart from a stored 0.
        /// </summary>
        public uint GetShiftOffset(PanelStripeButtonRows row, ePanelShiftLevels level)
        {
            if (shiftOffsets != null && shiftOffsets.ContainsKey(row) && shiftOffsets[row].ContainsKey(level))
            {
                return shiftOffsets[row][level];
            }
            return 0;
        }

        /// <summary>
        /// The number is checked against the name cache before sending, so commands for macros not
        /// yet listed are only logged. On a little-endian host, RunMacro(5) sends Play with {0x00,
        /// 0x04, 0x00, 0x00}.
        /// </summary>
        public void RunMacro(uint macro)
        {
            try
            {
                if (macros.ContainsKey(macro))
                {
                    byte[] macroPayload = EncodeCPLMacroPayload(macro);
                    byte[] payload = new byte[] { macroPayload[0], macroPayload[1], 0x00, 0x00 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.Play, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Cound not find macro number: " + macro.ToString());
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void ResumeMacro(uint macro)
        {
            try
            {
                if (macros.ContainsKey(macro))
                {
                    // The enum value is converted to UInt16 and later cast to byte, so only its
                    // low eight bits reach the payload.
                    int source = Convert.ToUInt16(eMacroRunSource.EMEM);
                    byte[] macroPayload = EncodeCPLMacroPayload(macro);
                    byte[] payload = new byte[] { macroPayload[0], macroPayload[1], 0x00, (byte)source };
                    CPLProvider.Instance.Command.SetEvent(E_EID.Resume, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Cound not find macro number: " + macro.ToString());
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        public void StopMacro(uint macro)
        {
            try
            {
                if (macros.ContainsKey(macro))
                {
                    int source = Convert.ToUInt16(eMacroRunSource.EMEM);
                    byte[] macroPayload = EncodeCPLMacroPayload(macro);
                    byte[] payload = new byte[] { macroPayload[0], macroPayload[1], 0x00, (byte)source };
                    // Same four-byte layout as ResumeMacro, sent with the Stop event instead of
                    // Resume.
                    CPLProvider.Instance.Command.SetEvent(E_EID.Stop, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Cound not find macro number: " + macro.ToString());
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Recording and appending both send the Record event with the register bytes; only the
        /// third byte differs, 0x00 here and 0x01 in AppendMacro.
        /// </summary>
        public void RecordMacro(uint macro)
        {
            try
            {
                if (macros.ContainsKey(macro))
                {
                    byte[] macroPayload = EncodeCPLMacroPayload(macro);
                    byte[] payload = new byte[] { macroPayload[0], macroPayload[1], 0x00 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.Record, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Cound not find macro number: " + macro.ToString());
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }
        public void AppendMacro(uint macro)
        {
            try
            {
                if (macros.ContainsKey(macro))
                {
                    byte[] macroPayload = EncodeCPLMacroPayload(macro);
                    byte[] payload = new byte[] { macroPayload[0], macroPayload[1], 0x01 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.Record, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Cound not find macro number: " + macro.ToString());
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
         }

        /// <summary>
        /// Sends the Record event with register bytes 0xFF 0xFF in place of a macro. It is sent
        /// only while the cached status is Recording or Appending; otherwise an error is logged.
        /// </summary>
        public void StopMacroRecord()
        {
            try
            {
                if (status == MacroSystemStatus.Recording || status == MacroSystemStatus.Appending)
                {
                    byte[] payload = new byte[] { 0xFF, 0xFF, 0x00 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.Record, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Macro system is not recording.");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// The delay goes out in tenths of a second, truncated: 2.55 becomes 25.5, then 25, sent
        /// high byte first as {0x00, 0x19, 0x02}. The byte order is built by hand from
        /// BitConverter's output, which gives high byte first only on a little-endian host.
        /// </summary>
        public void InsertDelaySeconds(float seconds)
        {
            try
            {
                if (status == MacroSystemStatus.Recording || status == MacroSystemStatus.Appending)
                {
                    byte[] secs = BitConverter.GetBytes((UInt16)(seconds * 10));
                    // The third byte selects the delay unit across these methods: 0x00 fields,
                    // 0x01 frames, 0x02 tenths of a second, 0x03 a user pause.
                    byte[] payload = new byte[] { secs[1], secs[0], 0x02 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.ManualStep, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Macro system is not recording.");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Only the low 16 bits of fields are sent, so 70000 becomes 4464.
        /// </summary>
        public void InsertDelayFields(uint fields)
        {
            try
            {
                if (status == MacroSystemStatus.Recording || status == MacroSystemStatus.Appending)
                {
                    byte[] secs = BitConverter.GetBytes((UInt16)fields);
                    byte[] payload = new byte[] { secs[1], secs[0], 0x00 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.ManualStep, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Macro system is not recording.");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Same layout as InsertDelayFields, with unit byte 0x01.
        /// </summary>
        public void InsertDelayFrames(uint frames)
        {
            try
            {
                if (status == MacroSystemStatus.Recording || status == MacroSystemStatus.Appending)
                {
                    byte[] secs = BitConverter.GetBytes((UInt16)frames);
                    byte[] payload = new byte[] { secs[1], secs[0], 0x01 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.ManualStep, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Macro system is not recording.");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sends a fixed value of 1 with unit byte 0x03, giving {0x00, 0x01, 0x03} on a
        /// little-endian host.
        /// </summary>
        public void InsertUserPause()
        {
            try
            {
                if (status == MacroSystemStatus.Recording || status == MacroSystemStatus.Appending)
                {
                    byte[] secs = BitConverter.GetBytes((UInt16)1);
                    byte[] payload = new byte[] { secs[1], secs[0], 0x03 };
                    CPLProvider.Instance.Command.SetEvent(E_EID.ManualStep, E_DID.MacroControlGroup, payload, (Int16)payload.Length);
                }
                else
                {
                    LogManager.LogError("Macro system is not recording.");
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Sends only the two register bytes with RegisterErase. The cached name entry is not
        /// removed here; the dictionary changes only when OnMacroNamesListReady runs again.
        /// </summary>
        public void DeleteMacro(uint macro)
        {
            try
            {
                if (macros.ContainsKey(macro))
                {
                    byte[] macroPayload = EncodeCPLMacroPayload(macro);
                    CPLProvider.Instance.Command.SetEvent(E_EID.RegisterErase, E_DID.MacroControlGroup, macroPayload, (Int16)macroPayload.Length);
                }
                else
                {
                    LogManager.LogError("Cound not find macro number: " + macro.ToString());
                }
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }
        }

        /// <summary>
        /// Bits 12 to 15 of the DID give the shift level and bits 8 to 11 the row, so DID 0x2305
        /// gives level 2, row 3. The value is parsed through its string form, and a non-numeric
        /// value throws, since nothing on this path catches it.
        /// </summary>
        private void ProcessPanelOffetState(E_DID DID, object value)
        {
            uint _value = UInt32.Parse(value.ToString());
            ePanelShiftLevels shiftLevel = (ePanelShiftLevels)(((int)DID & 0xF000) >> 12);
            PanelStripeButtonRows row = (PanelStripeButtonRows)(((int)DID & 0xF00) >> 8);

            if (shiftOffsets != null)
            {
                if (shiftOffsets.ContainsKey(row))
                {
                    if (shiftOffsets[row].ContainsKey(shiftLevel))
                    {
                        shiftOffsets[row][shiftLevel] = _value;
                    }
                    else
                    {
                        shiftOffsets[row].Add(shiftLevel, _value);
                    }
                }
                else
                {
                    // First offset seen for this row, so its inner dictionary is created holding
                    // it.
                    Dictionary<ePanelShiftLevels, uint> shiftLevels = new Dictionary<ePanelShiftLevels, uint>();
                    shiftLevels.Add(shiftLevel, _value);
                    shiftOffsets.Add(row, shiftLevels);
                }
                // Raised with Config, which distinguishes offset updates from the Macro
                // notifications.
                if (StateChanged != null)
                {
                    StateChanged(this, CPLStateEventType.Config);
                }
            }
        }

        private bool OnSurfaceA()
        {
            return (PanelHelper.GetSurfaceIndex(System.Convert.ToInt16(Frame.Instance.EngSetups.EngLogon.EICLoginMode.Property)) == 0);
        }


        /// <summary>
        /// While recording or appending this returns the cached number. Otherwise it re-reads the
        /// device through GetFirstMacroInList and returns the found item's 0-based ID plus one:
        /// with Current at 6 and an item for ID 6, it returns 7.
        /// </summary>
        public uint GetCurrentMacro()
        {
            return (Status == MacroSystemStatus.Recording || Status == MacroSystemStatus.Appending) ? CurrentMacro : (uint)(GetFirstMacroInList().MacroID + 1);
        }
    }
}
