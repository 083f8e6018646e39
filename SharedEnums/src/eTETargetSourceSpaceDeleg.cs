/*
 * Two choices: source space at 0 and target space at 1.
 */
namespace SharedEnums {
    public enum eTETargetSourceSpaceDeleg : int {
        kSourceSpaceDeleg = 0,
        kTargetSpaceDeleg
    }
}
