/*
 * Global switcher device named SystemSwitcher_Global that, like Sys_Global, uses id E_DID.System
 * and takes its state from the global state factory. It aliases the system model and disk space
 * entries of that state, in both percent and KB.
 */
namespace Devices
{
    using System;

    using Devices.CplParameters;	
    using LogNut;

	using SharedEnums;
	
    public class SystemSwitcher_Global : DeviceBase
    {
        public SystemSwitcher_Global() : base("SystemSwitcher_Global", E_DID.System) 
        {            
        }                

		//
		// Aliases
		//
		
        #region Properties				

        public IProperty SystemModel
        { get { return State[E_PID.SystemModel]; } }

        public IProperty SystemModelIsLarge
        { get { return State[E_PID.SystemModelIsLarge]; } }

        public IProperty SystemDiskSpaceAvailPercent
        { get { return State[E_PID.SystemDiskSpaceAvailPercent]; } }

        public IProperty ImageStoreDiskSpaceAvailPercent
        { get { return State[E_PID.ImageStoreDiskSpaceAvailPercent]; } }

        public IProperty ImageStoreDiskSpaceAvailKB
        { get { return State[E_PID.ImageStoreDiskSpaceAvailKB]; } }

        public IProperty SystemDiskSpaceAvailKB
        { get { return State[E_PID.SystemDiskSpaceAvailKB]; } }
        
        #endregion Properties


        #region Methods

        /// <summary>
        /// Finds the global state for E_DID.System; a failing lookup is logged and reported as
        /// null, so the exception never reaches the caller.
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

        #endregion Methods

    }
}
