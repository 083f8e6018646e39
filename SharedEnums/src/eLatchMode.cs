/*
 * Latch modes 0 and 1; default and Min are manual, Max is auto, bounding range checks.
 */
using System.Xml.Serialization;

namespace SharedEnums
{
	public enum eLatchMode
    {
        kManualLatch = 0,
        kAutoLatch   = 1,

        kLatchModeDefault = kManualLatch,
        kLatchModeMin = kManualLatch,
        kLatchModeMax = kAutoLatch,
        AUTO = kAutoLatch,
        MANUAL = kManualLatch,
    }
}
