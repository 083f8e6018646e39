namespace CplClient
{
    // Physical Igiyabo and Marianas MEs
    public enum E_PhysicalEnchiladaMEID
    {
        kMESlotNone = -1,              // Slot number not computed

        kPhysicalMEId_MEA1 = 0,
        kPhysicalMEId_MEA2,
        kPhysicalMEId_MEB1,
        kPhysicalMEId_MEB2,
        /// <summary>
        /// The partial ME takes 4, between the B and C pairs, so ME_C is 5 and ME_D is 7.
        /// </summary>
        kPhysicalMEId_MEPartial,
        kPhysicalMEId_MEC1,
        kPhysicalMEId_MEC2,
        kPhysicalMEId_MED1,
        kPhysicalMEId_MED2,
        
        kPhysicalMEId_NumIDs,

        kPhysicalMEId_ME_A = kPhysicalMEId_MEA1,          // physical card representing ME-A
        kPhysicalMEId_ME_B = kPhysicalMEId_MEB1,          // physical card representing ME-B
        kPhysicalMEId_ME_C = kPhysicalMEId_MEC1,          // physical card representing ME-C
        kPhysicalMEId_ME_D = kPhysicalMEId_MED1,          // physical card representing ME-D
        kPhysicalMEId_ME91 = kPhysicalMEId_MEPartial,     // physical card representing ME-9

        // backward compatibility
        kPhysicalMEId_First = kPhysicalMEId_MEA1,
        kPhysicalMEId_Last = kPhysicalMEId_MED2,
        kPhysicalMEId_FirstME = kPhysicalMEId_MEA1,
        kPhysicalMEId_LastME = kPhysicalMEId_MED2,
        /// <summary>
        /// MED2 + 1 gives 9, the same as NumIDs, so the partial ME is counted as an ME.
        /// </summary>
        kPhysicalMEId_NumMEs = kPhysicalMEId_MED2 + 1
    }
}
