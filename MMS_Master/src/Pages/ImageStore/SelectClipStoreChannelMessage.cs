/*
 * Carries a ClipStoreChannel value to the playback model. UpdateUI passes clipStoreChannel, its
 * type's default if never set, to SelectClipStoreChannel on ImageStorePlayBackModel.Instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class SelectClipStoreChannelMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public ClipStoreChannel clipStoreChannel { get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.SelectClipStoreChannel(clipStoreChannel);
        }
    }
}
