namespace Devices.CPLClientDotNet
{
    /// <summary>Encoding type numbers for top level objects in each valid path</summary>
    public enum TLLevelType
    {
        /// <summary>
        /// Values are set by hand and overlap: ME5 (0x04) and eDPM (0x05) sit below the misc range,
        /// and later groups reuse codes 0x0C to 0x16 taken by Misc7 to Misc19. The level group must
        /// be known before a number is read, because a bare number is ambiguous.
        /// </summary>
        kEMemME1Level = 0x00,
        kEMemME2Level = 0x01,
        kEMemME3Level = 0x02,
        kEMemME4Level = 0x03,

        // Misc downstream levels
        kEMemMisc1Level = 0x06,
        kEMemMisc2Level = 0x07,
        kEMemMisc3Level = 0x08,
        kEMemMisc4Level = 0x09,
        kEMemMisc5Level = 0x0A,
        kEMemMisc6Level = 0x0B,
        kEMemMisc7Level = 0x0C,
        kEMemMisc8Level = 0x0D,
        kEMemMisc9Level = 0x0E,
        kEMemMisc10Level = 0x0F,
        kEMemMisc11Level = 0x10,
        kEMemMisc12Level = 0x11,
        kEMemMisc13Level = 0x12,
        kEMemMisc14Level = 0x13,
        kEMemMisc15Level = 0x14,
        kEMemMisc16Level = 0x15,
        kEMemMisc17Level = 0x16,
        kEMemMisc18Level = 0x17,
        kEMemMisc19Level = 0x18,

        /// <summary>
        /// Secondary levels pick up at 0x19 right after Misc19; ME n sec is 0x18 + n.
        /// </summary>
        kEMemME1SecLevel = 0x19,
        kEMemME2SecLevel = 0x1A,
        kEMemME3SecLevel = 0x1B,
        kEMemME4SecLevel = 0x1C,
        kEMemME5SecLevel = 0x1D,

        kEMemEDPMSecLevel = 0x1E,       // 30
        /// <summary>Multi-level: all mix effects</summary>
        kEMemGroupMEMEM = 0x1F,         // 31

        /// <summary>
        /// Declared out of order to fill 0x04 and 0x05 between ME4 and Misc1.
        /// </summary>
        kEMemeDPMLevel = 0x05,
        kEMemME5Level = 0x04,

        /// <summary>
        /// Each of these shares its number with a misc level: Part 0x0C is Misc7, IStore6 0x16 is
        /// Misc17.
        /// </summary>
        kEMemPartLevel = 0x0C,
        kEMemAuxLevel = 0x0D,
        kEMemGPILevel = 0x0E,
        kEMemPBUSLevel = 0x0F,
        kEMemIStore1Level = 0x10,
        kEMemIStore3Level = 0x11,
        kEMemIStore5Level = 0x12,
        kEMemExtDeviceLevel = 0x13,
        kEMemIStore2Level = 0x14,
        kEMemIStore4Level = 0x15,
        kEMemIStore6Level = 0x16,

        /// <summary>
        /// Sub-levels begin at 32, one past the top level group kEMemGroupMEMEM (31), so the two
        /// ranges don't overlap; ME n sub is 31 + n.
        /// </summary>
        kME1SubLevel = 32,
        kME2SubLevel = 33,
        kME3SubLevel = 34,
        kME4SubLevel = 35,
        kME5SubLevel = 36,

        //  ------  Sub level ranges in the Mix Effect various widths
        kMEPartitionSubLevelME1Pri = 37,  /* physical M/E setting, primary wipe pattern */
        kMEPartitionSubLevelME2Pri = 38,
        kMEPartitionSubLevelME3Pri = 39,
        kMEPartitionSubLevelME4Pri = 40,
        kMEPartitionSubLevelME5Pri = 41,
        kMEPartitionSubLevelME1Sec = 42,    /* physical M/E setting, secondary wipe pattern */
        kMEPartitionSubLevelME2Sec = 43,
        kMEPartitionSubLevelME3Sec = 44,
        kMEPartitionSubLevelME4Sec = 45,
        kMEPartitionSubLevelME5Sec = 46,

