/*
 * Carries a MarkType to the playback model. UpdateUI passes markType, its enum default if never
 * set, to GoToCutEdit on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class GoToCutEditMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public MarkType markType { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.GoToCutEdit(markType);
        }
    }
}
