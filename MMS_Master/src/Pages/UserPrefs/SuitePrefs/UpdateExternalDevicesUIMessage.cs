namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    using UIShared.UIUpdate;

    /// <summary>
    /// Defines the <see cref="UpdateExternalDevicesUIMessage" />
    /// </summary>
    public class UpdateExternalDevicesUIMessage : UIUpdateMessage<UserSetups_SPEmemPrefs>
    {
        #region Methods

        /// <summary>
        /// The UpdateUI
        /// </summary>
        public override void UpdateUI()
        {
            // This rebuilds the external device list on the shared model, so every view bound to
            // that instance sees the change.
            EMEMPrefModel.Instance.UpdateExternalDevicesList();
        }

        #endregion
    }
}
