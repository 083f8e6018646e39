/*
 * Exposes suite-wide system configuration values, such as multi-suite mode, suite name and change
 * count, login restriction, server control and clip-store address. Instead of building its own
 * state, it overrides CreateDeviceState to fetch a shared device state from the global factory by
 * DID. Every getter then indexes that State by PID.
 */
using System;
using Devices.CplParameters;
using SharedEnums;
using LogNut;

namespace Devices
{
    public class SystemConfig_Global : DeviceBase
    {
        /// <summary>
        /// The DID comes from EncodeDIDSystemConfigSuite for the owner suite, so every instance has
        /// the same name and DID.
        /// </summary>
        public SystemConfig_Global()
            : base("SystemConfig_Global", CPLHelper.EncodeDIDSystemConfigSuite(SharedEnums.SuiteIDType.SUITEID_OWNER))
        {
        }
        /// <summary>
        /// Asks CplPidManager's GlobalDeviceStateFactory for the state matching this DID and logs
        /// any exception it throws.
        /// </summary>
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

        #region Properties
        public IProperty MultiSuiteOn
        {
            get
            {
                return State[E_PID.MultiSuiteOn];
            }
        }

        public IProperty SuiteName
        {
            get
            {
                return State[E_PID.SuiteName];
            }
        }

        public IProperty SuiteDefinitionChangeCount
        {
            get
            {
                return State[E_PID.SuiteDefinitionChangeCount];
            }
        }

        public IProperty EICLoginRestrictedAccessOn
        {
            get
            {
                return State[E_PID.EICLoginRestrictedAccessOn];
            }
        }

        public IProperty ServerControlEnable
        {
            get
            {
                return State[E_PID.ServerControlEnable];
            }
        }

        public IProperty ClipStoreIPAddress
        {
            get
            {
                return State[E_PID.CGCameraIPAddress];
            }
        }
        #endregion
    }
}
