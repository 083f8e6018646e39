/*
 * Indexes ME keyer path groups from zero in declaration order, so inserting a member shifts every
 * later value.
 */
namespace CplClient
{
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
        /// <summary>
        /// PathGroupMEKeyerSimpleWipe2 is the last member at 21, while PathGroupMEKeyerSimpleWipe
        /// is 0.
        /// </summary>
        PathGroupMEKeyerSimpleWipe2
    }
}