        /// <summary>
        /// Four wipes per M/E: value = 47 + (me - 1) * 4 + (wipe - 1); ME3 wipe2 is 47 + 8 + 1 =
        /// 56.
        /// </summary>
        kME1Wipe1SubLevel = 47,     /* M/E #1 wipe1 setting */
        kME1Wipe2SubLevel = 48,     /* M/E #1 wipe2 setting */
        kME1Wipe3SubLevel = 49,     /* M/E #1 wipe3 setting */
        kME1Wipe4SubLevel = 50,     /* M/E #1 wipe4 setting */
        kME2Wipe1SubLevel = 51,     /* M/E #2 wipe1 setting */
        kME2Wipe2SubLevel = 52,     /* M/E #2 wipe2 setting */
        kME2Wipe3SubLevel = 53,     /* M/E #2 wipe3 setting */
        kME2Wipe4SubLevel = 54,     /* M/E #2 wipe4 setting */
        kME3Wipe1SubLevel = 55,     /* M/E #3 wipe1 setting */
        kME3Wipe2SubLevel = 56,     /* M/E #3 wipe2 setting */
        kME3Wipe3SubLevel = 57,     /* M/E #3 wipe3 setting */
        kME3Wipe4SubLevel = 58,     /* M/E #3 wipe4 setting */
        kME4Wipe1SubLevel = 59,     /* M/E #4 wipe1 setting */
        kME4Wipe2SubLevel = 60,     /* M/E #4 wipe2 setting */
        kME4Wipe3SubLevel = 61,     /* M/E #4 wipe3 setting */
        kME4Wipe4SubLevel = 62,     /* M/E #4 wipe4 setting */
        kME5Wipe1SubLevel = 63,     /* M/E #5 wipe1 setting */
        kME5Wipe2SubLevel = 64,     /* M/E #5 wipe2 setting */
        kME5Wipe3SubLevel = 65,     /* M/E #5 wipe3 setting */
        kME5Wipe4SubLevel = 66,     /* M/E #5 wipe4 setting */

        /// <summary>
        /// Six keyers per M/E: value = 67 + (me - 1) * 6 + (keyer - 1); ME2 keyer3 is 67 + 6 + 2 =
        /// 75.
        /// </summary>
        kME1Keyer1SubLevel = 67,    /* M/E #1 keyer1 setting */
        kME1Keyer2SubLevel = 68,    /* M/E #1 keyer2 setting */
        kME1Keyer3SubLevel = 69,    /* M/E #1 keyer3 setting */
        kME1Keyer4SubLevel = 70,    /* M/E #1 keyer4 setting */
        kME1Keyer5SubLevel = 71,    /* M/E #1 keyer5 setting */
        kME1Keyer6SubLevel = 72,    /* M/E #1 keyer6 setting */

        kME2Keyer1SubLevel = 73,    /* M/E #2 keyer1 setting */
        kME2Keyer2SubLevel = 74,    /* M/E #2 keyer2 setting */
        kME2Keyer3SubLevel = 75,    /* M/E #2 keyer3 setting */
        kME2Keyer4SubLevel = 76,    /* M/E #2 keyer4 setting */
        kME2Keyer5SubLevel = 77,    /* M/E #2 keyer5 setting */
        kME2Keyer6SubLevel = 78,    /* M/E #2 keyer6 setting */

        kME3Keyer1SubLevel = 79,    /* M/E #3 keyer1 setting */
        kME3Keyer2SubLevel = 80,    /* M/E #3 keyer2 setting */
        kME3Keyer3SubLevel = 81,    /* M/E #3 keyer3 setting */
        kME3Keyer4SubLevel = 82,    /* M/E #3 keyer4 setting */
        kME3Keyer5SubLevel = 83,    /* M/E #3 keyer5 setting */
        kME3Keyer6SubLevel = 84,    /* M/E #3 keyer6 setting */

