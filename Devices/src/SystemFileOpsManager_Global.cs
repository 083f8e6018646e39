/*
 * Watches global file-operation status: whether the switcher is fully operational, free space on
 * the frame's C drive, and disk-operation memory status. The constructor subscribes to changes of
 * Surface_Global.WhatSuiteAmI and then marks the three PIDs as subscribed. When the suite changes,
 * the handler resets State. As in SystemConfig_Global, CreateDeviceState takes the state from the
 * global factory by DID.
 */
using System;
using Devices.CplParameters;
using SharedEnums;
using LogNut;
using Devices.CPLClientDotNet;

namespace Devices
{
    public class SystemFileOpsManager_Global : DeviceBase
    {
        /// <summary>
        /// The DID is built by CPLDeviceIdEncoder from kSCSwitcherMain and ioData. The WhatSuiteAmI
        /// property must be a DeviceProperty, because otherwise the "as" cast yields null and
        /// attaching the handler throws.
        /// </summary>
        public SystemFileOpsManager_Global()
            : base("SystemFileOpsManager", 
            (E_DID)(int)CPLDeviceIdEncoder.Encode(eSystemComponents.kSCSwitcherMain, eCopySwapObjID.ioData) )
        {
            (Frame.Instance.Surface_Global.WhatSuiteAmI as DeviceProperty).PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(OnWhatSuiteAmIChanged);
            // Runs only after the change handler is attached.
            Subscribe();
        }

        /// <summary>
        /// Creates or finds each of the three status properties with PSF_SUBSCRIBED_TO, so their
        /// values are requested without waiting for a getter to be read.
        /// </summary>
        public void Subscribe()
        {
            State.FindOrCreateProperty(E_PID.SwitcherFullyOperational, E_SubscribeFlags.PSF_SUBSCRIBED_TO);
            State.FindOrCreateProperty(E_PID.FrameCDriveFreeSpace, E_SubscribeFlags.PSF_SUBSCRIBED_TO);
            State.FindOrCreateProperty(E_PID.DiskOperationMemoryStatus, E_SubscribeFlags.PSF_SUBSCRIBED_TO);
        }

        protected override DeviceState CreateDeviceState()
        {
            try
            {
                return CplPidManager.Instance.GlobalDeviceStateFactory.Find(DID);
            }
            catch (Exception e)
            {
                LogManager.LogException(e);
            }

            // This exception is caught so the caller needs to check for a null before using
            return null;
        }

        /// <summary>
        /// Calls State.Reset on any change of WhatSuiteAmI and logs exceptions instead of letting
        /// them escape the event call.
        /// </summary>
        private void OnWhatSuiteAmIChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            try
            {
                // Flush the cache when this changes
                State.Reset();
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }

        #region Properties
        public IProperty SwitcherFullyOperational
        {
            get
            {
                return State[E_PID.SwitcherFullyOperational];
            }
        }

        public IProperty FrameCDriveFreeSpace
        {
            get
            {
                return State[E_PID.FrameCDriveFreeSpace];
            }
        }

        public IProperty DiskOperationMemoryStatus
        {
            get
            {
                return State[E_PID.DiskOperationMemoryStatus];
            }
        }
        
        #endregion
    }
}
