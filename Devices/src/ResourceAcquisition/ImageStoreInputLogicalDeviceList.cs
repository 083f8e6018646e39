/*
 * Desired-devices list for the device id CPLDeviceIdEncoder.Encode gives for IS_CHANNEL, matching
 * ImageStoreInputAssignmentList.
 */
using Devices.ResourceAcquisition;
using LogNut;
using SharedEnums;
using Devices.CPLClientDotNet;

namespace Devices.ResourceAcquisition
{
    public class ImageStoreInputLogicalDeviceList : DesiredSuiteDeviceList
    {
        public ImageStoreInputLogicalDeviceList() : base((E_DID)CPLDeviceIdEncoder.Encode(eMachineControlObjectType.IS_CHANNEL))
        {
        }
    }
}
