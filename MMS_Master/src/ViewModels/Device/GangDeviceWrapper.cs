using Devices;

namespace MMS_Master.Pages.DevicePages
{
    /// <summary>
    /// The devices that can be linked and ganged, by slot (device ID - 1): the external devices
    /// with the clip store channels (IDs 1 to NumberOfExtDevice), then the image store devices
    /// (the IDs after them).
    /// </summary>
    public class GangDeviceWrapper
    {
        public ExternalDevice this[int slot]
        {
            get
            {
                int numberOfExtDevice = SystemResources.Frame.ResourceModel.NumberOfExtDevice;
                if (slot < numberOfExtDevice)
                {
                    return SystemResources.Frame.ExternalDevices[slot];
                }
                return SystemResources.Frame.ImageStoreDevices[slot - numberOfExtDevice];
            }
        }
    }
}
