/*
 * Identifies 32 set definitions, kSetDefN holding N - 1, plus two members outside that one-to-one
 * numbering.
 */
namespace Devices.CPLClientDotNet.DIDEnums
{
    public enum E_SetDefID
    {
        kSetDef1 = 0,
        kSetDef2 = 1,
        kSetDef3 = 2,
        kSetDef4 = 3,
        kSetDef5 = 4,
        kSetDef6 = 5,
        kSetDef7 = 6,
        kSetDef8 = 7,
        kSetDef9 = 8,
        kSetDef10 = 9,
        kSetDef11 = 10,
        kSetDef12 = 11,
        kSetDef13 = 12,
        kSetDef14 = 13,
        kSetDef15 = 14,
        kSetDef16 = 15,
        kSetDef17 = 16,
        kSetDef18 = 17,
        kSetDef19 = 18,
        kSetDef20 = 19,
        kSetDef21 = 20,
        kSetDef22 = 21,
        kSetDef23 = 22,
        kSetDef24 = 23,
        kSetDef25 = 24,
        kSetDef26 = 25,
        kSetDef27 = 26,
        kSetDef28 = 27,
        kSetDef29 = 28,
        kSetDef30 = 29,
        kSetDef31 = 30,
        kSetDef32 = 31,
        /// <summary>
        /// Equals 8, the value of kSetDef9, so once stored as a number it can't be told apart from
        /// kSetDef9.
        /// </summary>
        kSetDefAllMissouri = 8,
        /// <summary>
        /// 32 sits just past kSetDef32.
        /// </summary>
        kSetDefAllEnchilada = 32,
    }
}
