/*
 * Builds UI update messages for an Eng_Router page. The factory puts the control into one of three
 * message types. Each message's UpdateUI calls the matching refresh method on that control's
 * ViewModel.
 */
using UIShared.UIUpdate;
namespace MMS_Master.Pages.EngSetup
{
    public class UIUpdateMessageFactory
    {
        /// <summary>
        /// The return type is the base UIUpdateMessage, so callers see only the base type, not
        /// which router refresh it triggers.
        /// </summary>
        public UIUpdateMessage CreateUpdateRouterProtolMessage(Eng_Router control)
        {
            // The control is not null-checked here, so a null control fails only later, when
            // UpdateUI dereferences it.
            return new UpdateRouterProtocolMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateRouterDestinationPollingMethodMessage(Eng_Router control)
        {
            return new UpdateRouterDestinationPollingMethodMessage { TargetControl = control };
        }

        public UIUpdateMessage CreateUpdateRouterMSBetweenTakesMessage(Eng_Router control)
        {
            return new UpdateRouterMSBetweenTakesMessage { TargetControl = control };
        }
    }

    public class UpdateRouterProtocolMessage : UIUpdateMessage<Eng_Router>
    {
        public override void UpdateUI()
        {
            // ViewModel is read from the control when UpdateUI runs, not when the message is
            // created.
            TargetControl.ViewModel.UpdateRouterProtocol();
        }

        /// <summary>
        /// Returns the base result unchanged, so hashing matches UIUpdateMessage&lt;Eng_Router&gt;.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class UpdateRouterDestinationPollingMethodMessage : UIUpdateMessage<Eng_Router>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRouterDestinationPollingMethod();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class UpdateRouterMSBetweenTakesMessage : UIUpdateMessage<Eng_Router>
    {
        public override void UpdateUI()
        {
            TargetControl.ViewModel.UpdateRouterMSBetweenTakes();
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
