/*
 * Four stateful device classes on DeviceBase, each exposing IProperty accessors that index the
 * inherited State by property ID. Light constructs all four with the same DID, one instance of
 * each. The three colour classes use the same three IDs (DEVICE_VOLUME, DEVICE_DELAY,
 * DEVICE_ADVANCE) for hue, saturation and brightness. Each constructor copies its DID and State
 * into private fields. Three of the four constructors log and swallow any exception from that
 * step.
 */
using System;
using CsLib;
using SharedEnums;
using LogNut;

namespace Devices
{
    /// <summary>
    /// Its IDs are integers cast to E_PID rather than named members. LightType is 6690, position
    /// and rotation are 6691–6696, and the specular entries are 6697–6698. The flare entries
    /// restart at 6703 and run to 6706, skipping 6699–6702.
    /// </summary>
    public class LightControl : Devices.CplParameters.DeviceBase, IStatefulDevice
    {
        /// <summary>
        /// Set only in the constructor, from the DID given to the base class. If the constructor's
        /// try block fails before this assignment, it keeps the default value.
        /// </summary>
        private E_DID did;
        /// <summary>
        /// Holds the State the constructor reads after the base constructor has run. It stays null
        /// if that read throws, because the catch only logs.
        /// </summary>
        private Devices.CplParameters.DeviceState state;

        public IProperty PosX
        {
            get
            {
                return this.State[(E_PID)6691];
            }
        }

        public IProperty PosY
        {
            get
            {
                return this.State[(E_PID)6692];
            }
        }

        public IProperty PosZ
        {
            get
            {
                return this.State[(E_PID)6693];
            }
        }

        public IProperty RotX
        {
            get
            {
                return this.State[(E_PID)6694];
            }
        }

        public IProperty RotY
        {
            get
            {
                return this.State[(E_PID)6695];
            }
        }

        public IProperty RotZ
        {
            get
            {
                return this.State[(E_PID)6696];
            }
        }

        public IProperty SpecIntensity
        {
            get
            {
                return this.State[(E_PID)6697];
            }
        }

        public IProperty SpecGloss
        {
            get
            {
                return this.State[(E_PID)6698];
            }
        }

        public IProperty FlareIntensity
        {
            get
            {
                return this.State[(E_PID)6703];
            }
        }

        public IProperty FlareSoftness
        {
            get
            {
                return this.State[(E_PID)6704];
            }
        }

        public IProperty FlareGlare
        {
            get
            {
                return this.State[(E_PID)6705];
            }
        }

        public IProperty IndependentFlareIntensity
        {
            get
            {
                return this.State[(E_PID)6706];
            }
        }
        public IProperty LightType
        {
            get
            {
                return this.State[(E_PID)6690];
            }
        }

        /// <summary>
        /// Constructs a new LightControl instance.
        /// </summary>
        public LightControl(string Name, E_DID DID)
            : base(Name, DID)
        {
            // An exception here is logged and not rethrown, so the object is still created, with
            // whatever fields were assigned before the failure.
            try
            {
                // Copy these off so we don't have to inline the call each time we need them.
                did = DID;
                state = this.State;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

    }

    /// <summary>
    /// Hue, saturation and brightness come from the same three IDs as in the flare and shadow
    /// colour classes. The DID passed in is what tells the classes apart.
    /// </summary>
    public class LightColorControl : Devices.CplParameters.DeviceBase, IStatefulDevice
    {

        private E_DID did;
        private Devices.CplParameters.DeviceState state;

        public IProperty LightColorHue
        {
            get
            {
                return this.State[E_PID.DEVICE_VOLUME];
            }
        }

        public IProperty LightColorSat
        {
            get
            {
                return this.State[E_PID.DEVICE_DELAY];
            }
        }

        public IProperty LightColorBright
        {
            get
            {
                return this.State[E_PID.DEVICE_ADVANCE];
            }
        }

        /// <summary>
        /// Constructs a new LightColorControl instance.
        /// </summary>
        public LightColorControl(string Name, E_DID DID)
            : base(Name, DID)
        {
            // Copy these off so we don't have to inline the call each time we need them.
            did = DID;
            // This constructor has no try/catch, unlike the other three. An exception from reading
            // State therefore reaches the caller; in Light that is the constructor's own catch,
            // which logs it and leaves the remaining controls unset.
            state = this.State;
        }




    }

    /// <summary>
    /// Same three property IDs as LightColorControl, read under this object's own DID.
    /// </summary>
    public class FlareColorControl : Devices.CplParameters.DeviceBase, IStatefulDevice
    {

        private E_DID did;
        private Devices.CplParameters.DeviceState state;

        public IProperty FlareColorHue
        {
            get
            {
                return this.State[E_PID.DEVICE_VOLUME];
            }
        }

        public IProperty FlareColorSat
        {
            get
            {
                return this.State[E_PID.DEVICE_DELAY];
            }
        }

        public IProperty FlareColorBright
        {
            get
            {
                return this.State[E_PID.DEVICE_ADVANCE];
            }
        }

        /// <summary>
        /// Constructs a new FlareColorControl instance.
        /// </summary>
        public FlareColorControl(string Name, E_DID DID)
            : base(Name, DID)
        {
            // Failures are logged and swallowed here, as in LightControl.
            try
            {
                // Copy these off so we don't have to inline the call each time we need them.
                did = DID;
                state = this.State;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

    }

    /// <summary>
    /// Same three property IDs as the other colour classes, read under this object's own DID.
    /// </summary>
    public class ShadowColorControl : Devices.CplParameters.DeviceBase, IStatefulDevice
    {

        private E_DID did;
        private Devices.CplParameters.DeviceState state;

        public IProperty ShadowColorHue
        {
            get
            {
                return this.State[E_PID.DEVICE_VOLUME];
            }
        }

        public IProperty ShadowColorSat
        {
            get
            {
                return this.State[E_PID.DEVICE_DELAY];
            }
        }

        public IProperty ShadowColorBright
        {
            get
            {
                return this.State[E_PID.DEVICE_ADVANCE];
            }
        }

        /// <summary>
        /// Constructs a new ShadowColorControl instance.
        /// </summary>
        public ShadowColorControl(string Name, E_DID DID)
            : base(Name, DID)
        {
            // Failures are logged and swallowed here, as in LightControl.
            try
            {
                // Copy these off so we don't have to inline the call each time we need them.
                did = DID;
                state = this.State;
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

    }
}
