/*
 * Carries one mode flag to the playback model. UpdateUI passes bMode, false if never assigned, to
 * SelectClipMode on the shared model instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class SelectClipModeMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool bMode { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.SelectClipMode(bMode);
        }
    }
}
