/*
 * A message with no data of its own; its UpdateUI calls GoToEnd on the shared
 * ImageStorePlayBackModel instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class GoToEndMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.GoToEnd();
        }
    }
}
