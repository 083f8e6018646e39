/*
 * Assignment list on list number 1 for the device id CPLHelper.EncodeDIDPhysicalKeyerPair builds
 * for ePhysicalKeyerPair.ALL.
 */
#region using

using Devices.CPLClientDotNet;
using LogNut;
using SharedEnums;
#endregion


namespace Devices.ResourceAcquisition
{
    public class KeyerPairAssignmentList :PhysicalResourceAssignmentList
    {
        public KeyerPairAssignmentList() : base(CPLHelper.EncodeDIDPhysicalKeyerPair(ePhysicalKeyerPair.ALL),1)
        {
        }
    }
}
