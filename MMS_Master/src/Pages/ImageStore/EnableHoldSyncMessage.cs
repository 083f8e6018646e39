/*
 * Carries a TrackType to the playback model. UpdateUI passes trackType, its enum default if never
 * set, to EnableHoldSync on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class EnableHoldSyncMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public TrackType trackType { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.EnableHoldSync(trackType);
        }
    }
}
