/*
 * Has no data of its own; UpdateUI passes the TargetControl inherited from UIUpdateMessage to
 * OnCancelButtonClicked on the shared model instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class OnCancelButtonClickedMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.OnCancelButtonClicked(TargetControl);
        }
    }
}