        kME4Keyer1SubLevel = 85,    /* M/E #4 keyer1 setting */
        kME4Keyer2SubLevel = 86,    /* M/E #4 keyer2 setting */
        kME4Keyer3SubLevel = 87,    /* M/E #4 keyer3 setting */
        kME4Keyer4SubLevel = 88,    /* M/E #4 keyer4 setting */
        kME4Keyer5SubLevel = 89,    /* M/E #4 keyer5 setting */
        kME4Keyer6SubLevel = 90,    /* M/E #4 keyer6 setting */

        kME5Keyer1SubLevel = 91,    /* M/E #5 keyer1 setting */
        kME5Keyer2SubLevel = 92,    /* M/E #5 keyer2 setting */
        kME5Keyer3SubLevel = 93,    /* M/E #5 keyer3 setting */
        kME5Keyer4SubLevel = 94,    /* M/E #5 keyer4 setting */
        kME5Keyer5SubLevel = 95,    /* M/E #5 keyer5 setting */
        kME5Keyer6SubLevel = 96,    /* M/E #5 keyer6 setting */

        /// <summary>
        /// AuxVVK n is 96 + n, for 46 of them, 97 to 142; values from 128 up no longer fit a signed
        /// byte.
        /// </summary>
        kAuxVVKSubLevel1 = 97,   /* AuxVVK1 Setting   */
        kAuxVVKSubLevel2 = 98,   /* AuxVVK2 Setting   */
        kAuxVVKSubLevel3 = 99,   /* AuxVVK3 Setting   */
        kAuxVVKSubLevel4 = 100,   /* AuxVVK4 Setting */
        kAuxVVKSubLevel5 = 101,  /* AuxVVK5 Setting */
        kAuxVVKSubLevel6 = 102,  /* AuxVVK6 Setting */
        kAuxVVKSubLevel7 = 103,  /* AuxVVK7 Setting */
        kAuxVVKSubLevel8 = 104,  /* AuxVVK8 Setting */
        kAuxVVKSubLevel9 = 105,  /* AuxVVK9 Setting */
        kAuxVVKSubLevel10 = 106,  /* AuxVVK10 Setting */
        kAuxVVKSubLevel11 = 107,  /* AuxVVK11 Setting */
        kAuxVVKSubLevel12 = 108,  /* AuxVVK12 Setting */
        kAuxVVKSubLevel13 = 109,  /* AuxVVK13 Setting */
        kAuxVVKSubLevel14 = 110,  /* AuxVVK14 Setting */
        kAuxVVKSubLevel15 = 111,  /* AuxVVK15 Setting */
        kAuxVVKSubLevel16 = 112,  /* AuxVVK16 Setting */
        kAuxVVKSubLevel17 = 113,  /* AuxVVK17 Setting */
        kAuxVVKSubLevel18 = 114,  /* AuxVVK18 Setting */
        kAuxVVKSubLevel19 = 115,  /* AuxVVK19 Setting */
        kAuxVVKSubLevel20 = 116,  /* AuxVVK20 Setting */
        kAuxVVKSubLevel21 = 117,  /* AuxVVK21 Setting */
        kAuxVVKSubLevel22 = 118,  /* AuxVVK22 Setting */
        kAuxVVKSubLevel23 = 119,  /* AuxVVK23 Setting */
        kAuxVVKSubLevel24 = 120,  /* AuxVVK24 Setting */
        kAuxVVKSubLevel25 = 121,  /* AuxVVK25 Setting */
        kAuxVVKSubLevel26 = 122,  /* AuxVVK26 Setting */
        kAuxVVKSubLevel27 = 123,  /* AuxVVK27 Setting */
        kAuxVVKSubLevel28 = 124,  /* AuxVVK28 Setting */
        kAuxVVKSubLevel29 = 125,  /* AuxVVK29 Setting */
        kAuxVVKSubLevel30 = 126,  /* AuxVVK30 Setting */
        kAuxVVKSubLevel31 = 127,  /* AuxVVK31 Setting */
        kAuxVVKSubLevel32 = 128,  /* AuxVVK32 Setting */
        kAuxVVKSubLevel33 = 129,  /* AuxVVK33 Setting */
        kAuxVVKSubLevel34 = 130,  /* AuxVVK34 Setting */
        kAuxVVKSubLevel35 = 131,  /* AuxVVK35 Setting */
        kAuxVVKSubLevel36 = 132,  /* AuxVVK36 Setting */
        kAuxVVKSubLevel37 = 133,  /* AuxVVK37 Setting */
        kAuxVVKSubLevel38 = 134,  /* AuxVVK38 Setting */
        kAuxVVKSubLevel39 = 135,  /* AuxVVK39 Setting */
        kAuxVVKSubLevel40 = 136,  /* AuxVVK40 Setting */
        kAuxVVKSubLevel41 = 137,  /* AuxVVK41 Setting */
        kAuxVVKSubLevel42 = 138,  /* AuxVVK42 Setting */
        kAuxVVKSubLevel43 = 139,  /* AuxVVK43 Setting */
        kAuxVVKSubLevel44 = 140,  /* AuxVVK44 Setting */
        kAuxVVKSubLevel45 = 141,  /* AuxVVK45 Setting */
        kAuxVVKSubLevel46 = 142,  /* AuxVVK46 Setting */

