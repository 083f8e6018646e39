/*
 * Carries one flag to the playback model. UpdateUI passes bState, false if never assigned, to
 * EnableUseAudioFromVideo on the shared model instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class EnableUseAudioFromVideoMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool bState { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.EnableUseAudioFromVideo(bState);
        }
    }
}
