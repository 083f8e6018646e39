/*
 * Exposes one media port's parameters as read-only properties, each fetched from the inherited
 * State indexer by its parameter ID each time it is read. ClearAll zeroes the port's crop, color
 * and offset parameters by sending set commands through the shared CPLProvider command instance,
 * addressed with this object's DID. ID reads and replaces that DID, so a later ClearAll targets
 * whichever device ID is current.
 */
namespace Devices
{
    using SharedEnums;

    public class MediaPortSetDef : Devices.CplParameters.DeviceBase
    {
        /// <summary>
        /// The constructor is internal, so only code in the same assembly creates ports; Name and
        /// DID pass straight to DeviceBase.
        /// </summary>
        internal MediaPortSetDef(string Name, E_DID DID)
            : base(Name, DID)
        {
        }
        #region Properties

        public IProperty Enable
        {
            // Each getter looks up State at call time and caches nothing, so callers always see
            // whatever State currently holds for that ID.
            get { return State[E_PID.PID_Medialib_MediaPortEnable]; }
        }

        public IProperty Format
        {
            get { return State[E_PID.PID_Medialib_MediaPortFormat]; }
        }

        public IProperty CropEnable
        {
            get { return State[E_PID.PID_Medialib_CropEnable]; }
        }

        public IProperty CropRight
        {
            get { return State[E_PID.PID_Medialib_CropRight]; }
        }

        public IProperty CropLeft
        {
            get { return State[E_PID.PID_Medialib_CropLeft]; }
        }

        public IProperty CropTop
        {
            get { return State[E_PID.PID_Medialib_CropTop]; }
        }

        public IProperty CropBottom
        {
            get { return State[E_PID.PID_Medialib_CropBottom]; }
        }

        public IProperty Hue
        {
            get { return State[E_PID.PID_Medialib_Hue]; }
        }

        public IProperty Saturation
        {
            get { return State[E_PID.PID_Medialib_Saturation]; }
        }

        public IProperty Brightness
        {
            get { return State[E_PID.PID_Medialib_Brightness]; }
        }

        /*BugFix adjustments for new parameters in the new PID define.*/
        public IProperty HorizontalOffset
        {
            // HorizontalOffset and VerticalOffset use the upper-case PID_MEDIALIB_ IDs, unlike the
            // other getters, and ClearAll resets them as well.
            get { return State[E_PID.PID_MEDIALIB_HORIZOFFSET]; }
        }

        public IProperty VerticalOffset
        {
            get { return State[E_PID.PID_MEDIALIB_VERTOFFSET]; }
        }

        public IProperty Licenses
        {
            get { return State[E_PID.PID_Medialib_AnalogLicenseFeatures]; }
        }

        public IProperty Source
        {
            get { return State[E_PID.PID_LineMediaLibSource]; }
        }

        public IProperty SuiteNumber
        {
            get { return State[E_PID.PID_ControlRoomSuiteNumber]; }
        }

        public IProperty ScalerLineRate
        {
            get { return State[E_PID.PID_MediaLibScalerLineRate]; }
        }

        public IProperty ScalerMode
        {
            get { return State[E_PID.PID_MediaLibScalerMode]; }
        }

        public E_DID ID
        {
            get { return this.DID; }
            // Assigning ID changes the DID that ClearAll passes with every command.
            set { this.DID = value; }
        }

        #endregion
        
        /// <summary>
        /// Sends ten commands, all with ST_BACKUP_UPDATE_ONLY: nine float parameters set to 0 and
        /// CropEnable set to false. Enable, Format, Licenses, Source, SuiteNumber and the scaler
        /// parameters are left untouched.
        /// </summary>
        public void ClearAll()
        {
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_Medialib_CropRight, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_Medialib_CropLeft, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_Medialib_CropTop, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_Medialib_CropBottom, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            // CropEnable is turned off only after the four crop edges have been sent as 0.
            CplClient.CPLProvider.Instance.Command.SetBool(E_PID.PID_Medialib_CropEnable, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, false);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_Medialib_Hue, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_Medialib_Saturation, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_Medialib_Brightness, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            //BugFix-log-11-2-2017:reset horizontal and vertical offset.
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MEDIALIB_HORIZOFFSET, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
            CplClient.CPLProvider.Instance.Command.SetFloat(E_PID.PID_MEDIALIB_VERTOFFSET, this.DID, E_Cpl2SetType.ST_BACKUP_UPDATE_ONLY, 0);
        }
    }
}
