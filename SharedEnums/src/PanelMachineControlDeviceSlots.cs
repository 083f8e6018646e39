/*
 * Eight device slots take 0 to 7; kDeviceSlotAll follows kDeviceSlotLast, so it is 8.
 */
namespace SharedEnums
{
	public enum PanelMachineControlDeviceSlots : int
	{
		kDeviceSlot1 = 0,
		kDeviceSlot2,
		kDeviceSlot3,
		kDeviceSlot4,
		kDeviceSlot5,
		kDeviceSlot6,
		kDeviceSlot7,
		kDeviceSlot8,

		kDeviceSlotFirst = kDeviceSlot1,
		kDeviceSlotLast = kDeviceSlot8,
		kDeviceSlotAll,
	};
}
