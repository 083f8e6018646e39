/*
 * Carries an untyped sender object to the playback model. UpdateUI passes it, null if never set,
 * to OnRefresh on ImageStorePlayBackModel.Instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class OnRefreshMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public object sender{ get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.OnRefresh(sender);
        }
    }
}
