/*
 * Carries a Devices.IProperty to the playback model. UpdateUI passes prop, null if never set, to
 * OnClipStoreIpAddPropertyChanged on ImageStorePlayBackModel.Instance, the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class OnClipStoreIpAddPropertyChangedMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public Devices.IProperty prop { get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.OnClipStoreIpAddPropertyChanged(prop);
        }
    }
}
