/*
 * Builds deferred UI-update requests for a ModIOConfig control. Each method wraps the given
 * control in one concrete message subclass and returns it typed as the UIUpdateMessage base, so
 * callers can pass it on without knowing the subclass. Nothing touches the view model here; the
 * refresh happens only when the message's UpdateUI runs and calls the matching ViewModel method.
 */
using UIShared.UIUpdate;

namespace MMS_Master.Pages.EngSetup.ModIO
{
    public class ModIOUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateModIOConfigMessage(ModIOConfig control)
        {
            return new UpdateModIOConfigMessage() { TargetControl = control };
        }
        public UIUpdateMessage CreateUpdateSystemSwitcherMessage(ModIOConfig control)
        {
            return new UpdateSystemSwitcherMessage() { TargetControl = control };
        }
        public UIUpdateMessage CreateUpdateSystemConfigMessage(ModIOConfig control)
        {
            return new UpdateSystemConfigMessage() { TargetControl = control };
        }
        public UIUpdateMessage CreateUpdateMatchDefEngMessage(ModIOConfig control)
        {
            return new UpdateMatchDefEngMessage() { TargetControl = control };
        }
        public UIUpdateMessage CreateUpdateSetDefEngMessage(ModIOConfig control)
        {
            return new UpdateSetDefEngMessage() { TargetControl = control };
        }
        /// <summary>
        /// The index is stored unchecked and is passed unchanged to UpdateOutputMapping when
        /// UpdateUI runs.
        /// </summary>
        public UIUpdateMessage CreateUpdateOutputMappingMessage(ModIOConfig control, int index)
        {
            return new UpdateOutputMappingMessage() { TargetControl = control, OutputMappingIndex = index };
        }
        public UIUpdateMessage CreateUpdateModularBoardStatusListMessage(ModIOConfig control)
        {
            return new UpdateModularBoardStatusListMessage() { TargetControl = control };
        }
    }
}
