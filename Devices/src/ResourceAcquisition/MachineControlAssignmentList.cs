/*
 * Assignment list whose device id is either the encoded machine id ORed with AS_DESIRED or,
 * through the second constructor, any id a subclass passes.
 */
using SharedEnums;
using Devices.CplList;
using CplClient;
using Devices.CPLClientDotNet;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class MachineControlAssignmentList : PhysicalResourceAssignmentList
    {
        public MachineControlAssignmentList(ushort listNumber) : base(CPLHelper.EncodeDIDMachineID() | (E_DID)E_SuiteMachineIDAcquisitionStatus.AS_DESIRED, listNumber)
        {
        }
        public MachineControlAssignmentList(E_DID did, ushort listNumber) : base(did, listNumber)
        {
        }
    }
}
