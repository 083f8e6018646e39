/*
 * Numbers test patterns from 0, where the default, first and SMPTE bars names share one value.
 */
namespace Devices.CPLClientDotNet
{
    public enum eTestPatternTestSignal
    {
        kTestPatternDefault = 0,
        kTestPatternFirst = kTestPatternDefault,
        kTestPatternSmpteBars = kTestPatternDefault,
        /// <summary>
        /// Later members count up implicitly, reaching 11 at kTestPatternPathologicalEQ; no last or
        /// count member is defined.
        /// </summary>
        kTestPatternBars100Percent,
        kTestPatternHTimingPulse,
        kTestPatternFrequencySweep,
        kTestPatternPulseAndBar,
        kTestPatternChromaRainbow,
        kTestPatternHorizontalRamp,
        kTestPatternPathological,
        kTestPatternSplitBars,
        kTestPatternBars75Percent,
        kTestPatternPathologicalPLL,
        kTestPatternPathologicalEQ,
    }
}
