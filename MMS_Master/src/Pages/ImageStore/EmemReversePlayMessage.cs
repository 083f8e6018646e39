/*
 * Carries one flag to the playback model. UpdateUI passes bState as set, false if never assigned,
 * to EmemReversePlay on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class EmemReversePlayMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool bState { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.EmemReversePlay(bState);
        }
    }
}
