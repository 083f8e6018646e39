namespace SharedEnums
{
	/// <summary>
	/// The three A slots, three V slots and eDPM1 run from 0 to 6, followed by MV1 at 7 and MV2 at
	/// 8.
	/// </summary>
	public enum E_PhysicalSlapshotMEID : int
	{
		kMESlotNone = -1,
		kPhysicalMEId_MEA1 = 0,
		kPhysicalMEId_MEA2,
		kPhysicalMEId_MEA3,

		kPhysicalMEId_MEV1,
		kPhysicalMEId_MEV2,
		kPhysicalMEId_MEV3,

		kPhysicalMEId_eDPM1,

		kPhysicalMEId_MV1,
		kPhysicalMEId_MV2,

		/// <summary>
		/// Equal to MV1 (7), so this count includes eDPM1 but not the MVs.
		/// </summary>
		kPhysicalMEId_NumIDs = kPhysicalMEId_MV1,

		/// <summary>
		/// Evaluates to 9 and counts both MVs.
		/// </summary>
		kPhysicalMEId_inclMV = kPhysicalMEId_MV2 + 1,

		//
		// The following values are, by convention, used for A/B/C/D/
		// keeper ME.
		//
		kPhysicalMEId_ME_A = kPhysicalMEId_MEA1,  // Wink ME A
		kPhysicalMEId_ME_B = kPhysicalMEId_MEV1,  // Wink ME B

		//
		// Bounds of ME's
		//
		kPhysicalMEId_First = 0,
		/// <summary>
		/// Fixed at 5, which is MEV3, so eDPM1 at 6 falls outside First..Last.
		/// </summary>
		kPhysicalMEId_Last = 5,

		kPhysicalMEId_FirstME = kPhysicalMEId_MEA1,
		kPhysicalMEId_LastME = kPhysicalMEId_MEV3,

		
		kPhysicalMEId_NumMEs = 6,	// eDPM1 counted outside of ME range

		kPhysicalMEId_EdpmFirst = kPhysicalMEId_eDPM1,
		kPhysicalMEId_EdpmLast = kPhysicalMEId_eDPM1,
		/// <summary>
		/// Evaluates to 6 - 6 + 1 = 1.
		/// </summary>
		kPhysicalMEId_NumDPMs = kPhysicalMEId_EdpmLast - kPhysicalMEId_EdpmFirst + 1,
		PHYSICAL_SLAPSHOT_MEA1 = kPhysicalMEId_MEA1,
		PHYSICAL_SLAPSHOT_MEA2 = kPhysicalMEId_MEA2,
		PHYSICAL_SLAPSHOT_MEA3 = kPhysicalMEId_MEA3,
		PHYSICAL_SLAPSHOT_MEB1 = kPhysicalMEId_MEV1,
		PHYSICAL_SLAPSHOT_MEB2 = kPhysicalMEId_MEV2,
		PHYSICAL_SLAPSHOT_MEB3 = kPhysicalMEId_MEV3,
		PHYSICAL_SLAPSHOT_MUA = kPhysicalMEId_MV1,
		PHYSICAL_SLAPSHOT_MUB = kPhysicalMEId_MV2,
	};
}
