/*
 * Slots 0 to 25 each carry an explicit value. None is -1, so it can mark the absence of a slot
 * without taking an index.
 */
namespace SharedEnums
{
	public enum ePhysicalSlot
	{
		kPhysicalSlotNone = -1,
		kPhysicalSlot0 = 0,
		kPhysicalSlot1 = 1,
		kPhysicalSlot2 = 2,
		kPhysicalSlot3 = 3,
		kPhysicalSlot4 = 4,
		kPhysicalSlot5 = 5,
		kPhysicalSlot6 = 6,
		kPhysicalSlot7 = 7,
		kPhysicalSlot8 = 8,
		kPhysicalSlot9 = 9,
		kPhysicalSlot10 = 10,
		kPhysicalSlot11 = 11,
		kPhysicalSlot12 = 12,
		kPhysicalSlot13 = 13,
		kPhysicalSlot14 = 14,
		kPhysicalSlot15 = 15,
		kPhysicalSlot16 = 16,
		kPhysicalSlot17 = 17,
		kPhysicalSlot18 = 18,
		kPhysicalSlot19 = 19,
		kPhysicalSlot20 = 20,
		kPhysicalSlot21 = 21,
		kPhysicalSlot22 = 22,
		kPhysicalSlot23 = 23,
		kPhysicalSlot24 = 24,
		kPhysicalSlot25 = 25,
		/// <summary>
		/// This is the count of slots 0 through 25.
		/// </summary>
		kPhysicalSlotNumPhysSlots = 26,
		kPhysicalSlotFirst = kPhysicalSlot0,
		kPhysicalSlotLast = kPhysicalSlot25,
		/// <summary>
		/// Every slot is detectable, so the detectable bounds and count equal the plain First, Last
		/// and count.
		/// </summary>
		kPhysicalSlotFirstDetectable = kPhysicalSlot0,
		kPhysicalSlotLastDetectable = kPhysicalSlot25,
		kPhysicalSlotNumDetectable = kPhysicalSlotNumPhysSlots
	};
}
