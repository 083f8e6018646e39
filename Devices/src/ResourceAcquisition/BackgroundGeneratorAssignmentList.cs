/*
 * Assignment list on list number 1, for a device id given as a numeric value cast to E_DID.
 */
using SharedEnums;
using Devices.CPLClientDotNet;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class BackgroundGeneratorAssignmentList : PhysicalResourceAssignmentList
    {
        public BackgroundGeneratorAssignmentList()
            : base((E_DID)0x1300000F, 1)
        {
        }
    }
}
