/*
 * Represents a source adjust device. Its constructor builds a color corrector and a video
 * processor that share the device's DID and State. The current source and the red, green and blue
 * apply flags are exposed as State properties.
 */
using System;
using SharedEnums;
using Devices.CplParameters;
using LogNut;

namespace Devices
{
    /// <summary>
    /// Color Correction for the Adjust UI in the CPL 
    /// </summary>
    public class SourceAdjust : DeviceBase
    {
        #region Constructor
        /// <summary>
        /// Standard Constructor.  Handles EMS level object construction
        /// </summary>
        /// <param name="Name"></param>
        /// <param name="DID"></param>
        public SourceAdjust(string Name, E_DID DID)
            : base(Name, DID)
        {
            // If either helper's constructor throws, the exception is logged and the device still
            // exists. That helper, and any built after it, is left null; the public setters allow
            // it to be assigned later.
            try
            {
                _colorcorrector = new ColorCorrector(DID, State);
                _videoprocessor = new VideoProcessor(DID, State);
            }
            catch (Exception ex)
            {
                LogManager.LogException(ex);
            }
        }
        #endregion

        #region Properties

        public IProperty CurrentSource { get { return State[E_PID.CurrentSource]; } }
        public IProperty ChangesApplyRed { get { return State[E_PID.ChangesApplyRed]; } }
        public IProperty ChangesApplyGreen { get { return State[E_PID.ChangesApplyGreen]; } }
        public IProperty ChangesApplyBlue { get { return State[E_PID.ChangesApplyBlue]; } }


        IColorCorrector _colorcorrector;
        public IColorCorrector ColorCorrector
        {
            get { return _colorcorrector; }
            set { _colorcorrector = value; }
        }

        VideoProcessor _videoprocessor;
        public VideoProcessor VideoProcessor
        {
            get { return _videoprocessor; }
            set { _videoprocessor = value; }
        }
        #endregion
    }

}
