using SharedEnums;

namespace Devices
{
    /// <summary>
    /// Physical resource lists of the frame, one list number each. The M/E and image store lists
    /// take their ePhysicalResourceType codes; external devices and routers follow the last one.
    /// </summary>
    public enum eResourceType
    {
        kME = ePhysicalResourceType.kResourceME,
        kImageStore = ePhysicalResourceType.kResourceImageStore,
        kExternalDevice = ePhysicalResourceType.kResourceDPM + 1,
        kRouter = ePhysicalResourceType.kResourceDPM + 2
    }
}
