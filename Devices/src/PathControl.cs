/*
 * A stateful DeviceBase that exposes five path entries from the inherited State: type, hold,
 * tension, continuity and bias. Each is keyed by a named E_PID member and looked up again on every
 * access. Path creates it with a computed DID. The constructor copies the DID and State into
 * fields and logs, without rethrowing, any exception from that step.
 */
using System;
using LogNut;
using SharedEnums;
using CsLib;

namespace Devices
{
	public class PathControl : Devices.CplParameters.DeviceBase, IStatefulDevice
	{
        /// <summary>
        /// Assigned only in the constructor. Like the two light-control classes, this keeps default
        /// values if the try block fails first.
        /// </summary>
        private E_DID did;
        private Devices.CplParameters.DeviceState state;

		// Path Control Property
        public IProperty Type
        {
            get
            {
                return this.State[E_PID.PATH_TYPE];
            }
        }

        public IProperty Hold
        {
            get
            {
                return this.State[E_PID.PATH_HOLD];
            }
        }

        public IProperty Tension
        {
            get
            {
                return this.State[E_PID.PATH_TENSION];
            }
        }

        public IProperty Continuity
        {
            get
            {
                return this.State[E_PID.PATH_CONTINUITY];
            }
        }

        public IProperty Bias
        {
            get
            {
                return this.State[E_PID.PATH_BIAS];
            }
        }

		/// <summary>
		/// Constructs a new PathControl instance.
		/// </summary>
        public PathControl(string Name, E_DID DID)
		  : base(Name, DID)
		{
            // Any exception is logged and swallowed, so the instance exists even when the State
            // read fails; in that case state stays null.
            try
            {
                // Copy these off so we don't have to inline the call each time we need them.
                did = DID;
                state = this.State;
            }
            catch(Exception except)
            {
                LogManager.LogException(except);
            }
		}
	}
}
