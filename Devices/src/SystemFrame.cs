/*
 * Binds a name and DID to DeviceBase for a system frame device and adds no properties, events or
 * logic.
 */
using LogNut;
using SharedEnums;
using Devices.CplParameters;
using Devices.CPLClientDotNet;
using Devices.NewtonDotNet;
using System.Xml.Serialization;

namespace Devices
{
    public class SystemFrame : DeviceBase
    {
        public SystemFrame(string Name, SharedEnums.E_DID DID)
            : base(Name, DID)
        {
        }
    }
}
