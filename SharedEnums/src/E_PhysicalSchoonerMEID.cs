/*
 * Numbers six physical ME slots, MEA1 to MEB3, at 0 to 5 and two MV slots at 6 and 7, followed by
 * bounds, counts and aliases.
 */
namespace SharedEnums
{
	public enum E_PhysicalSchoonerMEID : int
	{
		kMESlotNone = -1,
		kPhysicalMEId_MEA1 = 0,
		kPhysicalMEId_MEA2,
		kPhysicalMEId_MEA3,
		kPhysicalMEId_MEB1,
		kPhysicalMEId_MEB2,
		kPhysicalMEId_MEB3,

		kPhysicalMEId_MV1,
		kPhysicalMEId_MV2,

		/// <summary>
		/// inclMV is 8, so it also counts both MV slots.
		/// </summary>
		kPhysicalMEId_inclMV,

		/// <summary>
		/// NumIDs is 6, taken from MV1, so it counts only the ME slots and equals NumMEs.
		/// </summary>
		kPhysicalMEId_NumIDs = kPhysicalMEId_MV1,

		//
		// The following values are, by convention, used for A/B/C/D/
		// keeper ME.
		//
		kPhysicalMEId_ME_A = kPhysicalMEId_MEA1,  // Wink ME A
		kPhysicalMEId_ME_B = kPhysicalMEId_MEB1,  // Wink ME B

		//
		// Bounds of ME's
		//
		kPhysicalMEId_First = 0,
		kPhysicalMEId_Last = 5,

		kPhysicalMEId_FirstME = kPhysicalMEId_MEA1,
		kPhysicalMEId_LastME = kPhysicalMEId_MEB3,

		kPhysicalMEId_NumMEs = 6,
		PHYSICAL_SCHOONER_MEA3 = kPhysicalMEId_MEA3,
		PHYSICAL_SCHOONER_MEB3 = kPhysicalMEId_MEB3,
		PHYSICAL_SCHOONER_MEA1MEA = kPhysicalMEId_MEA1,
		PHYSICAL_SCHOONER_MEA2MEB = kPhysicalMEId_MEA2,
		PHYSICAL_SCHOONER_MEB1MEC = kPhysicalMEId_MEB1,
		PHYSICAL_SCHOONER_MEB2MED = kPhysicalMEId_MEB2,
		PHYSICAL_SCHOONER_MUA = kPhysicalMEId_MV1,
		PHYSICAL_SCHOONER_MUB = kPhysicalMEId_MV2,
	};
}
