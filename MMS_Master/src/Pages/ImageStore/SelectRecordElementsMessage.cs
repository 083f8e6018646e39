/*
 * Carries a record-elements enum value and a Devices.IProperty to the playback model. UpdateUI
 * passes them, newValue first and prop second, to SelectRecordElements on
 * ImageStorePlayBackModel.Instance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using UIShared.UIUpdate;

namespace MMS_Master.Pages.ImageStore
{
    public class SelectRecordElementsMessage : UIUpdateMessage<ImageStorePlayBack>
    {
        public SharedEnums.eAuxBusRecordElements newValue { get; set; }
        public Devices.IProperty prop { get; set; }
        public override void UpdateUI()
        {
            ImageStorePlayBackModel.Instance.SelectRecordElements(newValue, prop);
        }
    }
}
