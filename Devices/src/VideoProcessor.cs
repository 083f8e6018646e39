/*
 * Groups a video processor's settings into four views over one DeviceState that the creator passes
 * in, since this class does not derive from DeviceBase. The constructor builds each view once with
 * the same DID and state reference, and the properties return those same instances. Pseudo color
 * splits further into three mode views built the same way. Every IProperty getter indexes the
 * shared state by a fixed E_PID on each call, so getters that name the same key reach the same
 * setting.
 */
using SharedEnums;

namespace Devices
{
    public class VideoProcessor
    {
        private E_DID _did;
        /// <summary>
        /// Supplied by the caller rather than taken from a base class; every nested view keeps this
        /// same reference, so they all read one state.
        /// </summary>
        private Devices.CplParameters.DeviceState _state;

        private VPProcAmp _procAmp;
        public VPProcAmp ProcAmp
        {
            get { return _procAmp; }
        }

        private VPPseudoColor _pseudoColor;
        public VPPseudoColor PseudoColor
        {
            get { return _pseudoColor; }
        }

        private VPQuantizer _quantizer;
        public VPQuantizer Quantizer
        {
            get { return _quantizer; }
        }

        private VPPixelator _pixelator;
        public VPPixelator Pixelator
        {
            get { return _pixelator; }
        }

        public E_DID DID
        {
            get { return _did; }
        }

        /// <summary>
        /// Each view only stores the DID and state, so the build order does not change the result;
        /// the fields are set only here, so the views last for the processor's whole life.
        /// </summary>
        internal VideoProcessor(E_DID DID, Devices.CplParameters.DeviceState State)
        {
            _did = DID;
            _state = State;
            _procAmp = new VPProcAmp(_did, _state);
            _pseudoColor = new VPPseudoColor(_did, _state);
            _quantizer = new VPQuantizer(_did, _state);
            _pixelator = new VPPixelator(_did, _state);
        }

        /// <summary>
        /// Proc amp settings: luma and chroma gains and offsets, Cb and Cr gains and offsets, hue
        /// rotation and an enable key, each read straight from the shared state.
        /// </summary>
        public class VPProcAmp
        {
            private E_DID _did;
            private Devices.CplParameters.DeviceState _state;

            public IProperty LumaGain
            {
                get { return _state[E_PID.vpProcAmpLmGain]; }
            }
            public IProperty LumaOffset
            {
                get { return _state[E_PID.vpProcAmpLmOffset]; }
            }
            public IProperty ChromaGain
            {
                get { return _state[E_PID.vpProcAmpChGain]; }
            }
            /// <summary>
            /// Reads vpProcAmpHueRotLim, the same key as VPPseudoColor.HueRotationMode.HueRotation,
            /// so a change made through either getter shows in the other.
            /// </summary>
            public IProperty HueRotateAngle
            {
                get { return _state[E_PID.vpProcAmpHueRotLim]; }
            }
            public IProperty CbGain
            {
                get { return _state[E_PID.vpProcAmpCbGain]; }
            }
            public IProperty CbOffset
            {
                get { return _state[E_PID.vpProcAmpCbOffset]; }
            }
            public IProperty CrGain
            {
                get { return _state[E_PID.vpProcAmpCrGain]; }
            }
            public IProperty CrOffset
            {
                get { return _state[E_PID.vpProcAmpCrOffset]; }
            }
            public IProperty On
            {
                get { return _state[E_PID.vpProcAmp]; }
            }

            internal VPProcAmp(E_DID DID, Devices.CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;
            }
        }

        /// <summary>
        /// Pseudo color settings: a Mode key and an On key of its own, plus three nested views for
        /// color modulation, hue modulation and hue rotation.
        /// </summary>
        public class VPPseudoColor
        {
            private E_DID _did;
            private Devices.CplParameters.DeviceState _state;

            /// <summary>
            /// Mode is read from state as it stands; nothing in this class checks it to choose
            /// among the three mode views, so all three stay reachable whatever its value.
            /// </summary>
            public IProperty Mode
            {
                get { return _state[E_PID.vpPseudoColMode]; }
            }
            public IProperty On
            {
                get { return _state[E_PID.vpPseudoCol]; }
            }

            private ColorModulationMode _colorModulation;
            private HueModulationMode _hueModulation;
            private HueRotationMode _hueRotation;

            public ColorModulationMode ColorModulation
            {
                get { return _colorModulation; }
            }
            public HueModulationMode HueModulation
            {
                get { return _hueModulation; }
            }
            public HueRotationMode HueRotation
            {
                get { return _hueRotation; }
            }

            /// <summary>
            /// Hands the three mode views the same DID and state it was given, so they share one
            /// state with the parent processor.
            /// </summary>
            internal VPPseudoColor(E_DID DID, Devices.CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;
                _colorModulation = new ColorModulationMode(_did, _state);
                _hueModulation = new HueModulationMode(_did, _state);
                _hueRotation = new HueRotationMode(_did, _state);
            }

