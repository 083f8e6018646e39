/*
 * Scan types run 0 to 2, and progressive at 0 is both the first and the default.
 */
namespace CplClient
{
    public enum E_ScanType
    {
        kProgressive = 0,
        kScanTypeDefault = kProgressive,
        kScanTypeFirst = kProgressive,
        kInterlaced,
        kSegmentedFrame,
        kScanTypeLast = kSegmentedFrame,
    };
}
