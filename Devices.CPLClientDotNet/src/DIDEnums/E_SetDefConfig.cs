/*
 * Lists 32 set definition configurations by zero-based index, kSetDefConfigN equal to N - 1, with
 * two extra members placed inside and just past that range.
 */
namespace Devices.CPLClientDotNet.DIDEnums
{
    public enum E_SetDefConfig
    {
        kSetDefConfig1 = 0,
        kSetDefConfig2 = 1,
        kSetDefConfig3 = 2,
        kSetDefConfig4 = 3,
        kSetDefConfig5 = 4,
        kSetDefConfig6 = 5,
        kSetDefConfig7 = 6,
        kSetDefConfig8 = 7,
        kSetDefConfig9 = 8,
        kSetDefConfig10 = 9,
        kSetDefConfig11 = 10,
        kSetDefConfig12 = 11,
        kSetDefConfig13 = 12,
        kSetDefConfig14 = 13,
        kSetDefConfig15 = 14,
        kSetDefConfig16 = 15,
        kSetDefConfig17 = 16,
        kSetDefConfig18 = 17,
        kSetDefConfig19 = 18,
        kSetDefConfig20 = 19,
        kSetDefConfig21 = 20,
        kSetDefConfig22 = 21,
        kSetDefConfig23 = 22,
        kSetDefConfig24 = 23,
        kSetDefConfig25 = 24,
        kSetDefConfig26 = 25,
        kSetDefConfig27 = 26,
        kSetDefConfig28 = 27,
        kSetDefConfig29 = 28,
        kSetDefConfig30 = 29,
        kSetDefConfig31 = 30,
        kSetDefConfig32 = 31,
        /// <summary>
        /// Holds 8, the same as kSetDefConfig9, so comparisons treat the two as one value.
        /// </summary>
        kSetDefConfigAllMissouri = 8,
        /// <summary>
        /// 32 is one past kSetDefConfig32 and matches no numbered member.
        /// </summary>
        kSetDefConfigAllEnchilada = 32,
    }
}
