/*
 * Carries a clip name to the playback page's model. UpdateUI passes clipName, null included,
 * unchanged to ChooseNewClip on ImageStorePlayBackModel.Instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class ChooseClipMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public string clipName { get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.ChooseNewClip(clipName);
        }
    }
}
