/*
 * Two configurations at 0 and 1, with kSetDefHDMIConfigAll following at 2.
 */
namespace SharedEnums {
    public enum eSetDefHDMIConfig : int {
        kSetDefHDMIConfig1 = 0,
        kSetDefHDMIConfig2,
        kSetDefHDMIConfigAll
    }
}
