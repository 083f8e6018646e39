using UIShared.UIUpdate;

namespace MMS_Master.Pages.Router
{
    /// <summary>
    /// Builds the UI update messages of the router control page.
    /// </summary>
    public class RouterControlUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdateRouterSrcNameListMessage(Router_Control control)
        {
            UpdateRouterSrcNameListMessage message = new UpdateRouterSrcNameListMessage();
            message.TargetControl = control;
            return message;
        }

        public UIUpdateMessage CreateUpdateEngSrcListMessage(Router_Control control, int srcID)
        {
            UpdateRouterEngSrcListMessage message = new UpdateRouterEngSrcListMessage();
            message.TargetControl = control;
            message.SrcID = srcID;
            return message;
        }
    }

    /// <summary>
    /// Shows the router sources of the frame's router source list.
    /// </summary>
    public class UpdateRouterSrcNameListMessage : UIUpdateMessage<Router_Control>
    {
        public override void UpdateUI()
        {
            TargetControl.RouterSourcesList.ItemsSource = SystemResources.Frame.ListCollection.RouterSources.ItemList as System.Collections.IEnumerable;
        }
    }

    /// <summary>
    /// Rebuilds the destinations from the engineering sources and keeps an enabled master.
    /// </summary>
    public class UpdateRouterEngSrcListMessage : UIUpdateMessage<Router_Control>
    {
        public int SrcID { get; set; }

        public override void UpdateUI()
        {
            RouterControlModel.Instance.UpdateRouterDestItems();
            TargetControl.RouterDestinationsList.ItemsSource = RouterControlModel.Instance.RouterDestItems;
            TargetControl.ResetMasterRouterDestItem();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ SrcID.GetHashCode();
        }
    }
}
