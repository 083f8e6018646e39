/*
 * Carries an integer tab selection to the playback model. UpdateUI passes selectedTab, 0 if never
 * assigned, to TabSelectionChanged on the shared instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class TabSelectionChangedMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public int selectedTab { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.TabSelectionChanged(selectedTab);
        }
    }
}
