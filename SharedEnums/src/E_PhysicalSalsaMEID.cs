/*
 * Numbers one model's physical ME slots: nine MEs, MEA1 to MEC3, at 0 to 8, two DPMs at 9 and 10,
 * and MVA at 11, followed by bounds, counts and aliases.
 */
namespace SharedEnums
{
	public enum E_PhysicalSalsaMEID : int
	{
		kPhysicalMEId_MEA1 = 0,
		kPhysicalMEId_MEA2,
		kPhysicalMEId_MEA3,
		kPhysicalMEId_MEB1,
		kPhysicalMEId_MEB2,
		kPhysicalMEId_MEB3,
		kPhysicalMEId_MEC1,
		kPhysicalMEId_MEC2,
		kPhysicalMEId_MEC3,

		kPhysicalMEId_DPMA,
		kPhysicalMEId_DPMB,

		kPhysicalMEId_MVA,
	
		/// <summary>
		/// NumIDs is 9 and shares its value with DPMA, so a loop that stops below it visits only
		/// the ME slots.
		/// </summary>
		kPhysicalMEId_NumIDs = kPhysicalMEId_DPMA,

		kPhysicalMEId_inclMV = kPhysicalMEId_NumIDs,

		//
		// The following values are, by convention, used for A/B/C/D keeper ME.
		//
		kPhysicalMEId_ME_A = kPhysicalMEId_MEA1,  // Wink ME A
		kPhysicalMEId_ME_B = kPhysicalMEId_MEB1,  // Wink ME B
		kPhysicalMEId_ME_C = kPhysicalMEId_MEC1,  // Wink ME C

		//
		// Bounds of ME's
		//
		kPhysicalMEId_First = 0,
		kPhysicalMEId_Last = 8,

		kPhysicalMVId_First = kPhysicalMEId_First,
		/// <summary>
		/// The last MV index is 8, one below NumIDs, so the MV range matches the ME range.
		/// </summary>
		kPhysicalMVId_Last = kPhysicalMEId_NumIDs - 1,

		kPhysicalMEId_FirstME = kPhysicalMEId_MEA1,
		kPhysicalMEId_LastME = kPhysicalMEId_MEC3,

		kPhysicalMEId_NumMEs = kPhysicalMEId_NumIDs,
		kPhysicalMEId_NumMVs = kPhysicalMEId_NumMEs,

		//
		// Bounds of DPM's
		//
		kPhysicalMEId_DpmFirst = kPhysicalMEId_DPMA,
		kPhysicalMEId_DpmLast = kPhysicalMEId_DPMB,

		/// <summary>
		/// Works out to (10 - 9) + 1 = 2.
		/// </summary>
		kPhysicalMEId_NumDPMs = (kPhysicalMEId_DpmLast - kPhysicalMEId_DpmFirst) + 1,
		PHYSICAL_SALSA_MEA1 = kPhysicalMEId_MEA1,
		PHYSICAL_SALSA_MEA2 = kPhysicalMEId_MEA2,
		PHYSICAL_SALSA_MEA3 = kPhysicalMEId_MEA3,
		PHYSICAL_SALSA_MEB1 = kPhysicalMEId_MEB1,
		PHYSICAL_SALSA_MEB2 = kPhysicalMEId_MEB2,
		PHYSICAL_SALSA_MEB3 = kPhysicalMEId_MEB3,
		PHYSICAL_SALSA_MEC1 = kPhysicalMEId_MEC1,
		PHYSICAL_SALSA_MEC2 = kPhysicalMEId_MEC2,
		PHYSICAL_SALSA_MEC3 = kPhysicalMEId_MEC3,
		PHYSICAL_SALSA_MU = kPhysicalMEId_MVA,
	};
}
