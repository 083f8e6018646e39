/*
 * Carries an EditType to the playback model. UpdateUI passes editType, its enum default if never
 * set, to SelectEditType on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class SelectEditTypeMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public EditType editType { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.SelectEditType(editType);
        }
    }
}
