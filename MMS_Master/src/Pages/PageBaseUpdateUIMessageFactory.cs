/*
 * Builds an UpdateSystemModelMessage that holds the given page and system model, and returns it as
 * the base UIUpdateMessage type so callers can handle it like any other UI update.
 */
using SharedEnums;
using UIShared;

namespace MMS_Master.Pages
{
    public class PageBaseUpdateUIMessageFactory
    {
        public UIShared.UIUpdate.UIUpdateMessage CreateUpdateSystemModelMessage(PageBase control, SharedEnums.E_SystemModel systemModel)
        {
            var message = new UpdateSystemModelMessage()
            {
                TargetControl = control,
                SystemModel = systemModel
            };

            return message;
        }
    }
}
