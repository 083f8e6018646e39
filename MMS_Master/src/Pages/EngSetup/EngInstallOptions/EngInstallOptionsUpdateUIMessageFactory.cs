/*
 * Builds the UI update messages for the install options page, and binds each message to the page
 * instance it will later refresh.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.EngInstallOptions
{
    public class EngInstallOptionsUpdateUIMessageFactory
    {
        #region Update control functions
        public UIUpdateMessage CreateUpdateSoftwareOptionsListMessage(Eng_InstallOptions control)
        {
            UpdateSoftwareOptionsListMessage message = new UpdateSoftwareOptionsListMessage();
            message.TargetControl = control;
            return message;
        }
        #endregion
    }
}
