/*
 * A message with no data of its own; its UpdateUI calls OnTxtBoxClicked on the shared
 * ImageStorePlayBackModel instance and returns nothing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class OnTxtBoxClickedMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.OnTxtBoxClicked();
        }
    }
}
