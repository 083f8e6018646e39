/*
 * Transform engine path groups are numbered 0 through 10 in declaration order, from locate to
 * post, so inserting a member renumbers later ones.
 */
namespace CplClient
{
    public enum E_PathGroupTE
    {
        PathGroupTELocatePathType,
        PathGroupTERotatePathType,
        PathGroupTESpinXSourcePathType,
        PathGroupTESpinYSourcePathType,
        PathGroupTESpinZSourcePathType,
        PathGroupTESpinXTargetPathType,
        PathGroupTESpinYTargetPathType,
        PathGroupTESpinZTargetPathType,
        PathGroupTEAspectPathType,
        PathGroupTEPerspectivePathType,
        PathGroupTEPostPathType,
    }
}
