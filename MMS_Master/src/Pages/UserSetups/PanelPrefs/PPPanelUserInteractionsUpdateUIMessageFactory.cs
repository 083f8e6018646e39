using UIShared.UIUpdate;

namespace MMS_Master.Pages.UserSetups.PanelPrefs
{
    /// <summary>
    /// Messages of the panel user interactions page. Each carries the target page and its index,
    /// and applies them later through the page's view model in UpdateUI.
    /// </summary>
    public class PPPanelUserInteractionsUpdateUIMessageFactory
    {
        public UIUpdateMessage CreateUpdatE_PanelTypeMessage(UserSetups_PPPanelUserInteractions control)
        {
            return new PPPanelUserInteractionsPanelTypeMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateKeyerMessage(UserSetups_PPPanelUserInteractions control, int did)
        {
            return new PPPanelUserInteractionsKeyerMessage { TargetControl = control, Index = did };
        }

        public UIUpdateMessage CreateMCAssignmentNameMessage(UserSetups_PPPanelUserInteractions control, int pid)
        {
            return new PPPanelUserInteractionsMachineCtrlMessage { TargetControl = control, Index = pid };
        }

        public UIUpdateMessage CreateUserInteractionMessage(UserSetups_PPPanelUserInteractions control, int pid)
        {
            return new PPPanelUserInteractionsUserInteractionMessage { TargetControl = control, Index = pid };
        }

        public UIUpdateMessage CreateUpdateExtDevViewSourceRefreshMessage(UserSetups_PPPanelUserInteractions control, int id)
        {
            return new PPPanelUserInteractionsExtDevMessage { TargetControl = control, Index = id };
        }

        public UIUpdateMessage CreateUpdateMEMessage(UserSetups_PPPanelUserInteractions control, int meIndex)
        {
            return new PPPanelUserInteractionsMEMessage { TargetControl = control, Index = meIndex };
        }
    }

    /// <summary>
    /// Base of the indexed messages: the index takes part in the hash, so messages that differ
    /// only by index are kept apart in the queue.
    /// </summary>
    public abstract class PPPanelUserInteractionsIndexMessage : UIUpdateMessage<UserSetups_PPPanelUserInteractions>
    {
        public int Index { get; set; }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.Index.GetHashCode();
        }
    }

    public class PPPanelUserInteractionsPanelTypeMessage : UIUpdateMessage<UserSetups_PPPanelUserInteractions>
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdatePanelType();
        }
    }

    /// <summary>
    /// Index is the DID of the changed auto-trans enable; the view model decodes ME and key.
    /// </summary>
    public class PPPanelUserInteractionsKeyerMessage : PPPanelUserInteractionsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateKeyer(this.Index);
        }
    }

    public class PPPanelUserInteractionsMachineCtrlMessage : PPPanelUserInteractionsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateMachineCtrl();
        }
    }

    public class PPPanelUserInteractionsUserInteractionMessage : PPPanelUserInteractionsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateUserInteraction();
        }
    }

    public class PPPanelUserInteractionsExtDevMessage : PPPanelUserInteractionsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateExtDevViewSourceRefresh();
        }
    }

    public class PPPanelUserInteractionsMEMessage : PPPanelUserInteractionsIndexMessage
    {
        public override void UpdateUI()
        {
            this.TargetControl.ViewModel.UpdateME(this.Index);
        }
    }
}
