/*
 * Carries a record-enable flag to the playback model. UpdateUI passes the inherited TargetControl
 * first, then bRecordEnable, to ExecuteRecordEnable on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class ExecuteRecordEnableMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool bRecordEnable { get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.ExecuteRecordEnable(TargetControl, bRecordEnable);
        }
    }
}
