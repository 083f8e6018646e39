/*
 * Numbers TE path groups 0 to 16; values 0 to 7 match E_PathGlobalTEGroup, but at 8 this enum has
 * TEGrpSkew where that one has Aspect.
 */
namespace Devices.CPLClientDotNet
{
    public enum E_PathTEGroup
    {
        TEGrpLocate,
        TEGrpRotate,
        TEGrpSourceSpinX,
        TEGrpSourceSpinY,
        TEGrpSourceSpinZ,
        TEGrpTargetSpinX,        
        TEGrpTargetSpinY,
        TEGrpTargetSpinZ,
        TEGrpSkew,
        TEGrpAspect,
        TEGrpPersp,
        TEGrpPostXform,
        TEGrpCrop,
        TEGrpInterp,
        TEGrpShadow,
        TEGrpKurl,
        TEGrpSplitMirrors
    }
}
