/*
 * Assignment list on list number 1 for the device id built by CPLHelper.EncodeDIDGPIOutputMap.
 */
using SharedEnums;
using Devices.CPLClientDotNet;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class GPIOuputAssignmentList : PhysicalResourceAssignmentList
    {
        public GPIOuputAssignmentList() : base(CPLHelper.EncodeDIDGPIOutputMap(), 1)
        {
        }
    }
}
