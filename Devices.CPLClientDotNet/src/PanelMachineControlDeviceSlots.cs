/*
 * Eight machine-control device slots, numbered 0 to 7.
 */
namespace Devices.CPLClientDotNet
{
    public enum PanelMachineControlDeviceSlots
    {
        kDeviceSlot1 = 0,
        kDeviceSlot2,
        kDeviceSlot3,
        kDeviceSlot4,
        kDeviceSlot5,
        kDeviceSlot6,
        kDeviceSlot7,
        kDeviceSlot8,

        /// <summary>
        /// First and Last bound the slot range 0-7; All, at 8, lies just past it.
        /// </summary>
        kDeviceSlotFirst = 0,
        kDeviceSlotLast = 7,
        kDeviceSlotAll = 8
    }
}
