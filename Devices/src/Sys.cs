/*
 * Exposes a system device's resource-pool suite values, video format settings and diagnostic
 * timing values as IProperty objects. Every getter indexes the inherited State by an E_PID, so the
 * class keeps no fields of its own. The constructor only forwards the name and DID to DeviceBase.
 */
using Devices.CplParameters;
using SharedEnums;



namespace Devices
{
    public class Sys : DeviceBase
    {
        public Sys(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }
        #region Properties
        /// <summary>
        /// The five SysStatePool getters use the same PIDs as SysSuite2, SysSuite3 and SysSuite4,
        /// and those classes differ from this part only in the DID handed to DeviceBase.
        /// </summary>
        public IProperty SysStatePoolTEAcquiredSuite
        {
            get
            {
                return State[E_PID.SysStatePoolTEAcquiredSuite];
            }
        }

        public IProperty SysStatePoolIDPMAcquiredSuite
        {
            get
            {
                return State[E_PID.SysStatePoolIDPMAcquiredSuite];
            }
        }

        public IProperty SysStatePoolEDPMAcquiredSuite
        {
            get
            {
                return State[E_PID.SysStatePoolEDPMAcquiredSuite];
            }
        }

        public IProperty SysStatePoolTEUsedSuite
        {
            get
            {
                return State[E_PID.SysStatePoolTEUsedSuite];
            }
        }

        public IProperty SysStatePoolEDPMUsedSuite
        {
            get
            {
                return State[E_PID.SysStatePoolEDPMUsedSuite];
            }
        }

        public IProperty SuiteAssignStatus
        {
            get
            {
                return State[E_PID.SuiteAssignStatus];
            }
        }

        /// <summary>
        /// These getters return the property objects rather than their values, so callers read the
        /// current value through each IProperty.
        /// </summary>
        public IProperty VideoImageResolution
        {
            get
            {
                return State[E_PID.VideoImageResolution];
            }
        }

        public IProperty VideoFrameRate
        {
            get
            {
                return State[E_PID.VideoFrameRate];
            }
        }

        public IProperty VideoInterlace
        {
            get
            {
                return State[E_PID.VideoInterlace];
            }
        }

        public IProperty HDPixelRate
        {
            get
            {
                return State[E_PID.HDPixelRate];
            }
        }

        /// <summary>
        /// SystemConfig exposes these same three Diagnostic PIDs through its own DID.
        /// </summary>
        public IProperty DiagnosticHorizontalOffset
        {
            get
            {
                return State[E_PID.DiagnosticHorizontalOffset];
            }
        }

        public IProperty DiagnosticVerticalOffset
        {
            get
            {
                return State[E_PID.DiagnosticVerticalOffset];
            }
        }

        public IProperty DiagnosticTimingAnalyzer
        {
            get
            {
                return State[E_PID.DiagnosticTimingAnalyzer];
            }
        }
        #endregion
    }
}
