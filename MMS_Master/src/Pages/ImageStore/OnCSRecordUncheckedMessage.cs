/*
 * Carries a checked flag to the playback model. UpdateUI passes isChecked, false if never
 * assigned, to OnCSRecordUnchecked on the shared model instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class OnCSRecordUncheckedMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool isChecked { get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.OnCSRecordUnchecked(isChecked);
        }
    }
}
