/*
 * Names 32 match definitions by zero-based index, so kMatchDefN holds N - 1, plus two extra
 * members placed inside and just past that range.
 */
namespace Devices.CPLClientDotNet.DIDEnums
{
    public enum E_MatchDef
    {
        kMatchDef1 = 0,
        kMatchDef2 = 1,
        kMatchDef3 = 2,
        kMatchDef4 = 3,
        kMatchDef5 = 4,
        kMatchDef6 = 5,
        kMatchDef7 = 6,
        kMatchDef8 = 7,
        kMatchDef9 = 8,
        kMatchDef10 = 9,
        kMatchDef11 = 10,
        kMatchDef12 = 11,
        kMatchDef13 = 12,
        kMatchDef14 = 13,
        kMatchDef15 = 14,
        kMatchDef16 = 15,
        kMatchDef17 = 16,
        kMatchDef18 = 17,
        kMatchDef19 = 18,
        kMatchDef20 = 19,
        kMatchDef21 = 20,
        kMatchDef22 = 21,
        kMatchDef23 = 22,
        kMatchDef24 = 23,
        kMatchDef25 = 24,
        kMatchDef26 = 25,
        kMatchDef27 = 26,
        kMatchDef28 = 27,
        kMatchDef29 = 28,
        kMatchDef30 = 29,
        kMatchDef31 = 30,
        kMatchDef32 = 31,
        /// <summary>
        /// Holds 16, the same value as kMatchDef17, so the two compare equal and a stored 16 can't
        /// tell them apart.
        /// </summary>
        kMatchDefAllMissouri = 16,
        /// <summary>
        /// 32 is one past kMatchDef32 and matches no numbered member.
        /// </summary>
        kMatchDefAllEnchilada = 32,
    }
}
