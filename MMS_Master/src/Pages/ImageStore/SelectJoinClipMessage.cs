/*
 * Carries an integer clip selection to the playback model. UpdateUI passes selectedClip, 0 if
 * never assigned, to SelectJoinClip on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class SelectJoinClipMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public int selectedClip { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.SelectJoinClip(selectedClip);
        }
    }
}
