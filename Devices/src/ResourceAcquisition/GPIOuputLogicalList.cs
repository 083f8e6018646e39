/*
 * Desired-devices list for the device id from CPLHelper.EncodeDIDGPIOutputMap, the same id
 * GPIOuputAssignmentList uses.
 */
using Devices.ResourceAcquisition;
using LogNut;
using SharedEnums;
using CplClient;
using Devices.CPLClientDotNet;

namespace Devices.ResourceAcquisition
{
    public class GPIOuputLogicalList : DesiredSuiteDeviceList
    {

        public GPIOuputLogicalList() : base(CPLHelper.EncodeDIDGPIOutputMap())
        {
        }
    }
}
