/*
 * Models a wipe as ten views over one device state: position, rotation, pattern mix, texture,
 * aspect, border, modulation, split offset, repeats and transition. The constructor takes the
 * state from DeviceBase and hands the same DID and state to each view, and the read-only
 * properties return those instances for the wipe's life. Each IProperty getter indexes the state
 * by a fixed E_PID on every call. Where getters in different views name the same key, such as the
 * pattern and the mix ratio, they reach one setting. Modulation nests horizontal and vertical
 * views built the same way.
 */
using System;
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    public class Wipe : DeviceBase
    {
        private E_DID did;
        /// <summary>
        /// Taken from the base State property in the constructor before any view is built, because
        /// each view is handed this reference.
        /// </summary>
        private DeviceState state;

        private WipePosition position;
        private WipeRotation rotation;
        private WipePatternMix patternmix;
        private WipeTexture texture;
        private WipeAspect aspect;
        private WipeBorder border;
        private WipeModulation modulation;
        private WipeSplitOffset splitoffset;
        private WipeRepeats repeats;
        private WipeTransition transition;

        public WipePosition Position { get { return position; } }
        public WipeRotation Rotation { get { return rotation; } }
        public WipePatternMix PatternMix { get { return patternmix; } }
        public WipeTexture Texture { get { return texture; } }
        public WipeAspect Aspect { get { return aspect; } }
        public WipeBorder Border { get { return border; } }
        public WipeModulation Modulation { get { return modulation; } }
        public WipeSplitOffset SplitOffset { get { return splitoffset; } }
        public WipeRepeats Repeats { get { return repeats; } }
        public WipeTransition Transition { get { return transition; } }

        /// <summary>
        /// Reads wipePattern, the same key as Transition.Pattern, so the two getters show and
        /// change one setting.
        /// </summary>
        public IProperty Pattern { get { return state[E_PID.wipePattern]; } }

        /// <summary>
        /// Internal, so only code in this assembly creates wipes; ComplexWipeGenerator does so with
        /// its own name and DID.
        /// </summary>
        internal Wipe(string Name, E_DID DID) : base(Name, DID) 
        {
            did = DID;
            state = State;

            position = new WipePosition(did, state);
            rotation = new WipeRotation(did, state);
            patternmix = new WipePatternMix(did, state);
            texture = new WipeTexture(did, state);
            aspect = new WipeAspect(did, state);
            border = new WipeBorder(did, state);
            // Modulation builds its own horizontal and vertical views inside its constructor, so
            // both exist once this line returns.
            modulation = new WipeModulation(did, state);
            splitoffset = new WipeSplitOffset(did, state);
            repeats = new WipeRepeats(did, state);
            transition = new WipeTransition(did, state);
        }

        /// <summary>
        /// Position settings: a mode key plus horizontal and vertical keys, the same keys that
        /// KeyerWipe reads as PositionerMode, Horizontal and Vertical.
        /// </summary>
        public class WipePosition
        {
            private E_DID did;
            private DeviceState state;

            public IProperty Mode
            {
                get { return state[E_PID.wipePosMode]; }
            }
            public IProperty Horizontal
            {
                get { return state[E_PID.wipePosHoriz]; }
            }
            public IProperty Vertical
            {
                get { return state[E_PID.wipePosVert]; }
            }

            /// <summary>
            /// Like every view here, it keeps the DID and state it is given and reads nothing at
            /// construction, so building views does not touch the state.
            /// </summary>
            internal WipePosition(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        /// <summary>
        /// Rotation settings: on, mode, angle, magnitude and speed, each on its own key; KeyerWipe
        /// reads the same five keys.
        /// </summary>
        public class WipeRotation
        {   
            private E_DID did;
            private DeviceState state;
    	
    	    public IProperty On
            {
                get { return state[E_PID.wipeRot]; }
            }
		    public IProperty Mode
            {
                get { return state[E_PID.wipeRotMode]; }
            }
		    public IProperty Angle
            {
                get { return state[E_PID.wipeRotAngle]; }
            }
		    public IProperty Magnitude
            {
                get { return state[E_PID.wipeRotMagn]; }
            }
		    public IProperty Speed
            {
                get { return state[E_PID.wipeRotSpeed]; }
            }
	
            internal WipeRotation(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        /// <summary>
        /// Pattern mix settings: an on key, a method key and a ratio key. The ratio key is also
        /// read by WipeTexture.MixRatio.
        /// </summary>
        public class WipePatternMix
        {
            private E_DID did;
            private DeviceState state;

    	    public IProperty On
            {
                get { return state[E_PID.wipeMixOn]; }
            }
		    public IProperty Method
            {
                get { return state[E_PID.wipeMixMeth]; }
            }
		    public IProperty Ratio
            {
                get { return state[E_PID.wipeMixRatio]; }
            }
	
            internal WipePatternMix(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        /// <summary>
        /// Texture settings; the getter names do not follow the key names, so trace them by E_PID.
        /// </summary>
        public class WipeTexture
        {
            private E_DID did;
            private DeviceState state;

    	    /// <summary>
    	    /// On reads the key wipeTexMode, so callers of On get the texture mode setting.
    	    /// </summary>
    	    public IProperty On
            {
                get { return state[E_PID.wipeTexMode]; }
            }
		    public IProperty HStretch
            {
                get { return state[E_PID.wipeTexHorzStchMode]; }
            }
		    public IProperty VMode
            {
                get { return state[E_PID.wipeTexVertMode]; }
            }
		    public IProperty FilterMode
            {
                get { return state[E_PID.wipeTexFilter]; }
            }
		    /// <summary>
		    /// LengthA reads the pattern size key and LengthB reads the pattern phase key.
		    /// </summary>
		    public IProperty LengthA
            {
                get { return state[E_PID.wipeTexPatSize]; }
            }
		    public IProperty LengthB
            {
                get { return state[E_PID.wipeTexPatPhase]; }
            }
		    /// <summary>
		    /// Source reads wipeTexASrc, a different key from the wipeASrc that
		    /// WipeTransition.Source reads.
		    /// </summary>
		    public IProperty Source
            {
                get { return state[E_PID.wipeTexASrc]; }
            }
		    /// <summary>
		    /// Shares wipeMixRatio with WipePatternMix.Ratio, so setting the texture mix ratio also
		    /// changes the pattern mix ratio.
		    /// </summary>
		    public IProperty MixRatio
            {
                get { return state[E_PID.wipeMixRatio]; }
            }

            internal WipeTexture(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        /// <summary>
        /// Aspect settings: an on key and a ratio key, also exposed by KeyerWipe as AspectOn and
        /// AspectRatio.
        /// </summary>
        public class WipeAspect
        {
            private E_DID did;
            private DeviceState state;

            public IProperty On
            {
                get { return state[E_PID.wipeAspect]; }
            }
            public IProperty Ratio
            {
                get { return state[E_PID.wipeAspectRatio]; }
            }

            internal WipeAspect(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        public class WipeBorder
        {
            private E_DID did;
            private DeviceState state;

            internal WipeBorder(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        /// <summary>
        /// Modulation settings: an on key and a type key of its own, plus horizontal and vertical
        /// views built in the constructor with the same DID and state.
        /// </summary>
        public class WipeModulation
        {
            private E_DID did;
            private DeviceState state;

            private ModulationHorizontal horizontal;
            private ModulationVertical vertical;

            public IProperty On { get { return state[E_PID.wipeModOn]; } }
            public IProperty Type { get { return state[E_PID.wipeModType]; } }
            /// <summary>
            /// These return the instances built once in the constructor.
            /// </summary>
            public ModulationHorizontal Horizontal { get { return horizontal; } }
            public ModulationVertical Vertical { get { return vertical; } }
            
            internal WipeModulation(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;

                horizontal = new ModulationHorizontal(did, state);
                vertical = new ModulationVertical(did, state);
            }

            /// <summary>
            /// Horizontal modulation: lock, waveform, frequency and amplitude, each on its H key.
            /// ModulationVertical mirrors it with the V keys, so the two axes are set apart.
            /// </summary>
            public class ModulationHorizontal
            {
                private E_DID did;
                private DeviceState state;
    
                public IProperty LockOn
                {
                    get { return state[E_PID.wipeHModLock]; }
                }
                public IProperty WaveForm
                {
                    get { return state[E_PID.wipeHModWave]; }
                }
                public IProperty Frequency
                {
                    get { return state[E_PID.wipeHModFreq]; }
                }
                public IProperty Amplitude
                {
                    get { return state[E_PID.wipeHModAmpl]; }
                }

                internal ModulationHorizontal(E_DID DID, DeviceState State)
                {
                    did = DID;
                    state = State;
                }
            }
            public class ModulationVertical
            {
                private E_DID did;
                private DeviceState state;

                public IProperty LockOn
                {
                    get { return state[E_PID.wipeVModLock]; }
                }
                public IProperty WaveForm
                {
                    get { return state[E_PID.wipeVModWave]; }
                }
                public IProperty Frequency
                {
                    get { return state[E_PID.wipeVModFreq]; }
                }
                public IProperty Amplitude
                {
                    get { return state[E_PID.wipeVModAmpl]; }
                }
                
                internal ModulationVertical(E_DID DID, DeviceState State)
                {
                    did = DID;
                    state = State;
                }
            }
        }
        /// <summary>
        /// Split offset settings: an on key and a value key. The split assign key is a separate
        /// one, read by ComplexWipeGenerator.
        /// </summary>
        public class WipeSplitOffset
        {
            private E_DID did;
            private DeviceState state;

            public IProperty On
            {
                get { return state[E_PID.wipeSplitOffOn]; }
            }
            public IProperty Value
            {
                get { return state[E_PID.wipeSplitOffVal]; }
            }

            internal WipeSplitOffset(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        /// <summary>
        /// Repeat settings with an on key and a value key per axis, so vertical and horizontal are
        /// set independently.
        /// </summary>
        public class WipeRepeats
        {
            private E_DID did;
            private DeviceState state;

            public IProperty VerticalOn
            {
                get { return state[E_PID.wipeVRepOn]; }
            }
            public IProperty VerticalValue
            {
                get { return state[E_PID.wipeVRepVal]; }
            }
            public IProperty HorizontalOn
            {
                get { return state[E_PID.wipeHRepOn]; }
            }
            public IProperty HorizontalValue
            {
                get { return state[E_PID.wipeHRepVal]; }
            }

            internal WipeRepeats(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
        /// <summary>
        /// Transition settings: the pattern key shared with Wipe.Pattern and the wipeASrc source
        /// key.
        /// </summary>
        public class WipeTransition
        {
            private E_DID did;
            private DeviceState state;

            public IProperty Pattern
            {
                get { return state[E_PID.wipePattern]; }
            }
            public IProperty Source
            {
                get { return state[E_PID.wipeASrc]; }
            }

            internal WipeTransition(E_DID DID, DeviceState State)
            {
                did = DID;
                state = State;
            }
        }
    }
}
