/*
 * Keyer path groups numbered 0 to 21 by declaration order, so inserting a member shifts every
 * later value.
 */
namespace SharedEnums
{
	public enum ePathGroupMEKeyer
	{
		kPathGroupMEKeyerSimpleWipe,
		kPathGroupMEKeyerPstPttnSize,
		kPathGroupMEKeyerPstPttnBorder,
		kPathGroupMEKeyerTESkewPathType,
		kPathGroupMEKeyerTECropPathType,
		kPathGroupMEKeyerTEMotionDetectionPathType,
		kPathGroupTEShadowPathType,
		kPathGroupTEBlurDepthPathType,
		kPathGroupTEKurlWarpPathType,
		kPathGroupTESplitsMirrorPathType,
		kPathGroupMEKeyerSetup,
		kPathGroupMEKeyerOpacity,
		kPathGroupMEKeyerBorderlineSetup,
		kPathGroupMEKeyerBoxGen,
		kPathGroupMEKeyerChromaKeyerSetup,
		kPathGroupMEKeyerTEGlow,
		kPathGroupMEKeyerTEDefocus,
		kPathGroupMEKeyerTEOutputRecursive,
		kPathGroupMEKeyerTECornerPinPathType,
		kPathGroupTEOutsideBorder,
		kPathGroupMEKeyerResizer,
		kPathGroupMEKeyerSimpleWipe2,
		/// <summary>
		/// All is 22, one past the last group, and Transform follows it as 23, outside that range.
		/// </summary>
		kPathGroupAll,
		Transform,
	};
}
