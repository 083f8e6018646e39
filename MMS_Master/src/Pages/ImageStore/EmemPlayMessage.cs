/*
 * Carries one flag to the playback model. UpdateUI passes bControlState as set, false if never
 * assigned, to EmemPlay on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class EmemPlayMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool bControlState { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.EmemPlay(bControlState);
        }
    }
}