        /// <summary>
        /// GPI out n is 142 + n for 16 outputs; this is fewer than the 40 in GPINumberType.
        /// </summary>
        kGPIOutSubLevel1 = 143,  /* GPIOut1 Setting */
        kGPIOutSubLevel2 = 144,  /* GPIOut2 Setting */
        kGPIOutSubLevel3 = 145,  /* GPIOut3 Setting */
        kGPIOutSubLevel4 = 146,  /* GPIOut4 Setting */
        kGPIOutSubLevel5 = 147,  /* GPIOut5 Setting */
        kGPIOutSubLevel6 = 148,  /* GPIOut6 Setting */
        kGPIOutSubLevel7 = 149,  /* GPIOut7 Setting */
        kGPIOutSubLevel8 = 150,  /* GPIOut8 Setting */
        kGPIOutSubLevel9 = 151,  /* GPIOut9 Setting */
        kGPIOutSubLevel10 = 152,  /* GPIOut10 Setting */
        kGPIOutSubLevel11 = 153,  /* GPIOut11 Setting */
        kGPIOutSubLevel12 = 154,  /* GPIOut12 Setting */
        kGPIOutSubLevel13 = 155,  /* GPIOut13 Setting */
        kGPIOutSubLevel14 = 156,  /* GPIOut14 Setting */
        kGPIOutSubLevel15 = 157,  /* GPIOut15 Setting */
        kGPIOutSubLevel16 = 158,  /* GPIOut16 Setting */

        /// <summary>
        /// P-bus outputs 1 to 8 are 159 to 166, and still stores 1 to 6 run on at 167 to 172.
        /// </summary>
        kPBusOutput1 = 159,
        kPBusOutput2 = 160,
        kPBusOutput3 = 161,
        kPBusOutput4 = 162,
        kPBusOutput5 = 163,
        kPBusOutput6 = 164,
        kPBusOutput7 = 165,
        kPBusOutput8 = 166,
        kStillStoreOutput1 = 167,  /* Still Store 1 output */
        kStillStoreOutput2 = 168,  /* Still Store 2 output */
        kStillStoreOutput3 = 169,  /* Still Store 3 output */
        kStillStoreOutput4 = 170,  /* Still Store 4 output */
        kStillStoreOutput5 = 171,  /* Still Store 5 output */
        kStillStoreOutput6 = 172,  /* Still Store 6 output */

