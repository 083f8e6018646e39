namespace SharedEnums
{
	/// <summary>
	/// Physical ME slot numbers; members named with a 1 or 2 suffix are paired halves of one bank,
	/// and a few aliases share their values.
	/// </summary>
	public enum E_PhysicalEnchiladaMEID : int 
	{
		kMESlotNone = -1,
		kPhysicalMEId_MEA1 = 0,

		kPhysicalMEId_MEA2,
		kPhysicalMEId_MEB1,

		kPhysicalMEId_MEB2,
		kPhysicalMEId_MEPartial,

		kPhysicalMEId_MEC1,
		kPhysicalMEId_MEC2,
		kPhysicalMEId_MED1,
		kPhysicalMEId_MED2,

		kPhysicalMEId_MXMV,
		kPhysicalMEId_inclMV,

		/// <summary>
		/// Equal to MXMV (9), so the count of IDs excludes the MXMV and inclMV entries that follow
		/// it.
		/// </summary>
		kPhysicalMEId_NumIDs = kPhysicalMEId_MXMV,

		//
		// The following values are, by convention, used for A/B/C/D/
		// keeper ME.
		//
		kPhysicalMEId_ME_A = kPhysicalMEId_MEA1,    // MU ME A
		kPhysicalMEId_ME_B = kPhysicalMEId_MEB1,    // MU ME B
		kPhysicalMEId_ME_C = kPhysicalMEId_MEC1,    // MU ME C
		kPhysicalMEId_ME_D = kPhysicalMEId_MED1,    // MU ME D
		kPhysicalMEId_ME91 = kPhysicalMEId_MEPartial,  // MU ME 91 (or 10)


		//
		// Bounds of ME's
		//
		kPhysicalMEId_First = 0,
		/// <summary>
		/// Fixed at 8, which is MED2; it does not track the implicit values above if members are
		/// inserted.
		/// </summary>
		kPhysicalMEId_Last = 8,

		kPhysicalMEId_FirstME = kPhysicalMEId_MEA1,
		kPhysicalMEId_LastME = kPhysicalMEId_MED2,
		/// <summary>
		/// Same value as NumIDs (9), so the partial ME is counted as an ME.
		/// </summary>
		kPhysicalMEId_NumMEs = kPhysicalMEId_NumIDs,
		PHYSICAL_ENCHILADA_MEC1 = kPhysicalMEId_MEC1,
		PHYSICAL_ENCHILADA_MEC2 = kPhysicalMEId_MEC2,
		PHYSICAL_ENCHILADA_MED1 = kPhysicalMEId_MED1,
		PHYSICAL_ENCHILADA_MED2 = kPhysicalMEId_MED2,
		PHYSICAL_ENCHILADA_ME90ME50 = kPhysicalMEId_MEPartial,
		PHYSICAL_ENCHILADA_MEA1MEA = kPhysicalMEId_MEA1,
		PHYSICAL_ENCHILADA_MEA2MEB = kPhysicalMEId_MEA2,
		PHYSICAL_ENCHILADA_MEB1MEC = kPhysicalMEId_MEB1,
		PHYSICAL_ENCHILADA_MEB2MED = kPhysicalMEId_MEB2,
		PHYSICAL_ENCHILADA_MU = kPhysicalMEId_MXMV,
	};

}
