/*
 * Assignment list on list number 1 whose device id is CPLDeviceIdEncoder.Encode applied to
 * IS_CHANNEL, cast to E_DID.
 */
#region using
using Devices.CPLClientDotNet;
using LogNut;
using SharedEnums;
#endregion
namespace Devices.ResourceAcquisition
{
    public class ImageStoreInputAssignmentList : PhysicalResourceAssignmentList
    {
        public ImageStoreInputAssignmentList()
            : base((E_DID)CPLDeviceIdEncoder.Encode(eMachineControlObjectType.IS_CHANNEL), 1)
        {

        }
    }
}
