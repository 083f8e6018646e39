/*
 * Models one background unit as a device whose properties come from a DeviceState keyed by
 * property IDs. The constructor builds a color corrector, a video processor, a near/far source
 * pair and an EFX send, handing each the same DID and State so they read this unit's store. Only
 * unit types below 4 also get a DPM and a Resizer. The four clear methods send one-byte
 * EID_RESIZE_TRANSFORM events through the base class to reset work buffers. Failures while
 * constructing or clearing are logged, not thrown.
 */
using System;
using SharedEnums;
using Devices;
using Devices.CplParameters;
using Devices.ksp;

namespace Devices
{
    /// <summary>
    /// Bus and source-hold flags are read straight from State, while the sub-module properties
    /// return objects built once in the constructor; only ColorCorrector and VideoProcessor have
    /// setters and can be replaced later.
    /// </summary>
    public class Bkgd : DeviceBase, IBkgd, IStatefulDevice, System.ComponentModel.INotifyPropertyChanged
    {
        #region Private Members
        private IColorCorrector _colorcorrector;
        private VideoProcessor _videoprocessor;
        #endregion
        #region Public Members
        //a bkgd should always have a source object associated with it
        private DeviceSources _sources;
        private MEEFXSend efxsend;
        /// <summary>
        /// _dpm and _resizer are assigned only when the unit type is below 4, so for other units
        /// DPM and Resizer return null.
        /// </summary>
        private DPM _dpm;
        private Resizer _resizer;

        public IProperty IsBusHeld
        {
            get
            {
                // Each state-backed property looks its IProperty up in State by ID on every read,
                // and this class caches no value.
                return State[E_PID.PID_BUS_HELD];
            }
        }

        public IProperty SourceHold
        {
        
            get
            {
                return State[E_PID.PID_BKGRD_SOURCE_HOLD];
            }
        }

        public IProperty BusOnAir
        {
            get
            {
                return State[E_PID.PID_BUS_ON_AIR];
            }
        }

        public MEEFXSend EFXSend
        {
            get
            {
                return efxsend;
            }
        }

        #endregion

        //encapsulate each module contain into a public property for this instance
        #region Public Properties
        /// <summary>
        /// Color Corrector
        /// </summary>
        public IColorCorrector ColorCorrector
        {
            get
            {
                return _colorcorrector;
            }
            set
            {
                _colorcorrector = value;

            }
        }

        /// <summary>
        /// Video Processor
        /// </summary>
        public VideoProcessor VideoProcessor
        {
            get
            {
                return _videoprocessor;
            }
            set
            {
                _videoprocessor = value;

            }
        }

        public DeviceSources Sources
        {
            get { return _sources; }
        }

        public DPM DPM
        {
            get
            {
                return _dpm;
            }
        }

        public Resizer Resizer
        {
            get
            {
                return _resizer;
            }
        }
        #endregion

        /// <summary>
        /// type only decides whether DPM and Resizer are built, and pathDID is used only to form
        /// the Resizer's ID.
        /// </summary>
        public Bkgd(SharedEnums.BkgdIDType type, String Name, SharedEnums.E_DID DID, SharedEnums.E_DID pathDID)
            : base(Name, DID)
        {

            // If any step throws, the exception is logged and every field after that step stays
            // null, so a partly built Bkgd is still returned.
            try
            {
                // All modules get this unit's DID and the same State instance, so they share one
                // property store.
                this._colorcorrector = new ColorCorrector(this.DID, State);
                this._videoprocessor = new VideoProcessor(this.DID, State);
                this._sources = new DeviceSources(this.DID, State);
                this.efxsend = new MEEFXSend(this.DID, State);

                // create DPM for first 4 BKgd units only
                if ((int)(type) < 4)
                {
                    // The enum value of type is compared as an integer: values 0 to 3 get a DPM
                    // and a Resizer, and a type whose value is 4 or more gets neither.
                    this._dpm = new DPM(METype.Bkgd, DID, State);
                    

                    int meNum, bkgdNum;

                    //Get bkgdNum for encoding the DID.  ME number is not required
                    CPLHelper.GetBkgdID(DID, out meNum, out bkgdNum);

                    // The constant is reinterpreted as a signed 32-bit value, which is negative,
                    // and pathDID's integer value is added to it, so the Resizer's ID depends on
                    // pathDID rather than on this unit's DID.
                    long newID = unchecked((int)0xB0000000) + ((int)pathDID);

                     _resizer = new Resizer(this.DID, State, newID);

                }
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }

        }

       
       
