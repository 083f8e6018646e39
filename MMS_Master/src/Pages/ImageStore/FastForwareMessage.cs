/*
 * A message with no data of its own; its UpdateUI calls FastForward on the shared
 * ImageStorePlayBackModel instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class FastForwareMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.FastForward();
        }
    }
}
