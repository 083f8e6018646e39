/*
 * Numbers machine-control device slots 0 to 7: DeviceSlot8 shares 7 with DeviceSlotLast, and
 * DeviceSlotAll follows at 8.
 */
namespace CplClient
{
    public enum E_PanelMachineControlDeviceSlots
    {
        DeviceSlotFirst = 0,
        DeviceSlot1 = DeviceSlotFirst,
        DeviceSlot2,
        DeviceSlot3,
        DeviceSlot4,
        DeviceSlot5,
        DeviceSlot6,
        DeviceSlot7,
        DeviceSlotLast = DeviceSlot7 + 1,
        DeviceSlot8 = DeviceSlotLast,
        DeviceSlotAll
    }
}
