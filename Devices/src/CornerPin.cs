/*
 * Exposes a corner-pin device's settings as IProperty getters: the X and Y position of each of
 * four corners (TL, TR, BL, BR), an on/mode switch, and a see-through mode with its opacity. Every
 * getter indexes the base State by a property ID on each call and keeps no copy of its own. The
 * constructor forwards Name and DID to DeviceBase before reading anything. Reads and writes
 * therefore go through whatever the base State holds for this device.
 */
namespace Devices
{
    using Devices.CplParameters;
    using LogNut;
    using SharedEnums;
    using System;

    public class CornerPin : DeviceBase
    {
        private E_DID did;
        private DeviceState state;

        /// <summary>
        /// After the base constructor runs, this copies the base State and the DID into fields. Any
        /// exception is logged through LogManager and not rethrown, so the object is still created.
        /// </summary>
        public CornerPin(string Name, E_DID DID)
            : base(Name, DID)
        {
            try
            {
                this.state = base.State;
                this.did = DID;
            }
            catch (Exception exception)
            {
                LogManager.LogException(exception);
            }
        }

        /// <summary>
        /// Each corner has an X and a Y property, each keyed by its own PID.
        /// </summary>
        public IProperty CornerPinBLX
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_BL_X];
            }
        }

        public IProperty CornerPinBLY
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_BL_Y];
            }
        }

        public IProperty CornerPinBRX
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_BR_X];
            }
        }

        public IProperty CornerPinBRY
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_BR_Y];
            }
        }

        public IProperty CornerPinOn
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_MODE];
            }
        }

        public IProperty CornerPinSeeThroughModeOn
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_TM_MODE_ENABLE];
            }
        }

        /// <summary>
        /// Opacity is read from the general PID_MIX_VALUE property rather than from a
        /// corner-pin-specific ID.
        /// </summary>
        public IProperty CornerPinSeeThroughModeOpacity
        {
            get
            {
                return base.State[E_PID.PID_MIX_VALUE];
            }
        }

        public IProperty CornerPinTLX
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_TL_X];
            }
        }

        public IProperty CornerPinTLY
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_TL_Y];
            }
        }

        public IProperty CornerPinTRX
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_TR_X];
            }
        }

        public IProperty CornerPinTRY
        {
            get
            {
                return base.State[E_PID.PID_CORNER_PIN_TR_Y];
            }
        }
    }
}
