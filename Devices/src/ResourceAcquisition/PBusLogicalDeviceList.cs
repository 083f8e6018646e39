/*
 * Desired-devices list for the e_MC_PROC_A device id, the same id PBusAssignmentList uses.
 */
using Devices.ResourceAcquisition;
using LogNut;
using SharedEnums;
using CplClient;
using Devices.CPLClientDotNet;

namespace Devices.ResourceAcquisition
{
    public class PBusLogicalDeviceList : DesiredSuiteDeviceList
    {

        public PBusLogicalDeviceList() : base(E_DID.e_MC_PROC_A)
        {
        }
    }
}
