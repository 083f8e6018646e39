/*
 * Server IDs: 0 for none and three fixed values from 501 to 503.
 */
namespace SharedEnums {
    public enum eSrcMachineServer : int {
        kSrcMachineServerNone = 0,
        kSrcMachineServerAll = 501,
        kSrcMachineServerClipStore = 502,
        kMSPBoard = 503,
    }
}
