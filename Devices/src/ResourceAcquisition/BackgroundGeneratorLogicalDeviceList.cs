/*
 * Desired-devices list using the same numeric device id as BackgroundGeneratorAssignmentList, cast
 * to E_DID.
 */
using Devices.ResourceAcquisition;
using LogNut;
using SharedEnums;
using CplClient;
using Devices.CPLClientDotNet;

namespace Devices.ResourceAcquisition
{
    public class BackgroundGeneratorLogicalDeviceList : DesiredSuiteDeviceList
    {

        public BackgroundGeneratorLogicalDeviceList() : base((E_DID)0x1300000F)
        {
        }
    }
}
