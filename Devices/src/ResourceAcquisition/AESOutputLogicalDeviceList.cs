/*
 * Desired-devices list for the eAES_OUT device id, the same id AESOutputAssignmentList uses.
 */
using Devices.ResourceAcquisition;
using LogNut;
using SharedEnums;
using Devices.CPLClientDotNet;

namespace Devices.ResourceAcquisition
{
    public class AESOutputLogicalDeviceList : DesiredSuiteDeviceList
    {
        public AESOutputLogicalDeviceList() : base(E_DID.eAES_OUT)
        {
        }
    }
}
