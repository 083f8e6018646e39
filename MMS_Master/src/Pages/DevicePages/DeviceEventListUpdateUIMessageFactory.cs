/*
 * Builds UI update messages aimed at a Devices_EventList page. One carries a clip list control and
 * a thumbnail list control, and when run hands each to the page's view model in two separate
 * ClipBrowserListUpdate calls. The other asks the view model to refresh the device. The factory
 * only fills in the target and the controls; nothing on the page is touched until UpdateUI runs.
 */
using System.Windows.Controls;
using MMS_Master.Pages.DevicePages;
using UIShared.UIUpdate;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// Factory for UI tasks on the DevicePages
    /// </summary>
    public class DeviceEventListUpdateUIMessageFactory
    {
        /// <summary>
        /// Returns the non-generic base type so the message can be handled like any other UI
        /// update. The controls are only stored here and are not read until UpdateUI.
        /// </summary>
        public UIUpdateMessage CreateUpdateClipBrowserListMessage(Devices_EventList control, ItemsControl clipList,ItemsControl clipThumbList)
        {
            UpdateClipBrowserListMessage ClipMessage = new UpdateClipBrowserListMessage
            {
                TargetControl = control,
                clipBrowserList = clipList,
                clipThumbnailBrowserList =  clipThumbList
            };
            return ClipMessage;
        }

        public UIUpdateMessage CreateUpdateDevicesMessage(Devices_EventList control)
        {
            UpdateDeviceMessage devMsg = new UpdateDeviceMessage
            {
                TargetControl = control
            };
            return devMsg;
        }
    }

    public class UpdateClipBrowserListMessage : UIUpdateMessage<Devices_EventList>
    {
        ItemsControl browserList;
        public ItemsControl clipBrowserList
        {
            get { return browserList; }
            set { browserList = value; }
        }

        ItemsControl thumbnailBrowserList;
        public ItemsControl clipThumbnailBrowserList
        {
            get { return thumbnailBrowserList; }
            set { thumbnailBrowserList = value; }
        }
        /// <summary>
        /// Makes one ClipBrowserListUpdate call per list, the clip list first and then the
        /// thumbnail list. Each is passed exactly as it was given to the factory, including null.
        /// </summary>
        public override void UpdateUI()
        {
            TargetControl.ViewModel.ClipBrowserListUpdate(clipBrowserList);
            TargetControl.ViewModel.ClipBrowserListUpdate(clipThumbnailBrowserList);
        }
    }

   
    public class UpdateDeviceMessage : UIUpdateMessage<Devices_EventList>
    {
        public override void UpdateUI()
        {
            // Needs only the target page; all the work happens in the page view model's
            // UpdateDevice.
            TargetControl.ViewModel.UpdateDevice();
        }
    }
}
