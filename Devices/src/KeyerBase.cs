/*
 * Gives named access to a keyer device's parameters and sends it commands. KeyerBase derives from
 * DeviceBase, and each IProperty accessor reads the inherited State indexer with a fixed E_PID key
 * on every get instead of keeping a copy. The nested helper classes (sources, EFX send, auto
 * setup, shadow, mask, key store, borderline) each store a DeviceState handed to their constructor
 * and read further keys from it. The partition classes derive from DeviceBase themselves and read
 * their own State. The command methods build any arguments, call the inherited SendEvent, and
 * catch and log every exception, so a failed command never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LogNut;
using System.Collections.ObjectModel;
using EMS.Interfaces;
using MediaServerChannelController;

using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Summary description for Keyer.
    /// </summary>
    public abstract class KeyerBase : CplParameters.DeviceBase, IKeyer, INotifyPropertyChanged
    {
        #region Component Defines

        /// <summary>
        /// The component fields from here through _keyerpartition are declared but never assigned
        /// in this class. Each stays null until something assigns it, and the matching accessor
        /// below then returns null.
        /// </summary>
        protected DPM _dpm;
        protected Resizer _resizer;
        protected Wipe _wipe;
        protected Wipe _wipe2;
        protected PointOfUse _pou;
        protected IColorCorrector _colorcorrector;
        protected VideoProcessor _videoprocessor;

        /// <summary>
        /// These helper types are defined further down in this file. Each reads values from the
        /// DeviceState passed to its constructor rather than holding values of its own.
        /// </summary>
        protected DeviceSources _videosources;
        protected KeyerKeyStore _keystore;
        protected KeyerBorderline _borderline;
        protected KeyerAutoSetup _autosetup;
        protected KeyerShadow _shadow;
        protected KeyerMask _mask;
        protected MEEFXSend _efxsend;
        protected ListSourceMemory listSourceMemoryLearned;
        protected KeyerPartition _keyerpartition;

        #region New arch partition setups
        protected WipesPartition _wipepartition;
        /// <summary>
        /// A DeviceBase of its own, so WipePattern reads this partition's inherited State under its
        /// own DID, not the owning keyer's State.
        /// </summary>
        public class WipesPartition : Devices.CplParameters.DeviceBase
        {
            public IProperty WipePattern
            {
                get { return State[E_PID.KeyerWipe_WipePattern];}
            }

            /// <summary>
            /// Internal, so only code in the same assembly can create one. The name given to the
            /// base is always the empty string.
            /// </summary>
            internal WipesPartition(E_DID DID) : base("", DID)
            {
               
            }
        }


        protected MaskPartition _maskpartition;
        /// <summary>
        /// A DeviceBase with its own name and DID that wraps its mask keys in a single MaskData
        /// object, built once over the partition's own State.
        /// </summary>
        public class MaskPartition : Devices.CplParameters.DeviceBase
        {
            /// <summary>
            /// Stores the DeviceState reference it is given and looks up each property by key on
            /// every get, so it keeps no values of its own.
            /// </summary>
            public class MaskData
            {
                /// <summary>
                /// Public and writable, so assigning another DeviceState here redirects every
                /// accessor of this MaskData to the new state.
                /// </summary>
                public CplParameters.DeviceState _state;

                public IProperty ClipSize
                {
                    get { return _state[E_PID.KeyerMask_ClipSize]; }
                }

                public IProperty GainSoftness
                {
                    get { return _state[E_PID.KeyerMask_GainSoftness]; }
                }
                public IProperty GenOpacity
                {
                    get { return _state[E_PID.KeyerMask_Opacity]; }
                }
                public IProperty GenInvertOn
                {
                    get { return _state[E_PID.KeyerMask_InvertOn]; }
                }
                public IProperty GenSource
                {
                    get { return _state[E_PID.KeyerMask_Source]; }
                }
                public IProperty GenSourceOn
                {
                    get { return _state[E_PID.KeyerMask_SourceOn]; }
                }
                /// <summary>
                /// Reads the MaskPartition_POUBorderOffset key. KeyerBase.POUBorderOffset reads a
                /// different key, KeyerBorderOffset, so the two are not interchangeable.
                /// </summary>
                public IProperty POUBorderOffset
                {
                    get { return _state[E_PID.MaskPartition_POUBorderOffset]; }
                }

                /// <summary>
                /// Internal, so only code in the same assembly can build a MaskData. In the shown
                /// code only the MaskPartition constructor does so.
                /// </summary>
                internal MaskData(CplParameters.DeviceState State)
                {
                    _state = State;
                }
            }

            private MaskData _data;
            /// <summary>
            /// Returns the same instance on every call. It is never null once the constructor has
            /// finished.
            /// </summary>
            public MaskData Data
            {
                get {return _data;}
            }

            public MaskPartition(string Name, E_DID DID) : base (Name, DID)
            {
                // The base constructor has already run by this point, so the inherited State
                // passed here is the one this partition owns. Data therefore reads the same state
                // as the partition itself.
                _data = new MaskData(State);
                
            }
        }
        /// <summary>
        /// ObservableCollection fields raise CollectionChanged when items are added or removed
        /// through the references that the accessors below return.
        /// </summary>
        protected ObservableCollection<MaskPartition> _mpartition;
        protected ObservableCollection<Keyer_Partition> _mattepartition;
        protected ObservableCollection<Keyer_Partition> _washgenpartition;
        protected ObservableCollection<Keyer_Partition> _mattecolorpartition;
        protected ObservableCollection<KeyerWipe> _keyerWipe;
        protected ObservableCollection<Wipe> _enchiladaKeyerWipe;

        /// <summary>
        /// Groups the suppress keys. SuppressEnable reads the same KeyerSuppress_Enable key as
        /// KeyerBase.SuppressEnable, but against this partition's own State.
        /// </summary>
        public class KeyerPartition : Devices.CplParameters.DeviceBase
        {
            public IProperty SuppressEnable
            {
                get { return State[E_PID.KeyerSuppress_Enable]; }
            }

            public IProperty SuppressHue
            {
                get { return State[E_PID.KeyerSuppress_Hue]; }
            }

            public IProperty SuppressSelectivity
            {
                get { return State[E_PID.KeyerSuppress_Selectivity]; }
            }

            public IProperty SuppressLuma
            {
                get { return State[E_PID.KeyerSuppress_Luma]; }
            }

            public IProperty SuppressChroma
            {
                get { return State[E_PID.KeyerSuppress_Chroma]; }
            }

            public IProperty SuppressAuxHue
            {
                get { return State[E_PID.KeyerSuppress_AuxHue]; }
            }
            

            /// <summary>
            /// Internal, like the WipesPartition constructor, and it also passes an empty name to
            /// the base.
            /// </summary>
            internal KeyerPartition(E_DID DID)
                : base("", DID)
            {

            }
        }
        #endregion
        /// <summary>
        /// Plain lists rather than ObservableCollection, so adding or removing entries raises no
        /// collection-change notification.
        /// </summary>
        protected List<KeyerPartition> _partitions;
        protected List<WipesPartition> _wipepartitions;
        #endregion

        #region Component Accessors

        public ListSourceMemory ListSourceMemoryLearned
        {
            get { return listSourceMemoryLearned; }
        }

        public DPM DPM
        {
            get { return _dpm; }
        }

        public Wipe Wipe
        {
            get { return _wipe; }
        }

        public DeviceSources Sources
        {
            get { return _videosources; }
        }

        public Resizer Resizer
        {
            get { return _resizer; }
        }

        /// <summary>
        /// One of only two component accessors with a setter, so outside code can replace the color
        /// corrector after construction. The setter raises no PropertyChanged event.
        /// </summary>
        public IColorCorrector ColorCorrector
        {
            get { return _colorcorrector; }
            set { _colorcorrector = value; }
        }

        /// <summary>
        /// Replaceable like ColorCorrector, and assigning it likewise raises no PropertyChanged
        /// event.
        /// </summary>
        public VideoProcessor VideoProcessor
        {
            get { return _videoprocessor; }
            set { _videoprocessor = value; }
        }

        #region New arch accessors

        /// <summary>
        /// Returns the stored list itself, so a caller that adds or removes entries changes the
        /// keyer's own list. It is null until assigned.
        /// </summary>
        public List<Devices.KeyerBase.KeyerPartition> Partition
        {
            get { return _partitions; }
        }

        public List<Devices.KeyerBase.WipesPartition> WipePartition
        {
            get { return _wipepartitions; }
        }

        /// <summary>
        /// Returns the collection itself, so handlers subscribed to its CollectionChanged see items
        /// added through any holder of this reference.
        /// </summary>
        public ObservableCollection<Devices.KeyerBase.MaskPartition> MPartition
        {
            get { return _mpartition; }
        }

        public KeyerKeyStore KeyStore
        {
            get { return _keystore; }
        }

        public KeyerBorderline Borderline
        {
            get { return _borderline; }
        }

        public KeyerAutoSetup AutoSetup
        {
            get { return _autosetup; }
        }

        public KeyerShadow Shadow
        {
            get { return _shadow; }
        }

        public KeyerMask Mask
        {
            get { return _mask; }
        }

        public MEEFXSend EFXSend
        {
            get { return _efxsend; }
        }

        /// <summary>
        /// Returns the single _keyerpartition object despite the plural name. Partition is the
        /// accessor that returns the list of partitions.
        /// </summary>
        public KeyerPartition KeyerPartitions
        {
            get { return _keyerpartition; }
        }

        public Wipe Wipe2
        {
            get { return _wipe2; }
        }

        public PointOfUse POU
        {
            get { return _pou; }
        }

        /// <summary>
        /// MattePartition, WashGenPartition and MatteColorPartition are three separate fields that
        /// share the element type Keyer_Partition. Each accessor returns its own collection.
        /// </summary>
        public ObservableCollection<Devices.Keyer_Partition> MattePartition
        {
            get { return _mattepartition; }
        }

        public ObservableCollection<Devices.Keyer_Partition> WashGenPartition
        {
            get { return _washgenpartition; }
        }

        public ObservableCollection<Devices.Keyer_Partition> MatteColorPartition
        {
            get { return this._mattecolorpartition; }
        }

        public ObservableCollection<KeyerWipe> KeyerWipe
        {
            get { return _keyerWipe; }
        }

        public ObservableCollection<Wipe> EnchiladaKeyerWipe
        {
            get { return _enchiladaKeyerWipe; }
        }

        #endregion
        #endregion
        /// <summary>
        /// Exposes the MEEFXSend_ keys of the DeviceState given to its constructor. Every accessor
        /// indexes that state on each call.
        /// </summary>
        public class MEEFXSend
        {
            CplParameters.DeviceState _state;

            public IProperty On
            {
                get { return _state[E_PID.MEEFXSend_On]; }
            }

            public IProperty LockOn
            {
                get { return _state[E_PID.MEEFXSend_LockOn]; }
            }

            public IProperty InternalOn
            {
                get { return _state[E_PID.MEEFXSend_InternalOn]; }
            }

            public IProperty VVorVK
            {
                get { return _state[E_PID.MEEFXSend_VVorVK]; }
            }

            public IProperty InternalBus
            {
                get { return _state[E_PID.MEEFXSend_InternalBus]; }
            }

            public IProperty ExternalBus
            {
                get { return _state[E_PID.MEEFXSend_ExternalBus]; }
            }

            public IProperty ExternalDPM
            {
                get { return _state[E_PID.MEEFXSend_ExternalDPM]; }
            }

            public IProperty ExternalDPMChannel
            {
                get { return _state[E_PID.MEEFXSend_ExternalDPMChannel]; }
            }

            public IProperty InternalDPMLockOn
            {
                get { return _state[E_PID.MEEFXSend_InternalDPMLockOn]; }
            }

            internal MEEFXSend(E_DID DID, CplParameters.DeviceState State)
            {
                _state = State;
            }
        }

        /// <summary>
        /// Builds a fixed tree of source views: Near and Far, each with a Fill and a Cut leaf.
        /// Every node shares one DID and one DeviceState.
        /// </summary>
        public class DeviceSources
        {
            E_DID _did;
            CplParameters.DeviceState _state;
            NearSource _near;
            FarSource _far;

            public NearSource Near
            {
                get { return _near; }
            }

            public FarSource Far
            {
                get { return _far; }
            }

            /// <summary>
            /// The background source selection sits directly on DeviceSources. The Near and Far
            /// branches expose only fill and cut selections.
            /// </summary>
            public IProperty BackSourceSelected
            {
                get { return _state[E_PID.KeyerSource_BackgroundSourceSelected]; }
            }

            /// <summary>
            /// Builds the whole tree eagerly and passes the same DID and state down. As a result,
            /// Near, Far and their Fill and Cut children are never null after construction, and all
            /// of them read from one DeviceState.
            /// </summary>
            internal DeviceSources(E_DID DID, CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;

                _near = new NearSource(_did, _state);
                _far = new FarSource(_did, _state);
            }

            /// <summary>
            /// Holds the near-side fill and cut views and passes its DID and state on to them
            /// unchanged.
            /// </summary>
            public class NearSource
            {
                E_DID _did;
                CplParameters.DeviceState _state;

                FillSource _fill;
                CutSource _cut;

                public FillSource Fill
                {
                    get { return _fill; }
                }

                public CutSource Cut
                {
                    get { return _cut; }
                }

                internal NearSource(E_DID DID, CplParameters.DeviceState State)
                {
                    _did = DID;
                    _state = State;

                    _fill = new FillSource(_did, _state);
                    _cut = new CutSource(_did, _state);
                }

                /// <summary>
                /// A leaf source view that reads the KeyerSource_SelectedNearFillSource key. ID
                /// returns the raw property, and VideoSourceID returns its numeric value.
                /// </summary>
                public class FillSource : ILogicalSource, IVideoSource
                {
                    E_DID _did;
                    CplParameters.DeviceState _state;

                    public IProperty ID
                    {
                        get { return _state[E_PID.KeyerSource_SelectedNearFillSource]; }
                    }

                    public int VideoSourceID
                    {
                        // Converts the property's raw value with Convert.ToInt16 and widens the
                        // result to int. A stored 12 gives 12 and a null value gives 0. A value
                        // outside -32768 to 32767 throws OverflowException, and nothing here
                        // catches it.
                        get { return Convert.ToInt16(_state[E_PID.KeyerSource_SelectedNearFillSource].Property); }
                        set { ; }
                    }

                    public IProperty Name
                    {
                        get { return null; }
                    }

                    public SharedEnums.E_DID DID
                    {
                        get { return _did; }
                    }

                    internal FillSource(E_DID DID, CplParameters.DeviceState State)
                    {
                        _did = DID;
                        _state = State;
                    }
                }

                /// <summary>
                /// Same shape as FillSource, but reads the KeyerSource_SelectedNearCutSource key.
                /// </summary>
                public class CutSource : ILogicalSource, IVideoSource
                {
                    E_DID _did;
                    CplParameters.DeviceState _state;

                    public IProperty ID
                    {
                        get { return _state[E_PID.KeyerSource_SelectedNearCutSource]; }
                    }

                    public int VideoSourceID
                    {
                        // Same conversion as the near fill view: the int result always lies in the
                        // short range, and out-of-range values throw.
                        get { return Convert.ToInt16(_state[E_PID.KeyerSource_SelectedNearCutSource].Property); }
                        set { ; }
                    }

                    public IProperty Name
                    {
                        get { return null; }
                    }

                    public SharedEnums.E_DID DID
                    {
                        get { return _did; }
                    }

                    internal CutSource(E_DID DID, CplParameters.DeviceState State)
                    {
                        _did = DID;
                        _state = State;
                    }
                }
            }

            /// <summary>
            /// Mirrors NearSource, except that its leaves read the SelectedFarFillSource and
            /// SelectedFarCutSource keys.
            /// </summary>
            public class FarSource
            {
                E_DID _did;
                CplParameters.DeviceState _state;

                FillSource _fill;
                CutSource _cut;

                public FillSource Fill
                {
                    get { return _fill; }
                }

                public CutSource Cut
                {
                    get { return _cut; }
                }

                internal FarSource(E_DID DID, CplParameters.DeviceState State)
                {
                    _did = DID;
                    _state = State;

                    _fill = new FillSource(_did, _state);
                    _cut = new CutSource(_did, _state);
                }

                public class FillSource : ILogicalSource, IVideoSource
                {
                    E_DID _did;
                    CplParameters.DeviceState _state;

                    public IProperty ID
                    {
                        get { return _state[E_PID.KeyerSource_SelectedFarFillSource]; }
                    }

                    public int VideoSourceID
                    {
                        // The Int16 conversion applies here too, so a value that does not fit in a
                        // short throws rather than being truncated.
                        get { return Convert.ToInt16(_state[E_PID.KeyerSource_SelectedFarFillSource].Property); }
                        set { ; }
                    }

                    public IProperty Name
                    {
                        get { return null; }
                    }

                    public SharedEnums.E_DID DID
                    {
                        get { return _did; }
                    }

                    internal FillSource(E_DID DID, CplParameters.DeviceState State)
                    {
                        _did = DID;
                        _state = State;
                    }
                }

                public class CutSource : ILogicalSource, IVideoSource
                {
                    E_DID _did;
                    CplParameters.DeviceState _state;

                    public IProperty ID
                    {
                        get { return _state[E_PID.KeyerSource_SelectedFarCutSource]; }
                    }

                    public int VideoSourceID
                    {
                        // Same conversion and range as the other three leaf views, applied to the
                        // far cut selection.
                        get { return Convert.ToInt16(_state[E_PID.KeyerSource_SelectedFarCutSource].Property); }
                        set { ; }
                    }

                    public SharedEnums.E_DID DID
                    {
                        get { return _did; }
                    }

                    public IProperty Name
                    {
                        get { return null; }
                    }

                    internal CutSource(E_DID DID, CplParameters.DeviceState State)
                    {
                        _did = DID;
                        _state = State;
                    }
                }
            }
        }

        /// <summary>
        /// Only forwards the name and DID to DeviceBase. Every component field stays null here, so
        /// a derived class or other caller has to fill them before the accessors return anything.
        /// </summary>
        public KeyerBase(string Name, E_DID DID)
            :
            base(Name, DID)
        {

        }

        #region Component Properties

        /// <summary>
        /// Each accessor in these regions indexes the keyer's inherited State with a fixed E_PID on
        /// every call. Nothing is cached, so two reads return whatever the state holds for that key
        /// at each moment.
        /// </summary>
        public IProperty QuadrantSource
        {
            get { return State[E_PID.Device_QuadrantSource]; }
        }

        public IProperty SrcMemoryEnabled
        {
            get { return State[E_PID.SrcMemory_Learn]; }
        }

        public IProperty KeyerAvatar
        {
            get { return State[E_PID.KeyerAvatar]; }
        }

        public IProperty Mode
        {
            get { return State[E_PID.KeyerMode]; }
        }

        public IProperty Output
        {
            get { return State[E_PID.OutputMode]; }
        }

        public IProperty ForceShaping
        {
            get { return State[E_PID.ForceShaping]; }
        }

        public IProperty SuperAdd
        {
            get { return State[E_PID.SuperAdd]; }
        }

        public IProperty SourceIsShaped
        {
            get { return State[E_PID.SourceIsShaped]; }
        }

        public IProperty Invert
        {
            get { return State[E_PID.KeyerInvert]; }
        }

        public IProperty MatteFillEnable
        {
            get { return State[E_PID.MatteFillEnable]; }
        }

        public IProperty Opacity
        {
            get { return State[E_PID.KeyerOpacity]; }
        }

        /// <summary>
        /// Reads KeyerMask_ClipSize, the same key as MaskPartition.MaskData.ClipSize, but against
        /// the keyer's State rather than a partition's.
        /// </summary>
        public IProperty ClipSize
        {
            get { return State[E_PID.KeyerMask_ClipSize]; }
        }

        public IProperty VideoKeyEnable
        {
            get { return State[E_PID.KeyerVideoKeyEnable]; }
        }

        public IProperty ReshapeEnable
        {
            get { return State[E_PID.KeyerMEReshapeEnable]; }
        }

        public IProperty KeySize
        {
            get { return State[E_PID.KeySizeControl]; }
        }

        public IProperty ClipLo
        {
            get { return State[E_PID.KeyerClipLow]; }
        }

        public IProperty ClipHi
        {
            get { return State[E_PID.KeyerClipHigh]; }
        }

        public IProperty Gain
        {
            get { return State[E_PID.KeyerGain]; }
        }

        public IProperty Offset
        {
            get { return State[E_PID.KeyerOffset]; }
        }

        public IProperty KeyHorizontalPosition
        {
            get { return State[E_PID.KeyPosition]; }
        }

        public IProperty NonKeyframableStateShowKeyEnable
        {
            get { return State[E_PID.NonKeyframeableStateShowKeyEnable]; }
        }

        public IProperty PreviewHoldToPrevieEnable
        {
            get { return State[E_PID.PreviewHoldToPreviewEnable]; }
        }

        public IProperty FlareSupressEnable
        {
            get { return State[E_PID.KeyerFlareSuppressEnable]; }
        }

        public IProperty FlareSupress
        {
            get { return State[E_PID.FlareSupress]; }
        }

        public IProperty CoringEnable
        {
            get { return State[E_PID.KeyerCoringEnable]; }
        }

        /// <summary>
        /// Reads the GlobalCoreUpperLimit key, which is not named after coring level.
        /// </summary>
        public IProperty CoringLevel
        {
            get { return State[E_PID.GlobalCoreUpperLimit]; }
        }

        public IProperty FringeEnable
        {
            get { return State[E_PID.KeyerGlobalFringeEnable]; }
        }

        public IProperty FringeLevel
        {
            get { return State[E_PID.KeyerGlobalFringeLevel]; }
        }

        #region New Arch device parameters

        public IProperty AutoTransitionRate
        {
            get { return State[E_PID.KeyerAutoTransitionRate]; }
        }

        public IProperty AirState
        {
            get { return State[E_PID.KeyerFillSourceAirState]; }
        }

        /// <summary>
        /// Reads KeyerBorderOffset, not the MaskPartition_POUBorderOffset key used by
        /// MaskData.POUBorderOffset.
        /// </summary>
        public IProperty POUBorderOffset
        {
            get { return State[E_PID.KeyerBorderOffset]; }
        }

        /// <summary>
        /// Reads the same key as KeyerPartition.SuppressEnable, but from the keyer's own State.
        /// </summary>
        public IProperty SuppressEnable
        {
            get { return State[E_PID.KeyerSuppress_Enable]; }
        }

        public IProperty PresetPatternSource
        {
            get { return State[E_PID.PresetPatternSource]; }
        }

        public IProperty InternalTransform
        {
            get { return State[E_PID.KeyerInternalTransform]; }
        }

        public IProperty TransitionInProcess
        {
            get { return State[E_PID.KeyerTransitionInProcess]; }
        }

        public IProperty LevelAssign
        {
            get { return State[E_PID.KeyerLevelAssign]; }
        }

        public IProperty SplitAssign
        {
            get { return State[E_PID.KeyerSplitAssign]; }
        }

        public IProperty BusOnAir
        {
            get { return State[E_PID.KeyerOnAir]; }
        }

        public IProperty SourceHold
        {
            get { return State[E_PID.KeyerSourceHold]; }
        }

        /// <summary>
        /// Softness reads the KeyerSoftnessLight key, while SoftnessOn below reads a separate
        /// on/off key.
        /// </summary>
        public IProperty Softness
        {
            get { return State[E_PID.KeyerSoftnessLight]; }
        }

        public IProperty SoftnessOn
        {
            get { return State[E_PID.KeyerSoftnessOn]; }
        }

        public IProperty MEKeyChain
        {
            get { return State[E_PID.KeyerMEKeyChain]; }
        }

        public IProperty IsBusHeld
        {
            get { return State[E_PID.KeyerIsHeld]; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Sends the cut event with no extra arguments. Any exception from SendEvent is logged and
        /// swallowed, so the method returns normally whether or not the event went out.
        /// </summary>
        public void PerformCut()
        {
            try
            {
                SendEvent(E_EID.PerformCut);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Passes the cut type, then the literal 1, in the same argument position where the
        /// ClearWorkbuffers calls below pass their byte array's length.
        /// </summary>
        public void PerformCut(CutType cutType)
        {
            try
            {
                SendEvent(E_EID.PerformCut, cutType, 1);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Same send-and-log pattern as PerformCut, but with the PerformAutoTrans event.
        /// </summary>
        public void PerformAutoTrans()
        {
            try
            {
                SendEvent(E_EID.PerformAutoTrans);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Passes the transition type and the literal 1, following the same argument shape as the
        /// typed PerformCut overload.
        /// </summary>
        public void PerformAutoTrans(AutoTransType transType)
        {
            try
            {
                SendEvent(E_EID.PerformAutoTrans, transType, 1);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sends MEGrabSrcMemory with no payload. DeleteSrcMemory and
        /// DeleteSrcMemoryforAllForThisKeyer are the matching clear operations.
        /// </summary>
        public void LearnSrcMemory()
        {
            try
            {
                SendEvent(E_EID.MEGrabSrcMemory);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Sends ClearWorkbuffers with a one-byte payload that selects which buffer to clear.
        /// </summary>
        public void DeleteSrcMemory()
        {
            try
            {
                // Convert.ToByte on the enum throws OverflowException if its value is outside 0 to
                // 255. Because the array is built before SendEvent, such a failure is logged and
                // nothing is sent.
                byte[] b = new byte[] { Convert.ToByte(eClearWorkBuffer.KeyerSourceMemory) };

                // Here b.Length is 1, cast to short, so the payload and its length go out
                // together.
                SendEvent(E_EID.ClearWorkbuffers, b, (short)b.Length);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Uses the same event and payload layout as DeleteSrcMemory. Only the selector byte
        /// differs: AllBackgroundSourceMemories instead of KeyerSourceMemory.
        /// </summary>
        public void DeleteSrcMemoryforAllForThisKeyer()
        {
            try
            {
                byte[] b = new byte[] { Convert.ToByte(eClearWorkBuffer.AllBackgroundSourceMemories) };

                SendEvent(E_EID.ClearWorkbuffers, b, (short)b.Length);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

          #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanged with the given name when any handler is subscribed, and does
        /// nothing otherwise. It is virtual so subclasses can extend it. Handlers run synchronously
        /// on the calling thread.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

          /// <summary>
          /// The base version does nothing, so MattePartition keeps whatever value it already has
          /// unless a subclass overrides this.
          /// </summary>
          public virtual void CreateMattePartition()
        {
        }


        #region ClearWorkBuffer

        /// <summary>
        /// Each of the four methods in this region sends ClearWorkbuffers with a one-byte selector
        /// and logs failures. They differ only in the eClearWorkBuffer member chosen: transform
        /// engine or resizer transform engine, clearing all parameters or transforms only.
        /// </summary>
        public void ClearWBTransformEngineAllParameters()
        {
            try
            {
                byte[] b = new byte[] { Convert.ToByte(eClearWorkBuffer.TransformEngineTransformandAllParams) };

                SendEvent(E_EID.ClearWorkbuffers, b, (short)b.Length);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Clears only the transform-engine transforms, in contrast to the all-parameters variant
        /// above.
        /// </summary>
        public void ClearWBTransformEngineTransformsOnly()
        {
            try
            {

                byte[] b = new byte[] { Convert.ToByte(eClearWorkBuffer.TransformEngineTransformOnly) };

                SendEvent(E_EID.ClearWorkbuffers, b, (short)b.Length);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        /// <summary>
        /// Targets the resizer transform engine and clears its transform and all parameters.
        /// </summary>
        public void ClearWBResizerTransformEngineAllParameters()
        {
            try
            {
                byte[] b = new byte[] { Convert.ToByte(eClearWorkBuffer.ResizerTransformEngineTransformandAllParams) };

                SendEvent(E_EID.ClearWorkbuffers, b, (short)b.Length);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        /// <summary>
        /// Targets the resizer transform engine and clears only its transforms.
        /// </summary>
        public void ClearWBResizerTransformEngineTransformsOnly()
        {
            try
            {
                byte[] b = new byte[] { Convert.ToByte(eClearWorkBuffer.ResizerTransformEngineTransformOnly) };

                SendEvent(E_EID.ClearWorkbuffers, b, (short)b.Length);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion


        /// <summary>
        /// Exposes the auto-setup marker position, cursor, LAP and color picker keys of the state
        /// given to its constructor.
        /// </summary>
        public class KeyerAutoSetup
        {
            CplParameters.DeviceState _state;

            public IProperty X
            {
                get { return _state[E_PID.AutoSetupMarkerMotionX]; }
            }

            public IProperty Y
            {
                get { return _state[E_PID.AutoSetupMarkerMotionY]; }
            }

            public IProperty CursorEnable
            {
                get { return _state[E_PID.AutoSetupCursorEnable]; }
            }

            public IProperty SelectLAP
            {
                get { return _state[E_PID.AutoSetupSelectLAP]; }
            }

            /// <summary>
            /// Reads AutoSetupSelectLAP, the same key as SelectLAP, so both accessors return the
            /// same entry.
            /// </summary>
            public IProperty SelectLAPEnable
            {
                get { return _state[E_PID.AutoSetupSelectLAP]; }
            }

            public IProperty ColorPickerEnable
            {
                get { return _state[E_PID.EnableColorPicker]; }
            }

            public IProperty SelectCursor
            {
                get { return _state[E_PID.AutoSetupSelectCursor]; }
            }

            public IProperty TextOverLAP1Enable
            {
                get { return _state[E_PID.AutoSetupTextOverLAP1Enable]; }
            }

            public IProperty TextOverLAP2Enable
            {
                get { return _state[E_PID.AutoSetupTextOverLAP2Enable]; }
            }

            public IProperty ColorPickerAlgorithm
            {
                get { return _state[E_PID.ColorPickerAlgorithm]; }
            }

            public IProperty CursorWidth
            {
                get { return _state[E_PID.AutoSetupCursorWidth]; }
            }

            public IProperty CursorHeight
            {
                get { return _state[E_PID.AutoSetupCursorHeight]; }
            }

            internal KeyerAutoSetup(E_DID DID, CplParameters.DeviceState State)
            {
                _state = State;
            }
        }

        /// <summary>
        /// Exposes the four shadow keys (enable, clip, gain and opacity) from the state passed in.
        /// </summary>
        public class KeyerShadow
        {
            CplParameters.DeviceState _state;

            public IProperty Enable
            {
                get { return _state[E_PID.ShadowEnable]; }
            }

            public IProperty Clip
            {
                get { return _state[E_PID.ShadowClip]; }
            }

            public IProperty Gain
            {
                get { return _state[E_PID.ShadowGain]; }
            }

            public IProperty Opacity
            {
                get { return _state[E_PID.ShadowOpacity]; }
            }

            internal KeyerShadow(E_DID DID, CplParameters.DeviceState State)
            {
                _state = State;
            }
        }

        /// <summary>
        /// Exposes the pattern generator's box mask keys: size, four edges and two positioners.
        /// </summary>
        public class KeyerMask
        {
            CplParameters.DeviceState _state;

            public IProperty BoxSize
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskBoxSize]; }
            }

            public IProperty BoxMaskTop
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskTop]; }
            }

            public IProperty BoxMaskBottom
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskBottom]; }
            }

            public IProperty BoxMaskLeft
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskLeft]; }
            }

            public IProperty BoxMaskRight
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskRight]; }
            }

            public IProperty HorzPositioner
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskPositionerHorz]; }
            }

            public IProperty VertPositioner
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskPositionerVert]; }
            }

            /// <summary>
            /// Reads PatternGeneratorBoxMaskBoxSize, the same key as BoxSize, so the two accessors
            /// are interchangeable.
            /// </summary>
            public IProperty MaskBoxSize
            {
                get { return _state[E_PID.PatternGeneratorBoxMaskBoxSize]; }
            }

            internal KeyerMask(E_DID DID, CplParameters.DeviceState State)
            {
                _state = State;
            }
        }

        /// <summary>
        /// Exposes key-store fill and cut selection, grab, and per-page validity flags for two
        /// pages. It also declares its own PropertyChanged event, separate from the keyer's.
        /// </summary>
        public class KeyerKeyStore : INotifyPropertyChanged
        {
            CplParameters.DeviceState _state;

            public IProperty FillSelection
            {
                get { return _state[E_PID.KeyerSource_KeyStoreFillSelection]; }
            }

            public IProperty CutSelection
            {
                get { return _state[E_PID.KeyerSource_KeyStoreCutSelection]; }
            }

            public IProperty GrabFill
            {
                get { return _state[E_PID.KeyerSource_KeyStoreFillGrab]; }
            }

            public IProperty GrabCut
            {
                get { return _state[E_PID.KeyerSource_KeyStoreCutGrab]; }
            }

            public IProperty Page1CutValid
            {
                get { return _state[E_PID.KeyerSource_Page1CutValid]; }
            }

            public IProperty Page1FillValid
            {
                get { return _state[E_PID.KeyerSource_Page1FillValid]; }
            }

            public IProperty Page2CutValid
            {
                get { return _state[E_PID.KeyerSource_Page2CutValid]; }
            }

            public IProperty Page2FillValid
            {
                get { return _state[E_PID.KeyerSource_Page2FillValid]; }
            }

            internal KeyerKeyStore(E_DID DID, CplParameters.DeviceState State)
            {
                _state = State;
            }

            #region INotifyPropertyChanged Members

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// Copies the delegate into a local first, so a handler unsubscribing between the null
            /// check and the call cannot leave a null delegate to invoke.
            /// </summary>
            protected void OnPropertyChanged(string name)
            {
                PropertyChangedEventHandler handler = PropertyChanged;
                if (handler != null)
                {
                    handler(this, new PropertyChangedEventArgs(name));
                }
            }
            #endregion
        }

        /// <summary>
        /// Exposes the border keys. Size reads the BorderSoft key rather than one named for size.
        /// </summary>
        public class KeyerBorderline
        {
            CplParameters.DeviceState _state;

            public IProperty Type
            {
                get { return _state[E_PID.BorderType]; }
            }

            public IProperty Size
            {
                get { return _state[E_PID.BorderSoft]; }
            }

            public IProperty Opacity
            {
                get { return _state[E_PID.BorderOpacity]; }
            }

            public IProperty Angle
            {
                get { return _state[E_PID.BorderAngle]; }
            }

            internal KeyerBorderline(E_DID DID, CplParameters.DeviceState State)
            {
                _state = State;
            }
        }
    }
}
