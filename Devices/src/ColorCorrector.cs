
/*
 * Exposes a color corrector's red, green and blue controls as three nested objects that share one
 * DeviceState. Each channel property looks its value up in that state by property id every time it
 * is read, so nothing is cached and changes in the state show up on the next read.
 */
namespace Devices
{
    /// <summary>
    /// Provides a single object to access the properties of a Color Corrector non-linked device
    /// </summary>
    public class ColorCorrector : IColorCorrector
    {
        #region Member Fields
        /// <summary>
        /// Kept only to be returned by DID; each nested channel object receives its own copy of the
        /// id.
        /// </summary>
        private SharedEnums.E_DID _did;
        /// <summary>
        /// The same state reference is handed to all three channel objects, so they read from one
        /// source.
        /// </summary>
        private CplParameters.DeviceState _state;

        private ColorFunctionRed _red;
        private ColorFunctionGreen _green;
        private ColorFunctionBlue _blue;
        #endregion

        #region Life Cycle
        /// <summary>
        /// Internal, so instances are made only inside this assembly; the three channel accessors
        /// are built here once.
        /// </summary>
        internal ColorCorrector(SharedEnums.E_DID DID, CplParameters.DeviceState State)
        {
            _did = DID;
            _state = State;

            _red = new ColorFunctionRed(_did, _state);
            _green = new ColorFunctionGreen(_did, _state);
            _blue = new ColorFunctionBlue(_did, _state);
        }
        #endregion

        public SharedEnums.E_DID DID { get { return _did; } }

        /// <summary>
        /// The setters let a caller replace a channel object, which may then read from a different
        /// state than _state.
        /// </summary>
        public ColorFunctionRed Red { get { return _red; } set { _red = value; } }
        public ColorFunctionGreen Green { get { return _green; } set { _green = value; } }
        public ColorFunctionBlue Blue { get { return _blue; } set { _blue = value; } }

        /// <summary>
        /// Provides access to red properties for a Color Corrector non-linked device
        /// </summary>
        public class ColorFunctionRed
        {
            #region Member Fields
            private SharedEnums.E_DID _did;
            private CplParameters.DeviceState _state;
            #endregion

            #region Life Cycle
            /// <summary>
            /// Stores the id and state only; the state is not read until a property getter runs.
            /// </summary>
            internal ColorFunctionRed(SharedEnums.E_DID DID, CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion

            /// <summary>
            /// Each getter indexes the state by a red property id and returns whatever IProperty
            /// the state holds for it.
            /// </summary>
            public IProperty Gain { get { return _state[SharedEnums.E_PID.redGain]; } }
            public IProperty Lift { get { return _state[SharedEnums.E_PID.redLift]; } }
            public IProperty Gamma { get { return _state[SharedEnums.E_PID.redGamma]; } }
            public IProperty White { get { return _state[SharedEnums.E_PID.redWhite]; } }
            public IProperty Black { get { return _state[SharedEnums.E_PID.redLift]; } }
            /// <summary>
            /// Reads the red group enable property.
            /// </summary>
            public IProperty On { get { return _state[SharedEnums.E_PID.redCCGrpEnable]; } }
        }

        /// <summary>
        /// Provides access to green properties for a Color Corrector non-linked device
        /// </summary>
        public class ColorFunctionGreen
        {
            #region Member Fields
            private SharedEnums.E_DID _did;
            private CplParameters.DeviceState _state;
            #endregion

            #region Life Cycle
            internal ColorFunctionGreen(SharedEnums.E_DID DID, CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion

            /// <summary>
            /// Same layout as the red channel, using the green property ids.
            /// </summary>
            public IProperty Gain { get { return _state[SharedEnums.E_PID.greenGain]; } }
            public IProperty Lift { get { return _state[SharedEnums.E_PID.greenLift]; } }
            public IProperty Gamma { get { return _state[SharedEnums.E_PID.greenGamma]; } }
            public IProperty White { get { return _state[SharedEnums.E_PID.greenWhite]; } }
            public IProperty Black { get { return _state[SharedEnums.E_PID.greenLift]; } }
            public IProperty On { get { return _state[SharedEnums.E_PID.greenCCGrpEnable]; } }
        }

        /// <summary>
        /// Provides access to blue properties for a Color Corrector non-linked device
        /// </summary>
        public class ColorFunctionBlue
        {
            #region Member Fields
            private SharedEnums.E_DID _did;
            private CplParameters.DeviceState _state;
            #endregion

            #region Life Cycle
            internal ColorFunctionBlue(SharedEnums.E_DID DID, CplParameters.DeviceState State)
            {
                _did = DID;
                _state = State;
            }
            #endregion

            /// <summary>
            /// Same layout again, with the blue property ids.
            /// </summary>
            public IProperty Gain { get { return _state[SharedEnums.E_PID.blueGain]; } }
            public IProperty Lift { get { return _state[SharedEnums.E_PID.blueLift]; } }
            public IProperty Gamma { get { return _state[SharedEnums.E_PID.blueGamma]; } }
            public IProperty White { get { return _state[SharedEnums.E_PID.blueWhite]; } }
            public IProperty Black { get { return _state[SharedEnums.E_PID.blueLift]; } }
            public IProperty On { get { return _state[SharedEnums.E_PID.blueCCGrpEnable]; } }
        }
    }
}
