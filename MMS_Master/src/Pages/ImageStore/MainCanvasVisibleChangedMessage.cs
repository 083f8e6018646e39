/*
 * Carries a canvas name and a visibility flag to the playback model. UpdateUI passes both, name
 * first, to MainCanvasVisibleChanged on ImageStorePlayBackModel.Instance; an unset name arrives as
 * null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class MainCanvasVisibleChangedMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public string canvasName { get; set; }
        public bool isVisible{ get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.MainCanvasVisibleChanged(canvasName, isVisible);
        }
    }
}
