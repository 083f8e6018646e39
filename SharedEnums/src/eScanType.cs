/*
 * Progressive is 0, interlaced is 1 and segmented frame is 2; Default and First are progressive,
 * and the unprefixed names alias all three.
 */
namespace SharedEnums
{
	public enum eScanType
	{
		kProgressive,
		kInterlaced,
		kSegmentedFrame,
		kScanTypeDefault = kProgressive,
		kScanTypeFirst = kProgressive,
		kScanTypeLast = kSegmentedFrame,
		Interlaced = kInterlaced,
		Progressive = kProgressive,
		SegmentedFrame = kSegmentedFrame,
	};
}
