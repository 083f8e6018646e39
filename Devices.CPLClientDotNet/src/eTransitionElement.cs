/*
 * Gives each transition element its own bit so elements can be OR-ed into one mask.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTransitionElement
    {
        kTransElementNone = 0,
        kTransElementBackground = 0x001,
        kTransElementKey1 = 0x002,
        kTransElementKey2 = 0x004,
        kTransElementKey3 = 0x008,
        kTransElementKey4 = 0x010,
        kTransElementPriority = 0x020,
        kTransElementTrigger = 0x040,
        /// <summary>
        /// Key5 and Key6 take the bits after Trigger, not the ones following Key4.
        /// </summary>
        kTransElementKey5 = 0x080,
        kTransElementKey6 = 0x100,
        /// <summary>
        /// All nine bits OR to 0x1FF (511); with no Flags attribute, ToString on a combined value
        /// such as 0x003 prints the number rather than the names.
        /// </summary>
        kTransMax = (kTransElementBackground | kTransElementKey1 | kTransElementKey2 | kTransElementKey3
                    | kTransElementKey4 | kTransElementPriority | kTransElementTrigger | kTransElementKey5 | kTransElementKey6)

    }
}
