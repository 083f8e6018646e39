using System;
using CplClient;
using Devices.CplParameters;
using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Device wrapper for a match def; properties read the shared device state and commands write
    /// through the global command provider.
    /// </summary>
    public class MatchDef : DeviceBase
    {
        public MatchDef(string Name, E_DID DID)
            : base(Name, DID)
        {

        }
        #region MatchDef Device State related Control Panel Instance .
        /// <summary>
        /// Override of the current selected match def
        /// </summary>
        public IProperty Override { get { return base.State[E_PID.PID_MATCH_DEF_OVERRIDE]; } }

        public IProperty Enable { get { return base.State[E_PID.PID_MATCH_DEF_ENABLE]; } } //Enable instance of the current selected match def.

        public IProperty InputFormat { get { return base.State[E_PID.PID_MATCH_DEF_INPUT_FORMAT]; } } //InputFormat of the current selected match def

        public IProperty AspectRatio { get { return base.State[E_PID.PID_MATCH_DEF_ASPECT_RATIO]; } } //Aspect Ratio of the current selected match def

        public IProperty CropEnable { get { return base.State[E_PID.PID_MATCH_DEF_CROP_ENABLE]; } } //Crop Enable of the current selected match def
        public IProperty CropRight { get { return base.State[E_PID.PID_MATCH_DEF_CROP_RIGHT]; } }  //Crop Right border of the current selected match def
        public IProperty CropLeft { get { return base.State[E_PID.PID_MATCH_DEF_CROP_LEFT]; } }    //Crop Left border of the current selected match def
        public IProperty CropTop { get { return base.State[E_PID.PID_MATCH_DEF_CROP_TOP]; } }      //Crop Top border of the current selected match def
        public IProperty CropBottom { get { return base.State[E_PID.PID_MATCH_DEF_CROP_BOTTOM]; } } //Crop Bottom border of the current selected match def
        public IProperty Hue { get { return base.State[E_PID.PID_MATCH_DEF_HUE]; } }                //Hue amount of the current selected match def
        public IProperty Saturation { get { return base.State[E_PID.PID_MATCH_DEF_SATURATION]; } }  //Saturation amount of the current selected match def
        public IProperty Brightness { get { return base.State[E_PID.PID_MATCH_DEF_BRIGHTNESS]; } }  //Brightness amount of the current selected match def
        public IProperty Licenses { get { return base.State[E_PID.PID_MATCH_DEF_LICENSES]; } }      //Licenses of the current selected match def
        public IProperty Source { get { return base.State[E_PID.PID_MATCH_DEF_SOURCE]; } }          //Source Instance of the current selected match def
        public IProperty SuiteNumber { get { return base.State[E_PID.PID_SUITE_NUMBER]; } } //Name of suite number it belongs to
        public IProperty ScalerLineRate { get { return base.State[E_PID.PID_MATCH_DEF_SCALER_LINE_RATE]; } } //Scaler Line Rate of the current selected match def
        public IProperty AutoEnable { get { return base.State[E_PID.PID_MATCH_DEF_AUTO_CROP]; } } //Boolean for the current state of Intelli-Crop
        /// <summary>
        /// Setting ID changes the device that later ClearAll commands address.
        /// </summary>
        public E_DID ID { get { return base.DID; } set { base.DID = value; } }
        #endregion//MatchDef Device State related Control Panel Instance .
        #region MatchDef Command Implementation

        /// <summary>
        /// Resets crop borders, hue, saturation and brightness to 0 and turns cropping off; other
        /// settings are left unchanged.
        /// </summary>
        public void ClearAll()
        {
            // Each value is sent on its own, so a failure partway can leave some fields reset and
            // others not.
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MATCH_DEF_CROP_RIGHT, DID, E_Cpl2SetType.E_TimerOrigin, 0.0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MATCH_DEF_CROP_LEFT, DID, E_Cpl2SetType.E_TimerOrigin, 0.0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MATCH_DEF_CROP_TOP, DID, E_Cpl2SetType.E_TimerOrigin, 0.0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MATCH_DEF_CROP_BOTTOM, DID, E_Cpl2SetType.E_TimerOrigin, 0.0f);
            // Crop is disabled only after its borders are zeroed.
            CplClient.CPLProvider.Instance.Command.SetBool(E_PID.PID_MATCH_DEF_CROP_ENABLE, DID, E_Cpl2SetType.E_TimerOrigin, false);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MATCH_DEF_HUE, DID, E_Cpl2SetType.E_TimerOrigin, 0.0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MATCH_DEF_SATURATION, DID, E_Cpl2SetType.E_TimerOrigin, 0.0f);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MATCH_DEF_BRIGHTNESS, DID, E_Cpl2SetType.E_TimerOrigin, 0.0f);
        }

        #endregion
    }
};
