/*
 * IDs 0 to 199 give 200 entries, and kShotBoxAll sits one past the last at 200.
 */
namespace SharedEnums {
    public enum eShotBoxID : int {
        kShotBoxFirst = 0,
        kShotBoxLast = 199,
        kShotBoxAll = 200
    }
}
