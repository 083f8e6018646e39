/*
 * Numbers physical ME ids for two enums, plus board states and resource types. In the Enchilada
 * enum each lettered ME takes two consecutive ids (A 0-1, B 2-3, C 5-6, D 7-8), with the partial
 * ME at 4 between them. As a result NumMEs and NumIDs both come to 9.
 */
namespace Devices.CPLClientDotNet
{
    public enum E_PhysicalEnchiladaMEID
    {
        kPhysicalMEId_ME_A = 0,
        kPhysicalMEId_ME_B = 2,
        kPhysicalMEId_ME_C = 5,
        kPhysicalMEId_ME_D = 7,
        kPhysicalMEId_ME91 = 4,
        kPhysicalMEId_MEPartial = kPhysicalMEId_ME91,

        kPhysicalMEId_NumMEs = kPhysicalMEId_MED2 + 1,
        kPhysicalMEId_FirstME = kPhysicalMEId_ME_A,
        kPhysicalMEId_LastME = kPhysicalMEId_MED2,
        kPhysicalMEId_MEA1 = kPhysicalMEId_ME_A,
        kPhysicalMEId_MEA2,
        kPhysicalMEId_MEB1 = kPhysicalMEId_ME_B,
        kPhysicalMEId_MEB2,
        kPhysicalMEId_MEC1 = kPhysicalMEId_ME_C,
        kPhysicalMEId_MEC2,
        kPhysicalMEId_MED1 = kPhysicalMEId_ME_D,
        kPhysicalMEId_MED2,

        kPhysicalMEId_NumIDs,
        kPhysicalMEId_First = kPhysicalMEId_ME_A,
        kPhysicalMEId_Last = kPhysicalMEId_MED2,

        kMESlotNone = -1
    }

    /// <summary>
    /// ME_A to ME_D are 0 to 3 and ME50 (4) is the partial ME, so NumMEs is 5. eDPM1 then takes 5,
    /// making NumIDs 6. E_SubLevelCount reads NumMEs from this enum.
    /// </summary>
    public enum E_PhysicalKayenneMEID
    {
        kPhysicalMEId_ME_A,
        kPhysicalMEId_ME_B,
        kPhysicalMEId_ME_C,
        kPhysicalMEId_ME_D,
        kPhysicalMEId_ME50,
        kPhysicalMEId_MEPartial = kPhysicalMEId_ME50,

        kPhysicalMEId_NumMEs,
        kPhysicalMEId_FirstME = kPhysicalMEId_ME_A,
        kPhysicalMEId_LastME = kPhysicalMEId_ME50,

        kPhysicalMEId_EdpmFirst = kPhysicalMEId_eDPM1,
        kPhysicalMEId_eDPM1 = kPhysicalMEId_MEPartial + 1,
        kPhysicalMEId_EdpmLast = kPhysicalMEId_eDPM1,

        kPhysicalMEId_NumIDs,
        kPhysicalMEId_First = kPhysicalMEId_ME_A,
        kPhysicalMEId_Last = kPhysicalMEId_eDPM1,

        kMESlotNone = -1
    }

    public enum E_PhysicalResourceState
    {
        kBoardIsUnknown,
        kBoardNotPresent,
        kBoardNotLicensed,
        kBoardIsController,
        kBoardIsME,
        kBoardIsIOX,
        kBoardIsEDPM,
        kBoardIsInput,
        kBoardIsOutput,
        kBoardIsModular,
        kBoardIsMultiviewer
    }

    /// <summary>
    /// Values start at 1, so the zero default of an unset field matches no member.
    /// </summary>
    public enum E_PhysicalResourceType
    {
        kResourceME = 1,
        kResourceInput,
        kResourceOutput,
        kResourceModularIO
    }
}
