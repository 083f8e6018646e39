/*
 * Exposes one device's input-match adjustment parameters as IProperty objects, each looked up by
 * parameter ID in the inherited State on every access. ClearAll resets crop and background-picture
 * settings. It does so by sending commands through CPLProvider.Instance.Command, addressed with
 * this object's DID and the UI_INTERFACE set type. ID reads and writes the base DID, so
 * reassigning it changes the device those commands address.
 */
namespace Devices
{
    using CplClient;
    using Devices.CplParameters;
    using LogNut;
    using NewtonDotNet;
    using SharedEnums;

    public class MediaPortMatchDef : DeviceBase
    {
        public MediaPortMatchDef(string Name, E_DID DID) : base(Name, DID)
        {
        }

        /// <summary>
        /// Sends eight commands in order: the four crop edges go to 0 before crop enable goes off,
        /// then hue, saturation and brightness go to 0. Nothing here writes State directly. There
        /// is no try/catch, so an exception from one call skips the commands after it. Aspect
        /// ratio, source and the other properties below are not reset.
        /// </summary>
        public void ClearAll()
        {
            CPLProvider.Instance.Command.SetFloat(E_PID.InputMatchAdjustElementCropEnableCropR, base.DID, E_Cpl2SetType.UI_INTERFACE, 0f);
            CPLProvider.Instance.Command.SetFloat(E_PID.InputMatchAdjustElementCropEnableCropL, base.DID, E_Cpl2SetType.UI_INTERFACE, 0f);
            CPLProvider.Instance.Command.SetFloat(E_PID.InputMatchAdjustElementCropEnableCropT, base.DID, E_Cpl2SetType.UI_INTERFACE, 0f);
            CPLProvider.Instance.Command.SetFloat(E_PID.InputMatchAdjustElementCropEnableCropB, base.DID, E_Cpl2SetType.UI_INTERFACE, 0f);
            CPLProvider.Instance.Command.SetBool(E_PID.InputMatchAdjustElementCropEnable, base.DID, E_Cpl2SetType.UI_INTERFACE, false);
            CPLProvider.Instance.Command.SetFloat(E_PID.InputMatchAdjustElementBackgroundPictureHue, base.DID, E_Cpl2SetType.UI_INTERFACE, 0f);
            CPLProvider.Instance.Command.SetFloat(E_PID.InputMatchAdjustElementBackgroundPictureSaturation, base.DID, E_Cpl2SetType.UI_INTERFACE, 0f);
            CPLProvider.Instance.Command.SetFloat(E_PID.InputMatchAdjustElementBackgroundPictureBrightness, base.DID, E_Cpl2SetType.UI_INTERFACE, 0f);
        }

        /// <summary>
        /// Getters cache nothing, so each read reflects whatever State holds at that moment.
        /// </summary>
        public IProperty AspectRatio
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementAspectRatio];
            }
        }

        /// <summary>
        /// AutoEnable, ScalerLineRate, ScalerMode and SuiteNumber read parameter IDs outside the
        /// InputMatchAdjustElement group that the other properties use.
        /// </summary>
        public IProperty AutoEnable
        {
            get
            {
                return base.State[E_PID.AutoEnable];
            }
        }

        /// <summary>
        /// Brightness, Hue and Saturation read the same parameters ClearAll zeroes.
        /// </summary>
        public IProperty Brightness
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementBackgroundPictureBrightness];
            }
        }

        /// <summary>
        /// The four crop edges map to the CropB, CropL, CropR and CropT parameters, the same IDs
        /// ClearAll sets to 0.
        /// </summary>
        public IProperty CropBottom
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementCropEnableCropB];
            }
        }

        public IProperty CropEnable
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementCropEnable];
            }
        }

        public IProperty CropLeft
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementCropEnableCropL];
            }
        }

        public IProperty CropRight
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementCropEnableCropR];
            }
        }

        public IProperty CropTop
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementCropEnableCropT];
            }
        }

        public IProperty Enable
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementEnable];
            }
        }

        /// <summary>
        /// Setting ID changes which device ClearAll targets.
        /// </summary>
        public E_DID ID
        {
            get
            {
                return base.DID;
            }
            set
            {
                base.DID = value;
            }
        }

        public IProperty Hue
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementBackgroundPictureHue];
            }
        }

        public IProperty InputFormat
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementInputStreamFormat];
            }
        }

        public IProperty Licenses
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementLicenseByMatch];
            }
        }

        /// <summary>
        /// Returns the LicJagOverride parameter.
        /// </summary>
        public IProperty Override
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementLicJagOverride];
            }
        }

        public IProperty Saturation
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementBackgroundPictureSaturation];
            }
        }

        public IProperty ScalerLineRate
        {
            get
            {
                return base.State[E_PID.MmInputScalerLineRate];
            }
        }

        public IProperty ScalerMode
        {
            get
            {
                return base.State[E_PID.MmInputScalerMode];
            }
        }

        public IProperty Source
        {
            get
            {
                return base.State[E_PID.InputMatchAdjustElementActiveInputSource];
            }
        }

        public IProperty SuiteNumber
        {
            get
            {
                return base.State[E_PID.SuiteNumberUic];
            }
        }
    }
}
