namespace MMS_Master.Pages.UserPrefs.SuitePrefs
{
    using UIShared.UIUpdate;

    /// <summary>
    /// Defines the <see cref="UpdateGPIOutputUIMessage" />
    /// </summary>
    public class UpdateGPIOutputUIMessage : UIUpdateMessage<UserSetups_SPEmemPrefs>
    {
        #region Methods

        /// <summary>
        /// The UpdateUI
        /// </summary>
        public override void UpdateUI()
        {
            // This rebuilds the general-purpose output list on the shared model instance rather
            // than on this message.
            EMEMPrefModel.Instance.UpdateGPIOutputList();
        }

        #endregion
    }
}
