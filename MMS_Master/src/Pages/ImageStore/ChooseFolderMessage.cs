/*
 * Carries a folder name to the playback model. UpdateUI passes newFolder, null included, unchanged
 * to ChooseFolder on ImageStorePlayBackModel.Instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class ChooseFolderMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public string newFolder { get; set; }

        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.ChooseFolder(newFolder);
        }
    }
}
