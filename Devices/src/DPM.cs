/*
 * Builds a tree of objects over one device's parameters, so callers reach each setting by a typed
 * path such as Source.Locate.X or Kurl.PageRoll.Back.Hue. Each DPM* node keeps the same
 * DeviceState reference and owner id. Plain settings are looked up in that state by E_PID key on
 * every property get. Animatable ones are Path, Light, CornerPin, OutsideBorder or Interpolation
 * objects built from a derived device id and a slot index. The DPM constructor stores id and state
 * first, then calls the keyer or Bkgd builder chosen by METype, and last creates the parts that
 * need only id and state.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using SharedEnums;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using Devices.ksp;



namespace Devices
{
    /// <summary>
    /// Root of the tree. Every child object it creates gets its _did and _state references, so a
    /// lookup through any branch reads the same DeviceState. All public members are getter-only and
    /// nothing is rebuilt after the constructor returns.
    /// </summary>
    public class DPM : INotifyPropertyChanged
    {
        #region Private Fields

        /// <summary>
        /// Owner id passed to every child constructor. The builders also mask its low bits to
        /// derive the corner pin id and the CornerPin name.
        /// </summary>
        private E_DID _did;
        /// <summary>
        /// Set only by CreateKeyerDPM or CreateBkgdDPM, along with the other path wrappers,
        /// _lighting, cornerPin, _outsideBorder and _interpolation. When the METype is neither
        /// Keyer nor Bkgd, all of these stay null and their properties return null.
        /// </summary>
        private DPMSource _source;
        private DPMTarget _target;
        private DPMAspect _aspect;
        private DPMSkew _skew;
        private DPMPerspective _perspective;
        private DPMPostLocate _postlocate;
        /// <summary>
        /// Crop, strobe, freeze, drop shadow, glow, Kurl, defocus, output recursive and splits
        /// mirrors parts are built for every METype, after the switch in the constructor, because
        /// they need no TE id.
        /// </summary>
        private DPMCrop _crop;
        private DPMStrobe _strobe;
        private DPMFreeze _freeze;
        private Interpolation _interpolation;
        private DPMDropShadow _dropshadow;
        private DPMShadowPath _shadowpath;
        private DPMGlow _glow;
        private DPMGlowPath _glowpath;
        private DPMBlurPath _blurpath;
        private DPMKurlPath _kurlpath;
        private DPMDefocusPath _defocuspath;
        private DPMRecursivePath _recursivepath;
        private DPMSplitMirrorsPath _splitmirrorspath;
        private DPMLighting _lighting;
        private DPMKurl _kurl;
        private DefocusPage _defocus;
        private DPMOutputRecursive _outputrecursive;
        private DPMSplitsMirrors _splitsmirrors;
        /// <summary>
        /// Shared parameter store indexed by E_PID. Every IProperty getter in this file, on any
        /// nested class, resolves through this one instance, because each child stores the
        /// reference it is handed.
        /// </summary>
        private DeviceState _state;
        private DPMSkewPath _skewpath;
        private DPMCropPath _croppath;
        private DPMCornerPath _cornerpath;
        private OutsideBorder _outsideBorder;
        /// <summary>
        /// Assigned in both builders from an id made by adding the owner id's low byte to a
        /// per-kind base value.
        /// </summary>
        private CornerPin cornerPin;

        #endregion

        #region Public Properties

        /// <summary>
        /// Returns the object built in the CornerPin region of the chosen builder. It carries its
        /// own derived id and name and gets no DeviceState.
        /// </summary>
        public CornerPin CornerPin { get { return cornerPin; } }
        public DPMSkewPath SkewPath { get { return _skewpath; } }
        public DPMCropPath CropPath { get { return _croppath; } }
        public DPMCornerPath CornerPath { get { return _cornerpath; } }

        /// <summary>
        /// Source and Target are built from the same TE id. Their scalar settings differ by E_PID
        /// prefix (dpm_src_ versus dpm_tar_), and their spin paths differ by slot index.
        /// </summary>
        public DPMSource Source { get { return _source; } }

        public DPMTarget Target { get { return _target; } }

        public DPMAspect Aspect { get { return _aspect; } }

        public DPMSkew Skew { get { return _skew; } }

        public DPMPerspective Perspective { get { return _perspective; } }

        public DPMPostLocate PostLocate { get { return _postlocate; } }

        public DPMCrop Crop { get { return _crop; } }

        public DPMStrobe Strobe { get { return _strobe; } }

        /// <summary>
        /// Holds an Interpolation built from a name and an encoded id; it is not read from _state
        /// like the IProperty members below.
        /// </summary>
        public Interpolation Interpolation { get { return _interpolation; } }
     
        public DPMFreeze Freeze { get { return _freeze; } }

        public DPMDropShadow DropShadow { get { return _dropshadow; } }

        public DPMShadowPath ShadowPath { get { return _shadowpath; } }

        public DPMGlow Glow { get { return _glow; } }

        public DPMGlowPath GlowPath { get { return _glowpath; } }

        public DPMBlurPath BlurPath { get { return _blurpath; } }

        public DPMKurlPath KurlPath { get { return _kurlpath; } }

        public DPMSplitMirrorsPath SplitMirrorsPath { get { return _splitmirrorspath; } }

        /// <summary>
        /// Built from two encoded ids, one per Encode overload, in the OutsideBorder region of each
        /// builder.
        /// </summary>
        public OutsideBorder OutsideBorder { get { return _outsideBorder; } }

        public DPMDefocusPath DefocusPath { get { return _defocuspath; } }

        public DPMRecursivePath RecursivePath { get { return _recursivepath; } }

        /// <summary>
        /// Holds the shadow color and a collection of four DPMLight entries; null when no builder
        /// ran.
        /// </summary>
        public DPMLighting Lighting { get { return _lighting; } }

        public DPMKurl Kurl { get { return _kurl; } }

        public DefocusPage Defocus { get { return _defocus; } }

        public DPMOutputRecursive OutputRecursive { get { return _outputrecursive; } }

        public DPMSplitsMirrors SplitsMirrors { get { return _splitsmirrors; } }

        /// <summary>
        /// These top-level getters index _state on every call instead of caching, so each returns
        /// whatever the store holds for that E_PID at that moment. The same pattern holds for every
        /// IProperty getter in the nested classes.
        /// </summary>
        public IProperty Size { get { return _state[E_PID.dpm_size]; } }
        /// <summary>
        /// Enable and each Enable* flag below are separate E_PID entries. Nothing in this class
        /// links them, so reading or changing one does not touch another through DPM.
        /// </summary>
        public IProperty Enable { get { return _state[E_PID.dpm_enable]; } }
        public IProperty EnableInternal { get { return _state[E_PID.dpm_enable_internal]; } }
        public IProperty EnableFullRoster { get { return _state[E_PID.dpm_enable_FullRoster]; } }
        public IProperty EnableGlobalAssign { get { return _state[E_PID.dpm_enable_GlobalAssign]; } }
        public IProperty EnableEasyCube { get { return _state[E_PID.dpm_enable_EasyCube]; } }
        public IProperty EnableFrontVerticalReverse { get { return _state[E_PID.dpm_enable_FrontVerticalReverse]; } }
        public IProperty EnableFrontHorizontalReverse { get { return _state[E_PID.dpm_enable_FrontHorizontalReverse]; } }
        public IProperty EnableBackVerticalReverse { get { return _state[E_PID.dpm_enable_BackVerticalReverse]; } }
        public IProperty EnableBackHorizontalReverse { get { return _state[E_PID.dpm_enable_BackHorizontalReverse]; } }

        #endregion

        #region DPM Object Constructor
        /// <summary>
        /// Needs the device kind, the owner id and the shared state. The kind decides which TE ids
        /// feed the path objects and how the corner pin, outside border and interpolation ids are
        /// encoded.
        /// </summary>
        internal DPM(METype type, E_DID DID, DeviceState State)
        {
            // Both fields must be set before the switch, because the builders pass _did and
            // _state, not their own parameters, to every child. Moving these two lines below the
            // switch would hand a null state and a default id to all path wrappers.
            _did = DID;
            _state = State;
            // Only METype.Keyer and METype.Bkgd are handled. Both builders fill the same set of
            // fields in the same order and differ only in the ids they pass.
            switch (type)
            {
                case METype.Keyer:
                    CreateKeyerDPM(DID, State);
                    break;
                case METype.Bkgd:
                    CreateBkgdDPM(DID, State);
                    break;
                // Any other METype falls through without error. Source, Target, Aspect, Lighting,
                // CornerPin, OutsideBorder, Interpolation and all *Path properties then return
                // null, so callers must check before use.
                default:
                    break;
            }
            // These nine parts take only id and state, so they are built the same way for every
            // METype, including the default case.
            _crop = new DPMCrop(_did, _state);
            _strobe = new DPMStrobe(_did, _state);
            _freeze = new DPMFreeze(_did, _state);
            _dropshadow = new DPMDropShadow(_did, _state);
            _glow = new DPMGlow(_did, _state);
            _kurl = new DPMKurl(_did, _state);
            _defocus = new DefocusPage(_did, _state);
            _outputrecursive = new DPMOutputRecursive(_did, _state);
            _splitsmirrors = new DPMSplitsMirrors(_did, _state);
        }

        /// <summary>
        /// Fills the id-dependent fields for a Bkgd device. Motion paths for source, target,
        /// aspect, skew, perspective and post locate share dev_BkgdMixEffectDPM_PGM4, and the
        /// effect paths share dev_BkgdMixEffect_TE. Each Path is then told apart only by the label
        /// and index its wrapper class passes.
        /// </summary>
        private void CreateBkgdDPM(E_DID DID, DeviceState State)
        {
            #region Path and Axe
            // On this TE id, Source and Target each use index 0 for Locate, 1 for Rotate and 0 for
            // Axis. Source spin takes 2–4, target spin 5–7, aspect 8, perspective 9 and post
            // locate 10. DPMSkew also passes 2–4 on this same id.
            _source = new DPMSource(_did, _state, E_DID.dev_BkgdMixEffectDPM_PGM4);
            _target = new DPMTarget(_did, _state, E_DID.dev_BkgdMixEffectDPM_PGM4);
            _aspect = new DPMAspect(_did, _state, E_DID.dev_BkgdMixEffectDPM_PGM4);
            _skew = new DPMSkew(_did, _state, E_DID.dev_BkgdMixEffectDPM_PGM4);
            _perspective = new DPMPerspective(_did, _state, E_DID.dev_BkgdMixEffectDPM_PGM4);
            _postlocate = new DPMPostLocate(_did, _state, E_DID.dev_BkgdMixEffectDPM_PGM4);
            // Lighting gets two ids. The Light one feeds all four DPMLight entries, and the
            // HitSwitch one feeds only the shadow color.
            _lighting = new DPMLighting(_did, _state, E_DID.dev_BkgdMixEffectLight_TE, E_DID.dev_BkgdMixEffectHitSwitch_TE);
            // All effect path wrappers from here to the end of the region take this one TE id.
            // Apart from the label, their fixed index constants are the only thing that differs
            // between them: blur 7, Kurl 8, glow 15, shadow 6, defocus 16, splits mirrors 9,
            // recursive 17, skew 3, crop 4, corner 18.
            _blurpath = new DPMBlurPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _kurlpath = new DPMKurlPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _glowpath = new DPMGlowPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _shadowpath = new DPMShadowPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _defocuspath = new DPMDefocusPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _splitmirrorspath = new DPMSplitMirrorsPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _recursivepath = new DPMRecursivePath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _skewpath = new DPMSkewPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _croppath = new DPMCropPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);
            _cornerpath = new DPMCornerPath(_did, _state, E_DID.dev_BkgdMixEffect_TE);

            #endregion

            #region CornerPin

            // Reused for the corner pin, outside border and interpolation names in turn. Each
            // string.Format overwrites it before the object that uses it is built.
            string str;

            // Adds the owner id's low byte to the Bkgd corner pin base; the 0 * 0x10000 term is
            // zero. For an owner id whose low byte is 0x23, the result is the base value plus 35.
            E_DID dcornerpin = (E_DID)(((int)E_DID.dev_BkgdMixEffectCornerPin_PGM4 + (((int)(DID)) & 0xFF)) + (0 * 0x10000));

            // Combines the id's low nibble with bits 4–7 left in place, both printed in decimal. A
            // low byte of 0x23 gives 3 and 0x20 = 32, so the name is "CornerPinME332".
            str = string.Format("CornerPinME{0}{1}", ((int)(_did)) & 0xF, ((int)(_did)) & 0xF0);

            cornerPin = new CornerPin(str, dcornerpin);

            #endregion

            #region OutsideBorder

            int level, index;

            // Fills level and index from DID through out parameters. The last argument is false
            // here and also in the keyer builder's GetKeyerID call.
            CPLHelper.GetBkgdID(DID, out level, out index, false);

            // Casting index to TEChannelIDType selects the TE channel Encode overload. This
            // builder adds 80 to the encoded value, while the keyer builder uses its encoded value
            // unchanged.
            E_DID dout = (E_DID)(CPLDeviceIdEncoder.Encode((eLogicalMEId)level, (TEChannelIDType)index, default(eEMemLevel)) + 80);

            // The same index, cast to BkgdIDType, picks a different Encode overload. So dout and
            // dlev come from the same level and index through different encodings, and dlev gets
            // no offset.
            E_DID dlev = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)level, (BkgdIDType)index, default(eEMemLevel));

            // Digits are joined with no separator, so level 1 and index 2 give "KeyerTransform12".
            // The Bkgd builder uses the same KeyerTransform prefix as the keyer builder.
            str = string.Format("KeyerTransform{0}{1}", level, index);

            _outsideBorder = new OutsideBorder(str, dout, dlev);

            #endregion

            #region Interpolation

            // Same expression as dout, including the + 80, so the interpolation object and the
            // outside border receive equal ids.
            E_DID dinter = (E_DID)(CPLDeviceIdEncoder.Encode((eLogicalMEId)level, (TEChannelIDType)index, default(eEMemLevel)) + 80);

            // Example: level 0 and index 3 give "KeyerInterpolation03".
            str = string.Format("KeyerInterpolation{0}{1}", level, index);

            _interpolation = new Interpolation(str, dinter);

            #endregion
        }

        /// <summary>
        /// Keyer counterpart of CreateBkgdDPM. It sets the same fields in the same order, and each
        /// wrapper class uses the same index constants. Here the DPM paths use
        /// dev_KeyerDownstreamKeyDPM_PGM4 and the effect paths use
        /// dev_KeyerDownstreamKeyLightAndRecursive_TE.
        /// </summary>
        private void CreateKeyerDPM(E_DID DID, DeviceState State)
        {
            #region Keyer DPM initialization

            _source = new DPMSource(_did, _state, E_DID.dev_KeyerDownstreamKeyDPM_PGM4);
            _target = new DPMTarget(_did, _state, E_DID.dev_KeyerDownstreamKeyDPM_PGM4);
            _aspect = new DPMAspect(_did, _state, E_DID.dev_KeyerDownstreamKeyDPM_PGM4);
            _skew = new DPMSkew(_did, _state, E_DID.dev_KeyerDownstreamKeyDPM_PGM4);
            _perspective = new DPMPerspective(_did, _state, E_DID.dev_KeyerDownstreamKeyDPM_PGM4);
            _postlocate = new DPMPostLocate(_did, _state, E_DID.dev_KeyerDownstreamKeyDPM_PGM4);
            // As in the Bkgd builder, lighting takes separate Light and HitSwitch TE ids instead
            // of the shared effect id used by the wrappers that follow.
            _lighting = new DPMLighting(_did, _state, E_DID.dev_KeyerDownstreamKeyLight_TE, E_DID.dev_KeyerDownstreamKeyHitSwitch_TE);
            _blurpath = new DPMBlurPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _kurlpath = new DPMKurlPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _glowpath = new DPMGlowPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _shadowpath = new DPMShadowPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _defocuspath = new DPMDefocusPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _splitmirrorspath = new DPMSplitMirrorsPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _recursivepath = new DPMRecursivePath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _skewpath = new DPMSkewPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _croppath = new DPMCropPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);
            _cornerpath = new DPMCornerPath(_did, _state, E_DID.dev_KeyerDownstreamKeyLightAndRecursive_TE);

            #endregion

            #region CornerPin

            string str;

            // Same low-byte arithmetic as the Bkgd builder, on the keyer corner pin base and
            // without the zero term. The name is built the same way, so a keyer DPM and a Bkgd DPM
            // whose ids share a low byte get the same CornerPin name with different ids.
            E_DID dcornerpin = (E_DID)((int)E_DID.dev_KeyerDownstreamKeyCornerPin_PGM4 + ((int)DID & 0xFF));

            str = string.Format("CornerPinME{0}{1}", ((int)(_did)) & 0xF, ((int)(_did)) & 0xF0);

            cornerPin = new CornerPin(str, dcornerpin);

            #endregion

            #region OutsideBorder

            int level, type;

            // Fills level and type from DID. type is then cast to TEChannelIDType and to
            // KeyerIDType to reach two Encode overloads.
            CPLHelper.GetKeyerID(DID, out level, out type, false);

            // No offset is added, unlike the + 80 in the Bkgd builder.
            E_DID dout = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)level, (TEChannelIDType)type, default(eEMemLevel));

            // Passes ePathGroupMEKeyer.Transform as the third Encode argument, where the Bkgd
            // builder passes default(eEMemLevel). The KeyerIDType cast selects the overload that
            // accepts it.
            E_DID dlev = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)level, (KeyerIDType)type, ePathGroupMEKeyer.Transform);

            // Example: level 2 and type 1 give "KeyerTransform21".
            str = string.Format("KeyerTransform{0}{1}", level, type);

            _outsideBorder = new OutsideBorder(str, dout, dlev);

            #endregion

            #region Interpolation

            // Same value as dout in this builder, so border and interpolation share one id here
            // too.
            E_DID dinter = (E_DID)CPLDeviceIdEncoder.Encode((eLogicalMEId)level, (TEChannelIDType)type, default(eEMemLevel));

            str = string.Format("KeyerInterpolation{0}{1}", level, type);

            _interpolation = new Interpolation(str, dinter);

            #endregion
        }
        #endregion

        #region Implementation of INotifyPropertyChanged

        /// <summary>
        /// Required by INotifyPropertyChanged. No member of this class raises it, so bindings to
        /// DPM's getter-only properties get no change events from DPM itself.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected and virtual, so subclasses can raise the event by name or change how it is
        /// raised.
        /// </summary>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copying the delegate to a local first means that a handler removed between the null
            // check and the call cannot cause a NullReferenceException.
            var handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region DPMLighting
        /// <summary>
        /// Groups the shadow color and four lights. Each DPMLight is built from the Light TE id and
        /// its position 0–3, while the shadow color uses the HitSwitch TE id.
        /// </summary>
        public class DPMLighting
        {
            #region Private Fields

            private E_DID _did;
            private DPMShadowColor _shadowcolor;
            /// <summary>
            /// ObservableCollection raises CollectionChanged on Add or Remove. The constructor
            /// fills it with four lights and nothing in this class changes it afterwards.
            /// </summary>
            private ObservableCollection<DPMLight> _lights;
            private DeviceState _state;

            #endregion

            #region Public Properties

            /// <summary>
            /// Read from the shared state like other scalar settings, unlike the shadow color
            /// itself, which is a Light object.
            /// </summary>
            public IProperty ShadIntensity { get { return _state[E_PID.dpm_shadowcolor_intensity]; } }
            public ObservableCollection<DPMLight> Lights { get { return _lights; } }
            public DPMShadowColor ShadowColor { get { return _shadowcolor; } }
            #endregion

            #region DPMLighting Constructor

            /// <summary>
            /// The order of the Add calls matters: position i holds the light built with
            /// lightSource i, so Lights[2] carries labels starting "Light 3".
            /// </summary>
            internal DPMLighting(E_DID DID, DeviceState State, E_DID DIDLightTE, E_DID DIDShadowTE)
            {
                _did = DID;
                _state = State;
                // The HitSwitch id is cast to int here because DPMShadowColor takes an int, while
                // DPMLight takes an E_DID and casts inside its own constructor.
                _shadowcolor = new DPMShadowColor(_did, (int)DIDShadowTE, _state);
                _lights = new ObservableCollection<DPMLight>();
                _lights.Add(new DPMLight(_did, _state, DIDLightTE, 0));
                _lights.Add(new DPMLight(_did, _state, DIDLightTE, 1));
                _lights.Add(new DPMLight(_did, _state, DIDLightTE, 2));
                _lights.Add(new DPMLight(_did, _state, DIDLightTE, 3));
            }
            #endregion

            #region DPMShadowColor

            /// <summary>
            /// Wraps a single Light labelled "Lighting Shadow Color", always at index 0 of the id
            /// it receives.
            /// </summary>
            public class DPMShadowColor
            {
                #region Private Fields

                private Light _shadowcolor;
                private E_DID _did;
                private DeviceState _state;

                #endregion
                #region Public Properties

                public Light ShadowColor { get { return _shadowcolor; } }
                #endregion

                #region Constructor DPMShadowColor

                /// <summary>
                /// The Light is built from the label, the owner id, DIDTE and index 0; the stored
                /// _state is not read.
                /// </summary>
                internal DPMShadowColor(E_DID DID, int DIDTE, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    _shadowcolor = new Light("Lighting Shadow Color", _did, DIDTE, 0);
                }
                #endregion
            }
            #endregion

            #region DPMLight
            /// <summary>
            /// One light source: a Path and three Light objects, all labelled with the 1-based
            /// number lightSource + 1.
            /// </summary>
            public class DPMLight
            {
                #region Private Fields

                private Light _lightcolor;
                private Light _flarecolor;
                private E_DID _did;
                private DeviceState _state;
                private Path _path;
                private Light _light;

                #endregion
                #region Public Properties

                public Path Path { get { return _path; } }
                public Light Light { get { return _light; } }
                public Light LightColor { get { return _lightcolor; } }
                public Light FlareColor { get { return _flarecolor; } }
                #endregion

                #region Constructor DPMLight

                /// <summary>
                /// DPMLighting passes 0 to 3. The value goes unchanged as the index to all four
                /// objects and is shifted by one only in the labels.
                /// </summary>
                public DPMLight(E_DID DID, DeviceState State, E_DID DIDTE, int lightSource)
                {
                    _did = DID;
                    _state = State;
                    // The Path and the intensity Light use DIDTE itself. For lightSource 0 the
                    // labels are "Light 1 Path" and "Light 1 Independent Flare Intensity".
                    _path = new Path(String.Format("Light {0} Path", lightSource + 1), _did, (int)DIDTE, lightSource);
                    _light = new Light(String.Format("Light {0} Independent Flare Intensity", lightSource + 1), _did, (int)DIDTE, lightSource);
                    // Adds 1 << 24 (16777216) to the TE id. The color Light uses this sum and the
                    // flare color adds a further 1 << 12 (4096), so for a TE id value D, color
                    // gets D + 16777216 and flare gets D + 16781312.
                    int did = (int)DIDTE + (1 << 24);
                    _lightcolor = new Light(String.Format("Light {0} Color", lightSource + 1), _did, did, lightSource);
                    _flarecolor = new Light(String.Format("Light {0} Flare Color", lightSource + 1), _did, did + (1 << 12), lightSource);
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region DPMSource
        /// <summary>
        /// Groups locate, rotate, spin and axis parts. All of them read dpm_src_* keys and build
        /// paths on the same TE id. DPMTarget mirrors this class with dpm_tar_* keys and spin
        /// indexes 5–7.
        /// </summary>
        public class DPMSource
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private DPMLocate _locate;
            private DPMRotate _rotate;
            private DPMSpin _spin;
            private DPMAxis _axis;


            #endregion
            #region Public Properties

            public DPMLocate Locate { get { return _locate; } }
            public DPMRotate Rotate { get { return _rotate; } }
            public DPMSpin Spin { get { return _spin; } }
            public DPMAxis Axis { get { return _axis; } }
            #endregion

            #region Constructor DPMSource

            /// <summary>
            /// Each child gets the same TEPathDID. Only the label and index each child passes to
            /// Path separate them.
            /// </summary>
            internal DPMSource(E_DID DID, DeviceState State, E_DID TEPathDID)
            {
                _did = DID;
                _state = State;
                _locate = new DPMLocate(_did, _state, TEPathDID);
                _rotate = new DPMRotate(_did, _state, TEPathDID);
                _spin = new DPMSpin(_did, _state, TEPathDID);
                _axis = new DPMAxis(_did, _state, TEPathDID);
            }

            #endregion
            #region DPMLocate

            /// <summary>
            /// X, Y and Z come from dpm_src_locate_* in the shared state. The path is labelled
            /// "Locate" and uses index 0 on the TE id.
            /// </summary>
            public class DPMLocate
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;
                private Path _path;

                #endregion
                #region Public Properties

                public IProperty X { get { return _state[E_PID.dpm_src_locate_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_src_locate_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_src_locate_z]; } }
                public Path Path { get { return _path; } }
                #endregion

                #region Constructor DPMSourceLocate

                internal DPMLocate(E_DID DID, DeviceState State, E_DID TEPathDID)
                {
                    _did = DID;
                    _state = State;
                    _path = new Path("Locate", _did, (int)TEPathDID, 0);
                }
                #endregion
            }
            #endregion
            #region DPMRotate
            /// <summary>
            /// Same shape as DPMLocate, with dpm_src_rotate_* keys and path index 1.
            /// </summary>
            public class DPMRotate
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;
                private Path _path;

                #endregion
                #region Public Properties

                public IProperty X { get { return _state[E_PID.dpm_src_rotate_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_src_rotate_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_src_rotate_z]; } }
                public Path Path { get { return _path; } }
                #endregion

                #region Constructor DPMSourceRotate
                internal DPMRotate(E_DID DID, DeviceState State, E_DID TEPathDID)
                {
                    _did = DID;
                    _state = State;
                    _path = new Path("Rotate", _did, (int)TEPathDID, 1);
                }
                #endregion
            }
            #endregion
            #region DPMSpin

            /// <summary>
            /// Holds one path per axis, at indexes 2, 3 and 4. The target spin uses 5, 6 and 7 on
            /// the same TE id, and DPMSkew also passes 2, 3 and 4 on that id.
            /// </summary>
            public class DPMSpin
            {
                #region Private Fields

                private E_DID _did;
                private Path _pathSX;
                private Path _pathSY;
                private Path _pathSZ;
                private DeviceState _state;


                #endregion
                #region Public Properties

                /// <summary>
                /// Scalar spin values come from state; the three Path objects below animate them
                /// separately.
                /// </summary>
                public IProperty X { get { return _state[E_PID.dpm_src_spin_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_src_spin_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_src_spin_z]; } }

                public Path PathSX { get { return _pathSX; } }
                public Path PathSY { get { return _pathSY; } }
                public Path PathSZ { get { return _pathSZ; } }
                #endregion

                #region Constructor DPMSourceSpin
                internal DPMSpin(E_DID DID, DeviceState State, E_DID TEPathDID)
                {
                    _did = DID;
                    _state = State;
                    _pathSX = new Path("Spin Source X", _did, (int)TEPathDID, 2);
                    _pathSY = new Path("Spin Source Y", _did, (int)TEPathDID, 3);
                    _pathSZ = new Path("Spin Source Z", _did, (int)TEPathDID, 4);
                }
                #endregion
            }
            #endregion
            #region DPMSourceAxis

            /// <summary>
            /// Its path is built with the label "Axis" and index 0, the same TE id and index as
            /// DPMLocate's "Locate" path; only the label differs.
            /// </summary>
            public class DPMAxis
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;
                private Path _path;

                #endregion
                #region Public Properties

                public IProperty X { get { return _state[E_PID.dpm_src_axis_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_src_axis_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_src_axis_z]; } }
                public Path Path { get { return _path; } }
                #endregion

                #region Constructor DPMSourceAxis

                internal DPMAxis(E_DID DID, DeviceState State, E_DID TEPathDID)
                {

                    _did = DID;
                    _state = State;
                    _path = new Path("Axis", _did, (int)TEPathDID, 0);
                }

                #endregion
            }
            #endregion
        }
        #endregion
        #region DPMTarget

        /// <summary>
        /// Built like DPMSource, but every scalar reads a dpm_tar_* key and the spin paths use
        /// indexes 5 to 7. The nested class names repeat DPMSource's, so code outside must qualify
        /// them, as in DPMTarget.DPMLocate.
        /// </summary>
        public class DPMTarget
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private DPMLocate _locate;
            private DPMRotate _rotate;
            private DPMSpin _spin;
            private DPMAxis _axis;

            #endregion
            #region Public Properties

            public DPMLocate Locate { get { return _locate; } }
            public DPMRotate Rotate { get { return _rotate; } }
            public DPMSpin Spin { get { return _spin; } }
            public DPMAxis Axis { get { return _axis; } }
            #endregion

            #region Constructor Target

            /// <summary>
            /// Gets the same TEPathDID as DPMSource from the builder, so the index values alone
            /// keep target spin paths apart from source spin paths.
            /// </summary>
            internal DPMTarget(E_DID DID, DeviceState State, E_DID TEPathDID)
            {
                _did = DID;
                _state = State;
                _locate = new DPMLocate(_did, _state, TEPathDID);
                _rotate = new DPMRotate(_did, _state, TEPathDID);
                _spin = new DPMSpin(_did, _state, TEPathDID);
                _axis = new DPMAxis(_did, _state, TEPathDID);
            }

            #endregion
            #region DPMTargetLocate
            /// <summary>
            /// Index 0 path labelled "Locate", the same label, TE id and index as the source locate
            /// path; only the E_PID keys of X, Y and Z differ.
            /// </summary>
            public class DPMLocate
            {
                #region Private Fields

                private E_DID _did;
                private Path _path;
                private DeviceState _state;

                #endregion
                #region Public Properties

                public IProperty X { get { return _state[E_PID.dpm_tar_locate_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_tar_locate_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_tar_locate_z]; } }
                public Path Path { get { return _path; } }
                #endregion

                #region Constructor DPMTargetLocate

                internal DPMLocate(E_DID DID, DeviceState State, E_DID TEPathDID)
                {
                    _did = DID;
                    _state = State;
                    _path = new Path("Locate", _did, (int)TEPathDID, 0);
                }
                #endregion
            }
            #endregion
            #region DPMTargetRotate
            /// <summary>
            /// Path index 1 with label "Rotate", matching DPMSource.DPMRotate on the same TE id.
            /// </summary>
            public class DPMRotate
            {
                #region Private Fields

                private E_DID _did;
                private Path _path;
                private DeviceState _state;

                #endregion
                #region Public Properties

                public IProperty X { get { return _state[E_PID.dpm_tar_rotate_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_tar_rotate_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_tar_rotate_z]; } }
                public Path Path { get { return _path; } }
                #endregion

                #region Constructor DPMTargetRotate

                internal DPMRotate(E_DID DID, DeviceState State, E_DID TEPathDID)
                {
                    _did = DID;
                    _state = State;
                    _path = new Path("Rotate", _did, (int)TEPathDID, 1);
                }
                #endregion
            }
            #endregion
            #region DPMTargetSpin
            /// <summary>
            /// Target spin paths take indexes 5, 6 and 7, after the source spin's 2, 3 and 4.
            /// </summary>
            public class DPMSpin
            {
                #region Private Fields

                private E_DID _did;
                private Path _pathTX;
                private Path _pathTY;
                private Path _pathTZ;
                private DeviceState _state;

                #endregion
                #region Public Properties

                public IProperty X { get { return _state[E_PID.dpm_tar_spin_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_tar_spin_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_tar_spin_z]; } }

                public Path PathTX { get { return _pathTX; } }
                public Path PathTY { get { return _pathTY; } }
                public Path PathTZ { get { return _pathTZ; } }
                #endregion

                #region Constructor DPMTargetSpin

                internal DPMSpin(E_DID DID, DeviceState State, E_DID TEPathDID)
                {
                    _did = DID;
                    _state = State;
                    _pathTX = new Path("Spin Target X", _did, (int)TEPathDID, 5);
                    _pathTY = new Path("Spin Target Y", _did, (int)TEPathDID, 6);
                    _pathTZ = new Path("Spin Target Z", _did, (int)TEPathDID, 7);
                }
                #endregion
            }
            #endregion
            #region DPMTargetAxis
            /// <summary>
            /// Also index 0 with the label "Axis", as in DPMSource.DPMAxis.
            /// </summary>
            public class DPMAxis
            {
                #region Private Fields

                private E_DID _did;
                private Path _path;
                private DeviceState _state;

                #endregion
                #region Public Properties

                public IProperty X { get { return _state[E_PID.dpm_tar_axis_x]; } }
                public IProperty Y { get { return _state[E_PID.dpm_tar_axis_y]; } }
                public IProperty Z { get { return _state[E_PID.dpm_tar_axis_z]; } }
                public Path Path { get { return _path; } }
                #endregion

                #region Constructor DPMTargetAxis
                internal DPMAxis(E_DID DID, DeviceState State, E_DID TEPathDID)
                {
                    _did = DID;
                    _state = State;
                    _path = new Path("Axis", _did, (int)TEPathDID, 0);
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region DPMAspect
        /// <summary>
        /// X, Y and Ratio are separate state entries. The single path is index 8 on the DPM TE id;
        /// DPMKurlPath also passes 8, but on the effect TE id.
        /// </summary>
        public class DPMAspect
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;

            #endregion
            #region Public Properties

            public IProperty X { get { return _state[E_PID.dpm_aspect_X]; } }
            public IProperty Y { get { return _state[E_PID.dpm_aspect_Y]; } }
            public IProperty Ratio { get { return _state[E_PID.dpm_aspect_Ratio]; } }
            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMAspect

            internal DPMAspect(E_DID DID, DeviceState State, E_DID TEPathDID)
            {
                _did = DID;
                _state = State;
                _path = new Path("Aspect", _did, (int)TEPathDID, 8);
            }
            #endregion
        }
        #endregion
        #region DPMSkew
        /// <summary>
        /// Exposes X and Y from state but three paths, X, Y and Z, at indexes 2–4; there is no Z
        /// scalar. DPMSkewPath is a separate path at index 3 on the effect TE id.
        /// </summary>
        public class DPMSkew
        {
            #region Private Fields

            private E_DID _did;
            private Path _pathX;
            private Path _pathY;
            private Path _pathZ;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty X { get { return _state[E_PID.dpm_skew_X]; } }
            public IProperty Y { get { return _state[E_PID.dpm_skew_Y]; } }
            public Path PathX { get { return _pathX; } }
            public Path PathY { get { return _pathY; } }
            public Path PathZ { get { return _pathZ; } }
            #endregion

            #region Constructor DPMSkew

            internal DPMSkew(E_DID DID, DeviceState State, E_DID TEPathDID)
            {
                _did = DID;
                _state = State;
                _pathX = new Path("Skew X", _did, (int)TEPathDID, 2);
                _pathY = new Path("Skew Y", _did, (int)TEPathDID, 3);
                _pathZ = new Path("Skew Z", _did, (int)TEPathDID, 4);
            }

            #endregion
        }
        #endregion
        #region DPMPerspective
        /// <summary>
        /// Index 9 on the DPM TE id; DPMSplitMirrorsPath also passes 9, but on the effect TE id.
        /// </summary>
        public class DPMPerspective
        {
            #region Private Fields

            private E_DID _did;
            private Path _path;
            private DeviceState _state;

            #endregion
            #region Public Properties

            public IProperty X { get { return _state[E_PID.dpm_perspective_X]; } }
            public IProperty Y { get { return _state[E_PID.dpm_perspective_Y]; } }
            public IProperty Ratio { get { return _state[E_PID.dpm_perspective_Ratio]; } }
            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMPerspective
            internal DPMPerspective(E_DID DID, DeviceState State, E_DID TEPathDID)
            {
                _did = DID;
                _state = State;
                _path = new Path("Perspective", _did, (int)TEPathDID, 9);
            }
            #endregion
        }
        #endregion
        #region DPMPostLocate
        /// <summary>
        /// Index 10, the highest index used on the DPM TE id in this file. Scale is read from
        /// dpm_postlocate_Scale like X and Y.
        /// </summary>
        public class DPMPostLocate
        {
            #region Private Fields

            private E_DID _did;
            private Path _path;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty X { get { return _state[E_PID.dpm_postlocate_X]; } }
            public IProperty Y { get { return _state[E_PID.dpm_postlocate_Y]; } }
            public IProperty Scale { get { return _state[E_PID.dpm_postlocate_Scale]; } }
            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMPostLocate
            internal DPMPostLocate(E_DID DID, DeviceState State, E_DID TEPathDID)
            {
                _did = DID;
                _state = State;
                _path = new Path("Post Locate", _did, (int)TEPathDID, 10);
            }
            #endregion
        }
        #endregion
        #region DPMCrop
        /// <summary>
        /// Built for every METype. Edges and enable come from dpm_crop_* keys, and the motion path
        /// settings come from motion_Crop_Motion_Path_* keys, all in the same state. The crop's
        /// animation Path lives in DPMCropPath.
        /// </summary>
        public class DPMCrop
        {
            #region Private Fields

            private E_DID _did;
            private DPMSoftness _softness;
            private DeviceState _state;


            #endregion
            #region Public Properties
            public IProperty Enable { get { return _state[E_PID.dpm_crop_enable]; } }
            public IProperty Top { get { return _state[E_PID.dpm_crop_edge_top]; } }
            public IProperty Bottom { get { return _state[E_PID.dpm_crop_edge_bottom]; } }
            public IProperty Left { get { return _state[E_PID.dpm_crop_edge_left]; } }
            public IProperty Right { get { return _state[E_PID.dpm_crop_edge_right]; } }
            /// <summary>
            /// These five path settings are plain state properties, not a Path object, and do not
            /// change with the METype.
            /// </summary>
            public IProperty PathType { get { return _state[E_PID.motion_Crop_Motion_Path_Type]; } }
            public IProperty PathBias { get { return _state[E_PID.motion_Crop_Motion_Path_Bias]; } }
            public IProperty PathContinuity { get { return _state[E_PID.motion_Crop_Motion_Path_Continuity]; } }
            public IProperty PathHoldOn { get { return _state[E_PID.motion_Crop_Motion_Path_HoldOn]; } }
            public IProperty PathTension { get { return _state[E_PID.motion_Crop_Motion_Path_Tension]; } }
            public DPMSoftness Softness { get { return _softness; } }
            #endregion

            #region Constructor DPMCrop

            internal DPMCrop(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
                _softness = new DPMSoftness(_did, _state);
            }
            #endregion
            #region DPMSoftness

            /// <summary>
            /// Four soft-edge values under dpm_crop_soft_* keys, matching the Top, Bottom, Left and
            /// Right of the crop itself.
            /// </summary>
            public class DPMSoftness
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;


                #endregion
                #region Public Properties

                public IProperty Top { get { return _state[E_PID.dpm_crop_soft_top]; } }
                public IProperty Bottom { get { return _state[E_PID.dpm_crop_soft_bottom]; } }
                public IProperty Left { get { return _state[E_PID.dpm_crop_soft_left]; } }
                public IProperty Right { get { return _state[E_PID.dpm_crop_soft_right]; } }
                #endregion

                #region Constructor DPMSoftness

                internal DPMSoftness(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region DPMStrobe
        /// <summary>
        /// State lookups only, with no path or derived id.
        /// </summary>
        public class DPMStrobe
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty Enable { get { return _state[E_PID.dpm_strobe_enable]; } }
            public IProperty FreezeOnPercent { get { return _state[E_PID.dpm_strobe_freezeOnPercent]; } }
            public IProperty CycleTime { get { return _state[E_PID.dpm_strobe_cycleTime]; } }
            #endregion

            #region Constructor DPMStrobe

            internal DPMStrobe(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion
        }
        #endregion
        #region DPMFreeze
        /// <summary>
        /// The key dpm_freeze_state is also returned by DPMKurl.State, so both properties return
        /// the IProperty stored under one key.
        /// </summary>
        public class DPMFreeze
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty State { get { return _state[E_PID.dpm_freeze_state]; } }
            public IProperty Selection { get { return _state[E_PID.dpm_freeze_selection]; } }
            public IProperty Display { get { return _state[E_PID.dpm_freeze_display]; } }
            #endregion

            #region Constructor DPMFreeze

            internal DPMFreeze(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion
        }
        #endregion

        #region DPMDropShadow
        /// <summary>
        /// Offset, scale, opacity, softness, hue, saturation and brightness are scalar state
        /// entries; the Crop child adds its own edges and softness.
        /// </summary>
        public class DPMDropShadow
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private DPMDropShadowCrop _dropshadowcrop;


            #endregion
            #region Public Properties
            public DPMDropShadowCrop Crop { get { return _dropshadowcrop; } }
            public IProperty Enable { get { return _state[E_PID.dpm_dropShadow_enable]; } }
            public IProperty X { get { return _state[E_PID.dpm_dropShadow_x]; } }
            public IProperty Y { get { return _state[E_PID.dpm_dropShadow_y]; } }
            public IProperty Scale { get { return _state[E_PID.dpm_dropShadow_scale]; } }
            public IProperty Opacity { get { return _state[E_PID.dpm_dropShadow_opacity]; } }
            public IProperty Softness { get { return _state[E_PID.dpm_dropShadow_softness]; } }
            public IProperty Hue { get { return _state[E_PID.dpm_dropShadow_hue]; } }
            public IProperty Saturation { get { return _state[E_PID.dpm_dropShadow_saturation]; } }
            public IProperty Brightness { get { return _state[E_PID.dpm_dropShadow_brightness]; } }
            #endregion

            #region Constructor DPMDropShadow


            internal DPMDropShadow(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
                _dropshadowcrop = new DPMDropShadowCrop(_did, _state);
            }
            #endregion

            #region DPMDropShadowCrop

            /// <summary>
            /// Nested inside DPMDropShadow; its first property is named State and reads
            /// dpm_dropShadowCrop_state.
            /// </summary>
            public class DPMDropShadowCrop
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;
                private DPMDropShadowCropSoftness _softness;

                #endregion
                #region Public Properties

                public IProperty State { get { return _state[E_PID.dpm_dropShadowCrop_state]; } }
                public IProperty Top { get { return _state[E_PID.dpm_dropShadowCrop_top]; } }
                public IProperty Bottom { get { return _state[E_PID.dpm_dropShadowCrop_bottom]; } }
                public IProperty Left { get { return _state[E_PID.dpm_dropShadowCrop_left]; } }
                public IProperty Right { get { return _state[E_PID.dpm_dropShadowCrop_right]; } }
                public DPMDropShadowCropSoftness Softness { get { return _softness; } }
                #endregion

                #region Constructor DPMDropShadowCrop

                internal DPMDropShadowCrop(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                    // The softness child gets the same id and state, so its four edges live in the
                    // same store as the crop edges.
                    _softness = new DPMDropShadowCropSoftness(_did, _state);
                }
                #endregion

                #region DPMDropShadowCropSoftness

                public class DPMDropShadowCropSoftness
                {
                    #region Private Fields

                    private E_DID _did;
                    private DeviceState _state;

                    #endregion
                    #region Public Properties

                    public IProperty Top { get { return _state[E_PID.dpm_dropShadowCrop_softness_top]; } }
                    public IProperty Bottom { get { return _state[E_PID.dpm_dropShadowCrop_softtness_bottom]; } }
                    public IProperty Left { get { return _state[E_PID.dpm_dropShadowCrop_softness_left]; } }
                    public IProperty Right { get { return _state[E_PID.dpm_dropShadowCrop_softness_right]; } }
                    #endregion

                    #region Constructor DPMDropShadowCropSoftness

                    internal DPMDropShadowCropSoftness(E_DID DID, DeviceState State)
                    {
                        _did = DID;
                        _state = State;
                    }
                    #endregion

                }
                #endregion
            }
            #endregion
        }
        #endregion 
        #region DPMGlow
        /// <summary>
        /// Mode, size and colour settings only; the glow's animation path is DPMGlowPath at index
        /// 15.
        /// </summary>
        public class DPMGlow
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties
            public IProperty Mode { get { return _state[E_PID.dpm_glow_mode]; } }
            public IProperty Width { get { return _state[E_PID.dpm_glow_width]; } }
            public IProperty Aspect { get { return _state[E_PID.dpm_glow_aspect]; } }
            public IProperty Opacity { get { return _state[E_PID.dpm_glow_opacity]; } }
            public IProperty Softness { get { return _state[E_PID.dpm_glow_softness]; } }
            public IProperty Hue { get { return _state[E_PID.dpm_glow_hue]; } }
            public IProperty Saturation { get { return _state[E_PID.dpm_glow_sat]; } }
            public IProperty Brightness { get { return _state[E_PID.dpm_glow_bright]; } }
            #endregion

            #region Constructor DPMGlow

            internal DPMGlow(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion
        }
        #endregion
        #region DPMKurl

     /// <summary>
     /// Groups five Kurl variants (modulation, page roll, ripple, slits, sphere), each a state-only
     /// view on the shared store, plus its own Mode and State.
     /// </summary>
     public class DPMKurl
     {
        #region Private Fields

        private DPMKurlModulation _modulation;
        private DPMKurlPageRoll _pageroll;
        private DPMKurlRipple _ripple;
        private DPMKurlSlits _slits;
        private DPMKurlSphere _sphere;
        private E_DID _did;
        private DeviceState _state;

        #endregion
        #region Public Properties

        public DPMKurlModulation Modulation { get { return _modulation; } }
        public DPMKurlPageRoll PageRoll { get { return _pageroll; } }
        public DPMKurlRipple Ripple { get { return _ripple; } }
        public DPMKurlSlits Slits { get { return _slits; } }
        public DPMKurlSphere Sphere { get { return _sphere; } }
        /// <summary>
        /// Reads E_PID.dpm_freeze_state, the same key as DPMFreeze.State, so the two properties
        /// return the same stored entry.
        /// </summary>
        public IProperty State { get { return _state[E_PID.dpm_freeze_state]; } }
        public IProperty Mode { get { return _state[E_PID.kurl_CurlDown_Mode]; } }
        #endregion

        #region Constructor DPMKurl

        /// <summary>
        /// All five children are built here and get the same id and state; none takes a TE id.
        /// </summary>
        internal DPMKurl(E_DID DID, DeviceState State)
        {
            _did = DID;
            _state = State;
            _modulation = new DPMKurlModulation(_did, _state);
            _pageroll = new DPMKurlPageRoll(_did, _state);
            _ripple = new DPMKurlRipple(_did, _state);
            _slits = new DPMKurlSlits(_did, _state);
            _sphere = new DPMKurlSphere(_did, _state);
        }
        #endregion
        #region DPMKurlModulation

        /// <summary>
        /// Holds horizontal and vertical settings. Its own Angle reads a CurlA key, while X and Y
        /// read CurlB keys.
        /// </summary>
        public class DPMKurlModulation
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private DPMKurlModulationHorizontal _horizontal;
            private DPMKurlModulationVertical _vertical;

            #endregion
            #region Public Properties

            public DPMKurlModulationHorizontal Horizontal { get { return _horizontal; } }
            public DPMKurlModulationVertical Vertical { get { return _vertical; } }
            public IProperty Angle { get { return _state[E_PID.kurl_CurlA_ModAng]; } }
            public IProperty X { get { return _state[E_PID.kurl_CurlB_ModPosX]; } }
            public IProperty Y { get { return _state[E_PID.kurl_CurlB_ModPosY]; } }
            #endregion

            #region Constructor DPMKurlModulation
            internal DPMKurlModulation(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
                _horizontal = new DPMKurlModulationHorizontal(_did, _state);
                _vertical = new DPMKurlModulationVertical(_did, _state);
            }
            #endregion

            #region DPMKurlModulationHorizontal
            /// <summary>
            /// Reads kurl_CurlA_* keys, plus kurl_ModCycleCount and kurl_ModCycleLmtEnable for its
            /// cycle limit.
            /// </summary>
            public class DPMKurlModulationHorizontal
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;


                #endregion
                #region Public Properties

                public IProperty Mode { get { return _state[E_PID.kurl_CurlA_ModMode]; } }
                public IProperty Pattern { get { return _state[E_PID.kurl_CurlA_ModPattern]; } }
                public IProperty PatternPlusOnly { get { return _state[E_PID.kurl_CurlA_ModPatternPlusOnly]; } }
                public IProperty Amplitude { get { return _state[E_PID.kurl_CurlA_ModAmp]; } }
                public IProperty Frequency { get { return _state[E_PID.kurl_CurlA_ModFreq]; } }
                public IProperty Phase { get { return _state[E_PID.kurl_CurlA_ModPhase]; } }
                public IProperty PhaseSpeed { get { return _state[E_PID.kurl_CurlA_ModPhaseSpeed]; } }
                public IProperty PhaseLocked { get { return _state[E_PID.kurl_CurlA_ModPhaseLocked]; } }
                public IProperty CycleCount { get { return _state[E_PID.kurl_ModCycleCount]; } }
                public IProperty CycleLimitEnable { get { return _state[E_PID.kurl_ModCycleLmtEnable]; } }
                #endregion

                #region Constructor DPMKurlModulationHorizontal

                internal DPMKurlModulationHorizontal(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
                #endregion
            }
            #endregion
            #region DPMKurlModulationVertical

            /// <summary>
            /// Reads kurl_CurlB_* keys, and its cycle values use the keys ending in 2.
            /// FollowHorizontal has no horizontal counterpart.
            /// </summary>
            public class DPMKurlModulationVertical
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;


                #endregion
                #region Public Properties

                public IProperty Mode { get { return _state[E_PID.kurl_CurlB_ModMode]; } }
                public IProperty Pattern { get { return _state[E_PID.kurl_CurlB_ModPattern]; } }
                public IProperty PatternPlusOnly { get { return _state[E_PID.kurl_CurlB_ModPatternPlusOnly]; } }
                public IProperty Amplitude { get { return _state[E_PID.kurl_CurlB_ModAmp]; } }
                public IProperty Frequency { get { return _state[E_PID.kurl_CurlB_ModFreq]; } }
                public IProperty Phase { get { return _state[E_PID.kurl_CurlB_ModPhase]; } }
                public IProperty PhaseSpeed { get { return _state[E_PID.kurl_CurlB_ModPhaseSpeed]; } }
                public IProperty PhaseLocked { get { return _state[E_PID.kurl_CurlB_ModPhaseLocked]; } }
                public IProperty CycleCount { get { return _state[E_PID.kurl_ModCycleCount2]; } }
                public IProperty CycleLimitEnable { get { return _state[E_PID.kurl_ModCycleLmtEnable2]; } }
                public IProperty FollowHorizontal { get { return _state[E_PID.kurl_CurlB_FollowHorz]; } }
                #endregion

                #region Constructor

                internal DPMKurlModulationVertical(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region DPMKurlPageRoll

        /// <summary>
        /// Public names do not always match key names: Direction reads kurl_Pageroll_ShapePosition,
        /// so trace a setting by its E_PID key.
        /// </summary>
        public class DPMKurlPageRoll
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private DPMPageRollBack _back;
            private DPMPageRollSplitAxis _splitaxis;

            #endregion
            #region Public Properties

            public DPMPageRollBack Back { get { return _back; } }
            public DPMPageRollSplitAxis SplitAxis { get { return _splitaxis; } }
            public IProperty Mode { get { return _state[E_PID.kurl_Pageroll_Mode]; } }
            public IProperty Direction { get { return _state[E_PID.kurl_Pageroll_ShapePosition]; } }
            public IProperty Radius { get { return _state[E_PID.kurl_Pageroll_ShapeRadius]; } }
            public IProperty Angle { get { return _state[E_PID.kurl_Pageroll_ShapeAngle]; } }
            public IProperty Offset { get { return _state[E_PID.kurl_Pageroll_ShapeOffset]; } }
            public IProperty BaseOpacity { get { return _state[E_PID.kurl_Pageroll_BaseOpacity]; } }
            public IProperty FoldOpacity { get { return _state[E_PID.kurl_Pageroll_FoldOpacity]; } }
            #endregion

            #region Constructor DPMKurlPageRoll

            internal DPMKurlPageRoll(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
                _back = new DPMPageRollBack(_did, _state);
                _splitaxis = new DPMPageRollSplitAxis(_did, _state);
            }
            #endregion

            #region DPMPageRollBack

            /// <summary>
            /// IsMatte reads kurl_Pageroll_Back_Matte, and hue, saturation and brightness read the
            /// Back_Video keys.
            /// </summary>
            public class DPMPageRollBack
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;

                #endregion
                #region Public Properties

                public IProperty IsMatte { get { return _state[E_PID.kurl_Pageroll_Back_Matte]; } }
                public IProperty Hue { get { return _state[E_PID.kurl_Pageroll_Back_Video_Hue]; } }
                public IProperty Saturation { get { return _state[E_PID.kurl_Pageroll_Back_Video_Saturation]; } }
                public IProperty Brightness { get { return _state[E_PID.kurl_Pageroll_Back_Video_Brightness]; } }
                #endregion

                #region Constructor DPMPageRollBack

                internal DPMPageRollBack(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
                #endregion
            }
            #endregion
            #region DPMPageRollSplitAxis
            /// <summary>
            /// ShowSlides maps to kurl_Pageroll_SplitPageAxisSingle_V, whose key name does not
            /// follow the property name.
            /// </summary>
            public class DPMPageRollSplitAxis
            {
                #region Private Fields

                private E_DID _did;
                private DeviceState _state;


                #endregion
                #region Public Properties

                public IProperty HorizontalEnable { get { return _state[E_PID.kurl_Pageroll_SplitH_Enable]; } }
                public IProperty VerticalEnable { get { return _state[E_PID.kurl_Pageroll_SplitV_Enable]; } }
                public IProperty AxisPosH { get { return _state[E_PID.kurl_Pageroll_SplitAxisPos_H]; } }
                public IProperty AxisPosV { get { return _state[E_PID.kurl_Pageroll_SplitAxisPos_V]; } }
                public IProperty ShowSlides { get { return _state[E_PID.kurl_Pageroll_SplitPageAxisSingle_V]; } }
                public IProperty Layer { get { return _state[E_PID.kurl_Pageroll_SplitLayer]; } }
                #endregion

                #region Constructor DPMPageRollSplitAxis
                internal DPMPageRollSplitAxis(E_DID DID, DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
                #endregion
            }
            #endregion
        }
        #endregion
        #region DPMKurlRipple
        /// <summary>
        /// Its cycle keys are kurl_Mod_Cycle_Lmt_Enable and kurl_Mod_Cycle_Count, which are
        /// separate from the modulation's kurl_ModCycle* keys.
        /// </summary>
        public class DPMKurlRipple
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty ModAmp { get { return _state[E_PID.kurl_Ripple_Amp]; } }
            public IProperty ModFreq { get { return _state[E_PID.kurl_Ripple_Freq]; } }
            public IProperty ModPhase { get { return _state[E_PID.kurl_Ripple_Phase]; } }
            public IProperty ModPhaseLocked { get { return _state[E_PID.kurl_Ripple_PhaseLocked]; } }
            public IProperty ModPhaseSpeed { get { return _state[E_PID.kurl_Ripple_PhaseSpeed]; } }
            public IProperty PosHor { get { return _state[E_PID.kurl_Ripple_Pos_Horz]; } }
            public IProperty PosVert { get { return _state[E_PID.kurl_Ripple_Pos_Vert]; } }
            public IProperty PosAngle { get { return _state[E_PID.kurl_Ripple_Pos_Angle]; } }
            public IProperty PosAspect { get { return _state[E_PID.kurl_Ripple_Pos_Aspect]; } }
            public IProperty Pattern { get { return _state[E_PID.kurl_Ripple_Pattern]; } }
            public IProperty PatternPlusOnly { get { return _state[E_PID.kurl_Ripple_Pattern_PlusOnly]; } }
            public IProperty CycleLimitEnable { get { return _state[E_PID.kurl_Mod_Cycle_Lmt_Enable]; } }
            public IProperty CycleCount { get { return _state[E_PID.kurl_Mod_Cycle_Count]; } }
            #endregion

            #region Constructor DPMKurlRipple

            internal DPMKurlRipple(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion
        }
        #endregion
        #region DPMKurlSlits
        /// <summary>
        /// Uses its own kurl_Slits_* keys for every setting, including cycle limit and count.
        /// </summary>
        public class DPMKurlSlits
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty ModAmp { get { return _state[E_PID.kurl_Slits_Amp]; } }
            public IProperty ModFreq { get { return _state[E_PID.kurl_Slits_Freq]; } }
            public IProperty ModHor { get { return _state[E_PID.kurl_Slits_Mod_Horz]; } }
            public IProperty ModPhase { get { return _state[E_PID.kurl_Slits_Phase]; } }
            public IProperty ModPhaseLocked { get { return _state[E_PID.kurl_Slits_PhaseLocked]; } }
            public IProperty ModPhaseSpeed { get { return _state[E_PID.kurl_Slits_PhaseSpeed]; } }
            public IProperty PosOffset { get { return _state[E_PID.kurl_Slits_Pos_Offset]; } }
            public IProperty PosSlitAngle { get { return _state[E_PID.kurl_Slits_Pos_Angle]; } }
            public IProperty NumOfSlits { get { return _state[E_PID.kurl_Slits_Number]; } }
            public IProperty WidthRandomness { get { return _state[E_PID.kurl_Slits_Width_Random]; } }
            public IProperty Pattern { get { return _state[E_PID.kurl_Slits_Pattern]; } }
            public IProperty PatternPlusOnly { get { return _state[E_PID.kurl_Slits_Pattern_PlusOnly]; } }
            public IProperty CycleLimitEnable { get { return _state[E_PID.kurl_Slits_Mod_Cycle_Lmt_Enable]; } }
            public IProperty CycleCount { get { return _state[E_PID.kurl_Slits_Mod_Cycle_Count]; } }
            #endregion

            #region Constructor DPMKurlSlits

            internal DPMKurlSlits(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion
        }
        #endregion
        #region DPMKurlSphere
        /// <summary>
        /// Wrap, size, aspect and position only, read from kurl_Sphere_* keys.
        /// </summary>
        public class DPMKurlSphere
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            #endregion
            #region Public Properties

            public IProperty HorWrap { get { return _state[E_PID.kurl_Sphere_HorWrap]; } }
            public IProperty VertWrap { get { return _state[E_PID.kurl_Sphere_VertWrap]; } }
            public IProperty Size { get { return _state[E_PID.kurl_Sphere_Size]; } }
            public IProperty Aspect { get { return _state[E_PID.kurl_Sphere_Aspect]; } }
            public IProperty PositionHor { get { return _state[E_PID.kurl_Sphere_pos_Horizontal]; } }
            public IProperty PositionVert { get { return _state[E_PID.kurl_Sphere_pos_Vertical]; } }
            #endregion

            #region Constructor DPMKurlSphere
            internal DPMKurlSphere(E_DID DID, DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion
        }
        #endregion
     }
        #endregion
        #region DefocusPage
        /// <summary>
        /// Keys here use the dp_ prefix instead of dpm_. Video and key each have mode, amount and
        /// aspect; the NAM and mask settings follow.
        /// </summary>
        public class DefocusPage
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty VideoMode { get { return _state[E_PID.dp_defocus_video_mode]; } }
            public IProperty VideoAmount { get { return _state[E_PID.dp_defocus_video_amount]; } }
            public IProperty VideoAspect { get { return _state[E_PID.dp_defocus_video_aspect]; } }
            public IProperty KeyMode { get { return _state[E_PID.dp_defocus_key_mode]; } }
            public IProperty KeyAmount { get { return _state[E_PID.dp_defocus_key_amount]; } }
            public IProperty KeyAspect { get { return _state[E_PID.dp_defocus_key_aspect]; } }
            public IProperty NAMSelect { get { return _state[E_PID.dp_defocus_nam_select]; } }
            public IProperty NAMMatteEnable { get { return _state[E_PID.dp_defocus_nam_matte_enable]; } }
            public IProperty NAMHue { get { return _state[E_PID.dp_defocus_nam_hue]; } }
            public IProperty NAMSat { get { return _state[E_PID.dp_defocus_nam_sat]; } }
            public IProperty NAMBright { get { return _state[E_PID.dp_defocus_nam_bright]; } }
            public IProperty NAMRatio { get { return _state[E_PID.dp_defocus_nam_ratio]; } }

            public IProperty MaskEnable { get { return _state[E_PID.dp_defocus_mask_enable]; } }
            public IProperty MaskInvert { get { return _state[E_PID.dp_defocus_mask_invert]; } }
            #endregion

            #region Constructor DefocusPage

            /// <summary>
            /// Assigns _state before _did, the reverse of the other classes; neither assignment
            /// reads the other, so the order has no effect.
            /// </summary>
            internal DefocusPage(E_DID DID, DeviceState State)
            {
                _state = State;
                _did = DID;
            }
            #endregion
        }
        #endregion
        #region DPMOutputRecursive

        /// <summary>
        /// State-only view over Output_Recursive_* keys; its animation path is DPMRecursivePath, at
        /// index 17 on the effect TE id.
        /// </summary>
        public class DPMOutputRecursive
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties

            public IProperty Mode { get { return _state[E_PID.Output_Recursive_Mode]; } }
            public IProperty PictureDecay { get { return _state[E_PID.Output_Recursive_PictureDecay]; } }
            public IProperty StarDecay { get { return _state[E_PID.Output_Recursive_StarDecay]; } }
            public IProperty Blur { get { return _state[E_PID.Output_Recursive_Blur]; } }
            public IProperty Period { get { return _state[E_PID.Output_Recursive_Period]; } }
            public IProperty OnTime { get { return _state[E_PID.Output_Recursive_OnTime]; } }
            public IProperty LoopOn { get { return _state[E_PID.Output_Recursive_LoopOn]; } }
            public IProperty KeyframeResetOn { get { return _state[E_PID.Output_Recursive_KeyframeResetOn]; } }
            public IProperty ForceStrobeOn { get { return _state[E_PID.Output_Recursive_ForceStrobeOn]; } }
            public IProperty StrobeType { get { return _state[E_PID.Output_Recursive_StrobeType]; } }
            public IProperty StrobeMode { get { return _state[E_PID.Output_Recursive_StrobeMode]; } }
            public IProperty ShowPictureOn { get { return _state[E_PID.Output_Recursive_ShowPictureOn]; } }
            public IProperty MatteMode { get { return _state[E_PID.Output_Recursive_MatteMode]; } }
            public IProperty MatteHue { get { return _state[E_PID.Output_Recursive_MatteHue]; } }
            public IProperty MatteHueSpeed { get { return _state[E_PID.Output_Recursive_MatteHueSpeed]; } }
            public IProperty MatteSaturation { get { return _state[E_PID.Output_Recursive_MatteSaturation]; } }
            public IProperty MatteBrightness { get { return _state[E_PID.Output_Recursive_MatteBrightness]; } }
            public IProperty WindDirection { get { return _state[E_PID.Output_Recursive_WindDirection]; } }
            public IProperty WindSpeed { get { return _state[E_PID.Output_Recursive_WindSpeed]; } }
            #endregion

            #region Constructor DPMOutputRecursive

            internal DPMOutputRecursive(E_DID DID, DeviceState State)
            {
                _state = State;
                _did = DID;
            }
            #endregion
        }
        #endregion
        #region DPMSplitsMirrors
        /// <summary>
        /// Reads Splits_Mirror_* keys, except Option1 and Option2, which read kurl_Option1 and
        /// kurl_Option2.
        /// </summary>
        public class DPMSplitsMirrors
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;


            #endregion
            #region Public Properties
            public IProperty Mode { get { return _state[E_PID.Splits_Mirror_Mode]; } }
            public IProperty DoubleImage { get { return _state[E_PID.Splits_Mirror_DoubleImage]; } }
            public IProperty AllSeparation { get { return _state[E_PID.Splits_Mirror_AllSeparation]; } }
            public IProperty HorSeparation { get { return _state[E_PID.Splits_Mirror_HorizontalSeparation]; } }
            public IProperty VertSeparation { get { return _state[E_PID.Splits_Mirror_VerticalSeparation]; } }
            public IProperty LeftSeparation { get { return _state[E_PID.Splits_Mirror_LeftSeparation]; } }
            public IProperty RightSeparation { get { return _state[E_PID.Splits_Mirror_RightSeparation]; } }
            public IProperty TopSeparation { get { return _state[E_PID.Splits_Mirror_TopSeparation]; } }
            public IProperty BottomSeparation { get { return _state[E_PID.Splits_Mirror_BottomSeparation]; } }
            public IProperty HorAxis { get { return _state[E_PID.Splits_Mirror_HorAxis]; } }
            public IProperty VerAxis { get { return _state[E_PID.Splits_Mirror_VerAxis]; } }
            public IProperty Left { get { return _state[E_PID.Splits_Mirror_Left]; } }
            public IProperty Right { get { return _state[E_PID.Splits_Mirror_Right]; } }
            public IProperty Top { get { return _state[E_PID.Splits_Mirror_Top]; } }
            public IProperty Bottom { get { return _state[E_PID.Splits_Mirror_Bottom]; } }
            public IProperty Option1 { get { return _state[E_PID.kurl_Option1]; } }
            public IProperty Option2 { get { return _state[E_PID.kurl_Option2]; } }
            #endregion

            #region Constructor DPMSplitsMirrors

            internal DPMSplitsMirrors(E_DID DID, DeviceState State)
            {
                _state = State;
                _did = DID;
            }
            #endregion
        }
        #endregion
        #region  DPMBlurPath
        /// <summary>
        /// The single-path wrappers from here on store id and state but expose only a Path, each
        /// with a fixed label and index on the effect TE id the builder passes.
        /// </summary>
        public class DPMBlurPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMBlurPath

            internal DPMBlurPath(E_DID DID, DeviceState State, E_DID TEPathDID)
            {
                _did = DID;
                _state = State;
                // Index 7 on the effect TE id; the DPM TE id also has an index 7 path, the target
                // spin Z.
                _path = new Path("Blur Path", _did, (int)TEPathDID, 7);
            }
            #endregion
        }
        #endregion
        #region DPMShadowPath

        /// <summary>
        /// Index 6 on the effect TE id.
        /// </summary>
        public class DPMShadowPath
        {
            #region Private Fields
            
            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMShadowPath
            internal DPMShadowPath(E_DID DID, DeviceState State, E_DID DIDTEPath)
            {
                _did = DID;
                _state = State;
                _path = new Path("Shadow Path", _did, (int)DIDTEPath, 6);
            }
            #endregion
        }
        #endregion
        #region DPMGlowPath
        /// <summary>
        /// Index 15, between the crop and defocus slots in the builder's list.
        /// </summary>
        public class DPMGlowPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMGlowPath

            internal DPMGlowPath(E_DID DID, DeviceState State, E_DID DIDTEPath)
            {
                _did = DID;
                _state = State;
                _path = new Path("Glow Path", _did, (int)DIDTEPath, 15);
            }
            #endregion
        }
        #endregion
        #region DPMKurlPath
        /// <summary>
        /// Index 8 on the effect TE id, the same number as DPMAspect uses on the DPM TE id.
        /// </summary>
        public class DPMKurlPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMKurlPath

            internal DPMKurlPath(E_DID DID, DeviceState State, E_DID DIDPathTE)
            {
                _did = DID;
                _state = State;
                _path = new Path("Kurl Path", _did, (int)DIDPathTE, 8);
            }
            #endregion
        }
        #endregion
        #region DPMDefocusPath
        /// <summary>
        /// Index 16 on the effect TE id.
        /// </summary>
        public class DPMDefocusPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMDefocusPath

            internal DPMDefocusPath(E_DID DID, DeviceState State, E_DID DIDPathTE)
            {
                _did = DID;
                _state = State;
                _path = new Path("Defocus Path", _did, (int)DIDPathTE, 16);
            }
            #endregion
        }
        #endregion
        #region DPMSplitMirrorsPath
        /// <summary>
        /// Index 9, with the label "Splits Mirror Path".
        /// </summary>
        public class DPMSplitMirrorsPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMSplitMirrorsPath
            internal DPMSplitMirrorsPath(E_DID DID, DeviceState State, E_DID DIDPathTE)
            {
                _did = DID;
                _state = State;
                _path = new Path("Splits Mirror Path", _did, (int)DIDPathTE, 9);
            }
            #endregion
        }
        #endregion
        #region DPMRecursivePath
        /// <summary>
        /// Built with the label "Splits Mirror Path", the same text as DPMSplitMirrorsPath. Only
        /// the index, 17 versus 9, separates the two.
        /// </summary>
        public class DPMRecursivePath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMRecursivePath

            internal DPMRecursivePath(E_DID DID, DeviceState State, E_DID DIDPathTE)
            {
                _did = DID;
                _state = State;
                _path = new Path("Splits Mirror Path", _did, (int)DIDPathTE, 17);
            }
            #endregion
        }
        #endregion
        #region DPMSkewPath
        /// <summary>
        /// Index 3 on the effect TE id, separate from DPMSkew's three paths on the DPM TE id.
        /// </summary>
        public class DPMSkewPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMSkewPath

            internal DPMSkewPath(E_DID DID, DeviceState State, E_DID DIDPathTE)
            {
                _did = DID;
                _state = State;
                _path = new Path("Skew Path", _did, (int)DIDPathTE, 3);
            }
            #endregion
        }
        #endregion
        #region DPMCropPath
        /// <summary>
        /// Index 4 on the effect TE id, paired with the scalar crop settings in DPMCrop.
        /// </summary>
        public class DPMCropPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMCropPath

            internal DPMCropPath(E_DID DID, DeviceState State, E_DID DIDPathTE)
            {
                _did = DID;
                _state = State;
                _path = new Path("Crop Path", _did, (int)DIDPathTE, 4);
            }
            #endregion
        }
        #endregion
        #region DPMCornerPath
        /// <summary>
        /// Index 18, the highest index passed to any Path in this file.
        /// </summary>
        public class DPMCornerPath
        {
            #region Private Fields

            private E_DID _did;
            private DeviceState _state;
            private Path _path;


            #endregion
            #region Public Properties

            public Path Path { get { return _path; } }
            #endregion

            #region Constructor DPMCornerPath

            internal DPMCornerPath(E_DID DID, DeviceState State, E_DID DIDPathTE)
            {
                _did = DID;
                _state = State;
                _path = new Path("Corner Path", _did, (int)DIDPathTE, 18);
            }
            #endregion
        }
        #endregion
        
    }
}
