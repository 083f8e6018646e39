/*
 * Assignment list for the ME1 device id ORed with eME_BUS; the caller chooses the list number, and
 * ResourceAcquisition uses 1 and 2.
 */
using SharedEnums;
using CplClient;
using Devices.CPLClientDotNet;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class MixEffectAssignmentList : PhysicalResourceAssignmentList
    {
        public MixEffectAssignmentList(ushort listNumber) : base(CPLHelper.EncodeDIDME(eLogicalMEId.ME1)|E_DID.eME_BUS, listNumber)
        {
        }
    }
}
