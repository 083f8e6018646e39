/*
 * Assignment list for the e_MC_PROC_A device id, on list number 1.
 */
using SharedEnums;
using Devices.CPLClientDotNet;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class PBusAssignmentList : PhysicalResourceAssignmentList
    {
        public PBusAssignmentList() : base(E_DID.e_MC_PROC_A, 1)
        {
        }

    }
}
