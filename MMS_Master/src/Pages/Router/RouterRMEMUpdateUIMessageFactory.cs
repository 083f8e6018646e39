using UIShared.UIUpdate;

namespace MMS_Master.Pages.Router
{
    /// <summary>
    /// Builds the UI update messages of the router memory page.
    /// </summary>
    public class RouterRMEMUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateEngSrcListMessage(Router_RMem control, int srcID)
        {
            UpdateRouterRMemEngSrcListMessage message = new UpdateRouterRMemEngSrcListMessage();
            message.TargetControl = control;
            message.SrcID = srcID;
            return message;
        }
    }

    /// <summary>
    /// Rebuilds the destinations from the engineering sources and keeps an enabled one selected.
    /// </summary>
    public class UpdateRouterRMemEngSrcListMessage : UIUpdateMessage<Router_RMem>
    {
        public int SrcID { get; set; }

        public override void UpdateUI()
        {
            RouterRMemModel.Instance.UpdateRouterDestItems();
            TargetControl.ResetMasterRouterDestItem();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SrcID.GetHashCode();
        }
    }
}