        /// <summary>
        /// Machine control n is 172 + n, for 32 of them.
        /// </summary>
        kMachineControl1 = 173,
        kMachineControl2 = 174,
        kMachineControl3 = 175,
        kMachineControl4 = 176,
        kMachineControl5 = 177,
        kMachineControl6 = 178,
        kMachineControl7 = 179,
        kMachineControl8 = 180,
        kMachineControl9 = 181,
        kMachineControl10 = 182,
        kMachineControl11 = 183,
        kMachineControl12 = 184,
        kMachineControl13 = 185,
        kMachineControl14 = 186,
        kMachineControl15 = 187,
        kMachineControl16 = 188,
        kMachineControl17 = 189,
        kMachineControl18 = 190,
        kMachineControl19 = 191,
        kMachineControl20 = 192,
        kMachineControl21 = 193,
        kMachineControl22 = 194,
        kMachineControl23 = 195,
        kMachineControl24 = 196,
        kMachineControl25 = 197,
        kMachineControl26 = 198,
        kMachineControl27 = 199,
        kMachineControl28 = 200,
        kMachineControl29 = 201,
        kMachineControl30 = 202,
        kMachineControl31 = 203,
        kMachineControl32 = 204,

        kBkgdGen1 = 205,     /* Background generator 1 setting */
        kBkgdGen2 = 206,     /* Background generator 2 setting */

        kDVESubLevel1 = 207,         /* DVE setting*/
        kDVESubLevel2 = 208,         /* DVE setting*/

        kMacroTLSubLevel = 209,
        kRouterSubLevel = 210,

        /// <summary>
        /// Slots 1 to 5 follow the M/E number and the rest are named channels; MatchDef n is 210 +
        /// n.
        /// </summary>
        kMatchDefSubLevel1 = 211,     /* M/E #1 MD channel setting */
        kMatchDefSubLevel2 = 212,     /* M/E #2 MD channel setting */
        kMatchDefSubLevel3 = 213,     /* M/E #3 MD channel setting */
        kMatchDefSubLevel4 = 214,     /* M/E #4 MD channel setting */
        kMatchDefSubLevel5 = 215,     /* M/E #5 MD channel setting */
        kMatchDefSubLevel6 = 216,     /* RGB MD channel setting */
        kMatchDefSubLevel7 = 217,     /* LUMA MD channel setting */
        kMatchDefSubLevel8 = 218,     /* CHROMA MD channel setting */
        kMatchDefSubLevel9 = 219,     /* FREEZE MD channel setting */
        kMatchDefSubLevel10 = 220,     /* PIP MD channel setting */
        kMatchDefSubLevel11 = 221,     /* SQUEEZE MD channel setting */
        kMatchDefSubLevel12 = 222,     /* SYNC MD channel setting */
        kMatchDefSubLevel13 = 223,     /* WARP MD channel setting */
        kMatchDefSubLevel14 = 224,     /* SPARE MD channel setting */
        kMatchDefSubLevel15 = 225,     /* SPARE1 MD channel setting */
        kMatchDefSubLevel16 = 226,     /* SPLIT MD channel setting */

        /// <summary>
        /// SetDef n is 226 + n; slots 1 to 5 follow the M/E.
        /// </summary>
        kSetDefSubLevel1 = 227,     /* M/E #1 SD channel setting	*/
        kSetDefSubLevel2 = 228,      /* M/E #2 SD channel setting	*/
        kSetDefSubLevel3 = 229,     /* M/E #3 SD channel setting	*/
        kSetDefSubLevel4 = 230,      /* M/E #4 SD channel setting	*/
        kSetDefSubLevel5 = 231,      /* M/E #5 SD channel setting	*/
        kSetDefSubLevel6 = 232,      /* M/T SD channel setting	*/
        kSetDefSubLevel7 = 233,      /* BACK GROUND SD channel setting */
        kSetDefSubLevel8 = 234,      /* MATTE SD channel setting  */

        /// <summary>
        /// kTLLastSubLevel aliases the cue sub-level as the inclusive top bound, 235; a new
        /// sub-level needs both moved.
        /// </summary>
        kTLCueSubLEvel = 235,
        kTLLastSubLevel = 235
    }
}
