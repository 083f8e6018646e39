namespace MMS_Master.ViewModels.Device {
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using MMS_Master.Models.Device;
    using MMS_Master.Pages;
    using MMS_Master.Properties;
    using MMS_Master.Utility;
    using CsLib;
    using LogNut;
    using SharedEnums;

    public class DevicesGfxVM : PageModelBase
    {
        #region CLASS MEMBERS
        /// <summary>
        /// Tab indexes for the standard and extended views, as passed to ChangeGfxTab.
        /// </summary>
        private static readonly int kGfxStandardTabIndex = 0;
        private static readonly int kGfxExtendedTabIndex = 1;
        private int TabIndex { get; set; }

        private static DevicesGfxVM _instance;
        private static readonly object syncLock = new object();
        private object _knobValueGpi = null, _knobValueLayer = null, _knobValueTakeId = null, _knobValueBufferNum = null;

        // Variables that hold the displayed values of the gpi toggles.
        private string _gpiDisplay1 = "12345",
                       _gpiDisplay2 = "12345",
                       _gpiDisplay3 = "12345",
                       _gpiDisplay4 = "12345";
        private string _gpiTitle1 = "GPI Set 1",
                       _gpiTitle2 = "GPI Set 2",
                       _gpiTitle3 = "GPI Set 3",
                       _gpiTitle4 = "GPI Set 4";

        // Variables that control whether the gpi toggles are selected.
        private bool _gpiIsChecked1, _gpiIsChecked2, _gpiIsChecked3, _gpiIsChecked4;

        /// <summary>
        /// The take ID used on the standard tab, which is kept separate from the selected set's
        /// TakeId.
        /// </summary>
        private ushort _localTakeId = 0; // Local takeId storage for accessing the Standard TakeId.
        private bool _pouIsEnabled, _pouIsConfigured = false;
        private Visibility _pouVisibility;

        // Variables that control the title of the Set toggles.
        private string _set1Title = "Set 1", _set2Title = "Set 2", _set3Title = "Set 3", _set4Title = "Set 4";

        // Variables that control the value of the takeId's relative to the Sets.
        private int _set1TakeId = 0, _set2TakeId = 0, _set3TakeId = 0, _set4TakeId = 0;

        // Variables that control the value of the buffer numbers relative to the Sets.
        private int _set1BufferNum = 0, _set2BufferNum = 0, _set3BufferNum = 0, _set4BufferNum = 0;

        // Variables that control the value of the layers relative to the Sets.
        private int _set1Layer = 0, _set2Layer = 0, _set3Layer = 0, _set4Layer = 0;

        // Variables that control whether the selection toggles are selected.
        private bool _set1IsChecked, _set2IsChecked, _set3IsChecked, _set4IsChecked;

        private GfxDeviceModel _pouDevice;  // Stores the currently selected Gfx device.
        private GfxSetModel _pouSet;        // Stores the currently selected Set.
        private GpiModel _pouGpi;           // Stores the currently selected GPI.
        #endregion

        #region CTOR
        public DevicesGfxVM()
        {
            try
            {
                // The instance is published before Initialize runs, so the Instance getter never
                // builds a second one even if this constructor is also called from elsewhere.
                _instance = this;
                Initialize();
            }
            catch (Exception ex)
            {
                // Failures are only logged. The object stays usable, but GfxCollection, the
                // commands or the point-of-use values may be unset.
                string errMsg = "DevicesGfxVM CTOR FAILED: " + ex.Message + " STACK: " + ex.StackTrace;
                if (ex.InnerException != null)
                    errMsg += " INNER: " + ex.InnerException.Message + " INNER STACK: " + ex.InnerException.StackTrace;
                LogManager.LogException(errMsg, ex);
            }
        }
        #endregion

        #region Singleton Methods
        /// <summary>
        /// Gets an existing instance of this element.
        /// </summary>
        public static DevicesGfxVM Instance
        {
            get
            {
                lock (syncLock)
                {
                    // The lock guards only the lazy creation. If the constructor is called
                    // directly, it replaces _instance without taking the lock.
                    return _instance ?? (_instance = new DevicesGfxVM());
                }
            }
        }
        #endregion

        #region INIT METHODS

        /// <summary>
        /// Initializes this class.
        /// </summary>
        private void Initialize()
        {
            // Guards against building the devices and handler subscriptions twice for the same
            // instance.
            if (GfxCollection != null)
                return;

            GfxCollection = new ObservableCollection<GfxDeviceModel>
                                {
                                    new GfxDeviceModel(1),
                                    new GfxDeviceModel(2),
                                    new GfxDeviceModel(3),
                                    new GfxDeviceModel(4)
                                };

            InitCommands();

            // The first device, set and GPI are selected before the handlers are attached, so
            // these assignments do not trigger the change handlers.
            POUDevice = GfxCollection[0];
            POUGpi = POUDevice.GpiGroup[0];
            POUSet = POUDevice.Sets[0];

            foreach (GfxDeviceModel gfxModel in GfxCollection)
            {
                // Handlers are attached once here. Subscribe and Unsubscribe manage the models'
                // own subscriptions, not these.
                gfxModel.PropertyChanged += GfxChangeHandler;
                foreach (GpiModel gpiModel in gfxModel.GpiGroup)
                    gpiModel.PropertyChanged += GpiChangeHandler;
                foreach (GfxSetModel setsModel in gfxModel.Sets)
                    setsModel.PropertyChanged += GfxSetsChangeHandler;
            }
        }

        /// <summary>
        /// Subscribe to the proper events.
        /// </summary>
        public override void Subscribe()
        {
            foreach (GfxDeviceModel gfxModel in GfxCollection)
            {
                gfxModel.Subscribe();
                foreach (var gpiModel in gfxModel.GpiGroup)
                {
                    gpiModel.Subscribe();
                }
                foreach (var setsModel in gfxModel.Sets)
                {
                    setsModel.Subscribe();
                }
            }
            base.Subscribe();
        }

        /// <summary>
        /// Unsubscribe to the proper events.
        /// </summary>        
        public override void Unsubscribe()
        {
            foreach (GfxDeviceModel gfxModel in GfxCollection)
            {
                gfxModel.Unsubscribe();
                foreach (var gpiModel in gfxModel.GpiGroup)
                {
                    gpiModel.Unsubscribe();
                }
                foreach (var setsModel in gfxModel.Sets)
                {
                    setsModel.Unsubscribe();
                }
            }
            base.Unsubscribe();
        }

        /// <summary>
        /// Inits the Relay Commands
        /// </summary>
        private void InitCommands()
        {
            // Initialize button commands.
            CmdSelectDevice = new RelayCommand(ExecCmdSelectDevice);
            CmdSelectSet = new RelayCommand(ExecCmdSelectSet);
            CmdSelectGpi = new RelayCommand(ExecCmdSelectGpi);
            CmdKfTrigs = new RelayCommand(ExecCmdKfTrigs);
            CmdClearAll = new RelayCommand(ExecCmdClearAll);
            CmdClearBuffer = new RelayCommand(ExecCmdClearBuffer);
            CmdClearActiveBuffer = new RelayCommand(ExecCmdClearActiveBuffer);
            CmdResumeBuffer = new RelayCommand(ExecCmdResumeBuffer);
            CmdClearLayer = new RelayCommand(ExecCmdClearLayer);
            CmdResumeLayer = new RelayCommand(ExecCmdResumeLayer);
            CmdFireGpi = new RelayCommand(ExecCmdFireGpi);
            CmdSeqOut = new RelayCommand(ExecCmdSeqOut);
            CmdSeqInIdLayer = new RelayCommand(ExecCmdSeqInIdLayer);
            CmdSeqInId = new RelayCommand(ExecCmdSeqInId);
            CmdUp = new RelayCommand(ExecCmdUp);
            CmdDown = new RelayCommand(ExecCmdDown);
            CmdNext = new RelayCommand(ExecCmdNext);
            CmdRead = new RelayCommand(ExecCmdRead);
            CmdFocus = new RelayCommand(ExecCmdFocus);
            CmdCueIdBufferLayer = new RelayCommand(ExecCmdCueIdBufferLayer);
            CmdCueIdBuffer = new RelayCommand(ExecCmdCueIdBuffer);
            CmdCueId = new RelayCommand(ExecCmdCueId);
            CmdSwap = new RelayCommand(ExecCmdSwap);
            CmdSwapAll = new RelayCommand(ExecCmdSwapAll);
            CmdTakeIdBufferLayer = new RelayCommand(ExecCmdTakeIdBufferLayer);
            CmdTakeIdBuffer = new RelayCommand(ExecCmdTakeIdBuffer);
            CmdTakeId = new RelayCommand(ExecCmdTakeId);
        }

        /// <summary>
        /// Command for KF Triggers.
        /// </summary>
        public ICommand CmdKfTrigs { get; set; }

        /// <summary>
        /// Command to clear all gfx layers.
        /// </summary>
        public ICommand CmdClearAll { get; set; }

        /// <summary>
        /// Command to clear a buffer.
        /// </summary>
        public ICommand CmdClearBuffer { get; set; }

        /// <summary>
        /// Command to clear the active buffer.
        /// </summary>
        public ICommand CmdClearActiveBuffer { get; set; }

        /// <summary>
        /// Command to intialize a resume on a buffer.
        /// </summary>
        public ICommand CmdResumeBuffer { get; set; }

        /// <summary>
        /// Command to clear the gfx in a layer.
        /// </summary>
        public ICommand CmdClearLayer { get; set; }

        /// <summary>
        /// Command to engage a resume on a layer.
        /// </summary>
        public ICommand CmdResumeLayer { get; set; }

        /// <summary>
        /// Command to fire a GPI.
        /// </summary>
        public ICommand CmdFireGpi { get; set; }

        /// <summary>
        /// Command to engage a seq out.
        /// </summary>
        public ICommand CmdSeqOut { get; set; }

        /// <summary>
        /// Command to engage a seq in id on a layer.
        /// </summary>
        public ICommand CmdSeqInIdLayer { get; set; }

        /// <summary>
        /// Command to engage a seq in id.
        /// </summary>
        public ICommand CmdSeqInId { get; set; }

        /// <summary>
        /// Command to move up the buffer stack.
        /// </summary>
        public ICommand CmdUp { get; set; }

        /// <summary>
        /// Command to move down the buffer stack.
        /// </summary>
        public ICommand CmdDown { get; set; }

        /// <summary>
        /// Command to move through the buffer stack.
        /// </summary>
        public ICommand CmdNext { get; set; }

        /// <summary>
        /// Command to read a new buffer stack.
        /// </summary>
        public ICommand CmdRead { get; set; }

        /// <summary>
        /// Command to engages the focus to gfx.
        /// </summary>
        public ICommand CmdFocus { get; set; }

        /// <summary>
        /// Command to cue an id on a layer in a buffer.
        /// </summary>
        public ICommand CmdCueIdBufferLayer { get; set; }

        /// <summary>
        /// Command to cue an id on a buffer.
        /// </summary>
        public ICommand CmdCueIdBuffer { get; set; }

        /// <summary>
        /// Command to cue an id.
        /// </summary>
        public ICommand CmdCueId { get; set; }

        /// <summary>
        /// Command to set a swap event.
        /// </summary>
        public ICommand CmdSwap { get; set; }

        /// <summary>
        /// Command to set a swap event on all buffers.
        /// </summary>
        public ICommand CmdSwapAll { get; set; }

        /// <summary>
        /// Command to take an id on a layer in a buffer.
        /// </summary>
        public ICommand CmdTakeIdBufferLayer { get; set; }

        /// <summary>
        /// Command to take an id on a buffer.
        /// </summary>
        public ICommand CmdTakeIdBuffer { get; set; }

        /// <summary>
        /// Command to take an id.
        /// </summary>
        public ICommand CmdTakeId { get; set; }

        /// <summary>
        /// Command to select a Device from the list.
        /// </summary>
        public ICommand CmdSelectDevice { get; set; }

        /// <summary>
        /// Command to select a Set from the list.
        /// </summary>
        public ICommand CmdSelectSet { get; set; }

        /// <summary>
        /// Command to select a Gpi from the list.
        /// </summary>
        public ICommand CmdSelectGpi { get; set; }

        #endregion

        #region Exec Methods
        /// <summary>
        /// Gfx Command to clear a buffer.
        /// </summary>
        private void ExecCmdClearBuffer(object inModel)
        {
            // The int buffer number is cast to ushort, so only its low 16 bits are sent. The final
            // argument is the payload length in bytes: 2 for a single ushort.
            ushort mBuffer = (ushort)POUSet.BufferNumber;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_CLEAR_BUFFER, mBuffer, 2);
        }

        /// <summary>
        /// Gfx Command to clear the active buffer.
        /// </summary>
        private void ExecCmdClearActiveBuffer(object inModel)
        {
            // A buffer value of 0 with length 0 sends the clear with no payload, and the device
            // applies it to its active buffer.
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_CLEAR_BUFFER, 0, 0);
        }

        /// <summary>
        /// Gfx Command to clear a layer.
        /// </summary>
        private void ExecCmdClearLayer(object inModel)
        {
            ushort mBuffer = (ushort)POUSet.BufferNumber;
            // The layer passes through short and back to ushort. This keeps the same 16 bits, so a
            // layer of -1 is sent as 0xFFFF.
            short mLayer = (short)POUSet.Layer;

            // The layer is passed first, so it is placed in the highest 16 bits and the buffer
            // below it. The length of 4 covers these two fields.
            ulong payLoad = BuildPayload((ushort)mLayer, mBuffer);
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_CLEAR_LAYER, payLoad, 4);
        }

        /// <summary>
        /// Gfx Command to clear all buffers and layers.
        /// </summary>
        private void ExecCmdClearAll(object inModel)
        {
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_CLEAR_ALL, 0, 0);
        }

        /// <summary>
        /// Gfx Command to cue an id on a buffer and layer.
        /// </summary>
        private void ExecCmdCueIdBufferLayer(object inModel)
        {
            ushort mBufferNum = (ushort)POUSet.BufferNumber;
            ushort mTakeId = (ushort)POUSet.TakeId;
            short mLayer = (short)POUSet.Layer;

            // Take ID, buffer, then layer, from the highest 16 bits down. The length of 6 covers
            // all three fields.
            ulong payLoad = BuildPayload(mTakeId, mBufferNum, (ushort)mLayer);
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_CUE_ID, payLoad, 6);
        }

        /// <summary>
        /// Gfx Command to cue an id on a buffer.
        /// </summary>
        private void ExecCmdCueIdBuffer(object inModel)
        {
            ushort mBufferNum = (ushort)POUSet.BufferNumber;
            ushort mTakeId = (ushort)POUSet.TakeId;
            // Take ID in the highest 16 bits and the buffer number below it, with a length of 4.
            ulong payLoad = BuildPayload(mTakeId, mBufferNum);
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_CUE_ID, payLoad, 4);
        }

        /// <summary>
        /// Gfx Command to cue an id.
        /// </summary>
        private void ExecCmdCueId(object inModel)
        {
            ushort mTakeId = (ushort)POUSet.TakeId;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_CUE_ID, mTakeId, 2);
        }

        /// <summary>
        /// Gfx Command to take an id on a buffer and layer.
        /// </summary>
        private void ExecCmdTakeIdBufferLayer(object inModel)
        {
            ushort mBufferNum = (ushort)POUSet.BufferNumber;
            ushort mTakeId = (ushort)POUSet.TakeId;
            short mLayer = (short)POUSet.Layer;

            ulong payLoad = BuildPayload(mTakeId, mBufferNum, (ushort)mLayer);
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_TAKE_ID, payLoad, 6);
        }

        /// <summary>
        /// Gfx Command to take an id on a buffer.
        /// </summary>
        private void ExecCmdTakeIdBuffer(object inModel)
        {
            ushort mBufferNum = (ushort)POUSet.BufferNumber;
            ushort mTakeId = (ushort)POUSet.TakeId;

            ulong payLoad = BuildPayload(mTakeId, mBufferNum);
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_TAKE_ID, payLoad, 4);
        }

        /// <summary>
        /// Gfx Command to take an id.
        /// </summary>
        private void ExecCmdTakeId(object inModel)
        {
            // On the extended tab the take ID comes from the selected set. On the standard tab it
            // comes from LocalTakeId, which only the knob path in SetKnobValue writes.
            ushort mTakeId = TabIndex == kGfxExtendedTabIndex ? (ushort)POUSet.TakeId : LocalTakeId;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_TAKE_ID, mTakeId, 2);
        }

        /// <summary>
        /// Gfx Command to focus on the gpi set.
        /// </summary>
        private void ExecCmdFocus(object inModel)
        {
            ushort mTakeId = (ushort)POUSet.TakeId;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_FOCUS, mTakeId, 2);
        }

        /// <summary>
        /// Gfx Command to resume all gfx on buffer.
        /// </summary>
        private void ExecCmdResumeBuffer(object inModel)
        {
            ushort mBufferNum = (ushort)POUSet.BufferNumber;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_RESUME_BUFFER, mBufferNum, 2);
        }

        /// <summary>
        /// Gfx Command to resume gfx on a layer in a buffer.
        /// </summary>
        private void ExecCmdResumeLayer(object inModel)
        {
            ushort mBufferNum = (ushort)POUSet.BufferNumber;
            short mLayer = (short)POUSet.Layer;

            ulong payLoad = BuildPayload((ushort)mLayer, mBufferNum);
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_RESUME_LAYER, payLoad, 4);
        }

        /// <summary>
        /// Gfx Command to set a seq in id on a layer.
        /// </summary>
        private void ExecCmdSeqInIdLayer(object inModel)
        {
            ushort mTakeId = (ushort)POUSet.TakeId;
            short mLayer = (short)POUSet.Layer;

            // Take ID first and layer second, with no buffer field. The length of 4 covers the
            // two.
            ulong payLoad = BuildPayload(mTakeId, (ushort)mLayer);
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_SEQ_IN_ID, payLoad, 4);
        }

        /// <summary>
        /// Gfx Command to set a seq in id.
        /// </summary>
        private void ExecCmdSeqInId(object inModel)
        {
            ushort mTakeId = (ushort)POUSet.TakeId;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_SEQ_IN_ID, mTakeId, 2);
        }

        /// <summary>
        /// Gfx Command to set a seq id out.
        /// </summary>
        private void ExecCmdSeqOut(object inModel)
        {
            ushort mTakeId = (ushort)POUSet.TakeId;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_SEQ_OUT_ID, mTakeId, 2);
        }

        /// <summary>
        /// Gfx Command to set a swap event on a buffer.
        /// </summary>
        private void ExecCmdSwap(object inModel)
        {
            ushort mBufferNum = (ushort)POUSet.BufferNumber;
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_SWAP, mBufferNum, 2);
        }

        /// <summary>
        /// Gfx Command to set a swap event on all buffers.
        /// </summary>
        private void ExecCmdSwapAll(object inModel)
        {
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_SWAP_ALL, 0, 0);
        }

        /// <summary>
        /// Reads the current gpi data block.
        /// </summary>
        /// <param name="inModel"></param>
        private void ExecCmdRead(object inModel)
        {
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_READ, 0, 0);
        }

        /// <summary>
        /// Gfx Command to set a send event for Up.
        /// </summary>
        private void ExecCmdUp(object inModel)
        {
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_UP, 0, 0);
        }

        /// <summary>
        /// Gfx Command to set a send event for Down.
        /// </summary>
        private void ExecCmdDown(object inModel)
        {
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_DOWN, 0, 0);
        }

        /// <summary>
        /// Gfx Command to set a send event for Next.
        /// </summary>
        private void ExecCmdNext(object inModel)
        {
            Commons.SendEvent(POUDevice.DID, E_EID.CPL_NEXT, 0, 0);
        }

        /// <summary>
        /// Fires a GPI.
        /// </summary>
        private void ExecCmdFireGpi(object inModel)
        {
            // Fires the selected GPI of the selected device. The Gpi value is truncated to 16
            // bits.
            ushort gpi = (ushort)POUGpi.Gpi;
            Commons.SendEvent(POUDevice.DID, E_EID.KFTRIGGER_STATE, gpi, 2);
        }

        private void ExecCmdKfTrigs(object inModel)
        {
        }

        /// <summary>
        /// Executes a command to change the Gfx device.
        /// </summary>
        /// <param name="slot">The device ID.</param>
        private void ExecCmdSelectDevice(object slot)
        {
            int index = 0;
            // The command parameter is the 1-based slot from the view. A value that does not parse
            // is ignored, but a null parameter throws on ToString.
            if (!int.TryParse(slot.ToString(), out index))
                return;
            ChangeGfxPointOfUse(index);
        }

        /// <summary>
        /// Executes a command to change the GPI device.
        /// </summary>
        /// <param name="slot">The device ID.</param>
        private void ExecCmdSelectGpi(object slot)
        {
            int index = 0;
            if (!int.TryParse(slot.ToString(), out index))
                return;

            ChangeGpiPointOfUse(index);
        }

        /// <summary>
        /// Executes a command to change the Sets.
        /// </summary>
        /// <param name="slot">The device ID.</param>
        private void ExecCmdSelectSet(object slot)
        {
            int index = 0;
            if (!int.TryParse(slot.ToString(), out index))
                return;

            ChangeSetsPointOfUse(index);
        }

        /// <summary>
        /// Builds A payload from individual ushorts. Each p can be null, be sure to order the parameters in descending fashion in the event a p is null.
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns>A ulong corresponding to the 4 input ushorts.</returns>
        private ulong BuildPayload(ushort p1, ushort p2, ushort p3 = 0, ushort p4 = 0)
        {
            // Packs up to four 16-bit values into one 64-bit payload. Unused trailing parameters
            // default to 0 and occupy the low bytes, so the first parameter always lands in the
            // most significant position.
            ulong payload = 0;

            byte[] a = BitConverter.GetBytes(p1);
            byte[] b = BitConverter.GetBytes(p2);
            byte[] c = BitConverter.GetBytes(p3);
            byte[] d = BitConverter.GetBytes(p4);

            int aLength = a.Length;
            int bLength = b.Length;
            int cLength = c.Length;
            int dLength = d.Length;

            int totalLength = aLength + bLength + cLength + dLength;

            byte[] allBytes = new byte[totalLength];

            // Building the array in the order of descending variables because we need the parameters to be in ascending order in the payload.
            Array.Copy(d, 0, allBytes, 0, dLength); // Copying without offset since its the first item.
            Array.Copy(c, 0, allBytes, dLength, cLength); // Copying with offset of the previous lengths since its the second item.
            Array.Copy(b, 0, allBytes, cLength + dLength, bLength); // Copying with offset of the previous lengths since its the third item.
            Array.Copy(a, 0, allBytes, bLength + cLength + dLength, aLength); // Copying with offset of the previous lengths since its the fourth item.

            // The eight bytes are read back in the machine's byte order. On a little-endian host,
            // p4 ends up in the lowest 16 bits and p1 in the highest. For example, BuildPayload(5,
            // 2) gives 0x0005_0002_0000_0000. Callers pass the field count in bytes to SendEvent
            // separately, so which fields are significant depends on that length and not on this
            // value.
            long longPayload = BitConverter.ToInt64(allBytes, 0);
            payload = (ulong)longPayload;

            return payload;
        }
        #endregion

        /// <summary>
        /// Gets an observable collection of Gfx devices.
        /// </summary>
        public ObservableCollection<GfxDeviceModel> GfxCollection { get; set; }

        /// <summary>
        /// Gets or sets the point of use device.
        /// </summary>
        public GfxDeviceModel POUDevice
        {
            get { return _pouDevice; }
            set
            {
                if (_pouDevice == value)
                    return;
                _pouDevice = value;
                OnPropertyChanged("POUDevice");
            }
        }

        /// <summary>
        /// Gets or sets the point of use set.
        /// </summary>
        public GfxSetModel POUSet
        {
            get { return _pouSet; }
            set
            {
                if (_pouSet == value)
                    return;
                _pouSet = value;
                OnPropertyChanged("POUSet");
            }
        }

        /// <summary>
        /// Gets or sets the point of use gpi.
        /// </summary>
        public GpiModel POUGpi
        {
            get { return _pouGpi; }
            set
            {
                if (_pouGpi == value)
                    return;
                _pouGpi = value;
                OnPropertyChanged("POUGpi");
            }
        }

        public object KnobValueGpi
        {
            get { return _knobValueGpi; }
            set
            {
                // The knob only shows a value while the selected GPI is checked. Otherwise it
                // shows an empty string.
                _knobValueGpi = POUGpi.IsChecked ? value : string.Empty;
                OnPropertyChanged("KnobValueGpi");
            }
        }

        public object KnobValueLayer
        {
            get { return _knobValueLayer; }
            set
            {
                // Shows the value only while the selected set is checked, and an empty string
                // otherwise. The same rule applies to the buffer number.
                _knobValueLayer = POUSet.IsChecked ? value : string.Empty;
                OnPropertyChanged("KnobValueLayer");
            }
        }

        public object KnobValueTakeId
        {
            get { return _knobValueTakeId; }
            set
            {
                // On the standard tab the take ID is shown whether or not a set is checked,
                // because it comes from LocalTakeId and not from the set.
                _knobValueTakeId = (TabIndex == kGfxStandardTabIndex || POUSet.IsChecked) ? value : string.Empty;
                OnPropertyChanged("KnobValueTakeId");
            }
        }

        public object KnobValueBufferNum
        {
            get { return _knobValueBufferNum; }
            set
            {
                _knobValueBufferNum = POUSet.IsChecked ? value : string.Empty;
                OnPropertyChanged("KnobValueBufferNum");
            }
        }

        #region Gpi Display Variables
        /// <summary>
        /// Gets or sets the display for the Gpi.
        /// </summary>
        public string GpiDisplay1
        {
            get { return _gpiDisplay1; }
            set
            {
                if (_gpiDisplay1 == value)
                    return;
                _gpiDisplay1 = value;
                OnPropertyChanged("GpiDisplay1");
            }
        }

        /// <summary>
        /// Gets or sets the display for the Gpi.
        /// </summary>
        public string GpiDisplay2
        {
            get { return _gpiDisplay2; }
            set
            {
                if (_gpiDisplay2 == value)
                    return;
                _gpiDisplay2 = value;
                OnPropertyChanged("GpiDisplay2");
            }
        }

        /// <summary>
        /// Gets or sets the display for the Gpi.
        /// </summary>
        public string GpiDisplay3
        {
            get { return _gpiDisplay3; }
            set
            {
                if (_gpiDisplay3 == value)
                    return;
                _gpiDisplay3 = value;
                OnPropertyChanged("GpiDisplay3");
            }
        }

        /// <summary>
        /// Gets or sets the display for the Gpi.
        /// </summary>
        public string GpiDisplay4
        {
            get { return _gpiDisplay4; }
            set
            {
                if (_gpiDisplay4 == value)
                    return;
                _gpiDisplay4 = value;
                OnPropertyChanged("GpiDisplay4");
            }
        }
        #endregion

        #region Gpi Title Variable
        /// <summary>
        /// Gets or sets the title of the Gpi.
        /// </summary>
        public string GpiTitle1
        {
            get { return _gpiTitle1; }
            set
            {
                if (_gpiTitle1 == value)
                    return;
                _gpiTitle1 = value;
                OnPropertyChanged("GpiTitle1");
            }
        }

        /// <summary>
        /// Gets or sets the title of the Gpi.
        /// </summary>
        public string GpiTitle2
        {
            get { return _gpiTitle2; }
            set
            {
                if (_gpiTitle2 == value)
                    return;
                _gpiTitle2 = value;
                OnPropertyChanged("GpiTitle2");
            }
        }

        /// <summary>
        /// Gets or sets the title of the Gpi.
        /// </summary>
        public string GpiTitle3
        {
            get { return _gpiTitle3; }
            set
            {
                if (_gpiTitle3 == value)
                    return;
                _gpiTitle3 = value;
                OnPropertyChanged("GpiTitle3");
            }
        }

        /// <summary>
        /// Gets or sets the title of the Gpi.
        /// </summary>
        public string GpiTitle4
        {
            get { return _gpiTitle4; }
            set
            {
                if (_gpiTitle4 == value)
                    return;
                _gpiTitle4 = value;
                OnPropertyChanged("GpiTitle4");
            }
        }
        #endregion

        #region Gpi Select Variables
        /// <summary>
        /// Gets or sets the whether the Gpi is Checked.
        /// </summary>
        public bool GpiIsChecked1
        {
            get { return _gpiIsChecked1; }
            set
            {
                if (_gpiIsChecked1 == value)
                    return;
                _gpiIsChecked1 = value;
                OnPropertyChanged("GpiIsChecked1");
            }
        }

        /// <summary>
        /// Gets or sets the whether the Gpi is Checked.
        /// </summary>
        public bool GpiIsChecked2
        {
            get { return _gpiIsChecked2; }
            set
            {
                if (_gpiIsChecked2 == value)
                    return;
                _gpiIsChecked2 = value;
                OnPropertyChanged("GpiIsChecked2");
            }
        }

        /// <summary>
        /// Gets or sets the whether the Gpi is Checked.
        /// </summary>
        public bool GpiIsChecked3
        {
            get { return _gpiIsChecked3; }
            set
            {
                if (_gpiIsChecked3 == value)
                    return;
                _gpiIsChecked3 = value;
                OnPropertyChanged("GpiIsChecked3");
            }
        }

        /// <summary>
        /// Gets or sets the whether the Gpi is Checked.
        /// </summary>
        public bool GpiIsChecked4
        {
            get { return _gpiIsChecked4; }
            set
            {
                if (_gpiIsChecked4 == value)
                    return;
                _gpiIsChecked4 = value;
                OnPropertyChanged("GpiIsChecked4");
            }
        }
        #endregion

        /// <summary>
        /// Gets or sets wheter the GPI variables should be enabled or not.
        /// </summary>
        public bool POUIsEnabled
        {
            get
            {
                return _pouIsEnabled;
            }

            set
            {
                if (_pouIsEnabled == value)
                    return;
                _pouIsEnabled = value;
                OnPropertyChanged("POUIsEnabled");
            }
        }

        public Visibility POUVisibility
        {
            get
            {
                return _pouVisibility;
            }
            set
            {
                if (_pouVisibility == value)
                    return;
                _pouVisibility = value;
                OnPropertyChanged("POUVisibility");
            }
        }

        /// <summary>
        /// Stores the locally entered TakeId for accessing the Standard TakeID of a buffer.
        /// </summary>
        private ushort LocalTakeId
        {
            get { return _localTakeId; }
            set
            {
                if (_localTakeId == value)
                    return;
                _localTakeId = value;
            }
        }

        private bool POUIsConfigured
        {
            get { return _pouIsConfigured; }
            set
            {
                if (_pouIsConfigured == value)
                    return;
                _pouIsConfigured = value;
            }
        }

        #region Set1 Variables
        /// <summary>
        /// Title for Set 1.
        /// </summary>
        public string Set1Title
        {
            get { return _set1Title; }
            set
            {
                if (_set1Title == value)
                    return;
                _set1Title = value;
                OnPropertyChanged("Set1Title");
            }
        }

        /// <summary>
        /// TakeId for Set 1.
        /// </summary>
        public int Set1TakeId
        {
            get { return _set1TakeId; }
            set
            {
                if (_set1TakeId == value)
                    return;
                _set1TakeId = value;
                OnPropertyChanged("Set1TakeId");
            }
        }

        /// <summary>
        /// Buffer for Set 1.
        /// </summary>
        public int Set1BufferNum
        {
            get { return _set1BufferNum; }
            set
            {
                if (_set1BufferNum == value)
                    return;
                _set1BufferNum = value;
                OnPropertyChanged("Set1BufferNum");
            }
        }

        /// <summary>
        /// Layer for Set 1.
        /// </summary>
        public int Set1Layer
        {
            get { return _set1Layer; }
            set
            {
                if (_set1Layer == value)
                    return;
                _set1Layer = value;
                OnPropertyChanged("Set1Layer");
            }
        }

        /// <summary>
        /// Whether Set 1 is checked.
        /// </summary>
        public bool Set1IsChecked
        {
            get { return _set1IsChecked; }
            set
            {
                if (_set1IsChecked == value)
                    return;
                _set1IsChecked = value;
                OnPropertyChanged("Set1IsChecked");
            }
        }
        #endregion

        #region Set2 Variables
        /// <summary>
        /// Title for Set 2.
        /// </summary>
        public string Set2Title
        {
            get { return _set2Title; }
            set
            {
                if (_set2Title == value)
                    return;
                _set2Title = value;
                OnPropertyChanged("Set2Title");
            }
        }

        /// <summary>
        /// TakeId for Set 2.
        /// </summary>
        public int Set2TakeId
        {
            get { return _set2TakeId; }
            set
            {
                if (_set2TakeId == value)
                    return;
                _set2TakeId = value;
                OnPropertyChanged("Set2TakeId");
            }
        }

        /// <summary>
        /// Buffer for Set 2.
        /// </summary>
        public int Set2BufferNum
        {
            get { return _set2BufferNum; }
            set
            {
                if (_set2BufferNum == value)
                    return;
                _set2BufferNum = value;
                OnPropertyChanged("Set2BufferNum");
            }
        }

        /// <summary>
        /// Layer for Set 2.
        /// </summary>
        public int Set2Layer
        {
            get { return _set2Layer; }
            set
            {
                if (_set2Layer == value)
                    return;
                _set2Layer = value;
                OnPropertyChanged("Set2Layer");
            }
        }

        /// <summary>
        /// Whether Set 2 is checked.
        /// </summary>
        public bool Set2IsChecked
        {
            get { return _set2IsChecked; }
            set
            {
                if (_set2IsChecked == value)
                    return;
                _set2IsChecked = value;
                OnPropertyChanged("Set2IsChecked");
            }
        }
        #endregion

        #region Set3 Variables
        /// <summary>
        /// Title for Set 3.
        /// </summary>
        public string Set3Title
        {
            get { return _set3Title; }
            set
            {
                if (_set3Title == value)
                    return;
                _set3Title = value;
                OnPropertyChanged("Set3Title");
            }
        }

        /// <summary>
        /// TakeId for Set 3.
        /// </summary>
        public int Set3TakeId
        {
            get { return _set3TakeId; }
            set
            {
                if (_set3TakeId == value)
                    return;
                _set3TakeId = value;
                OnPropertyChanged("Set3TakeId");
            }
        }

        /// <summary>
        /// Layer for Set 3.
        /// </summary>
        public int Set3Layer
        {
            get { return _set3Layer; }
            set
            {
                if (_set3Layer == value)
                    return;
                _set3Layer = value;
                OnPropertyChanged("Set3Layer");
            }
        }

        /// <summary>
        /// Buffer for Set 3.
        /// </summary>
        public int Set3BufferNum
        {
            get { return _set3BufferNum; }
            set
            {
                if (_set3BufferNum == value)
                    return;
                _set3BufferNum = value;
                OnPropertyChanged("Set3BufferNum");
            }
        }

        /// <summary>
        /// Whether Set 3 is checked.
        /// </summary>
        public bool Set3IsChecked
        {
            get { return _set3IsChecked; }
            set
            {
                if (_set3IsChecked == value)
                    return;
                _set3IsChecked = value;
                OnPropertyChanged("Set3IsChecked");
            }
        }
        #endregion

        #region Set4 Variables
        /// <summary>
        /// Title for Set 4.
        /// </summary>
        public string Set4Title
        {
            get { return _set4Title; }
            set
            {
                if (_set4Title == value)
                    return;
                _set4Title = value;
                OnPropertyChanged("Set4Title");
            }
        }

        /// <summary>
        /// TakeId for Set 4.
        /// </summary>
        public int Set4TakeId
        {
            get { return _set4TakeId; }
            set
            {
                if (_set4TakeId == value)
                    return;
                _set4TakeId = value;
                OnPropertyChanged("Set4TakeId");
            }
        }

        /// <summary>
        /// Layer for Set 4.
        /// </summary>
        public int Set4Layer
        {
            get { return _set4Layer; }
            set
            {
                if (_set4Layer == value)
                    return;
                _set4Layer = value;
                OnPropertyChanged("Set4Layer");
            }
        }

        /// <summary>
        /// Buffer for Set 4.
        /// </summary>
        public int Set4BufferNum
        {
            get { return _set4BufferNum; }
            set
            {
                if (_set4BufferNum == value)
                    return;
                _set4BufferNum = value;
                OnPropertyChanged("Set4BufferNum");
            }
        }

        /// <summary>
        /// Whether Set 4 is checked.
        /// </summary>
        public bool Set4IsChecked
        {
            get { return _set4IsChecked; }
            set
            {
                if (_set4IsChecked == value)
                    return;
                _set4IsChecked = value;
                OnPropertyChanged("Set4IsChecked");
            }
        }
        #endregion

        /// <summary>
        /// Event handler for when the Gfx settings change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GfxChangeHandler(object sender, PropertyChangedEventArgs e)
        {
            GfxDeviceModel gfxModel = sender as GfxDeviceModel;

            if (gfxModel == null)
                return;

            string propName = e.PropertyName;

            if (!gfxModel.IsChecked)
                return;

            // Contains also matches any property name that ends or begins with IsChecked. Any such
            // change on the checked device copies all four sets and GPIs into the flat display
            // properties.
            if (propName.Contains("IsChecked"))
            {
                // Device Index is 1-based, as created in Initialize with 1 to 4, so it is shifted
                // to index GfxCollection. The block assumes every device has at least four sets
                // and four GPIs.
                int mGfxIndex = gfxModel.Index - 1;
                var sets = GfxCollection[mGfxIndex].Sets;

                Set1IsChecked = sets[0].IsChecked;
                Set1Layer = sets[0].Layer;
                Set1Title = sets[0].SetsTitle;
                Set1TakeId = sets[0].TakeId;
                Set1BufferNum = sets[0].BufferNumber;
                Set2IsChecked = sets[1].IsChecked;
                Set2Layer = sets[1].Layer;
                Set2Title = sets[1].SetsTitle;
                Set2TakeId = sets[1].TakeId;
                Set2BufferNum = sets[1].BufferNumber;
                Set3IsChecked = sets[2].IsChecked;
                Set3Layer = sets[2].Layer;
                Set3Title = sets[2].SetsTitle;
                Set3TakeId = sets[2].TakeId;
                Set3BufferNum = sets[2].BufferNumber;
                Set4IsChecked = sets[3].IsChecked;
                Set4Layer = sets[3].Layer;
                Set4Title = sets[3].SetsTitle;
                Set4TakeId = sets[3].TakeId;
                Set4BufferNum = sets[3].BufferNumber;

                var gpis = GfxCollection[mGfxIndex].GpiGroup;

                GpiTitle1 = gpis[0].GpiTitle;
                GpiTitle2 = gpis[1].GpiTitle;
                GpiTitle3 = gpis[2].GpiTitle;
                GpiTitle4 = gpis[3].GpiTitle;

                GpiDisplay1 = gpis[0].Gpi.ToString();
                GpiDisplay2 = gpis[1].Gpi.ToString();
                GpiDisplay3 = gpis[2].Gpi.ToString();
                GpiDisplay4 = gpis[3].Gpi.ToString();
            }

            if (!gfxModel.IsConfigured)
            {
                POUIsEnabled = false;
            }
            else
            {
                POUIsEnabled = true;
                // This auto-selects the checked device only until some configured device has
                // become the point of use. After that, POUIsConfigured keeps this branch from
                // calling ChangeGfxPointOfUse again.
                if (gfxModel.IsChecked && !POUIsConfigured)
                {
                    ChangeGfxPointOfUse(gfxModel.Index);
                }
            }
        }

        /// <summary>
        /// Event handler for when the Gpi settings change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GpiChangeHandler(object sender, PropertyChangedEventArgs e)
        {
            GpiModel gpiModel = sender as GpiModel;

            if (gpiModel == null)
                return;

            // ParentIndex is 1-based like the device Index. Changes on GPIs of a device that is
            // not the checked one are ignored, so the display only mirrors the selected device.
            int gpiParentIndex = gpiModel.ParentIndex - 1;

            if (!GfxCollection[gpiParentIndex].IsChecked)
                return;

            string propName = e.PropertyName;

            if (gpiModel.IsChecked)
            {
                KnobValueGpi = gpiModel.Gpi;
            }

            if (propName == "IsChecked")
            {
                // Same single-selection rule as for the sets. Only the GPI whose Index is 1 to 4
                // is re-marked.
                GpiIsChecked1 = GpiIsChecked2 = GpiIsChecked3 = GpiIsChecked4 = false;
                if (gpiModel.IsChecked)
                {
                    if (gpiModel.Index == 1)
                        GpiIsChecked1 = true;
                    else if (gpiModel.Index == 2)
                        GpiIsChecked2 = true;
                    else if (gpiModel.Index == 3)
                        GpiIsChecked3 = true;
                    else if (gpiModel.Index == 4)
                        GpiIsChecked4 = true;
                }

            }
            if (propName == "Gpi")
            {
                if (gpiModel.Index == 1)
                    GpiDisplay1 = gpiModel.Gpi.ToString();
                else if (gpiModel.Index == 2)
                    GpiDisplay2 = gpiModel.Gpi.ToString();
                else if (gpiModel.Index == 3)
                    GpiDisplay3 = gpiModel.Gpi.ToString();
                else if (gpiModel.Index == 4)
                    GpiDisplay4 = gpiModel.Gpi.ToString();
            }
            if (propName == "GpiTitle")
            {
                if (gpiModel.Index == 1)
                    GpiTitle1 = gpiModel.GpiTitle;
                else if (gpiModel.Index == 2)
                    GpiTitle2 = gpiModel.GpiTitle;
                else if (gpiModel.Index == 3)
                    GpiTitle3 = gpiModel.GpiTitle;
                else if (gpiModel.Index == 4)
                    GpiTitle4 = gpiModel.GpiTitle;
            }
        }

        /// <summary>
        /// Event handler for when the gfx settings for the sets change.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GfxSetsChangeHandler(object sender, PropertyChangedEventArgs e)
        {
            GfxSetModel setsModel = sender as GfxSetModel;

            if (setsModel == null)
                return;

            // ParentIndex is 1-based. Only sets belonging to the checked device update the knobs
            // and display properties.
            int setParentIndex = setsModel.ParentIndex - 1;

            if (!GfxCollection[setParentIndex].IsChecked)
                return;

            string propName = e.PropertyName;

            // The knob values follow whichever set is checked, on every property change of that
            // set, not only on a change of TakeId, BufferNumber or Layer.
            if (setsModel.IsChecked)
            {
                // The take-ID knob shows the set's TakeId on the extended tab and LocalTakeId
                // otherwise, matching what the take command sends.
                KnobValueTakeId = TabIndex == kGfxExtendedTabIndex ? setsModel.TakeId : LocalTakeId;
                KnobValueBufferNum = setsModel.BufferNumber;
                KnobValueLayer = setsModel.Layer;
            }

            if (propName == "IsChecked")
            {
                // All four flags are cleared first so that at most one Set toggle shows as
                // selected. An Index outside 1 to 4 leaves all four cleared.
                Set1IsChecked = Set2IsChecked = Set3IsChecked = Set4IsChecked = false;
                if (setsModel.IsChecked)
                {
                    if (setsModel.Index == 1)
                        Set1IsChecked = true;
                    else if (setsModel.Index == 2)
                        Set2IsChecked = true;
                    else if (setsModel.Index == 3)
                        Set3IsChecked = true;
                    else if (setsModel.Index == 4)
                        Set4IsChecked = true;
                }
            }
            if (propName == "TakeId")
            {
                if (setsModel.Index == 1)
                    Set1TakeId = setsModel.TakeId;
                else if (setsModel.Index == 2)
                    Set2TakeId = setsModel.TakeId;
                else if (setsModel.Index == 3)
                    Set3TakeId = setsModel.TakeId;
                else if (setsModel.Index == 4)
                    Set4TakeId = setsModel.TakeId;
            }
            if (propName == "BufferNumber")
            {
                if (setsModel.Index == 1)
                    Set1BufferNum = setsModel.BufferNumber;
                else if (setsModel.Index == 2)
                    Set2BufferNum = setsModel.BufferNumber;
                else if (setsModel.Index == 3)
                    Set3BufferNum = setsModel.BufferNumber;
                else if (setsModel.Index == 4)
                    Set4BufferNum = setsModel.BufferNumber;
            }
            if (propName == "Layer")
            {
                if (setsModel.Index == 1)
                    Set1Layer = setsModel.Layer;
                else if (setsModel.Index == 2)
                    Set2Layer = setsModel.Layer;
                else if (setsModel.Index == 3)
                    Set3Layer = setsModel.Layer;
                else if (setsModel.Index == 4)
                    Set4Layer = setsModel.Layer;
            }
            if (propName == "SetsTitle")
            {
                if (setsModel.Index == 1)
                    Set1Title = setsModel.SetsTitle;
                else if (setsModel.Index == 2)
                    Set2Title = setsModel.SetsTitle;
                else if (setsModel.Index == 3)
                    Set3Title = setsModel.SetsTitle;
                else if (setsModel.Index == 4)
                    Set4Title = setsModel.SetsTitle;
            }
        }

        /// <summary>
        /// Changes the sets for the point of use.
        /// </summary>
        /// <param name="index"></param>
        public void ChangeSetsPointOfUse(int index)
        {
            // Callers pass a 1-based slot. The value is shifted before it indexes Sets and is
            // stored in SetPOU, so SetPOU is 0-based. A slot of 0 or above the set count throws
            // here.
            index--;

            POUDevice.SetPOU = index;
            POUSet = POUDevice.Sets[index];

            // Update the selection state of the Sets to uncheck all but the new POU.
            foreach (var setsModel in POUDevice.Sets)
            {
                setsModel.IsChecked = false;
            }
            // Runs after the loop, so the new point of use ends as the only checked set. Each
            // IsChecked change raises GfxSetsChangeHandler, which redraws the Set toggles.
            POUSet.IsChecked = true;
        }

        /// <summary>
        /// Changes the GPI for the point of use.
        /// </summary>
        /// <param name="index"></param>
        public void ChangeGpiPointOfUse(int index)
        {
            // Callers pass a 1-based slot, and GpiPOU is stored 0-based.
            index--;

            POUDevice.GpiPOU = index;
            POUGpi = POUDevice.GpiGroup[index];

            // Update the selection state of the GPIs to uncheck all but the new POU.
            foreach (var gpiModel in POUDevice.GpiGroup)
            {
                gpiModel.IsChecked = false;
            }
            POUGpi.IsChecked = true;
        }

        /// <summary>
        /// Changes the Gfx for the point of use.
        /// </summary>
        /// <param name="index"></param>
        public void ChangeGfxPointOfUse(int index)
        {
            // The index is 1-based, from the select command or from GfxChangeHandler passing the
            // device Index. It becomes 0-based for GfxCollection.
            index--;

            // Reset GPI selection control states.
            GpiIsChecked1 = GpiIsChecked2 = GpiIsChecked3 = GpiIsChecked4 = false;

            // Reset the Sets selection control states.
            Set1IsChecked = Set2IsChecked = Set3IsChecked = Set4IsChecked = false;

            // Update the selection state of the Devices to uncheck all but the new POU.
            foreach (GfxDeviceModel gfxModel in GfxCollection)
            {
                // Unchecking every device, set and GPI fires their change handlers. These return
                // early because no device is checked any more, which keeps the display from being
                // rewritten mid-switch.
                gfxModel.IsChecked = false;

                foreach (GfxSetModel setsModel in gfxModel.Sets)
                {
                    setsModel.IsChecked = false;
                }

                foreach (GpiModel gpiModel in gfxModel.GpiGroup)
                {
                    gpiModel.IsChecked = false;
                }
            }

            // POUDevice is set before its remembered GpiPOU and SetPOU are read, so each device
            // restores its own last set and GPI.
            POUDevice = GfxCollection[index];

            // Once any configured device has been selected, this stays true. It is never reset to
            // false here, so GfxChangeHandler stops auto-selecting devices after the first
            // configured one.
            POUIsConfigured = GfxCollection[index].IsConfigured || POUIsConfigured;

            POUGpi = POUDevice.GpiGroup[POUDevice.GpiPOU];
            POUSet = POUDevice.Sets[POUDevice.SetPOU];

            // The device is checked only after POUSet and POUGpi point into it. The change
            // handlers this triggers then see a consistent point of use.
            POUDevice.IsChecked = true;

            if (GfxCollection[index].IsConfigured)
            {
                POUIsEnabled = true;
                // Checking the GPI and set after the device means their handlers pass the parent
                // IsChecked test and refresh the toggles and knob values.
                POUGpi.IsChecked = true;
                POUSet.IsChecked = true;
                KnobValueGpi = POUGpi.Gpi;
                KnobValueBufferNum = POUSet.BufferNumber;
                KnobValueLayer = POUSet.Layer;

                // Re-applies the current tab so the take-ID knob shows LocalTakeId or the new
                // set's TakeId to match that tab.
                ChangeGfxTab(TabIndex);
            }
            else
            {
                // For an unconfigured device the GPI and set stay unchecked. Because the knob
                // setters depend on IsChecked, they would blank the values anyway.
                POUIsEnabled = false;
            }
        }

        /// <summary>
        /// Values other than the two tab indexes are stored but change neither visibility nor
        /// knobs.
        /// </summary>
        public void ChangeGfxTab(int index)
        {
            TabIndex = index;

            if (TabIndex == kGfxStandardTabIndex)
            {
                POUVisibility = Visibility.Hidden;
                // On the standard tab the knob shows the locally stored take ID, which is
                // independent of the selected set.
                KnobValueTakeId = LocalTakeId;
            }
            else if (TabIndex == kGfxExtendedTabIndex)
            {
                POUVisibility = Visibility.Visible;
                KnobValueTakeId = POUSet.TakeId;
            }
        }

        /// <summary>
        /// Occured after the Gfx slider has stopped and the value has been set.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="value"></param>
        public void OnKnobValueChanged(string sender, object value)
        {}

        /// <summary>
        /// Called after KnobControl value has been set.
        /// </summary>
        /// <param name="name">Name of the knob.</param>
        /// <param name="value">The value assigned to the knob.</param>
        /// <param name="scale">The value corresponding to moving 1mm on the slider.</param>
        public void OnKnobValueSet(string name, float value, float scale, bool isMouse = false)
        {
            SetKnobValue(name, value, E_Cpl2SetType.NULL);
        }

        /// <summary>
        /// Called after the CPL2 value has been set. THIS IS A CONTROLLER EXCLUSIVE METHOD.
        /// </summary>
        /// <param name="name">Name of the CPL2 source.</param>
        /// <param name="value">The value to which the source was set.</param>
        /// <param name="type">The source type of CPL2 source.</param>
        public void SetKnobValue(string name, float value, E_Cpl2SetType type)
        {
            // Convert.ToInt32 rounds the float to the nearest integer, with halves going to even,
            // rather than truncating. For example, 2.5 becomes 2 and 3.5 becomes 4.
            int mInt = Convert.ToInt32(value);

            // The GPI knob is handled on either tab. Buffer and layer knobs only act on the
            // extended tab, and on the standard tab only the take ID is stored locally.
            if (name.Contains(Resources.GFX_GPI)) // Gpi
            {
                POUGpi.SetGpi(mInt, type);
            }
            else if (TabIndex == kGfxExtendedTabIndex)
            {
                if (name.Contains(Resources.GFX_TAKEID))
                    POUSet.SetTakeId(mInt, type);
                else if (name.Contains("Buffer"))
                    POUSet.SetBufferNumber(mInt, type);
                else if (name.Contains(Resources.GFX_LAYER))
                    POUSet.SetLayer(mInt, type);
            }
            else if (TabIndex == kGfxStandardTabIndex)
            {
                if (name.Contains(Resources.GFX_TAKEID))
                {
                    // The cast keeps only the low 16 bits. For example, 65536 becomes 0 and -1
                    // becomes 65535.
                    LocalTakeId = (ushort)mInt; // Storing the local takeId which will be used for sending events.
                    KnobValueTakeId = LocalTakeId; // Updating the Top label of the knobControl.
                }
            }
        }
    }
}
