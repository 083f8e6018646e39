using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    /// <summary>
    /// Builds one refresh request per page area. Each call returns a new message bound to the given
    /// page; nothing on the page changes until that message's UpdateUI runs.
    /// </summary>
    public class ModIOUpdateUIMessageFactory
    {
        /// <summary>
        /// The control is stored without a check, so a null page fails only later, when UpdateUI
        /// reads its ViewModel.
        /// </summary>
        public UIUpdateMessage CreateUpdateModIOConfigMessage(ModIOConfig control)
        {
            var msg = new UpdateModIOConfigMessage() { TargetControl = control };
            return msg;
        }
        public UIUpdateMessage CreateUpdateSystemSwitcherMessage(ModIOConfig control)
        {
            var msg = new UpdateSystemSwitcherMessage() { TargetControl = control };
            return msg;
        }
        public UIUpdateMessage CreateUpdateSystemConfigMessage(ModIOConfig control)
        {
            var msg = new UpdateSystemConfigMessage() { TargetControl = control };
            return msg;
        }
        public UIUpdateMessage CreateUpdateMatchDefEngMessage(ModIOConfig control)
        {
            var msg = new UpdateMatchDefEngMessage() { TargetControl = control };
            return msg;
        }
        public UIUpdateMessage CreateUpdateSetDefEngMessage(ModIOConfig control)
        {
            var msg = new UpdateSetDefEngMessage() { TargetControl = control };
            return msg;
        }
        /// <summary>
        /// The index is passed through unchecked; any range rule is left to the view model's
        /// UpdateOutputMapping.
        /// </summary>
        public UIUpdateMessage CreateUpdateOutputMappingMessage(ModIOConfig control, int index)
        {
            var msg = new UpdateOutputMappingMessage() { TargetControl = control, OutputMappingIndex = index };
            return msg;
        }
        public UIUpdateMessage CreateUpdateModularBoardStatusListMessage(ModIOConfig control)
        {
            var msg = new UpdateModularBoardStatusListMessage() { TargetControl = control };
            return msg;
        }
    }
}
