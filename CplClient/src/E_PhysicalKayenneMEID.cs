namespace CplClient
{
    // Physical Kayenne MEs
    public enum E_PhysicalKayenneMEID
    {
        kMESlotNone = -1,             // Slot number not computed

        kPhysicalMEId_ME_A = 0,
        kPhysicalMEId_ME_B,
        kPhysicalMEId_ME_C,
        kPhysicalMEId_ME_D,
        kPhysicalMEId_MEPartial,
        kPhysicalMEId_eDPM1,
        kPhysicalMEId_NumIDs,

        // backward compatibility
        kPhysicalMEId_First = kPhysicalMEId_ME_A,
        kPhysicalMEId_Last = kPhysicalMEId_eDPM1,
        kPhysicalMEId_ME50 = kPhysicalMEId_MEPartial,
        kPhysicalMEId_FirstME = kPhysicalMEId_ME_A,
        /// <summary>
        /// The ME range stops at the partial ME (4), so NumMEs is 5 while NumIDs is 6, and Last (5)
        /// includes the eDPM.
        /// </summary>
        kPhysicalMEId_LastME = kPhysicalMEId_ME50,
        kPhysicalMEId_NumMEs = kPhysicalMEId_ME50 + 1,

        // physical id value range for eDPM module
        kPhysicalMEId_EdpmFirst = kPhysicalMEId_eDPM1,
        kPhysicalMEId_EdpmLast = kPhysicalMEId_eDPM1
    }
}
