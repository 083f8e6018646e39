/*
 * Keeps a local copy of the master EMEM level state, the EMEM register-name list and the per-row
 * panel shift offsets, all read from the Frame singleton, and sends register recall and learn
 * commands over the CPL command channel. The constructor calls Subscribe, which attaches handlers
 * to ten master-level device properties, to the names list's ListReady event and to every panel
 * offset cell. Each handler parses the new value into a private field and then raises
 * StateChanged, with EMEM or Config as the type, so listeners can re-read the getters. The Set*
 * methods write the device property and never the local field, which changes only inside the
 * handlers. Unsubscribe detaches the same handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

using SharedEnums;
using Devices.CplParameters;
using CplClient;
using Newtonsoft.Json;
using System.ComponentModel;
using EmemNameItem = Devices.ListEmemName.EmemNameItem;
using LogNut;


namespace Devices.ksp
{
    public class EMEMManager
    {
        /// <summary>
        /// Starting value of loadedRegister and nextEmpty, held until the device reports real
        /// numbers through OnMasterEmemPropertyChange.
        /// </summary>
        public const int NoSelectedRegister = 1023;
        /// <summary>
        /// Keyed by RegisterID and filled or overwritten in OnEMEMNamesListReady. No shown code
        /// removes entries, so a register that drops out of a later list keeps its old item.
        /// </summary>
        Dictionary<uint, EmemNameItem> registers;
        /// <summary>
        /// Maps a row, then a shift level, to the offset last reported for that panel cell. It is
        /// built lazily in ProcessPanelOffetState and read through GetShiftOffset.
        /// </summary>
        Dictionary<PanelStripeButtonRows, Dictionary<ePanelShiftLevels, uint>> shiftOffsets;

        /// <summary>
        /// The handler is kept in a field so that UnSubscribeToEmemProperties can detach the same
        /// delegate from ListReady.
        /// </summary>
        EventHandler ememNameslistReadyHandler;

        uint loadedRegister;
        string loadedRegisterName;


        bool effectsDissolve;

        public delegate void StateChangeEvent(object sender, CPLStateEventType type);
        public event StateChangeEvent StateChanged;
        bool sequence;

        uint nextEmpty;
        bool autoRun;
        bool autoRecall;

        bool pause;
        bool stopNext;
        bool reverse;

        /// <summary>
        /// Fields are set before Subscribe runs, so a handler firing during subscription sees
        /// defined values. Subscribe logs its own exceptions, so construction never fails because
        /// of them, but subscriptions after the failing step are then skipped.
        /// </summary>
        public EMEMManager()
        {
            registers = new Dictionary<uint, EmemNameItem>();
            shiftOffsets = new Dictionary<PanelStripeButtonRows, Dictionary<ePanelShiftLevels, uint>>();
            loadedRegister = NoSelectedRegister;
            autoRecall = false;
            autoRun = false;
            nextEmpty = NoSelectedRegister;
            sequence = false;
            effectsDissolve = false;
            loadedRegisterName = String.Empty;
            pause = false;
            reverse = false;
            stopNext = false;
            Subscribe();
        }
        //read only access do not update this dictionary.
        public Dictionary<uint, EmemNameItem> Registers { get { return registers; } }
        public uint LoadedRegister { get { return loadedRegister; } }
        public string LoadedRegisterName { get { return loadedRegisterName; } }
        public uint NextEmptyRegister { get { return nextEmpty; } }
        public bool AutoRecall { get { return autoRecall; } }
        public bool AutoRun { get { return autoRun; } }
        public bool EffectsDissolve { get { return effectsDissolve; } }
        public bool Sequence { get { return sequence; } }
        public bool Pause { get { return pause; } }
        public bool StopNext { get { return stopNext; } }
        public bool Reverse { get { return reverse; } }
        /// <summary>
        /// Sends a recall only when the register is in the names list and its IsValid is nonzero. A
        /// register missing from the list is ignored without logging. The 7-byte payload puts the
        /// register's two low bytes at positions 4 and 5, high byte first. On a little-endian
        /// machine, register 300 (0x012C) gives {0,0,0,0,0x01,0x2C,0}. The upper 16 bits are
        /// dropped.
        /// </summary>
        public void LoadRegister(UInt32 register)
        {
            try
            {
                if (registers.ContainsKey(register))
                {
                    if (registers[register].IsValid != 0)
                    {

                        Byte[] reg = BitConverter.GetBytes(register);
                        Byte[] b = { 0, 0, 0, 0, reg[1], reg[0], 0 };
                        CPLProvider.Instance.Command.SetEvent(E_EID.MS_CMD_EVENT_EMEM_RECALL, E_DID.SYSTEM, b, (Int16)b.Length);
                    }
                    else LogManager.LogError("Register " + register.ToString() + " is not valid for loading.");
                }
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            
        }
        /// <summary>
        /// Unlike LoadRegister, this does no check against the names list. The two low bytes of the
        /// register go to positions 0 and 1, high byte first, so on a little-endian machine
        /// register 300 gives {0x01,0x2C,0,0,0,0,0}.
        /// </summary>
        public void LearnRegister(UInt32 register)
        {
            try
            {
                Byte[] reg = BitConverter.GetBytes(register);
                Byte[] b = {reg[1],reg[0], 0, 0, 0, 0, 0 };
                CPLProvider.Instance.Command.SetEvent(E_EID.MS_CMD_EVENT_EMEM_LEARN, E_DID.SYSTEM, b, (Int16)b.Length);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            
        }
        public void Run()
        {
            Frame.Instance.MasterEMEMLevel.Run();
        }

        public void Rewind()
        {
            Frame.Instance.MasterEMEMLevel.Rewind();
        }

        public void SetAutoRecall(Boolean value)
        {
            Frame.Instance.MasterEMEMLevel.AutoRecall.Property = value;
        }
        public void SetAutoRun(Boolean value)
        {
            Frame.Instance.MasterEMEMLevel.AutoRun.Property = value;
        }
        /// <summary>
        /// True is written as 2 and false as 0. The handler treats any nonzero value as paused, so
        /// a written 2 reads back as Pause == true.
        /// </summary>
        public void SetPauseState(Boolean value)
        {
            Frame.Instance.MasterEMEMLevel.KfPauseState.Property = value ? 2 : 0;
        }
        public void SetReverse(Boolean value)
        {
            Frame.Instance.MasterEMEMLevel.Reverse.Property = value;
        }
        public void SetStopNextKF(Boolean value)
        {
            Frame.Instance.MasterEMEMLevel.StopNextKF.Property = value;
        }
        /// <summary>
        /// Both steps share one try block, so if the property subscription throws, the panel offset
        /// handlers are never attached.
        /// </summary>
        public void Subscribe()
        {
            try
            {
                SubscribeToEmemProperties();
                SubscribeToMacroEMEMStartMember();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// All ten properties go to the one handler, which tells them apart by PID. Properties not
        /// listed here never update their matching fields.
        /// </summary>
        private void SubscribeToEmemProperties()
        {
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.CurRegNum)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.AutoRun)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.AutoRecall)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.Reverse)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.StopNextKF)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.KfPauseState)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.CurRegName)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.EffDisState)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.SequenceState)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.NextAvailEMEMReg)).PropertyChanged += new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            // The names list is told to subscribe before the ListReady handler is attached.
            Frame.Instance.ListCollection.EMEMNames.Subscribe();
            ememNameslistReadyHandler += new EventHandler(OnEMEMNamesListReady);
            SubscribeToEMEMNames(ememNameslistReadyHandler);
        }
        private void UnSubscribeToEmemProperties()
        {
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.CurRegNum)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.AutoRun)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.AutoRecall)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.Reverse)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.StopNextKF)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.KfPauseState)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.CurRegName)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.EffDisState)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.SequenceState)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            ((DeviceProperty)(Frame.Instance.MasterEMEMLevel.NextAvailEMEMReg)).PropertyChanged -= new PropertyChangedEventHandler(OnMasterEmemPropertyChange);
            // Runs in reverse order to SubscribeToEmemProperties. Removing a fresh delegate works
            // because C# delegate removal matches on target and method.
            UnSubscribeToEMEMNames(ememNameslistReadyHandler);
            ememNameslistReadyHandler -= new EventHandler(OnEMEMNamesListReady);
            Frame.Instance.ListCollection.EMEMNames.Unsubscribe();
        }

        /// <summary>
        /// Walks every cell of each panel's two-dimensional offset array, using GetLowerBound and
        /// GetUpperBound with an inclusive upper bound, so arrays that do not start at 0 are also
        /// fully covered.
        /// </summary>
        private void SubscribeToMacroEMEMStartMember()
        {
            foreach (SurfacePanelOffsets.SurfacePanelOffsetItem panel in Frame.Instance.SurfacePanelOffsets.SurfacePanelOffsetItems)
            {
                SurfacePanelOffset[,] offSetsArray = panel.ArrayItem;
                int maxRow = offSetsArray.GetUpperBound(0);
                int maxCol = offSetsArray.GetUpperBound(1);
                for (int counter1 = offSetsArray.GetLowerBound(0); counter1 <= maxRow; counter1++)
                {
                    for (int counter2 = offSetsArray.GetLowerBound(1); counter2 <= maxCol; counter2++)
                    {
                        ((DeviceProperty)(offSetsArray[counter1, counter2].EMEMOffset)).PropertyChanged += new PropertyChangedEventHandler(EMEMOffsetPropertyChanged);
                    }
                }
            }
        }
        private void UnSubscribeToMacroEMEMStartMember()
        {
            foreach (SurfacePanelOffsets.SurfacePanelOffsetItem panel in Frame.Instance.SurfacePanelOffsets.SurfacePanelOffsetItems)
            {
                SurfacePanelOffset[,] offSetsArray = panel.ArrayItem;
                int maxRow = offSetsArray.GetUpperBound(0);
                int maxCol = offSetsArray.GetUpperBound(1);
                for (int counter1 = offSetsArray.GetLowerBound(0); counter1 <= maxRow; counter1++)
                {
                    for (int counter2 = offSetsArray.GetLowerBound(1); counter2 <= maxCol; counter2++)
                    {
                        ((DeviceProperty)(offSetsArray[counter1, counter2].EMEMOffset)).PropertyChanged -= new PropertyChangedEventHandler(EMEMOffsetPropertyChanged);
                    }
                }
            }
        }

        /// <summary>
        /// The sender's DID carries the row and shift level. The raw value is passed on for
        /// ProcessPanelOffetState to parse.
        /// </summary>
        private void EMEMOffsetPropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty deviceProp = sender as DeviceProperty;
            if (deviceProp != null)
            {
                ProcessPanelOffetState(deviceProp.DID, deviceProp.Property);
            }
        }
        /// <summary>
        /// Public so that other callers can attach their own ListReady handlers. Failures are
        /// logged, not thrown.
        /// </summary>
        public void SubscribeToEMEMNames(EventHandler listReadyHandler)
        {
            try
            {
                Frame.Instance.ListCollection.EMEMNames.ListReady += listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            
        }
        public void UnSubscribeToEMEMNames(EventHandler listReadyHandler)
        {
            try
            {
                Frame.Instance.ListCollection.EMEMNames.ListReady -= listReadyHandler;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            
        }

        /// <summary>
        /// Copies every item of the loaded list into registers and then raises StateChanged(EMEM)
        /// once. If ItemList is not an ObservableCollection of EmemNameItem, the cast gives null,
        /// the loop throws, the exception is logged and no StateChanged is raised.
        /// </summary>
        protected void OnEMEMNamesListReady(Object sender, EventArgs e)
        {
            try
            {
                //name List has been read in
                foreach (EmemNameItem emem in Frame.Instance.ListCollection.EMEMNames.ItemList as ObservableCollection<ListEmemName.EmemNameItem>)
                {

                    // If the list holds two items with the same RegisterID, the later one replaces
                    // the earlier.
                    if (registers.ContainsKey(emem.RegisterID))
                    {
                        registers[emem.RegisterID] = emem;
                    }
                    else
                    {
                        registers.Add(emem.RegisterID, emem);
                    }
                }
                if (StateChanged != null) StateChanged(this, CPLStateEventType.EMEM);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// Parses the new value through its string form into the field chosen by PID. Parse
        /// exceptions are not caught here and propagate to the code that raised PropertyChanged.
        /// StateChanged(EMEM) is raised after every change, including PIDs that fall to the default
        /// case.
        /// </summary>
        private void OnMasterEmemPropertyChange(Object sender, PropertyChangedEventArgs e)
        {
            DeviceProperty deviceProp = sender as DeviceProperty;
            if (deviceProp != null)
            {
                E_PID pid = deviceProp.PID;
                switch (pid)
                {
                    case E_PID.KSP_EMEM_CURRENT_LOADED_REGISTER_NUMBER:
                        // The device value is expected to print as an unsigned integer. A negative
                        // or non-numeric string throws.
                        loadedRegister = UInt32.Parse(deviceProp.Property.ToString());
                        break;

                    case E_PID.KSP_EMEM_AUTO_RECALL_INDICATOR:
                        // Boolean.Parse accepts only "True" or "False", ignoring case and
                        // surrounding whitespace, so a numeric value such as "1" throws.
                        autoRecall = Boolean.Parse(deviceProp.Property.ToString());
                        break;

                    case E_PID.KSP_EMEM_AUTO_RUN_INDICATOR:
                        autoRun = Boolean.Parse(deviceProp.Property.ToString());
                        break;

                    case E_PID.KSP_EMEM_CURRENT_LOADED_REGISTER_NAME:
                        loadedRegisterName = deviceProp.Property.ToString();
                        break;

                    case E_PID.KSP_EMEM_EFF_DIS_STATE:
                        effectsDissolve = Boolean.Parse(deviceProp.Property.ToString());
                        break;

                    case E_PID.KSP_EMEM_SEQUENCE_STATE:
                        sequence = Boolean.Parse(deviceProp.Property.ToString());

                        break;

                    case E_PID.KSP_EMEM_NEXT_EMPTY_REGISTER_NUMBER:
                        nextEmpty = UInt32.Parse(deviceProp.Property.ToString());
                        break;

                    case E_PID.KSP_MASTER_KF_REVERSE_STATE:
                        reverse = Boolean.Parse(deviceProp.Property.ToString());
                        break;

                    case E_PID.KSP_MASTER_KF_STOP_NEXT_KF_STATE:
                        stopNext = Boolean.Parse(deviceProp.Property.ToString());
                        break;

                    case E_PID.KSP_MASTER_KF_PAUSE_STATE:
                        // The pause state is numeric, not boolean: 0 means not paused, and any
                        // other value, including the 2 written by SetPauseState, means paused.
                        int ipause = Int32.Parse(deviceProp.Property.ToString());
                        pause = ipause == 0 ? false : true;
                        break;

                    default:
                        break;
                }
                //Send the notification
                if (StateChanged != null) StateChanged(this, CPLStateEventType.EMEM);
            }
        }
        /// <summary>
        /// Like Subscribe, both steps share one try block, so a failure in the first leaves the
        /// panel offset handlers attached.
        /// </summary>
        public void Unsubscribe()
        {
            try
            {
                UnSubscribeToEmemProperties();
                UnSubscribeToMacroEMEMStartMember();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Negative input wraps in the uint cast, so -1 becomes 4294967295, is not found and is
        /// logged. An unknown register and an empty name both return String.Empty, but only the
        /// unknown register is logged.
        /// </summary>
        public String GetEMEMName(int register)
        {
            if (registers.ContainsKey((uint)register))
            {
                EmemNameItem item = registers[(uint)register];

                if (item.EMEMName != String.Empty )
                {
                    return item.EMEMName;
                }
                else return String.Empty;
            }
            else
            {
                LogManager.LogError("EMEM " + register.ToString() + " not found!");
                return String.Empty;
            }
        }

        /// <summary>
        /// Returns 0 when the row or level has not been reported yet, so callers cannot tell an
        /// unset offset from one whose value is 0.
        /// </summary>
        public uint GetShiftOffset(PanelStripeButtonRows row, ePanelShiftLevels level)
        {
            if (shiftOffsets != null && shiftOffsets.ContainsKey(row) && shiftOffsets[row].ContainsKey(level)) return shiftOffsets[row][level];
            else return 0;
        }

        /// <summary>
        /// Decodes the shift level and row from bit fields of the DID, then stores the parsed value
        /// under that row and level, creating the inner dictionary when the row is first seen. For
        /// example, a masked level field of 0x2000 shifted right by 12 gives level 2, and a masked
        /// row field of 0x0300 shifted right by 8 gives row 3.
        /// </summary>
        private void ProcessPanelOffetState(E_DID DID, Object value)
        {
            // The value must print as an unsigned integer, or the parse throws before anything is
            // stored.
            uint tvEMEM = UInt32.Parse(value.ToString());
            ePanelShiftLevels level = (ePanelShiftLevels)((int)(DID & Mask.DID_OPERAND1_E_PANEL_SHIFT_LEVEL_MASK) >> 12);
            PanelStripeButtonRows row = (PanelStripeButtonRows)((int)(DID & Mask.DID_OPERAND2_PANEL_TYPE_ROW_MASK) >> 8);
            if (shiftOffsets != null)
            {
                if (shiftOffsets.ContainsKey(row))
                {
                    if (shiftOffsets[row].ContainsKey(level))
                    {
                        shiftOffsets[row][level] = tvEMEM;
                    }
                    else
                    {
                        shiftOffsets[row].Add(level, tvEMEM);
                    }
                }
                else
                {
                    Dictionary<ePanelShiftLevels, uint> levels = new Dictionary<ePanelShiftLevels, uint>();
                    levels.Add(level, tvEMEM);
                    shiftOffsets.Add(row, levels);
                }
                // Raised as Config rather than EMEM, so listeners can tell offset changes from
                // master-level state changes.
                if (StateChanged != null) StateChanged(this, CPLStateEventType.Config);
            }
        }
    }
}