            /// <summary>
            /// Color modulation settings for the white and black ends, each with hue, saturation
            /// and luma keys, plus a modulation gain and clip.
            /// </summary>
            public class ColorModulationMode
            {
                private E_DID _did;
                private Devices.CplParameters.DeviceState _state;

                public IProperty WhiteHue
                {
                    get { return _state[E_PID.vpPseudoColWhiteHue]; }
                }
                public IProperty WhiteSaturation
                {
                    get { return _state[E_PID.vpPseudoColWhiteSat]; }
                }
                /// <summary>
                /// WhiteLuma and BlackLuma read the keys ending in Cen; the getter names and the
                /// key names differ, so search by E_PID when tracing them.
                /// </summary>
                public IProperty WhiteLuma
                {
                    get { return _state[E_PID.vpPseudoColWhiteCen]; }
                }
                /// <summary>
                /// ModulationGain and ModulationClip read the same keys as those on
                /// HueModulationMode, so both views edit one gain setting and one clip setting.
                /// </summary>
                public IProperty ModulationGain
                {	
                    get { return _state[E_PID.vpPseudoColModGain]; }
                }
                public IProperty ModulationClip
                {
                    get { return _state[E_PID.vpPseudoColModClip]; }
                }
                public IProperty BlackHue
                {
                    get { return _state[E_PID.vpPseudoColBlackHue]; }
                }
                public IProperty BlackSaturation
                {
                    get { return _state[E_PID.vpPseudoColBlackSat]; }
                }
                public IProperty BlackLuma
                {
                    get { return _state[E_PID.vpPseudoColBlackCen]; }
                }

                internal ColorModulationMode(E_DID DID, Devices.CplParameters.DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
            }

            /// <summary>
            /// Hue modulation settings: invert, hue offset and saturation keys of its own, plus the
            /// gain and clip keys it shares with ColorModulationMode.
            /// </summary>
            public class HueModulationMode
            {
                private E_DID _did;
                private Devices.CplParameters.DeviceState _state;

                public IProperty Invert
                {
                    get { return _state[E_PID.vpPseudoColInvert]; }
                }
                public IProperty HueOffset
                {
                    get { return _state[E_PID.vpPseudoColHueOff]; }
                }
                public IProperty Saturation
                {
                    get { return _state[E_PID.vpPseudoColHueSat]; }
                }
                public IProperty ModulationGain
                {	
                    get { return _state[E_PID.vpPseudoColModGain]; }
                }
                public IProperty ModulationClip
                {
                    get { return _state[E_PID.vpPseudoColModClip]; }
                }

                internal HueModulationMode(E_DID DID, Devices.CplParameters.DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
            }

            /// <summary>
            /// Has a single getter, for a hue rotation key that belongs to the proc amp key group.
            /// </summary>
            public class HueRotationMode
            {
                private E_DID _did;
                private Devices.CplParameters.DeviceState _state;

                /// <summary>
                /// Same key as VPProcAmp.HueRotateAngle; the two getters differ only in name.
                /// </summary>
                public IProperty HueRotation
                {
                    get { return _state[E_PID.vpProcAmpHueRotLim]; }
                }

                internal HueRotationMode(E_DID DID, Devices.CplParameters.DeviceState State)
                {
                    _did = DID;
                    _state = State;
                }
            }
        }

        /// <summary>
        /// Quantizer settings: posterize and solarize each have their own enable key and their own
        /// level key.
        /// </summary>
        public class VPQuantizer
        {
            private E_DID _did;
            private Devices.CplParameters.DeviceState _state;

            public IProperty PosterizeEnable
            {
                get { return _state[E_PID.vpPosterize]; }
            }
            public IProperty SolarizeEnable
            {
                get { return _state[E_PID.vpSolarize]; }
            }
            public IProperty PosterizeLevels
            {
                get { return _state[E_PID.vpPosteLevel]; }
            }
            public IProperty SolarizeLevels
            {
                get { return _state[E_PID.vpSolarLevel]; }
            }

            internal VPQuantizer(E_DID DID, Devices.CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;
            }
        }

        /// <summary>
        /// Pixelator settings: tile size, aspect and an enable key, read straight from the shared
        /// state like the other views.
        /// </summary>
        public class VPPixelator
        {
            private E_DID _did;
            private Devices.CplParameters.DeviceState _state;

            public IProperty TileSize
            {
                get { return _state[E_PID.vpPixelSize]; }
            }
            public IProperty Aspect
            {
                get { return _state[E_PID.vpPixelAspect]; }
            }
            public IProperty On
            {
                get { return _state[E_PID.vpPixelation]; }
            }

            internal VPPixelator(E_DID DID, Devices.CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;
            }
        }
    }
}
