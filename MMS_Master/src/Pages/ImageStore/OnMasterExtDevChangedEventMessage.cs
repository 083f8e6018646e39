/*
 * A message with no data of its own; its UpdateUI calls OnMasterExtDevChangedEvent on the shared
 * ImageStorePlayBackModel instance and returns nothing further.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class OnMasterExtDevChangedEventMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.OnMasterExtDevChangedEvent();
        }
    }
}
