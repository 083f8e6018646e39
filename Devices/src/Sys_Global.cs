/*
 * Global system device named System_Global with id E_DID.System, whose state comes from the shared
 * global state factory instead of the usual DeviceBase creation. Its properties are read-only
 * aliases that index that state by pid, and each read looks the entry up again.
 */
namespace Devices
{
    using System;

    using Devices.CplParameters;	
    using LogNut;

	using SharedEnums;
	
    public class Sys_Global : DeviceBase
    {
        public Sys_Global() : base("System_Global", E_DID.System) 
        {         
        }                
        /// <summary>
        /// Looks up the state registered for this device's id; any exception is logged, and null is
        /// returned instead of the exception being thrown.
        /// </summary>
        protected override DeviceState CreateDeviceState()
        {
            try
            {
                return CplPidManager.Instance.GlobalDeviceStateFactory.Find(this.DID);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
            return null;
        }

		//
		// Aliases
		//
		
        #region Properties

        public IProperty PhysicalME1Present
        { get { return State[E_PID.PhysicalME1Present]; } }

        public IProperty PhysicalME2Present
        { get { return State[E_PID.PhysicalME2Present]; } }

        public IProperty PhysicalME3Present
        { get { return State[E_PID.PhysicalME3Present]; } }

        public IProperty PhysicalME4Present
        { get { return State[E_PID.PhysicalME4Present]; } }

        public IProperty PhysicalEDPM1Present
        { get { return State[E_PID.PhysicalEDPM1Present]; } }

        public IProperty SystemActiveEDPMs
        { get { return State[E_PID.SystemActiveEDPMs]; } }

        public IProperty MultiPvwOptionAvailable
        { get { return State[E_PID.MultiPvwOptionAvailable]; } }

        public IProperty LogicalEDPMAcquiredSuite
        { get { return State[E_PID.LogicalEDPMAcquiredSuite]; } }

        #endregion Properties
    }
}
