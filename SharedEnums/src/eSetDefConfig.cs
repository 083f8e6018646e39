/*
 * Sixteen configuration slots run from 0 to 15, so slot n has value n-1.
 */
namespace SharedEnums {
    public enum eSetDefConfig : int {
        kSetDefConfig1 = 0,
        kSetDefConfig2,
        kSetDefConfig3,
        kSetDefConfig4,
        kSetDefConfig5,
        kSetDefConfig6,
        kSetDefConfig7,
        kSetDefConfig8,
        kSetDefConfig9,
        kSetDefConfig10,
        kSetDefConfig11,
        kSetDefConfig12,
        kSetDefConfig13,
        kSetDefConfig14,
        kSetDefConfig15,
        kSetDefConfig16,
        /// <summary>
        /// kSetDefConfigAll takes 16, one past the last slot. kSetDefConfigInvalid shares that
        /// value, and kSetDef1 is another name for 0.
        /// </summary>
        kSetDefConfigAll,
        kSetDefConfigInvalid = kSetDefConfigAll,
        kSetDef1 = kSetDefConfig1,
    }
}
