/*
 * Switcher device exposing the video format, reference signal, pool licence and diagnostic entries
 * of its state as aliases. It also offers CurrentFrameRate, which turns the raw frame rate entry
 * into an eVideoFrameRate.
 */
namespace Devices
{
    using System;
    using SharedEnums;

    using Devices.CplParameters;

    public class SystemSwitcher : DeviceBase
    {
        public SystemSwitcher(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }

		//
		// Aliases
		//
		
        #region Properties

        public IProperty VideoImageResolution
        { get { return State[E_PID.VideoImageResolution]; } }

        public IProperty VideoFrameRate
        { get { return State[E_PID.VideoFrameRate]; } }

        public IProperty VideoInterlace
        { get { return State[E_PID.VideoInterlace]; } }

        public IProperty HDPixelRate
        { get { return State[E_PID.HDPixelRate]; } }

        public IProperty IDPMPoolLicenses
        { get { return State[E_PID.IDPMPoolLicenses]; } }

        public IProperty IDPMPoolUsed
        { get { return State[E_PID.IDPMPoolUsed]; } }

        public IProperty IsRefSignalPresent
        { get { return State[E_PID.IsRefSignalPresent]; } }

        public IProperty IsRefSignalLocked
        { get { return State[E_PID.IsRefSignalLocked]; } }

        public IProperty DiagnosticHorizontalOffset
        { get { return State[E_PID.DiagnosticHorizontalOffset]; } }

        public IProperty DiagnosticVerticalOffset
        { get { return State[E_PID.DiagnosticVerticalOffset]; } }

        /// <summary>
        /// Named DiagnosticTimingAnalyzer here but read from the TimingAnalyzer pid.
        /// </summary>
        public IProperty DiagnosticTimingAnalyzer
        { get { return State[E_PID.TimingAnalyzer]; } }

        /// <summary>
        /// Enum.ToObject takes the boxed integral value as it is, so a number with no named member
        /// still comes back as that number cast to the enum. A non-integral value makes it throw
        /// ArgumentException, and a missing value yields UNKNOWN.
        /// </summary>
        public eVideoFrameRate CurrentFrameRate
        {
            get
            {
                if (VideoFrameRate.Property != null)
                {
                    return (eVideoFrameRate)System.Enum.ToObject(typeof(eVideoFrameRate),VideoFrameRate.Property);
                }
                return eVideoFrameRate.UNKNOWN;   // Unknown
            }
        }

        #endregion Properties
    }
}
