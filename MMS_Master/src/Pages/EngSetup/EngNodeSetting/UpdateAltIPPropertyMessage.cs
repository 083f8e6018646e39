/*
 * A UI update message for Eng_PCUConfig whose UpdateUI hands the AltIP change to the target
 * control's view model.
 */
using System.Windows;
using System.Windows.Controls;

namespace MMS_Master.Pages.EngSetup.EngNodeSetting
{
    public class UpdateAltIPPropertyMessage : UIShared.UIUpdate.UIUpdateMessage<Eng_PCUConfig>
    {
        #region Public Methods

        /// <summary>
        /// Updates the UI.
        /// </summary>
        public override void UpdateUI()
        {
            // No UI work happens here; UpdateAltIPChanged does it.
            TargetControl.ViewModel.UpdateAltIPChanged();
        }

        #endregion
    }
}
