/*
 * Numbers the path groups for global TE, ME keyer, resizer, video-processing and TE paths, plus
 * the path sublevels and pattern mix types. E_PathGroupTE and E_PathGlobalTEGroup list the same
 * eleven groups in the same order, so their values 0 to 10 line up.
 */
namespace Devices.CPLClientDotNet
{
    /// <summary>
    /// GlobalTEGrpLast and GlobalTEGrpPostXform are both 10, so First to Last covers all eleven
    /// groups; GlobalTEGrpNone (-1) means no group.
    /// </summary>
    public enum E_PathGlobalTEGroup
    {
        GlobalTEGrpLast = 10,
        GlobalTEGrpPostXform = GlobalTEGrpLast,
        GlobalTEGrpPersp = 9,
        GlobalTEGrpAspect = 8,
        GlobalTEGrpTargetSpinZ = 7,
        GlobalTEGrpTargetSpinY = 6,
        GlobalTEGrpTargetSpinX = 5,
        GlobalTEGrpSourceSpinZ = 4,
        GlobalTEGrpSourceSpinY = 3,
        GlobalTEGrpSourceSpinX = 2,
        GlobalTEGrpRotate = 1,
        GlobalTEGrpLocate = 0,
        GlobalTEGrpFirst = GlobalTEGrpLocate,

        GlobalTEGrpNone = -1,
    }

    /// <summary>
    /// Members take 0 to 21 in declaration order, so inserting one shifts the value of every member
    /// after it.
    /// </summary>
    public enum E_PathGroupMEKeyer
    {
        PathGroupMEKeyerSimpleWipe,
        PathGroupMEKeyerPstPttnSize,
        PathGroupMEKeyerPstPttnBorder,
        PathGroupMEKeyerTESkewPathType,
        PathGroupMEKeyerTECropPathType,
        PathGroupMEKeyerTEMotionDetectionPathType,
        PathGroupTEShadowPathType,
        PathGroupTEBlurDepthPathType,
        PathGroupTEKurlWarpPathType,
        PathGroupTESplitsMirrorPathType,
        PathGroupMEKeyerSetup,
        PathGroupMEKeyerOpacity,
        PathGroupMEKeyerBorderlineSetup,
        PathGroupMEKeyerBoxGen,
        PathGroupMeKeyerChromaKeyerSetup,
        PathGroupMeKeyerTEGlow,
        PathGroupMeKeyerTEDefocus,
        PathGroupMEKeyerTEOutputRecursive,
        PathGroupMEKeyerTECornerPinPathType,
        PathGroupTEOutsideBorder,
        PathGroupMEKeyerResizer,
        PathGroupMEKeyerSimpleWipe2
    }

    public enum E_PathGroupMEResizer
    {
        PathGroupMEResizerLocate,
        PathGroupMEResizerAspect,
        PathGroupMEResizerCrop,
        PathGroupMEResizerEdgePin,
        PathGroupMEResizerBorder,
        PathGroupMEResizerBkgdColor
    }

    public enum E_PathGroupMEVideoProc
    {
        PathGroupVideoProcDef,
        PathGroupVideoProcKeyer1,
        PathGroupVideoProcKeyer2,
        PathGroupVideoProcKeyer3,
        PathGroupVideoProcKeyer4,
        PathGroupVideoProcKeyer5,
        PathGroupVideoProcKeyer6,
        PathGroupVideoProcBkgdA,
        PathGroupVideoProcBkgdB,
        PathGroupVideoProcBkgdC,
        PathGroupVideoProcBkgdD,
        PathGroupVideoProcBkgdU1,
        PathGroupVideoProcBkgdU2
    }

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
        PathGroupTEPostPathType
    }

    /// <summary>
    /// SubLevelFirst and SubLevelA are both 0, and the other members follow in order. K1 to K6 are
    /// 4 to 9, the transition, wipe and global sublevels are 10 to 17, and K1TE to K6TE are 18 to
    /// 23. That leaves SubLevelLast at 24, the number of sublevels.
    /// </summary>
    public enum E_PathSubLevels
    {
        SubLevelFirst,
        SubLevelA = SubLevelFirst,
        SubLevelB,
        SubLevelU1,
        SubLevelU2,
        SubLevelK1,
        SubLevelK2,
        SubLevelK3,
        SubLevelK4,
        SubLevelK5,
        SubLevelK6,
        SubLevelPriTRANS,
        SubLevelSecTRANS,
        SubLevelC1WIPE,
        SubLevelC2WIPE,
        SubLevelC3WIPE,
        SubLevelC4WIPE,
        SubLevelPriGLOBAL,
        SubLevelSecGLOBAL,
        SubLevelK1TE,
        SubLevelK2TE,
        SubLevelK3TE,
        SubLevelK4TE,
        SubLevelK5TE,
        SubLevelK6TE,
        SubLevelLast,
        SubLevelNone = -1
    }

    /// <summary>
    /// kMixNAMMax aliases kMixNAMMinus (2), the highest mix type.
    /// </summary>
    public enum E_PatternMixType
    {
        kMixNormal,
        kMixNAMPlus,
        kMixNAMMinus,
        kMixNAMMax = kMixNAMMinus
    }

}
