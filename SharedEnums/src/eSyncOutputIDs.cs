/*
 * Outputs 1 and 2 sit between none at 0 and all at 3. First and Last bound them, and Count equals
 * the last ID, 2.
 */
namespace SharedEnums {
    public enum eSyncOutputIDs : int {
        kSyncOutputNone = 0,
        kSyncOutput1,
        kSyncOutput2,
        kSyncOutputAll,

        kSyncOutputFirst = kSyncOutput1,
        kSyncOutputLast = kSyncOutput2,
        kSyncOutputCount = kSyncOutput2,
    }
}