        #region Public Methods
        /// <summary>
        /// All four clear methods follow one pattern: a one-byte payload holding an
        /// eClearWorkBuffer value is sent as EID_RESIZE_TRANSFORM through SendEvent, and any
        /// exception is logged, not rethrown.
        /// </summary>
        public void ClearWBTransformEngineAllParameters()
        {
            try
            {

                byte[] data = new byte[1] { (byte)(eClearWorkBuffer.WB_TE_ALL_PARAMS) };
                SendEvent(E_EID.EID_RESIZE_TRANSFORM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// The payload byte is the only thing that sets this call apart from the other three
        /// clears.
        /// </summary>
        public void ClearWBTransformEngineTransformsOnly()
        {
            try
            {
                byte[] data = new byte[1] { (byte)(eClearWorkBuffer.WB_TE_TRANSFORMS_ONLY) };
                SendEvent(E_EID.EID_RESIZE_TRANSFORM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }


        /// <summary>
        /// The resizer variants use the same event ID as the transform-engine clears, and only the
        /// eClearWorkBuffer byte differs.
        /// </summary>
        public void ClearWBResizerTransformEngineAllParameters()
        {
            try
            {

				byte[] data = new byte[1] { (byte)(eClearWorkBuffer.WB_Resizer_TE_ALL_PARAMS) };
                SendEvent(E_EID.EID_RESIZE_TRANSFORM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }

        public void ClearWBResizerTransformEngineTransformsOnly()
        {
            try
            {
                byte[] data = new byte[1] { (byte)(eClearWorkBuffer.WB_Resizer_TE_TRANSFORMS_ONLY) };
                SendEvent(E_EID.EID_RESIZE_TRANSFORM, data, (short)data.Length);
            }
            catch (Exception ex)
            {
                LogNut.LogManager.LogException(ex);
            }
        }
        #endregion

        #region INotifyPropertyChanged

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName"></param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate first means a handler removed between the null check and the
            // call cannot cause a null invocation.
            System.ComponentModel.PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #endregion

        #region DeviceSources Classs
        /// <summary>
        /// Groups the near and far source views, both created once with the owning unit's DID and
        /// State and never replaced.
        /// </summary>
        public class DeviceSources
        {
            #region Private Members

            private E_DID _did;
            private DeviceState _state;
            #endregion

            #region Public Members
            //Sources
            private NearSource _near;
            public NearSource Near
            {
                get { return _near; }
            }

            private FarSource _far;
            public FarSource Far
            {
                get { return _far; }
            }
            #endregion

            internal DeviceSources(E_DID DID, DeviceState State)
            {
                this._did = DID;
                this._state = State;
                this._near = new NearSource(this._did, this._state);
                this._far = new FarSource(this._did, this._state);
            }

            /// <summary>
            /// NearSource and FarSource are identical except for the property ID they read,
            /// PID_BKG_SOURCE_NEAR versus PID_BKG_SOURCE_FAR.
            /// </summary>
            public class NearSource : ILogicalSource, IVideoSource
            {
                #region Private Members
                private E_DID _did;
                private DeviceState _state;
                #endregion

                #region Public Properties
                public IProperty ID
                {
                    get
                    {
                        return _state[E_PID.PID_BKG_SOURCE_NEAR];
                    }
                }

                public int VideoSourceID
                {
                    get
                    {
                        // Convert.ToInt16 throws OverflowException for a value outside the 16-bit
                        // signed range and FormatException for a non-numeric string, and the short
                        // result is widened to int.
                        return Convert.ToInt16(_state[E_PID.PID_BKG_SOURCE_NEAR].Property);
                    }
                    set
                    {

                    }
                }

                public E_DID DID
                {
                    get { return _did; }
                }

                #endregion

                internal NearSource(E_DID DID, DeviceState State)
                {
                    this._did = DID;
                    this._state = State;
                }
            }
            public class FarSource : ILogicalSource, IVideoSource
            {
                #region Private Members
                private E_DID _did;
                private DeviceState _state;
                #endregion

                #region Public Properties
                public IProperty ID
                {
                    get
                    {
                        return _state[E_PID.PID_BKG_SOURCE_FAR];
                    }
                }

                public int VideoSourceID
                {
                    get
                    {
                        return Convert.ToInt16(_state[E_PID.PID_BKG_SOURCE_FAR].Property);
                    }
                    set
                    {

                    }
                }

                public E_DID DID
                {
                    get { return _did; }
                }

                #endregion

                internal FarSource(E_DID DID, DeviceState State)
                {
                    this._did = DID;
                    this._state = State;
                }
            }
        }


        /// <summary>
        /// Exposes three EFX-send flags from the owning unit's State; the constructor takes a DID
        /// but keeps only State.
        /// </summary>
        public class MEEFXSend
        {
            private DeviceState _state;

            public IProperty InternalOn
            {
                get
                {
                    return _state[E_PID.PID_BKGD_INTERNAL_ON];
                }
            }

            public IProperty InternalDPMLockOn
            {
                get
                {
                    return _state[E_PID.PID_BKGD_INTERNAL_DPM_LOCK_ON];
                }
            }

            public IProperty InternalBus
            {
                get
                {
                    return _state[E_PID.PID_BKGD_INTERNAL_BUS];
                }
            }



            internal MEEFXSend(E_DID DID, DeviceState State)
            {
                this._state = State;


            }

        }
        #endregion
    }

}
