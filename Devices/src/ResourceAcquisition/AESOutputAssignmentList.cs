/*
 * Physical resource assignment list for the eAES_OUT device id, on list number 1.
 */
using SharedEnums;
using Devices.CPLClientDotNet;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class AESOutputAssignmentList : PhysicalResourceAssignmentList
    {
        public AESOutputAssignmentList() : base(E_DID.eAES_OUT, 1)
        {
        }
    }
}
