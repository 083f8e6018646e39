/*
 * Carries a connection flag to the playback model. UpdateUI passes isConnected as set, false by
 * default, to ConnectionChanged on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class ConnectionChangedMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public bool isConnected { get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.ConnectionChanged(isConnected);
        }
    }
}
