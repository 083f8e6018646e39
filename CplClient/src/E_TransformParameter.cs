/*
 * Skew aliases share spin values: SkewX is 2, SkewY is 3, and SkewZ and SpinSourceZ are both 4.
 */
namespace CplClient
{
    public enum E_TransformParameter
    {
        Axis = 0,
        Locate = Axis,
        Rotate,
        SpinSourceX,
        SkewX = SpinSourceX,
        SpinSourceY,
        SkewY = SpinSourceY,
        SkewZ = SkewY + 1,
        SpinSourceZ = SkewZ,
        SpinTargetX,
        SpinTargetY,
        SpinTargetZ,
        Aspect,
        Perspective,
        PostLocate
    }
}
