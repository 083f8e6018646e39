/*
 * Two fixed values, 0 and 1, set explicitly rather than by position.
 */
namespace SharedEnums {
    public enum eSetDefEmem : int {
        kSetDefEmem = 0,
        kSetDefEmemLevel = 1,
    }
}
