/*
 * Desired-devices list subscribed with a numeric device id cast to E_DID.
 */
using Devices.ResourceAcquisition;
using Devices.CPLClientDotNet;
using SharedEnums;
using LogNut;

namespace Devices.ResourceAcquisition
{
    public class MixEffectLogicalDeviceList : DesiredSuiteDeviceList
    {
        public MixEffectLogicalDeviceList() : base((E_DID)0x020000FF)
        {
        }
   }
}
